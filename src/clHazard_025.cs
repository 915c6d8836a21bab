/*
 * Rolls a boulder after the runner when the behavior is 2. It stays Idle until the runner is more
 * than 5 units ahead, then Follows, keeping about 6 units behind. A trip switches to Crush, and a
 * height-2 hazard track within 2.6 units ahead triggers a jump; after landing it Moves until it
 * loses the ground and slows to a stop. Each rolling state adds speed times delta to x, sets y
 * from the ground ray (or from gravity while airborne), spins the boulder mesh in proportion to
 * speed and ramps speed toward its target. pSpeed and the pFollowTarget and pSlowDown flags are
 * shared between the states and cleared by mReset.
 */
using UnityEngine;

public class clHazard_025 : clHazard
{
  public enum enAttackCtrl { Null, Start, Swing, End }
  
  private enum enPrgCtrl { Null, Pursuit }
  private enum enPursuitCtrl { Null, Idle, Follow, Crush, JumpOver, Move }

  [System.Serializable] public class clMeshes
  {
    public Transform              pBoulder, pShadow;
  }

  /// <summary>
  /// The three track distances are equal, so mCalculateTrackOffsetY yields 4.7 for flat, rising and
  /// falling ground alike.
  /// </summary>
  private const float
    cACCEL_FACTOR               = 0.2f,
    cACTIVATE_OFFSET_X          = 5f,    
    cDISTANCE_TO_TARGET         = 6f,
    cGRAVITY                    = 12f,
    cSPEED_ROTATE               = 90f,
    cSPEED_JUMP                 = 12f,
    cSPEED_MOVE_NORMAL          = 8.0f,
    cSPEED_MOVE_BOOST           = 14f,
    cTRACK_DISTANCE_NORMAL      = 4.7f,
    cTRACK_DISTANCE_UP          = 4.7f,
    cTRACK_DISTANCE_DOWN        = 4.7f;

  private float
    cRAYCAST_DISTANCE_GROUND    = 15f,
    cRAYCAST_DISTANCE_TRACK_AHEAD = 10f,
    cRAYCAST_DISTANCE_TO_JUMP   = 2.6f;

  private enPrgCtrl             pPrgCtrl;
  private enPursuitCtrl         pPursuitCtrl;
  
  private stSpeed               pSpeed;
  public MeshCollider[]         pCollider;

  /// <summary>
  /// Height of the boulder's pivot above the ground hit point, added to pRayGround.pPoint.y each
  /// rolling frame.
  /// </summary>
  private float                 pTrackOffsetY;
  /// <summary>
  /// Vertical speed during JumpOver: mJump sets it to cSPEED_JUMP, and it drops by cGRAVITY per
  /// second.
  /// </summary>
  private float                 pJumpY;
  
  private bool                  pSlowDown;
  private bool                  pFollowTarget;
  
  /// <summary>
  /// Runner trip counter captured at activation; any later increase counts as a trip in
  /// mCheckRunnerTripEvent.
  /// </summary>
  private float                 pTripCount;
  /// <summary>
  /// Furthest runner x seen so far, so mKeepDistanceToTarget acts only while the runner keeps
  /// advancing.
  /// </summary>
  private float                 pRunnerPosX;

  public clMeshes               pMeshes;

  /// <summary>
  /// Set while Move has no ground under it. The next ground contact consumes it once to make the
  /// colliders solid again and shake the camera.
  /// </summary>
  private bool                  pFinalShake;

  public struct stSpeedInfo
  {
    public float                pCurrent;
    public float                pTarget;
    public float                pTime;
  }

  public struct stSpeed
  {
    public stSpeedInfo          pMove;
    public stSpeedInfo          pRotate;
  }

  public clHazard_025 ()
  {
  }

  public override void mDefaults (int aType, int aID, int aBehavior, int aHUE)
  {
    pType                       = aType;
    pID                         = aID;
    pBehavior                   = clHazardDefs.cBEHAVIOUR_DEF[pID][aBehavior].pID;
    pHUE                        = clHazardDefs.cSHADER_DEF[aHUE].pID;

    mSetColliderActive (true);
    mSetColliderTrigger (false);

    // Clears the z offset of -3 that mCheckRunnerTripEvent puts on the boulder mesh.
    pMeshes.pBoulder.localPosition = new Vector3 (0f, 0, 0);

    // Runs before the switch, and seeds pRunnerPosX from the runner's current position.
    mReset ();

    // Every behavior id other than 2 leaves the boulder inert.
    switch (pBehavior)
    {
      default: // none

        pPrgCtrl                = enPrgCtrl.Null;
      break;

      case 2: // pursuit

        pPrgCtrl                = enPrgCtrl.Pursuit;
        pPursuitCtrl            = enPursuitCtrl.Idle;
      break;
    }

    mSetShader ();

    pEnabled                    = true;
  }
  
