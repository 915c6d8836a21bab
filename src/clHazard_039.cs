/*
 * Plays the landing sound when the character hits. mDefaults forces behavior 0, keeps the hue and
 * applies the shader.
 */
using UnityEngine;

public class clHazard_039 : clHazard
{
    public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
    {
        mPlaySound(clGameDefs.cSOUND_HUNTER_LANDS);
    }
    public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
    {
        pType = aType;
        pID = aID;
        pBehavior = 0;
        pHUE = aHUE;
        mSetShader();
    }
}
