/*
 * Gives a hazard with no behavior an impact response: sound 43 plus a BlueEggSlam particle at the
 * impact point shifted by a fixed offset.
 */
using UnityEngine;

public class clHazard_028 : clHazard
{
  private readonly Vector3
    cPARTICLE_OFFSET_POSITION  = new Vector3 (0.8f, 1.2f, -1.5f);

  public clHazard_028()
  {
  }
  
  public override void mCharacterImpact (Vector3 aPosition, bool aImmunity)
  {
    if (aImmunity) {}

    aPosition += cPARTICLE_OFFSET_POSITION;
    
    mPlaySound (43);

    mFireParticle ( "BlueEggSlam", aPosition, transform.rotation, false, false );
  }
  
  public override void mDefaults (int aType, int aID, int aBehavior, int aHUE)
  {
    pType                       = aType;
    pID                         = aID;
    pBehavior                   = 0;
    // aHUE is stored as given rather than being looked up in clHazardDefs.cSHADER_DEF.
    pHUE                        = aHUE;
    
    mSetShader ();
  }
}
