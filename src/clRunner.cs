/*
 * Controls a runner character that moves forward along two depth tracks. It handles input-driven
 * jumps, slides and track changes, and scripted sequences: the sleeping start, a revive, dodging a
 * hunter, and boarding and leaving a vehicle. It also handles driving and several timed death
 * animations. Per-frame mode methods such as mRunning, mDriving, mAutoControl and mDying read
 * input and ground raycasts, advance their own small state enums, move the character through
 * inherited helpers, and publish position, grounding and action into clGameData. When a sequence
 * finishes, the running step sets pPrgCtrl to name the next mode. The mChar* methods pair each
 * state change (collider shape, gravity mode, shared action flag) with an animation, sound or
 * particle, so states should be entered through them rather than by assigning pCharState directly.
 */
using UnityEngine;
using System;

//*-----------------------------------------------------------------------------------
//* Generic character controls
//*-----------------------------------------------------------------------------------
public class clRunner : clCharacter
{
    //-------------------------------------------------------------------------------
    // My constants
    //-------------------------------------------------------------------------------
    protected const float cTRACK_BOTTOM_ZORDER							= 0.0f;
    /// <summary>
    /// Z of the top track. cTRACK_ZORDER is indexed by track number (0 bottom, 1 top), and
    /// mMoveToAnotherTrack snaps the root transform to that z when a track change completes.
    /// </summary>
    protected const float cTRACK_TOP_ZORDER								= 4.0f;
    protected readonly float[] cTRACK_ZORDER							= new float[] { cTRACK_BOTTOM_ZORDER, cTRACK_TOP_ZORDER };
    /// <summary>
    /// Z planes of the track colliders, 20 units behind each track. The side check, the vehicle
    /// search and the vehicle distance check start their rays at these depths, so they only see
    /// colliders placed at those planes.
    /// </summary>
    private readonly float[] cTRACK_COLLIDERS_ZORDER					= new float[] { cTRACK_BOTTOM_ZORDER + 20.0f, cTRACK_TOP_ZORDER + 20.0f };
    
    protected const float cTIME_DURATION_SLIDE							= 1.6f;			// This is a property of the animation
    /// <summary>
    /// Seconds a panic lasts before mChangeStateFromIdleToRun returns the runner to Run. The throw
    /// duration below works the same way.
    /// </summary>
    protected const float cTIME_DURATION_PANIC							= 1.0f;
    protected const float cTIME_DURATION_THROW							= 0.5f;
    /// <summary>
    /// Serves two purposes. mCheckRunningHasStopped uses it as the seconds of no forward progress
    /// that trigger a collision death. mCastShadow uses the same 0.1 value as the drop of the
    /// shadow below the character.
    /// </summary>
    protected const float cTIME_DURATION_STOP							= 0.1f;
    
    /// <summary>
    /// In the vehicle CheckDistance stage, the runner jumps once the vehicle collider ahead on its
    /// track is closer than this many units.
    /// </summary>
    private const float cDISTANCE_TO_JUMP_TO_VEHICLE					= 3.0f;
    
    /// <summary>
    /// mAbilityGlide compares pID with these two IDs. On the first thrust, the first fires a burst,
    /// starts the jetpack sound and the glide animation. The second fires only its own particle.
    /// </summary>
    private const int cRUNNER_ID_JETPACK								= 1;
    private const int cRUNNER_ID_GLIDER									= 8;
    
    /// <summary>
    /// Offsets handed to mFireParticle or applied to pooled particles. The dust offset is added in
    /// world space after the character position is transformed, so it is not rotated with the
    /// runner. The hoverboard offset is used as a local position.
    /// </summary>
    private readonly Vector3 cPARTICLE_OFFSET_RUNNER_LAND				= new Vector3(0.8f, -0.1f, 0.0f);
    private readonly Vector3 cPARTICLE_OFFSET_RUNNER_SLIDE				= new Vector3(0.4f, 0.1f, 0.4f);
    private readonly Vector3 cPARTICLE_OFFSET_RUNNER_BURN				= new Vector3(0.0f, 0.5f,-0.2f);
    private readonly Vector3 cPARTICLE_OFFSET_RUNNER_DUST				= new Vector3(0.6f, 0.0f,-0.2f);
    private readonly Vector3 cPARTICLE_OFFSET_RUNNER_GRASS				= new Vector3(1.7f, 0.0f, 0.0f);
    private readonly Vector3 cPARTICLE_OFFSET_RUNNER_MATRIX				= new Vector3(0.1f, 1.0f,-0.2f);
    private readonly Vector3 cPARTICLE_OFFSET_RUNNER_JETPACK			= new Vector3(0.0f, 0.0f, 0.0f);
    private readonly Vector3 cPARTICLE_OFFSET_RUNNER_HOVERBOARD			= new Vector3(0.0f, 0.0f, 0.0f);
    private readonly Vector3 cPARTICLE_OFFSET_RUNNER_IMMUNITY_FIRE		= new Vector3(0.0f, 0.0f, 0.0f);
    
    /// <summary>
    /// The dust pool size is passed to mCacheParticlesDust. At most one pooled dust system is
    /// restarted per 0.15 second interval, so ten systems cover about 1.5 seconds of overlapping
    /// puffs.
    /// </summary>
    private const int cPARTICLE_RUNNER_DUST_COUNT						= 10;
    private const float cPARTICLE_RUNNER_DUST_FREQUENCY					= 0.15f;
    
    /// <summary>
    /// Indexed by pID, so it needs an entry for every runner ID. Voice sounds play at pitch 1.0
    /// plus the entry; for example, an entry of -0.2 plays at 0.8 and an entry of 0.35 plays at
    /// 1.35.
    /// </summary>
    public static float[] cCHARACTER_PITCH_TABLE						= new float[] { 0.0f, -0.2f, -0.05f, 0.1f, -0.05f, -0.15f, 0.35f, -0.2f, 0.0f, 0.0f, 0.5f, -0.13f, 1.0f };
    
    /// <summary>
    /// While grounded, one footstep plays every 0.28 seconds. Its value in the 36-entry sequence
    /// picks one of six step sounds. The index then advances and wraps to the start, so the pattern
    /// repeats every 36 steps.
    /// </summary>
    private const float cSOUND_RUNNER_FOOTSTEPS_FREQUENCY				= 0.28f;
    private readonly int[] cSOUND_RUNNER_FOOTSTEPS_SEQUENCER_BOX		= new int[] {1, 2, 3, 4, 5, 6, 1, 2, 4, 3, 5, 6, 1, 2, 3, 4, 6, 5, 1, 3, 2, 4, 5, 6, 1, 2, 3, 5, 4, 6, 1, 2, 3, 4, 6, 5};
    
    //-------------------------------------------------------------------------------
    // My enums
    //-------------------------------------------------------------------------------
    protected enum enActionState
    {
        /// <summary>
        /// Null means the runner is not accepting running input; for example, it is cleared while
        /// jumping into a vehicle. Run enables the running checks. Attack and Hunter make
        /// mCheckRequestToAutoControl start the vehicle or hunter sequence.
        /// </summary>
        Null = 0,
        Run,
        Attack,
        Hunter,
        Throw
    }
    
    /// <summary>
    /// Selects which scripted routine mAutoControl runs while pPrgCtrl is AutoControl.
    /// </summary>
    protected enum enAutoCtrl
    {
        Null = 0,
        Sleep,
        Revive,
        Vehicle,
        Hunter
    }
    
    /// <summary>
    /// Sub-mode of the Vehicle auto control: Get runs mGetVehicle to board, Drop runs mDropVehicle
    /// to leave after the road ends.
    /// </summary>
    protected enum enAutoVehicleCtrl
    {
        Null = 0,
        Get,
        Drop
    }
    
    /// <summary>
    /// The runner's physical state. mSetCharState also derives the collider shape and the shared
    /// clGameData action from it, so it should be changed only through that method.
    /// </summary>
    protected enum enCharState
    {
        Null = 0,
        Idle,
        Sleep,
        Panic,
        Run,
        Jump,
        JumpBoost,
        Slide,
        Trip,
        Drive,
        Throw,
        Glide,
        Dead
    }
    
    /// <summary>
    /// Death sequence stage. Prepare does one-off measurements, Execute animates frame by frame,
    /// and Null marks the sequence as finished, after which pEnabled is cleared.
    /// </summary>
    protected enum enDeathCtrl
    {
        Null = 0,
        Prepare,
        Execute
    }
    
    /// <summary>
    /// Why the runner died. mDying uses it to choose the per-frame death routine, and only
    /// Collision, InVehicle and Crush have one there.
    /// </summary>
    protected enum enDeathReason
    {
        Null = 0,
        Collision,
        Hunter,
        Fall,
        InVehicle,
        Eaten,
        Crush
    }
    
    /// <summary>
    /// Stages of dodging a hunter: find which track to switch to, move there, wait for the hunt
    /// attack flag, then panic-run for 1.5 seconds.
    /// </summary>
    protected enum enHunterCtrl
    {
        Null = 0,
        FindOnTrack,
        ChangeTrack,
        CheckHunter,
        Panic
    }
    
    /// <summary>
    /// Top-level mode recorded by the runner. Each sequence ends by setting it to Running, Driving,
    /// Dying or AutoControl.
    /// </summary>
    protected enum enPrgCtrl
    {
        Null = 0,
        Idle,
        Running,
        Driving,
        Dying,
        AutoControl
    }
    
    /// <summary>
    /// Revive stages: Start waits for the hunt attack, End counts 1.5 seconds before handing back
    /// control.
    /// </summary>
    protected enum enReviveCtrl
    {
        Null = 0,
        Start,
        End
    }

    /// <summary>
    /// Sleeping-start stages: Sleep waits for the hunter to come close, PanicJump waits for the
    /// queued PanicRun animation, and PanicRun runs for 1.5 seconds before control is given.
    /// </summary>
    protected enum enSleepCtrl
    {
        Null = 0,
        Sleep,
        PanicJump,
        PanicRun
    }
    
    /// <summary>
    /// Vehicle stages shared by boarding (FindOnTrack, ChangeTrack, CheckDistance, Enter) and
    /// leaving (DisableControls, CheckDistance, Exit, AutoDestruct). CheckDistance means different
    /// tests in each.
    /// </summary>
    protected enum enVehicleCtrl
    {
        Null = 0,
        FindOnTrack,
        ChangeTrack,
        CheckDistance,
        Enter,
        DisableControls,
        Exit,
        AutoDestruct
    }
    
    //-------------------------------------------------------------------------------
    // My structs
    //-------------------------------------------------------------------------------
    protected struct stActions
    {
        /// <summary>
        /// Permission flags written together by mSetCanDo. mRunning reads pJump, pJumpBoost,
        /// pChangeTrack and pSlide. mDriveVehicleWithControl reads pChangeTrack.
        /// </summary>
        public bool pRun;
        public bool pJump;
        public bool pJumpBoost;
        public bool pChangeTrack;
        public bool pSlide;
        public bool pThrow;
        public bool pDrive;
    }
    
    protected struct stDeathCtrl
    {
        /// <summary>
        /// pTime accumulates seconds during Execute and drives the SmoothStep slowdown of the
        /// in-vehicle and crush deaths.
        /// </summary>
        public enDeathCtrl pCtrl;
        public enDeathReason pReason;
        public float pTime;
    }

    protected struct stEventCount
    {
        public int pSlide;
    }

    public struct stParticleCtrl
    {
        /// <summary>
        /// Per-effect switches. pEnabled gates the effect, pCanFire arms a one-shot effect
        /// (landing, grass), and pFired tracks whether the hoverboard trail is currently shown.
        /// </summary>
        public clCharacter.stParticle pLands;
        public clCharacter.stParticle pDust;
        public clCharacter.stParticle pGrass;
        public clCharacter.stParticle pHover;
    }
    
    protected struct stTimeCount
    {
        /// <summary>
        /// Seconds spent in each timed state. The mChar* entry method zeroes each counter, and
        /// mChangeStateFromIdleToRun advances it.
        /// </summary>
        public float pSlide;
        public float pTrip;
        public float pPanic;
        public float pThrow;
    }
    
    protected struct stHunterCtrl
    {
        /// <summary>
        /// pTime counts seconds in the Panic stage only.
        /// </summary>
        public enHunterCtrl pCtrl;
        public float pTime;
        
        /// <summary>
        /// Returns the hunter sequence to Null with a zero timer. It is called when the sequence
        /// hands control back, and the next request sets FindOnTrack explicitly.
        /// </summary>
        public void mReset()
        {
            pCtrl = enHunterCtrl.Null;
            pTime = 0;
        }
    }
    
    protected struct stReviveCtrl
    {
        public enReviveCtrl pCtrl;
        public float pTime;
        
        /// <summary>
        /// Clears the revive stage and timer once the runner is back in Running mode.
        /// </summary>
        public void mReset()
        {
            pCtrl = enReviveCtrl.Null;
            pTime = 0;
        }
    }
    
    protected struct stSleepCtrl
    {
        public enSleepCtrl pCtrl;
        public float pTime;
        
        /// <summary>
        /// Clears the sleep stage and timer when the panic run ends and control is given to the
        /// player.
        /// </summary>
        public void mReset()
        {
            pCtrl = enSleepCtrl.Null;
            pTime = 0;
        }
    }
    
    public struct stVehicleHolder
    {
        /// <summary>
        /// Root transform of the vehicle being boarded or driven. It is the grandparent of the
        /// collider found by the track raycast, and pScript is the clVehicle found on that root.
        /// </summary>
        public Transform pTransform;
        public clVehicle pScript;
    }
    
    //-----------------------------------------------------------------------
    // Variables
    //-----------------------------------------------------------------------
    protected clRunnerDefs.stRunnerDef pDef;
    
