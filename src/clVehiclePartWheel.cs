/*
 * Drives a detachable wheel part that stays idle until mSetState picks a mode. SpinAlong shows
 * smoke and the spin animation while the wheel stays attached, and each frame only runs the ground
 * check. SpinAlone instead makes Update call mMove every frame. mMove slides the wheel along x
 * with a speed that decays toward zero, probes the ground, tilts the wheel to the slope and snaps
 * its height to the hit point minus a slope-dependent track offset. mReset restores both animation
 * speeds, reparents the wheel, zeroes its pose and disables updates.
 */
using UnityEngine;

public class clVehiclePartWheel: clVehiclePart
{
	//General --------------------------------------------//
	enum enPrgCtrl {Null, MoveAlong, MoveAlone};
	enum enState {Null, SpinAlong, SpinAlone};
	
	//Parameters -----------------------------------------//
	enPrgCtrl pPrgCtrl;
	
	clVehicleDefs.stVehicleWheelInfo pInfo;
	
	//Variables -----------------------------------------//
	enState pState;
	
	//Components ------------------------------------------//
	public clUComponents pWheel;
	public clUComponents pShadow;
	public clUComponents pSmoke;
	
	//Delegates -------------------------------------------//
	
	void mCheckGround()		
	{
		if(pCheckGround)			
			if(!mCheckGround(pInfo.pOffset.x, pInfo.pOffset.y, 5))
			{
				mSetActiveComponents(true, false, false);			
				pCheckGround = false;
			}
	}
	
	void mAlignWithGround()
	{
		if(pRayGround.pHit)
			pTransform.rotation = Quaternion.Euler(new Vector3(0, 0, pRayGround.pAngle));
	}
	
	/// <summary>
	/// The slope sign selects the offset set: an angle of exactly 0 uses pNormal, a positive angle
	/// pUp and a negative angle pDown. The offset shrinks with depth, so z=2, pSum=1 and pBase=0.5
	/// gives pOffset 0.5 and a track offset of 0.
	/// </summary>
	void mCalculateTrackOffsetY()
	{
		float pOffset;
		
		if(pRayGround.pAngle == 0)
			{
			pOffset = (pTransform.position.z * pInfo.pNormal.pSum) / 4; 
			pTrackOffsetY = pInfo.pNormal.pBase - pOffset;
			}
		
		else if(pRayGround.pAngle > 0)
			{	
			pOffset = (pTransform.position.z * pInfo.pUp.pSum) / 4; 
			pTrackOffsetY = pInfo.pUp.pBase - pOffset;
			}

		else if(pRayGround.pAngle < 0)
			{
			pOffset = (pTransform.position.z * pInfo.pDown.pSum) / 4; 
			pTrackOffsetY = pInfo.pDown.pBase - pOffset;
			}
	}
	
	/// <summary>
	/// The speed rises by 0.025 per frame, not per second, so from -8 it takes about 320 frames to
	/// reach zero. Animation speed is speed/8, so spin and smoke start at -1 and slow toward 0; at
	/// zero the smoke is hidden and the speed stops changing.
	/// </summary>
	void mMove()
	{
		if(pMoveSpeed < 0)
		{
			pMoveSpeed += 0.025f;
			
			float pAnimSpeed = (pMoveSpeed * 1) / 8;
			
			pWheel.pAnimation["Spin"].speed = pAnimSpeed;
			pSmoke.pAnimation["Smoke"].speed = pAnimSpeed;
			
			if(pMoveSpeed >= 0)
				mSetActiveComponents(true, true, false);
		}
		
		pTransform.position = new Vector3(pTransform.position.x + pMoveSpeed * pDeltaTime, pTransform.position.y, pTransform.position.z); //Move

		// The probe's return value is ignored here; the next steps read pRayGround instead.
		mCheckGround(pInfo.pOffset.x, pInfo.pOffset.y, 5);

		mAlignWithGround();
		mCalculateTrackOffsetY();
		
		// Puts the wheel base on the ground by lowering the hit point by the track offset.
		float pWheelY = pRayGround.pPoint.y - pTrackOffsetY;
		pTransform.position = new Vector3(pTransform.position.x, pWheelY, pTransform.position.z);//Match with wheel base.	
	}
	
	public override void mSetState(int aState)
	{
		pState = (enState)aState;
		
		switch(pState)
		{

		case enState.SpinAlong:
			mSetActiveComponents(true, true, true);
			mPlayAnim(ref pWheel, "Spin");
			mPlayAnim(ref pSmoke, "Smoke");
			pPrgCtrl = enPrgCtrl.MoveAlong;
			break;	
			
		case enState.SpinAlone:
			// Only the speed and control mode change here, so the spin and smoke set up by
			// SpinAlong keep playing until mMove slows them.
			pMoveSpeed = -8f;
			pPrgCtrl = enPrgCtrl.MoveAlone;
			break;		
		}
	}
	
	public override void mSetParameters(clVehicleDefs.stVehicleWheelInfo aParam)
	{
		pInfo = aParam;

		mInitiate();
	}

	//General ---------------------------------------------//
	public void mSetActiveComponents(bool aWheel, bool aShadow, bool aSmoke)
	{
		mSetActiveComponent(ref pWheel, aWheel);
		mSetActiveComponent(ref pShadow, aShadow);
		mSetActiveComponent(ref pSmoke, aSmoke);
	}

	//Initialize -------------------------------------------//
	public override void mReset(Transform aParent)
	{
		// mMove rewrites these speeds, so they go back to normal before the wheel is reused.
		pWheel.pAnimation["Spin"].speed = 1f;
		pSmoke.pAnimation["Smoke"].speed = 1f;	
		
		pTransform.parent = aParent;
		pTransform.localPosition = new Vector3(0, 0, 0);
		pTransform.localRotation = Quaternion.identity;
		
		pEnabled = false;
	}
	
	void mInitiate()
	{
		mSetActiveComponents(true, true, false);
		mPlayAnim(ref pWheel, "Idle");

		pCheckGround = false;
		
		pPrgCtrl = enPrgCtrl.Null;

		pEnabled = true;		
	}

	void Update()
	{
		if((pEnabled) && (!clGameData.pPaused))	
		{
			pDeltaTime = Time.deltaTime;
		
			switch(pPrgCtrl)
			{
			case enPrgCtrl.MoveAlong:
				mCheckGround();
				break;
				
			case enPrgCtrl.MoveAlone:
				mMove();
				break;
			}
		}
	}	
}
