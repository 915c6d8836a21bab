/*
 * Base for vehicle weapons. Its state, parameter, fire and reset hooks do nothing here and are
 * meant to be overridden. It holds a fire trigger, made of an enabled flag plus elapsed seconds,
 * and a weapon config that subclasses fill. Helpers crossfade or stop clips on the public
 * Animation.
 */
using UnityEngine;

public class clVehicleWeapon : clMonoBase 
{
	//General --------------------------------------------//
	protected enum enPrgCtrl {Null, Idle, Fire};
	
	//Parameters -----------------------------------------//
	public struct stTrigger {
		/// <summary>
		/// The trigger starts disabled with zero time, so a subclass must enable it before any
		/// shot.
		/// </summary>
		public bool pEnabled;
		public float pTime;
		
		public stTrigger(bool aEnabled, float aTime) {pEnabled = aEnabled; pTime = aTime;}
	} protected stTrigger pTrigger = new stTrigger(false, 0);

	public struct stWeaponConfig {
		public float pFireRate;
		public int pFirePower;
		public float pAnimSpeed;
	} protected stWeaponConfig pConfig;
			
	//Variables -----------------------------------------//
	
	//Components ------------------------------------------//
	protected struct stUComponents {public Transform pTransform; public Animation pAnimation;}
	protected stUComponents pWeapon;
	
	public Animation pAnimation;
	
	//Delegates -------------------------------------------//
	
	//General ---------------------------------------------//
	public virtual void mSetState(int aState)	
	{
	}
	
	public virtual void mSetParameters(clVehicleDefs.stVehicleWeapon aParam)	
	{
	}
	
	public virtual void mFire()	
	{
	}

	public virtual void mReset(Transform aParent)	
	{
	}
	
	/// <summary>
	/// An empty name skips that step. The first clip crossfades over 0.2 seconds, and the queued
	/// clip starts after the current ones finish.
	/// </summary>
	protected void mPlayAnim(string aAnimName, string aAnimNameQueued)
	{
		if(aAnimName.Length > 0)
			pAnimation.CrossFade(aAnimName, 0.2f);
		
		if(aAnimNameQueued.Length > 0)		
			pAnimation.CrossFadeQueued(aAnimNameQueued);
	}	

	protected void mStopAnim(string aName)
	{	
		// Stop runs only when an Animation is assigned.
		if(pAnimation != null)
			pAnimation.Stop(aName);
	}
	
	//Initialize ------------------------------------------//
}
