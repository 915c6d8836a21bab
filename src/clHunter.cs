/*
 * Drives a chasing character on three depth tracks (0, 1 and 2) through a top-level mode in
 * pPrgCtrl. The public mMode* methods set that mode, and each mode's per-frame method chains steps
 * in a fixed order: movement direction, distance keeping, ground awareness, track choice, track
 * animation, movement, and running effects. Pursuit keeps the hunter a step-dependent distance
 * behind the runner's x and moves it onto the hunter track that matches the runner's track. Attack
 * mode cycles weighted-random defense, expose and offense phases and fires projectiles. Hits lower
 * pEnergy, and at zero a staged death sequence reports to the game manager. State is shared
 * through pTrack, pMove, pCharState and the global clGameData.pHunter flags.
 */
using System;
using System.Collections;
using UnityEngine;

public class clHunter : clCharacter
{
    protected const float cGRAVITY = 20.0f;
    protected const float cGRAVITY_DOWNFORCE = -2.0f;
	
	/// <summary>
	/// Rate, in units per second, at which the character child's local Y moves during a track
	/// change. Only Y decides when the change is finished.
	/// </summary>
	protected const float cTRACK_CHANGE_MOVE_SPEED_POSY = 2.0f;
	/// <summary>
	/// Resting Z depth of tracks 0, 1 and 2, indexed by pTrack.pCurrent. A Z of 2.5 lies between
	/// tracks 1 and 2 and is used as the split point for the default track and for grass particles.
	/// </summary>
	protected readonly float[] cTRACK_ZORDER = new float[3] { 0.0f, 2.0f, 4.0f };
	/// <summary>
	/// Z depth at which the obstacle rays for each track start. Each value is 20 more than the
	/// matching cTRACK_ZORDER entry, and mCheckTrackAhead and mIsOtherTrackClear both read it.
	/// </summary>
	protected readonly float[] cTRACK_CHECK_COLLISION_ZORDER = new float[3] { 20.0f, 22.0f, 24.0f };
	/// <summary>
	/// Z speed per second during a track change. Z is not clamped on its own and is snapped to
	/// cTRACK_ZORDER only when Y reaches its target.
	/// </summary>
	protected const float cTRACK_CHANGE_MOVE_SPEED_ZORDER = 8.0f;
	
	/// <summary>
	/// Pursuit steps range from 0 (farthest) to 2 (closest) and index pDef.pDistance.pPursuit. At
	/// step 2 the run animation can switch to the biting variant.
	/// </summary>
	protected const int cSTEP_DISTANCE_PURSUIT_FARTHER = 0;
    protected const int cSTEP_DISTANCE_PURSUIT_CLOSER = 2;
	
	/// <summary>
	/// Smooth time passed to Mathf.SmoothDamp whenever speed or animation speed is eased to zero in
	/// mStop, mApproach and mDyingByRunner.
	/// </summary>
	private const float cAPPROACH_SMOOTH_TIME = 0.08f;
	
	/// <summary>
	/// Used both as the seconds between victory animation changes and as the one-second re-wait for
	/// attack phases.
	/// </summary>
	protected const float cVICTORY_ANIM_TIME_LIMIT = 1.0f;
	/// <summary>
	/// Two sequences of 15 animation names. mApproach starts sequence 0 at index 0, and mVictory
	/// steps through the sequence once per second, wrapping after the 15th entry.
	/// </summary>
	protected readonly string[][] cVICTORY_ANIM_LIST = new string[][]
	{
		      new string[]{ "VictoryB_", "VictoryB_", "VictoryA", "VictoryA", "VictoryA",
		                    "VictoryA", "VictoryA", "VictoryA", "VictoryA", "VictoryA",
		                    "VictoryA", "VictoryA", "VictoryA", "VictoryA", "VictoryA" },
		      new string[]{ "VictoryB_", "VictoryA", "VictoryA", "VictoryA", "VictoryA",
		                    "VictoryA", "VictoryA", "VictoryA", "VictoryA", "VictoryA",
		                    "VictoryA", "VictoryA", "VictoryA", "VictoryA", "VictoryA" },
	};
	
	/// <summary>
	/// Not a duration: this value is multiplied by pDeltaTime to form the Lerp factor. At 60 fps
	/// that gives about 0.133, so each frame closes roughly 13% of the remaining color gap.
	/// </summary>
	private const float cFURIOUS_RAGE_COLOR_DURATION = 8.0f;
	
    /// <summary>
    /// Each offset below is added to the hunter's position or passed to mFireParticle when the
    /// named effect is spawned.
    /// </summary>
    private readonly Vector3 cPARTICLE_OFFSET_HUNTER_LAND = new Vector3(2.0f, 0.0f, 0.0f);
    private readonly Vector3 cPARTICLE_OFFSET_HUNTER_DUST = new Vector3(2.0f, 0.0f, -0.2f);
    private readonly Vector3 cPARTICLE_OFFSET_HUNTER_GRASS = new Vector3(2.2f, 0.0f, 0.0f);
    private readonly Vector3 cPARTICLE_OFFSET_HUNTER_DIES = new Vector3(4.0f, 0.0f, -0.5f);
    private readonly Vector3 cPARTICLE_OFFSET_HUNTER_NO_EAT = new Vector3(4.7f, 1.4f, -0.5f);
    private readonly Vector3 cPARTICLE_OFFSET_HUNTER_FIGHT = new Vector3(4.5f, 1.4f, -0.5f);
    /// <summary>
    /// Size of the dust particle pool cached by mCacheParticlesDust. mFireParticleDust reuses only
    /// pool entries that have stopped.
    /// </summary>
    private const int cPARTICLE_HUNTER_DUST_COUNT = 10;
    /// <summary>
    /// Minimum seconds between two dust puffs while running on the ground.
    /// </summary>
    private const float cPARTICLE_HUNTER_DUST_FREQUENCY = 0.15f;
    
    /// <summary>
    /// Seconds between footstep sounds. mCastShadow also reuses this value as a Lerp factor for the
    /// shadow scale.
    /// </summary>
    private const float cSOUND_HUNTER_FOOTSTEPS_FREQUENCY = 0.4f;
    /// <summary>
    /// Each value from 1 to 4 selects one of four footstep sounds in mPlaySoundFootStep. The index
    /// wraps after all 24 entries, and the second row repeats the first.
    /// </summary>
    private readonly int[] cSOUND_HUNTER_FOOTSTEPS_SEQUENCER_BOX = new int[24]
    { 1, 3, 2, 4, 1, 2, 4, 3, 1, 2, 3, 4,
      1, 3, 2, 4, 1, 2, 4, 3, 1, 2, 3, 4 };
	
	/// <summary>
	/// Fall rescue data filled by mPrepareJumpSafeNet. pSource is the nearest pattern end marker
	/// behind the hunter, pTarget is the nearest start marker ahead, and pJumpNum counts rescue
	/// jumps to add extra lift.
	/// </summary>
	protected struct stJumpNet
	{
		public bool pEnabled;
		public Vector2 pSource;
		public Vector2 pTarget;
		public int pJumpNum;
	}
	
	/// <summary>
	/// Progress through the victory animations: which sequence, which entry, and the seconds since
	/// the last change.
	/// </summary>
	protected struct stVictory
	{
		public int pAnimIndex;
		public int pSeqIndex;
		public float pAnimVictoryBTime;
		public float pTime;
		
		public stVictory(int aAnimIndex, int aSeqIndex, float aTime, float aAnimVictoryBTime)
		{
			pAnimIndex = aAnimIndex;
			pSeqIndex = aSeqIndex;
			pTime = aTime;
			pAnimVictoryBTime = aAnimVictoryBTime;
		}
	}
	
    /// <summary>
    /// Animation and physics state of the character, separate from the top-level mode in enPrgCtrl.
    /// Several modes can share the Run state.
    /// </summary>
    protected enum enCharState
    {
        Null,
        Idle,
        Hunt,
        Run,
        Jump,
        EatItem,
        Defense,
        Expose,
        Offense,
        Victory,
        Dead
    }
	
	protected enum enIdleMode
	{
		Null,
		Idle,
		Attack
	}
	
	protected struct stIdleCtrl
	{
        public enIdleMode pMode;
        public float pModeTime;
	}
	
	protected enum enHuntMode
	{
		Null,
		Hunt,
		Attack
	}
	
	protected struct stHuntCtrl
	{
        public enHuntMode pMode;
        public float pModeTime;
	}
	
	protected enum enReviveMode
	{
		Null,
		Start,
		End
	}
	
	protected struct stReviveCtrl
	{
        public enReviveMode pMode;
        public float pModeTime;
	}
	
    protected enum enStopMode
    {
        Null,
        SlowDown,
        Idle,
        Continue
    }
	
	protected struct stStopCtrl
	{
        public enStopMode pMode;
        public float pModeTime;
	}
	
    protected enum enAttackMode
    {
        Null,
        Growl,
        Run,
        Defense,
        Expose,
        Offense,
    }
    
    /// <summary>
    /// pModeTime counts down to the next attack decision. pFire arms a single projectile.
    /// pTargetOff suppresses firing and forces the decision roll to 0. pAnimAttack is set once the
    /// Offense animation is seen playing.
    /// </summary>
    protected struct stAttackCtrl
    {
        public enAttackMode pMode;
        public float pModeTime;
        public bool pFire;
        public bool pTargetOff;
		public bool pAnimRun;
		public bool pAnimExpose;
		public bool pAnimDefense;
		public bool pAnimAttack;
    }
    
    /// <summary>
    /// Permissions set through mSetCanDo. Shown code reads pJump and pTrack, and the attack phases
    /// toggle pTrack.
    /// </summary>
    protected struct stActions
    {
        public bool pRun;
        public bool pJump;
        public bool pAttack;
        public bool pTrack;
    }
    
    protected enum enDeathCtrl
    {
        Null,
        Prepare,
        Execute,
        Destroy
    }
    
    protected enum enDeathReason
    {
        Null,
        Runner,
        Fall,
    }
    
    /// <summary>
    /// pGate makes the 2.2 s death effect fire once. pTime counts elapsed time once the Dead
    /// animation has been seen playing. pAnimDeadLength caps how long Execute can last.
    /// </summary>
    protected struct stDeathCtrl
    {
        public enDeathCtrl pCtrl;
        public enDeathReason pReason;
        public float pTime;
        public bool pGate;
        public bool pAnimDeadPlaying;
        public float pAnimDeadLength;
    }
	
    protected enum enFuriousState
    {
        Null,
        RageIn,
        Rage,
        RageOut,
    }
	
	/// <summary>
	/// Red flash driven by mFurious after mSetRage: RageIn fades to red, Rage holds briefly, and
	/// RageOut fades to white.
	/// </summary>
	protected struct stFurious
	{
		public bool pEnabled;
		public enFuriousState pState;
		public float pTime;
		public Color pColor;
	}
	
