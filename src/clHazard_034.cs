/*
 * Plays the plant impact sound and a LeafSlam particle, shifted by a fixed offset, when the
 * character hits. mDefaults forces behavior 0, keeps the given hue and applies the shader.
 */
using UnityEngine;

public class clHazard_034 : clHazard
{
    private readonly Vector3 cPARTICLE_OFFSET_POSITION = new Vector3(0.9f, 0.6f, -1f);

    public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
    {
        aPosition += cPARTICLE_OFFSET_POSITION;
        mPlaySound(clGameDefs.cSOUND_IMPACT_PLANTS);
        mFireParticle("LeafSlam", aPosition, transform.rotation, false, false);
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