  public override void mReset ()
  {
    base.mReset ();

    mKillAllParticles (true);

    pTrackOffsetY               = 0f;
    pTripCount                  = 0f;
    pRunnerPosX                 = clGameData.pRunner.pPosition.x;

    pJumpY                      = 0f;

    pSlowDown                   = false;
    pFollowTarget               = false;

    // Speed starts at 0 and mSpeedAcceleration raises it to 8; the first time it arrives,
    // following begins.
    pSpeed.pMove.pCurrent       = 0f;
    pSpeed.pMove.pTarget        = cSPEED_MOVE_NORMAL;
    
    pSpeed.pRotate.pCurrent     = 0f;
    pSpeed.pRotate.pTarget      = cSPEED_ROTATE;
  }

  private void mSetColliderTrigger (bool aEnabled)
  {
    // Only the first two entries of pCollider are changed, so the array needs at least two.
    pCollider[0].isTrigger      = aEnabled;
    pCollider[1].isTrigger      = aEnabled;
  }
  
  private void mSetColliderActive (bool aEnabled)
  {
    pCollider[0].enabled        = aEnabled;
    pCollider[1].enabled        = aEnabled;
  }

  private void mFireParticleDust ()
  {
    Vector3 _position           = new Vector3 (2.5f, -4.5f, 0.5f);
    // Passes a fixed vector, unlike mFireParticleLands, which builds its position from pTransform.
    mFireParticle ( "BoulderDust", _position, true, false );
  }

  private void mFireParticleLands ()
  {
    Vector3 _position           = new Vector3 (pTransform.position.x + 2.2f, pTransform.position.y - 5f, 0f);
    mFireParticle ( "BoulderLands", _position, false, false );
  }

  private void mKeepDistanceToTarget ()
  {
    // While following, this eases x toward 6 units behind the runner with SmoothStep. t is
    // pTime/10, and because "from" is the current x the easing compounds frame by frame. Example:
    // pTime 2 gives t 0.2, which moves 10.4% of the gap that frame. If the runner did not advance
    // since the last frame, following stops and the colliders become solid.
    if (pFollowTarget)
    {
      if (pRunnerPosX < clGameData.pRunner.pPosition.x)
      {
        pRunnerPosX             = clGameData.pRunner.pPosition.x;

        float _posX             = clGameData.pRunner.pPosition.x - cDISTANCE_TO_TARGET;
        
        // A target x of zero or below is skipped, so the boulder is never pulled left of the
        // origin.
        if (_posX > 0.0f)
        {
          pSpeed.pMove.pTime    += pDeltaTime;
          float _t              = pSpeed.pMove.pTime / 10.0f;

          float _x              = Mathf.SmoothStep (pTransform.position.x, _posX, _t);
          pTransform.position   = new Vector3 (_x, pTransform.position.y, pTransform.position.z);
        }
      }
      else
      {
        pFollowTarget           = false;
        mSetColliderTrigger (false);
      }
    }
  }

