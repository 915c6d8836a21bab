/*
 * Drives one concrete runner character. Awake sets its identity and definition before the base
 * class initialises, Start configures movement, track, abilities and the starting mode, and Update
 * runs the per-frame routine chosen by pPrgCtrl while the game is enabled and not paused. Unity's
 * OnTriggerEnter routes each collider by tag to a handler. Most handlers look up the element's
 * event from a definition table by the collider's name and report outcomes to
 * clGameRefs.pGameManager. An immunity applies if either the runner definition (pDef) or the
 * global clGameData sets it. Slide-event enter and exit keep the counter pEventCount.pSlide, which
 * drives the slide loop sound and the slide timer.
 */
using UnityEngine;
using System;





public class clRunner_A : clRunner
{
    /// <summary>
    /// The collider is disabled before the Dying check, so a hazard touched while dying is used up
    /// and has no effect.
    /// </summary>
    void mTriggerHazard(ref Collider aOther)
    {
        aOther.enabled = false;

        if (pPrgCtrl == clRunner.enPrgCtrl.Dying) { return; }

        // The index comes from the collider's name within the hazard group, and the event comes
        // from that index's entry in clHazardDefs.cINFO_DEF.
        int lIndex = clGameAux.mGetObjectIndexByName(aOther.name, clGameElementDefs.cGAME_ELEMENT_HAZARD);
        int lEvent = clHazardDefs.cINFO_DEF[lIndex].pEvent;

        // The clHazard component is looked for two levels above the collider first, then three
        // levels above.
        clHazard lHazard = aOther.transform.parent.parent.GetComponent<clHazard>();
        if (lHazard == null) { lHazard = aOther.transform.parent.parent.parent.GetComponent<clHazard>(); }
        
        // Converts the character model's local position under this runner into world space for
        // mCharacterImpact.
        Vector3 lCharacterWorldPosition = transform.TransformPoint(pCharacter.pTransform.localPosition);


        // In each case the second argument to mCharacterImpact is true when the runner is immune,
        // and only the non-immune path reports to the game manager. An event value with no case
        // only disables the collider.
        switch(lEvent)
        {
            case clGameElementDefs.cEVENT_TRIP:
            {
                if(    clGameData.pImmunity.pTrip == true
                    || pDef.pAbilities.pImmunity.pTrip == true
                   )
                {
                    lHazard.mCharacterImpact(lCharacterWorldPosition, true);
                }
                else
                {
                    lHazard.mCharacterImpact(lCharacterWorldPosition, false);
                    clGameRefs.pGameManager.mEventRunnerTrip(clGameElementDefs.cEVENT_TRIP);
                }
            }break;


            // Death has no immunity check and acts only while Running. In any other state that
            // reaches here, such as Driving or AutoControl, the collider is used up with no
            // effect.
            case clGameElementDefs.cEVENT_DEATH:
            {
                if(pPrgCtrl == clRunner.enPrgCtrl.Running)
                {
                    lHazard.mCharacterImpact(lCharacterWorldPosition, false);
                    clGameRefs.pGameManager.mEventRunnerDeathByCollision("Hazard", lHazard.pID);
                }
            }break;


            // An immune runner also plays the fire-immunity particle effect, unlike the other
            // immunities.
            case clGameElementDefs.cEVENT_FIRE:
            {
                if(    pDef.pAbilities.pImmunity.pFire == true
                    || clGameData.pImmunity.pFire == true
                   )
                {
                    lHazard.mCharacterImpact(lCharacterWorldPosition, true);
                    mFireParticleImmunityFire();
                }
                else
                {
                    lHazard.mCharacterImpact(lCharacterWorldPosition, false);
                    clGameRefs.pGameManager.mEventRunnerBurn();
                }
            }break;


            case clGameElementDefs.cEVENT_BEE:
            {
                if(    pDef.pAbilities.pImmunity.pBees == true
                    || clGameData.pImmunity.pBees == true
                   )
                {
                    lHazard.mCharacterImpact(lCharacterWorldPosition, true);
                }
                else
                {
                    lHazard.mCharacterImpact(lCharacterWorldPosition, false);
                    clGameRefs.pGameManager.mEventRunnerBeeSting();
                }
            }break;


            // Water reuses the trip event and passes cEVENT_WATER, so the manager tells the two
            // apart by the argument.
            case clGameElementDefs.cEVENT_WATER:
            {
                if( pDef.pAbilities.pImmunity.pWater == true 
                    || clGameData.pImmunity.pWater == true
                   )
                {
                    lHazard.mCharacterImpact(lCharacterWorldPosition, true);
                }
                else
                {
                    lHazard.mCharacterImpact(lCharacterWorldPosition, false);
                    clGameRefs.pGameManager.mEventRunnerTrip(clGameElementDefs.cEVENT_WATER);
                }
            }break;

        }
    }

