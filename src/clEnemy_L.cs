/*
 * An enemy whose only extra behavior is reporting one spider-walk mission event when the runner
 * reaches its mission trigger. mDefaults resolves the behavior and shader IDs from the enemy
 * tables, then resets before enabling.
 */
using UnityEngine;

public class clEnemy_L : clEnemy
{
  //--------------------------------------------------------------------------------
  //-- Fields -------------------------------------------------------------------------
  //--------------------------------------------------------------------------------
  private bool pTrigger ;


  //--------------------------------------------------------------------------------
  //-- Overrides --------------------------------------------------------------------
  //--------------------------------------------------------------------------------
  #region Defaults and reset.

  public override void mDefaults( int aType, int aID, int aBehavior, int aHUE )
  {
    pType                   = aType;
    pID                     = aID;
    // Behavior is looked up per enemy ID, so aBehavior must be a valid slot for this ID's table
    // row.
    pBehavior               = clEnemyDefs.cBEHAVIOUR_DEF[ pID ][ aBehavior ].pID;
    pHUE                    = clEnemyDefs.cSHADER_DEF[ aHUE ].pID;

    mReset();
    pEnabled                = true;
  }



  /// <summary>
  /// pTrigger is cleared here, so a reused instance reports the mission event again.
  /// </summary>
  public override void mReset()
  {
    base.mReset();
    pTrigger                = false;
  }
  #endregion



  public override void mEventTriggerMission( Collider aCollider ) 
  {
    switch (aCollider.tag)
    {
      case "Runner":
        // pTrigger limits the report to one per activation, even if the runner's collider enters
        // the trigger several times.
        if (!pTrigger)
        {
          pTrigger = true;
          clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_SPIDER_WALK, 1);
        }
        break;
    }
  }

}
