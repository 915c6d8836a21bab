/*
 * Sets up the shared hunter behaviour as Hunter A and drives it frame by frame. Awake fills in
 * identity and definition before the base Awake runs. Start runs the base Start first, then
 * overrides speed and jump, picks the opening mode from shared game data and resets energy. Update
 * calls the handler for the current pPrgCtrl state, and mFurious runs after it.
 */
using UnityEngine;

/////////////////////////////////////////////////////////////////////////////
/// Hunter_A
/// The goal of this object is simple: just catch the runner.
/////////////////////////////////////////////////////////////////////////////
public class clHunter_A: clHunter
{
	/////////////////////////////////////////////////////////////////////////////
	/// MONO
	/////////////////////////////////////////////////////////////////////////////
	public override void Awake()
	{
		pType = enCharacterType.Hunter;
		pID = 0;
		// Assigning the struct copies it, but its arrays stay shared with the static definition.
		pDef = clHunterDefs.cHUNTER_A_DEF;
		pCharID = 1;
		base.Awake();
	} // Awake
	
	// Use this for initialization
	public override void Start()
	{
		base.Start();
		
		// Set after base.Start, so this value replaces any speed the base Start assigned.
		pMove.pSpeed = 8f;
		
		pJump.pNormal = pDef.pCharacter.pSpeed.pJump;
		pRenderers = pCharacter.pTransform.GetComponentsInChildren<Renderer>();
		mSetDefaultPosition();
		
		// Reset
		mSetCanDo(true, true, true, true);
		mCacheParticlesDust();
		mSetParticleCtrl();
		
		// This makes sure the first thing to be executed is the right state and that it doesn't get stuck on previous state.
		pPrgCtrl = clHunter.enPrgCtrl.Null;
		// A pending revive wins over everything else. Otherwise, for example, a current distance
		// of 0 starts the hunt, and any larger distance starts idle.
		if (clGameData.pHunter.pRevive)
			mModeRevive();
		else
		if (clGameData.pDistance.pCurrent > 0)
			mModeIdle();
		else
			mModeHunt();
			
		pEnergy = 100;
		clGameData.pHunter.pEnergy = pEnergy;
		clGameData.pHunter.pIsInPursuit = false;
		// The revive flag is cleared once it has chosen the mode above.
		clGameData.pHunter.pRevive = false;
		
		pEnabled = true;
	} // Start
	
	// Update is called once per frame
	void Update()
	{
		if (!pEnabled || clGameData.pPaused)
			return;
		
		pDeltaTime = Time.deltaTime;
		mSoundUpdate();
		
		switch (pPrgCtrl)
		{
			case clHunter.enPrgCtrl.Idle:
				mIdle();
				break;
			case clHunter.enPrgCtrl.Hunt:
				mHunt();
				break;
			case clHunter.enPrgCtrl.Revive:
				mRevive();
				break;
			// These movement states, and Dying, also cast the shadow and align with the ground
			// using the definition's rotation values.
			case clHunter.enPrgCtrl.Run:
				mRun();
				mCastShadow();
				mAlignWithGround(pDef.pCharacter.pSpeed.pRotateAngle, pDef.pCharacter.pSpeed.pRotateDistance);
				break;
			case clHunter.enPrgCtrl.Pursuit:
				mPursuit();
				mCastShadow();
				mAlignWithGround(pDef.pCharacter.pSpeed.pRotateAngle, pDef.pCharacter.pSpeed.pRotateDistance);
				break;
			case clHunter.enPrgCtrl.Attack:
				mAttack();
				mCastShadow();
				mAlignWithGround(pDef.pCharacter.pSpeed.pRotateAngle, pDef.pCharacter.pSpeed.pRotateDistance);
				break;
			case clHunter.enPrgCtrl.Approach:
				mApproach();
				mCastShadow();
				mAlignWithGround(pDef.pCharacter.pSpeed.pRotateAngle, pDef.pCharacter.pSpeed.pRotateDistance);
				break;
			case clHunter.enPrgCtrl.Stop:
				mStop();
				mCastShadow();
				mAlignWithGround(pDef.pCharacter.pSpeed.pRotateAngle, pDef.pCharacter.pSpeed.pRotateDistance);
				break;
			case clHunter.enPrgCtrl.Victory:
				mVictory();
				break;
			case clHunter.enPrgCtrl.Dying:
				mDying();
				
				mMoveCharacter();
				mCastShadow();
				mAlignWithGround(pDef.pCharacter.pSpeed.pRotateAngle, pDef.pCharacter.pSpeed.pRotateDistance);
				break;
		}
		
		// Runs every unpaused frame, whatever the state, including states with no case above.
		mFurious();
	} // Update
} // Hunter_A
