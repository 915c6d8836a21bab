using UnityEngine;

/// <summary>
/// Robot head enemy driven by a state machine: RESET waits for the runner, ENTER rises in, IDLE
/// speaks and plans attacks, ATTACK runs lasers, GO_AWAY leaves, DEAD hides the object. Animation
/// callbacks move it between states, and timed fallbacks cover callbacks that never arrive.
/// </summary>
public class clEnemy_N : clEnemy
{
    //-: Constants
    const float IDLE_ATTACK_DELAY = 1.5f;
    const float cRAYCAST_GROUND_DISTANCE = 50.0f;
    const float LASER_Z_ORDER = -6.0f;
    const float LASER_EYE_OFFSET = 0.0f;
    const float LASER_TOP_TRACK_OFF_Y = 0.8f;
    const float LASER_BOTTOM_TRACK_OFF_Y = -0.2f;
    const float SPEAK_WAVE_LENGTH = 3.6f;

    //-: Head state constants
    public const int HEAD_STATE_RESET = 0;
    public const int HEAD_STATE_IN	  = 1;
    public const int HEAD_STATE_IDLE  = 2;
    public const int HEAD_STATE_OUT   = 3;
    //-: Eyes state constants
    public const int EYE_STATE_DEFAULT       = 0;
    public const int EYE_STATE_IDLE          = 1;
    public const int EYE_STATE_ATTACK        = 2;
    public const int EYE_STATE_ATTACK_CRATER = 3;
    //-: Speak state constants
    public const int SPEAK_STATE_IDLE		= 0;
    public const int SPEAK_STATE_SPEAKING	= 1;

    //-: Global state constants
    public const int STATE_RESET		= 0;
    public const int STATE_ENTER		= 1;
    public const int STATE_IDLE			= 2;
    public const int STATE_ATTACK		= 3;
    public const int STATE_GO_AWAY		= 4;
    /// <summary>
    /// Kept far outside the other state values so it can never be mistaken for one of them.
    /// </summary>
    public const int STATE_DEAD			= 333;

    //-: Attack modes
    public const int MODE_LASER_SCAN	= 0;
    public const int MODE_LASER_CRATER	= 1;

    //-: Monsters' components
    public Animator pHeadAC;
    public Animator pEyesAC;
    public Animator pMouthAC;
    public Transform pEyeL;
    public Transform pEyeR;
    public LineRenderer pLineRenderEyeL;
    public LineRenderer pLineRenderEyeR;
    public clEnemy_N_Eyes pEyesScript;
    public Transform pColliders;

    //-: Material Configurations
    public Material pMaterialLaserA;
    public Material pMaterialLaserB;

    //-: Disco Fever component
    public GameObject MirrorBallL;
    public GameObject MirrorBallR;
    public GameObject MirrorParticlesL; 
    public GameObject MirrorParticlesR;
    public GameObject ParticleDiscoFlash;

    //-: Animation state variables
    int pHeadState, pEyesState, pSpeakState;
    int pHeadStateHash, pEyesStateHash, pSpeakStateHash;
    /// <summary>
    /// Shared by ENTER, IDLE and GO_AWAY as their timer, so every transition must reset it to zero
    /// or the next state starts part-way through.
    /// </summary>
    float elapsedTime;                  // Instance elapsed time (general purpose)
    public float globalStateElapsedTime; // Track global state time to not exceed a specific maximum time
    float speakElapsedTime;             // Instance elapsed time (for speak synch)
    public int pCurrentState;			// Monster instance state (see constants)
    int pAttackTrack;					// Track where the monster will attack
    /// <summary>
    /// Stored as a float but counted up by one per finished attack and compared against
    /// pTargetAttackCount.
    /// </summary>
    float pCurrentAttack;
    int pTargetAttackCount;
    
    // Lasers external control variables
    bool lasersActive;					// Flag to control the laser death ray rendering & logic
    Vector3 laserTargetPosL;			// Left laser eye target
    Vector3 laserTargetPosR;			// Right laser eye target
    float laserTargetPosY_L;
    float laserTargetPosY_R;
    float laserStartPosX;
    float laserEndPosX;

