/*
 * A cloud-like enemy waits until it nears the camera's right edge, then drifts left, zaps the
 * ground below on a timed attack animation, and casts a shadow onto the track. Update dispatches
 * on pPrgCtrl. In Idle it only checks for that entry point. In Attack it runs mMove, mAttack and
 * mCastShadow each frame, in that order. mDefaults calls mReset first, then sets Idle and enables
 * the instance.
 */
using UnityEngine;

public class clEnemy_O : clEnemy 
{
	[System.Serializable]
	public class clShadow{
		public Transform pTransform;
		public SpriteRenderer pRender;
	}

	public struct stAttack
	{
		public bool pEnabled;
		public float pTime;
	}

	private enum enPrgCtrl
	{
		Null,
		Idle,
		Attack
	}

	const float cRAYCAST_GROUND_DISTANCE = 50.0f;
	const float cENEMY_WIDTH_SIZE = 3.0f;
	const float cATTACK_DISTANCE_MIN = 9.0f;
	
	//- - - - - - - - - - - - - 
	readonly int cANIM_STATE_HOVER = Animator.StringToHash("Base Layer.Enemy_O_Hover");
	readonly int cANIM_STATE_ATTACK = Animator.StringToHash("Base Layer.Enemy_O_Attack");
	readonly Vector3 cRAYCAST_OFFSET = new Vector3(-1.0f, 0.0f, 0.0f);
	readonly Vector3 cSHADOW_LOCAL_POSITION = new Vector3(0.0f, -4.73f, -0.02f);
	/// <summary>
	/// Shadow Y offsets above the ground hit point, indexed by pTrackNum.
	/// </summary>
	readonly float[] cSHADOW_POSITION_HITPOINT_Y_TRACK = new float[2] { -0.2820764f, 0.618155f};
	
	//- - - - - - - - - - - - - 
	enPrgCtrl pPrgCtrl;
	clEnemy_O.stAttack pAttack;
	Vector2 pMoveSpeed;
	int pTrackNum;
	
	Vector3 pShadowPos;
	bool pHasFiredParticles;
	
	//- - - - - - - - - - - - - 
	public GameObject pNormal;
	public GameObject pFlash;
	public GameObject pLightning;
	public GameObject pGroundHit;
	public GameObject pColliders;
	public Collider pColliderLightning;
	
	public clEnemy_O.clShadow pShadow;
	