    /// <summary>
    /// Looks up the event the same way as hazards. The clItem two levels above the collider is used
    /// only by the coin case.
    /// </summary>
    void mTriggerItem(ref Collider aOther)
    {
        int lIndex = clGameAux.mGetObjectIndexByName(aOther.name, clGameElementDefs.cGAME_ELEMENT_ITEM);
        int lEvent = clItemDefs.cINFO_DEF[lIndex].pEvent;

        clItem lItem = aOther.transform.parent.parent.GetComponent<clItem>();


        switch(lEvent)
        {
            // There is no state check, so coins are collected even while Dying. Disabling the
            // collider stops a second count from the same coin.
            case clGameElementDefs.cEVENT_COIN:
            {
                aOther.enabled = false;
                lItem.mCharacterImpact();
                clGameRefs.pGameManager.mEventRunnerCoin();
            }break;


            // Power-up and power-down are handled the same way: the whole item object is hidden
            // and mThrowItem receives the collider name. While Dying, the return leaves the item
            // active.
            case clGameElementDefs.cEVENT_POWER_UP:
            {
                if (pPrgCtrl == clRunner.enPrgCtrl.Dying) { return; }

                aOther.transform.parent.parent.gameObject.SetActive(false);
                mThrowItem(aOther.name);
            }break;


            case clGameElementDefs.cEVENT_POWER_DN:
            {
                if (pPrgCtrl == clRunner.enPrgCtrl.Dying) { return; }

                aOther.transform.parent.parent.gameObject.SetActive(false);
                mThrowItem(aOther.name);
            }break;
        }
    }

    /// <summary>
    /// A projectile acts only while Running. In other states its collider stays enabled, so it can
    /// trigger again once the runner is Running.
    /// </summary>
    void mTriggerProjectile(ref Collider aOther)
    {
        if (pPrgCtrl == clRunner.enPrgCtrl.Dying) { return; }


        if (pPrgCtrl == clRunner.enPrgCtrl.Running)
        {
            aOther.enabled = false;

            if (    pDef.pAbilities.pImmunity.pProjectiles == true
                 || clGameData.pImmunity.pProjectiles == true
                   )
            {
                // An immune runner plays the matrix particle effect and survives, and the
                // projectile's own impact is skipped.
                mFireParticleMatrix();

            }
            else
            {
                clProjectile lProjectile = aOther.transform.parent.parent.GetComponent<clProjectile>();
                lProjectile.mCharacterImpact();

                // A projectile whose collider is named "PRO_B" is reparented to a bone under the
                // character model at a fixed local offset. It then moves with the character.
                if (   String.CompareOrdinal(aOther.name, "PRO_B") == 0)
                {
                    Transform lTransform = aOther.transform.parent.parent.transform;
                    lTransform.parent = pCharacter.pTransform.FindChild("Dummy001").transform.FindChild("BONE_RUNNER_BODY_001");
                    lTransform.localPosition = new Vector3(32.81248f, -40f, 0f);
                }


                // Reports death with the tag string only, whereas hazard and enemy deaths also
                // pass the element's pID.
                clGameRefs.pGameManager.mEventRunnerDeathByCollision("CProjectile");
            }
        }
    }

