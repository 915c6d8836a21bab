/*
 * A hovering builder enemy that descends into view, drifts right and repeatedly materializes a
 * random hazard on the ground below before flying off. LateUpdate probes the ground each frame,
 * then advances a state machine. Idle waits for the view edge, and MoveIn eases toward a target
 * for two seconds. Build repeats a beam-and-grow cycle driven by pBuild, and MoveOut accelerates
 * away until the object deactivates itself. Each cycle creates a hazard at zero scale, grows it,
 * hands it off with colliders enabled, shortens the next cycle and may switch track.
 */
using UnityEngine;

public class clEnemy_M : clEnemy
{
  //--------------------------------------------------------------------------------
  //-- Public properties -------------------------------------------------------------
  //--------------------------------------------------------------------------------
  public struct stBuildCtrl
  {
    public enBuildCtrl    pCtrl;
    public float 	        pTime;
    public float 	        pGate;
  }

  public struct stCargo
  {
    public GameObject 	  pHazard;
    public GameObject 	  pColliders;
    public float 	        pScaleTime;
  }

  public struct stTrack
  {
    public bool 			    pChange;
    public int 			      pCurrent;
    public int 			      pPrevious;
    public int 			      pCount;
  }

  public struct stSound
  {
    public bool   pEnabled;
    public int    pID;
    public int    pSoundID;
  }

  public enum enBuildCtrl
  {
    Null=0,
    Create=1,
    Transmutation=2,
    End=3
  }


  //--------------------------------------------------------------------------------
  //-- Private Const ----------------------------------------------------------------
  //--------------------------------------------------------------------------------
  private readonly int cANIM_STATE_HOVER   = Animator.StringToHash ("Base Layer.Enemy_UFO_Hover");
  private readonly int cANIM_STATE_BUILD   = Animator.StringToHash ("Base Layer.Enemy_UFO_Building");

  private const float cBUILD_SPEED_MAX			  = 0.7f;
  private const float cBUILD_SPEED_MIN			  = 0.2f;
  private const float cBUILD_SPEED_STEP 		  = 3.0f;

  private const int cLIGHTBEAM_ON 			  	  = 2;
  private const int cLIGHTBEAM_OFF 			  	  = 3;

  private const float cUFO_WIDTH_SIZE			    = 3.0f;

  private const float cCARGO_TRANSMUTATION_DURATION				= 1.0f;
  private const float cUFO_DROP_CARGO_TIMEGATE	      = 0.8f;
  private const float cUFO_MOVE_TO_TARGET_DURATION    = 4.0f;
  private const float cRAYCAST_GROUND_DISTANCE  = 50f;

  private int[] cCARGO_MANIFEST                       = { (int)clHazardDefs.enID.BARREL5,
                                                          (int)clHazardDefs.enID.BARREL6,
                                                          (int)clHazardDefs.enID.BARREL8,
                                                          (int)clHazardDefs.enID.GLCART4,
                                                          (int)clHazardDefs.enID.GLCART5,
                                                          (int)clHazardDefs.enID.PILLAR,
                                                          (int)clHazardDefs.enID.SUPPBEAM };

  private readonly Vector3 cHAZARD_DEFAULT_SCALE	    = new Vector3( 1.0f, 1.0f, 1.0f );
  private readonly Vector3 cHAZARD_START_SCALE 	      = new Vector3( 0.0f, 0.0f, 1.0f );




  //--------------------------------------------------------------------------------
  //-- Private Fields ----------------------------------------------------------------
  //--------------------------------------------------------------------------------
  enum enPrgCtrl
  {
    Null,
    Idle,
    MoveIn,
    Build,
    MoveOut
  }
  private enPrgCtrl pPrgCtrl;

  /// <summary>
  /// pTime counts seconds in the current cycle, and pGate is the cycle length, starting at 0.7 s
  /// and shrinking to 0.2 s. pCtrl is the step run once pTime passes pGate.
  /// </summary>
  private stBuildCtrl pBuild;
  private stCargo pCargo;
  private stTrack pTrack;
  
  /// <summary>
  /// Easing clock for MoveIn and for mMove's vertical approach; mTrackChange zeroes it so the
  /// height eases anew toward a new track.
  /// </summary>
  private float pTimeCounter;
  /// <summary>
  /// Elapsed seconds in MoveIn and MoveOut; each state acts once it passes 2 seconds.
  /// </summary>
  private float pTimeChange;

  private Vector2 pMoveSpeed;
  private Vector2 pTargetPos;

  private float pMoveAngle;

