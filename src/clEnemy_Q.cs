/*
 * Drives a smoke-emitting enemy that drops in from above the view, follows the ground ahead of the
 * camera while pouring smoke, and then speeds off to the right. Update raycasts to the ground on
 * every unpaused frame before the state machine runs, so each state reads a current pRayGround.
 * Idle waits for the enemy to enter the view, and MoveIn eases it toward a target that keeps
 * moving right. Attack moves it and steps an inner Prepare, Start and End sequence, and MoveOut
 * accelerates it until it deactivates itself.
 */
using UnityEngine;

public class clEnemy_Q : clEnemy
{
	private const float cSMOKE_MACHINE_WIDTH_SIZE = 2.0f;
	private const float cMOVE_TO_TARGET_DURATION = 4.0f;
	/// <summary>
	/// Seconds spent in Attack before the smoke and its sound loop start.
	/// </summary>
	private const float cPREPARE_SMOKE_TIME_GATE = 0.4f;
	private const float cRAYCAST_GROUND_DISTANCE = 50.0f;

	public struct stAttack
	{
		public enAttackCtrl		pCtrl;
		public float			pTime;
	}
	public struct stSound
	{
		public bool	pEnabled;
		public int	pID;
		public int	pSoundID;
	}

	public enum enAttackCtrl
	{
		Null,
		Prepare,
		Start,
		End,
	}
	public enum enPrgCtrl
	{
		Null,
		Idle,
		MoveIn,
		Attack,
		MoveOut,
	}
	private enPrgCtrl pPrgCtrl;
	private enAttackCtrl pAttackCtrl;

	private Vector2	pMoveSpeed;
	private Vector2	pTargetPos;
	private float	pTrackPosY;
	private stAttack pAttack;

	private float pTimeChange;
	private float pTimeCounter;

	private stSound		pSound;
	private clSoundManager.stVolume2D pVolume2D;

	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
	{
		pType = aType;
		pID = aID;
		pBehavior = clEnemyDefs.cBEHAVIOUR_DEF[pID][aBehavior].pID;
		pHUE = clEnemyDefs.cSHADER_DEF[aHUE].pID;
		ResetSoundLoop();
		mReset();
		pPrgCtrl = enPrgCtrl.Idle;
		pEnabled = true;
	}

	public override void mReset()
	{
		base.mReset();
		// Starts the enemy half the widest view height above its placed position, so MoveIn brings
		// it down.
		float lPosY = pTransform.position.y + clGameRefs.pCamera.pScript.pViewSize.pMax.pHeight / 2.0f;
		pTransform.position = new Vector3(pTransform.position.x, lPosY, pTransform.position.z);
		pMoveSpeed = new Vector2(8.0f, 0.0f);
		pTargetPos = Vector2.zero;
		pTrackPosY = clEnemyDefs.cTRACK_POSITION_Y[0][pID];
		pAttack.pTime = 0.0f;
		pAttack.pCtrl = enAttackCtrl.Null;
		pTimeCounter = 0.0f;
		pTimeChange = 0.0f;
	}

