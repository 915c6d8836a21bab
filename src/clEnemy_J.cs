/*
 * An enemy hops back and forth between the track at z 1 and the track at z 5. Update refreshes the
 * ground ray on every frame, runs the jump state machine, then places the shadow on the ground.
 * Idle waits until the enemy is within 32 units of the camera x. Jump integrates a vertical speed
 * under gravity, eases the leftward speed from 4 to 0, and lerps z and the collider height over a
 * duration that depends on the track. It lands once the timing is complete and it has fallen below
 * the ground height. After a 0.25 s pause the cycle repeats, unless the death-over flag stops it.
 */
using UnityEngine;

public class clEnemy_J : clEnemy
{
	private const float cSPEED_MOVE				= 4.0f;
	private const float cSPEED_JUMP				= 8.0f;
	private const float cGRAVITY					= 14.0f;

	private const float cDISTANCE_JUMP_MIN		= 5.0f;
	private const float cDISTANCE_JUMP_MAX		= 10.0f;
	private const float cDISTANCE_JUMP_START		= 32.0f;
	private const float cPAUSE_BETWEEN_JUMPS	= 0.25f;

	private const float cSHADOW_DISTANCE_FROM_GROUND	= 0.4222984f;

	private readonly int cANIM_STATE_IDLE				= Animator.StringToHash ("Base Layer.Idle");
	private readonly int cANIM_STATE_JUMP				= Animator.StringToHash ("Base Layer.Jump");

	private readonly Vector3 cRAYCAST_OFFSET			= new Vector3 (0.0f, 1.0f, 0.0f);

	/// <summary>
	/// Jump duration is indexed by the source track: 1 s from track 0 and 1.25 s from track 1.
	/// </summary>
	private readonly float[] cJUMP_TRACK_DURATION		= {1.0f , 1.25f};

	public struct stJourney
	{
		public int pTrack;
		public float pPosZ;
		public float pColY;
	}

	public struct stJump
	{
		public float pSpeed;
		public float pTime;
		public float pPause;
	}

	private enum enJumpCtrl
	{
		Null		= 0,
		Idle		= 1,
		Jump		= 2,
		Pause		= 3,
	}

	private enum enPrgCtrl
	{
		Null		= 0,
		Idle		= 1,
		Jump		= 2,
	}

	/// <summary>
	/// Source and target are recomputed from the current z before each jump, so the target is the
	/// opposite track. At z exactly 2.5, both resolve to track 1.
	/// </summary>
	private stJourney pSource;
	private stJourney pTarget;

	private enPrgCtrl pPrgCtrl;
	private enJumpCtrl pJumpCtrl;
	private stJump pJump;

	public Transform pColliders;
	public Transform pShadow;

	public clEnemy_J ()
	{
	}

	public override void mCharacterImpact ()
	{
		clMissionSystem.NotifyMissionEvent (37, 1, null);
	}

	public override void mDefaults (int aType, int aID, int aBehavior, int aHUE)
	{
		pType						= aType;
		pID						= aID;
		pBehavior					= clEnemyDefs.cBEHAVIOUR_DEF[pID][aBehavior].pID;
		pHUE						= clEnemyDefs.cSHADER_DEF[aHUE].pID;

		mReset ();

		//initializing vertical PosY for shadow
		pShadow.localPosition = new Vector3(pShadow.localPosition.x, -0.6722984f, pShadow.localPosition.z);

		mKillAllParticles (true);

		// For runner ID 10, an extra particle is attached and mIdle returns early, so the enemy
		// never starts jumping.
		if (clGameData.pRunner.pID == 10)
		{
			mFireParticle ("FrogStone", Vector3.zero, true, true);
		}

		pEnabled = true;
	}

	public override void mReset ()
	{
		base.mReset ();

		mSetJourneyProperties ();
		mResetJump ();

		pAnimator.speed = 1.0f;
		pAnimator.SetBool ("Jump", false);

		// The program starts in Jump with the Idle sub-state, which waits for the camera.
		pJumpCtrl = enJumpCtrl.Idle;
		pPrgCtrl = enPrgCtrl.Jump;
	}

	private void mIdle ()
	{
		if (clGameData.pRunner.pID == 10)
			return;

		if (pTransform.position.x < clGameRefs.pCamera.pTransform.position.x + cDISTANCE_JUMP_START)
		{
			mResetJump ();
			mAnimJump ();

			pJumpCtrl = enJumpCtrl.Jump;
		}
	}

	private void mSetJourneyProperties ()
	{
		pSource.pTrack	= (pTransform.position.z < 2.5f ? 0 : 1);
		pSource.pPosZ = (pSource.pTrack == 0 ? 1.0f : 5.0f);
		pSource.pColY	= clEnemyDefs.cTRACK_COLLISION_POSITION_Y[pSource.pTrack][pID];

		pTarget.pTrack	= (pTransform.position.z > 2.5f ? 0 : 1);
		pTarget.pPosZ = (pTarget.pTrack == 0 ? 1.0f : 5.0f);
		pTarget.pColY	= clEnemyDefs.cTRACK_COLLISION_POSITION_Y[pTarget.pTrack][pID];
	}

