/*
 * Gives a hazard with no behavior an impact response: sound 41 always, plus a NoTrip particle at
 * the hazard's position only when the character is immune.
 */
using UnityEngine;

public class clHazard_032 : clHazard
{
  public clHazard_032()
  {
  }
  
  public override void mCharacterImpact (Vector3 aPosition, bool aImmunity)
  {
    if (aImmunity)
    {
      mFireParticle ( "NoTrip", pTransform.position, false, false );
    }

    mPlaySound (41);
  }
  
  public override void mDefaults (int aType, int aID, int aBehavior, int aHUE)
  {
    pType                       = aType;
    pID                         = aID;
    pBehavior                   = 0;
    pHUE                        = aHUE;

    mSetShader ();
  }
}
