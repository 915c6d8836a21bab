/*
 * Drives a character that rises from below the camera, plays an angry sequence and a
 * remote-control sequence, and then sinks back out of view. LateUpdate runs after Unity's Update
 * calls on each unpaused frame. It first places and scales the enemy relative to the camera in
 * mUpdateTransform, then runs the Idle, Show, Angry, Remote and Hide states. Vertical travel uses
 * the shared pInterpolator through mMotionY, and each animation sequence steps through a pState
 * counter.
 */
using UnityEngine;

public class clEnemy_S : clEnemy
{
	/// <summary>
	/// Camera-relative height while hidden, before mUpdateTransform scales it.
	/// </summary>
	private const float cCAMERA_HIDDEN_OFFSET_Y = -12.5f;
	/// <summary>
	/// Camera-relative x at which the enemy appears and stays pinned while shown.
	/// </summary>
	private const float cCAMERA_SHOWING_OFFSET_X = 3.5f;

	public struct stState
	{
		public int		pAngry;
		public int		pRemote;
		public int		pHide;
	}

	private enum enPrgCtrl
	{
		Null,
		Idle,
		Show,
		Angry,
		Remote,
		Hide,
	}
	private enPrgCtrl pPrgCtrl;
	
	private float pTime;
	private stState pState;


	private readonly int cANIM_STATE_IDLE = Animator.StringToHash("Base Layer.Enemy_S_Idle");
	private readonly int cANIM_STATE_ANGRY = Animator.StringToHash("Base Layer.Enemy_S_Angry");
	private readonly int cANIM_STATE_REMOTE_SHOW = Animator.StringToHash("Base Layer.Enemy_S_Remote_Show");
	private readonly int cANIM_STATE_REMOTE_IDLE = Animator.StringToHash("Base Layer.Enemy_S_Remote_Idle");
	private readonly int cANIM_STATE_REMOTE_PRESS = Animator.StringToHash("Base Layer.Enemy_S_Remote_Press");
	private readonly int cANIM_STATE_REMOTE_HIDE = Animator.StringToHash("Base Layer.Enemy_S_Remote_Hide");
	
	private Camera pCamera;	
	// private values for interpolation phase
	private float targetPosX;
	private float targetPosY;
	private bool pIsMotionDoneY;
	private bool pDoMotionX;
	private float pOrthoSize;
	private float cCAMERA_SHOWING_OFFSET_Y;
	private clInterpolator pInterpolator;

	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
	{
		pType = aType;
		pID = aID;
		pBehavior = clEnemyDefs.cBEHAVIOUR_DEF[pID][aBehavior].pID;
		pHUE = clEnemyDefs.cSHADER_DEF[aHUE].pID;
		mReset();
		// mUpdateTransform reads this camera's orthographic size every frame.
		pCamera = clGameRefs.pCamera.pObject.GetComponent<Camera>();
		// The interpolator is created once and then paused and rewound for each spawn.
		if (pInterpolator == null)
		{
			pInterpolator = new clInterpolator(.4f,0.0f,0.0f);
		}
		pInterpolator.pause();
		pInterpolator.reset();
		pIsMotionDoneY = false;
		pDoMotionX = false;
		pOrthoSize = clGameRefs.pCamera.pScript.mGetDefaultOrthoSize();
		// Shown height depends on the camera's pAR: -4.25 when it is 0, otherwise -3.4.
		cCAMERA_SHOWING_OFFSET_Y = (int)clGameRefs.pCamera.pScript.pAR == 0 ? -4.25f : -3.4f;
		pPrgCtrl = enPrgCtrl.Idle;
		pEnabled = true;
	}

	public override void mReset()
	{
		base.mReset();
		pTime = 0.0f;
		pState.pAngry = 0;
		pState.pRemote = 0;
		pState.pHide = 0;
		// Starts at the hidden height, so mUpdateTransform keeps the enemy below the camera until
		// Show.
		targetPosX = cCAMERA_SHOWING_OFFSET_X;
		targetPosY = cCAMERA_HIDDEN_OFFSET_Y;
		pAnimator.Play(cANIM_STATE_IDLE, -1, 0.0f);
	}

	private void mMotionY(float aSourceY, float aTargetY)
	{
		if (pIsMotionDoneY == false)
		{
			// process returns 1 when the interpolation has finished. The height is then set
			// exactly and the interpolator rewound, so the next motion starts from zero.
			int result = pInterpolator.process();
			if (result == 1)
			{
				targetPosY = aTargetY;
				pInterpolator.reset();
				pInterpolator.pause();
				pIsMotionDoneY = true;
			}
			else
			{
				// Otherwise the height is lerped by the interpolator's current value.
				targetPosY = Mathf.Lerp(aSourceY,aTargetY, pInterpolator.currentIntepolationValue);
			}
		}
	}