    /// <summary>
    /// Mode set by the step methods when a sequence ends. mCanBeGrabbed and mCanBeEaten accept the
    /// runner only while it is Running.
    /// </summary>
    protected enPrgCtrl pPrgCtrl;
    protected enCharState pCharState;
    /// <summary>
    /// Gates the running actions and auto-control requests. It is set back to Run whenever a
    /// scripted sequence returns control.
    /// </summary>
    protected enActionState pActionState;
    /// <summary>
    /// Current permissions; see mSetCanDo.
    /// </summary>
    protected stActions pCanDo;
    protected stSleepCtrl pSleepCtrl;
    protected stReviveCtrl pReviveCtrl;
    protected stHunterCtrl pHunterCtrl;
    protected stDeathCtrl pDeathCtrl;
    protected stParticleCtrl pParticleCtrl;
    protected stTimeCount pTimeCount;
    protected stEventCount pEventCount;
    
    /// <summary>
    /// Input source. Each action is tested with IsAction or IsTrackChange and then consumed, so a
    /// single press triggers one action only.
    /// </summary>
    protected clInputManagerBase pInput;
    protected stVehicleHolder pVehicle;
    /// <summary>
    /// Iterated as Renderer, so every element must be a Renderer or the foreach cast throws.
    /// </summary>
    protected Component[] pRenderers;
    
    /// <summary>
    /// Height of the runner above the ground, measured once in the collision-death Prepare stage.
    /// It then scales the downward speed during Execute.
    /// </summary>
    private float pDistanceFromGround;
    
    protected enAutoCtrl pAutoCtrl;
    protected enAutoVehicleCtrl pAutoVehicleCtrl;
    protected enVehicleCtrl pVehicleCtrl;
    /// <summary>
    /// The vehicle status seen on the previous driving frame. It lets mDriving switch to the bumpy
    /// animation only when that status is first entered.
    /// </summary>
    protected clVehicle.enStatus pVehicleStatus;
    
    /// <summary>
    /// Footstep timer and position in the step sequence. The timer is primed to the full interval
    /// whenever the runner is airborne or in another state.
    /// </summary>
    private float pFootStepTime;
    private int pFootStepIndex;
    
    //-----------------------------------------------------------------------
    // Set the character material
    //-----------------------------------------------------------------------
    protected void mSetCharacterMaterial()
    {
        // Loads the material named by the runner definition from Resources. If it is missing,
        // pMaterial becomes null and no renderer is changed, and mCreatePrebaf and
        // mCreateDeathStars then also skip recoloring.
        pMaterial = Resources.Load("Materials/" + pDef.pCharacter.pMaterialName, typeof(Material)) as Material;
        if(pMaterial != null)
        {
            foreach(Renderer aCmp in pRenderers)
            {
                aCmp.sharedMaterial = pMaterial;
            }
            // The shadow mesh is given the same shared material as the body renderers.
            pShadow.pMeshRender.sharedMaterial = pMaterial;
        }
    }
    
    //-----------------------------------------------------------------------
    // Caching / Particles
    //-----------------------------------------------------------------------
    protected void mCacheParticles()
    {
        // Pools are created once up front, so the dust and hover effects can be restarted or
        // toggled each frame without instantiating objects.
        mCacheParticlesDust("RunnerDust", cPARTICLE_RUNNER_DUST_COUNT);			// Spawn gameobject in runtime
        mCacheParticlesHover("HoverBoard");										// Spawn gameobject in runtime
    }
    
    //<summary>
    //Particles Setup
    //</summary>
    protected void mSetParticleCtrl()
    {
        // All four effects get the same setup. This runs when the sleeping start turns into a
        // panic jump; mDropVehicle re-runs a variant when the runner leaves a vehicle.
        pParticleCtrl.pLands.mSetUp(true, false, false);
        pParticleCtrl.pDust.mSetUp(true, false, false);
        pParticleCtrl.pGrass.mSetUp(true, false, false);
        pParticleCtrl.pHover.mSetUp(true, false, false);
    }
    
    //<summary>
    //Running effects (particles and sounds) per character
    //</summary>
    private void mRunningEffects(enCharState aCharState)
    {
        // The runner whose ID equals clRunnerDefs.cRUNNER_D gets the hover trail and hover sound
        // loop, and every other runner gets dust puffs and footsteps. Passing Null ignores the
        // state check and runs the effects regardless of state; passing Run applies them only
        // while running.
        switch(pID)
        {
            default 					:	mFireParticleDust(aCharState);			// Character - Runner normal
                                            mFootStepSound(aCharState);
                                            break;

            case clRunnerDefs.cRUNNER_D	:	mFireParticleHover(aCharState);			// Hover Board
                                            mHoverBoardSound(aCharState);			// Hoverboard - Sound Loop
                                            break;
        }
    }
    
