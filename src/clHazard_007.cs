/*
 * Rolling boulder with two modes picked in mDefaults: behavior 1 waits at Idle, then rolls left
 * along the ground once the camera nears; behavior 3 hangs as cargo until mCargoDrop releases it
 * to fall and then roll. Update sends each frame to mIdle, mMove with mCheckNearMiss, or mCargo.
 * mMove raycasts to the ground, tilts the boulder to match the slope and follows the track height.
 * A slope starts a slowdown that brings it to rest. The trigger handlers and mCharacterImpact set
 * the near-miss and hit flags, and mCheckNearMiss reads them to report a near miss once the runner
 * has passed.
 */
using UnityEngine;

public class clHazard_007 : clHazard
{
	/// <summary>
	/// Cargo sub-states: hanging, falling, and rolling after landing.
	/// </summary>
	enum enCargoCtrl
	{
		Null,
		Air,
		Drop,
		Ground
	}

	enum enPrgCtrl
	{
		Null,
		Idle,
		Move,
		Cargo
	}

	private const float cRAYCAST_OFFSET_Y =	1;
	private const float cSPEED_MOVE =		4;
	private const float cSOUND_FORWARD_DISTANCE = 10;
	private const float cSOUND_BACKWARD_DISTANCE = 2;

	enPrgCtrl pPrgCtrl;
	enCargoCtrl pCargoCtrl;

	Vector2 pMoveSpeed;
	int pTrackNum;
	float pTrackOffsetY;
	bool pSlowDown;
	BoxCollider pCollider;

	int pSoundID, pSoundIdx;
	bool pEffects, pHitImpact, pNearMiss;

	// World
	readonly Vector3 cPARTICLE_OFFSET_POSITION = new Vector3(0.7f, 0.8f, -1);
	/// <summary>
	/// Local offset for the dust particle, which is fired attached to the boulder.
	/// </summary>
	readonly Vector3 cPARTICLE_OFFSET_DUST = new Vector3(-0.6f, -0.2f,  0);

	public Transform pMesh, pShadow;

	//
	// Public Functions
	//

	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
	{
		pType = aType;
		pID = aID;
		pBehavior = clHazardDefs.cBEHAVIOUR_DEF[pID][aBehavior].pID;
		pHUE = clHazardDefs.cSHADER_DEF[aHUE].pID;

		pCollider = (BoxCollider)pTransform.FindChild("Colliders").FindChild("Box").GetComponent<BoxCollider>();

		// mReset clears pEffects, so it must run before the switch turns pEffects back on for
		// behavior 1.
		mReset();

		switch(pBehavior)
		{
			case 1: //E_BEHAVIOUR_MOVE
				pEffects = true;
				pPrgCtrl = enPrgCtrl.Idle;
				break;

			case 3: //E_BEHAVIOUR_CARGO
				// The shadow stays hidden while the cargo is in the air, and landing turns it back
				// on.
				pShadow.gameObject.SetActive(false);
				pCargoCtrl = enCargoCtrl.Air;
				pPrgCtrl = enPrgCtrl.Cargo;
				break;

			default:
				pPrgCtrl = enPrgCtrl.Null;
				break;
		}

		mSetShader();
		pEnabled = true;
	}

	public override void mReset()
	{
		base.mReset();

		// A z below 2.5 counts as track 0, otherwise track 1. mCargoDrop maps these tracks to z
		// 0.5 and 4.5.
		pTrackNum = (pTransform.position.z < 2.5f) ? 0 : 1;
		pMoveSpeed = new Vector2(cSPEED_MOVE, 0);
		pSlowDown = false;
		pTrackOffsetY = 0;

		pSoundID = -1;
		pEffects = false;
		pHitImpact = false;
		pNearMiss = false;

		int lRand = Random.Range(0, 2);
		// Random.Range with int bounds excludes the maximum, so lRand is 0 or 1 and each rolling
		// sound index has equal odds.
		pSoundIdx = (lRand == 0) ? 69 : 70; // boulder_roll_01

		mKillAllParticles(true);
		// Animator speed zero freezes the roll animation until mRotate sets a speed.
		pAnimator.speed = 0;
	}

	//
	// Collision Public Functions
	//

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		if(aImmunity) {}

