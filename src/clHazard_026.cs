/*
 * Gives a hazard with no behavior an impact response: sound 43 plus a RedEggSlam particle at the
 * impact point shifted by a fixed offset.
 */
using UnityEngine;

public class clHazard_026 : clHazard
{
  private readonly Vector3
    cPARTICLE_OFFSET_POSITION  = new Vector3 (0.6f, 0.8f, -1f);

  public clHazard_026()
  {
  }
  
  public override void mCharacterImpact (Vector3 aPosition, bool aImmunity)
  {
    if (aImmunity) {}

    aPosition += cPARTICLE_OFFSET_POSITION;
    
    mPlaySound (43);

    mFireParticle ( "RedEggSlam", aPosition, transform.rotation, false, false );
  }
  
  public override void mDefaults (int aType, int aID, int aBehavior, int aHUE)
  {
    pType                       = aType;
    pID                         = aID;
    pBehavior                   = 0;
    // aHUE is stored as given, unlike hazards that map it through clHazardDefs.cSHADER_DEF.
    pHUE                        = aHUE;
    
    mSetShader ();
  }
}