  private clAssetManager pAssetManager;

  /// <summary>
  /// Makes the beam particle and the beam sound loop start only once per build cycle; the End step
  /// clears it.
  /// </summary>
  private bool m_SfxDroneHover_Triggered;

  private stSound pSound;

  // LightBeam ----
  public Transform pLightBeam;
  
  // LightGround ----
  public Transform pLightGround;

  // Engine ----
  public SpriteRenderer pEngine;







  #region Default and reset
  public override void mDefaults( int aType, int aID, int aBehavior, int aHUE )
  {
    pType										  = aType;
    pID											  = aID;
    pBehavior									  = clEnemyDefs.cBEHAVIOUR_DEF[ pID ][ aBehavior ].pID;
    pHUE										  = clEnemyDefs.cSHADER_DEF[ aHUE ].pID;

    mReset();

    // Clears leftover particles from a previous use before starting the builder lights effect.
    mKillAllParticles(true);
    mFireParticle( "UFO_BuilderLights", Vector3.zero, true, false );
    
    pPrgCtrl						    			= enPrgCtrl.Idle;
    pEnabled						    			= true;
  }
  
  

  public override void mReset()
  {
    base.mReset();

    pAnimator.speed 						        = 0.5f;
    
    // Lifts the enemy by half the maximum view height above its placed position, so MoveIn brings
    // it down into view.
    float lY										= pTransform.position.y + (clGameRefs.pCamera.pScript.pViewSize.pMax.pHeight/2.0f);
    pTransform.position								= new Vector3( pTransform.position.x, lY, pTransform.position.z );

    pTrack.pPrevious								= clGameDefs.cTRACK_BOTTOM;
    pTrack.pCurrent									= clGameDefs.cTRACK_BOTTOM;
    pTrack.pCount									= 1;
    pTrack.pChange									= false;
    
    pMoveSpeed										= new Vector2(8.0f, 0.0f);
    pMoveAngle							     	    = 0.0f;
    pTargetPos										= Vector2.zero;
    
    pTimeCounter									= 0.0f;
    pTimeChange									= 0.0f;
    
    pBuild.pTime									= 0.0f;
    pBuild.pGate									= cBUILD_SPEED_MAX;
    pBuild.pCtrl									= enBuildCtrl.Null;
    
    pCargo.pHazard									= null;
    pCargo.pColliders								= null;
    pCargo.pScaleTime 								= 0.0f;

    m_SfxDroneHover_Triggered                       = false;
    mLightBeam(cLIGHTBEAM_OFF);

    ResetSoundLoop();
  }
  #endregion



  private void mLightBeam( int aCtrl )
  {
    switch( aCtrl )
    {
      case cLIGHTBEAM_ON:
        pLightGround.gameObject.SetActive(true);
        pLightBeam.gameObject.SetActive(true);
        break;
      case cLIGHTBEAM_OFF:
        pLightGround.gameObject.SetActive(false);
        pLightBeam.gameObject.SetActive(false);
        break;
      default:
        break;
    }
  }
  
  
  