    /// <summary>
    /// The event comes straight from the collider name via mGetObjectEventByName, with no
    /// definition table. Each case deactivates the trigger object so it fires once.
    /// </summary>
    void mTriggerTrigger(ref Collider aOther)
    {
        if (pPrgCtrl == clRunner.enPrgCtrl.Dying) { return; }


        int lEvent = clGameAux.mGetObjectEventByName(aOther.name, clGameElementDefs.cGAME_ELEMENT_TRIGGER);

        switch(lEvent)
        {
            case clGameElementDefs.cEVENT_TUTORIAL_START:
            {
                aOther.transform.gameObject.SetActive(false);
                clGameRefs.pGameManager.mEventRunnerTutorialStart();
            }break;

            case clGameElementDefs.cEVENT_TUTORIAL_RUN:
            {
                aOther.transform.gameObject.SetActive(false);
                clGameRefs.pGameManager.mEventRunnerTutorialRun();
            }break;

            case clGameElementDefs.cEVENT_TUTORIAL_END:
            {
                aOther.transform.gameObject.SetActive(false);
                clGameRefs.pGameManager.mEventRunnerTutorialEnd();
            }break;

            // Hunter and Attack also turn off the control box and reset pending control actions
            // before switching. The runner's pActionState and the global game mode are always set
            // together to matching values.
            case clGameElementDefs.cEVENT_HUNTER:
            {
                aOther.transform.gameObject.SetActive(false);
                mControlBox(false);
                mResetControlActions();
                pActionState = clRunner.enActionState.Hunter;
                clGameData.pGame.pMode = clGameData.enGameMode.Hunter;
            }break;

            case clGameElementDefs.cEVENT_ACTION_MODE_NULL:
            {
                aOther.transform.gameObject.SetActive(false);
                pActionState = clRunner.enActionState.Null;
                clGameData.pGame.pMode = clGameData.enGameMode.Null;
            }break;

            case clGameElementDefs.cEVENT_ACTION_MODE_RUN:
            {
                aOther.transform.gameObject.SetActive(false);
                pActionState = clRunner.enActionState.Run;
                clGameData.pGame.pMode = clGameData.enGameMode.Run;
            }break;

            case clGameElementDefs.cEVENT_ACTION_MODE_ATTACK:
            {
                aOther.transform.gameObject.SetActive(false);
                mControlBox(false);
                mResetControlActions();
                pActionState = clRunner.enActionState.Attack;
                clGameData.pGame.pMode = clGameData.enGameMode.Attack;
            }break;

        }
     }