  private void mCheckTrackAhead ()
  {
    // The ray starts 3 units below the pivot at a fixed z of 20.5 and points forward, tilted by
    // the ground angle in radians.
    Vector3 _pos                = new Vector3 (pTransform.position.x, pTransform.position.y - 3f, 20.5f);
    Vector3 _dir                = new Vector3 (1f, pRayGround.pAngle.pRad, 0);
    Ray _ray                    = new Ray (_pos, _dir);

    // RaycastAll returns hits in no set order, so the loop below picks the nearest one.
    RaycastHit[] _hitInfo       = Physics.RaycastAll ( _ray, cRAYCAST_DISTANCE_TRACK_AHEAD, pLayerMask.pTrack );

    int _hitIndex               = 0;
    float _distance             = cRAYCAST_DISTANCE_TRACK_AHEAD;
    bool _hasHit                = _hitInfo.Length > 0 ? true : false;
    
    if (_hasHit)
    {
      for (int _i = 0; _i < _hitInfo.Length; _i++)
      {
        if (_distance > _hitInfo[_i].distance)
        {
          _distance             = _hitInfo[_i].distance;
          _hitIndex             = _i;
        }
      }
      
      // Only a nearest hit within 2.6 units is examined. Its grandparent must carry a clMonoBase
      // of type 1 whose track size is 2 to trigger mJump; other sizes are ignored.
      if (_distance <= cRAYCAST_DISTANCE_TO_JUMP)
      {
        clMonoBase _monoBase    = _hitInfo[_hitIndex].transform.parent.parent.GetComponent<clMonoBase> ();
        
        if (_monoBase != null)
        {
          if (_monoBase.pType == 1) // 01 = haza track
          {
            int _trackHeight    = clGameAux.mGetHazardTrackSizeByIndex (_monoBase.pID);
            
            switch (_trackHeight)
            {
              case 2: mJump ();   break;
            }
          }
        }
      }
    }
  }
  
  private void mApplySpeedBoost ()
  {
    // Current and target are both set to the boost, so mSpeedAcceleration has nothing left to
    // ramp. The rotate value of 157.5 equals what mRotateBoulder derives from 14 (14 × 90 / 8).
    pSpeed.pRotate.pTime        = 0f;
    pSpeed.pMove.pTime          = 0f;

    pSpeed.pMove.pCurrent       = cSPEED_MOVE_BOOST;
    pSpeed.pMove.pTarget        = pSpeed.pMove.pCurrent;

    pSpeed.pRotate.pCurrent     = 157.5f;
    pSpeed.pRotate.pTarget      = pSpeed.pRotate.pCurrent;
  }
  
  private void mCalculateTrackOffsetY ()
  {    
    if (pRayGround.pAngle.pDeg == 0)
    {
      pTrackOffsetY             = cTRACK_DISTANCE_NORMAL;
      return;
    }
    
    if (pRayGround.pAngle.pDeg > 0)
    {
      pTrackOffsetY             = cTRACK_DISTANCE_UP;
      return;
    }
    
    if (pRayGround.pAngle.pDeg < 0)
    {
      pTrackOffsetY             = cTRACK_DISTANCE_DOWN;
      return;
    }
  }

  private void mAlignWithGround ()
  {
    if (pRayGround.pHit)
    {
      pTransform.rotation       = Quaternion.Euler (new Vector3 (0, 0, pRayGround.pAngle.pDeg));
    }
  }

  private void mSpeedAcceleration ()
  {
    // Adds a fixed 0.2 per frame, not scaled by delta, so going from 0 to 8 takes 40 frames
    // whatever the frame rate.
    if (pSpeed.pMove.pCurrent < pSpeed.pMove.pTarget)
    {
      pSpeed.pMove.pCurrent    += cACCEL_FACTOR;

      if (pSpeed.pMove.pCurrent >= pSpeed.pMove.pTarget)
      {
        pSpeed.pMove.pCurrent   = pSpeed.pMove.pTarget;

        // The dust fires only on the first arrival at target speed, which is also when following
        // begins.
        if (!pFollowTarget)
        {
          pFollowTarget         = true;
          mFireParticleDust ();
        }
      }
    }
  }

  private void mRotateBoulder ()
  {
    // Rotation follows speed: 8 gives 90 degrees per second and 14 gives 157.5; the negative z
    // turns it in the direction of travel along +x.
    pSpeed.pRotate.pCurrent     = pSpeed.pMove.pCurrent * cSPEED_ROTATE / 8f;
    pMeshes.pBoulder.Rotate (0, 0, -(pSpeed.pRotate.pCurrent * pDeltaTime));
  }

