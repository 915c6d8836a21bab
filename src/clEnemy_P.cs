/*
 * Drives a hovering enemy that drifts left across the screen, fires a timed light beam, and then
 * keeps drifting out. Update runs a state machine on each unpaused frame. Idle waits until the
 * enemy nears the camera's right edge. Attack moves it while the animator's attack clip opens and
 * closes the beam collider, and MoveOut only moves it. In both moving states, mCastShadow projects
 * a shadow onto the ground, and pSound tracks the beam's looping sound so it can be stopped later.
 */
using UnityEngine;

public class clEnemy_P : clEnemy
{
	private const float cRAYCAST_GROUND_DISTANCE = 50.0f;
	/// <summary>
	/// Margin beyond the right edge of the widest view at which mIdle starts the attack run.
	/// </summary>
	private const float cUFO_WIDTH_SIZE = 3.0f;
	private const float cATTACK_DISTANCE_MIN = 8.0f;
	
	[System.Serializable]
	public class clShadow
	{
		public Transform	pTransform;
		public SpriteRenderer pRender;
		public float		pTime;
	}
	public struct stAttack
	{
		public bool		pEnabled;
		public float	pTime;
	}
	public struct stSound
	{
		public bool	pEnabled;
		public int	pID;
		public int	pSoundID;
	}

	private enum enPrgCtrl
	{
		Null,
		Idle,
		Attack,
		MoveOut,
	}
	private enPrgCtrl pPrgCtrl;

	private readonly int cANIM_STATE_HOVER = Animator.StringToHash("Base Layer.Enemy_P_Hover");
	private readonly int cANIM_STATE_ATTACK = Animator.StringToHash("Base Layer.Enemy_P_Attack");

	public	clShadow			pShadow;
	public	GameObject			pLightBeam;
	public	SpriteRenderer		pLightBeamRender;
	private Vector2				pMoveSpeed;
	private readonly Vector3	cRAYCAST_OFFSET = new Vector3(-1.0f, 0.0f, 0.0f);
	private readonly Vector3	cSHADOW_LOCAL_POSITION = new Vector3(0.0f, -4.73f, -0.02f);
	/// <summary>
	/// Shadow height above the ground hit point, indexed by pTrackNum.
	/// </summary>
	private readonly float[]	cSHADOW_POSITION_HITPOINT_Y_TRACK = { -0.23f, +0.6699996f };
	private int					pTrackNum;
	public GameObject	pCollider;
	private Vector3		pPosition;
	private stAttack	pAttack;
    private bool        pHasFiredParticles = false;
	private stSound		pSound;


	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
	{
		pType = aType;
		pID = aID;
		pBehavior = clEnemyDefs.cBEHAVIOUR_DEF[pID][aBehavior].pID;
		pHUE = clEnemyDefs.cSHADER_DEF[aHUE].pID;
		mReset();
		pPrgCtrl = enPrgCtrl.Idle;
		pEnabled = true;
	}

	public override void mReset()
	{
		base.mReset();
		pCollider.SetActive(false);
		pLightBeam.SetActive(false);
		pAnimator.SetBool("Attack", false);
		pAnimator.Play(cANIM_STATE_HOVER);
		pAttack.pEnabled = false;
		pAttack.pTime = 0.0f;
		pMoveSpeed = new Vector2(4.0f, 0.0f);
		// Positions with z below 2.5 use track 0 and all others use track 1. The track selects the
		// shadow offset in cSHADOW_POSITION_HITPOINT_Y_TRACK.
		pTrackNum = (pTransform.position.z < 2.5f) ? 0 : 1;
		pShadow.pTransform.localPosition = cSHADOW_LOCAL_POSITION;
		pShadow.pTransform.rotation = Quaternion.identity;
		pShadow.pRender.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        pHasFiredParticles = false;
		ResetSoundLoop();
	}