		aPosition += cPARTICLE_OFFSET_POSITION;
		// Marking the hit stops mCheckNearMiss from also reporting a near miss.
		pHitImpact = true;
		mPlaySound(clGameDefs.cSOUND_IMPACT_STONEBREAK); // stone_impact_01
		mFireParticle("StoneSlam", aPosition, transform.rotation, false, false);

		// A death is reported only while the boulder is rolling, not while it is idle or held as
		// cargo.
		if(pPrgCtrl == enPrgCtrl.Move)
		{
			clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_DEATH_ROLLING_HAZARD, pID, null);
		}
	}

	public override void mCargoDrop()
	{
		// Moves the boulder out of its carrier into the playfield folder for its type, so it moves
		// on its own.
		pTransform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(pType);
		float lZ = (pTrackNum == 0) ? 0.5f : 4.5f;
		pTransform.position = new Vector3(pTransform.position.x, pTransform.position.y, lZ);
		pMoveSpeed = new Vector2(cSPEED_MOVE, 0);
		pCargoCtrl = enCargoCtrl.Drop;
	}

	//
	// Private Functions
	//
	void mAlignWithGround()
	{
		if(pRayGround.pHit)
		{
			// Tilts the boulder about z to the ground slope angle found by the last raycast.
			pTransform.rotation = Quaternion.Euler(new Vector3(0, 0, pRayGround.pAngle.pDeg));
		}
	}

	void mEffects()
	{
		// pEffects works as a one-shot flag, so the sound and dust start on the first grounded
		// roll frame only.
		if(pEffects)
		{
			pEffects = false;

			clSoundManager.stVolume2D lVolume = new clSoundManager.stVolume2D(true, cSOUND_BACKWARD_DISTANCE, cSOUND_FORWARD_DISTANCE, pTransform);
			// pSoundID receives the playing sound's handle by reference, and mStopSound uses it
			// later.
			clGameRefs.pSoundManager.mPlaySound(pSoundIdx, true, lVolume, ref pSoundID);

			mFireParticle("RollingRockDust", cPARTICLE_OFFSET_DUST, true, true);
		}
	}

	void mAdjustSpeed()
	{
		if(pSlowDown)
		{
			// The slowdown only applies on flat ground, so the boulder keeps its speed on the
			// slope that set pSlowDown.
			if(pRayGround.pAngle.pDeg == 0)
			{
				if(pMoveSpeed.x > 0)
				{
					// The speed drops by a fixed amount per frame, not scaled by time. From 4 it
					// takes about 80 flat frames to stop, and from the cargo landing speed of 2
					// about 40.
					pMoveSpeed.x -= 0.05f;

					if(pMoveSpeed.x <= 0)
					{
						// Clamps to exactly zero, stops the roll sound and particles, and returns
						// to Idle.
						pMoveSpeed.x = 0;
						clGameRefs.pSoundManager.mStopSound(pSoundIdx, pSoundID);
						mKillAllParticles(false);
						pPrgCtrl = enPrgCtrl.Idle;
					}
				}
			}
		}
	}

	void mRotate()
	{
		if(pRayGround.pHit || pSlowDown)
		{
			if(pMoveSpeed.x > 0)
			{
				// The animation speed is proportional to the roll speed: at 4 the animator runs at
				// 1, and at 2 it runs at 0.5.
				float lRotationSpeed = pMoveSpeed.x * 1/cSPEED_MOVE;
				pAnimator.speed = lRotationSpeed;
			}
			else
			{
				pAnimator.speed = 0;
			}
		}
	}

	//
	// Mechanics Functions
	//

	void mIdle()
	{
		if(pTransform.position.x < clGameRefs.pCamera.pTransform.position.x + clGameRefs.pCamera.pScript.pViewSize.pMax.pWidth / 2 + 2)
		{
			pPrgCtrl = enPrgCtrl.Move;
		}
	}

	void mMove()
	{
		// Moves left by speed times frame time. For example, at speed 4 and a 0.02 s frame, x
		// drops by 0.08.
		Vector3 lPosition = new Vector3(pTransform.position.x - pMoveSpeed.x * pDeltaTime, pTransform.position.y, pTransform.position.z);

		switch(pPrgCtrl)
		{
			// Cargo that has landed moves only along x here, with no ground raycast or height
			// following.
			case enPrgCtrl.Cargo: // only run to move forward
				pTransform.position = lPosition;
				break;

			case enPrgCtrl.Move:
				mCheckGround(lPosition, 0, 1, 5, false);

				if(pRayGround.pHit)
				{
					mAlignWithGround();
					mEffects();

					// The height is the ground point plus a per-track, per-hazard offset from the
					// definition table.
					lPosition.y = pRayGround.pPoint.y + clHazardDefs.cTRACK_POSITION_Y[pTrackNum][pID];
					if(pRayGround.pAngle.pDeg > 0) { pSlowDown = true; }

					// With no ground hit, the position is not written, so the boulder stays in
					// place that frame.
					pTransform.position = lPosition;
				}
				break;
		}

		mRotate();
		mAdjustSpeed();
	}

	void mCheckNearMiss()
	{
		if(pNearMiss && !pHitImpact)
		{
			// The near miss counts once the runner is more than one unit past the boulder's x.
			// Clearing pNearMiss makes it fire once.
			if(clGameData.pRunner.pPosition.x > pTransform.position.x + 1)
			{
				pNearMiss = false;

				int lResult = clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_NEAR_MISS_HAZARD, pID, null);

				// The sound and particle play only when the mission system returns 0.
				if(lResult == 0)
				{
					clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_NEAR_MISS); // user_touch_nega_walla_01
					mFireParticle("NearMiss", clGameData.pRunner.pPosition);
				}
			}
		}
	}

	void mCargo()
	{
		switch(pCargoCtrl)
		{
			case enCargoCtrl.Air:
				break;

			case enCargoCtrl.Drop:
				// Gravity adds 1 per frame, not scaled by time, so after 10 frames the fall speed
				// is 10.
				pMoveSpeed.y += 1;

				Vector3 lPosition = new Vector3(pTransform.position.x - pMoveSpeed.x * pDeltaTime, pTransform.position.y - pMoveSpeed.y * pDeltaTime, pTransform.position.z);
				pTransform.position = lPosition;

				mCheckGround(lPosition, 0, 1, 5, false);

				if(pRayGround.pHit)
				{
					float lY = pRayGround.pPoint.y + clHazardDefs.cTRACK_POSITION_Y[pTrackNum][pID];

					// The boulder lands when it drops below the ground height. It is snapped to
					// that height and leaves with speed 2 and the slowdown set.
					if(pTransform.position.y < lY)
					{
						lPosition.y = lY;
						pTransform.position = lPosition;

						pShadow.gameObject.SetActive(true);
						mFireParticle("RollingRockDust", cPARTICLE_OFFSET_DUST, true, true);	
						mPlaySound(clGameDefs.cSOUND_IMPACT_STONEBREAK); // stone_impact_01			
						pMoveSpeed = new Vector2(2, 0);
						pSlowDown = true;
						pCargoCtrl = enCargoCtrl.Ground;
					}
				}
				break;

			case enCargoCtrl.Ground:
				mMove();
				break;
		}
	}

	void Update()
	{
		if(pEnabled && !clGameData.pPaused)
		{
			pDeltaTime = Time.deltaTime;

			switch(pPrgCtrl)
			{
				case enPrgCtrl.Idle:
					mIdle();
					break;

				case enPrgCtrl.Move:
					mMove();
					mCheckNearMiss();
					break;

				case enPrgCtrl.Cargo:
					mCargo();
					break;
			}
		}
	}

	void OnDisable()
	{
		// Only the rolling behavior starts the roll sound and dust, so only it stops them here.
		if(pBehavior == 1)
		{
			clGameRefs.pSoundManager.mStopSound(pSoundIdx, pSoundID);
			mKillAllParticles(true);
		}
	}

	//
	// Event Public Functions
	//
	public override void mEventTriggerMission(Collider aCollider)
	{
		switch(aCollider.tag)
		{
			case "Runner":
				if(pPrgCtrl == enPrgCtrl.Move)
				{
					// Arms the near-miss check only while the boulder is rolling.
					pNearMiss = true;
				}
				break;
		}
	}

	public override void mEventTrigger(Collider aCollider)
	{
		switch(aCollider.tag)
		{
			case "Runner":
				// Nothing in this class turns the box collider back on after a Runner touches it.
				pCollider.enabled = false;
				break;
		}
	}
}