  private void mSlowDownSpeed ()
  {
    // Eases speed toward 0 with SmoothStep from the current value, where t is pTime/6, so the
    // decay compounds. Once speed falls below 0.1 it stops looping sound 66, kills the particles
    // and sets pPrgCtrl to Null, which ends all updates.
    if (pSlowDown && pSpeed.pMove.pCurrent > 0f)
    {
      pSpeed.pMove.pTime       += pDeltaTime;
      float _t                  = pSpeed.pMove.pTime / 6f;
      pSpeed.pMove.pCurrent     = Mathf.SmoothStep (pSpeed.pMove.pCurrent, 0f, _t);

      if (pSpeed.pMove.pCurrent < 0.1f)
      {
        clGameRefs.pSoundManager.mStopSound (66);

        mKillAllParticles (false);

        pSpeed.pMove.pCurrent   = 0f;
        pPrgCtrl                = enPrgCtrl.Null;
      }
    }
  }

  private void mCheckRunnerTripEvent ()
  {
    if (clGameData.pRunner.pCount.pTrip > pTripCount)
    {
      pFollowTarget             = false;
      mApplySpeedBoost ();

      // move backward 'pBoulder'
      pMeshes.pBoulder.localPosition = new Vector3 (pMeshes.pBoulder.localPosition.x, pMeshes.pBoulder.localPosition.y, -3f);

      // mEventTrigger raises the same event when the runner touches the boulder.
      clGameRefs.pGameManager.mEventRunnerDeathByCrush ();

      // mPursuitCrush sets no next state, so the boulder keeps rolling at boost speed from here
      // on.
      pPursuitCtrl              = enPursuitCtrl.Crush;
    }
  }

  private void mPursuitIdle ()
  {
    if (clGameData.pRunner.pPosition.x > pTransform.position.x + cACTIVATE_OFFSET_X)
    {
      // The colliders turn into triggers during the chase; mKeepDistanceToTarget makes them solid
      // again once the runner stops advancing.
      mSetColliderTrigger (true);

      pSpeed.pMove.pTime        = 0f;
      pSpeed.pRotate.pTime      = 0f;

      pTripCount                = clGameData.pRunner.pCount.pTrip;
      clGameRefs.pCamera.pScript.mZoomOut ();

      pPursuitCtrl              = enPursuitCtrl.Follow;
      // Sound 66 plays looped; mJump and mSlowDownSpeed stop it.
      clGameRefs.pSoundManager.mPlaySound (66, true);
    }
  }

  private void mPursuitFollow ()
  {
    // Order in Follow: move x, then keep distance, then snap y to the ground plus offset, rotate,
    // accelerate, test for a trip, and finally look ahead. Because the look-ahead runs last, a
    // jump found in the same frame as a trip replaces Crush.
    float _posX                 = pSpeed.pMove.pCurrent * pDeltaTime;
    pTransform.position         = new Vector3 (pTransform.position.x + _posX, pTransform.position.y, pTransform.position.z);
    
    mKeepDistanceToTarget ();
    
    mCheckGround ( 0, 0, cRAYCAST_DISTANCE_GROUND, false );
    mCalculateTrackOffsetY ();
    float _posY                 = pRayGround.pPoint.y + pTrackOffsetY;

    pTransform.position         = new Vector3 (pTransform.position.x, _posY, pTransform.position.z);

    mRotateBoulder ();
    mSpeedAcceleration ();
    mCheckRunnerTripEvent ();
    mCheckTrackAhead ();
  }

  private void mPursuitMove ()
  {
    float _posX                 = pSpeed.pMove.pCurrent * pDeltaTime;
    // Gravity here is a constant fall of 12 units per second, not an accumulating velocity.
    float _posY                 = -cGRAVITY * pDeltaTime;
    pTransform.position         = new Vector3 (pTransform.position.x + _posX, pTransform.position.y + _posY, pTransform.position.z);

    // Uses a shorter ray of 7 units and a different final flag than the other rolling states.
    mCheckGround ( 0, 0, 7f, true );

    // When the ground is closer than 4.7, the boulder snaps back on top of it.
    if (pRayGround.pHit && pRayGround.pDistance < cTRACK_DISTANCE_NORMAL)
    {
      mCalculateTrackOffsetY ();
      float _trackY             = pRayGround.pPoint.y + pTrackOffsetY;

      pTransform.position       = new Vector3 (pTransform.position.x, _trackY, pTransform.position.z);

      if (pFinalShake)
      {
        mSetColliderTrigger (false);
        mSetColliderActive (true);

        pFinalShake             = false;
        clGameRefs.pCamera.pScript.mSetShake (2, 0.15f, 0.01f, 0f);
      }
    }

    // Losing the ground starts the slow-down; pTime is zeroed only on the first such frame.
    if (!pRayGround.pHit)
    {
      pFinalShake               = true;

      if (!pSlowDown)
      {
        pSlowDown               = true;
        pSpeed.pMove.pTime      = 0f;
      }
    }

    mSlowDownSpeed ();
    mRotateBoulder ();
  }
  