    private void mHoverBoardSound(enCharState aCharState)
    {
        // The loop plays only while grounded with the AirSkate animation active, and every other
        // case stops it. The playing check keeps it from restarting each frame.
        if(aCharState == enCharState.Null || pCharState == aCharState)
        {
            if(pCharCtrl.isGrounded)
            {
                if(pCharacter.pAnimation.IsPlaying("AirSkate"))
                {
                    if(!clGameRefs.pSoundManager.mIsSoundPlaying(clGameDefs.cSOUND_HOVER_BOARD))
                    {
                        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HOVER_BOARD, true);
                    }
                }
                else
                {
                    clGameRefs.pSoundManager.mStopSound(clGameDefs.cSOUND_HOVER_BOARD);
                }
            }
            else
            {
                clGameRefs.pSoundManager.mStopSound(clGameDefs.cSOUND_HOVER_BOARD);
            }
        }
        else
        {
            clGameRefs.pSoundManager.mStopSound(clGameDefs.cSOUND_HOVER_BOARD);
        }
    }
    
    private void mFootStepSound(enCharState aCharState)
    {
        if(aCharState == enCharState.Null || pCharState == aCharState)
        {
            if(pCharCtrl.isGrounded)
            {
                // Accumulates frame time while grounded. At about 60 frames per second (0.0167 s
                // each), the 0.28 threshold is passed on the 17th frame (0.283).
                pFootStepTime += pDeltaTime;
                if(pFootStepTime > cSOUND_RUNNER_FOOTSTEPS_FREQUENCY)
                {
                    pFootStepTime = 0.0f;
                    // The sequence value selects one of the six step sounds; values outside 1 to 6
                    // would play nothing.
                    int lStep = cSOUND_RUNNER_FOOTSTEPS_SEQUENCER_BOX[pFootStepIndex];
                    switch(lStep)
                    {
                        case 1 	: clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_STEP1);
                                    break;

                        case 2	: clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_STEP2);
                                    break;
                                        
                        case 3 	: clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_STEP3);
                                    break;

                        case 4	: clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_STEP4);
                                    break;
                                            
                        case 5 	: clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_STEP5);
                                    break;

                        case 6	: clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_STEP6);
                                    break;
                    }
                    // Wraps the index back to 0 after the 36th entry.
                    pFootStepIndex = (pFootStepIndex + 1) < cSOUND_RUNNER_FOOTSTEPS_SEQUENCER_BOX.Length ? (pFootStepIndex + 1) : 0;
                }
            }
            else
            {
                // Priming the timer to the full interval means the first grounded frame afterwards
                // passes the threshold at once, so a step sounds as soon as the runner lands.
                pFootStepTime = cSOUND_RUNNER_FOOTSTEPS_FREQUENCY;
            }
        }
        else
        {
            pFootStepTime = cSOUND_RUNNER_FOOTSTEPS_FREQUENCY;
        }
    }
    
    //<summary>
    //Fire a particle (dust)
    //</summary>
    private void mFireParticleDust(enCharState aCharState)
    {
        // Unlike footsteps, this tests pCharState against Run directly, so for any non-Null
        // argument dust only appears while running.
        if(aCharState == enCharState.Null || pCharState == enCharState.Run)
        {
            // Dust needs both the controller's grounded flag and a ground hit closer than the
            // definition's ground distance, so no dust is shown over gaps the controller still
            // touches.
            if(pCharCtrl.isGrounded && pRayGround.pDistance < pDef.pRaycast.pTrack.pGroundDistance)
            {
                if(pParticleCtrl.pDust.pEnabled)
                {
                    pParDust.pTime += pDeltaTime;
                    if(pParDust.pTime > cPARTICLE_RUNNER_DUST_FREQUENCY)
                    {
                        pParDust.pTime = 0.0f;
                        // Scans the pool for the first stopped system, restarts it at the runner,
                        // and returns at once, so one puff is emitted per interval.
                        for(int lIdx = 0; lIdx < pParDust.pCount; lIdx++)
                        {
                            if(pParDust.pParticles[lIdx].pPSystem.isStopped)
                            {
                                // Converts the character child's local position to world space
                                // through the root transform before adding the world-space offset.
                                Vector3 vPosition = this.transform.TransformPoint(pCharacter.pTransform.localPosition);
                                vPosition += cPARTICLE_OFFSET_RUNNER_DUST;
                                
                                pParDust.pParticles[lIdx].pTransform.position = vPosition;
                                pParDust.pParticles[lIdx].pPSystem.Clear();
                                pParDust.pParticles[lIdx].pPSystem.Play();
                                return;
                            }
                        }
                        // Reached only when every pooled system is still playing. That interval is
                        // skipped, and the timer has already been reset.
                        Debug.Log("Need More Particles");
                    }
                }
            }
            else
            {
                // Priming the timer to the interval makes the next qualifying frame emit dust
                // immediately.
                pParDust.pTime = cPARTICLE_RUNNER_DUST_FREQUENCY;
            }
        }
        else
        {
            pParDust.pTime = cPARTICLE_RUNNER_DUST_FREQUENCY;
        }
    }

    //<summary>
    //Fire a particle ONLY on the landing
    //</summary>
    private void mFireParticleLands()
    {
        if(pParticleCtrl.pLands.pEnabled)
        {
            if(pCharCtrl.isGrounded)
            {
                // pCanFire is armed on every airborne frame and cleared by the first grounded
                // frame near the ground, so one landing burst fires per landing.
                if(pParticleCtrl.pLands.pCanFire && pRayGround.pDistance < pDef.pRaycast.pTrack.pGroundDistance)
                {
                    mFireParticle("RunnerLands", cPARTICLE_OFFSET_RUNNER_LAND, false, true);
                    pParticleCtrl.pLands.pCanFire = false;
                }
            }
            else
            {
                pParticleCtrl.pLands.pCanFire = true;
            }
        }
    }
    
    //<summary>
    //Fire a particle (grass) when changing track
    //</summary>
    private void mFireParticleGrass()
    {
        // pCanFire is armed by the code that starts a track change and cleared here.
        // mMoveToAnotherTrack calls this when the depth crosses 2.5, so one burst fires per
        // change.
        if(pParticleCtrl.pGrass.pEnabled && pParticleCtrl.pGrass.pCanFire)
        {
            // The runner with ID clRunnerDefs.cRUNNER_L also gets an extra lane-change effect at
            // the runner's origin.
            if(pID == clRunnerDefs.cRUNNER_L)
            {
                mFireParticle("SamuraiChangeLane", Vector3.zero, true, true);				// Samurai Lane Change
            }
            mFireParticle("RunnerGrass", cPARTICLE_OFFSET_RUNNER_GRASS, false, true);
            pParticleCtrl.pGrass.pCanFire = false;
        }
    }
    
    //<summary>
    //Fire a particle (hover)
    //</summary>
    private void mFireParticleHover(enCharState aCharState)
    {
        // The trail is a single pooled object. It is enabled once (tracked by pFired) while
        // grounded in the AirSkate animation, and any other frame hides it through
        // mKillParticleRun.
        if(aCharState == enCharState.Null || pCharState == enCharState.Run)
        {
            if(pCharCtrl.isGrounded && pRayGround.pDistance < pDef.pRaycast.pTrack.pGroundDistance)
            {
                if(pParticleCtrl.pHover.pEnabled)
                {
                    if(pCharacter.pAnimation.IsPlaying("AirSkate"))			// Show Hoverboard trail
                    {
                        if(!pParticleCtrl.pHover.pFired)
                        {
                            // Resets the trail's local position and rotation before showing it, so
                            // it lines up with the runner each time.
                            pParHover.pParticle.pTransform.localPosition = cPARTICLE_OFFSET_RUNNER_HOVERBOARD;
                            pParHover.pParticle.pTransform.localRotation = Quaternion.identity;
                            pParHover.pParticle.pTransform.gameObject.SetActive(true);
                            pParticleCtrl.pHover.pFired = true;
                        }
                    }
                    else
                    {
                        mKillParticleRun();										// Hide Hoverboard trail
                    }
                }
            }
            else
            {
                mKillParticleRun();
            }
        }
        else
        {
            mKillParticleRun();
        }
    }

    //<summary>
    // Fire Matrix Trail
    // Inherited classes can call it but must assigned to this method if some events already assigned to parent class (Try to avoid this case before assigned it)
    //</summary>
    protected void mFireParticleMatrix()
    {
        mFireParticle("RunnerMatrix", cPARTICLE_OFFSET_RUNNER_MATRIX, true, false);
    }

    //<summary>
    //Fire "Fire Shield" for immunity ability
    //</summary>
    protected void mFireParticleImmunityFire()
    {
        mFireParticle("FireFighter", cPARTICLE_OFFSET_RUNNER_IMMUNITY_FIRE, true, false);
    }
    
    //<summary>
    //Fire new particles when a magic spell is cast
    //</summary>
    public void mFireParticleRevive()
    {
        mFireParticle("ReviveSprinkle", Vector3.zero, true, false);	// Magic Totem
    }
    
    //<summary>
    //Fire a trail when certain character changes track
    //</summary>
    public void mFireParticleDJ()
    {
        // Only the runner whose ID equals clRunnerDefs.cRUNNER_H has this trail; for other IDs the
        // call does nothing.
        if(pID == clRunnerDefs.cRUNNER_H)
        {
            mFireParticle("DiscoJayTrail", Vector3.zero, true, true);			// Character 7 - Disco Jay
        }
    }

    //<summary>
    //Kill a trail when certain character changes track
    //</summary>
    public void mKillParticleDJ()
    {
        // Lets the trail finish through mKillParticle's non-immediate path instead of removing it
        // at once.
        if(pID == clRunnerDefs.cRUNNER_H)
        {
            mKillParticle("DiscoJayTrail", false);								// Character 7 - Disco Jay
        }
    }
    
    //<summary>
    //Kill a particle
    //</summary>
    private void mKillParticle(string aParticle, bool aImmediately)
    {
        // Matches children of pParticles by exact ordinal name, so every child with that name is
        // killed, not only the first.
        foreach(Transform lParticle in pParticles)
        {
            if(string.CompareOrdinal(lParticle.name, aParticle) == 0)
            {
                if(aImmediately)
                {
                    // Immediate mode removes the effect object outright (destroyed at the end of
                    // the frame), without letting it fade.
                    Destroy(lParticle.gameObject);
                }
                else
                {
                    if(string.CompareOrdinal(aParticle, "RunnerSlide") == 0)
                    {
                        // The slide effect is reparented under the playfield's item folder before
                        // it winds down, so it no longer follows the runner while it fades.
                        lParticle.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(clGameElementDefs.cGAME_ELEMENT_ITEM);
                    }
                    // Effects carrying clAutoDestructParticleSystem are asked to end their loop
                    // via KillLoop. Effects without that component are destroyed instead.
                    clAutoDestructParticleSystem lAutoDestruct = lParticle.GetComponent<clAutoDestructParticleSystem>();
                    if(lAutoDestruct != null)
                    {
                        lAutoDestruct.KillLoop();
                    }
                    else
                    {
                        Destroy(lParticle.gameObject);
                    }
                }
            }
        }
    }

    //<summary>
    // Kill all particles generated by running (Hoverboard)
    //</summary>
    private void mKillParticleRun()
    {
        switch(pID)
        {
            // For the hover runner, this hides the pooled trail only if it is showing, and clears
            // pFired so mFireParticleHover can show it again.
            case clRunnerDefs.cRUNNER_D	:	if(pParticleCtrl.pHover.pFired)
                                            {
                                                pParHover.pParticle.pTransform.gameObject.SetActive(false);
                                                pParticleCtrl.pHover.pFired = false;
                                            }
                                            break;

            // Other runners kill children of pParticles named RunnerDust through mKillParticle.
            default						:	mKillParticle("RunnerDust", false);
                                            break;
        }
    }

    //<summary>
    //Set actions that character can do at this point
    //</summary>
    protected void mSetCanDo(bool aCanRun, bool aCanJump, bool aCanJumpBoost, bool aCanChangeTrack, bool aCanSlide, bool aCanThrow, bool aCanDrive)
    {
        // Every permission is replaced at once, so callers must pass the full set even for flags
        // they do not mean to change.
        pCanDo.pRun				= aCanRun;
        pCanDo.pJump			= aCanJump;
        pCanDo.pJumpBoost		= aCanJumpBoost;
        pCanDo.pChangeTrack		= aCanChangeTrack;
        pCanDo.pSlide			= aCanSlide;
        pCanDo.pThrow			= aCanThrow;
        pCanDo.pDrive			= aCanDrive;
    }
    
    //<summary>
    //Set character state
    //</summary>
    private void mSetCharState(enCharState aCharState, enGravityMode aGravityMode)
    {
        pCharState = aCharState;
        // Sliding shrinks the controller to height 1.2 with center 0.4; all other states use
        // height 1.7 with center 0.65. Both keep the bottom at -0.2 (0.4 - 0.6 and 0.65 - 0.85),
        // so the feet stay put while only the top drops.
        if(pCharState == enCharState.Slide)
        {
            pCharCtrl.height = 1.2f;
            pCharCtrl.center = new Vector3(0.25f, 0.4f, 0.0f);
        }
        else
        {
            pCharCtrl.height = 1.7f;
            pCharCtrl.center = new Vector3(0.25f, 0.65f, 0.0f);
        }
        
        // Only Slide and Drive are published to clGameData; every other state publishes Null.
        switch(pCharState)
        {
            case enCharState.Slide 	:	clGameData.pRunner.pAction = clGameData.enRunnerAction.Slide;
                                        break;
            case enCharState.Drive	:	clGameData.pRunner.pAction = clGameData.enRunnerAction.Drive;
                                        break;
            default 				:	clGameData.pRunner.pAction = clGameData.enRunnerAction.Null;
                                        break;
        }
        // The gravity mode is stored for the inherited movement code; Forced is used for grounded
        // states and Normal for jumps and sleep.
        pGravityMode = aGravityMode;
    }
    
    private void mSetCharAnim(string aAnimName, string aAnimQueued, bool aSmooth)
    {
        // An empty name skips that step. Smooth mode cross-fades over 0.2 seconds, and the queued
        // animation cross-fades in after the current one ends. Both arguments must be non-null
        // because their Length is read.
        if(aAnimName.Length > 0)
        {
            if(aSmooth)
            {
                pCharacter.pAnimation.CrossFade(aAnimName, 0.2f);
            }
            else
            {
                pCharacter.pAnimation.Play(aAnimName);
            }
        }
        if(aAnimQueued.Length > 0)
        {
            pCharacter.pAnimation.CrossFadeQueued(aAnimQueued);
        }
    }
    
    //<summary>
    //Raycast ground - fire particle & set variables
    //</summary>
    protected void mRayGround(Vector2 aOffset, float aDistance, bool aDrawRay)
    {
        // Raycasts first, so the landing check and the published fallout height and grounded flag
        // all use this frame's hit.
        mRaycastGround(aOffset, aDistance, aDrawRay);
        mFireParticleLands();
        clGameData.pGame.pFallout = pRayGround.pPoint.y;
        clGameData.pRunner.pIsGrounded = pCharCtrl.isGrounded;
    }

    //<summary>
    //Cast character runner shadow
    //</summary>
    protected void mCastShadow()
    {
        // Each frame starts by assuming the shadow should fade out, and advances the shadow timer
        // used for the small sideways wobble.
        Vector3 aScale = pShadow.pTransform.localScale;
        pShadowCtrl.pState = enShadowState.FadeOut;
        pShadowCtrl.pTime += pDeltaTime;
        if(pRayGround.pHit)
        {
            float lXOffsetAnim = 0.0f;
            // The shadow fades in only when grounded close to the ground and the ground object is
            // not named Mesh.
            if(pCharCtrl.isGrounded && pRayGround.pDistance < pDef.pRaycast.pTrack.pGroundDistance && string.CompareOrdinal(pRayGround.pTransform.name, "Mesh") != 0)
            {
                pShadowCtrl.pState = enShadowState.FadeIn;
                lXOffsetAnim = Mathf.PingPong(pShadowCtrl.pTime * 0.2f, -0.05f);
            }

            // If the ground is farther than the definition's platform distance, the shadow drops
            // by the excess. For example, a distance of 1.5 against 0.5 gives an offset of 1.0, so
            // the shadow sits 1.1 below the character's local height.
            float aPlatformOffset = pRayGround.pDistance - pDef.pShadow.pPlatformDistance;
            if(aPlatformOffset >= 0.0f)
            {
                pShadow.pTransform.localPosition = new Vector3(lXOffsetAnim, -aPlatformOffset + (pCharacter.pTransform.localPosition.y - cTIME_DURATION_STOP /* 0.1f */ ), 0.2f);
            }
            else
            {
                pShadow.pTransform.localPosition = new Vector3(lXOffsetAnim, pCharacter.pTransform.localPosition.y - cTIME_DURATION_STOP /* 0.1f */ , 0.2f);
            }
        }
        
        // Scale moves 40% of the way to the default size per frame when fading in and 30% toward
        // zero when fading out. A scale of 1 fading out goes 0.7, 0.49, 0.34, so the rate depends
        // on frame rate.
        switch(pShadowCtrl.pState)
        {
            // pCanFadeIn is cleared while jumping into a vehicle and set again after leaving it.
            case enShadowState.FadeIn 	:	if(pShadowCtrl.pCanFadeIn)
                                            {
                                                aScale = Vector3.Lerp(aScale, pDef.pShadow.pDefaultScale, 0.4f);
                                            }
                                            break;
            case enShadowState.FadeOut 	:	if(pShadowCtrl.pCanFadeOut)
                                            {
                                                aScale = Vector3.Lerp(aScale, Vector3.zero, 0.3f);
                                            }
                                            break;
        }
        pShadow.pTransform.localScale = aScale;
    }
    
    //-----------------------------------------------------------------------
    // Falling (check current state)
    //-----------------------------------------------------------------------
    private void mCheckCurrentStateToFall()
    {
        // Called on airborne frames. Ground states become a JumpBoost idle with zero vertical
        // speed, which also blocks a jump boost because that needs the Jump state.
        switch(pCharState)
        {
            case enCharState.Run 		: 	mCharJumpBoostIdle();
                                            break;
            // A slide only turns into a fall when the ground ray misses entirely, so short steps
            // under the slide do not cancel it.
            case enCharState.Slide 		:	if(!pRayGround.pHit)
                                            {
                                                mKillParticle("RunnerSlide", false);
                                                mCharJumpBoostIdle();
                                            }
                                            break;
            case enCharState.Trip 		:	mCharJumpBoostIdle();
                                            break;
            case enCharState.Throw 		:	mCharJumpBoostIdle();
                                            break;
            // Panic also removes the burn effect that mCharPanicBurn attached.
            case enCharState.Panic 		:	mKillParticle("RunnerBurn", false);
                                            mCharJumpBoostIdle();
                                            break;
        }
    }
    
    /// <summary>
    /// Counts time only while the runner is in the given state, and returns to Run once the limit
    /// is reached. The counter is passed by ref so the stTimeCount field itself advances; for
    /// example, a 1.6 s slide ends after about 96 frames at 60 fps.
    /// </summary>
    private void mChangeStateFromIdleToRun(enCharState aCharState, ref float aTimeCount, float aTimeLimit)
    {
        if(pCharState == aCharState)
        {
            aTimeCount += pDeltaTime;
            if(aTimeCount >= aTimeLimit)
            {
                // Slide and panic leave effects behind, so those are wound down before switching
                // back to Run.
                if(aCharState == enCharState.Slide)
                {
                    mKillParticle("RunnerSlide", false);
                }
                if(aCharState == enCharState.Panic)
                {
                    mKillParticle("RunnerBurn", false);
                }
                mCharRun();
            }
        }
    }
    
    //-----------------------------------------------------------------------
    // Abilities
    //-----------------------------------------------------------------------
    private void mSetAbilityGlide()
    {
        // Arms the glide with its full duration, only for runners whose definition enables it. It
        // is called when a jump boost starts and from mResetControlActions.
        if(pGlide.pAvailable)
        {
            pGlide.pEnabled = true;
            pGlide.pThruster = false;
            pGlide.pForce = 0.0f;
            pGlide.pDuration = pDef.pAbilities.pGlide.pDuration;
        }
    }
    
    private void mAbilityGlide()
    {
        if(pGlide.pAvailable && pGlide.pEnabled)
        {
            // Gliding only works during JumpBoost; any other state stops its sound and disarms it
            // below.
            if(pCharState == enCharState.JumpBoost)
            {
                float aDistance = pRayGround.pDistance;
                float aDistanceMax = 6.4f;		// For this platform

                // If the ground ray found nothing, a second ray is cast 6 units further ahead, so
                // lift can still be judged against ground the runner is about to reach.
                if(!pRayGround.pHit)
                {
                    Vector3 aPosition = new Vector3(pTransform.position.x + pDef.pRaycast.pGround.pOffset.x + 6.0f /* offset.x */, pTransform.position.y + pDef.pRaycast.pGround.pOffset.y, pTransform.position.z);
                    Vector3 aDirection = -Vector3.up;
                    Ray lRay = new Ray(aPosition, aDirection);
                    RaycastHit lHit = new RaycastHit();
                    if(Physics.Raycast(lRay, out lHit, pDef.pRaycast.pGround.pDistance /* length */, pLayerMask.pGround))
                    {
                        aDistance = lHit.distance;
                    }
                }
                
                // The first thrust needs a fresh action press (IsAction), and continuing needs the
                // action held (IsTouchingAction). Releasing therefore makes the next thrust a
                // first thrust again.
                if((!pGlide.pThruster && pInput.IsAction()) || (pGlide.pThruster && pInput.IsTouchingAction()))
                {
                    if(pGlide.pDuration > 0)
                    {
                        if(!pGlide.pThruster)
                        {
                            switch(pID)
                            {
                                case cRUNNER_ID_JETPACK	:	mFireParticle("JetPackBurst", cPARTICLE_OFFSET_RUNNER_JETPACK, true, false);		// Backpack
                                                            mPlayGlideSound();		// Backpack
                                                            mCharGlide();
                                                            break;
                                                    
                                case cRUNNER_ID_GLIDER	:	mFireParticle("SupermanGlide", cPARTICLE_OFFSET_RUNNER_JETPACK, true, false);
                                                            break;
                            }
                            pGlide.pThruster = true;
                            pGlide.pForce = 0.0f;
                            // Dividing a falling speed by pSmoothDownCurve softens the descent;
                            // for example, -10 with a curve of 2 becomes -5.
                            if(pMove.pDirection.y < 0.0f)
                            {
                                pMove.pDirection.y = pMove.pDirection.y / pDef.pAbilities.pGlide.pSmoothDownCurve;
                            }
                        }
                        else
                        {
                            // While the jetpack thrust is held, the loop sound is started only
                            // when neither the activation sound nor the loop is still playing.
                            if(pID == cRUNNER_ID_JETPACK && (!clGameRefs.pSoundManager.mIsSoundPlaying(clGameDefs.cSOUND_JETPACK_ACTIVATED) && !clGameRefs.pSoundManager.mIsSoundPlaying(clGameDefs.cSOUND_JETPACK_LOOP)))
                            {
                                clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_JETPACK_LOOP, true);
                            }
                        }
                        
                        // Lift is applied only within 6.4 units of the ground. A fall at -8 gives
                        // a force of 38 plus pAddForce, and a rise gives 30 plus pAddForce.
                        if(aDistance < aDistanceMax)
                        {
                            if(pMove.pDirection.y < 0.0f)
                            {
                                pGlide.pForce = Mathf.Abs(pMove.pDirection.y) + 30.0f;
                            }
                            else
                            {
                                pGlide.pForce = 30.0f;
                            }
                            pGlide.pForce += pDef.pAbilities.pGlide.pAddForce;
                        }
                    }
                    else
                    {
                        // Once the duration is spent, the glide is disarmed until the next jump
                        // boost re-arms it.
                        mStopGlideSound();		// Backpack
                        
                        pGlide.pEnabled = false;
                        pGlide.pThruster = false;
                        pGlide.pForce = 0.0f;
                    }
                    // Duration is consumed on every frame the action is held, including the frame
                    // it runs out.
                    pGlide.pDuration -= pDeltaTime;
                }
                else
                {
                    mStopGlideSound();			// Backpack
                
                    pGlide.pThruster = false;
                    pGlide.pForce = 0.0f;
                }
                
                // The thruster gives no lift while the main ground ray reports more than 6.4
                // units, even when the forward probe found closer ground.
                if(pGlide.pThruster && pRayGround.pDistance > aDistanceMax)
                {
                    pGlide.pForce = 0.0f;
                }
            }
            else
            {
                if(pGlide.pEnabled)
                {
                    mStopGlideSound();				// Backpack
                }
            
                pGlide.pEnabled = false;
                pGlide.pThruster = false;
                pGlide.pForce = 0.0f;
            }
        }
    }
    
    //-------------
    // Stop the sound for backpack glide
    //-------------
    private void mStopGlideSound()
    {
        // Only the jetpack runner has glide sounds; for other IDs this does nothing.
        if(pID == cRUNNER_ID_JETPACK)
        {
            clGameRefs.pSoundManager.mStopSound(clGameDefs.cSOUND_JETPACK_ACTIVATED);
            clGameRefs.pSoundManager.mStopSound(clGameDefs.cSOUND_JETPACK_LOOP);
        }
    }
    
    //-------------
    // Play the sound for backpack glide
    //-------------
    private void mPlayGlideSound()
    {
        // Stops both jetpack sounds first, so the activation sound always restarts from the
        // beginning.
        mStopGlideSound();
        if(pID == cRUNNER_ID_JETPACK)
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_JETPACK_ACTIVATED);
        }
    }

    /// <summary>
    /// Arms a one-use dive whose vertical speed comes from the definition; called alongside
    /// mSetAbilityGlide when a jump boost starts.
    /// </summary>
    private void mSetAbilityWeight()
    {
        if(pWeight.pAvailable)
        {
            pWeight.pEnabled = true;
            pWeight.pForce = pDef.pAbilities.pWeight.pAddForce;
        }
    }

    private void mAbilityWeight()
    {
        if(pWeight.pAvailable && pWeight.pEnabled)
        {
            // Dive bomb while jumping
            if(pCharState == enCharState.JumpBoost && pInput.IsAction())
            {
                pInput.ConsumeAction();
                
                pWeight.pEnabled = false;
                // Replaces the vertical speed outright with the dive force and disarms the
                // ability, so it fires once per boost.
                pMove.pDirection.y = pWeight.pForce;
                
                switch(pID)
                {
                    case clRunnerDefs.cRUNNER_J 	: 	mFireParticle("RobotDiveBomb", cPARTICLE_OFFSET_RUNNER_JETPACK, true, false);	// Character 9 - Robot Luke
                                                                    clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_ROBOT_DIVE);
                                                                    break;
                }
            }
        }
    }
    
    //-----------------------------------------------------------------------
    // Stop sounds on death
    //-----------------------------------------------------------------------
    private void mStopLoopSounds()
    {
        // Stops all three looping sounds regardless of which runner is active.
        clGameRefs.pSoundManager.mStopSound(clGameDefs.cSOUND_JETPACK_LOOP);
        clGameRefs.pSoundManager.mStopSound(clGameDefs.cSOUND_HOVER_BOARD);
        clGameRefs.pSoundManager.mStopSound(clGameDefs.cSOUND_RUNNER_SLIDE_LOOP);
    }
    
    //-----------------------------------------------------------------------
    // Controls to request AutoControl state
    //-----------------------------------------------------------------------
    private void mCheckRequestToAutoControl()
    {
        // A slide or panic is first ended by returning to Run. The request itself is accepted on a
        // later frame, once the runner is in Run and not changing track.
        switch(pActionState)
        {
            case enActionState.Attack 	:	if(pCharState == enCharState.Slide)
                                            {
                                                mKillParticle("RunnerSlide", false);
                                                mCharRun();
                                            }
                                            else if(pCharState == enCharState.Panic)
                                            {
                                                mKillParticle("RunnerBurn", false);
                                                mCharRun();
                                            }
                                            else if(pCharState == enCharState.Run && !pTrack.pChange)			// Can request to AutoControl
                                            {
                                                // The exclamation stays for 1.4 seconds for a
                                                // vehicle request and 2.0 seconds for a hunter
                                                // request.
                                                mCreateExclamation(new Vector2(0.3f, 2.7f), 0.0f, 1.4f);
                                                pAutoCtrl = enAutoCtrl.Vehicle;
                                                pAutoVehicleCtrl = enAutoVehicleCtrl.Get;
                                                pVehicleCtrl = enVehicleCtrl.FindOnTrack;
                                                pPrgCtrl = enPrgCtrl.AutoControl;
                                            }
                                            break;

            case enActionState.Hunter 	:	if(pCharState == enCharState.Slide)
                                            {
                                                mKillParticle("RunnerSlide", false);
                                                mCharRun();
                                            }
                                            else if(pCharState == enCharState.Panic)
                                            {
                                                mKillParticle("RunnerBurn", false);
                                                mCharRun();
                                            }
                                            else if(pCharState == enCharState.Run && !pTrack.pChange)			// Can request to AutoControl
                                            {
                                                mCreateExclamation(new Vector2(0.3f, 2.7f), 0.0f, 2.0f);
                                                pAutoCtrl = enAutoCtrl.Hunter;
                                                pHunterCtrl.pCtrl = enHunterCtrl.FindOnTrack;
                                                pPrgCtrl = enPrgCtrl.AutoControl;
                                            }
                                            break;
        }
    }
    
    //-----------------------------------------------------------------------
    // Detect Collision on other track
    //-----------------------------------------------------------------------
    private bool mIsOtherTrackClear()
    {
        // Track 0 casts one ray toward +z from x+0.6. Track 1 casts two rays toward -z from x+0.2
        // and x+0.8. Any track-layer hit within pCheckSide blocks the change, and any other track
        // number counts as clear.
        RaycastHit lHit = new RaycastHit();
        switch(pTrack.pCurrent)
        {
            case 0  :   // From Bottom to Top
                        Vector3 lDir_b0 = new Vector3(0.0f, 0.0f, +1.0f);
                        Vector3 lPos_b0 = new Vector3(pTransform.position.x + 0.6f, pTransform.position.y + 0.5f, cTRACK_COLLIDERS_ZORDER[0]);
                        Ray lRay_b0 = new Ray(lPos_b0, lDir_b0);
                        Debug.DrawRay(lRay_b0.origin, lRay_b0.direction*pDef.pRaycast.pTrack.pCheckSide, Color.green);
                        if(Physics.Raycast(lRay_b0, out lHit, pDef.pRaycast.pTrack.pCheckSide, pLayerMask.pTrack))
                        {
                            return false;
                        }
                        break;
                    
            case 1  :   // From Top to Bottom
                        Vector3 lDir_t1 = new Vector3(0.0f, 0.0f, -1.0f);
                        Vector3[] lPos_t1 = new Vector3[2];
                        lPos_t1[0] = new Vector3(pTransform.position.x + 0.2f, pTransform.position.y + 0.5f, cTRACK_COLLIDERS_ZORDER[1]);
                        lPos_t1[1] = new Vector3(pTransform.position.x + 0.8f, pTransform.position.y + 0.5f, cTRACK_COLLIDERS_ZORDER[1]);
                        for(int lIdx =  0; lIdx < 2; lIdx++)
                        {
                            Ray lRay_t1 = new Ray(lPos_t1[lIdx], lDir_t1);
                            Debug.DrawRay(lRay_t1.origin, lRay_t1.direction*pDef.pRaycast.pTrack.pCheckSide, (lIdx == 0) ? Color.green : Color.red);
                            if(Physics.Raycast(lRay_t1, out lHit, pDef.pRaycast.pTrack.pCheckSide, pLayerMask.pTrack))
                            {
                                return false;
                            }
                        }
                        break;
        }
        return true;
    }
    
    //-----------------------------------------------------------------------
    // Running Mode
    //-----------------------------------------------------------------------
    protected void mRunning()
    {
        // Grounded frames recompute the move direction, and a landing from Jump or JumpBoost plays
        // the land sound and returns to Run.
        if(pCharCtrl.isGrounded)
        {
            mMoveDirection();
            if(pCharState == enCharState.Jump || pCharState == enCharState.JumpBoost)
            {
                clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_LANDS);
                mCharRun();
            }
            
            // A slide is allowed only if the asset manager reports a slide action within 6 units
            // ahead on the current track. Otherwise the press is left unconsumed, so the jump
            // check below can use it in the same frame.
            if(pActionState == enActionState.Run && pCharState == enCharState.Run && !pTrack.pChange && pCanDo.pSlide && pInput.IsAction())
            {
                int lAssetAction = clGameRefs.pAssetManager.pScript.mGetAssetAction(pTransform.position.x, 6.0f, pTrack.pCurrent);
                if(lAssetAction == clGameElementDefs.cACTION_SLIDE)
                {
                    pInput.ConsumeAction();
                    mCharSlide();
                }
            }
        }
        else
        {
            mCheckCurrentStateToFall();
            // A boost needs the Jump state, so it can happen once per airtime; JumpBoost itself
            // cannot boost again.
            if(pActionState == enActionState.Run && pCharState == enCharState.Jump && pCanDo.pJumpBoost && pInput.IsAction())
            {
                pInput.ConsumeAction();
                mCharJumpBoost();
                mSetAbilityGlide();
                mSetAbilityWeight();
                // Both branches give pNormal - |y| + pBoost. With normal 10 and boost 5, rising at
                // 3 and falling at -3 both produce 12, so the boost height does not depend on the
                // current direction.
                if(pMove.pDirection.y >= 0.0f)
                {
                    pMove.pDirection.y = pJump.pNormal - pMove.pDirection.y + pJump.pBoost;
                }
                else
                {
                    pMove.pDirection.y = pJump.pNormal + pMove.pDirection.y + pJump.pBoost;
                }
            }
        }
    
        // Because this comes after the landing check, a press on the landing frame can start a new
        // jump at once.
        if(pActionState == enActionState.Run && pCharState == enCharState.Run && !pTrack.pChange && pCanDo.pJump && pInput.IsAction())
        {
            pInput.ConsumeAction();
            mCharJump();
        }

        // Track changes are allowed while running or throwing, near the ground, and only when the
        // destination side checks clear.
        if(pCharState == enCharState.Run || pCharState == enCharState.Throw)
        {
            if(!pTrack.pChange && pCanDo.pChangeTrack && pRayGround.pDistance < pDef.pRaycast.pTrack.pGroundDistance)
            {
                switch(pTrack.pCurrent)
                {
                    case 0		:	if(pInput.IsTrackChange() && mIsOtherTrackClear())
                                    {
                                        pInput.ConsumeTrackChange();
                                        clGameRefs.pGameManager.mEventRunnerChangeTrack();
                                        mCharPlaySoundTrackChange();
                                        pParticleCtrl.pGrass.pCanFire = true;
                                        // Only the target track and the flag are set here;
                                        // mChangeTrack then moves the runner across over several
                                        // frames.
                                        pTrack.pCurrent = 1;
                                        pTrack.pChange = true;
                                    }
                                    break;
                                    
                    case 1 		:	if(pInput.IsTrackChange() && mIsOtherTrackClear())
                                    {
                                        pInput.ConsumeTrackChange();
                                        clGameRefs.pGameManager.mEventRunnerChangeTrack();
                                        mCharPlaySoundTrackChange();
                                        pParticleCtrl.pGrass.pCanFire = true;
                                        pTrack.pCurrent = 0;
                                        pTrack.pChange = true;
                                    }
                                    break;
                }
            }
        }
        
        // Abilities run before the state timers and the move. mCheckRunningHasStopped runs before
        // the position is published below, so it compares against the previous frame's stored
        // position.
        mAbilityGlide();
        mAbilityWeight();
        mChangeStateFromIdleToRun(enCharState.Slide, ref pTimeCount.pSlide, cTIME_DURATION_SLIDE);
        // The trip duration comes from the definition's table, indexed by the runner's trip-time
        // upgrade level.
        mChangeStateFromIdleToRun(enCharState.Trip, ref pTimeCount.pTrip, pDef.pEventTime.pTrip[clGameData.pRunner.pUpgrades.pTripTime]);
        mChangeStateFromIdleToRun(enCharState.Panic, ref pTimeCount.pPanic, cTIME_DURATION_PANIC);
        mChangeStateFromIdleToRun(enCharState.Throw, ref pTimeCount.pThrow, cTIME_DURATION_THROW);

        mMoveCharacter();
        mChangeTrack();
        mCheckRequestToAutoControl();
        mCheckRunningHasStopped();
        mRunningEffects(enCharState.Run);
        
        clGameData.pRunner.pPosition = pTransform.position;
        clGameRefs.pGameManager.mSetRunnerDistance(pTransform.position);
    }

    //<summary>
    //Revive Mode
    //</summary>
    public void mRevive()
    {
        // Waits for the hunter's attack before panic-running. Then, after 1.5 seconds, it restores
        // Run mode, the action state and input, and returns to Running.
        if(pCharCtrl.isGrounded)
        {  
            mMoveDirection();
        }
        switch(pReviveCtrl.pCtrl)
        {
            case enReviveCtrl.Start 	:	if(clGameData.pHunter.pIsHuntAttack)
                                            {
                                                mCharPlaySoundYell();
                                                mCharPanicRun();												// Placed different to avoid sound execute 2 times
                                                mFireParticle("RunnerLands", cPARTICLE_OFFSET_RUNNER_LAND, false, true);
                                                clGameRefs.pGameManager.mModePursuit();
                                                
                                                pReviveCtrl.pTime = 0.0f;
                                                pReviveCtrl.pCtrl = enReviveCtrl.End;
                                            }
                                            break;

            case enReviveCtrl.End 		:	pReviveCtrl.pTime += pDeltaTime;
                                            if(pReviveCtrl.pTime > 1.5f)
                                            {
                                                pReviveCtrl.mReset();
                                                mCharRun();

                                                clGameData.pGame.pMode = clGameData.enGameMode.Run;
                                                pActionState = enActionState.Run;
                                                mControlBox(true);
                                                pPrgCtrl = enPrgCtrl.Running;
                                            }
                                            break;
        }
        
        mMoveCharacter();
        mRunningEffects(enCharState.Run);
        
        clGameData.pRunner.pPosition = pTransform.position;
        clGameRefs.pGameManager.mSetRunnerDistance(pTransform.position);
    }

    //<summary>
    //Read character platform id
    //</summary>
    public int mGetPlatformID()
    {
        // Returns 1 when grounded on an object named PFJ_B and -1 otherwise; the null check covers
        // frames without a ground hit.
        if(pCharCtrl.isGrounded && pRayGround.pTransform != null && string.CompareOrdinal(pRayGround.pTransform.name, "PFJ_B") == 0)
        {
            return 1;
        }
        return -1;
    }
    
    //-----------------------------------------------------------------------
    // Reset control actions
    //-----------------------------------------------------------------------
    protected void mResetControlActions()
    {
        // Resetting control actions currently only re-arms the glide.
        mSetAbilityGlide();
    }
    
    //-----------------------------------------------------------------------
    // Auto Control for either sleeping, hunter, vehicle or Magic Totem
    //-----------------------------------------------------------------------
    protected void mAutoControl()
    {
        // Dispatches the scripted sequence chosen by pAutoCtrl. Each routine moves the runner
        // itself and sets pPrgCtrl when it finishes.
        switch(pAutoCtrl)
        {
            case enAutoCtrl.Sleep		:	mSleeping();
                                            break;
            
            case enAutoCtrl.Revive		:	mRevive();
                                            break;
                                   
            case enAutoCtrl.Vehicle		:	switch(pAutoVehicleCtrl)
                                            {
                                                case enAutoVehicleCtrl.Get 		: 	mGetVehicle();
                                                                                    break;
                                                                                    
                                                case enAutoVehicleCtrl.Drop 	: 	mDropVehicle();
                                                                                    break;
                                            }
                                            break;
                                            
            case enAutoCtrl.Hunter		:	mAvoidHunter();
                                            break;
        }
    }
    
    //-------------
    // Find Hunter / Vehicle
    //-------------
    private bool mFindHunterByRaycastForward(out RaycastHit vRayHit, ref int aTrackNum)
    {
        // Casts 10 units forward on any layer, first at z 4.0 and then at z 0.0, and accepts only
        // a first hit tagged Hunter. A hunter at z 4.0 reports track 0 and one at z 0.0 reports
        // track 1, so aTrackNum names the track opposite the hunter.
        Vector3 aDir = new Vector3(+1.0f, 0.0f, +0.0f);
        
        Vector3 aPos = new Vector3(pTransform.position.x, pTransform.position.y + 0.5f, 4.0f);
        Ray aRay = new Ray(aPos, aDir);
        if(Physics.Raycast(aRay, out vRayHit, 10f))
        {
            if(String.CompareOrdinal(vRayHit.transform.tag, "Hunter") == 0)
            {
                aTrackNum = 0;
                return true;
            }
        }
        
        aPos = new Vector3(pTransform.position.x, pTransform.position.y + 0.5f, 0.0f);
        aRay = new Ray(aPos, aDir);
        if(Physics.Raycast(aRay, out vRayHit, 10f))
        {
            if(String.CompareOrdinal(vRayHit.transform.tag, "Hunter") == 0)
            {
                aTrackNum = 1;
                return true;
            }
        }

        return false;
    }
    
    /// <summary>
    /// Searches forward along the bottom then the top collider plane on the track layer, and
    /// reports the track on which something was hit. vRayHit holds that hit for the caller.
    /// </summary>
    private bool mFindVehicleByRaycastTrack(out RaycastHit vRayHit, ref int aTrackNum)
    {
        Vector3 aDir = new Vector3(+1.0f, 0.0f, +0.0f);
        
        Vector3 aPos = new Vector3(pTransform.position.x, pTransform.position.y + 0.5f, cTRACK_COLLIDERS_ZORDER[ 0 ] );
        Ray aRay = new Ray(aPos, aDir);

        if(Physics.Raycast(aRay, out vRayHit, pDef.pRaycast.pTrack.pFindVehicle /* distance */, pLayerMask.pTrack))
        {
            aTrackNum = 0;
            return true;
        }
        
        aPos = new Vector3(pTransform.position.x, pTransform.position.y + 0.5f, cTRACK_COLLIDERS_ZORDER[ 1 ] );
        aRay = new Ray(aPos, aDir);
        
        if(Physics.Raycast(aRay, out vRayHit, pDef.pRaycast.pTrack.pFindVehicle /* distance */, pLayerMask.pTrack))
        {
            aTrackNum = 1;
            return true;
        }

        return false;
    }
    
    //<summary>
    //Avoid hunter attack
    //</summary>
    private void mAvoidHunter()
    {
        // FindOnTrack repeats every frame until a hunter is seen. If the runner is not already on
        // the track reported, it changes track; if it is, it plays the alarm sound and waits.
        if(pCharCtrl.isGrounded)
        {  
            mMoveDirection();
        }
        switch(pHunterCtrl.pCtrl)
        {
            case enHunterCtrl.FindOnTrack	:	RaycastHit aRayHit = new RaycastHit();
                                                int aTrackNum = -1;
                                                
                                                if(mFindHunterByRaycastForward(out aRayHit, ref aTrackNum))
                                                {
                                                    if(pTrack.pCurrent != aTrackNum)
                                                    {
                                                        pTrack.pCurrent = aTrackNum;
                                                        
                                                        pParticleCtrl.pGrass.pCanFire = true;
                                                        // Setting pChange starts the move; the ChangeTrack
                                                        // stage calls mChangeTrack until the flag clears.
                                                        pTrack.pChange = true;
                                                        pHunterCtrl.pCtrl = enHunterCtrl.ChangeTrack;
                                                    }
                                                    else
                                                    {
                                                        mCharPlaySoundOhOh(1.2f);				// Placed different to avoid sound execute 2 times
                                                        
                                                        pHunterCtrl.pCtrl = enHunterCtrl.CheckHunter;
                                                    }
                                                    // The camera is centered as soon as a hunter is
                                                    // found, and restored to default when the attack
                                                    // starts.
                                                    clGameRefs.pGameManager.mCameraOffsetToCenter();
                                                }
                                                break;
                    
            case enHunterCtrl.ChangeTrack 	:	mChangeTrack();
                                                if(!pTrack.pChange)
                                                {
                                                    mCharPlaySoundOhOh(1.0f);				// Placed different to avoid sound execute 2 times
                                                    
                                                    pHunterCtrl.pCtrl = enHunterCtrl.CheckHunter;
                                                }
                                                break;
                    
            case enHunterCtrl.CheckHunter	:	if(clGameData.pHunter.pIsHuntAttack)
                                                {
                                                    clGameRefs.pGameManager.mCameraOffsetToDefault();
                                                    mCharPlaySoundYell();
                                                    mCharPanicRun();												// Placed different to avoid sound execute 2 times
                                                    mFireParticle("RunnerLands", cPARTICLE_OFFSET_RUNNER_LAND, false, true);
                                                    clGameRefs.pGameManager.mModePursuit();
                                                    
                                                    pHunterCtrl.pTime = 0.0f;
                                                    pHunterCtrl.pCtrl = enHunterCtrl.Panic;
                                                }
                                                break;

            // Panic lasts 1.5 seconds; then control returns to the player in Running mode.
            case enHunterCtrl.Panic 		:	pHunterCtrl.pTime += pDeltaTime;
                                                if(pHunterCtrl.pTime > 1.5f)
                                                {
                                                    pHunterCtrl.mReset();
                                                    mCharRun();

                                                    clGameData.pGame.pMode = clGameData.enGameMode.Run;
                                                    pActionState = enActionState.Run;
                                                    mControlBox(true);
                                                    pPrgCtrl = enPrgCtrl.Running;
                                                }
                                                break;
        }
        
        mMoveCharacter();
        mRunningEffects(enCharState.Null);
        
        clGameData.pRunner.pPosition = pTransform.position;
        clGameRefs.pGameManager.mSetRunnerDistance(pTransform.position);
    }
    
    //<summary>
    //Get Car
    //</summary>
    private void mGetVehicle()
    {
        if(pCharCtrl.isGrounded)
        {  
            mMoveDirection();
        }
        switch(pVehicleCtrl)
        {
            case enVehicleCtrl.FindOnTrack 		:	RaycastHit aRayHit = new RaycastHit();
                                                    int aTrackNum = -1;
                                                    
                                                    if(mFindVehicleByRaycastTrack(out aRayHit, ref aTrackNum))
                                                    {
                                                        pVehicle = new stVehicleHolder();
                                                        // The vehicle root must be the grandparent of the
                                                        // collider hit, and its clVehicle script is read
                                                        // from there.
                                                        pVehicle.pTransform = aRayHit.transform.parent.parent;
                                                        pVehicle.pScript = pVehicle.pTransform.GetComponent< clVehicle >();
                                                        if(pTrack.pCurrent != aTrackNum)
                                                        {
                                                            pTrack.pCurrent = aTrackNum;
                                                            pTrack.pChange = true;
                                                            pVehicleCtrl = enVehicleCtrl.ChangeTrack;
                                                        }
                                                        else
                                                        {
                                                            pVehicleCtrl = enVehicleCtrl.CheckDistance;
                                                        }
                                                    }
                                                    break;

            case enVehicleCtrl.ChangeTrack 		:	mChangeTrack();
                                                    if(!pTrack.pChange)
                                                    {
                                                        pVehicleCtrl = enVehicleCtrl.CheckDistance;
                                                    }
                                                    break;

            case enVehicleCtrl.CheckDistance	:	RaycastHit lRayHit = new RaycastHit();
                                                    Vector3 lDir = new Vector3(+1.0f, 0.0f, +0.0f);
                                                    // Casts forward along the current track's collider
                                                    // plane; when the vehicle is closer than 3 units,
                                                    // the runner jumps toward it.
                                                    Vector3 lPos = new Vector3(pTransform.position.x, pTransform.position.y + 0.5f, cTRACK_COLLIDERS_ZORDER[pTrack.pCurrent]);
                                                    
                                                    Ray lRay = new Ray(lPos, lDir);
                                                    if (Physics.Raycast(lRay, out lRayHit, pDef.pRaycast.pTrack.pFindVehicle /* distance */, pLayerMask.pTrack))
                                                    {
                                                        if (lRayHit.distance < cDISTANCE_TO_JUMP_TO_VEHICLE)
                                                        {
                                                            mCharJump();										// Character jumps
                                                            // While boarding, the shadow cannot fade in and
                                                            // landing, dust and hover effects are switched off.
                                                            // Clearing the action state stops new auto-control
                                                            // requests.
                                                            pShadowCtrl.pCanFadeIn = false;
                                                            pParticleCtrl.pLands.pEnabled = false;
                                                            pParticleCtrl.pDust.pEnabled = false;
                                                            pParticleCtrl.pHover.pEnabled = false;
                                                            pActionState = enActionState.Null;
                                                            pVehicleCtrl = enVehicleCtrl.Enter;
                                                        }
                                                    }
                                                    break;

            // mGetVehicle never returns the runner to Run on landing, so the first grounded frame
            // still in Jump marks the arrival on the vehicle.
            case enVehicleCtrl.Enter 			:	if(pCharCtrl.isGrounded && pCharState == enCharState.Jump)
                                                    {
                                                        pMove.pSpeed = 9.0f;
                                                        clGameRefs.pSoundManager.mPlayMusic(clGameDefs.cMUSIC_HUNTER_ATTACK, true);
                                                        mCharDrivingSteady();
                                                        // Parenting the vehicle to the runner at local
                                                        // origin makes it move with the runner until
                                                        // mDropVehicle releases it.
                                                        pVehicle.pTransform.parent = pTransform;		// Enter vehicle
                                                        pVehicle.pTransform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                                                        pVehicle.pScript.mStartEngine();
                                                        clGameRefs.pGameManager.mModeAttack();
                                                        mControlBox(true);
                                                        pPrgCtrl = enPrgCtrl.Driving;
                                                    }
                                                    break;
        }
        
        mMoveCharacter();
        mRunningEffects(enCharState.Run);
        
        clGameData.pRunner.pPosition = pTransform.position;
        clGameRefs.pGameManager.mSetRunnerDistance(pTransform.position);
    }
    
    //-------------
    // Drop Vehicle
    //-------------
    private void mDropVehicle()
    {
        // Moves every frame while the vehicle falls away. DisableControls asks the vehicle to
        // prepare its fall. CheckDistance waits until no ground lies under x+0.4. Exit releases
        // the vehicle and jumps the runner off.
        mMoveDirection();
        switch(pVehicleCtrl)
        {
            case enVehicleCtrl.DisableControls 	:	pVehicle.pScript.mPrepareFall();					// Vehicle goes down
                                                    pVehicleCtrl = enVehicleCtrl.CheckDistance;
                                                    break;
                                        
            case enVehicleCtrl.CheckDistance 	:	Vector3 aPos = new Vector3(pTransform.position.x + 0.4f, pTransform.position.y + 0.5f, pTransform.position.z);
                                                    Ray aRay = new Ray(aPos, -Vector3.up);
                                                    
                                                    // This check passes only once the ground ray finds
                                                    // nothing, meaning the road has ended under the
                                                    // runner.
                                                    if(!Physics.Raycast(aRay, pDef.pRaycast.pGround.pDistance, pLayerMask.pGround))
                                                    {
                                                        pVehicleCtrl = enVehicleCtrl.Exit;
                                                    }
                                                    break;
                                        
            case enVehicleCtrl.Exit 			:	pVehicle.pScript.mSetParent();
                                                    pVehicle.pScript.mAutoCruise();
                                                    pMove.pSpeed = 8.0f;
                                                    clGameRefs.pGameGUI.pScript.HideAttackGUIButtons(); 			// Remove attacks icons
                                            
                                                    mCharJump(pDef.pCharacter.pSpeed.pJumpToVehicle);				// Character jumps from vehicle
                                                    
                                                    // Restores the effects and shadow fade that boarding
                                                    // switched off.
                                                    pParticleCtrl.pLands.mSetUp(true, false, false);
                                                    pParticleCtrl.pDust.mSetUp(true, true, false);
                                                    pParticleCtrl.pHover.mSetUp(true, true, false);
                                                    pShadowCtrl.pCanFadeIn = true;
                                                    
                                                    pVehicleCtrl = enVehicleCtrl.AutoDestruct;
                                                    break;

            // Waits for the landing after the jump off the vehicle, then restores Run mode, full
            // energy of 100, pursuit mode, input and Running.
            case enVehicleCtrl.AutoDestruct 	:	if(pCharCtrl.isGrounded)
                                                    {
                                                        if(pCharState == enCharState.Jump || pCharState == enCharState.JumpBoost)
                                                        {
                                                            clGameRefs.pSoundManager.mPlayMusic(clGameDefs.cMUSIC_GAME, true);
                                                            mCharRun();
                                                            
                                                            pActionState = enActionState.Run;
                                                            clGameData.pGame.pMode = clGameData.enGameMode.Run;
                                                            pEnergy = 100;
                                                            clGameData.pRunner.pEnergy = pEnergy;
                                                            clGameRefs.pGameManager.mModePursuit();
                                                            mControlBox(true); 
                                                            pPrgCtrl = enPrgCtrl.Running;
                                                        }
                                                    }
                                                    break;
        }
        
        mMoveCharacter();
        
        clGameData.pRunner.pPosition = pTransform.position;
        clGameRefs.pGameManager.mSetRunnerDistance(pTransform.position);
    }
	
    //-----------------------------------------------------------------------
    // Drive Vehicle with(out) Control
    //-----------------------------------------------------------------------
    private void mDriveVehicleWithControl(bool aControl)
    {
        // With aControl false, the runner and vehicle only keep moving and finishing a track
        // change; no input is read.
        mMoveDirection();
        if(aControl)
        {
            if(pCharState == enCharState.Drive && !pTrack.pChange && pCanDo.pChangeTrack)
            {
                if(pTrack.pCurrent == 0)
                {
                    if(pInput.IsTrackChange())
                    {
                        // While driving, the lane change consumes the track-change input, not the
                        // action.
                        pInput.ConsumeTrackChange();
                        clGameRefs.pGameManager.mEventRunnerChangeTrack();
                        mCharPlaySoundTrackChange();
                        pTrack.pCurrent = 1;
                        pTrack.pChange = true;
                    }
                }
                else
                {
                    if(pInput.IsTrackChange())
                    {
                        pInput.ConsumeTrackChange();
                        clGameRefs.pGameManager.mEventRunnerChangeTrack();
                        mCharPlaySoundTrackChange();
                        pTrack.pCurrent = 0;
                        pTrack.pChange = true;
                    }
                }
            }
            // While driving, the action press fires the vehicle's weapon instead of jumping.
            if(pCharState == enCharState.Drive && pInput.IsAction())
            {
                pInput.ConsumeAction();
                pVehicle.pScript.mFireWeapon();
            }
        }
    
        mMoveCharacter();
        // Moves the vehicle across tracks in step with the runner, passing the same speed and done
        // flag.
        mChangeTrackWithVehicle();
        
        clGameData.pRunner.pPosition = pTransform.position;
        clGameRefs.pGameManager.mSetRunnerDistance(pTransform.position);
    }
    
    //-----------------------------------------------------------------------
    // Driving Mode
    //-----------------------------------------------------------------------
    protected void mDriving()
    {
        // Polls the vehicle every frame. Normal and Bumpy keep player control, and Bumpy switches
        // to the bumpy animation only on its first frame.
        clVehicle.enStatus aStatus = pVehicle.pScript.mCheckVehicleStatus();
        switch(aStatus)
        {
            case clVehicle.enStatus.Normal 		:	pVehicleStatus = clVehicle.enStatus.Normal;
                                                    mDriveVehicleWithControl(true);
                                                    break;
            
            case clVehicle.enStatus.Bumpy 		:	if(pVehicleStatus != clVehicle.enStatus.Bumpy)
                                                    {
                                                        pVehicleStatus = clVehicle.enStatus.Bumpy;
                                                        mCharDrivingBumpy();
                                                    }
                                                    mDriveVehicleWithControl(true);
                                                    break;
            
            // A wreck keeps the runner moving without control and reports the death to the game
            // manager on every frame it is seen.
            case clVehicle.enStatus.Wreckage 	:	pVehicleStatus = clVehicle.enStatus.Wreckage;
                                                    mDriveVehicleWithControl(false);
                                                    clGameRefs.pGameManager.mEventRunnerDeathInVehicle();
                                                    break;
            
            case clVehicle.enStatus.EndOfRoad 	:	pVehicleStatus = clVehicle.enStatus.EndOfRoad;
                                                    mDriveVehicleWithControl(false);
                                                    clGameRefs.pGameManager.mEventVehicleEndOfRoad();
                                                    
                                                    mCreateExclamation(new Vector2(-0.3f, 2.7f), 0.0f, 0.6f);
                                                    
                                                    // The end of the road hands over to mDropVehicle,
                                                    // starting from DisableControls.
                                                    pVehicleCtrl = enVehicleCtrl.DisableControls;
                                                    pAutoVehicleCtrl = enAutoVehicleCtrl.Drop;
                                                    pPrgCtrl = enPrgCtrl.AutoControl;
                                                    break;
        }
    }
    
    //-----------------------------------------------------------------------
    // Create/Destroy Runner or Effect within character
    //-----------------------------------------------------------------------
    private void mCreatePrebaf(string aPath, string aName)
    {
        // The object is renamed to aName so mDestroyPrefab can find it by exact name later.
        // Renderers are recolored only when a runner material was loaded.
        string lPath = aPath + aName;
        GameObject lPrefab = null;
        lPrefab = Instantiate(Resources.Load(lPath)) as GameObject;
        lPrefab.name = aName;
        lPrefab.transform.parent = pTransform;
        
        Renderer[] lRenderers = lPrefab.transform.GetComponentsInChildren< Renderer >();
        if(pMaterial != null)
        {
            foreach(Renderer aCmp in lRenderers)
            {
                aCmp.sharedMaterial = pMaterial;
            }
        }
    }

    private void mDestroyPrefab(string aName)
    {
        // Removes every direct child with that name. Unity defers Destroy to the end of the frame,
        // so the loop is not disturbed.
        foreach(Transform aChild in pTransform)
        {
            if(string.CompareOrdinal(aChild.name, aName) == 0)
            {
                Destroy(aChild.gameObject);
            }
        }
    }

    //-------------
    // Dying by an obstacle meteoro
    //-------------
    private void mCreateDeathStars(float aOffsetX, float aOffsetY)
    {
        // The stars are placed relative to the character child's local position, and each death
        // routine passes its own offset.
        string lPath = "Runners/Runner_Stars";
        GameObject lPrefab = null;
        lPrefab = Instantiate(Resources.Load(lPath)) as GameObject;
        lPrefab.name = "Runner_Stars";
        lPrefab.transform.parent = pTransform;
        lPrefab.transform.localPosition = new Vector3(pCharacter.pTransform.localPosition.x + aOffsetX, pCharacter.pTransform.localPosition.y + aOffsetY, 0.0f);
        
        Renderer[] lRenderers = lPrefab.transform.GetComponentsInChildren< Renderer >();
        if(pMaterial != null)
        {
            foreach(Renderer aCmp in lRenderers)
            {
                aCmp.sharedMaterial = pMaterial;
            }
        }
        
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_METEOR_CRASH, false);
    }
    
    /// <summary>
    /// The exclamation is parented to the runner. clExclamation positions it against the character
    /// child and shows it after aDelay for aDuration seconds.
    /// </summary>
    private void mCreateExclamation(Vector2 aOffset, float aDelay, float aDuration)
    {
        string lPath = "Runners/Exclamation";
        GameObject lPrefab = null;
        lPrefab = Instantiate(Resources.Load(lPath)) as GameObject;
        lPrefab.transform.parent = pTransform;
        
        clExclamation lExclamation = lPrefab.transform.GetComponent< clExclamation >();
        lExclamation.mSetPosition(ref pCharacter.pTransform, aOffset);
        lExclamation.mSetTime(aDelay, aDuration);
    }

    //-------------
    // When runner is controlled
    //-------------
    public void mControlBox(bool aEnable)
    {
        // Enables or disables input and publishes whether the player is in control.
        pInput.SetEnabled(aEnable);
        clGameData.pRunner.pIsControlled = aEnable;
    }

    //-------------
    // Dying State
    //-------------
    private void mDyingByCollision()
    {
        switch(pDeathCtrl.pCtrl)
        {
            // Casts down up to 10 units from 0.5 above the runner's base. Subtracting the 0.5
            // start height gives the height above the ground, or 0 if nothing was hit.
            case enDeathCtrl.Prepare 	:	pDistanceFromGround = 0.0f;
                                            Ray lRay = new Ray(new Vector3(pTransform.position.x - 0.2f, pTransform.position.y + 0.5f, pTransform.position.z), -Vector3.up);
                                            RaycastHit lHit = new RaycastHit();
                                            if(Physics.Raycast(lRay, out lHit, 10.0f, pLayerMask.pGround))
                                            {
                                                pDistanceFromGround = (lHit.distance - 0.5f);
                                            }
                                            pDeathCtrl.pCtrl = enDeathCtrl.Execute;
                                            break;

            // Speed eases 8% toward zero per frame. The local direction (-1,-1) makes the runner
            // move back and down, with downward speed scaled by four times the height; a height of
            // 2 gives a downward factor of 8.
            case enDeathCtrl.Execute 	:	pMove.pSpeed = Mathf.Lerp(pMove.pSpeed, 0.0f, 0.08f);
                                            pMove.pDirection = new Vector3(-1.0f, -1.0f, 0.0f);
                                            pMove.pDirection = pTransform.TransformDirection(pMove.pDirection);
                                            pMove.pDirection.x *= pMove.pSpeed;
                                            pMove.pDirection.y *= pDistanceFromGround * 4.0f;
                                            pCharCtrl.Move(pMove.pDirection * pDeltaTime);
                                            
                                            // DeadIdle is queued after DeadImpact by
                                            // mCharDeadImpact, so the sequence ends when the
                                            // impact animation finishes.
                                            if(pCharacter.pAnimation.IsPlaying("DeadIdle"))
                                            {
                                                mCreateDeathStars(-1.13f, 0.6f);					// Asteroid on Impact
                                                
                                                pDeathCtrl.pCtrl = enDeathCtrl.Null;
                                                pEnabled = false;
                                            }
                                            break;
        }
    }
    
    private void mDyingByInVehicle()
    {
        switch(pDeathCtrl.pCtrl)
        {
            case enDeathCtrl.Execute 	:	pDeathCtrl.pTime += pDeltaTime;
                                            // SmoothStep clamps its parameter, so aSpeed reaches
                                            // exactly 0 once 0.75 seconds have passed, which ends
                                            // the sequence.
                                            float aLerp = pDeathCtrl.pTime / 0.75f;
                                            float aSpeed = Mathf.SmoothStep(pMove.pSpeed, 0.0f, aLerp);
                                            
                                            mMoveDirection(aSpeed);
                                            pCharCtrl.Move(pMove.pDirection * pDeltaTime);
                                            
                                            if(aSpeed == 0.0f)
                                            {
                                                mCreateDeathStars(-0.6f, 0.45f);					// Asteroid on Impact
                                                
                                                pDeathCtrl.pCtrl = enDeathCtrl.Null;
                                                pEnabled = false;
                                            }
                                            break;
        }
    }
    
    private void mDyingByCrush()
    {
        switch(pDeathCtrl.pCtrl)
        {
            case enDeathCtrl.Execute 	:	pDeathCtrl.pTime += pDeltaTime;
                                            // Same slowdown over 0.6 seconds, moved through
                                            // mMoveCharacter; the animation is stopped at zero
                                            // speed.
                                            float aLerp = pDeathCtrl.pTime / 0.6f;
                                            float aSpeed = Mathf.SmoothStep(pMove.pSpeed, 0.0f, aLerp);
                                            
                                            mMoveDirection(aSpeed);
                                            mMoveCharacter();
                                            
                                            if(aSpeed == 0.0f)
                                            {
                                                pCharacter.pAnimation.Stop();
                                                mCreateDeathStars(0.75f, 0.8f);						// Asteroid on Impact
                                                
                                                pDeathCtrl.pCtrl = enDeathCtrl.Null;
                                                pEnabled = false;
                                            }
                                            break;
        }
    }
    
    protected void mDying()
    {
        // Runs the per-frame routine for the recorded death reason; reasons without a branch get
        // no per-frame work here.
        switch(pDeathCtrl.pReason)
        {
            case enDeathReason.Collision 	:	mDyingByCollision();
                                                break;
                
            case enDeathReason.InVehicle 	:	mDyingByInVehicle();
                                                break;

            case enDeathReason.Crush 		:	mDyingByCrush();
                                                break;
        }
    }
    
    //-------------
    // Sleep State
    //-------------
    protected void mSleeping()
    {
        // Only the panic stages move the runner; while asleep it stands still.
        if(pSleepCtrl.pCtrl == enSleepCtrl.PanicJump || pSleepCtrl.pCtrl == enSleepCtrl.PanicRun)
        {  
            mMoveDirection();
        }
        switch(pSleepCtrl.pCtrl)
        {
            // Sleeping continues until a hunter exists and its x position reaches -1.0 or more.
            case enSleepCtrl.Sleep 		:	if(clGameRefs.pHunter != null)
                                            {
                                                float aPosX = clGameRefs.pHunter.pTransform.position.x;
                                                if(aPosX >= -1.0f)
                                                {
                                                    mDestroyPrefab("Runner_ZZs");
                                                    clGameRefs.pSoundManager.mStopSound(clGameDefs.cSOUND_RUNNER_SLEEP);
                                                    
                                                    mMoveDirection();
                                                    mCharPanicJumpRun();												// Placed different to avoid sound execute 6 times
                                                    mSetParticleCtrl();
                                                    
                                                    pSleepCtrl.pCtrl = enSleepCtrl.PanicJump;
                                                }
                                            }
                                            break;
                                            
            // PanicRun is queued after PanicJump, so this stage waits for the jump animation to
            // finish before adding the drops effect and the yell.
            case enSleepCtrl.PanicJump 	:	if(pCharacter.pAnimation.IsPlaying("PanicRun"))
                                            {
                                                mRunningEffects(enCharState.Null);
                                                mCreatePrebaf("Runners/", "Runner_Drops");
                                                mCharPlaySoundYell();
                                                
                                                pSleepCtrl.pCtrl = enSleepCtrl.PanicRun;
                                            }
                                            break;

            case enSleepCtrl.PanicRun 	:	pSleepCtrl.pTime += pDeltaTime;
                                            if(pSleepCtrl.pTime > 1.5f)
                                            {
                                                // During a head start the runner keeps panic-running
                                                // and the timer restarts. Otherwise control is
                                                // handed over, and the distance marker is set only
                                                // for a normal start.
                                                if(!clGameData.pGame.pHeadStart.pEnabled)
                                                {
                                                    mDestroyPrefab("Runner_Drops");
                                                    
                                                    pSleepCtrl.mReset();
                                                    mCharRun();
                                                    mControlBox(true);
                                                    
                                                    if(clGameData.pGame.pStartWith == clGameData.enGameStart.Normal)
                                                    {
                                                        clGameData.pDistance.mSetMarker(pTransform.position);
                                                    }
                                                    clGameData.pGame.pMode = clGameData.enGameMode.Run;
                                                    pActionState = enActionState.Run;
                                                    pPrgCtrl = enPrgCtrl.Running;
                                                }
                                                else
                                                {
                                                    pSleepCtrl.pTime = 0.0f;				// Keep running with sleeping character
                                                }
                                            }
                                            mRunningEffects(enCharState.Null);
                                            break;
        }
        
        mMoveCharacter();
    }

    //-------------
    // Controls to dying characters
    //-------------
    public void mDeathByCollision()
    {
        // Removes effects and input, then starts the impact animation. The Prepare stage measures
        // the ground on the next death frame.
        mKillAllParticles(false);
        mControlBox(false);
        
        pShadow.pAnimation.Play("Impact");				// Play shadow confused after collision with asteroid

        mCharDeadImpact();
        pDeathCtrl.pReason = enDeathReason.Collision;
        pDeathCtrl.pCtrl = enDeathCtrl.Prepare;
        pDeathCtrl.pTime = 0.0f;
        pPrgCtrl = enPrgCtrl.Dying;
    }

    public void mDeathByEaten()
    {
        // Being eaten only hides the runner; no death animation is run.
        pPrgCtrl = enPrgCtrl.Dying;
        pTransform.gameObject.SetActive(false);						// Hide game object
    }
	
    public void mDeathByCrush()
    {
        mControlBox(false);
        pDeathCtrl.pReason = enDeathReason.Crush;
        // Crush skips Prepare so the slowdown starts on the first death frame.
        pDeathCtrl.pCtrl = enDeathCtrl.Execute;						// No delay to prepare
        pDeathCtrl.pTime = 0.0f;
        pPrgCtrl = enPrgCtrl.Dying;
    }

    public void mDeathByHunter()
    {
        mControlBox(false);

        pDeathCtrl.pReason = enDeathReason.Hunter;
        pDeathCtrl.pCtrl = enDeathCtrl.Prepare;
        pDeathCtrl.pTime = 0.0f;
        pPrgCtrl = enPrgCtrl.Dying;
    }
    
    /// <summary>
    /// Uses the wreck animation and starts Execute immediately, with no Prepare stage.
    /// </summary>
    public void mDeathInVehicle()
    {
        mControlBox(false);
        mCharDrivingWreck();

        pDeathCtrl.pReason = enDeathReason.InVehicle;
        pDeathCtrl.pCtrl = enDeathCtrl.Execute;								// No delay to prepare
        pDeathCtrl.pTime = 0.0f;
        pPrgCtrl = enPrgCtrl.Dying;
    }
    
    //-----------------------------------------------------------------------
    // Change track: position and colliders
    //-----------------------------------------------------------------------
    private void mMoveToAnotherTrack(ref float aPosY, ref float aPosZ, ref bool aDone)
    {
        // pTrack.pCurrent is already the destination. Depth moves four times as fast as height;
        // for example, with a speed of 5 at 60 fps, each frame moves y by 0.083 and z by 0.333.
        float aSpeed = pDef.pCharacter.pTrackChangeSpeed;
        float aSpeedZOrder = (aSpeed * 4.0f);
        
        switch(pTrack.pCurrent)
        {
            case 0 			:	aPosY -= (aSpeed * pDeltaTime);
                                aPosZ -= (aSpeedZOrder * pDeltaTime);
                                aDone = aPosY <= pDef.pCharacter.pTrackLocalPosY[pTrack.pCurrent] ? true : false;
                                // Grass fires once when the depth crosses 2.5 on the way to either
                                // track.
                                if(aPosZ <= 2.5f && pParticleCtrl.pGrass.pCanFire)
                                {
                                    mFireParticleGrass();
                                }
                                break;
                    
            case 1 			:	aPosY += (aSpeed * pDeltaTime);
                                aPosZ += (aSpeedZOrder * pDeltaTime);
                                aDone = aPosY >= pDef.pCharacter.pTrackLocalPosY[pTrack.pCurrent] ? true : false;
                                if(aPosZ >= 2.5f && pParticleCtrl.pGrass.pCanFire)
                                {
                                    mFireParticleGrass();
                                }
                                break;
        }
        
        // Completion is judged by height alone. Both height and depth are then snapped to the
        // destination's exact values, and the new track is published.
        if(aDone)
        {
            aPosY = pDef.pCharacter.pTrackLocalPosY[pTrack.pCurrent];
            aPosZ = cTRACK_ZORDER[pTrack.pCurrent];
            clGameData.pRunner.pTrackNum = pTrack.pCurrent;
            pTrack.pChange = false;
        }
    }
    
    private void mChangeTrack()
    {
        if(pTrack.pChange)
        {
            // Height is applied to the character child and depth to the root, and the particle
            // holder follows the character's local position.
            float aPosY = pCharacter.pTransform.localPosition.y;
            float aPosZ = pTransform.position.z;
            
            bool aDone = false;
            mMoveToAnotherTrack(ref aPosY, ref aPosZ, ref aDone);
            pCharacter.pTransform.localPosition = new Vector3(pCharacter.pTransform.localPosition.x, aPosY, pCharacter.pTransform.localPosition.z);
            pParticles.localPosition = pCharacter.pTransform.localPosition;
            
            pTransform.position = new Vector3(pTransform.position.x, pTransform.position.y, aPosZ);
        }
    }
    
    private void mChangeTrackWithVehicle()
    {
        if(pTrack.pChange)
        {
            float aPosY = pCharacter.pTransform.localPosition.y;
            float aPosZ = pTransform.position.z;
            
            bool aDone = false;
            mMoveToAnotherTrack(ref aPosY, ref aPosZ, ref aDone);
            // The vehicle receives the destination, speed, frame time and done flag, so it
            // finishes its move on the same frame as the runner.
            pVehicle.pScript.mMoveToAnotherTrack(pTrack.pCurrent, pDef.pCharacter.pTrackChangeSpeed, pDeltaTime, aDone);
            
            pCharacter.pTransform.localPosition = new Vector3(pCharacter.pTransform.localPosition.x, aPosY, pCharacter.pTransform.localPosition.z);
            pParticles.localPosition = pCharacter.pTransform.localPosition;
            
            pTransform.position = new Vector3(pTransform.position.x, pTransform.position.y, aPosZ);
        }
    }

    //-----------------------------------------------------------------------
    // Check if run is stoped
    //-----------------------------------------------------------------------
    private void mCheckRunningHasStopped()
    {
        // Compares the previous frame's published x with the current x. If there is no forward
        // progress for more than 0.1 seconds while grounded or over ground, a collision death is
        // reported.
        if(clGameData.pRunner.pPosition.x >= pTransform.position.x)
        {
            if(pCharCtrl.isGrounded || pRayGround.pHit)
            {
                clGameData.pRunner.pStopTime += pDeltaTime;
                if(clGameData.pRunner.pStopTime > cTIME_DURATION_STOP /*0.1f*/)
                {
                    clGameRefs.pGameManager.mEventRunnerDeathByCollision(string.Empty);
                }
            }
        }
        else
        {
            // Any forward movement resets the stop timer.
            clGameData.pRunner.pStopTime = 0.0f;
        }
    }

    //<summary>
    //Get Throwables from it's item
    //</summary>
    private int mGetThrowableIdxFromItemName(string aItemName)
    {
        // Replaces the first four characters of the item name with THR_, so XXX_Rock becomes
        // THR_Rock. Names shorter than four characters throw, and -1 is returned when no throwable
        // has that name.
        string lName = "THR_" + aItemName.Substring(4);
        for(int lIdx = 0, lCount = clThrowableDefs.cTHROWABLE_TYPES_DEF.Length; lIdx < lCount; lIdx++)
        {
            if(string.CompareOrdinal(clThrowableDefs.cTHROWABLE_TYPES_DEF[lIdx].pName, lName) == 0)
            {
                return lIdx;
            }
        }
        return -1;
    }

    //<summary>
    //Throw throwable
    //</summary>
    protected void mThrowItem(string aItemName)
    {
        // The throw animation and counter happen even when no throwable matches the item.
        mCharTrowItem();

        int lThrowableIdx = mGetThrowableIdxFromItemName(aItemName);
        if(lThrowableIdx > -1)
        {
            string lPath = "Throwables/Throwable_" + clThrowableDefs.cTHROWABLE_TYPES_DEF[lThrowableIdx].pAssetPath;
            GameObject lPrefab = null;
            lPrefab = Instantiate(Resources.Load(lPath)) as GameObject;
            lPrefab.transform.parent = pTransform;
            
            // The thrown object is lowered by 0.86 when the runner's depth is below 2.5, that is,
            // on the bottom track side.
            float aOffsetY = (pTransform.position.z < 2.5) ? -0.86f : 0.0f;
            lPrefab.transform.localPosition = new Vector3(0.0f, aOffsetY, 0.0f);
        }
    }

    //<summary>
    //Gadgets
    //</summary>
    protected void mGadgets()
    {
        if(clGameData.pGadgets.pMagnet.pEnabled)
        {
            // The attraction radius comes from the definition, indexed by magnet level. Above
            // level 1 the sphere is centered at depth 2.5, so items on either track are reached.
            float aRadius = pDef.pGadgets.pMagnet[clGameData.pGadgets.pMagnet.pLevel];
            
            Vector3 aPosition = pTransform.position;
            if(clGameData.pGadgets.pMagnet.pLevel > 1)
            {
                aPosition.z = 2.5f;
            }
            Collider[] aHits = Physics.OverlapSphere(aPosition, aRadius, pLayerMask.pItem);
            for(int aIdx = 0; aIdx < aHits.Length; aIdx++)
            {
                // Expects each item collider to sit two levels below its clItem object; hits
                // without one are skipped.
                clItem lItem = aHits[ aIdx ].transform.parent.parent.GetComponent< clItem >();
                if(lItem != null)
                {
                    lItem.mAttracted();
                }
            }
        }
    }

    //<summary>
    //Public Setters
    //</summary>
    public void mSetCharacter(int aID, bool aApplyDef)
    {
        pType = enCharacterType.Runner;
        pID = aID;
        // pID indexes the runner definitions and, later, the pitch table. With aApplyDef false,
        // only the type, ID and definition are set.
        pDef = clRunnerDefs.cRUNNER_DEFS[pID];
        if(aApplyDef)
        {
            mSetCharacterMaterial();
            // Applying the definition resets the run speed to 8 and loads jump speeds and ability
            // availability from it.
            pMove.pSpeed = 8.0f;
            pJump.pNormal = pDef.pCharacter.pSpeed.pJump;
            pJump.pBoost = pDef.pCharacter.pSpeed.pJumpBoost;
            pGlide.pAvailable = pDef.pAbilities.pGlide.pEnabled;
            pWeight.pAvailable = pDef.pAbilities.pWeight.pEnabled;
        }
        clGameData.pRunner.pID = pID;
    }
    
    protected void mModeSleep()
    {
        // Starts the sleeping sequence; mSleeping then runs it until the hunter approaches.
        mCharSleep();
        
        pAutoCtrl = enAutoCtrl.Sleep;
        pSleepCtrl.pCtrl = enSleepCtrl.Sleep;
        pPrgCtrl = enPrgCtrl.AutoControl;
    }
    
    protected void mModeRun()
    {
        pPrgCtrl = enPrgCtrl.Running;
    }
    
    protected void mModeRevive()
    {
        // Marks the revive position for distance tracking before the revive sequence begins.
        clGameData.pDistance.mSetMarker(pTransform.position);
        
        pAutoCtrl = enAutoCtrl.Revive;
        pReviveCtrl.pCtrl = enReviveCtrl.Start;
        pPrgCtrl = enPrgCtrl.AutoControl;
    }

    //-------------
    // Grab / Eat checks
    //-------------
    public bool mCanBeGrabbed()
    {
        // Grabbing needs Running mode, the Run action state and a grounded runner.
        if(pPrgCtrl == enPrgCtrl.Running && pCharCtrl.isGrounded && pActionState == enActionState.Run)
        {
            return true;
        }
        return false;
    }

    public bool mCanBeEaten()
    {
        if(pPrgCtrl == enPrgCtrl.Running && pActionState == enActionState.Run)
        {
            // Either the runner's own immunity or the global immunity flag prevents being eaten.
            if(pDef.pAbilities.pImmunity.pPlants || clGameData.pImmunity.pPlants)
            {
                return false;
            }
            return true;
        }
        return false;
    }
    
    public bool mIsImmunePlants()
    {
        return pDef.pAbilities.pImmunity.pPlants;
    }

    public bool mIsImmuneBees()
    {
        return pDef.pAbilities.pImmunity.pBees;
    }
    
    public bool mIsImmuneHunter()
    {
        // The global hunter immunity takes priority over the definition's value.
        if(clGameData.pImmunity.pHunter)				// Mikah hat unlocked
        {
            return true;
        }
        return pDef.pAbilities.pImmunity.pHunter;
    }
    
    public bool mIsSliding()
    {
        return (pCharState == enCharState.Slide);
    }
    
    //-------------
    // Character states and animations
    //-------------
    public void mCharSleep()
    {
        mCreatePrebaf("Runners/", "Runner_ZZs");												// Character Runner_ZZs
        
        mSetCharState(enCharState.Sleep, enGravityMode.Normal);
        mSetCharAnim("Sleep", string.Empty, false);
    }
    
    public void mCharPanicJump()
    {
        mCharPlaySoundJump();
        mSetCharState(enCharState.Panic, enGravityMode.Normal);
        mSetCharAnim("PanicJump", string.Empty, true);
        // The panic jump launches with the definition's normal jump speed.
        pMove.pDirection.y = pDef.pCharacter.pSpeed.pJump;
    }
    
    public void mCharPanicJumpRun()
    {
        mCharPlaySoundSurprised();
        mSetCharState(enCharState.Panic, enGravityMode.Normal);
        // Queues PanicRun, which mSleeping's PanicJump stage waits for before moving on.
        mSetCharAnim("PanicJump", "PanicRun", true);
        pMove.pDirection.y = pDef.pCharacter.pSpeed.pJump;
    }
    
    public void mCharPanicRun()
    {
        // The panic run uses the Run state, so ground effects and later running checks treat it as
        // normal running.
        mSetCharState(enCharState.Run, enGravityMode.Forced);
        mSetCharAnim("PanicRun", string.Empty, true);
    }
    
    public void mCharRun()
    {
        mSetCharState(enCharState.Run, enGravityMode.Forced);
        switch(pID)
        {
            // The hover runner uses the AirSkate animation only when close to the ground.
            // Otherwise it uses Run, which also hides its trail and sound through the effect
            // checks.
            case clRunnerDefs.cRUNNER_D 	:	if(pRayGround.pHit && pRayGround.pDistance < pDef.pRaycast.pTrack.pGroundDistance)
                                                            {
                                                                mSetCharAnim("AirSkate", string.Empty, true); 							// Hoverboard Mikah
                                                            }
                                                            else
                                                            {
                                                                mSetCharAnim("Run", string.Empty, true);
                                                            }
                                                            break;

            default		 								:	mSetCharAnim("Run", string.Empty, true);
                                                            break;
        }
    }

    public void mCharJump(float aSpeedJump)
    {
        mCharPlaySoundJump();
        // Hides the hover trail before leaving the ground; for other runners it winds down the
        // dust.
        mKillParticleRun();															// Remove Hoverboard trail
        mSetCharState(enCharState.Jump, enGravityMode.Normal);
        mSetCharAnim("Jump", "JumpIdle", true);
        pMove.pDirection.y = aSpeedJump;
    }

    public void mCharJump()
    {
        mCharJump(pDef.pCharacter.pSpeed.pJump);
    }
    
    public void mCharJumpBoost()
    {
        mCharPlaySoundJumpBoost();
        mSetCharState(enCharState.JumpBoost, enGravityMode.Normal);
        mSetCharAnim("JumpBoost", "JumpBoostIdle", true);
        // Zeroes the vertical speed; mRunning then sets the boost speed right after calling this.
        pMove.pDirection.y = 0.0f;
    }
    
    public void mCharJumpBoostIdle()
    {
        mSetCharState(enCharState.JumpBoost, enGravityMode.Normal);
        mSetCharAnim("JumpBoostIdle", string.Empty, true);
        // Used when the runner falls off an edge, leaving it in a boost state with no vertical
        // speed and no new animation sound.
        pMove.pDirection.y = 0.0f;
    }
    
    private void mCharSlide()
    {
        mCharPlaySoundSlide();
        // The slide effect must be named RunnerSlide so mKillParticle can find it when the slide
        // ends or is cut short.
        mFireParticle("RunnerSlide", cPARTICLE_OFFSET_RUNNER_SLIDE, true, true);
        mSetCharState(enCharState.Slide, enGravityMode.Forced);
        mSetCharAnim("SlideIn", "SlideIdle", true);
        pTimeCount.pSlide = 0.0f;
    }
    
    public void mCharGlide()
    {
        mSetCharAnim("JetActive", "JetIdle", true);
    }
    
    public void mCharPanicBurn()
    {
        mCharPlaySoundYell();
        mFireParticle("RunnerBurn", cPARTICLE_OFFSET_RUNNER_BURN, true, false);
        mSetCharState(enCharState.Panic, enGravityMode.Forced);
        mSetCharAnim("PanicRun", string.Empty, true);
        // Panic lasts cTIME_DURATION_PANIC from here; the burn effect is removed when it ends or
        // the runner falls.
        pTimeCount.pPanic = 0.0f;
    }
    
    public void mCharPanicBees()
    {
        mCharPlaySoundYell();
        mSetCharState(enCharState.Panic, enGravityMode.Forced);
        mSetCharAnim("PanicRun", string.Empty, true);
        pTimeCount.pPanic = 0.0f;
    }
    
    public void mCharTrip()
    {
        mCharPlaySoundTrip();
        // Tripping removes all effects, and its duration comes from the upgrade-indexed trip time.
        mKillAllParticles(false);
        mSetCharState(enCharState.Trip, enGravityMode.Forced);
        mSetCharAnim("Trip", "TripIdle", false);
        pTimeCount.pTrip = 0.0f;
    }
    
    private void mCharTrowItem()
    {
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_THROW_ITEM);
        
        // Counts every throw in clGameData, whether or not a throwable was spawned.
        clGameData.pRunner.pCount.pTrowItem++;
        mSetCharState(enCharState.Throw, enGravityMode.Normal);
        mSetCharAnim("Throw", string.Empty, true);
        pTimeCount.pThrow = 0.0f;
    }
    
    private void mCharDeadImpact()
    {
        mStopLoopSounds();
        mCharPlaySoundSlam(); // Impact
        mSetCharState(enCharState.Dead, enGravityMode.Forced);							// Execute asteroid impact
        // DeadIdle is queued so mDyingByCollision can detect the end of the impact.
        mSetCharAnim("DeadImpact", "DeadIdle", false);
    }
    
    public void mCharDrivingSteady()
    {
        mSetCharState(enCharState.Drive, enGravityMode.Forced);
        mSetCharAnim("DriveSteadyIdle", string.Empty, true);
    }
    
    public void mCharDrivingBumpy()
    {
        mSetCharState(enCharState.Drive, enGravityMode.Forced);
        mSetCharAnim("DriveBumpyIdle", string.Empty, true);
    }
    
    public void mCharDrivingWreck()
    {
        mSetCharState(enCharState.Drive, enGravityMode.Forced);
        mSetCharAnim("DriveWreck", "DriveWreckIdle", true);
    }

    //<summary>
    //Character runner sounds
    //</summary>
    public void mCharPlaySoundTrackChange()
    {
        // The runner with ID clRunnerDefs.cRUNNER_J uses its own sound at default pitch. Every
        // other runner plays the shared sound at 1.0 plus its pitch-table entry.
        if(pID != clRunnerDefs.cRUNNER_J)			// Not a robot
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_TRACK, false, 1.0f + cCHARACTER_PITCH_TABLE[pID]);
        }
        else
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_ROBOT_TRACK);
        }
    }
    
    public void mCharPlaySoundJump()
    {
        if(pID != clRunnerDefs.cRUNNER_J)			// Not a robot
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_JUMP, false, 1.0f + cCHARACTER_PITCH_TABLE[pID]);
        }
        else
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_ROBOT_JUMP);
        }
    }

    public void mCharPlaySoundJumpBoost()
    {
        if(pID != clRunnerDefs.cRUNNER_J)			// Not a robot
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_JUMP_BOOST, false, 1.0f + cCHARACTER_PITCH_TABLE[pID]);
        }
        else
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_ROBOT_JUMPBOOST);
        }
    }
    
    public void mCharPlaySoundTrip()
    {
        if(pID != clRunnerDefs.cRUNNER_J)			// Not a robot
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_TRIP, false, 1.0f + cCHARACTER_PITCH_TABLE[pID]);
        }
        else
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_ROBOT_TRIP);
        }
    }
    
    public void mCharPlaySoundSlide()
    {
        if(pID != clRunnerDefs.cRUNNER_J)			// Not a robot
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_SLIDE, false, 1.0f + cCHARACTER_PITCH_TABLE[pID]);
        }
        else
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_ROBOT_SLIDE);
        }
    }
    
    public void mCharPlaySoundSlam()
    {
        if(pID != clRunnerDefs.cRUNNER_J)			// Not a robot
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_SLAMS, false, 1.0f + cCHARACTER_PITCH_TABLE[pID]);
        }
        else
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_ROBOT_SLAMS);
        }
    }
    
    public void mCharPlaySoundOhOh(float defaultPitch)
    {
        if(pID != clRunnerDefs.cRUNNER_J)			// Not a robot
        {
            // Uses the caller's base pitch plus the table entry; for example, a base of 1.2 with
            // an entry of -0.2 gives 1.0.
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_OHOH, false, defaultPitch + cCHARACTER_PITCH_TABLE[pID]);
        }
        else
        {
            // The other branch passes the base pitch straight through to mPlaySound without the
            // looping flag used in the first branch.
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_ROBOT_OHOH, defaultPitch);
        }
    }
    
    public void mCharPlaySoundSurprised()
    {
        if(pID != clRunnerDefs.cRUNNER_J)			// Not a robot
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_SURPRISED, false, 1.0f + cCHARACTER_PITCH_TABLE[pID]);
        }
        else
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_ROBOT_SURPRISED);
        }
    }
    
    public void mCharPlaySoundFall()
    {
        if(pID != clRunnerDefs.cRUNNER_J)			// Not a robot
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_FALL, false, 1.0f + cCHARACTER_PITCH_TABLE[pID]);
        }
        else
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_ROBOT_FALL);
        }
    }

    public void mCharPlaySoundYell()
    {
        if(pID != clRunnerDefs.cRUNNER_J)			// Not a robot
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_YELL, false, 1.0f + cCHARACTER_PITCH_TABLE[pID]);
        }
        else
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_ROBOT_YELL);
        }
    }

}