	private void mIdle()
	{
		// Fires once x is within cUFO_WIDTH_SIZE of the right edge of the widest view, so the
		// attack run starts just before the enemy scrolls in.
		if (pTransform.position.x < clGameRefs.pCamera.pTransform.position.x + clGameRefs.pCamera.pScript.pViewSize.pMax.pWidth / 2.0f + cUFO_WIDTH_SIZE)
		{
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_UFO_CLOUD);
			pPrgCtrl = enPrgCtrl.Attack;
		}
	}

	private void mMove()
	{
		float lPosX = pTransform.position.x - pMoveSpeed.x * pDeltaTime;

		pTransform.position = new Vector3(lPosX, pTransform.position.y, pTransform.position.z);
	}

	private void mAttack()
	{
		// For runner 12 the beam never starts, so the enemy stays in Attack and only moves and
		// casts its shadow.
		if (clGameData.pRunner.pID == 12)
		{
			return;
		}

		// The beam only starts once the enemy has passed a quarter of the narrowest view width to
		// the right of the camera centre.
		if (pTransform.position.x < clGameRefs.pCamera.pTransform.position.x + clGameRefs.pCamera.pScript.pViewSize.pMin.pWidth / 4.0f)
		{
			if (!pAttack.pEnabled)
			{
				pAttack.pEnabled = true;
				pAnimator.SetBool("Attack", true);
			}

			if (pAttack.pEnabled)
			{
				pAnimLayerState = pAnimator.GetCurrentAnimatorStateInfo(0);
				if (pAnimLayerState.nameHash == cANIM_STATE_ATTACK)
				{
					float lAnimTime = pAnimLayerState.normalizedTime;

					// Between 19% and 68% of the attack clip the beam is live, but the collider
					// stays off once the death sequence is over. Particles and the sound loop
					// start only on the first frame of this window, guarded by pHasFiredParticles.
					if (lAnimTime > 0.19f && lAnimTime < 0.68f)
					{
						if(!clGameData.pGame.pDeathOver)
							pCollider.SetActive(true);

						if (!pHasFiredParticles)
						{
							pHasFiredParticles = true;
							mFireParticle("UFO_AttackerBeam", Vector3.zero, true);
							StartSoundLoop(107);
						}
						pLightBeam.SetActive(true);
					}

					// After 78% the beam, particles and sound loop shut down, and the flag is
					// cleared so a later attack can fire again.
					if (lAnimTime > 0.78f)
					{
						pCollider.SetActive(false);
						pLightBeam.SetActive(false);
						mKillParticle("UFO_AttackerBeam");
						pHasFiredParticles = false;
						StopSoundLoop();
					}

					// After 90% the attack clip is released and the enemy only drifts out.
					if (lAnimTime > 0.9f)
					{
						pCollider.SetActive(false);
						pAnimator.SetBool("Attack", false);
						pAttack.pEnabled = false;
						pPrgCtrl = enPrgCtrl.MoveOut;
					}
				}
			}
		}
	}

	private void mCastShadow()
	{
		// Keeps the shadow's x and z; only y is replaced by the ground hit.
		pPosition = pShadow.pTransform.position;
		mCheckGround(cRAYCAST_OFFSET, cRAYCAST_GROUND_DISTANCE, false);
		if (!pRayGround.pHit)
		{
			Color lColor1 = pShadow.pRender.color;
			// With no ground below, alpha moves 30% of the way toward zero each frame, for example
			// 1.0, then 0.7, then 0.49.
			lColor1.a = Mathf.Lerp(lColor1.a, 0.0f, 0.3f);
			pShadow.pRender.color = lColor1;
		}
		else
		{
			pPosition.y = pRayGround.pPoint.y + cSHADOW_POSITION_HITPOINT_Y_TRACK[pTrackNum];
			pShadow.pTransform.position = pPosition;

			Quaternion lAngle1 = Quaternion.Euler(new Vector3(0.0f, 0.0f, pRayGround.pAngle.pDeg));
			// The slerp factor is frame time times the move speed. For example, 0.016 s × 4 turns
			// 0.064 of the remaining angle per frame.
			pShadow.pTransform.rotation = Quaternion.Slerp(pShadow.pTransform.rotation, lAngle1, pDeltaTime * pMoveSpeed.x);
		}
	}

	private void Update()
	{
		if (pEnabled && !clGameData.pPaused)
		{
			pDeltaTime = Time.deltaTime;

			switch (pPrgCtrl)
			{
			case enPrgCtrl.Idle:
				mIdle();
				break;

			case enPrgCtrl.Attack:
				mMove();
				mAttack();
				mCastShadow();
				break;

			case enPrgCtrl.MoveOut:
				mMove();
				mCastShadow();
				break;
			}
		}
	}
	
	private void StartSoundLoop(int soundID)
	{
		pSound.pSoundID = soundID;
		// The sound manager fills pSound.pID through the ref, and StopSoundLoop needs that value
		// together with pSoundID.
		clGameRefs.pSoundManager.mPlaySound(soundID, true, ref pSound.pID);
		pSound.pEnabled = true;
	}

	private void StopSoundLoop()
	{
		// The flag check means repeated calls stop the sound only once.
		if (pSound.pEnabled)
		{
			pSound.pEnabled = false;
			clGameRefs.pSoundManager.mStopSound(pSound.pSoundID, pSound.pID);
		}	
	}
	
	private void ResetSoundLoop()
	{
		// Clears the flag without calling the sound manager.
		pSound.pEnabled = false;
		pSound.pSoundID = 0;
	}
	
	private void OnDisable()
	{
		// Stops a beam loop that is still playing when the object is deactivated mid-attack.
		if (pSound.pEnabled)
		{
			StopSoundLoop();
		}
	}
}