  private void mPursuitCrush ()
  {
    float _posX                 = pSpeed.pMove.pCurrent * pDeltaTime;
    pTransform.position         = new Vector3 (pTransform.position.x + _posX, pTransform.position.y, pTransform.position.z);

    mCheckGround ( 0, 0, cRAYCAST_DISTANCE_GROUND, false );
    mCalculateTrackOffsetY ();

    float _posY                 = pRayGround.pPoint.y + pTrackOffsetY;

    pTransform.position         = new Vector3 (pTransform.position.x, _posY, pTransform.position.z);

    mRotateBoulder ();
    mSpeedAcceleration ();
  }

  private void mPursuitJumpOver ()
  {
    float _posX                 = pSpeed.pMove.pCurrent * pDeltaTime;
    // Integrated frame by frame: pJumpY starts at 12 and falls by 12 per second, so the rise peaks
    // after about 1 second at about 6 units.
    float _posY                 = pJumpY * pDeltaTime;
    pTransform.position         = new Vector3 (pTransform.position.x + _posX, pTransform.position.y + _posY, pTransform.position.z);

    pJumpY                     -= cGRAVITY * pDeltaTime;

    mCheckGround ( 0, 0, cRAYCAST_DISTANCE_GROUND, false );

    // Landing occurs once the ground ray distance is 4.7 or less, which is the normal resting
    // height.
    if (pRayGround.pDistance <= cTRACK_DISTANCE_NORMAL)
    {
      pFollowTarget             = false;
      clGameRefs.pCamera.pScript.mZoomCloser ();
      // Reuses cACCEL_FACTOR (0.2) as a shake argument.
      clGameRefs.pCamera.pScript.mSetShake (2, cACCEL_FACTOR, 0.005f, 0f);

      clGameRefs.pSoundManager.mPlaySound (67);
      clGameRefs.pSoundManager.mPlaySound (66, true);

      mFireParticleLands ();
      mFireParticleDust ();

      pPursuitCtrl              = enPursuitCtrl.Move;
    }

    mRotateBoulder ();
    mSpeedAcceleration ();
  }
  
  private void mJump ()
  {
    // The colliders stay disabled through the jump and into Move; only the pFinalShake branch in
    // mPursuitMove enables them again.
    mSetColliderActive (false);

    clGameRefs.pSoundManager.mStopSound (66);
    clGameRefs.pSoundManager.mPlaySound (42);
    clGameRefs.pSoundManager.mPlaySound (68); // 68 = bones

    mKillAllParticles (false);

    Vector3 _position           = new Vector3 (pTransform.position.x + 2.8f, pTransform.position.y - 4.5f, 0f);
    mFireParticle ( "BoneSlam", _position, false, false );

    mApplySpeedBoost ();

    pJumpY                      = cSPEED_JUMP;
    pPursuitCtrl                = enPursuitCtrl.JumpOver;
  }

  private void mPursuit ()
  {
    switch (pPursuitCtrl)
    {
      case enPursuitCtrl.Idle:      mPursuitIdle();     break;
      case enPursuitCtrl.Follow:    mPursuitFollow();   break;
      case enPursuitCtrl.Crush:     mPursuitCrush();    break;
      case enPursuitCtrl.JumpOver:  mPursuitJumpOver(); break;
      case enPursuitCtrl.Move:      mPursuitMove();     break;
    }
  }
  
  private void Update ()
  {
    if (pEnabled && !clGameData.pPaused)
    {
      pDeltaTime                = Time.deltaTime;

      switch (pPrgCtrl)
      {
        case enPrgCtrl.Pursuit:
          mPursuit ();
        break;
      }
    }
  }

  public override void mEventTrigger (Collider aCollider)
  {
    switch (aCollider.tag)
    {
      case "Runner":
        // Disabling the colliders stops further trigger callbacks, so a single contact raises the
        // death event once.
        mSetColliderActive (false);
        clGameRefs.pGameManager.mEventRunnerDeathByCrush ();
      break;
    }
  }
}