    public struct stParticleCtrl
    {
        public clCharacter.stParticle pLands;
        public clCharacter.stParticle pDust;
        public clCharacter.stParticle pGrass;
    }
	
    public struct stSound
    {
        public bool pEnabled;
        public float pVolume;
    }
	
	[Serializable]
	public class clColliders
	{
		public GameObject pBody;
		public GameObject pHead;
		public GameObject pMouth;
	}
	
	[Serializable]
	public class clMaterials
	{
		public Material pNormal;
		public Material pMinHit;
		public Material pMaxHit;
	}

    /// <summary>
    /// Top-level mode. The mMode* methods set it, and each value has a matching per-frame method
    /// (for example Pursuit with mPursuit).
    /// </summary>
    protected enum enPrgCtrl
    {
        Null,
		Idle,
        Hunt,
        Revive,
        Run,
        Pursuit,
        Attack,
        Approach,
        Stop,
        Victory,
        Dying
    }

    protected enum enTrackMode
    {
        Null,
        Fixed,
        Auto,
        Scripted,
    }
	
    /// <summary>
    /// Tuning data for this hunter: distances, speeds, raycast lengths, track heights, attack
    /// weights and hit damage tables.
    /// </summary>
    protected clHunterDefs.stHunterDef pDef;
    protected enPrgCtrl pPrgCtrl = enPrgCtrl.Null;
    protected enCharState pCharState = enCharState.Null;
    /// <summary>
    /// Gates for jumping and for following the runner's track. Only pJump and pTrack are read in
    /// this class.
    /// </summary>
    protected stActions pCanDo = new stActions();
    protected stIdleCtrl pIdleCtrl = new stIdleCtrl();
    protected stHuntCtrl pHuntCtrl = new stHuntCtrl();
    protected stReviveCtrl pReviveCtrl = new stReviveCtrl();
    protected stStopCtrl pStopCtrl = new stStopCtrl();
    protected stAttackCtrl pAttackCtrl = new stAttackCtrl();
    protected stDeathCtrl pDeathCtrl = new stDeathCtrl();
    protected stParticleCtrl pParticleCtrl = new stParticleCtrl();
	protected stFurious pFurious = new stFurious();
	protected stJumpNet pJumpNet = new stJumpNet();
    /// <summary>
    /// Current pursuit step, kept between cSTEP_DISTANCE_PURSUIT_FARTHER and
    /// cSTEP_DISTANCE_PURSUIT_CLOSER by the step methods.
    /// </summary>
    protected int pStepNum;
    /// <summary>
    /// How far behind the runner's x the hunter aims to stay. It is read by mKeepDistanceToTarget.
    /// </summary>
    protected float pDistanceTarget;
	protected stVictory pVictory = new stVictory();
	
	/// <summary>
	/// Every entry is treated as a Renderer. mFurious reads the color from the first entry only,
	/// and the material methods write to all entries.
	/// </summary>
	protected Component[] pRenderers;
	public clColliders pColliders;
	public clMaterials pMaterials;
	public GameObject pProjectile = null;
    /// <summary>
    /// Set each time mSoundUpdate runs. When pEnabled is false, landing, jump and footstep sounds
    /// are skipped.
    /// </summary>
    private stSound pSound = new stSound();
    /// <summary>
    /// Time accumulated toward the next footstep. It is primed to the full interval while a step
    /// should not play.
    /// </summary>
    private float pFootStepTime;
    /// <summary>
    /// Position in cSOUND_HUNTER_FOOTSTEPS_SEQUENCER_BOX, wrapping to 0 after the last entry.
    /// </summary>
    private int pFootStepIndex;
    
    /// <summary>
    /// Writes through sharedMaterial, so every object sharing these materials changes color too.
    /// The shadow mesh is tinted along with the body.
    /// </summary>
    private void mSetMaterialColor(Color aColor)
    {
		foreach (Renderer renderer in pRenderers)
        {
            renderer.sharedMaterial.color = aColor;
        }
		
        pShadow.pMeshRender.sharedMaterial.color = aColor;
    }
    
    /// <summary>
    /// Swaps the shared material on every renderer and on the shadow. The ref parameter only passes
    /// the field through.
    /// </summary>
    private void mApplyMaterial(ref Material aMaterial)
    {
        foreach (Renderer renderer in pRenderers)
        {
            renderer.sharedMaterial = aMaterial;
        }
        
        pShadow.pMeshRender.sharedMaterial = aMaterial;
    }
	
    /// <summary>
    /// Coroutine that puts the normal material back after aTime seconds. mHit uses it to end a 0.1
    /// s hit flash.
    /// </summary>
    private IEnumerator mDelay(float aTime)
    {
		yield return new WaitForSeconds(aTime);
		mApplyMaterial(ref pMaterials.pNormal);
    }
	
    protected void mCacheParticlesDust()
    {
        mCacheParticlesDust("HunterDust", cPARTICLE_HUNTER_DUST_COUNT);
    }

    /// <summary>
    /// All three effects are enabled but start disarmed. Jumps arm the landing puff, and track
    /// changes arm the grass puff.
    /// </summary>
    protected void mSetParticleCtrl()
    {
        pParticleCtrl.pLands.pEnabled = true;
        pParticleCtrl.pLands.pCanFire = false;
		
        pParticleCtrl.pDust.pEnabled = true;
		pParticleCtrl.pDust.pCanFire = false;
		
        pParticleCtrl.pGrass.pEnabled = true;
        pParticleCtrl.pGrass.pCanFire = false;
    }
    
    /// <summary>
    /// Passing enCharState.Null lets dust and footsteps run in any state. Passing Run limits them
    /// to the Run state.
    /// </summary>
    private void mRunningEffects(enCharState aCharState)
    {
        mFireParticleDust(aCharState);
        mPlaySoundFootStep(aCharState);
    }
    
    /// <summary>
    /// Measures how far the hunter is outside the camera's view edges along x. For example, a
    /// camera at x 50 with view width 20 has edges at 40 and 60. A hunter at x 37 is 3 units out on
    /// the left, which sets volume 40. Inside the view both distances are negative, so volume stays
    /// 100, and beyond 4.5 units sound is turned off.
    /// </summary>
    protected void mSoundUpdate()
    {
        float camPosX = clGameRefs.pCamera.pTransform.position.x;
        float viewWidthHalf = clGameRefs.pCamera.pScript.pViewSize.pCurrent.pWidth / 2.0f;
        float distanceToCharLeft = (camPosX - viewWidthHalf) - pTransform.position.x;
        float distanceToCharRight = pTransform.position.x - (camPosX + viewWidthHalf);
        
        if (distanceToCharLeft > 4.5f || distanceToCharRight > 4.5f)
        {
            pSound.pEnabled = false;
            return;
        }
        
        pSound.pEnabled = true;
        pSound.pVolume = 100.0f;
        
        // At most one side can be positive, so this picks how far outside the view the hunter is.
        float DistanceToView = ((distanceToCharLeft > 0.0f) ? distanceToCharLeft : distanceToCharRight);
        
        if (DistanceToView > 0.0f)
        {
            pSound.pVolume = 80.0f;
            if (DistanceToView > 1.0f) { pSound.pVolume = 60.0f; }
            if (DistanceToView > 2.0f) { pSound.pVolume = 40.0f; }
            if (DistanceToView > 3.0f) { pSound.pVolume = 20.0f; }
            if (DistanceToView > 4.0f) { pSound.pVolume = 10.0f; }
        }
    }
    