    /// <summary>
    /// While sliding, each slide-event volume entered raises the counter and resets the slide timer
    /// to 0. The loop sound starts only from the second overlapping volume: the first entry gives
    /// count 1 and no sound, the second gives 2 and starts the loop if it is not already playing.
    /// </summary>
    void mTriggerSlideEvent(ref Collider aOther)
    {
        if (pPrgCtrl == clRunner.enPrgCtrl.Dying) { return; }


        if (pCharState == clRunner.enCharState.Slide)
        {
            pEventCount.pSlide++;

            pTimeCount.pSlide = 0f;

            if(pEventCount.pSlide > 1 && clGameRefs.pSoundManager.mIsSoundPlaying(clGameDefs.cSOUND_RUNNER_SLIDE_LOOP) == false)
            {    clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_SLIDE_LOOP, true);     }
        } 
    }

    void mTriggerEnemy(ref Collider aOther)
    {
        // Unlike hazards, the Dying check comes before the collider is disabled, so an enemy
        // touched while dying keeps its collider.
        if (pPrgCtrl == clRunner.enPrgCtrl.Dying) { return; }

        int lIndex = clGameAux.mGetObjectIndexByName(aOther.name, clGameElementDefs.cGAME_ELEMENT_ENEMY);
        int lEvent = clEnemyDefs.cINFO_DEF[lIndex].pEvent;

        clEnemy lEnemy = aOther.transform.parent.parent.GetComponent<clEnemy>();

        switch (lEvent)
        {
            // A cEVENT_NULL enemy only has its collider used up.
            case clGameElementDefs.cEVENT_NULL:
            {
                aOther.enabled = false;
            }break;


            case clGameElementDefs.cEVENT_DEATH:
            {

                // Disabled before the Running check, so in Driving or AutoControl a deadly enemy
                // is used up harmlessly.
                aOther.enabled = false;

                if (pPrgCtrl == clRunner.enPrgCtrl.Running)
                {
                    // Only this enemy name can be blocked by projectile immunity; plants check plant
                    // immunity below, and all other Kill enemies ignore immunity.
                    if (String.CompareOrdinal(aOther.name, "ENY_R") == 0)
                    {
                        if (    pDef.pAbilities.pImmunity.pProjectiles == true 
                             || clGameData.pImmunity.pProjectiles == true
                               )
                        {
                            mFireParticleMatrix();
                            // Returns before any impact or death report. The collider is already
                            // disabled, so this enemy won't trigger again.
                            return;
                        }
                    }

                    // A plant eats a runner that can be eaten; one that can't (immune to plants, or
                    // not in the normal run mode) runs past it.
                    if (lEnemy is clEnemy_C)
                    {
                        if (clGameRefs.pGameManager.mEventCanRunnerBeEaten())
                        {
                            lEnemy.mCharacterImpact();
                            clGameRefs.pGameManager.mEventRunnerDeathByPlantEat();
                        }
                        // Returns whether or not the runner was eaten, so a plant never reaches
                        // the generic collision death below.
                        return;
                    }

                    // Every other deadly enemy plays its impact and reports a collision death with
                    // its pID.
                    lEnemy.mCharacterImpact();
                    clGameRefs.pGameManager.mEventRunnerDeathByCollision("Enemy", lEnemy.pID);
                }

            }break;
        }
    }

    /// <summary>
    /// Touching a MainCamera-tagged collider hides the runner's object, plays the fall sound and
    /// reports death by fall. There is no Dying check here.
    /// </summary>
    void mTriggerCamera(ref Collider aOther)
    {
        aOther.enabled = false;
        pTransform.gameObject.SetActive(false);
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUNNER_FALL);
        clGameRefs.pGameManager.mEventRunnerDeathByFall();
    }


	/// <summary>
	/// The type, ID, definition and character ID are assigned before base.Awake(), so anything the
	/// base reads during its own Awake already has this runner's values.
	/// </summary>
	public override void Awake () 
    {

        pType = enCharacterType.Runner;
        pID = 0;
        pDef = clRunnerDefs.cRUNNER_A_DEF;

        pCharID = clRunnerDefs.cRUNNER_A;

        base.Awake();
	}


	public override void Start () 
    {

        // Base setup runs first, and the values below then override or extend it.
        base.Start();


        pGravity.pForce = 30f;

        // The renderers must be gathered before mSetCharacterMaterial, which follows.
        pRenderers = pCharacter.pTransform.GetComponentsInChildren<Renderer>();
        mSetCharacterMaterial();
        pInput = pTransform.GetComponent<clInputManagerBase>();

        // Both the current and target track start at the bottom track. The initial position's
        // local Y and z-order are indexed by pTrack.pCurrent.
        pTrack = new stTrack(clGameDefs.cTRACK_BOTTOM, clGameDefs.cTRACK_BOTTOM, false); 
        pMove.pSpeed = 8f;
        pJump.pNormal    = pDef.pCharacter.pSpeed.pJump;
        pJump.pBoost     = pDef.pCharacter.pSpeed.pJumpBoost;

        pGlide.pAvailable  = pDef.pAbilities.pGlide.pEnabled;
        pWeight.pAvailable = pDef.pAbilities.pWeight.pEnabled;

        Vector2 lGroundForce = new Vector2(5f, pDef.pCharacter.pDistance.pGround);
        mSetInitialPosition(lGroundForce, pDef.pCharacter.pTrackLocalPosY[pTrack.pCurrent], cTRACK_ZORDER[pTrack.pCurrent]);
        mSetCanDo(true, true, true, true, true, true, true);
        mCacheParticles();

        // Starts in revive mode when the hunter data requests a revive, and otherwise in sleep
        // mode.
        if (clGameData.pHunter.pRevive == true) {   mModeRevive();  }
        else                                    {   mModeSleep();   }

        clGameData.pRunner.pEnergy = pEnergy;
        clGameData.pRunner.pRevive = false;

        // Set last, so Update does nothing until Start has finished its setup.
        pEnabled = true;
	}


	/// <summary>
	/// Input is updated before the state routine each frame. Idle runs no state routine, Driving
	/// skips mCastShadow, and mGadgets runs in every state once the enabled and pause checks pass.
	/// </summary>
	void Update () 
    {
        if(    pEnabled == true 
            && clGameData.pPaused == false
          )
        {

            pDeltaTime = Time.deltaTime;

            pInput.mUpdate();


            switch (pPrgCtrl)
            {

                case clRunner.enPrgCtrl.Idle:
                {

                }break;


                    case clRunner.enPrgCtrl.Running:
                    {
                        mRunning();
                    
                        mRayGround(pDef.pRaycast.pGround.pOffset, pDef.pRaycast.pGround.pDistance, false);
                        mCastShadow();
                        mAlignWithGround(pDef.pCharacter.pSpeed.pRotateAngle, pDef.pCharacter.pSpeed.pRotateDistance);
                    }break;


                    case clRunner.enPrgCtrl.Driving:
                    {
                        mDriving();

                        mRayGround(pDef.pRaycast.pGround.pOffset, pDef.pRaycast.pGround.pDistance, false);
                        mAlignWithGround(pDef.pCharacter.pSpeed.pRotateAngle, pDef.pCharacter.pSpeed.pRotateDistance);
                    }break;


                case clRunner.enPrgCtrl.Dying:
                {
                    mDying();

                    mRayGround(pDef.pRaycast.pGround.pOffset, pDef.pRaycast.pGround.pDistance, false);
                    mCastShadow();
                    mAlignWithGround(pDef.pCharacter.pSpeed.pRotateAngle, pDef.pCharacter.pSpeed.pRotateDistance);
                }break;


                case clRunner.enPrgCtrl.AutoControl:
                {
                    mAutoControl();

                    mRayGround(pDef.pRaycast.pGround.pOffset, pDef.pRaycast.pGround.pDistance, false);
                    mCastShadow();
                    mAlignWithGround(pDef.pCharacter.pSpeed.pRotateAngle, pDef.pCharacter.pSpeed.pRotateDistance);

                }break;
            }

            mGadgets();
        }
	}


    /// <summary>
    /// Dispatches on the collider's tag. A tag with no case is ignored.
    /// </summary>
    void OnTriggerEnter(Collider aOther)
    {
        switch(aOther.tag)
        {
            case "Hazard":
            {
                mTriggerHazard(ref aOther);
            }break;

        
            case "Item":
            {
                mTriggerItem(ref aOther);
            }break;


            case "CProjectile":
            {
                mTriggerProjectile(ref aOther);
            }break;


            case "Trigger":
            {
                mTriggerTrigger(ref aOther);
            }break;


            case "SlideEvent":
            {
                mTriggerSlideEvent(ref aOther);
            }break;


            case "Enemy":
            {
                mTriggerEnemy(ref aOther);
            }break;


            case "MainCamera":
            {
                mTriggerCamera(ref aOther);
            }break;

        }
    }


    /// <summary>
    /// Leaving a slide volume while sliding lowers the counter. At 0 or below it clamps to 0, sets
    /// the slide timer to its full duration and fades the loop sound. For example, two volumes
    /// entered while sliding give count 2: the first exit leaves 1 and changes nothing, and the
    /// second reaches 0 and ends the slide. The clamp covers exits from volumes entered while not
    /// sliding, which never raised the count.
    /// </summary>
    void OnTriggerExit(Collider aOther)
    {
        switch(aOther.tag)
        {
            case "SlideEvent":
            {
                if (pPrgCtrl == clRunner.enPrgCtrl.Dying) { return; }

                if (pCharState == clRunner.enCharState.Slide) { 
                    pEventCount.pSlide--;

                    if(pEventCount.pSlide <= 0)
                    {
                        pEventCount.pSlide = 0;

                     
                        pTimeCount.pSlide = cTIME_DURATION_SLIDE;


                        if(clGameRefs.pSoundManager.mIsSoundPlaying(clGameDefs.cSOUND_RUNNER_SLIDE_LOOP) == true)
                        {   clGameRefs.pSoundManager.mSoundFader(clGameDefs.cSOUND_RUNNER_SLIDE_LOOP, cTIME_DURATION_STOP, 0.2f);   }
                    }


                }
                else
                {
                    // When not sliding, an exit resets the counter and sets the timer to its full
                    // duration regardless of the count.
                    pEventCount.pSlide = 0;
                    pTimeCount.pSlide = cTIME_DURATION_SLIDE;
                }

            }break; 

        }
    }

}