	public override void mCharacterImpact()
	{
		if(!pColliderLightning.enabled) {
			clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_CLOUD_RAY_ZAP, 1, null);
		}
	}
	
	//: Disable as default paused
	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
	{
		pType      = aType;
		pID        = aID;
		pBehavior  = clEnemyDefs.cBEHAVIOUR_DEF[pID][aBehavior].pID;
		pHUE       = clEnemyDefs.cSHADER_DEF[aHUE].pID;
		
		mReset();
		
		pPrgCtrl = enPrgCtrl.Idle;
		pEnabled = true;
	}
	
	//:  Reset to standard values
	public override void mReset()
	{
		base.mReset();
		
		pColliders.SetActive(false);
		
		pAnimator.SetBool("Attack", false);
		pAnimator.Play(cANIM_STATE_HOVER);
		
		pMoveSpeed = new Vector2(4.0f, 0.0f);
		// Depth picks the track: a z below 2.5 gives track 0, otherwise track 1. That index
		// selects the shadow Y offset.
		pTrackNum = pTransform.position.z < (2.5) ? 0 : 1;
		
		pShadow.pTransform.localPosition = cSHADOW_LOCAL_POSITION;
		pShadow.pTransform.rotation = Quaternion.identity;
		pShadow.pRender.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		
		pAttack.pEnabled = false;
		pAttack.pTime = 0.0f;
		
		pNormal.SetActive(true);
		pFlash.SetActive(false);
		pLightning.SetActive(false);
		pGroundHit.SetActive(false);
		
		pHasFiredParticles = false;
	}
	
	//:
	private void mIdle()
	{
		// Threshold is the camera x plus half the widest view width plus the enemy width. For
		// example, camera x 100 and max width 20 give 113, so the enemy starts attacking once its
		// x drops below 113.
		if((pTransform.position.x) < (clGameRefs.pCamera.pTransform.position.x + 
		                              clGameRefs.pCamera.pScript.pViewSize.pMax.pWidth / 2.0f + 
		                              cENEMY_WIDTH_SIZE)) {
			
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_UFO_CLOUD);
			pPrgCtrl = enPrgCtrl.Attack;
		}
	}
	
	//:
	private void mMove()
	{
		// Moves left at pMoveSpeed.x, which is 4 units per second; at 60 fps that is about 0.067
		// units per frame.
		float x = pTransform.position.x - (pMoveSpeed.x * pDeltaTime);	
		pTransform.position = new Vector3(x, pTransform.position.y, pTransform.position.z);
	}
	
	//:
	private void mCastShadow()
	{
		pShadowPos = pShadow.pTransform.position;
		
		mCheckGround(cRAYCAST_OFFSET, cRAYCAST_GROUND_DISTANCE, false);
		
		// If outside the track, just blend the shadow out...
		if(!pRayGround.pHit) {
			Color color = pShadow.pRender.color;
			// Without a ground hit, each frame removes 30% of the remaining alpha (1.0, 0.7,
			// 0.49…). Only mReset restores full alpha.
			color.a = Mathf.Lerp(color.a, 0.0f, 0.3f);
			pShadow.pRender.color = color;
		}
		else 
		{
			pShadowPos.y = pRayGround.pPoint.y + cSHADOW_POSITION_HITPOINT_Y_TRACK[pTrackNum];
			pShadow.pTransform.position = pShadowPos;
			
			Quaternion angle = Quaternion.Euler(new Vector3(0.0f, 0.0f, pRayGround.pAngle.pDeg));
			// The slerp factor dt*4 eases the shadow toward the ground slope instead of snapping
			// to it.
			pShadow.pTransform.rotation = Quaternion.Slerp(pShadow.pTransform.rotation, angle, pDeltaTime * pMoveSpeed.x);
		}
	}
	
	//:
	private void mAttack()
	{
		// With runner ID 12 no attack happens, though movement and shadow still run.
		if(clGameData.pRunner.pID == 12)
			return;
		
		// The cooldown only counts down while the enemy is right of the camera's current left
		// edge.
		if((pTransform.position.x) > (clGameRefs.pCamera.pTransform.position.x - 
		                              clGameRefs.pCamera.pScript.pViewSize.pCurrent.pWidth / 2.0f)) 
		{
			pAttack.pTime -= pDeltaTime;
		
			if(!pAttack.pEnabled && pAttack.pTime < 0.0f) 
			{			
				// Fires only when the enemy is less than 9 units ahead of the runner, or behind
				// it.
				if((clGameData.pRunner.pPosition.x + cATTACK_DISTANCE_MIN) > pTransform.position.x) {
					pAttack.pEnabled = true;
					pAnimator.SetBool("Attack", true);
				}
			}
			
			if(pAttack.pEnabled) 
			{
				pAnimLayerState = pAnimator.GetCurrentAnimatorStateInfo(0);
				if(pAnimLayerState.nameHash == cANIM_STATE_ATTACK)
				{
					float pTimer = pAnimLayerState.normalizedTime;
					
					// The colliders are live from 0.69 to 0.83 of the attack clip, and
					// pHasFiredParticles keeps the ray effect and sound to once per attack.
					if(pTimer > 0.69f) {
						
						if(!pHasFiredParticles)
						{
							pHasFiredParticles = true;
							
							mFireParticle("UFO_CloudRay", Vector3.zero, true, false);
							clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_UFO_QUICK_ZAP);
						}
						
						if(!clGameData.pGame.pDeathOver)
						   pColliders.SetActive(true);
					}
					
					if(pTimer > 0.83f) {
						
						pHasFiredParticles = false;
						
						pColliders.SetActive(false);
						pAnimator.SetBool("Attack", false);
						
						pAttack.pEnabled = false;
						// Sets a one-second cooldown before the next attack may start.
						pAttack.pTime = 1.0f;
					}
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(pEnabled && !clGameData.pPaused)
		{
			pDeltaTime = Time.deltaTime;
			
			switch(pPrgCtrl)
			{
				case enPrgCtrl.Idle:
					mIdle();
				break;
				
				case enPrgCtrl.Attack:
					mMove();
					mAttack();
					mCastShadow();
				break;
			}
		}
	}
}
