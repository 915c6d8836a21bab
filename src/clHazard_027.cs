/*
 * Gives a hazard with no behavior an impact response: sound 45 plus a TurtleShellSlam particle at
 * the impact point shifted by a fixed offset.
 */
using UnityEngine;

public class clHazard_027 : clHazard
{
  private readonly Vector3
    cPARTICLE_OFFSET_POSITION  = new Vector3 (0.4f, 1.2f, -0.5f);

  public clHazard_027()
  {
  }
  
  public override void mCharacterImpact (Vector3 aPosition, bool aImmunity)
  {
    if (aImmunity) {}

    aPosition += cPARTICLE_OFFSET_POSITION;

    mPlaySound (45);

    mFireParticle ( "TurtleShellSlam", aPosition, transform.rotation, false, false );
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