  private void mIdle()
  {
    // Triggers when the enemy is 3 units inside the right edge. With camera x = 0 and a maximum
    // width of 20, that means x < 7.
    if ( pTransform.position.x < clGameRefs.pCamera.pTransform.position.x + (clGameRefs.pCamera.pScript.pViewSize.pMax.pWidth/2.0f)-cUFO_WIDTH_SIZE )
    {
      clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_UFO_LOOP);

      // The target x sits 3 units inside the right edge of the minimum view width. The target y is
      // this frame's ground point plus the table height for the current track and enemy ID.
      pTargetPos.x									= clGameRefs.pCamera.pTransform.position.x + ((clGameRefs.pCamera.pScript.pViewSize.pMin.pWidth/2.0f)-cUFO_WIDTH_SIZE);
      pTargetPos.y									= (pRayGround.pPoint.y + clEnemyDefs.cTRACK_POSITION_Y[pTrack.pCurrent][pID]);
      pBuild.pCtrl									= enBuildCtrl.Create;
      pPrgCtrl										= enPrgCtrl.MoveIn;

    }
  }
  
  
  
  private void mMoveIn()
  {
    pTimeChange										+= pDeltaTime;
    
    // The target keeps sliding right at 8 units per second, so the enemy is still drifting right
    // when Build starts.
    pTargetPos.x									+= pMoveSpeed.x * pDeltaTime;
    
    pTimeCounter									+= pDeltaTime;
    float lTime										= pTimeCounter / cUFO_MOVE_TO_TARGET_DURATION;
    // SmoothStep starts from the current position each frame, so the approach compounds. t =
    // elapsed / 4 reaches only 0.5 at the 2-second switch.
    float lPosX										= Mathf.SmoothStep( pTransform.position.x, pTargetPos.x, lTime );
    float lPosY										= Mathf.SmoothStep( pTransform.position.y, pTargetPos.y, lTime );
    pTransform.position								= new Vector3( lPosX, lPosY, pTransform.position.z );
    
    // Build starts with both timers and the cycle clock at zero; pTimeCounter then feeds mMove's
    // height easing.
    if ( pTimeChange > 2.0f )
    {
      pTimeCounter									= 0.0f;
      pTimeChange										= 0.0f;
      pBuild.pTime									= 0.0f;
      pPrgCtrl										= enPrgCtrl.Build;
    }
  }



  private void mCreateHazard()
  {
    int lType										= clGameElementDefs.cGAME_ELEMENT_HAZARD;
    // Integer Random.Range excludes the upper bound, so any of the seven manifest entries can be
    // chosen.
    int lID											= cCARGO_MANIFEST[ UnityEngine.Random.Range( 0, cCARGO_MANIFEST.Length ) ];
    float lRotZ										= 0.0f;
    int lHazBehavior                                = clHazardDefs.cBEHAVIOUR_NULL;
    int lHazHUE                                     = clHazardDefs.cSHADER_NULL;

    // The hazard ID indexes the per-track position tables, so each hazard type gets its own depth
    // and height above the probed ground.
    Vector3 lPosition								= new Vector3( pTransform.position.x, 0.0f, clHazardDefs.cTRACK_POSITION_Z[pTrack.pCurrent][lID] );
    lPosition.y										= pRayGround.pPoint.y + clHazardDefs.cTRACK_POSITION_Y[pTrack.pCurrent][lID];

    pCargo.pHazard									= pAssetManager.mCreateAsset( lType, lID );
    // Every manifest hazard must have a child named Colliders. It stays off until growth ends, so
    // a partly grown hazard has no active colliders.
    pCargo.pColliders								= pCargo.pHazard.transform.FindChild("Colliders").gameObject;
    pAssetManager.mSetAssetProperties( lType, lID, lPosition, cHAZARD_DEFAULT_SCALE, lRotZ );
    pAssetManager.mSetAssetColliders( lType, lID, true, true);
    pAssetManager.mSetAssetDefaults(lType, lID, lHazBehavior, lHazHUE);

    pCargo.pColliders.SetActive(false);
    pCargo.pHazard.transform.localScale				= cHAZARD_START_SCALE;
  }



  private void mTransmutation()
  {
    pCargo.pScaleTime								+= pDeltaTime;
    
    // Growth time scales with the cycle through the divisor 2 * gate / 1.4. That gives 1.0 s at a
    // gate of 0.7 and about 0.29 s at the 0.2 minimum.
    float lTime = pCargo.pScaleTime / (((pBuild.pGate * 2.0f)/1.4f));
    
    
    float lScaleX									= Mathf.SmoothStep( pCargo.pHazard.transform.localScale.x, 1.0f, lTime );
    float lScaleY									= Mathf.SmoothStep( pCargo.pHazard.transform.localScale.y, 1.0f, lTime );
    // Once the x scale is approximately 1 (tolerance argument 0.1), the scale snaps to 1, the step
    // becomes End and the completion particle fires at the hazard.
    if ( clAuxFunctions.mIsApproximately( lScaleX, 1.0f, 0.1f ) )
    {
      lScaleX										= 1.0f;
      lScaleY										= 1.0f;
      pBuild.pCtrl									= enBuildCtrl.End;
      mFireParticle( "UFO_BuilderBang", pCargo.pHazard.transform.position, false, false );
    }
    pCargo.pHazard.transform.localScale				= new Vector3( lScaleX, lScaleY, pCargo.pHazard.transform.localScale.z );
    pCargo.pHazard.transform.position				= new Vector3( pTransform.position.x, pCargo.pHazard.transform.position.y, pCargo.pHazard.transform.position.z );
    
    if ( pBuild.pCtrl == enBuildCtrl.End )
    {
      // Colliders go live and the references are dropped, leaving the finished hazard in the level
      // apart from this enemy.
      pCargo.pColliders.SetActive(true);
      pCargo.pHazard								= null;
      pCargo.pColliders								= null;
      pCargo.pScaleTime								= 0.0f;
    }
  }



  private void mTrackChange()
  {
    pTrack.pChange									= false;
    
    // Makes a 50/50 pick between the two tracks; the check below stops the same track from being
    // used more than twice in a row.
    pTrack.pCurrent									= (UnityEngine.Random.Range(0, 100) < 50) ? clGameDefs.cTRACK_BOTTOM : clGameDefs.cTRACK_TOP;
    
    if ( pTrack.pCurrent == pTrack.pPrevious )
    {
      // pCount holds how many consecutive cycles used pPrevious. For example, if the previous
      // track was bottom with count 2 and bottom is picked again, top is forced and the count goes
      // to 0, then 1 after the increment.
      if ( pTrack.pCount > 1 )
      {
        if ( pTrack.pCurrent == clGameDefs.cTRACK_BOTTOM )
        {
          pTrack.pCurrent							= clGameDefs.cTRACK_TOP;
          pTrack.pCount								= 0;
        }
        else
        {
          pTrack.pCurrent							= clGameDefs.cTRACK_BOTTOM;
          pTrack.pCount								= 0;
        }
      }
    }
    else
    {
      pTrack.pCount									= 0;
    }
    pTrack.pPrevious								= pTrack.pCurrent;
    pTrack.pCount++;
    
    // Restarts mMove's vertical easing, so the height glides to the new track over about 0.8 s.
    pTimeCounter									= 0.0f;
  }



  private void mBuild()
  {
    // Each cycle has two halves. Before lGate the enemy may abort and leave; after it the beam is
    // on and any pending track change is applied.
    float lGate 									= (pBuild.pGate/2.0f);
    pBuild.pTime									+= pDeltaTime;

    if ( pBuild.pTime > lGate )
    {
      mLightBeam( cLIGHTBEAM_ON );
      if ( !m_SfxDroneHover_Triggered )
      {
        mFireParticle( "UFO_BuilderBeamTrigger", Vector3.zero, true, false );
        m_SfxDroneHover_Triggered = true;
        StartSoundLoop(clGameDefs.cSOUND_UFO_BEAM_LOOP);
      }
    }

    
    // The End step raises pChange, so the track switches once, early in the next cycle, after the
    // beam comes on.
    if ( pTrack.pChange && (pBuild.pTime > lGate) )
    {
      mTrackChange();
    }
    if ( pBuild.pTime < lGate && pRayGround.pHit &&  pRayGround.pTransform != null)
    {
      // Leaves when the ground below is the object named PFJ_D or the death-over flag is set; this
      // is checked only in the first half of a cycle.
      if ( string.CompareOrdinal(pRayGround.pTransform.name, "PFJ_D" ) == 0 || clGameData.pGame.pDeathOver )
      {

        mLightBeam( cLIGHTBEAM_OFF );

        pTimeCounter								= 0.0f;
        pTimeChange									= 0.0f;
        pPrgCtrl									= enPrgCtrl.MoveOut;
        return;      
      }
    }
    
    // Steps run only after the full gate. Create runs once, Transmutation repeats each frame until
    // it sets End, and End runs once and starts the next cycle.
    if ( pBuild.pTime > pBuild.pGate )
    {
      switch( pBuild.pCtrl )
      {
        case enBuildCtrl.Create:
          mCreateHazard();
          pAnimator.speed							= 1.0f;
          pAnimator.SetBool( "Build", true );
          pBuild.pCtrl							= enBuildCtrl.Transmutation;
          clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_UFO_QUICK_ZAP);
          break;
        case enBuildCtrl.Transmutation:
          mTransmutation();
          break;
        case enBuildCtrl.End:
          mLightBeam( cLIGHTBEAM_OFF );
          mKillParticle("UFO_BuilderBeamTrigger", true);
          m_SfxDroneHover_Triggered = false;
          StopSoundLoop();
          pAnimator.speed							= 0.5f;
          pAnimator.SetBool( "Build", false );
          pTrack.pChange							= true;
          // Shortens the next cycle by 3 times the frame time, floored at 0.2 s. At 60 fps, 0.7
          // becomes 0.65, and the floor is reached after about ten cycles.
          float lSpeed							= pBuild.pGate - cBUILD_SPEED_STEP*pDeltaTime;
          pBuild.pGate							= lSpeed > cBUILD_SPEED_MIN ? lSpeed : cBUILD_SPEED_MIN;
          pBuild.pTime							= 0.0f;
          pBuild.pCtrl							= enBuildCtrl.Create;
          break;
        default:
          break;
      }
    }
  }
  
  
  
  private void mMoveOut()
  {
    pTimeChange										+= pDeltaTime;
    
    // Speed, climb rate and tilt grow per frame, not per second. After 60 frames the x speed is 8
    // + 6 = 14 and the target angle is 30 degrees.
    pMoveSpeed.x									+= 0.1f;
    pMoveSpeed.y									+= 0.05f;
    
    pMoveAngle										+= 0.5f;
    
    pTransform.position								= new Vector3( pTransform.position.x + pMoveSpeed.x*pDeltaTime, pTransform.position.y + pMoveSpeed.y*pDeltaTime, pTransform.position.z );
    
    Quaternion lRotation							= Quaternion.Euler ( new Vector3(0f, 0f, pMoveAngle) );
    pTransform.rotation								= Quaternion.Slerp( pTransform.rotation, lRotation, pDeltaTime*2.0f );

    // Deactivating the object triggers OnDisable, which kills the particles and stops the beam
    // loop if it is playing.
    if ( pTimeChange > 2.0f )
    {
      pTransform.gameObject.SetActive(false);
    }
  }



  private void mMove()
  {
    pTimeCounter									+= pDeltaTime;
    // t = pTimeCounter / 0.8, so after a track change the height reaches the new track's level
    // about 0.8 s later; SmoothStep clamps t beyond that.
    float lTime										= pTimeCounter / cUFO_DROP_CARGO_TIMEGATE;
    
    pTargetPos.x									= pTransform.position.x + pMoveSpeed.x*pDeltaTime;
    pTargetPos.y									= Mathf.SmoothStep( pTransform.position.y, pRayGround.pPoint.y + clEnemyDefs.cTRACK_POSITION_Y[pTrack.pCurrent][pID], lTime );
    
    pTransform.position								= new Vector3( pTargetPos.x, pTargetPos.y, pTransform.position.z );
    
  }





  //----------------------------------------------------------------------------------------------
  //-- Similar to Update but is called once after all Update functions have been called. Useful
  //-- if script's Update function modifies state and you want to perform some action after all objs
  //-- have been processed in Update. Remember that Update functions execution order is random
  //-- and hence a particular object's Update function may be called before or after another's.
  //-- LateUpdate just ensures that execution order is as expected
  //-- no guarantee about the execution order for derived classes
  //-- Awake -> OnEnabled -> Start/coroutine (sequential)
  //-- FixedUpdate -> Update -> LateUpdate (in-order-no-guarantee)
  //-- Physics -> Pre-Rendering -> OnWillRender -> OnRenderObject -> OnPostRender -> OnRenderImage
  //-----------------------------------------------------------------------------------------------
  void Start () 
  {
    // Cached here for mCreateHazard; Unity runs Start before this object's first LateUpdate.
    pAssetManager                                 = clGameRefs.pAssetManager.pScript;  
  }



  private void LateUpdate() 
  {
    if ( pEnabled && !clGameData.pPaused )
    {
      pDeltaTime									= Time.deltaTime;
      // The probe runs before the state step, so every state reads this frame's ground point from
      // pRayGround.
      mCheckGround( Vector3.zero, cRAYCAST_GROUND_DISTANCE, false );
      
      switch( pPrgCtrl )
      {
        case enPrgCtrl.Idle:
          mIdle();
          break;
        case enPrgCtrl.MoveIn:
          mMoveIn();
          break;
        case enPrgCtrl.Build:
          mMove();
          mBuild();
          break;
        case enPrgCtrl.MoveOut:
          mMoveOut();
          break;
        default:
          break;
      }
    }
  }



  #region Sound methods
  private void StartSoundLoop(int soundID)
  {
    pSound.pSoundID = soundID;
    // The sound manager writes the playing instance handle into pSound.pID, which StopSoundLoop
    // passes back together with the sound ID.
    clGameRefs.pSoundManager.mPlaySound(soundID, true, ref pSound.pID);
    pSound.pEnabled = true;
  }

  private void StopSoundLoop()
  {
    // The flag means only a loop started here is stopped, and at most once.
    if (pSound.pEnabled)
    {
      pSound.pEnabled = false;
      clGameRefs.pSoundManager.mStopSound(pSound.pSoundID, pSound.pID);
    }
  }

  private void ResetSoundLoop()
  {
    pSound.pEnabled = false;
    pSound.pSoundID = 0;
  }

  private void OnDisable()
  {
    mKillAllParticles(true);
    if (pSound.pEnabled) StopSoundLoop();
  }

  #endregion
}