	private void mIdle()
	{
		// Triggers once x is within cSMOKE_MACHINE_WIDTH_SIZE inside the right edge of the widest
		// view. The target is then set inside the right edge of the narrowest view, at track
		// height above the current ground hit.
		if (pTransform.position.x < clGameRefs.pCamera.pTransform.position.x + clGameRefs.pCamera.pScript.pViewSize.pMax.pWidth / 2.0f - cSMOKE_MACHINE_WIDTH_SIZE)
		{
			pTargetPos.x = clGameRefs.pCamera.pTransform.position.x + (clGameRefs.pCamera.pScript.pViewSize.pMin.pWidth / 2.0f - cSMOKE_MACHINE_WIDTH_SIZE);
			pTargetPos.y = pRayGround.pPoint.y + pTrackPosY;
			pPrgCtrl = enPrgCtrl.MoveIn;
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_UFO_CLOUD);
		}
	}

	private void mMoveIn()
	{
		pTimeChange += pDeltaTime;
		// The target moves right at pMoveSpeed.x, so the enemy keeps pace with the scroll while
		// easing in.
		pTargetPos.x += pMoveSpeed.x * pDeltaTime;

		pTimeCounter += pDeltaTime;
		// SmoothStep clamps t to 0..1. Both axes ease from the current position each frame, so the
		// approach slows as the enemy closes in.
		float lSmoothVal = pTimeCounter / cMOVE_TO_TARGET_DURATION;
		float lPosX = Mathf.SmoothStep(pTransform.position.x, pTargetPos.x, lSmoothVal);
		float lPosY = Mathf.SmoothStep(pTransform.position.y, pTargetPos.y, lSmoothVal);

		pTransform.position = new Vector3(lPosX, lPosY, pTransform.position.z);

		// MoveIn lasts half of cMOVE_TO_TARGET_DURATION (4 × 0.5 = 2 s), when t has only reached
		// 0.5. Both timers are cleared so that mMove and MoveOut start counting from zero.
		if (pTimeChange > cMOVE_TO_TARGET_DURATION * 0.5f)
		{
			pTimeCounter = 0.0f;
			pTimeChange = 0.0f;
			pAttack.pCtrl = enAttackCtrl.Prepare;
			pPrgCtrl = enPrgCtrl.Attack;
		}
	}

	private void mMove()
	{
		pTimeCounter += pDeltaTime;
		// Height settles onto the track over 2 × 0.4 = 0.8 s after entering Attack, while x simply
		// advances by speed times frame time.
		float lSmoothVal = pTimeCounter / (cSMOKE_MACHINE_WIDTH_SIZE * 0.4f);
		pTargetPos.x = pTransform.position.x + pMoveSpeed.x * pDeltaTime;
		pTargetPos.y = Mathf.SmoothStep(pTransform.position.y, pRayGround.pPoint.y + pTrackPosY, lSmoothVal);

		pTransform.position = new Vector3(pTargetPos.x, pTargetPos.y, pTransform.position.z);
	}

	private void mAttack()
	{
		pAttack.pTime += pDeltaTime;
		switch (pAttack.pCtrl)
		{
			case enAttackCtrl.Prepare:
				// pAttack.pTime only grows in this method, so the gate waits 0.4 s of Attack
				// before the smoke starts.
				if (pAttack.pTime > cPREPARE_SMOKE_TIME_GATE)
				{
					mFireParticle("MegaSmoke", Vector3.zero, true);
					StartSoundLoop(117);
					pAttack.pCtrl = enAttackCtrl.Start;
				}
				break;

			case enAttackCtrl.Start:
				// Smoke continues until the ground hit is the object named PFJ_D or the death
				// sequence is over. Without a ground hit, it keeps going.
				if (pRayGround.pHit && pRayGround.pTransform != null)
				{
					if (string.CompareOrdinal(pRayGround.pTransform.name, "PFJ_D") == 0 ||
					    clGameData.pGame.pDeathOver)
					{
						pAttack.pCtrl = enAttackCtrl.End;
					}
				}
				break;

			// Runs only once, because it switches to MoveOut in the same frame. It stops the smoke
			// and loop and plays the cloud sound positioned at the enemy.
			case enAttackCtrl.End:
				mKillAllParticles(false);
				StopSoundLoop();
				pVolume2D = new clSoundManager.stVolume2D(true, 0.0f, 0.0f, pTransform);
				clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_UFO_CLOUD, false, pVolume2D);
				pPrgCtrl = enPrgCtrl.MoveOut;
				break;
		}
	}

	private void mMoveOut()
	{
		pTimeChange += pDeltaTime;
		// Speed grows by 0.1 each frame, for example from 8 to 8.6 after six frames.
		pMoveSpeed.x += 0.1f;
		pMoveSpeed.y += 0.05f;
		pTransform.position = new Vector3(pTransform.position.x + pMoveSpeed.x * pDeltaTime, pTransform.position.y, pTransform.position.z);
		
		// pTimeChange was cleared on leaving MoveIn, so the enemy deactivates 2 s after MoveOut
		// begins.
		if (pTimeChange > 2.0f)
		{
			pTransform.gameObject.SetActive(false);
        }
	}
	
  
	private void Update()
	{
		if (pEnabled && !clGameData.pPaused)
		{
			pDeltaTime = Time.deltaTime;
			mCheckGround(Vector3.zero, cRAYCAST_GROUND_DISTANCE, false);
			switch (pPrgCtrl)
			{
				case enPrgCtrl.Idle:
					mIdle();
					break;

				case enPrgCtrl.MoveIn:
					mMoveIn();
					break;

				case enPrgCtrl.Attack:
					mMove();
					mAttack();
					break;

				case enPrgCtrl.MoveOut:
					mMoveOut();
					break;
			}
		}
	}
	
	private void StartSoundLoop(int soundID)
	{
		pSound.pSoundID = soundID;
		// The sound manager writes the playing instance into pSound.pID, which StopSoundLoop
		// passes back to stop it.
		clGameRefs.pSoundManager.mPlaySound(soundID, true, ref pSound.pID);
		pSound.pEnabled = true;
	}
	
	private void StopSoundLoop()
	{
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
		// Clears particles and stops any smoke loop still playing whenever the object is
		// deactivated, including by mMoveOut.
		mKillAllParticles(true);
		if (pSound.pEnabled)
		{
			StopSoundLoop();
		}
	}
}
