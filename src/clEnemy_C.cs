using UnityEngine;

/// <summary>
/// Plant: the baby plant (ENY_C), and through clEnemy_D and clEnemy_E the junior and senior ones. It eats a
/// runner that can be eaten (clRunner_A's enemy touch asks clGameManager.mEventCanRunnerBeEaten); a runner that
/// passes its bite in the air, uneaten, scores a near miss, as the hazards' near misses do (clHazard_043).
/// </summary>
public class clEnemy_C : clEnemy
{
  //--------------------------------------------------------------------------------
  //-- Fields -------------------------------------------------------------------------
  //--------------------------------------------------------------------------------
  private bool pHitImpact;
  private bool pNearMiss;


  //--------------------------------------------------------------------------------
  //-- Overrides --------------------------------------------------------------------
  //--------------------------------------------------------------------------------
  #region Defaults and reset.

  public override void mDefaults( int aType, int aID, int aBehavior, int aHUE )
  {
    pType                   = aType;
    pID                     = aID;
    pBehavior               = clEnemyDefs.cBEHAVIOUR_DEF[ pID ][ aBehavior ].pID;
    pHUE                    = clEnemyDefs.cSHADER_DEF[ aHUE ].pID;

    // Both flags are cleared so a reused plant starts with no bite and no pending near miss.
    pHitImpact              = false;
    pNearMiss               = false;

    mReset();
    pEnabled                = true;
  }
  #endregion



  /// <summary>
  /// The bite that eats the runner, with this plant's attack and eat sounds (clGameDefs holds them in
  /// C, D, E order, two each).
  /// </summary>
  public override void mCharacterImpact()
  {
    pHitImpact = true;
    clGameRefs.pSoundManager.mPlaySound( clGameDefs.cSOUND_ENEMY_C_ATTACK + 2 * ( pID - clEnemyDefs.cENEMY_C ) );
    clGameRefs.pSoundManager.mPlaySound( clGameDefs.cSOUND_ENEMY_C_EAT + 2 * ( pID - clEnemyDefs.cENEMY_C ) );
  }



  public override void mEventTriggerMission( Collider aCollider )
  {
    switch (aCollider.tag)
    {
      case "Runner":
        // Only airborne passes count, and none once the plant has eaten.
        if (clGameData.pRunner.pIsGrounded || pHitImpact) { return; }
        pNearMiss = true;
        break;
    }
  }



  private void Update()
  {
    // The near miss is awarded once the runner is 1 unit past the plant; cleared first, so it is
    // posted once per pass.
    if (pNearMiss && !pHitImpact && clGameData.pRunner.pPosition.x > pTransform.position.x + 1f)
    {
      pNearMiss = false;
      switch (clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_NEAR_MISS_ENEMY, pID, null))
      {
        // Feedback is shown only when the mission system returns 0.
        case 0:
          clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_NEAR_MISS);                                                // NearMiss-Sound-Effect-Index-99
          mFireParticle("NearMiss", clGameData.pRunner.pPosition, false);
          break;
      }
    }
  }

}
