/*
 * A car-mounted weapon. mSetParameters reads fire rate, animation speed and fire power from
 * level-indexed tables using shop product levels, arms the trigger and shows the nest idle. Update
 * adds unpaused frame time to the trigger. mFire shoots only in the four- or two-wheel state once
 * that time reaches the fire rate: it plays the shoot animation with idle queued after it, a
 * sound, a feather particle and a projectile, and reports a mission event. Wreck and Null states
 * never fire, and mReset returns to the nest idle and stops the timer.
 */
using UnityEngine;

public class clVehicleWeaponCar : clVehicleWeapon 
{
	//General --------------------------------------------//
	enum enState {Null, S4Wheels, S2Wheels,Wreck};
	
	//Parameters -----------------------------------------//
			
	//Variables -----------------------------------------//
	enState pState;

	//Components ------------------------------------------//
	
	//Delegates -------------------------------------------//		
	
	//General ---------------------------------------------//
	public override void mSetState(int aState)	
	{
		pState = (enState)aState; 

		switch (pState)
		{
		case enState.S4Wheels:
			mPlayAnim("4WheelsIdle", string.Empty);
			break;	

		case enState.S2Wheels:	
			mPlayAnim("2WheelsIdle", string.Empty);
			break;

		case enState.Wreck:
			mPlayAnim("Wreck", "WreckIdle");
			break;		
		}
	}
	
	public override void mSetParameters(clVehicleDefs.stVehicleWeapon aParam)
	{
		int pPartLevel = 0;
		
		// Each product level is used directly as an index, so it must lie within the length of
		// every table it reads; for example, level 2 reads pFireRate[2].
		pPartLevel = clGameRefs.pShop.mGetProductLevel(2, 4);
		pConfig.pFireRate = aParam.pFireRate[pPartLevel];
		pConfig.pAnimSpeed = aParam.pAnimSpeed[pPartLevel];
		
		pAnimation["4WheelsShoot"].speed = pConfig.pAnimSpeed;
		pAnimation["2WheelsShoot"].speed = pConfig.pAnimSpeed;
		
		pPartLevel = clGameRefs.pShop.mGetProductLevel(2, 3);
		pConfig.pFirePower = aParam.pFirePower[pPartLevel];
		
		// The time starts at zero, so the first shot waits a full fire-rate interval of unpaused
		// time.
		pTrigger = new stTrigger(true, 0);
		
		mInitiate();
	}

	void mInitiate()
	{
		mPlayAnim("NestIdle", string.Empty);
		
		pState = enState.Null;	
		
		pEnabled = true;		
	}	
	
	public override void mReset(Transform aParent)
	{
		mPlayAnim("NestIdle", string.Empty);
		
		pState = enState.Null;	
	
		pEnabled = false;			
	}			

	void mFireProjectile(Vector3 aLocalPos)
	{
		Vector3 pPosition = transform.TransformPoint(aLocalPos);
		// The local point is converted to world space by this weapon's transform, and the
		// projectile is placed under a playfield folder rather than under the weapon.
		GameObject pThing = Instantiate(Resources.Load("Projectiles/Projectile_A"), pPosition, pTransform.rotation) as GameObject;
		pThing.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(104);	
	}

	void mFireParticle(string aParticle, Vector3 aLocalPos)
	{
		string pPrefabName = "Particles/PAR_" + aParticle;

		GameObject pThing = Instantiate(Resources.Load(pPrefabName)) as GameObject;
		// Parenting to the weapon makes the particle follow it after spawning.
		pThing.transform.parent = pTransform;
		pThing.transform.localPosition = aLocalPos;
	}
	
	public override void mFire()
	{		
		if((pTrigger.pEnabled) && (pTrigger.pTime >= pConfig.pFireRate))
		{
			// The time is reset rather than reduced by the rate, so extra time is dropped: with a
			// rate of 0.5 and a shot at 0.7 s, the next shot can come 0.5 s later.
			pTrigger.pTime = 0;

			switch(pState)
			{
			case enState.S4Wheels:
				mPlayAnim("4WheelsShoot", "4WheelsIdle");
				clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_WEAPON_A_FIRE);
                Vector3 p = new Vector3(-2.2f, 1.58f, transform.localPosition.z);
				mFireParticle("BirdFeather", p);
                mFireProjectile(p);
                clMissionSystem.NotifyMissionEvent(8, 1, null);
				break;
								
			case enState.S2Wheels:
				mPlayAnim("2WheelsShoot", "2WheelsIdle");
				clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_WEAPON_A_FIRE);
                // The two-wheel pose fires from a lower point than the four-wheel one, at 1.2
                // instead of 1.58.
                Vector3 p2 = new Vector3(-2.2f, 1.2f, transform.localPosition.z);
				mFireParticle("BirdFeather", p2);
                mFireProjectile(p2);
                clMissionSystem.NotifyMissionEvent(8, 1, null);
				break;
			}
		}		
	}

	void Update()
	{
		if((pEnabled) && (!clGameData.pPaused))	
		{
			pDeltaTime = Time.deltaTime;

			// Time keeps adding up between shots, so after a long gap mFire shoots at once.
			pTrigger.pTime += pDeltaTime;
		}
	}
}
