/*
 * Drives a missile enemy that flies left once it reaches the view and then, depending on its
 * behaviour, either keeps flying or turns and drops a hazard onto the ground. Update runs the
 * Idle, Move and Turn states on each unpaused frame. Behaviour 17 enables the colliders and only
 * flies, while behaviour 18 disables them and switches to Turn partway into the view. Hitting the
 * character or finishing the turn deactivates the object, and OnDisable then resets the child
 * transforms.
 */
using UnityEngine;

public class clEnemy_R : clEnemy
{
	private const float cRAYCAST_GROUND_DISTANCE = 50.0f;
    float cENEMY_WIDTH_SIZE = 2f;

	public struct stTransform
	{
		public Vector3		pPosition;
		public Quaternion	pRotation;
		public Vector3		pScale;
	}
	public struct stDefaults
	{
		public	stTransform		pMissile;
		public	stTransform		pShadow;
	}

	private enum enPrgCtrl
	{
		Null,
		Idle,
		Move,
		Turn,
	}
	private enPrgCtrl pPrgCtrl;
	private stDefaults pDefaults;
	
	private readonly int cANIM_STATE_FLY = Animator.StringToHash("Base Layer.Enemy_R_Fly");
	private readonly int cANIM_STATE_TURN = Animator.StringToHash("Base Layer.Enemy_R_Turn");
	
	public GameObject pMissile;
	public GameObject pShadow;
	public GameObject pColliders;
	private Vector2	pMoveSpeed;
	private int		pTrack;
	private float	pShakeValue;
	private clAssetManager pAssetManager;

	public override void mCharacterImpact()
	{
		clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_METEOR_CRASH);
		mKillAllParticles(false);
		// The hit effect is placed at the missile's current position, since the object is
		// deactivated on the next line.
		mFireParticle("MissileCaveHit", pTransform.position, false);
		pTransform.gameObject.SetActive(false);
		// Null makes Update skip every state.
		pPrgCtrl = enPrgCtrl.Null;
	}

	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
	{
		pType = aType;
		pID = aID;
		pBehavior = clEnemyDefs.cBEHAVIOUR_DEF[pID][aBehavior].pID;
		pHUE = clEnemyDefs.cSHADER_DEF[aHUE].pID;
		// Other behaviour IDs leave the colliders as they were.
		switch (pBehavior)
		{
			case 17:
				pColliders.SetActive(true);
				break;

			case 18:
				pColliders.SetActive(false);
				break;
		}
		mReset();
		pPrgCtrl = enPrgCtrl.Idle;
		pEnabled = true;
	}

	public override void mReset()
	{
		base.mReset();
		// Positions with z below 2.5 use track 0 and all others use track 1. The track selects the
		// row in the clHazardDefs track tables.
		pTrack = (pTransform.position.z < 2.5f) ? 0 : 1;
		pMoveSpeed = new Vector2(8.0f, 0.0f);
		// Random camera shake strength for the crash, picked once per reset.
		pShakeValue = Random.Range(0.2f, 0.3f);
	}

	private void mCreateHazard()
	{
		int lAssetsID = 1;
		int i = 38;

		float lRotZ = 0.0f;
		int lID1 = 0;
		int lID2 = 0;
		// Hazard x follows the missile child and z comes from the track table. Y is the last
		// ground hit plus the track's height offset, so mCheckGround must run before this.
		Vector3 lPosition = new Vector3(pMissile.transform.position.x, 0.0f, clHazardDefs.cTRACK_POSITION_Z[pTrack][i]);
		lPosition.y = pRayGround.pPoint.y + clHazardDefs.cTRACK_POSITION_Y[pTrack][i];
		Vector3 lScale = new Vector3(1.0f, 1.0f, 1.0f);

		// Create first, then set properties, colliders and defaults, all addressed by the same
		// asset group and index.
		pAssetManager.mCreateAsset(lAssetsID, i);
		pAssetManager.mSetAssetProperties(lAssetsID, i, lPosition, lScale, lRotZ);
		pAssetManager.mSetAssetColliders(lAssetsID, i, true, true);
		pAssetManager.mSetAssetDefaults(lAssetsID, i, lID1, lID2);

		mKillAllParticles(false);
		mFireParticle("MissileMushroom", lPosition, false);
	}

	private void mIdle()
	{
		// Starts once x is within cENEMY_WIDTH_SIZE of the right edge of the widest view.
		if (pTransform.position.x < clGameRefs.pCamera.pTransform.position.x + clGameRefs.pCamera.pScript.pViewSize.pMax.pWidth / 2.0f + cENEMY_WIDTH_SIZE)
		{
			pAnimator.Play(cANIM_STATE_FLY);
			pPrgCtrl = enPrgCtrl.Move;
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_MISSILE);
			mFireParticle("MissileBurner", Vector3.zero, true);
		}
	}

	private void mMove()
	{
		float lPosX = pTransform.position.x - pMoveSpeed.x * pDeltaTime;

		pTransform.position = new Vector3(lPosX, pTransform.position.y, pTransform.position.z);

		if (pBehavior == 18)
		{
			// For behaviour 18 the turn starts when x passes the camera x plus the narrowest view
			// width divided by 2.5. For example, a width of 20 puts the turn 8 units right of
			// centre.
			if (pTransform.position.x < clGameRefs.pCamera.pTransform.position.x + clGameRefs.pCamera.pScript.pViewSize.pMin.pWidth / 2.5f)
			{
				mKillAllParticles(false);
				mFireParticle("MissileTurn", Vector3.zero, true);
				pAnimator.Play(cANIM_STATE_TURN);
				pPrgCtrl = enPrgCtrl.Turn;
			}
		}
	}

	private void mTurn()
	{
		pAnimLayerState = pAnimator.GetCurrentAnimatorStateInfo(0);
		// Waits until the turn clip is 90% played. The hash check ignores frames where another
		// state is still current.
		if (pAnimLayerState.nameHash == cANIM_STATE_TURN && pAnimLayerState.normalizedTime > 0.9f)
		{
			mCheckGround(Vector3.zero, cRAYCAST_GROUND_DISTANCE, false);
			mCreateHazard();
			clGameRefs.pCamera.pScript.mSetShake(1, pShakeValue, 0.01f, 0.0f);
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_METEOR_CRASH);
			pTransform.gameObject.SetActive(false);
			pPrgCtrl = enPrgCtrl.Null;
		}
	}

	private void Start()
	{
		// Cached for mCreateHazard.
		pAssetManager = clGameRefs.pAssetManager.pScript;
	}

	private void Update()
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
					break;

				case enPrgCtrl.Turn:
					mTurn();
					break;
			}
		}
	}

	private void OnDisable()
	{
		pAnimator.StopPlayback();
		// Restores the missile and shadow children to fixed local values, so a reused object
		// starts from the same pose.
		pMissile.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		pMissile.transform.rotation = Quaternion.identity;
		pMissile.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		pShadow.transform.localPosition = new Vector3(0.0f, -0.88f, 0.0f);
		pShadow.transform.rotation = Quaternion.identity;
		pShadow.transform.localScale = new Vector3(0.5f, 0.8f, 1.0f);
		mKillAllParticles(false);
	}
}
