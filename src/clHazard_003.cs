/*
 * Stone obstacle that can carry an alien gun, which rises and shoots once when the camera comes
 * near. mDefaults reads the behavior from the definition tables: behavior 0 hides the gun and
 * leaves the state machine at Null, and behavior 4 shows it and starts in Idle. Update then walks
 * pPrgCtrl from Idle to Show, Attack and Hide. The Attack step runs its own Start, Fire and End
 * sub-states to play the attack clip and spawn one projectile. OnDisable puts the gun back in the
 * local pose that Start saved.
 */
using UnityEngine;

public class clHazard_003 : clHazard
{
	public enum enAttackCtrl
	{
		Null,
		Start,
		Fire,
		End
	}

	enum enPrgCtrl
	{
		Null,
		Show,
		Idle,
		Attack,
		Hide
	}

	public struct stAlienGun
	{
		public Vector3 pPosition, pScale;
		public Quaternion pRotation;
	}

	public struct stAttack
	{
		public enAttackCtrl pCtrl;
		public float pTime;
	}

	private const float cATTACK_DISTANCE_MIN =	8;

	enPrgCtrl pPrgCtrl;

	stAttack pAttack;
	stAlienGun pDefault;

	readonly int cANIM_STATE_SHOW = Animator.StringToHash("Base Layer.Hazard_003_Show");
	readonly int cANIM_STATE_IDLE = Animator.StringToHash("Base Layer.Hazard_003_Idle");
	readonly int cANIM_STATE_ATTACK = Animator.StringToHash("Base Layer.Hazard_003_Attack");
	readonly int cANIM_STATE_HIDE = Animator.StringToHash("Base Layer.Hazard_003_Hide");

	readonly Vector3 cPARTICLE_OFFSET_POSITION = new Vector3(0.7f, 0.8f, -1);
	/// <summary>
	/// This offset is added to the hazard's world position to place the spawned projectile.
	/// </summary>
	readonly Vector3 cPROJECTILE_OFFSET_POSITION = new Vector3(-2.1418f, 0.284f, 0.1f);

	public GameObject pAlienGun;

	//
	// Public Functions
	//

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		if(aImmunity) {}

		aPosition += cPARTICLE_OFFSET_POSITION;
		mPlaySound(clGameDefs.cSOUND_IMPACT_STONEBREAK); // stone_impact_01
		mFireParticle("StoneSlam", aPosition, transform.rotation, false, false);
	}

	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
	{
		pType = aType;
		pID = aID;
		// Behavior is looked up using pID, which is assigned from aID just above.
		pBehavior = clHazardDefs.cBEHAVIOUR_DEF[pID][aBehavior].pID;
		// The hue stored is the id taken from the shader table at index aHUE, not aHUE itself.
		pHUE = clHazardDefs.cSHADER_DEF[aHUE].pID;

		switch(pBehavior)
		{
			case 0: //E_BEHAVIOUR_FIXED
				pAlienGun.SetActive(false);
				pPrgCtrl = enPrgCtrl.Null;
				break;

			case 4://E_BEHAVIOUR_COUNTER_STRIKE
				pAlienGun.SetActive(true);
				// Layer -1 with time 0 restarts the hide clip from its first frame, so the gun
				// begins out of sight.
				pAnimator.Play(cANIM_STATE_HIDE, -1, 0);
				pPrgCtrl = enPrgCtrl.Idle;
				break;
		}

		// mReset runs after the switch, so the attack sub-state is Null before the first Update.
		mReset();
		mSetShader();
		pEnabled = true;
	}

	public override void mReset()
	{
		base.mReset();

		pAttack.pCtrl = enAttackCtrl.Null;
		pAttack.pTime = 0;
	}

	//
	// Private Functions
	//
	void mFireProjectile()
	{
		Vector3 lPosition = pTransform.position + cPROJECTILE_OFFSET_POSITION;
		GameObject lProjectile = Instantiate(Resources.Load("Projectiles/Projectile_C"), lPosition, Quaternion.identity) as GameObject;
		// Puts the projectile under the playfield's projectile folder.
		lProjectile.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(clGameElementDefs.cGAME_ELEMENT_PROJECTILE);
	}

	void mIdle()
	{
		if(clGameData.pRunner.pID != 12) // attempt to fix animation glitch in old tenements loaded before clearing of runner
		{
			// The gun shows once its x is below the camera x plus half the minimum view width plus
			// one. For example, with the camera at x 100 and a width of 20, it shows below x 111.
			if(pTransform.position.x < clGameRefs.pCamera.pTransform.position.x + clGameRefs.pCamera.pScript.pViewSize.pMin.pWidth / 2 + 1)
			{
				pAnimator.Play(cANIM_STATE_SHOW);
				pPrgCtrl = enPrgCtrl.Show;
			}
		}
	}

	void mShow()
	{
		pAnimLayerState = pAnimator.GetCurrentAnimatorStateInfo(0);

		// The attack starts once the show clip has passed 8% of its length.
		if(pAnimLayerState.nameHash == cANIM_STATE_SHOW && pAnimLayerState.normalizedTime >= 0.08f)
		{
			pAttack.pCtrl = enAttackCtrl.Start;
			pPrgCtrl = enPrgCtrl.Attack;
		}
	}

	void mHide()
	{
		pAnimator.Play(cANIM_STATE_HIDE);
		// Only mDefaults moves the state out of Null again, so the gun attacks at most once per
		// setup.
		pPrgCtrl = enPrgCtrl.Null;// break infinite loop
	}

	void mAttack()
	{
		pAnimLayerState = pAnimator.GetCurrentAnimatorStateInfo(0);

		switch(pAttack.pCtrl)
		{
			case enAttackCtrl.Start:
				pAnimator.Play(cANIM_STATE_ATTACK);
				pAttack.pCtrl = enAttackCtrl.Fire;
				break;

			case enAttackCtrl.Fire:

				// The projectile spawns when the attack clip passes 30%. Moving to End stops it
				// from firing again on later frames.
				if(pAnimLayerState.nameHash == cANIM_STATE_ATTACK && pAnimLayerState.normalizedTime > 0.3f)
				{
				    mFireProjectile();
					pAttack.pCtrl = enAttackCtrl.End;
				}

				break;

			case enAttackCtrl.End:

				// This check tests only the normalized time and does not check which state is
				// playing.
				if(pAnimLayerState.normalizedTime > 0.9f)
				{
					pPrgCtrl = enPrgCtrl.Hide;
				}

				break;
		}
	}

	void Start()
	{
		// Saves the gun's local pose so that OnDisable can restore it.
		pDefault.pPosition = pAlienGun.transform.localPosition;
		pDefault.pRotation = pAlienGun.transform.localRotation;
		pDefault.pScale = pAlienGun.transform.localScale;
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

				case enPrgCtrl.Show:
					mShow();
					break;

				case enPrgCtrl.Attack:
					mAttack();
					break;

				case enPrgCtrl.Hide:
					mHide();
					break;
			}
		}
	}

	void OnDisable()
	{
		if(pBehavior == 4)
		{
			pAnimator.StopPlayback();

			pAlienGun.transform.localPosition = pDefault.pPosition;
			pAlienGun.transform.localRotation = pDefault.pRotation;
			pAlienGun.transform.localScale = pDefault.pScale;
			pAlienGun.SetActive(false);
		}
	}
}