    private void mPlaySoundLands()
    {
        if (pSound.pEnabled)
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HUNTER_LANDS);
        }
    }
    
    private void mPlaySoundJump()
    {
        if (pSound.pEnabled)
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HUNTER_JUMP);
        }
    }
    
    private void mPlaySoundFootStep(enCharState aCharState)
    {
        if (pSound.pEnabled)
        {   
            // Null means any state may play steps. Otherwise the current state must match the
            // requested one.
            if (aCharState == enCharState.Null || pCharState == aCharState)
            {
                
                if (pCharCtrl.isGrounded)
                {
                    pFootStepTime = pFootStepTime + pDeltaTime;
                    if (pFootStepTime > cSOUND_HUNTER_FOOTSTEPS_FREQUENCY)
                    {
                        pFootStepTime = 0.0f;
                        int Index = cSOUND_HUNTER_FOOTSTEPS_SEQUENCER_BOX[pFootStepIndex];
                        switch (Index)
                        {
                            case 1: clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HUNTER_LFOOT1, 0.0f, pSound.pVolume); break;
                            case 2: clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HUNTER_RFOOT1, 0.0f, pSound.pVolume); break;
                            case 3: clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HUNTER_LFOOT2, 0.0f, pSound.pVolume); break;
                            case 4: clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HUNTER_RFOOT2, 0.0f, pSound.pVolume); break;
                        }
                        // Wraps after the 24th entry.
                        pFootStepIndex = (pFootStepIndex + 1 < cSOUND_HUNTER_FOOTSTEPS_SEQUENCER_BOX.Length ? pFootStepIndex + 1 : 0);
                    }
                }
                else
                {
                    // Priming the timer to the full interval means the first grounded frame
                    // afterwards goes over it and plays a step at once.
                    pFootStepTime = cSOUND_HUNTER_FOOTSTEPS_FREQUENCY;
                }
            }
            else
            {
                pFootStepTime = cSOUND_HUNTER_FOOTSTEPS_FREQUENCY;
            }
        }
    }
	
    /// <summary>
    /// Spawns at most one dust puff per cDURATION interval while grounded and the ground ray hits
    /// within the track ground distance. Unlike the footstep check, this tests the current state
    /// against Run directly.
    /// </summary>
    private void mFireParticleDust(enCharState aCharState)
    {
        if (aCharState == enCharState.Null || pCharState == enCharState.Run)
        {
            if (pCharCtrl.isGrounded)
            {
                if (pRayGround.pHit && pRayGround.pDistance < pDef.pRaycast.pTrack.pGroundDistance)
                {
                    if (pParticleCtrl.pDust.pEnabled)
                    {
                        pParDust.pTime = pParDust.pTime + pDeltaTime;
                        if (pParDust.pTime > cPARTICLE_HUNTER_DUST_FREQUENCY)
                        {
                            pParDust.pTime = 0.0f;
                            
                            // Takes the first pooled system that has stopped. If none is free, the
                            // timer has already been reset, so the next attempt waits a full
                            // interval.
                            for (int i = 0; i < pParDust.pCount; i++)
                            {
                                if (pParDust.pParticles[i].pPSystem.isStopped)
                                {
                                    // World position of the character child, found by transforming
                                    // its local position from the hunter root.
                                    Vector3 _position = transform.TransformPoint(pCharacter.pTransform.localPosition);
                                    _position += cPARTICLE_OFFSET_HUNTER_DUST;
                                    pParDust.pParticles[i].pTransform.position = _position;
                                    pParDust.pParticles[i].pPSystem.Clear();
                                    pParDust.pParticles[i].pPSystem.Play();
                                    return;
                                }
                            }
                            
                            Debug.Log("Need More Particles");
                        }
                    }
                }
            }
            else
            {
                // Primed so a puff fires on the first valid grounded frame.
                pParDust.pTime = cPARTICLE_HUNTER_DUST_FREQUENCY;
            }
        }
        else
        {
            pParDust.pTime = cPARTICLE_HUNTER_DUST_FREQUENCY;
        }
    }
	
    /// <summary>
    /// One-shot landing effect armed by mCharJump or mCharJumpBoost. It stays armed until a
    /// grounded frame also has the ground ray within the track ground distance.
    /// </summary>
    private void mFireParticleLands()
    {
        if (pParticleCtrl.pLands.pEnabled && pCharCtrl.isGrounded)
        {
            if (pParticleCtrl.pLands.pCanFire)
            {
				if (pRayGround.pHit && pRayGround.pDistance < pDef.pRaycast.pTrack.pGroundDistance )
				{
                    mFireParticle("HunterLands", cPARTICLE_OFFSET_HUNTER_LAND, false, true);
					pParticleCtrl.pLands.pCanFire = false;
				}
            }
        }
    }
    
    /// <summary>
    /// Called from mTrackChanger when the Z depth crosses 2.5. It disarms itself after firing once.
    /// </summary>
    private void mFireParticleGrass()
    {
        if (pParticleCtrl.pGrass.pEnabled)
        {
            if (pParticleCtrl.pGrass.pCanFire)
            {
                mFireParticle("HunterGrass", cPARTICLE_OFFSET_HUNTER_GRASS, false, true);
                pParticleCtrl.pGrass.pCanFire = false;
            }
        }
    }
    
    /// <summary>
    /// Loads the prefab "Particles/PAR_" plus the given name from Resources. It places the instance
    /// at the given x and y, one unit less in Z than the hunter, under the character folder.
    /// </summary>
    private void mFireParticleHit(string aParticle, Vector3 aPosition)
    {
        string _name = "Particles/PAR_" + aParticle;
        GameObject _instance = Instantiate(Resources.Load(_name)) as GameObject;
        if (_instance != null)
        {
            _instance.name = aParticle;
            _instance.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(clGameElementDefs.cGAME_ELEMENT_CHARACTER);
            _instance.transform.position = new Vector3(aPosition.x, aPosition.y, pTransform.position.z - 1.0f);
            _instance.transform.rotation = pTransform.rotation;
        }
    }
    
    public void mFireParticleNoEat()
    {
        mFireParticle("NoEating", cPARTICLE_OFFSET_HUNTER_NO_EAT, true, false);
    }

    /// <summary>
    /// Permission flags are overwritten together, so every caller must state all four.
    /// </summary>
    protected void mSetCanDo(bool aCanRun, bool aCanJump, bool aCanAttack, bool aCanTrack)
    {
        pCanDo.pRun = aCanRun;
        pCanDo.pJump = aCanJump;
        pCanDo.pAttack = aCanAttack;
        pCanDo.pTrack = aCanTrack;
    }
    
    /// <summary>
    /// Gravity mode and character state always change together. Every mChar* method goes through
    /// here before choosing an animation.
    /// </summary>
    protected void mSetCharState(enCharState aCharState, enGravityMode aGravityMode)
    {
        pCharState = aCharState;        
        pGravityMode = aGravityMode;
    }
    
    /// <summary>
    /// An empty name skips playing, and an empty queued name skips queueing.
    /// </summary>
    private void mSetCharAnim(string aAnimName, string aAnimQueued, bool aSmooth)
    {
        // At the closest step, "Run" becomes "RunBite_" for both the played and the queued
        // animation if the hunter shares the runner's track. At other steps the biting flag is
        // left unchanged here.
        if (pStepNum == cSTEP_DISTANCE_PURSUIT_CLOSER)
        {
			if (mIsHunterInRunnerTrack())
			{
                clGameData.pHunter.pIsBiting = true;
				if (String.CompareOrdinal(aAnimName, "Run") == 0) { aAnimName = "RunBite_"; }
				if (String.CompareOrdinal(aAnimQueued, "Run") == 0) { aAnimQueued = "RunBite_"; }
			}
			else
			{
                clGameData.pHunter.pIsBiting = false;
			}
        }

        if (aAnimName.Length > 0)
        {
            if (aSmooth)
            {
                pCharacter.pAnimation.CrossFade(aAnimName, 0.2f);
            }
            else
            {
                pCharacter.pAnimation.Play(aAnimName);
            }
        }
        
        if (aAnimQueued.Length > 0)
        {
            pCharacter.pAnimation.CrossFadeQueued(aAnimQueued);
        }
    }
	
    /// <summary>
    /// aTrackNum is the hunter track that matches the runner's track. The swap only happens when
    /// one of the two run animations is already playing, so jump or attack animations are not
    /// interrupted.
    /// </summary>
    private void mTryChangingAnimRunOrRunBite(int aTrackNum)
    {
		if (pTrack.pCurrent == aTrackNum)
		{
            clGameData.pHunter.pIsBiting = true;
			
			if (pCharacter.pAnimation.IsPlaying("Run"))
			{
				pCharacter.pAnimation.CrossFade("RunBite_", 0.2f);
			}
		}
		else
		{
            clGameData.pHunter.pIsBiting = false;
			
			if (pCharacter.pAnimation.IsPlaying("RunBite_"))
			{
				pCharacter.pAnimation.CrossFade("Run", 0.2f);
			}
		}
    }
	
    /// <summary>
    /// Runner track 0 maps to hunter track 0, and runner track 1 maps to hunter track 2. Track 1 is
    /// only a middle track, and any other runner track value changes nothing.
    /// </summary>
    private void mTrySetCharAnimRunOrRunBite()
    {
        if (pStepNum == cSTEP_DISTANCE_PURSUIT_CLOSER)
        {
			switch (clGameData.pRunner.pTrackNum)
			{
				case 0: mTryChangingAnimRunOrRunBite(0); break;
				case 1: mTryChangingAnimRunOrRunBite(2); break;
			}
        }
        else
        {
            clGameData.pHunter.pIsBiting = false;

            if (pCharacter.pAnimation.IsPlaying("RunBite_"))
            {
                pCharacter.pAnimation.CrossFade("Run", 0.2f);
            }
        }
    }
    
    protected void mSetDefaultPosition()
    {
        // At distance 0 (run start) the hunter is placed at the configured start offset, otherwise
        // at offset 0, where it was created.
        bool Checked = (clGameData.pDistance.pCurrent == 0);

		// The current Z picks the nearer outer track. For example, a hunter created at Z 4 starts
		// on track 2.
		if (pTransform.position.z < 2.5)
		{
			int trackNum = 0;
			mSetTrack(trackNum, false);
		}
		else
		{
			int trackNum = 2;
			mSetTrack(trackNum, false);
		}

        float posX = (Checked ? pDef.pCharacter.pStartOffsetX : 0.0f);
        Vector2 aGroundLevelStart = new Vector2(posX, pDef.pRaycast.pTrack.pGroundDistance);
        // Places the hunter at the chosen x, the track's local height and the track's Z depth. The
        // shadow and ground alignment are then refreshed to match.
        mSetInitialPosition(aGroundLevelStart, pDef.pCharacter.pTrackLocalPosY[pTrack.pCurrent], cTRACK_ZORDER[pTrack.pCurrent]);
        mCastShadow();
        mAlignWithGround(pDef.pCharacter.pSpeed.pRotateAngle, pDef.pCharacter.pSpeed.pRotateDistance);
    }
    
    /// <summary>
    /// Sidesteps from an outer track to the opposite outer track if that track is clear, otherwise
    /// to the middle track, and arms the grass puff. It returns false, doing nothing, while a
    /// change is already running or when the hunter is on track 1.
    /// </summary>
    private bool mChangeToAnotherTrack()
    {
        if (!pTrack.pChange)
        {
            switch (pTrack.pCurrent)
            {
                case 0:
                    if (mIsOtherTrackClear(2)) { mSetTrack(2, true); }
                    else { mSetTrack(1, true); }
									
                    pParticleCtrl.pGrass.pCanFire = true;
                    return true;

                case 2:
                    if (mIsOtherTrackClear(0)) { mSetTrack(0, true); }
                    else { mSetTrack(1, true); }
									
                    pParticleCtrl.pGrass.pCanFire = true;
                    return true;
            }
        }
        
        return false;
    }
    
    /// <summary>
    /// Looks ahead along the hunter's current track and reacts to the nearest obstacle within
    /// pTakeAction, either by jumping or by sidestepping. It runs only in Run and Pursuit modes.
    /// </summary>
    private void mCheckTrackAhead()
    {
        if (pPrgCtrl != enPrgCtrl.Pursuit && pPrgCtrl != enPrgCtrl.Run)
        {
            return;
        }

        // The ray starts one unit above the root at this track's check depth. The ground angle in
        // radians is used as the rise per unit forward, and Ray normalizes the direction.
        Vector3 aFrom = new Vector3(pTransform.position.x, pTransform.position.y + 1.0f, cTRACK_CHECK_COLLISION_ZORDER[pTrack.pCurrent]);
        Vector3 aDirection = new Vector3(1.0f, pRayGround.pAngle.pRad, 0.0f);
        Ray _ray = new Ray(aFrom, aDirection);
        RaycastHit[] hits = Physics.RaycastAll(_ray, pDef.pRaycast.pTrack.pCheckAhead, pLayerMask.pTrack);
        
        // For a single hit, hazards use their action code: 1 jumps, 2 depends on track size, and 3
        // and 4 change track. Enemies jump when double-width and sidestep when single-width.
        if (hits.Length == 1 && hits[0].distance <= pDef.pRaycast.pTrack.pTakeAction)
        {
            // The script describing the obstacle is looked up two parents above the hit collider.
            clMonoBase _info = hits[0].transform.parent.parent.GetComponent<clMonoBase>();
            
            if (_info != null)
            {
                switch (_info.pType)
                {
                    case clGameElementDefs.cGAME_ELEMENT_HAZARD:
                        
                        int _action = clHazardDefs.cINFO_DEF[_info.pID].pAction;
                        
                        switch (_action)
                        {
                            case 1: mCharJump(); break;
                            case 2:
                                
                                int _size = clHazardDefs.cINFO_DEF[_info.pID].pTrackSize;
                                switch (_size)
                                {
                                    case clGameElementDefs.cTRACKSIZE_SINGLE: mChangeToAnotherTrack(); break;
                                    case clGameElementDefs.cTRACKSIZE_DOUBLE: mCharJump(); break;
                                }
                                
                                break;
                            case 3: mChangeToAnotherTrack(); break;
                            case 4: mChangeToAnotherTrack(); break;
                        }
                        
                        break;
                    
                    case clGameElementDefs.cGAME_ELEMENT_ENEMY:
                        
                        int _trackSize = clEnemyDefs.cINFO_DEF[_info.pID].pTrackSize;
                        switch (_trackSize)
                        {
                            case clGameElementDefs.cTRACKSIZE_SINGLE: mChangeToAnotherTrack(); break;
                            case clGameElementDefs.cTRACKSIZE_DOUBLE: mCharJump(); break;
                        }
                        
                        break;
                        
                }
                
            }
        }

        // With several hits, only the nearest is handled, and for hazards only the track size
        // decides, not the action code.
        if (hits.Length > 1)
        {
            int index = 0;
            // Starting from the full ray length means any real hit is closer, and index 0 is kept
            // if all distances are equal.
            float closestHit = pDef.pRaycast.pTrack.pCheckAhead;
            
            for (int i = 0; i < hits.Length; i++)
            {
                if (closestHit > hits[i].distance)
                {
                    closestHit = hits[i].distance;
                    index = i;
                }
            }
            
            // A hit exactly at pTakeAction still triggers an action, while farther hits are
            // ignored this frame.
            if (closestHit <= pDef.pRaycast.pTrack.pTakeAction)
            {
                clMonoBase _info = hits[index].transform.parent.parent.GetComponent<clMonoBase>();
                
                if (_info != null)
                {
                    switch (_info.pType)
                    {
                        case clGameElementDefs.cGAME_ELEMENT_HAZARD:
                            
                            int _size = clHazardDefs.cINFO_DEF[_info.pID].pTrackSize;
                            switch (_size)
                            {
                                case clGameElementDefs.cTRACKSIZE_SINGLE: mChangeToAnotherTrack(); break;
                                case clGameElementDefs.cTRACKSIZE_DOUBLE: mCharJump(); break;
                            }
                            
                            break;
                            
                        case clGameElementDefs.cGAME_ELEMENT_ENEMY:

                            int _trackSize = clEnemyDefs.cINFO_DEF[_info.pID].pTrackSize;
                            switch (_trackSize)
                            {
                                case clGameElementDefs.cTRACKSIZE_SINGLE: mChangeToAnotherTrack(); break;
                                case clGameElementDefs.cTRACKSIZE_DOUBLE: mCharJump(); break;
                            }

                            break;
                            
                    }
                }
            }
        }
    }
	
	/// <summary>
	/// Restarts the flash from RageIn even if one is already running.
	/// </summary>
	protected void mSetRage()
	{
		pFurious.pState = enFuriousState.RageIn;
		pFurious.pTime = 0.0f;
		pFurious.pEnabled = true;
	}
	
    protected void mFurious()
	{
        // Each frame moves one state forward. RageIn and RageOut read the current color back from
        // the first renderer and Lerp toward red or white, relying on Unity's tolerant Color
        // equality to finish. Rage simply waits 0.1 s before fading out.
        if (pFurious.pEnabled)
		{
            switch (pFurious.pState)
			{
                case enFuriousState.RageIn:
				
                    // With no first renderer the flash is cancelled rather than left half-applied.
                    Renderer renderer = (Renderer)pRenderers[0];
                    if (renderer != null)
					{
                        Color currentColor = renderer.sharedMaterial.color;
                        currentColor = Color.Lerp(currentColor, Color.red, pDeltaTime * cFURIOUS_RAGE_COLOR_DURATION);
                        mSetMaterialColor(currentColor);
                        if (currentColor == Color.red)
						{
                            pFurious.pState = enFuriousState.Rage;
						}
                    } 
					else
					{
                        pFurious.pState = enFuriousState.Null;
                        pFurious.pEnabled = false;
                    }
                    break;
				
                case enFuriousState.Rage:
                    pFurious.pTime = pFurious.pTime + pDeltaTime;
                    // pTime accumulates only in this state, and mSetRage resets it before each
                    // flash.
                    if (pFurious.pTime >= 0.1f)
					{
                        pFurious.pState = enFuriousState.RageOut;
                    }
                    break;
					
                case enFuriousState.RageOut:
				
                    Renderer Renderer = (Renderer)pRenderers[0];
                    if (Renderer != null)
					{
                        Color CurrentColor = Renderer.sharedMaterial.color;
                        CurrentColor = Color.Lerp(CurrentColor, Color.white, pDeltaTime * cFURIOUS_RAGE_COLOR_DURATION);
                        mSetMaterialColor(CurrentColor);
                        if (CurrentColor == Color.white)
						{
                            pFurious.pState = enFuriousState.Null;
                            pFurious.pEnabled = false;
                        }
                    }
					else
					{
                        pFurious.pState = enFuriousState.Null;
                        pFurious.pEnabled = false;
                    }
                    break;
            }
        }
    }
	
	/// <summary>
	/// Runs once per airborne phase because of the pEnabled guard. For example, a hunter at x 100
	/// with end markers at 80, 95 and 120 and start markers at 90, 110 and 130 gets source 95 and
	/// target 110. Vector2.zero means none found, so both must be found for the net to enable.
	/// </summary>
	private void mPrepareJumpSafeNet()
	{
		if (!pJumpNet.pEnabled)
		{
			pJumpNet.pSource = Vector2.zero;
			pJumpNet.pTarget = Vector2.zero;
			pJumpNet.pJumpNum = 0;
			
			var endMarkers = clGameRefs.pPatternManager.pScript.pMarkers.pEnd;
			var startMarkers = clGameRefs.pPatternManager.pScript.pMarkers.pStart;

			for (var index = 0; index < endMarkers.Count; index++ )
			{
				if (pTransform.position.x > endMarkers[index].x)
				{
					if (pJumpNet.pSource == Vector2.zero || pJumpNet.pSource.x < endMarkers[index].x)
					{
						pJumpNet.pSource = endMarkers[index];
					}
				}
			}
			
			for (var index = 0; index < startMarkers.Count; index++ )
			{
				if (pTransform.position.x < startMarkers[index].x)
				{
					if (pJumpNet.pTarget == Vector2.zero || pJumpNet.pTarget.x > startMarkers[index].x)
					{
						pJumpNet.pTarget = startMarkers[index];
					}
				}
			}
			
			if (pJumpNet.pSource != Vector2.zero && pJumpNet.pTarget != Vector2.zero)
			{
				pJumpNet.pEnabled = true;
			}
		}
	}
	
	/// <summary>
	/// While jumping and below both marker heights, this starts a new jump every frame with extra
	/// lift of 0, 1, 2 and so on. Leaving the Jump state disables the net until the next jump or
	/// fall prepares it again.
	/// </summary>
	private void mJumpSafeNet()
	{
		if (pJumpNet.pEnabled)
		{
            if (pCharState == enCharState.Jump)
			{
				if (pTransform.position.y < pJumpNet.pSource.y)
				{
					if (pTransform.position.y < pJumpNet.pTarget.y)
					{
						mCharJump();
						pMove.pDirection.y += pJumpNet.pJumpNum;
						pJumpNet.pJumpNum++;
					}
				}
            }
            else if (pCharState != enCharState.Jump)
			{
				pJumpNet.pEnabled = false;
            }
		}
	}
    
    /// <summary>
    /// Ground logic shared by Run, Pursuit, Stop and Approach. Landing switches the state to Run
    /// first, so the run checks below also apply on that same frame.
    /// </summary>
    private void mBehaviorAware()
    {
        mRaycastGround(pDef.pRaycast.pGround.pOffset, pDef.pRaycast.pGround.pDistance, false);
        
        if (pCharCtrl.isGrounded)
        {
            if (pCharState == enCharState.Jump)
            {
                mPlaySoundLands();
                mFireParticleLands();
                mCharRun();
            }
            
            // Grounded but with no ground under the forward ray, the hunter launches a boost jump
            // instead of running off.
            if (pCharState == enCharState.Run && pCanDo.pJump && !pRayGround.pHit)
            {
                mCharJumpBoost();
            }

            if (pCharState == enCharState.Run && pCanDo.pJump)
            {
                mCheckTrackAhead();
            }
        }
        else if (pCharState == enCharState.Run)
        {
            mCharFall();
        }
		
		// Runs after the state checks so that a new fall or jump is already reflected in
		// pCharState.
		mJumpSafeNet();

    }    
	
    private void mSetAttackDefault()
    {
        pAttackCtrl.pMode = enAttackMode.Null;
        pAttackCtrl.pModeTime = 0.0f;
        pAttackCtrl.pAnimAttack = false;
        pAttackCtrl.pAnimDefense = false;
        pAttackCtrl.pAnimExpose = false;
        pAttackCtrl.pAnimRun = false;
        pAttackCtrl.pFire = false;
        pAttackCtrl.pTargetOff = false;
    }

    /// <summary>
    /// Run phase: after one second it moves to defense via mBehaviorAttack.
    /// </summary>
    private void mSetAttackModeRun()
    {
        pAttackCtrl.pMode = enAttackMode.Run;
        pAttackCtrl.pModeTime = cVICTORY_ANIM_TIME_LIMIT;
        mCharRun();
    }

    /// <summary>
    /// Growl phase: shakes the camera, plays the growl animation through mCharAttack, and after one
    /// second moves to offense.
    /// </summary>
    private void mSetAttackModeGrowl()
    {
        pAttackCtrl.pMode = enAttackMode.Growl;
        pAttackCtrl.pModeTime = cVICTORY_ANIM_TIME_LIMIT;
        clGameRefs.pCamera.pScript.mSetShake(1, 0.25f, 0.0015f, 0.0f);
        mCharAttack();
    }
    
    /// <summary>
    /// Defense lasts a random time between the def's min and max. During it the hunter may follow
    /// the runner's track.
    /// </summary>
    private void mSetAttackModeDefense()
    {
        pCanDo.pTrack = true;
        pAttackCtrl.pMode = enAttackMode.Defense;
        pAttackCtrl.pModeTime = UnityEngine.Random.Range(pDef.pAttack.pDefense.pDuration.pMinTime, pDef.pAttack.pDefense.pDuration.pMaxTime);
        mCharDefense();
    }
    
    private void mSetAttackModeExpose()
    {
        pCanDo.pTrack = true;
        pAttackCtrl.pMode = enAttackMode.Expose;
        pAttackCtrl.pModeTime = UnityEngine.Random.Range(pDef.pAttack.pExpose.pDuration.pMinTime, pDef.pAttack.pExpose.pDuration.pMaxTime);
        mCharExpose();
    }
    
    /// <summary>
    /// Track following is switched off so the hunter stays on its track while firing. pAnimAttack
    /// is cleared so the end of the Offense animation is only detected after it has started.
    /// </summary>
    private void mSetAttackModeOffense()
    {
        pCanDo.pTrack = false;
        pAttackCtrl.pMode = enAttackMode.Offense;
        pAttackCtrl.pFire = true;
        pAttackCtrl.pAnimAttack = false;
        mCharOffense();
    }
    
    /// <summary>
    /// Converts a local offset on the hunter into a world spawn point. The projectile is aligned
    /// with the character's current local Y so it leaves from the track height in use.
    /// </summary>
    private void mFireProjectile(Vector3 aLocalPos)
    {
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HUNTER_OFFENSIVE);
        
        Vector3 projectilePos = transform.TransformPoint(aLocalPos);
        GameObject _go = Instantiate(pProjectile, projectilePos, pTransform.rotation) as GameObject;
        _go.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(clGameElementDefs.cGAME_ELEMENT_PROJECTILE);
        clHunterProjectile _script = _go.GetComponent<clHunterProjectile>();
        _script.mAdjustOffsetY(pCharacter.pTransform.localPosition.y);
    }
    
    /// <summary>
    /// Rolls 0 to 99 (integer Range excludes 100) and checks defense, expose and offense weights in
    /// that order, each as an upper threshold. A negative weight skips that choice. For example,
    /// with weights 30, 60 and 100 a roll of 45 picks expose and 20 picks defense. With the target
    /// off the roll is 0, so the first non-negative weight wins.
    /// </summary>
    private void mChooseAttackBehavior(clHunterDefs.stAttackModeWeight aWeight)
    {
        int random = (pAttackCtrl.pTargetOff ? 0 : UnityEngine.Random.Range(0, 100));

        if (aWeight.pDefense >= 0.0f && random <= aWeight.pDefense)
        {
            // Choosing the phase already running only restarts its one-second wait, without
            // replaying its animation.
            if (pAttackCtrl.pMode == enAttackMode.Defense)
            {
                pAttackCtrl.pModeTime = cVICTORY_ANIM_TIME_LIMIT;
            }
            else
            {
                mSetAttackModeDefense(); 
            }   
            return;
        }
        
        if (aWeight.pExpose >= 0.0f && random <= aWeight.pExpose)
        {
            if (pAttackCtrl.pMode == enAttackMode.Expose)
            {
                pAttackCtrl.pModeTime = cVICTORY_ANIM_TIME_LIMIT;
            }
            else
            {
                mSetAttackModeExpose(); 
            }   
            return;
        }
        
        if (aWeight.pOffense >= 0.0f && random <= aWeight.pOffense)
        {
            bool go = true; 

            // Off the runner's track, offense goes ahead on a 0 to 79 roll (80 of 100 values), and
            // otherwise falls back to defense.
            if (!mIsHunterInRunnerTrack())
            {
                go = (UnityEngine.Random.Range(0, 100) < 80 ? true : false);
            }
            
            if (go) 
            {
                mSetAttackModeOffense(); 
            }
            else
            {
                mSetAttackModeDefense();
            }
            
            return;
        }
        
        // No weight matched, so the current phase waits another second before rolling again.
        pAttackCtrl.pModeTime = cVICTORY_ANIM_TIME_LIMIT;
    }
    
    /// <summary>
    /// Per-frame attack logic. Landing from a jump ends attack mode entirely and returns to
    /// pursuit. While airborne the function returns early, so phase timers pause in the air.
    /// </summary>
    private void mBehaviorAttack()
    {
        mRaycastGround(pDef.pRaycast.pGround.pOffset, pDef.pRaycast.pGround.pDistance, false);
        
        if (pCharCtrl.isGrounded)
        {
            if (pCharState == enCharState.Jump)
            {
                mPlaySoundLands();
                mFireParticleLands();
                
                mCharRun();
                mModePursuit();
                return;
            }
            
            if (pCharState == enCharState.Run || 
                pCharState == enCharState.Defense ||
                pCharState == enCharState.Expose ||
                pCharState == enCharState.Offense)
            {
                if (pCanDo.pJump && !pRayGround.pHit)
                {
                    mCharJumpBoost();
                    return;
                }
            }
        }        
        else { return; }
        
        // The phase timer only counts down on grounded frames that did not start a jump.
        pAttackCtrl.pModeTime = pAttackCtrl.pModeTime - pDeltaTime;
        
        switch (pAttackCtrl.pMode)
        {
            case enAttackMode.Growl:
                if (pAttackCtrl.pModeTime < 0.0f) { mSetAttackModeOffense(); }
                break;

            case enAttackMode.Run:
                if (pAttackCtrl.pModeTime < 0.0f) { mSetAttackModeDefense(); }
                break;


            case enAttackMode.Defense:
                if (pAttackCtrl.pModeTime < 0.0f) { mChooseAttackBehavior(pDef.pAttack.pDefense.pWeight); }
                break;
                
            case enAttackMode.Expose:
                if (pAttackCtrl.pModeTime < 0.0f) { mChooseAttackBehavior(pDef.pAttack.pExpose.pWeight); }
                break;
            
            case enAttackMode.Offense:
                // Marks that the Offense animation has really started, so its later end can be
                // told apart from not having begun.
                if (!pAttackCtrl.pAnimAttack && pCharacter.pAnimation.IsPlaying("Offense")) 
                { 
                    pAttackCtrl.pAnimAttack = true; 
                }
                
                // Fires once the Offense animation is more than one second in. pFire is cleared
                // even when the target is off, so only one projectile can come from each offense.
                if (pCharacter.pAnimation.IsPlaying("Offense") && pCharacter.pAnimation["Offense"].time > 1.0f && pAttackCtrl.pFire)
                {
                    if (!pAttackCtrl.pTargetOff) 
                    { 
                        mFireProjectile(pDef.pAttack.pProjectileLocalPos); 
                    }
                    
                    pAttackCtrl.pFire = false;
                }   
                
                // When the Offense animation ends, the next phase is chosen with the offense
                // weights.
                if (pAttackCtrl.pAnimAttack && !pCharacter.pAnimation.IsPlaying("Offense"))
                { 
                    mChooseAttackBehavior(pDef.pAttack.pOffense.pWeight);
                }
                break;
        }
    }
	
	private void mSetColliders(bool aHead, bool aMouth, bool aBody)
	{
		pColliders.pHead.SetActive(aHead);
		pColliders.pMouth.SetActive(aMouth);
		pColliders.pBody.SetActive(aBody);
	}

    /// <summary>
    /// Adds the gap to the target x on top of the direction set earlier this frame by
    /// mMoveDirection. For example, runner x 30 and pDistanceTarget 6 give target 24, so a hunter
    /// at 22 gets +2. A target at or below 0 leaves direction alone.
    /// </summary>
    private void mKeepDistanceToTarget()
    {
        if (pCharCtrl.isGrounded)
        {
            if (pCharState == enCharState.Run || 
                pCharState == enCharState.Defense ||
                pCharState == enCharState.Expose ||
                pCharState == enCharState.Offense)
            {
                float targetPosition = clGameData.pRunner.pPosition.x - pDistanceTarget;
                
                if (targetPosition > 0)
                {
                    if (pTransform.position.x < targetPosition)
                    {
                        pMove.pDirection.x += (targetPosition - pTransform.position.x);
                    }
                    
                    if (pTransform.position.x > targetPosition)
                    {
                        pMove.pDirection.x -= (pTransform.position.x - targetPosition);
                    }
                }
            }
        }
    }
	
	/// <summary>
	/// A track counts as clear only if the full look-ahead ray at that track's check depth hits
	/// nothing on the track layer. CheckSphere is given no layer mask, so any collider in the
	/// default raycast layers near the ray origin also blocks the track.
	/// </summary>
	private bool mIsOtherTrackClear(int aTrackNum)
	{
        Vector3 aFrom = new Vector3(pTransform.position.x, pTransform.position.y + 1.0f, cTRACK_CHECK_COLLISION_ZORDER[aTrackNum]);
        Vector3 aDirection = new Vector3(1.0f, pRayGround.pAngle.pRad, 0.0f);
        Ray _ray = new Ray(aFrom, aDirection);
        
        if (Physics.Raycast(_ray, pDef.pRaycast.pTrack.pCheckAhead, pLayerMask.pTrack))
        {
			return false;
        }
        
        if (Physics.CheckSphere(aFrom, pDef.pRaycast.pTrack.pSphereRadius))
        {
			return false;
        }
		
        return true;
	}
	
	/// <summary>
	/// Moves toward the hunter track matching the runner only when that track is clear. It arms the
	/// grass puff for the move.
	/// </summary>
	private void mTrackBehaviorPursuit()
	{
		if (pCanDo.pTrack && !pTrack.pChange)
		{
			switch (clGameData.pRunner.pTrackNum)
			{
				case 0:
					if (pTrack.pCurrent != 0)
					{
						if (mIsOtherTrackClear(0))
						{
							mSetTrack(0, true);
							pParticleCtrl.pGrass.pCanFire = true;
						}
					}
					break;
					
				case 1:
					if (pTrack.pCurrent != 2)
					{
						if (mIsOtherTrackClear(2))
						{
							mSetTrack(2, true);
							pParticleCtrl.pGrass.pCanFire = true;
						}
					}
					break;
			}
		}
	}
	
	/// <summary>
	/// Applies the same mapping as mTrySetCharAnimRunOrRunBite, so an unknown runner track never
	/// counts as shared.
	/// </summary>
	private bool mIsHunterInRunnerTrack()
	{
		switch (clGameData.pRunner.pTrackNum)
		{
			case 0: 
				return pTrack.pCurrent == 0;

			case 1: 
				return pTrack.pCurrent == 2;
				
			default: 
				return false;
		}
	}


    /// <summary>
    /// Unlike pursuit, attack mode switches to the runner's matching track without a clearance
    /// check.
    /// </summary>
    private void mTrackBehaviorAttack()
    {
        if (pCanDo.pTrack && !pTrack.pChange)
        {
            switch (clGameData.pRunner.pTrackNum)
            {
                case 0:
                    if (pTrack.pCurrent != 0)
                    {
                        mSetTrack(0, true);
                    }
                    break;
                
                case 1:
                    if (pTrack.pCurrent != 2)
                    {
                        mSetTrack(2, true);
                    }
                    break;
            }
        }
    }
    
    /// <summary>
    /// Animates a running track change each frame. Moving into track 0 lowers Y and Z, moving into
    /// track 2 raises them, and moving into track 1 goes down or up depending on pTrack.pLast.
    /// </summary>
    private void mTrackChanger()
    {
        if (pTrack.pChange)
        {
            float _currentY = pCharacter.pTransform.localPosition.y;
            float _currentZ = pTransform.position.z;
            float _moveY = (cTRACK_CHANGE_MOVE_SPEED_POSY * pDeltaTime);
            float _moveZ = (cTRACK_CHANGE_MOVE_SPEED_ZORDER * pDeltaTime);
            bool aTrackDone = false;
                
            switch (pTrack.pCurrent)
            {
                case 0:
                    _currentY = _currentY - _moveY;
                    _currentZ = _currentZ - _moveZ;
                    // Completion is judged on Y alone. Z keeps moving until then and is snapped
                    // afterwards.
                    aTrackDone = (_currentY <= pDef.pCharacter.pTrackLocalPosY[pTrack.pCurrent] ? true : false);
                    // Crossing Z 2.5 during the move fires the armed grass puff once.
                    if (_currentZ <= 2.5f && pParticleCtrl.pGrass.pCanFire) { mFireParticleGrass(); }
                    break;
                
                case 1:
                    switch (pTrack.pLast)
                    {
                        case 0:
                            _currentY = _currentY + _moveY;
                            _currentZ = _currentZ + _moveZ;
                            aTrackDone = (_currentY >= pDef.pCharacter.pTrackLocalPosY[pTrack.pCurrent] ? true : false);
                            break;
                        
                        case 2:
                            _currentY = _currentY - _moveY;
                            _currentZ = _currentZ - _moveZ;
                            aTrackDone = (_currentY <= pDef.pCharacter.pTrackLocalPosY[pTrack.pCurrent] ? true : false);
                            break;
                    }
                    break;

                case 2:
                    _currentY = _currentY + _moveY;
                    _currentZ = _currentZ + _moveZ;
                    aTrackDone = (_currentY >= pDef.pCharacter.pTrackLocalPosY[pTrack.pCurrent] ? true : false);
                    if (_currentZ >= 2.5f && pParticleCtrl.pGrass.pCanFire) { mFireParticleGrass(); }
                    break;
            }
            
            if (aTrackDone)
            {
                // Snapping removes any overshoot left from the last frame's fixed-rate step.
                _currentY = pDef.pCharacter.pTrackLocalPosY[pTrack.pCurrent];
                _currentZ = cTRACK_ZORDER[pTrack.pCurrent];
                
                pTrack.pChange = false;
                
                // The hunter may now share the runner's track, so the bite animation is
                // re-evaluated.
                mTrySetCharAnimRunOrRunBite();
            }
            
            pCharacter.pTransform.localPosition = new Vector3(pCharacter.pTransform.localPosition.x, _currentY, pCharacter.pTransform.localPosition.z);
            // The particle anchor follows the character child so effects appear at the new height.
            pParticles.localPosition = pCharacter.pTransform.localPosition;
            pTransform.position = new Vector3(pTransform.position.x, pTransform.position.y, _currentZ);
        }
    }
	
	/// <summary>
	/// Expose phase with aMaxHit deals the max damage, and every other hit deals min damage plus
	/// two impact effects. Either way, the body flashes the hit material for 0.1 s. Damage is
	/// indexed by the runner's weapon fire-power level.
	/// </summary>
	public void mHit(bool aMaxHit, Vector3 aPosition)
	{
        int _dmg = 0;
        int _firePower = clGameData.pRunner.pUpgrades.pWeapon.pFirePower;
        
		if (pAttackCtrl.pMode == enAttackMode.Expose && aMaxHit)
		{
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HUNTER_MAX_HIT);
            _dmg = pDef.pImpactHit.pMax[_firePower];
			mApplyMaterial(ref pMaterials.pMaxHit);
			StartCoroutine(mDelay(0.1f));
		}
		else
		{
            mFireParticleHit("BlueEggSlam", aPosition);
            mFireParticleHit("MiniBird", aPosition);
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HUNTER_MIN_HIT);
            _dmg = pDef.pImpactHit.pMin[_firePower];
			mApplyMaterial(ref pMaterials.pMinHit);
			StartCoroutine(mDelay(0.1f));
		}
		
        // Energy is floored at zero. For example, energy 5 hit for 8 becomes 0.
        pEnergy = ((pEnergy - _dmg) >= 0 ? pEnergy - _dmg : 0);
		clGameData.pHunter.pEnergy = pEnergy;

        // At zero energy all colliders switch off so no further hits register, and the death
        // sequence starts on the next Dying frame.
        if (pEnergy == 0)
        {
            mSetColliders(false, false, false);
            pDeathCtrl.pReason = enDeathReason.Runner;
            pDeathCtrl.pCtrl = enDeathCtrl.Prepare;
            pPrgCtrl = enPrgCtrl.Dying;
        }
		
        // The game manager is told about every hit, including the one that causes death.
        clGameRefs.pGameManager.mEventHunterHitByProjectile();
	}
	
	/// <summary>
	/// In Idle the hunter does nothing until the runner is more than 4 units ahead in x. It then
	/// growls, shakes the camera, and chases for 2 seconds before switching to pursuit mode.
	/// </summary>
	protected void mIdle()
	{
		switch (pIdleCtrl.pMode)
		{
			case enIdleMode.Idle:
			
				if (clGameData.pRunner.pPosition.x > pTransform.position.x + 4.0f)
				{
					mCharAttack();
					
					pIdleCtrl.pModeTime = 0.0f;
					pIdleCtrl.pMode = enIdleMode.Attack;
					
					clGameData.pHunter.pIsHuntAttack = true;
					
					clGameRefs.pCamera.pScript.mSetShake(1, 0.25f, 0.0015f, 0.0f);
				}
				break;

			case enIdleMode.Attack:
			
				pIdleCtrl.pModeTime = pIdleCtrl.pModeTime + pDeltaTime;
				if (pIdleCtrl.pModeTime > 2.0f)
				{
					mCharRun();
					mModePursuit();
					pIdleCtrl.pMode = enIdleMode.Null;
					clGameData.pHunter.pIsHuntAttack = false;
				}
				
				// During the 2-second growl the full pursuit movement already runs, along with
				// shadow and ground alignment.
				mPursuit();
				mCastShadow();
			    mAlignWithGround(pDef.pCharacter.pSpeed.pRotateAngle, pDef.pCharacter.pSpeed.pRotateDistance);

				break;
		}
	}
	
	/// <summary>
	/// Same 2-second growl-and-chase as mIdle, but it starts on the first frame instead of waiting
	/// for the runner.
	/// </summary>
	protected void mRevive()
	{
		switch (pReviveCtrl.pMode)
		{
			case enReviveMode.Start:
			
                mCharAttack();
                pReviveCtrl.pModeTime = 0.0f;
                pReviveCtrl.pMode = enReviveMode.End;
                clGameData.pHunter.pIsHuntAttack = true;
                clGameRefs.pCamera.pScript.mSetShake(1, 0.25f, 0.0015f, 0.0f);
				break;

			case enReviveMode.End:
			
				pReviveCtrl.pModeTime = pReviveCtrl.pModeTime + pDeltaTime;
				if (pReviveCtrl.pModeTime > 2.0f)
				{
					mCharRun();
					mModePursuit();
					pReviveCtrl.pMode = enReviveMode.Null;
					clGameData.pHunter.pIsHuntAttack = false;
				}
				
				mPursuit();
				mCastShadow();
			    mAlignWithGround(pDef.pCharacter.pSpeed.pRotateAngle, pDef.pCharacter.pSpeed.pRotateDistance);

				break;
		}
	}

    /// <summary>
    /// Waits for the game to start running, then growls and heads to the middle track before the
    /// 2-second chase that leads into pursuit.
    /// </summary>
    protected void mHunt()
	{
		switch (pHuntCtrl.pMode)
		{
			case enHuntMode.Hunt:
			
                if (clGameData.pGame.pRunning)
                {
                    mCharAttack();
                    
                    pHuntCtrl.pModeTime = 0.0f;
                    pHuntCtrl.pMode = enHuntMode.Attack;
                    
                    mSetTrack(1, true);
                    
                    clGameData.pHunter.pIsHuntAttack = true;
                    
                    clGameRefs.pCamera.pScript.mSetShake(1, 0.25f, 0.0015f, 0.0f);
                }
				break;

            case enHuntMode.Attack:
                
                pHuntCtrl.pModeTime = pHuntCtrl.pModeTime + pDeltaTime;
                if (pHuntCtrl.pModeTime > 2.0f)
                {
                    mCharRun();
                    mModePursuit();
                    clGameData.pHunter.pIsHuntAttack = false;
                    pHuntCtrl.pMode = enHuntMode.Null;
                }
                
                mPursuit();
                mCastShadow();
			    mAlignWithGround(pDef.pCharacter.pSpeed.pRotateAngle, pDef.pCharacter.pSpeed.pRotateDistance);
               
                break;
		}
	}
    
    /// <summary>
    /// The order matters: direction is set first, then awareness may change state or jump, then the
    /// track animation and move are applied, and effects follow.
    /// </summary>
    protected void mRun()
    {
        mMoveDirection();
        mBehaviorAware();
        mTrackChanger();
        mMoveCharacter();
        mRunningEffects(enCharState.Run);
    }

	/// <summary>
	/// Like mRun, with distance keeping before awareness and track following before the track
	/// animation.
	/// </summary>
	protected void mPursuit()
	{	
        mMoveDirection();
        mKeepDistanceToTarget();
        mBehaviorAware();
		mTrackBehaviorPursuit();
        mTrackChanger();
        mMoveCharacter();
        mRunningEffects(enCharState.Run);
	}

    protected void mAttack()
    {
        mMoveDirection();
        mKeepDistanceToTarget();
        mBehaviorAttack();
        mTrackBehaviorAttack();
        mTrackChanger();
        mMoveCharacter();
        // Null lets dust and footsteps play whatever the attack phase's state is.
        mRunningEffects(enCharState.Null);
    }
    
    /// <summary>
    /// SlowDown eases speed and run-animation speed toward zero and goes idle once speed drops
    /// below 1. Idle waits for mModeContinue. Continue moves the hunter 7 units behind the camera's
    /// left edge and resumes pursuit.
    /// </summary>
    protected void mStop()
    {
        switch (pStopCtrl.pMode)
        {
            case enStopMode.SlowDown:
            
                mMoveDirection();
                mBehaviorAware();
            
                if (pCharState == enCharState.Run)
                {
                    string _animName = "Run";
                    if (pCharacter.pAnimation.IsPlaying("RunBite_")) { _animName = "RunBite_"; }

                    // A fresh zero velocity each frame makes every SmoothDamp call start from
                    // rest, using Time.deltaTime internally.
                    float _velocity = 0.0f;
                    pMove.pSpeed = Mathf.SmoothDamp(pMove.pSpeed, 0.0f, ref _velocity, cAPPROACH_SMOOTH_TIME);
                    
                    float _AnimationVelocity = 0.0f;
                    pCharacter.pAnimation[_animName].speed = Mathf.SmoothDamp(pCharacter.pAnimation[_animName].speed, 0.0f, ref _AnimationVelocity, cAPPROACH_SMOOTH_TIME);
                    if (pMove.pSpeed < 1.0f) 
                    { 
                        pMove.pSpeed = 0.0f;
                        pCharacter.pAnimation[_animName].speed = 0.0f;
                        pStopCtrl.pMode = enStopMode.Idle;
                        mCharIdle();
                    }
                }
                
                mMoveCharacter();
                mRunningEffects(enCharState.Run);
                break;
                
            case enStopMode.Idle:
                break;
                
            case enStopMode.Continue:

                // For example, a camera at x 50 with view width 20 puts the hunter at x 33.
                float _posX = clGameRefs.pCamera.pTransform.position.x - (clGameRefs.pCamera.pScript.pViewSize.pCurrent.pWidth / 2.0f) - 7.0f;
                pTransform.position = new Vector3(_posX, pTransform.position.y, pTransform.position.z);
                
                // Both run variants are reset because the slow-down may have left either one at
                // speed 0.
                pCharacter.pAnimation["Run"].speed = 1.0f;
                pCharacter.pAnimation["RunBite_"].speed = 1.0f;
                mCharRun();
                mModePursuit();
                break;
        }	
    }
    
    /// <summary>
    /// The gap is measured before moving. Within 4 units the hunter eases to a stop and starts the
    /// victory loop.
    /// </summary>
    protected void mApproach()
    {
        float _distance = clGameData.pRunner.pPosition.x - pTransform.position.x;
        mMoveDirection();
        mBehaviorAware();
        mMoveCharacter();

        if (pCharState == enCharState.Run)
        {
            if (_distance < 4.0f)
            {
                string _animName = "Run";
                if (pCharacter.pAnimation.IsPlaying("RunBite_")) { _animName = "RunBite_"; }
                
                float _velocity = 0.0f;
                pMove.pSpeed = Mathf.SmoothDamp(pMove.pSpeed, 0.0f, ref _velocity, cAPPROACH_SMOOTH_TIME);
            
                float _AnimationVelocity = 0.0f;
                pCharacter.pAnimation[_animName].speed = Mathf.SmoothDamp(pCharacter.pAnimation[_animName].speed, 0.0f, ref _AnimationVelocity, cAPPROACH_SMOOTH_TIME);
                if (pMove.pSpeed < 1.0f) 
                { 
                    pMove.pSpeed = 0.0f;
                    pCharacter.pAnimation[_animName].speed = 0.0f;
                    // Victory always starts at sequence 0, entry 0.
                    pVictory = new stVictory(0, 0, 0.0f, 0.0f);
                    pCharacter.pAnimation.CrossFade(cVICTORY_ANIM_LIST[pVictory.pSeqIndex][pVictory.pAnimIndex], 0.2f);
                    pPrgCtrl = enPrgCtrl.Victory;
                }
            }
            else if (_distance == clGameData.pRunner.pPosition.x - pTransform.position.x)
            {
                // Reached when the gap measured after moving equals the gap measured before. The
                // hunter then stops at once without easing.
                pMove.pSpeed = 0.0f;
                pVictory = new stVictory(0, 0, 0.0f, 0.0f);
                pCharacter.pAnimation.CrossFade(cVICTORY_ANIM_LIST[pVictory.pSeqIndex][pVictory.pAnimIndex], 0.2f);
                pPrgCtrl = enPrgCtrl.Victory;
            }
        }
        
        mRunningEffects(enCharState.Run);
    }
    
    /// <summary>
    /// Every second, queues the next entry of the current sequence. In sequence 0 that means two
    /// VictoryB_ and then thirteen VictoryA before wrapping.
    /// </summary>
    protected void mVictory()
    {
        pVictory.pTime = pVictory.pTime + pDeltaTime;
        
        if (pVictory.pTime > cVICTORY_ANIM_TIME_LIMIT)
        {
            pVictory.pTime = 0.0f;
            pVictory.pAnimIndex = (pVictory.pAnimIndex + 1 < cVICTORY_ANIM_LIST[pVictory.pSeqIndex].Length ? pVictory.pAnimIndex + 1 : 0);
            pCharacter.pAnimation.CrossFadeQueued(cVICTORY_ANIM_LIST[pVictory.pSeqIndex][pVictory.pAnimIndex], 0.2f);
        }
    }
    
    /// <summary>
    /// Prepare starts the Dead animation with a forward slide at speed 9. Execute waits until Dead
    /// is seen playing, then reports event 1. It eases to a stop after 2 s, fires the death effect
    /// and event 2 once after 2.2 s, and ends when the animation stops or its length has passed.
    /// Destroy waits 1 s, reports event 3, and clears the mode.
    /// </summary>
    private void mDyingByRunner()
    {
        switch (pDeathCtrl.pCtrl)
        {
            case enDeathCtrl.Prepare:
                
                mCharDead();
                pDeathCtrl.pTime = 0.0f;
                pDeathCtrl.pAnimDeadPlaying = false;
                pDeathCtrl.pAnimDeadLength = pCharacter.pAnimation["Dead"].length;
                pDeathCtrl.pGate = true;
                pDeathCtrl.pCtrl = enDeathCtrl.Execute;
                pMove.pSpeed = 9.0f;
                
                clGameData.pHunter.pDefeated = true;
				
                break;
            
            case enDeathCtrl.Execute:

                // Event 1 is sent only once because pAnimDeadPlaying is then set.
                if (!pDeathCtrl.pAnimDeadPlaying && pCharacter.pAnimation.IsPlaying("Dead"))
                {
                    clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HUNTER_DEFEATED);
                    clGameRefs.pGameManager.mEventHunterDead(1);
                    pDeathCtrl.pAnimDeadPlaying = true;
                }
                
                if (pDeathCtrl.pAnimDeadPlaying)
                {
                    pDeathCtrl.pTime = pDeathCtrl.pTime + pDeltaTime;
                    
                    if (pCharacter.pAnimation["Dead"].time > 2.0f)
                    {
                        float _velocity = 0.0f;
                        pMove.pSpeed = Mathf.SmoothDamp(pMove.pSpeed, 0.0f, ref _velocity, cAPPROACH_SMOOTH_TIME);
                    }
                    
                    // pGate keeps the effect and event 2 from repeating on later frames.
                    if (pCharacter.pAnimation["Dead"].time > 2.2f  && pDeathCtrl.pGate)
                    {
                        mFireParticle("HunterDies", cPARTICLE_OFFSET_HUNTER_DIES, true, false);
                        clGameRefs.pGameManager.mEventHunterDead(2);
                        pDeathCtrl.pGate = false;
                    }
                    
                    // The elapsed-time check ends the sequence even if the animation keeps
                    // reporting as playing.
                    if (!pCharacter.pAnimation.IsPlaying("Dead") || pDeathCtrl.pTime > pDeathCtrl.pAnimDeadLength)
                    {
                        mKillAllParticles(false);
                        pMove.pSpeed = 0.0f;
                        pDeathCtrl.pTime = 0.0f;
                        pDeathCtrl.pCtrl = enDeathCtrl.Destroy;
                    }
                }
                
                break;
            
            case enDeathCtrl.Destroy:
                
                pDeathCtrl.pTime = pDeathCtrl.pTime + pDeltaTime;
                
                if (pDeathCtrl.pTime > 1.0f)
                {
                    clGameRefs.pGameManager.mEventHunterDead(3);
                    pPrgCtrl = enPrgCtrl.Null;
                }
                break;
        }
    }
    
    /// <summary>
    /// A fall skips the animation and goes straight to the final event.
    /// </summary>
    private void mDyingByFall()
    {
        clGameRefs.pGameManager.mEventHunterDead(3);
        pPrgCtrl = enPrgCtrl.Null;
    }
    
    /// <summary>
    /// Ground raycasting keeps running so the ground data used by the effects stays current while
    /// dying.
    /// </summary>
    protected void mDying()
    {
        mMoveDirection();
        mRaycastGround(pDef.pRaycast.pGround.pOffset, pDef.pRaycast.pGround.pDistance, false);
        
        switch (pDeathCtrl.pReason)
        {
            case enDeathReason.Runner:

                mDyingByRunner();
                break;
                
            case enDeathReason.Fall:

                mDyingByFall();
                break;
        }
        
        mRunningEffects(enCharState.Null);
    }
    
    /// <summary>
    /// Casts a 5-unit ray down from half a unit ahead of and above the root to place and scale the
    /// shadow. The shadow shrinks when airborne or when no ground is found, and keeps its scale in
    /// Idle mode.
    /// </summary>
    protected void mCastShadow()
    {
        Vector3 _scale = pShadow.pTransform.localScale;
        float _offset = 0.0f;
        
        pShadowCtrl.pTime = pShadowCtrl.pTime + pDeltaTime;
        Ray _ray = new Ray(new Vector3(pTransform.position.x + 0.5f, pTransform.position.y + 0.5f, pTransform.position.z), -Vector3.up);
        RaycastHit _hit = new RaycastHit();
        
        if (Physics.Raycast(_ray, out _hit, 5.0f, pLayerMask.pGround))
        {
            if (pPrgCtrl != enPrgCtrl.Idle)
            {
                if (pCharCtrl.isGrounded)
                {
                    // Only close ground while grounded restores the default scale and applies the
                    // small PingPong offset. Farther ground leaves the offset at 0.
                    if (_hit.distance < 1.0f)
                    {
                        _scale = Vector3.Lerp(_scale, pDef.pShadow.pDefaultScale, cSOUND_HUNTER_FOOTSTEPS_FREQUENCY);
                        _offset = Mathf.PingPong(pShadowCtrl.pTime * 0.5f, -0.1f);
                    }
                }
                else
                {
                    _scale = Vector3.Lerp(_scale, Vector3.zero, 0.02f);
                }
            }
            
            // The shadow drops below the character by however far the ground is beyond the
            // platform distance. Closer ground keeps it at the character's own height.
            float distance = _hit.distance - pDef.pShadow.pPlatformDistance;
            if (distance >= 0.0f)
            {
                pShadow.pTransform.localPosition = new Vector3(_offset, -distance + pCharacter.pTransform.localPosition.y, 0.0f);
            }
            else
            {
                pShadow.pTransform.localPosition = new Vector3(_offset, pCharacter.pTransform.localPosition.y, 0.0f);
            }
            
        }
        else if (pPrgCtrl != enPrgCtrl.Idle)
        {
            // With no ground in range the shadow shrinks faster than during a jump (factor 0.3
            // against 0.02).
            _scale = Vector3.Lerp(_scale, Vector3.zero, 0.3f);
        }
        
        pShadow.pTransform.localScale = _scale;
    }
    
    /// <summary>
    /// Applies the current step: it looks up its chase distance, publishes the step and an is-close
    /// flag for other code, and refreshes the bite animation.
    /// </summary>
    private void mPursuitStep()
    {
        pDistanceTarget = pDef.pDistance.pPursuit[pStepNum];
        clGameData.pHunter.pStepNum = pStepNum;
        clGameData.pHunter.pIsCloseToRunner = (pStepNum > 0 ? true : false);
        
        mTrySetCharAnimRunOrRunBite();
    }
    
    /// <summary>
    /// Attack uses step 0 for the shared flags but a distance of its own from pDef.
    /// </summary>
    public void mAttackStep()
    {
        pStepNum = cSTEP_DISTANCE_PURSUIT_FARTHER;
        pDistanceTarget = pDef.pDistance.pAttack;
        clGameData.pHunter.pStepNum = pStepNum;
        clGameData.pHunter.pIsCloseToRunner = (pStepNum > 0 ? true : false);
    }
    
    /// <summary>
    /// Moves one step closer, stopping at step 2.
    /// </summary>
    public void mPursuitStepCloser()
    {
        if (pStepNum < cSTEP_DISTANCE_PURSUIT_CLOSER)
        {
            pStepNum = pStepNum + 1;
            mPursuitStep();
        }
    }
    
    /// <summary>
    /// Moves one step back, stopping at step 0.
    /// </summary>
    public void mPursuitStepFarther()
    {
        if (pStepNum > cSTEP_DISTANCE_PURSUIT_FARTHER)
        {
            pStepNum = pStepNum - 1;
            mPursuitStep();
        }
    }
    
    private void mPursuitStepImmediatelyFarther()
    {
        pStepNum = cSTEP_DISTANCE_PURSUIT_FARTHER;
        mPursuitStep();
    }
    
    private void mPursuitStepImmediatelyCloser()
    {
        pStepNum = cSTEP_DISTANCE_PURSUIT_CLOSER;
        mPursuitStep();
    }
    
    /// <summary>
    /// True for any runner no more than 4 units ahead, including a runner behind the hunter.
    /// </summary>
    public bool mIsInPursuitDistance()
    {
        float _distance = clGameData.pRunner.pPosition.x - pTransform.position.x;
        return (_distance <= 4.0f ? true : false);
    }
    
    public bool mIsInGrabDistance()
    {
        return (pStepNum == cSTEP_DISTANCE_PURSUIT_CLOSER ? true : false);
    }
    
    public bool mCanGrabRunner()
    {
        return true;
    }
    
    /// <summary>
    /// Plays the fight effect and bite sound, then drops the hunter straight back to the farthest
    /// step.
    /// </summary>
    public void mFight()
    {
        mFireParticle("HunterFight", cPARTICLE_OFFSET_HUNTER_FIGHT, true, false);
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HUNTER_RUN_BITE);
        mPursuitStepImmediatelyFarther();
    }
    
    /// <summary>
    /// Spawns the eat effect at the character's world position plus the def offset, then moves into
    /// approach, which ends in the victory loop.
    /// </summary>
    public void mEatRunner()
    {
        GameObject _go = null;
        string _resource = "Effects/Effect_A";
        _go = Instantiate(Resources.Load(_resource)) as GameObject;
        _go.transform.position = pTransform.TransformPoint(pCharacter.pTransform.localPosition);
        _go.transform.position += pDef.pVictory.pEffectEatOffset;
        
        mModeApproach();
    }
    
    /// <summary>
    /// Event 7 sends the hunter to the farthest step. Event 8 starts the red flash and jumps to the
    /// closest step. Every event plays EatItem and queues Run, which becomes RunBite_ at the
    /// closest step on the runner's track.
    /// </summary>
    public void mEatItem(int aEvent)
    {
        switch (aEvent)
        {
            case 7:
                mPursuitStepImmediatelyFarther();
                break;
           
            case 8:
                
                mSetRage();
                mPursuitStepImmediatelyCloser();
                break;
        }
        
        mSetCharAnim("EatItem", "Run", true);
    }
    
    /// <summary>
    /// Disables all colliders and marks the target off, so attack phases roll 0 and skip firing.
    /// </summary>
    public void mAttackTargetOff()
    {
		mSetColliders(false, false, false);
        pAttackCtrl.pTargetOff = true;
    }
    
    /// <summary>
    /// Same death start as an energy-emptying hit, without the hit effects or the hit event.
    /// </summary>
    public void mSubitDeath()
    {
        pEnergy = 0;
        clGameData.pHunter.pEnergy = 0;
        
		mSetColliders(false, false, false);
        pDeathCtrl.pReason = enDeathReason.Runner;
        pDeathCtrl.pCtrl = enDeathCtrl.Prepare;
        pPrgCtrl = enPrgCtrl.Dying;
    }
	
    /// <summary>
    /// Each mode setter resets the pursuit step and sets colliders. Pursuit enables only the mouth,
    /// attack enables all three, and the other modes enable none.
    /// </summary>
    public void mModeIdle()
	{
        mCharIdle();
        mPursuitStepImmediatelyFarther();
		mSetColliders(false, false, false);
        clGameData.pHunter.pIsInPursuit = false;
		pIdleCtrl.pMode = enIdleMode.Idle;
        pPrgCtrl = enPrgCtrl.Idle;
	}
	
	public void mModeHunt()
	{
        mCharHunt();
        mPursuitStepImmediatelyFarther();
		mSetColliders(false, false, false);
        clGameData.pHunter.pIsInPursuit = false;
		pHuntCtrl.pMode = enHuntMode.Hunt;
        pPrgCtrl = enPrgCtrl.Hunt;
	}
    
    public void mModeRun()
    {
        // Run, Pursuit and Approach are ignored while dying, so a death in progress is never cut
        // short by these setters.
        if (pPrgCtrl == enPrgCtrl.Dying) { return; }
        mPursuitStepImmediatelyFarther();
		mSetColliders(false, false, false);
        pMove.pSpeed = 8.0f;
        clGameData.pHunter.pIsInPursuit = false;
        pPrgCtrl = enPrgCtrl.Run;
    }
    
    public void mModePursuit()
    {
        if (pPrgCtrl == enPrgCtrl.Dying) { return; }
        mPursuitStepImmediatelyFarther();
		mSetColliders(false, true, false);
        clGameData.pHunter.pIsInPursuit = true;
        pMove.pSpeed = 8.0f;
        pPrgCtrl = enPrgCtrl.Pursuit;
    }
    
    public void mModeAttack()
    {
        mAttackStep();
        mSetAttackDefault();
        mSetAttackModeGrowl();
		mSetColliders(true, true, true);
        clGameData.pHunter.pIsInPursuit = false;
        pMove.pSpeed = 9.0f;
        pPrgCtrl = enPrgCtrl.Attack;
    }
	
	public void mModeApproach()
	{
        if (pPrgCtrl == enPrgCtrl.Dying) { return; }
		
		// Coming out of attack, the run animation is restored and the attack speed of 9 is kept.
		if (pPrgCtrl == enPrgCtrl.Attack)
		{
			mCharRun();
			pMove.pSpeed = 9.0f;
		}
		else
		{
			pMove.pSpeed = 8.0f;
		}
		
		mSetColliders(false, false, false);
        clGameData.pHunter.pIsInPursuit = false;
		pPrgCtrl = enPrgCtrl.Approach;
	}
	
    public void mModeStop()
    {
		mSetColliders(false, false, false);
        clGameData.pHunter.pIsInPursuit = false;
        pStopCtrl.pMode = enStopMode.SlowDown;
        pPrgCtrl = enPrgCtrl.Stop;
    }
	
    /// <summary>
    /// Only resumes if the hunter is currently stopped.
    /// </summary>
    public void mModeContinue()
    {
        if (pPrgCtrl == enPrgCtrl.Stop)
        {
            pStopCtrl.pMode = enStopMode.Continue;
        }
    }
    
    protected void mModeRevive()
    {
        mCharRun();
        mPursuitStepImmediatelyFarther();
		mSetColliders(false, false, false);
        pReviveCtrl.pMode = enReviveMode.Start;
        pPrgCtrl = enPrgCtrl.Revive;
    }
	
	
    /// <summary>
    /// Each mChar* method sets state and gravity mode, picks an animation, and clears the vertical
    /// direction unless it is a jump.
    /// </summary>
    public void mCharIdle()
    {
        mSetCharState(enCharState.Idle, enGravityMode.Normal);
        mSetCharAnim("Idle", string.Empty, true);
		pMove.pDirection.y = 0.0f;
    }
	
    public void mCharHunt()
    {
        mSetCharState(enCharState.Hunt, enGravityMode.Normal);
        mSetCharAnim("Hunt", string.Empty, true);
		pMove.pDirection.y = 0.0f;
    }
    
    /// <summary>
    /// Growl: the state stays Run with forced gravity, but the Expose animation plays with the
    /// growl sound.
    /// </summary>
    public void mCharAttack()
    {
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HUNTER_GROWL);
		
        mSetCharState(enCharState.Run, enGravityMode.Forced);
        mSetCharAnim("Expose", string.Empty, true);
		pMove.pDirection.y = 0.0f;
    }
    
    public void mCharRun()
    {
        mSetCharState(enCharState.Run, enGravityMode.Forced);
        mSetCharAnim("Run", string.Empty, true);
		pMove.pDirection.y = 0.0f;
    }
    
    /// <summary>
    /// A fall keeps any horizontal direction, and the safety net is prepared for this airborne
    /// phase.
    /// </summary>
    protected void mCharFall()
    {
        mSetCharState(enCharState.Jump, enGravityMode.Normal);
        mSetCharAnim("JumpIdle", string.Empty, true);
        mPrepareJumpSafeNet();
		pMove.pDirection.y = 0.0f;
    }
    
    /// <summary>
    /// Arms the landing puff and prepares the safety net. Horizontal direction is set to the
    /// current speed, and vertical direction to the def's jump speed.
    /// </summary>
    public void mCharJump()
    {
        mPlaySoundJump();
        pParticleCtrl.pLands.pCanFire = true;
        mSetCharState(enCharState.Jump, enGravityMode.Normal);
        mSetCharAnim("Jump", "JumpIdle", true);
		mPrepareJumpSafeNet();
        pMove.pDirection.x = pMove.pSpeed; 
        pMove.pDirection.y = pDef.pCharacter.pSpeed.pJump;
    }
    
    /// <summary>
    /// Same as mCharJump but launches with pJumpBoost. It is used when the ground ahead runs out.
    /// </summary>
    public void mCharJumpBoost()
    {
        mPlaySoundJump();
        pParticleCtrl.pLands.pCanFire = true;
        mSetCharState(enCharState.Jump, enGravityMode.Normal);
        mSetCharAnim("Jump", "JumpIdle", true);
		mPrepareJumpSafeNet();
        pMove.pDirection.x = pMove.pSpeed;
        pMove.pDirection.y = pDef.pCharacter.pSpeed.pJumpBoost;
    }
    
    private void mCharDefense()
    {
        mSetCharState(enCharState.Defense, enGravityMode.Forced);
        mSetCharAnim("Defense", string.Empty, true);
        
		pMove.pDirection.y = 0.0f;
    }
    
    private void mCharExpose()
    {
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HUNTER_EXPOSE);
        mSetCharState(enCharState.Expose, enGravityMode.Forced);
        mSetCharAnim("Expose", string.Empty, true);
        
		pMove.pDirection.y = 0.0f;
    }
    
    private void mCharOffense()
    {
        mSetCharState(enCharState.Offense, enGravityMode.Forced);
        mSetCharAnim("Offense", string.Empty, true);
        
		pMove.pDirection.y = 0.0f;
    }
    
    /// <summary>
    /// Dead uses forced gravity so the body stays grounded during the slide in mDyingByRunner.
    /// </summary>
    private void mCharDead()
    {
        mSetCharState(enCharState.Dead, enGravityMode.Forced);
        mSetCharAnim("Dead", string.Empty, true);
        
		pMove.pDirection.y = 0.0f;
    }

}
