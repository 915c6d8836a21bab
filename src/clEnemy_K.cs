/*
 * A ground enemy that waits beyond the right edge of the view, then slides left at a constant
 * speed while a shadow stays on the ground beneath it. Update runs a two-state machine. Idle only
 * checks the distance to the camera. Move advances the body, refreshes the shadow from a ground
 * probe and checks whether to release its cargo. With the LAUNCH behavior, mDefaults attaches a
 * breakable hazard as a child, and mDropCargo later finds that child by name and drops it once the
 * runner is close.
 */
using UnityEngine;

public class clEnemy_K : clEnemy
{
  //--------------------------------------------------------------------------------
  //-- Public properties -------------------------------------------------------------
  //--------------------------------------------------------------------------------
  public struct stSound
  {
    public int pID;
    public int pIdx;
  }

  public Transform pShadow;




  //--------------------------------------------------------------------------------
  //-- Private const -----------------------------------------------------------------
  //--------------------------------------------------------------------------------
  private const float cSPEED_MOVE					      = 4.0f;
  private const float cDISTANCE_TO_DROP_CARGO   = 10.0f;
  private const float cSOUND_FORWARD_DISTANCE	  = 3.0f;
  private const float cSOUND_BACKWARD_DISTANCE  = 1.0f;
  private const float cENEMY_WIDTH_SIZE         = 3.5f;
  private const float cRAYCAST_GROUND_DISTANCE  = 50f;

  private readonly Vector3 cRAYCAST_OFFSET = new Vector3( -1f, 0f, 0f );

  private readonly Vector3 cSHADOW_LOCAL_POSITION = new Vector3(   0.0f,  -5.887052f,   0.0f);
  /// <summary>
  /// Indexed by pTrackNum, so the track constants assigned in mReset must be 0 or 1 to stay inside
  /// this two-entry array.
  /// </summary>
  private readonly float[] cSHADOW_POSITION_HITPOINT_Y_TRACK = new float[] {-0.2870517f, 0.6629481f};
  private readonly Vector3 cSHADOW_SCALE_DEFAULT = new Vector3(0.08f, 0.04f, 0.0254f);




  //--------------------------------------------------------------------------------
  //-- Private fields ----------------------------------------------------------------
  //--------------------------------------------------------------------------------
  private enum enPrgCtrl
  {
    Null,
    Idle,
    Move
  }
  private enPrgCtrl pPrgCtrl;

  private float pMoveSpeed;
  private int pTrackNum;
  
  /// <summary>
  /// True while a hazard is attached as a child and not yet released; mDropCargo clears it so the
  /// drop fires only once.
  /// </summary>
  private bool pCargo;
  private stSound pSound;

  // Shadow ----
  private Vector3 pShadowPos;
  private Vector3 pShadowScale;