    GameObject parLaserLoop;			// Reference on the loop particles
    /// <summary>
    /// Cycles 0..3, so the laser material swaps on every second update: A at 0, B at 2.
    /// </summary>
    int flipLaserMaterial;
  
    stSound pSound;						// Sound loop storage

    // Gameplay variables
    int pAttackMode = MODE_LASER_SCAN;
    clAssetManager pAssetManager;


    bool discoFever = false;

    //:  Disable as default paused
    public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
    {
        // The behaviour and HUE indices are mapped through the definition tables, so pBehavior
        // holds the table's pID rather than the raw argument.
        pType       = aType;                     // Set the enemy type
        pID         = aID;                       // Set the enemy identificatior
        pBehavior   = clEnemyDefs.cBEHAVIOUR_DEF[pID][aBehavior].pID; // Store the enemy behavior option
        pHUE        = clEnemyDefs.cSHADER_DEF[aHUE].pID;  // Store the enemy HUE option

        // mReset runs before the state setup below and parks the colliders; everything after it
        // restores a pooled instance to a fresh encounter.
        mReset();                                // Return to defaults the instance

        // Caching state hash values (improves performance for larger scenes)
        pEyesStateHash  = Animator.StringToHash("pEyesState");  
        pHeadStateHash  = Animator.StringToHash("pHeadState");
        pSpeakStateHash = Animator.StringToHash("pSpeakState");

        // reset the state
        pHeadState = HEAD_STATE_RESET;     
        pEyesState = EYE_STATE_DEFAULT;  
        pSpeakState = SPEAK_STATE_IDLE;
        
        // Pushed to the animators straight away so a reused instance does not resume the pose it
        // had on its last run.
        pHeadAC.SetInteger(pHeadStateHash,  pHeadState);
        pEyesAC.SetInteger(pEyesStateHash,  pEyesState);
        pMouthAC.SetInteger(pSpeakStateHash, pSpeakState);

        // elapsed time to zero
        speakElapsedTime = 0.0f;            
        elapsedTime      = 0.0f;
        pCurrentAttack   = 0.0f;
        // The DJ runner turns the encounter into a disco show
        if( clGameData.pRunner.pID == 7 )
            discoFever = true;
        else
            discoFever = false;

        MirrorBallL.SetActive(false);
        MirrorBallR.SetActive(false);
        MirrorParticlesL.SetActive(false);
        MirrorParticlesR.SetActive(false);
        ParticleDiscoFlash.SetActive(false);
        
        // Set the Scan / Crater attack variation
        if(pBehavior == 15)  {      
            pAttackMode = MODE_LASER_CRATER; // Crater attack
            pTargetAttackCount = 3;
        }
        else {
            pAttackMode = MODE_LASER_SCAN;
            pTargetAttackCount = 2;
        }
        
        // Reset the variables
        lasersActive     = false;
        flipLaserMaterial = 0;
        pCurrentState    = STATE_RESET;

        // reset the laser visibility
        pLineRenderEyeL.enabled = false;
        pLineRenderEyeR.enabled = false;
      
        globalStateElapsedTime = 0.0f;
        ResetSoundLoop();
        
        // Align the robot on the correct Y position
        pTransform.position = new Vector3( pTransform.position.x, clGameRefs.pCamera.pTransform.position.y - clGameRefs.pCamera.pScript.pViewSize.pMax.pHeight, pTransform.position.z);
        // Create the particles loop instance
        if(parLaserLoop == null) {
            string path = "Particles/PAR_RobotLaserTrail";
             // load the prefab from resources (in memory) 
            parLaserLoop = Instantiate (Resources.Load(path)) as GameObject;    
            // If the prefab fails to load, parLaserLoop stays null and is retried on the next
            // mDefaults call, but the laser code uses it without checking.
            if (parLaserLoop != null)
            {
                parLaserLoop.name = "RobotLaserTrail";
                parLaserLoop.transform.parent = pParticles.transform;
                parLaserLoop.gameObject.SetActive(false);
            }
            else
            {
                Debug.Log("ERROR: Laser particles loop could not be instantiated!");
            }
        }
        else {
            parLaserLoop.SetActive(false);
        }
        
        pEnabled = true;
    }