	private void mResetJump ()
	{
		pJump.pSpeed	= cSPEED_JUMP;
		pJump.pTime	= 0.0f;
		pJump.pPause = 0.0f;
	}

	private void mAnimJump ()
	{
		pAnimator.speed = 0.5f;
		pAnimator.SetBool ("Jump", true);

		float aHalfWidth = clGameRefs.pCamera.pScript.pViewSize.pCurrent.pWidth / 2.0f;
		float aX = pTransform.position.x;
		// The sound plays only when x lies between the view's left edge and one full width beyond
		// its right edge. For example, camera x 0 and width 40 give -20 < x < 60.
		if (aX > clGameRefs.pCamera.pTransform.position.x - aHalfWidth)
		{
			if (aX < clGameRefs.pCamera.pTransform.position.x + aHalfWidth + clGameRefs.pCamera.pScript.pViewSize.pCurrent.pWidth)
			{
				clGameRefs.pSoundManager.mPlaySound (93);
			}
		}
	}

	private void mShadow ()
	{
		if (pRayGround.pHit == true)
		{
			float aGroundPoint = (pRayGround.pPoint.y - cSHADOW_DISTANCE_FROM_GROUND);
			Vector3 aPointRayGround = pTransform.InverseTransformPoint(0.0f, aGroundPoint, 0.0f);
			// This corrects for z. At z 1 it adds nothing. At z 5, aZ is 100 and aPlaceY is -0.95,
			// which raises the shadow 0.95 above the converted ground point.
			float aZ = pTransform.position.z - 1.0f;
			aZ = (aZ * 100.0f) / 4.0f;
			float aPlaceY = -((aZ * 0.95f) / 100.0f);
			pShadow.localPosition = new Vector3 (pShadow.localPosition.x, aPointRayGround.y - aPlaceY, pShadow.localPosition.z);
		}
	}

	private void mJump ()
	{
		switch (pJumpCtrl)
		{
			case enJumpCtrl.Idle:

				mIdle ();

			break;

			case enJumpCtrl.Jump:

				pJump.pTime += pDeltaTime;

				float aJourneyJump		= cJUMP_TRACK_DURATION[pSource.pTrack];
				// Lerp and SmoothStep clamp the fraction to 1 after the duration. That lets aPosZ
				// equal the target exactly and aSpeed reach 0, which the landing check relies on.
				float aTimeFraction		= (pJump.pTime / aJourneyJump);
				float aSpeed			= Mathf.SmoothStep (cSPEED_MOVE, 0.0f, aTimeFraction);
				float aPosZ			= Mathf.Lerp (pSource.pPosZ, pTarget.pPosZ, aTimeFraction);
				float aColY			= Mathf.Lerp (pSource.pColY, pTarget.pColY, aTimeFraction);

				pTransform.position		= new Vector3 (pTransform.position.x - (aSpeed * pDeltaTime), pTransform.position.y + (pJump.pSpeed * pDeltaTime), aPosZ);

				Vector3 aPosition		= new Vector3 (0, aColY, 0);
				pColliders.localPosition	= aPosition;

				// The vertical speed starts at 8 and loses 14 per second, so the peak comes after
				// about 0.57 s.
				pJump.pSpeed -= (cGRAVITY * pDeltaTime);

				if (aPosZ == pTarget.pPosZ && aSpeed == 0.0f)
				{
					if (pRayGround.pHit == true)
					{
						// It lands only when below the ground point plus the target track's height
						// offset. It is then snapped onto that point and the animation returns to
						// normal.
						float aGroundPoint = pRayGround.pPoint.y + clEnemyDefs.cTRACK_POSITION_Y[pTarget.pTrack][pID];
						if (pTransform.position.y < aGroundPoint)
						{
							pTransform.position		= new Vector3 (pTransform.position.x, aGroundPoint, pTransform.position.z);

							pAnimator.speed = 1.0f;
							pAnimator.SetBool ("Jump", false);

							pJumpCtrl = enJumpCtrl.Pause;
						}
					}
				}
			break;

			case enJumpCtrl.Pause:

				pJump.pPause += pDeltaTime;

				if (pJump.pPause >= cPAUSE_BETWEEN_JUMPS)
				{
					if (clGameData.pGame.pDeathOver == false)
					{
						mSetJourneyProperties ();
						mResetJump ();
						mAnimJump ();

						pJumpCtrl = enJumpCtrl.Jump;
					}
					else
					{
						// Once death-over is set, the program state becomes Null and the enemy
						// stays where it landed.
						pPrgCtrl = enPrgCtrl.Null;
					}
				}
			break;
		}
	}

	private void Update ()
	{
		if (pEnabled == true && clGameData.pPaused == false)
		{
			pDeltaTime = Time.deltaTime;

			mCheckGround (cRAYCAST_OFFSET, 5.0f, false);

			switch (pPrgCtrl)
			{
				case enPrgCtrl.Jump:

					mJump ();

				break;
			}

			//shadow movement
			mShadow ();
		}
	}
}