  public override void mCharacterImpact()
  {
    clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_IMPACT_EGG);
  }




  //--------------------------------------------------------------------------------
  //-- Overrides --------------------------------------------------------------------
  //--------------------------------------------------------------------------------
  public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
  {
    pType                   = aType;
    pID                     = aID;
    pBehavior               = clEnemyDefs.cBEHAVIOUR_DEF[pID][aBehavior].pID;
    pHUE                    = clEnemyDefs.cSHADER_DEF[aHUE].pID;

    // mReset must run before mApplyBehavior, because reset clears pCargo and the LAUNCH case sets
    // it back to true.
    mReset();
    mApplyBehavior();

    pPrgCtrl                = enPrgCtrl.Idle;
    pEnabled                = true;
  }

  
  public override void mReset()
  {
    base.mReset();
    
    pMoveSpeed              = cSPEED_MOVE;
    // The track is chosen from depth: z below 2.5 counts as the bottom track, and anything else as
    // the top track.
    pTrackNum               = (pTransform.position.z < 2.5) ? clGameDefs.cTRACK_BOTTOM : clGameDefs.cTRACK_TOP;

    pShadow.localPosition     = cSHADOW_LOCAL_POSITION;
    pShadow.localScale        = cSHADOW_SCALE_DEFAULT;
    pShadow.rotation          = Quaternion.identity;

    pCargo                    = false;
    pSound.pID                = -1;
    pSound.pIdx               = 0;
  }



  private void mApplyBehavior()
  {
    switch ( pBehavior )
    {
      case (int)clEnemyDefs.enBEH.LAUNCH:
        // Creates the hazard 3 units below the enemy at unit scale, makes it breakable, enables
        // its colliders and parents it here, so it travels with the enemy until mDropCargo
        // releases it.
        clGameRefs.pAssetManager.pScript.mCreateAsset(clGameElementDefs.cGAME_ELEMENT_HAZARD, clHazardDefs.cHAZARD_007);

        Vector3 position  = new Vector3( pTransform.position.x, pTransform.position.y - 3f, pTransform.position.z);
        Vector3 scale     = new Vector3( 1.0f, 1.0f, 1.0f);
        clGameRefs.pAssetManager.pScript.mSetAssetProperties(clGameElementDefs.cGAME_ELEMENT_HAZARD, clHazardDefs.cHAZARD_007, position, scale, 0f );
        clGameRefs.pAssetManager.pScript.mSetAssetDefaults(clGameElementDefs.cGAME_ELEMENT_HAZARD, clHazardDefs.cHAZARD_007, (int)clHazardDefs.enBEH.BREAKABLE, clHazardDefs.cSHADER_NULL );
        clGameRefs.pAssetManager.pScript.mSetAssetColliders(clGameElementDefs.cGAME_ELEMENT_HAZARD, clHazardDefs.cHAZARD_007, true, true);
        clGameRefs.pAssetManager.pScript.mSetAssetParent(clHazardDefs.cHAZARD_007, ref pTransform);
        pCargo = true;
        break;
    }
  }



  private void mIdle()
  {
    // Movement starts just before the enemy enters view. With the camera at x = 0 and a maximum
    // view width of 20, it starts once x drops below 0 + 10 + 3.5 = 13.5.
    if ( pTransform.position.x < clGameRefs.pCamera.pTransform.position.x + (clGameRefs.pCamera.pScript.pViewSize.pMax.pWidth/2.0f) + cENEMY_WIDTH_SIZE )
    {
      pPrgCtrl              = enPrgCtrl.Move;
    }
  }



  private void mMove()
  {
    pTransform.position     = new Vector3(pTransform.position.x-(pMoveSpeed * pDeltaTime), pTransform.position.y, pTransform.position.z );
  }



  private void mCastShadow()
  {
    pShadowPos              = pShadow.position;
    pShadowScale            = pShadow.localScale;

    // Probes for ground from a point one unit left of the enemy; the result is read back from
    // pRayGround.
    mCheckGround( cRAYCAST_OFFSET, cRAYCAST_GROUND_DISTANCE, false );
    if ( !pRayGround.pHit )
    {
      // With no ground below, the shadow loses 30% of its remaining size each frame, so x scale
      // 0.08 becomes 0.056, then 0.039, fading out without being disabled.
      pShadowScale          = Vector3.Lerp( pShadowScale, Vector3.zero, 0.3f );
    }
    else
    {
      pShadowScale          = Vector3.Lerp( pShadowScale, cSHADOW_SCALE_DEFAULT, 0.3f );
      // Only the height is replaced; x and z keep the shadow's current world position, while y
      // follows the ground hit plus the per-track offset.
      pShadowPos.y          = pRayGround.pPoint.y + cSHADOW_POSITION_HITPOINT_Y_TRACK[ pTrackNum ];
      pShadow.position      = pShadowPos;
      Quaternion lRotation  = Quaternion.Euler ( new Vector3(0f, 0f, pRayGround.pAngle.pDeg ) );
      pShadow.rotation      = Quaternion.Slerp( pShadow.rotation, lRotation, pDeltaTime * pMoveSpeed );
    }
    pShadow.localScale      = pShadowScale;
  }



  private void mDropCargo()
  {
    if ( pCargo )
    {
      // Releases the cargo once the runner passes a point 10 units left of the enemy. For an enemy
      // at x = 50, that happens when the runner passes x = 40.
      if ( clGameData.pRunner.pPosition.x > pTransform.position.x - cDISTANCE_TO_DROP_CARGO )
      {
        pCargo              = false;

        // The child is found by its object name, so the attached hazard must be named HAZ_007 and
        // still be parented here.
        Transform lTransform = pTransform.FindChild("HAZ_007");
        clHazard lHazard    = lTransform.GetComponent<clHazard>();
        lHazard.mCargoDrop();
      }
    }
  }



  //--------------------------------------------------------------------------------------------------------------
  //-- Similar to FixedUpdate this update is frame based. Called once per frame when attached gameobj is enabled.
  //--------------------------------------------------------------------------------------------------------------
  private void Update()
  {
    if ( pEnabled && !clGameData.pPaused )
    {
      pDeltaTime              = Time.deltaTime;
      switch ( pPrgCtrl )
      {
        case enPrgCtrl.Idle:
          mIdle();
          break;
        case enPrgCtrl.Move:
          mMove();
          mCastShadow();
          mDropCargo();
          break;
        default:
          break;
      }
    }
  }

}