    //:  Reset to standard values
    public override void mReset()
    {
        // Call the base version of the method
        base.mReset();

        // Put the laser collider in the initial position
        pColliders.position = pTransform.position;

        // Keep it paused (will be activated by the enemy controller)
        pColliders.gameObject.SetActive(false);
    }

    //: Override the 'character impact' event
    public  override void mCharacterImpact()
    {
        clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_ROBOT_LASER_ZAP, 1, null);
    }


    // Use this for initialization.
    void Start()
    {
        pAssetManager = clGameRefs.pAssetManager.pScript;
    }

    // Update is called once per frame.
    void Update()
    {
        if(pEnabled && !clGameData.pPaused)
        {
            // Store the delta time (for performance efficiency)
            pDeltaTime = Time.deltaTime;

            // The 35 second watchdog only runs once the encounter has begun, so a head waiting in
            // RESET never times out.
            if(pCurrentState != STATE_RESET)
            {
                globalStateElapsedTime += pDeltaTime;
                if(globalStateElapsedTime > 35.0f) {
                    Debug.Log("Catastrophic failure! killing the enemy...");
                    pCurrentState = STATE_DEAD;
                }
            }

            // This section simulates the real time anim sync
            switch(pCurrentState)
            {
                case STATE_RESET:
                    // Check for runner X position and fire when it passes enemy position
                    if (pTransform.position.x < clGameData.pRunner.pPosition.x)
                    {
                        pTransform.position = new Vector3( clGameRefs.pCamera.pTransform.position.x, clGameRefs.pCamera.pTransform.position.y, pTransform.position.z);
                        pHeadState = HEAD_STATE_IN; 	// Head state
                        pHeadAC.SetInteger(pHeadStateHash, pHeadState);

                        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_ROBOT_HEADIN);

                        // Flag to enter in the 'ready' state
                        pCurrentState = STATE_ENTER;		
                    }
                break;
                // Simulates the entering event
                case STATE_ENTER:
                    elapsedTime += pDeltaTime;
                    // Fallback in case the animation callback does not arrive in time
                    if( elapsedTime >= 2.0f ) {
                        EnterIdleState();
                        Debug.Log("Head in event failed! using time test");
                    }
                break;
                // Idle animation and behaviour
                case STATE_IDLE:
                    // Dont start an attack if its dying
                    if(!clGameData.pGame.pDeathOver) 
                    {
                        if(!discoFever)
                        {
                            HandleMouthSync();
                        
                            // Idle loop
                            elapsedTime += Time.deltaTime;
                            // Time to plan an attack
                            if(elapsedTime >= IDLE_ATTACK_DELAY) {
                                elapsedTime = 0.0f;

                                if(pAttackMode == MODE_LASER_SCAN) {
                                    PrepareForTheAttack();
                                }
                                if(pAttackMode == MODE_LASER_CRATER) {
                                    PrepareForCraterAttack();
                                }
                                
                            }
                        }
                        else // FOREVER DISCO!
                        {
                            elapsedTime += Time.deltaTime;
                            // In disco mode the head never attacks: after 4 s it leaves, resumes
                            // the music and stops the runner's DJ particles.
                            if( elapsedTime >= 4.0f ) {
                               
                                elapsedTime = 0.0f;
                                pEyesState = EYE_STATE_DEFAULT;
                                pEyesAC.SetInteger(pEyesStateHash, pEyesState);
                               
                                pHeadState = HEAD_STATE_OUT; 	// Head state
                                pHeadAC.SetInteger(pHeadStateHash, pHeadState);

                                if( !clGameData.pGame.pDeathOver )
                                    clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_ROBOT_HEADIN);

                                if(discoFever)
                                {
                                    clGameRefs.pSoundManager.mPauseMusic(false);
                                    clGameRefs.pRunner.pScript.mKillParticleDJ();
                                }
                                ParticleDiscoFlash.SetActive(false);
                                
                                pCurrentState = STATE_GO_AWAY;
                            }
                        }
                    }
                break;
                // Attack animation and behaviour
                case STATE_ATTACK:
                   
                    // Update the laser logic
                    if(pAttackMode == MODE_LASER_SCAN) {
                        // Lasers udpate & control...
                        if(lasersActive) {
                            UpdateLasersAndColiders();
                            mShake(0.2f);
                        }
                    }
                    if(pAttackMode == MODE_LASER_CRATER) {
                        if(lasersActive) {
                            UpdateLaserCraterAttack();
                        }
                        
                    }

                    HandleMouthSync();
                break;
                // Simmulates go away event (fail)
                case STATE_GO_AWAY:
                    elapsedTime += pDeltaTime;
                    // If HeadIsOut never arrives, the enemy dies after 5 s in GO_AWAY.
                    if(elapsedTime >= 5.0f)
                    {
                        pCurrentState = STATE_DEAD;
                        Debug.Log("Head out event failed! using time test");
                    }
                break;
                case STATE_DEAD:
                    // Hide the monster
                    gameObject.SetActive(false);
                break;
            }
        }
    }

     //:  Handle the enemy movement (runs after everything on the frame)
     void LateUpdate()
    {
        // The head tracks the camera only while on screen, before it leaves. It moves at 8 units/s
        // in X and snaps Y to the camera each frame.
        if(pEnabled && !clGameData.pPaused && pCurrentState != STATE_DEAD && pCurrentState != STATE_RESET && pCurrentState != STATE_GO_AWAY) 
        {
            // Follow the camera to the right
            float newPosX = pTransform.position.x + (8.0f * pDeltaTime);
            pTransform.position = new Vector3(newPosX, clGameRefs.pCamera.pTransform.position.y, pTransform.position.z);
        }
    }


    //:  Simulate animation behaviour for the mouth
    void HandleMouthSync()
    {
        speakElapsedTime += Time.deltaTime;
        
        // The mouth returns to idle once 3.6 s have passed while speaking. speakElapsedTime is
        // never reset after mDefaults, so only the first speech is timed this way.
        if(speakElapsedTime >= SPEAK_WAVE_LENGTH && pSpeakState == SPEAK_STATE_SPEAKING) { 
            pSpeakState = SPEAK_STATE_IDLE;
            pMouthAC.SetInteger(pSpeakStateHash, pSpeakState);
        }
    }


    //:  Enter/activate the pIdle animation
    void EnterIdleState()
    {
        // Clears the ENTER timer so IDLE counts its attack delay from zero.
        elapsedTime = 0.0f;
        pEyesState  = EYE_STATE_IDLE;
        pEyesAC.SetInteger(pEyesStateHash,  pEyesState);
        pHeadState  = HEAD_STATE_IDLE;
        pHeadAC.SetInteger(pHeadStateHash,  pHeadState);
        
        pSpeakState = SPEAK_STATE_SPEAKING;
        pMouthAC.SetInteger(pSpeakStateHash, pSpeakState);

        if(discoFever)
        {
            // Disco mode pauses the level music and plays its own track; the music resumes when
            // the head leaves.
            clGameRefs.pSoundManager.mPauseMusic(true);
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_DISCO_FEVER);
 
            MirrorBallL.SetActive(true);
            MirrorBallR.SetActive(true);
            MirrorParticlesL.SetActive(true);
            MirrorParticlesR.SetActive(true);
            ParticleDiscoFlash.SetActive(true);

            clGameRefs.pRunner.pScript.mFireParticleDJ();
        }
        else
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_ALL_YOUR_HUMANS);
        }


        pCurrentState = STATE_IDLE;
    }


    //: Animation callback (head finished entering)
    public void HeadIsIn()
    {
        // Also reached after the ENTER time fallback has already switched to IDLE; in that case
        // only the error is logged.
        if(pCurrentState == STATE_ENTER)
        {
            EnterIdleState();
        }
        else {
            Debug.Log("ERROR: Unexpected state on head in animation completion! Something is wrong...");
        }

    }
    //:  Animation callback (enemy just left the screen)
    public void HeadIsOut()
    {
        // Ends the encounter immediately, before the GO_AWAY 5 s fallback.
        pHeadState = HEAD_STATE_RESET;
        pHeadAC.SetInteger(pHeadStateHash,  pHeadState);

        // go home
        pCurrentState = STATE_DEAD;
    }


    //:  Callback to prepare the attack based on random track position
    public void PrepareForTheAttack()
    { 
        // Roughly even split: 0..49 picks track 0, 50..99 picks track 1.
        pAttackTrack = Random.Range(0,100) < 50 ? 0 : 1;
        pEyesState = EYE_STATE_ATTACK;
        pEyesAC.SetInteger(pEyesStateHash, pEyesState);
        
        pCurrentState = STATE_ATTACK;
    }

    //:  Callback to prepare the crater attack based on random track position
    public void PrepareForCraterAttack()
    { 
        pAttackTrack = Random.Range(0,100) < 50 ? 0 : 1;
        pEyesState = EYE_STATE_ATTACK_CRATER;
        pEyesAC.SetInteger(pEyesStateHash, pEyesState);
        pCurrentState = STATE_ATTACK;
    }

    //: Animation callback (Activate the eyes laser and also the colliders)
    public void ActivateLasers()
    {
        // Find the position pivot for the lasers (based on enemy position)
        mCheckGround(new Vector3(LASER_EYE_OFFSET, 0.0f, -pTransform.position.z), cRAYCAST_GROUND_DISTANCE, false);
        
        if(!pRayGround.pHit) {
            Debug.Log("WARNING: LASER could not find a platform for Y pivot!");
        }
        
        // Store some initial references to speed up LateUpdate operations
        Vector3 localPosLit = pEyeL.InverseTransformPoint(pRayGround.pPoint);
        Vector3 localPosRit = pEyeR.InverseTransformPoint(pRayGround.pPoint);

        // The lasers start from where it ends due to the raycast initial node -> accommodate the Y angle based on the track
        laserTargetPosY_L = localPosLit.y + (pAttackTrack == 1 ? LASER_TOP_TRACK_OFF_Y : LASER_BOTTOM_TRACK_OFF_Y);
        laserTargetPosY_R = localPosRit.y + (pAttackTrack == 1 ? LASER_TOP_TRACK_OFF_Y : LASER_BOTTOM_TRACK_OFF_Y);

        // Initialize the 'laser' start and end X positions
        float horizontalWidthSize = clGameRefs.pCamera.pScript.pViewSize.pMin.pWidth / 2.0f;
        laserStartPosX = horizontalWidthSize - horizontalWidthSize * 0.2f;
        laserEndPosX  =  -horizontalWidthSize - horizontalWidthSize * 0.25f;
       

        // Update the laser initial position
        UpdateLasersAndColiders();

        // Turn on the laser collider
        pColliders.gameObject.SetActive(true);

        // Turn on the loop particles
        parLaserLoop.gameObject.SetActive(true);

        // Activate the laser view
        pLineRenderEyeL.enabled = true;
        pLineRenderEyeR.enabled = true;

        // laser sound loop
        StartSoundLoop( 116 );
        mShake(0.2f);
        // Set last, so Update only starts driving the laser once everything is in place.
        lasersActive = true;
    }

    //: Animation callback (turn off the eyes laser and colliders)
    public void AttackIsOver()
    {
        pEyesState = EYE_STATE_IDLE;
        pEyesAC.SetInteger(pEyesStateHash, pEyesState);

         // Turn off the loop particles
        parLaserLoop.gameObject.SetActive(false);

        StopSoundLoop();

        // Deactivate the laser view
        pLineRenderEyeL.enabled = false;
        pLineRenderEyeR.enabled = false;

        // Setup the next idle time
        elapsedTime = 0.0f;
        // Counts this attack; leaving happens once the count reaches pTargetAttackCount (2 for
        // scan, 3 for crater).
        pCurrentAttack++;
       
        lasersActive = false;

        // Turn off the laser collider
        pColliders.gameObject.SetActive(false);

        if(pCurrentAttack < pTargetAttackCount)
        {
            // More attacks to come
            pCurrentState = STATE_IDLE;
        }
        else
        {
            pEyesState = EYE_STATE_DEFAULT;
            pEyesAC.SetInteger(pEyesStateHash, pEyesState);
           
            pHeadState = HEAD_STATE_OUT; 	// Head state
            pHeadAC.SetInteger(pHeadStateHash, pHeadState);

            // The leave sound is skipped while the runner's death sequence is playing.
            if( !clGameData.pGame.pDeathOver )
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_ROBOT_HEADIN);
            
            pCurrentState = STATE_GO_AWAY;
        }

       // Back to the position (raycast colliders)
       pColliders.position = pTransform.position;
    }

    //:  Shake the camera with the given intensity
    void mShake(float aValue)
    {
        clGameRefs.pCamera.pScript.mSetShake(1,
                                aValue, 0.01f, 0.0f);
    }

    private void UpdateLasersAndColiders()
    {
        // pLaserInterpolationValueX is driven from the eyes animation, so the sweep speed follows
        // that clip.
        float lerpedPosition = Mathf.Lerp(laserStartPosX, laserEndPosX, pEyesScript.pLaserInterpolationValueX);

        laserTargetPosL = new Vector3(lerpedPosition, laserTargetPosY_L, LASER_Z_ORDER);
        laserTargetPosR = new Vector3(lerpedPosition, laserTargetPosY_R, LASER_Z_ORDER);
        
        pLineRenderEyeL.SetPosition(1, laserTargetPosL);
        pLineRenderEyeR.SetPosition(1, laserTargetPosR);

        // Colliders
        float zCollider = pAttackTrack == 0 ? 0.0f : 4.0f;
        Vector3 collPos = new Vector3(lerpedPosition, 0.0f, 0.0f);
        // Only X comes from the eye's local-to-world conversion; Y and Z are overridden from the
        // ground hit and the track tables.
        collPos = pEyeL.TransformPoint(collPos);
        collPos.y = pRayGround.pPoint.y + clEnemyDefs.cTRACK_COLLISION_POSITION_Y[pAttackTrack][pID];
        collPos.z = pTransform.position.z + zCollider;
        pColliders.position = collPos;

        // Particle
        parLaserLoop.transform.localPosition = laserTargetPosL;

        // Update laser fx
        UpdateLaserFx();
    }


   
    //: Crater version
     //: Animation callback (Activate the eyes laser and also the colliders)
    public void ActivateCraterLasers()
    {
        // Find the position pivot for the lasers (based on enemy position)
        mCheckGround(new Vector3(LASER_EYE_OFFSET, 0.0f, -pTransform.position.z), cRAYCAST_GROUND_DISTANCE, false);
        
        if(!pRayGround.pHit) {
            Debug.Log("WARNING: LASER could not find a platform for Y pivot!");
        }
        
        // Store some initial references to speed up LateUpdate operations
        Vector3 localPosLit = pEyeL.InverseTransformPoint(pRayGround.pPoint);
        Vector3 localPosRit = pEyeR.InverseTransformPoint(pRayGround.pPoint);

        // The lasers start from where it ends due to the raycast initial node -> accommodate the Y angle based on the track
        laserTargetPosY_L = localPosLit.y + (pAttackTrack == 1 ? LASER_TOP_TRACK_OFF_Y : LASER_BOTTOM_TRACK_OFF_Y);
        laserTargetPosY_R = localPosRit.y + (pAttackTrack == 1 ? LASER_TOP_TRACK_OFF_Y : LASER_BOTTOM_TRACK_OFF_Y);

        // Initialize the 'laser' start and end X positions
        float horizontalWidthSize = clGameRefs.pCamera.pScript.pViewSize.pMin.pWidth / 2.0f;
        // The crater beam lands at 0.65 of the half width right of centre; for a view width of 20
        // that is X = 6.5. Crater mode turns on no colliders, so damage comes only from the
        // spawned hazard.
        laserStartPosX = horizontalWidthSize - horizontalWidthSize * 0.35f;
        laserEndPosX  =  -horizontalWidthSize - horizontalWidthSize * 0.25f;
       

        // Update the laser initial position
        UpdateLaserCraterAttack();

        // Turn on the loop particles
        parLaserLoop.gameObject.SetActive(true);

        // Activate the laser view
        pLineRenderEyeL.enabled = true;
        pLineRenderEyeR.enabled = true;

        // laser sound loop
        StartSoundLoop( 116 );
        mShake(0.2f);
        lasersActive = true;
    }

    //: Animation callback (turn off the eyes laser and colliders)
    public void CraterAttackIsOver()
    {
        pEyesState = EYE_STATE_IDLE;
        pEyesAC.SetInteger(pEyesStateHash, pEyesState);

         // Turn off the loop particles
        parLaserLoop.gameObject.SetActive(false);

        StopSoundLoop();

        // Deactivate the laser view
        pLineRenderEyeL.enabled = false;
        pLineRenderEyeR.enabled = false;

        // Setup the next idle time
        elapsedTime = 0.0f;
        pCurrentAttack++;

        lasersActive = false;

        if(pCurrentAttack < pTargetAttackCount)
        {
            // More attacks to come
            pCurrentState = STATE_IDLE;
            // Set to the full delay so the next crater attack is planned on the next idle frame,
            // with no 1.5 s pause.
            elapsedTime   = IDLE_ATTACK_DELAY;
        }
        else
        {
            pEyesState = EYE_STATE_DEFAULT;
            pEyesAC.SetInteger(pEyesStateHash, pEyesState);

            pHeadState = HEAD_STATE_OUT; 	// Head state
            pHeadAC.SetInteger(pHeadStateHash, pHeadState);

            // Unlike the scan ending, this plays the leave sound even during the death sequence.
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_ROBOT_HEADIN);
            
            pCurrentState = STATE_GO_AWAY;
        }

         // Back to the position (raycast colliders)
       pColliders.position = pTransform.position;
    }

    //: Keep the crater laser fixed at its start position
    private void UpdateLaserCraterAttack()
    {
        // The crater beam holds still at laserStartPosX instead of sweeping.
        float newPos = laserStartPosX;
        laserTargetPosL = new Vector3(newPos, laserTargetPosY_L, LASER_Z_ORDER);
        laserTargetPosR = new Vector3(newPos, laserTargetPosY_R, LASER_Z_ORDER);
        pLineRenderEyeL.SetPosition(1, laserTargetPosL);
        pLineRenderEyeR.SetPosition(1, laserTargetPosR);

        // Particle
        parLaserLoop.transform.localPosition = laserTargetPosL;

        // Update laser fx
        UpdateLaserFx();
    }


    // callback
    public void CraterSpawn()
    {
        // FireMeteors!
        mCreateHazard();
        mShake(0.3f);
    }

    //: Create the calamity
    private void mCreateHazard()
    {
        int result = 1, hazaardeID = 38;
        // Hazard data 
        float yPosn = 0.0f, hitHeight = 0.0f; int respawnt = 0, respawnd = 0;
        float x2 = 0.5f;
        Vector3 pos, scale = new Vector3(1f, 1f, 1f);

        // Place the hazard where the laser hits the ground
        pos = new Vector3(parLaserLoop.transform.position.x + x2, 0.0f, 
                        clHazardDefs.cTRACK_POSITION_Z[pAttackTrack][hazaardeID]);
        
        pos.y = pRayGround.pPoint.y + clHazardDefs.cTRACK_POSITION_Y[pAttackTrack][hazaardeID];

        pAssetManager.mCreateAsset(1, hazaardeID);
       
        // Set Asset Properties
        pAssetManager.mSetAssetProperties(result, hazaardeID, pos, scale, yPosn);
        // Set Asste Colliders
        pAssetManager.mSetAssetColliders(result, hazaardeID, true, true);
        // Set Asset Defaults
        pAssetManager.mSetAssetDefaults(result, hazaardeID, respawnt, respawnd);

        // Display the crater effect
        Vector3 effectPos = new Vector3(pos.x, pos.y + 0.25f, pos.z - 5.0f);
        mFireParticle("MeteorCrash", effectPos, false, false);
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_METEOR_CRASH);
    }
    
    //: Laser light fx | material better
    private void UpdateLaserFx()
    {
        // Calculate the alpha and the color
        float fxValue = pEyesScript.pLaserFxValue;
        // The two alphas are mirror images and always add up to 1.0. At fxValue 0.25, alpha1 is
        // 0.7 and alpha2 is 0.3.
        float alpha1 = Mathf.Lerp(0.9f, 0.1f, fxValue);
        float alpha2 = Mathf.Lerp(0.1f, 0.9f, fxValue);

        // Cache the current material and substitute it every 2 frames
        // Caching material is important to reduce the draw calls count (HUGE IMPROVEMENT!)
        if(flipLaserMaterial == 0)
        {
            pLineRenderEyeL.material = pMaterialLaserA;
            pLineRenderEyeR.material = pMaterialLaserA;
        }
        if(flipLaserMaterial == 2)
        {
            pLineRenderEyeL.material = pMaterialLaserB;
            pLineRenderEyeR.material = pMaterialLaserB;
        }

        flipLaserMaterial++;
        if(flipLaserMaterial > 3) flipLaserMaterial = 0;
       
        Color beginColor = new Color(1.0f, 1.0f, 1.0f, alpha1);
        Color endColor = new Color(1.0f, 0.0f, 0.0f, alpha2);

        // Set the colors
        pLineRenderEyeL.SetColors(beginColor, endColor);
        pLineRenderEyeR.SetColors(beginColor, endColor);

        // Set the lase width
        pLineRenderEyeL.SetWidth(0.2f + alpha2, 0.5f + alpha2);
        pLineRenderEyeR.SetWidth(0.2f + alpha1, 0.5f + alpha1);
    }

    //: play a sound as a loop and keep a track of it 
    void StartSoundLoop(int  soundID) {

        // store the reference
        pSound.pSoundID = soundID;
        // Call global sound playing
        clGameRefs.pSoundManager.mPlaySound(soundID, true, ref pSound.pID);
        pSound.pEnabled = true;
    }

    //: turn off the sound loop
    void StopSoundLoop()
    {
        // The guard makes repeated stops harmless, for example when OnDisable runs after
        // AttackIsOver.
        if(pSound.pEnabled)
        {
            pSound.pEnabled = false;
            clGameRefs.pSoundManager.mStopSound(pSound.pSoundID, pSound.pID);
        }
    }

    void ResetSoundLoop()
    {
        pSound.pEnabled   = false;
        pSound.pSoundID   = 0;
    }
    // Fire executed when the object is disabled
    void OnDisable()
    {
        // Check the particles references
        if(parLaserLoop != null) {
            parLaserLoop.SetActive(false);
        }
        // Stop the looping sound if playing
        if(pSound.pEnabled) {
            StopSoundLoop();
        }
    }

    // [stSoundStorage] sound identifier on playback
    public struct stSound {
        // Flag that tells the sound is playing
        public bool pEnabled;
        // Unique instance identifier
        public int pID;
        // Real sound ID from the database
        public int pSoundID;
    }
}
