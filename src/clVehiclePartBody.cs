/*
 * Drives a vehicle body part through its visible states. mSetParameters stores the body parameters
 * and starts an idle pose with body and shadow shown and smoke hidden. mSetState then switches the
 * body and shadow between four-wheel, two-wheel and wreck animations, also toggling the smoke.
 * While enabled and not paused, Update records the frame time and runs the ground probe at the
 * parameter offset. mReset reparents the part, zeroes its local pose and disables updates until
 * parameters are set again.
 */
using UnityEngine;

public class clVehiclePartBody: clVehiclePart
{
	//General --------------------------------------------//
	enum enPrgCtrl {Null, Move};
	enum enState {Null, S4Wheels, S2Wheels, Wreck};
	
	//Parameters -----------------------------------------//
	clVehicleDefs.stVehicleBody pParam;
	
	//Variables -----------------------------------------//
	enState pState;
	
	//Components ------------------------------------------//
	public clUComponents pBody;
	public clUComponents pShadow;
	public clUComponents pSmoke;
	
	//Delegates -------------------------------------------//

	void mCheckGround()		
	{
		// The flag is cleared on the first failed probe, so the shadow and smoke are hidden once
		// and probing stops for the rest of this setup.
		if(pCheckGround)			
			if(!mCheckGround(pParam.pOffset.x, pParam.pOffset.y, 5))
			{
				mSetActiveComponents(true, false, false);			
				pCheckGround = false;
			}
	}
	
	/// <summary>
	/// Null, or any value outside the enum, matches no case and leaves components and animations as
	/// they were.
	/// </summary>
	public override void mSetState(int aState)
	{
		pState = (enState)aState;
		
		switch(pState)
		{
		case enState.S4Wheels:
			mPlayAnim(ref pBody, "4WheelsIdle");
			mPlayAnim(ref pShadow, "4WheelsIdle");
			break;
		
		// The two-wheel state is the only one that turns the smoke on.
		case enState.S2Wheels:
			mSetActiveComponents(true, true, true);
			mPlayAnim(ref pBody, "2WheelsIdle");
			mPlayAnim(ref pShadow, "2WheelsIdle");
			mPlayAnim(ref pSmoke, "Smoke");
			break;
			
		case enState.Wreck:	
			mSetActiveComponents(true, true, false);
			mPlayAnim(ref pBody, "Wreck");
			mPlayAnim(ref pShadow, "Wreck");
			break;			
		}
	}
	
	public override void mSetParameters(clVehicleDefs.stVehicleBody aParam)
	{
		pParam = aParam;

		mInitiate();
	}

	//General ---------------------------------------------//
	public void mSetActiveComponents(bool aBody, bool aShadow, bool aSmoke)
	{
		mSetActiveComponent(ref pBody, aBody);
		mSetActiveComponent(ref pShadow, aShadow);
		mSetActiveComponent(ref pSmoke, aSmoke);
	}
	
	//Initialize -------------------------------------------//
	public override void mReset(Transform aParent)
	{
		pTransform.parent = aParent;
		pTransform.localPosition = new Vector3(0, 0, 0);
		pTransform.localRotation = Quaternion.identity;
		
		pEnabled = false;
	}
	
	void mInitiate()
	{
		mSetActiveComponents(true, true, false);
		mPlayAnim(ref pBody, "Idle");
		mPlayAnim(ref pShadow,"Idle");
		
		// Re-arms the probe that mCheckGround turns off after a miss.
		pCheckGround = true;
		
		pState = enState.Null;
		
		pEnabled = true;		
	}
	
	void Update()
	{
		if((pEnabled) && (!clGameData.pPaused))	
		{
			pDeltaTime = Time.deltaTime;
			
			mCheckGround();
		}
	}	
}