	private void mUpdateTransform()
	{
		float orthoSizeChangeFactor =  pCamera.orthographicSize;
		// Scale follows camera zoom: it is 1.2 at the default ortho size and 1.5 at 1.25 times the
		// default.
		float scaleFactor =  orthoSizeChangeFactor / pOrthoSize * 1.2f ;
		pTransform.localScale = new Vector3(scaleFactor,scaleFactor,1);
		
		// The correction is zero at the default zoom and -0.25 at 1.25 times the default, which
		// lifts the enemy 0.25 above the scaled offset.
		float correctionValue =1.0f - ( pCamera.orthographicSize / pOrthoSize);
		// Until pDoMotionX is set, x stays fixed in world space so the camera scrolls toward the
		// enemy. Afterwards it is pinned cCAMERA_SHOWING_OFFSET_X to the right of the camera.
		float posXTarget = pDoMotionX?clGameRefs.pCamera.pTransform.position.x + targetPosX : pTransform.position.x;
		pTransform.position = new Vector3( posXTarget , clGameRefs.pCamera.pTransform.position.y + (targetPosY * scaleFactor)-correctionValue, pTransform.position.z);
	}

	private void mIdle()
	{
		// Triggers once the camera is within 3.5 units of the enemy.
		if (pTransform.position.x < clGameRefs.pCamera.pTransform.position.x + cCAMERA_SHOWING_OFFSET_X)
		{
			pInterpolator.start();
			pIsMotionDoneY = false;
			pDoMotionX = true;
			mFireParticle("Toasty", Vector3.zero, true);
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_ALIEN_TOASTY);
			pPrgCtrl = enPrgCtrl.Show;
		}
	}

	private void mShow()
	{
		mMotionY(cCAMERA_HIDDEN_OFFSET_Y, cCAMERA_SHOWING_OFFSET_Y);
		if (pIsMotionDoneY)
		{
			pInterpolator.reset();
			pInterpolator.pause();
			pPrgCtrl = enPrgCtrl.Angry;
		}
	}

	private void mAngry()
	{
		switch (pState.pAngry)
		{
			// Step 0 starts the blend once, and step 1 waits until the angry clip is half played.
			case 0:
				pAnimator.CrossFade(cANIM_STATE_ANGRY, 0.2f);
				pState.pAngry = 1;
				break;

			case 1:
				pAnimLayerState = pAnimator.GetCurrentAnimatorStateInfo(0);
				if (pAnimLayerState.nameHash == cANIM_STATE_ANGRY)
				{
					if (pAnimLayerState.normalizedTime > 0.5f)
					{
						pPrgCtrl = enPrgCtrl.Remote;
					}
				}
				break;
		}
	}

	private void mRemote()
	{
		// State info is read before the switch, so steps 1 and 2 compare against the clip that is
		// current this frame.
		pAnimLayerState = pAnimator.GetCurrentAnimatorStateInfo(0);
		switch (pState.pRemote)
		{
			case 0:
				pAnimator.CrossFade(cANIM_STATE_REMOTE_SHOW, 0.2f);
				pState.pRemote = 1;
				break;

			case 1:
				if (pAnimLayerState.nameHash == cANIM_STATE_REMOTE_SHOW)
				{
					if (pAnimLayerState.normalizedTime > 0.6f)
					{
						pAnimator.CrossFade(cANIM_STATE_REMOTE_PRESS, 0.2f);
						pState.pRemote = 2;
					}
				}
				break;

			case 2:
				if (pAnimLayerState.nameHash == cANIM_STATE_REMOTE_PRESS)
				{
					// At 30% of the press clip, the hide clip starts and the interpolator restarts
					// for the descent.
					if (pAnimLayerState.normalizedTime > 0.3f)
					{
						pAnimator.CrossFade(cANIM_STATE_REMOTE_HIDE, 0.2f);
						pInterpolator.start();
						pIsMotionDoneY = false;
						pPrgCtrl = enPrgCtrl.Hide;
					}
				}
				break;
		}
	}

	private void mHide()
	{
		// The descent runs on every frame of Hide, alongside the animation steps below.
		mMotionY(cCAMERA_SHOWING_OFFSET_Y, cCAMERA_HIDDEN_OFFSET_Y);
		switch (pState.pHide)
		{
			case 0:
				pAnimLayerState = pAnimator.GetCurrentAnimatorStateInfo(0);
				if (pAnimLayerState.nameHash == cANIM_STATE_REMOTE_HIDE)
				{
					if (pAnimLayerState.normalizedTime > 0.9f)
					{
						pAnimator.CrossFade(cANIM_STATE_IDLE, 0.2f);
						pState.pHide = 1;
					}
				}
				break;

			case 1:
				// Deactivation needs both the return to idle from step 0 and a finished descent.
				if (pIsMotionDoneY)
				{
					pInterpolator.reset();
					pInterpolator.pause();
					pAnimator.StopPlayback();
					mKillAllParticles(true);
					pTransform.gameObject.SetActive(false);
				}
				break;
		}
	}

	private void LateUpdate()
	{
		if(pEnabled && !clGameData.pPaused)
		{
			// mUpdateTransform runs before the states, so this frame's placement uses the
			// targetPosY set on the previous frame.
			pDeltaTime = Time.deltaTime;
			mUpdateTransform();
			switch(pPrgCtrl)
			{
				case enPrgCtrl.Idle:
					mIdle();
					break;

				case enPrgCtrl.Show:
					mShow();
					break;

				case enPrgCtrl.Angry:
					mAngry();
					break;

				case enPrgCtrl.Remote:
					mRemote();
					break;

				case enPrgCtrl.Hide:
					mHide();
					break;
			}
		}
	}
}
