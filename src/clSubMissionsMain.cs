/*
 * Runs the missions menu screen, which shows three regular mission slots (A, B, C) and a daily
 * challenge slot in one of three modes picked by the static pMenuMode before Start runs. Start
 * sets up the buttons and fills each slot from clMissionSystem and clMissionDefs through
 * LoadSlotData, and Update then runs a small state machine that polls the slot scalers until each
 * animation finishes. A skip starts from a skip notification while idle, goes to a yes/no popup in
 * VerifyPlayerHasSkips, and comes back as a popup-result notification that calls DoSkipMission or
 * DoGetSkips. In reward mode, completed slots are hidden at once and then scaled back in one by
 * one after the main pivot settles, and only after that does the OK button appear. The static
 * missionSkipSlotIdBuffer carries the chosen slot index from the skip notification to the popup
 * reply.
 */
using System;
 
using UnityEngine;
 
public class clSubMissionsMain : clSubMenu
{
	// flag to set what kind of behaviour this screen will have
	public static int pMenuMode = MODE_MAIN;
 
	/// <summary>
	/// Root of the panel, moved by spring calls when it enters and leaves. The reward flow does not
	/// begin filling slots until IsNearEnough reports that it has arrived.
	/// </summary>
	public clMenuPositionComponent pMainPivot;
	
    // Gui components
    public TextMesh dailyDesc, dailyExpire, dailyRewarVal;
    public TextMesh missionDescA, missionRewardValA;
    public TextMesh missionDescB, missionRewardValB;
    public TextMesh missionDescC, missionRewardValC;
 
    /// <summary>
    /// Placeholders shown in place of a slot that has no mission. Start hides them, and
    /// LoadSlotData turns on the one for any inactive slot.
    /// </summary>
    public TextMesh noMoreSlotA;
    public TextMesh noMoreSlotB;
    public TextMesh noMoreSlotC;
    public TextMesh noMoreSlotDaily;
    public TextMesh noMoreSlotDailyTimeOut;
   
    /// <summary>
    /// SetSkipButtonsInputState always turns input on or off for all three together. Pause mode
    /// deactivates them entirely.
    /// </summary>
    public clMenuTouchComponent skipBtnA;
    public clMenuTouchComponent skipBtnB;
    public clMenuTouchComponent skipBtnC;
 
    public clMenuTouchComponent btnBack;
    public clMenuTouchComponent btnOk;
    public clMenuTouchComponent btnContinue;
    public clMenuTouchComponent btnHome;
    public clMenuTouchComponent btnRetry;
   
    /// <summary>
    /// Particle prefab spawned at a slot pivot each time a new mission scales into that slot.
    /// </summary>
    public GameObject parSlotBang;
    public GameObject slotPivotA;
    public GameObject slotPivotB;
    public GameObject slotPivotC;
    public GameObject slotPivotDaily;
   
   
    /// <summary>
    /// Fetched in Start from the matching pivots. HideSlot and the Update wait states use them to
    /// animate slots and to poll IsIdle.
    /// </summary>
    clMenuScaler slotScalerA;
    clMenuScaler slotScalerB;
    clMenuScaler slotScalerC;
    clMenuScaler slotScalerDaily;
 
    /// <summary>
    /// Assigned only in reward mode. The only state that uses it, STATE_WAIT_REWARD_IS_IDLE, is
    /// only entered from reward mode.
    /// </summary>
    clMenuScaler btnOkScaler;
       
    // possible states
    public const int MODE_MAIN =0;
    public const int MODE_PAUSE =1;
    public const int MODE_REWARD =2;
 
    public const int STATE_IDLE = 0;
    public const int STATE_WAIT_SKIP_SCALE_OUT =1;
    public const int STATE_WAIT_NEW_MISSION_SCALE_IN =2;
    /// <summary>
    /// Counts Time.deltaTime until delayTargetTime is reached, then switches to targetState.
    /// </summary>
    public const int STATE_EVENTS_DELAY =3;
    public const int STATE_WAIT_REWARD_IS_IDLE = 4;
    public const int STATE_REWARD_MODE_LOAD_NEW_MISSION = 5;
   
    // current state
    public int currentState;
   
    /// <summary>
    /// Set to -1 in Start and to 0..2 by DoSkipMission. The two skip wait states in Update choose
    /// which scaler to poll from it.
    /// </summary>
    int slotBeingSkipped;
    /// <summary>
    /// Index of the completed slot currently being refilled in reward mode, or -1 when none is
    /// left.
    /// </summary>
    int slotBeingLoaded;
   
    /// <summary>
    /// Written by the NTF_MISSION_SKIP_1..3 handlers before the popup opens, and read by
    /// DoSkipMission once the player confirms. Because it is static, all instances share it.
    /// </summary>
    static int missionSkipSlotIdBuffer;
   
    /// <summary>
    /// Holds the pending destination set by DelayAndChangeToState. It is reset to -1 once the delay
    /// expires.
    /// </summary>
    int targetState;
    float delayElapsedTime;
    float delayTargetTime;
 
    /// <summary>
    /// Hidden x used when leaving in pause or reward mode. The panel enters from -20, so it leaves
    /// toward the opposite side.
    /// </summary>
    public const float OFFSCREEN_X_POS = 20.0f;
   
    /// <summary>
    /// These indices double as indices into clMissionSystem.missionSlots and statusSlotMode, and as
    /// the case values in LoadSlotData and HideSlot.
    /// </summary>
    public const int SLOT_A = 0;
    public const int SLOT_B = 1;
    public const int SLOT_C = 2;
    public const int SLOT_DAILY = 3;
 
    /// <summary>
    /// Unity calls this once, and everything in it depends on pMenuMode at that moment.
    /// </summary>
    void Start()
    {
        // -1 matches none of the cases in the Update skip wait states.
        slotBeingSkipped = -1;
				
		// LoadSlotData below re-enables the placeholder of any slot that turns out to be inactive.
		noMoreSlotA.gameObject.SetActive(false);
		noMoreSlotB.gameObject.SetActive(false);
		noMoreSlotC.gameObject.SetActive(false);
		noMoreSlotDaily.gameObject.SetActive(false);
			
        slotScalerA = slotPivotA.GetComponent<clMenuScaler>();
        slotScalerB = slotPivotB.GetComponent<clMenuScaler>();
        slotScalerC = slotPivotC.GetComponent<clMenuScaler>();
        slotScalerDaily = slotPivotDaily.GetComponent<clMenuScaler>();
 
        // A missing scaler only gets logged here, and Start carries on.
        if (slotScalerA == null || slotScalerB == null || slotScalerC == null || slotScalerDaily == null)
        {
            Debug.Log("ERROR: Scalers not found on mission pivots!");
        }
		
		if (pMenuMode == MODE_MAIN)
        {
		  
			btnBack.gameObject.SetActive(true);  
			btnOk.gameObject.SetActive(false);
			btnContinue.gameObject.SetActive(false);
			btnHome.gameObject.SetActive(false);
			btnRetry.gameObject.SetActive(false);
			
			// The slots are reloaded before being read, so the four LoadSlotData calls show the
			// mission system's refreshed assignments.
			clMissionSystem.ReloadMissionSlots();
			LoadSlotData(SLOT_A);
			LoadSlotData(SLOT_B);
			LoadSlotData(SLOT_C);
			LoadSlotData(SLOT_DAILY);
			
			currentState = STATE_IDLE;
        }
        else if (pMenuMode == MODE_PAUSE)
        {	
			// Pause mode offers continue, home and retry. It loads the slots without calling
			// ReloadMissionSlots first.
			btnBack.gameObject.SetActive(false);  
			btnOk.gameObject.SetActive(false);
			btnContinue.gameObject.SetActive(true);
			btnHome.gameObject.SetActive(true);
			btnRetry.gameObject.SetActive(true);
			
            // load mission data and display it
	   		LoadSlotData(SLOT_A);
            LoadSlotData(SLOT_B);
            LoadSlotData(SLOT_C);
            LoadSlotData(SLOT_DAILY);
			
			// With the skip buttons hidden, no skip can begin while the game is paused.
			skipBtnA.gameObject.SetActive(false);
			skipBtnB.gameObject.SetActive(false);
			skipBtnC.gameObject.SetActive(false);
        
        
	       	currentState = STATE_IDLE;
        }
        else if (pMenuMode == MODE_REWARD)
        {
			// Reward mode is entered right after a run, and only the OK button is shown.
			btnBack.gameObject.SetActive(false);  
			btnOk.gameObject.SetActive(true);
			btnContinue.gameObject.SetActive(false);
			btnHome.gameObject.SetActive(false);
			btnRetry.gameObject.SetActive(false);
			
			
            // This mission panel is triggered immediately after completing a mission
			btnOkScaler = btnOk.gameObject.GetComponent<clMenuScaler>();
			// The OK button stays scaled out and ignores touches until every completed slot has
			// been refilled. STATE_WAIT_REWARD_IS_IDLE then scales it in and enables it.
			btnOkScaler.SetScaledOut();
			btnOk.touchEventsEnabled = false;
			
			// Skip input stays off for the whole refill sequence, so no skip can compete with the
			// slot animations.
			SetSkipButtonsInputState(false);
			   
            // Check which missions have been completed during the last run
            // and hide them before entering the screen
            HideAccomplishedMissionsInTheLastRun();
			
			
			// Completed slots are already snapped out at this point. The text written here
			// therefore appears only when Update scales each one back in.
			clMissionSystem.ReloadMissionSlots();
			LoadSlotData(SLOT_A);
			LoadSlotData(SLOT_B);
			LoadSlotData(SLOT_C);
			LoadSlotData(SLOT_DAILY);
			
			
			// The 0.2 s delay passes through STATE_EVENTS_DELAY before the pivot check begins.
			DelayAndChangeToState(STATE_WAIT_REWARD_IS_IDLE, 0.2f);
		}
    }
   
    /// <summary>
    /// Overwrites currentState with STATE_EVENTS_DELAY, so whatever state was running is paused
    /// until the delay ends. Update adds deltaTime every frame. For example, 0.2 at a steady 60 fps
    /// finishes after about 12 frames, then currentState becomes destinationState.
    /// </summary>
    void DelayAndChangeToState(int destinationState, float theValue)
    {
        targetState = destinationState;
        delayElapsedTime = 0.0f;
        delayTargetTime = theValue;
        currentState = STATE_EVENTS_DELAY;
    }
	
	/// <summary>
	/// Fills one slot's GUI from clMissionSystem and clMissionDefs and returns that slot's
	/// missionID. The skip flow in Update treats a returned -1 as "no replacement mission".
	/// </summary>
	public int LoadSlotData(int slotIndex)
    {
        // get the missionID for this slot
        int missionID = clMissionSystem.missionSlots[slotIndex].missionID;
		
		string overTimeSign = string.Empty;
		
		if (missionID == -1) // -1 represents an invalid mission
		{
			// Marking an invalid slot as READ_MODE keeps GetNextRewardMissionToLoadSlotIndex from
			// picking it.
			clMissionSystem.statusSlotMode[slotIndex] = clMissionSystem.READ_MODE;
		}
		else
		{
			// deal with over time missions
			if (clMissionDefs.missionDefinitions[missionID].displayRemaining)
			{
				if (clMissionDefs.missionDefinitions[missionID].overTime)
				{
					int remainingVal = clMissionDefs.missionDefinitions[missionID].targetAmount - clMissionSystem.missionSlots[slotIndex].executedAmount;
					
					if (remainingVal < 0)
					{
						remainingVal = 0;
					}
					
                    // The leading newline puts the count on its own line under the description.
                    overTimeSign = "\n(" + remainingVal + clMissionDefs.missionDefinitions[missionID].remainingSuffix + ")";
				}
			}
		}
		
        // fill GUI fields
        switch(slotIndex)
        {
            // Slots A, B and C follow one pattern. An active slot gets its description and reward
            // text. An inactive slot has its pivot deactivated and its placeholder shown, and
            // nothing in this class reactivates that pivot.
            case 0:
				
                if (clMissionSystem.missionSlots[slotIndex].slotActive != 0)
                {
                    missionDescA.text = clMissionDefs.missionDefinitions[missionID].missionDesc + overTimeSign;
                    missionRewardValA.text = clMissionDefs.missionDefinitions[missionID].rewardAmount.ToString();
                }
                else
                {
					slotPivotA.gameObject.SetActive(false);
					noMoreSlotA.gameObject.SetActive(true);
                }
				
                break;
            case 1:
				
                if (clMissionSystem.missionSlots[slotIndex].slotActive != 0)
                {
                    missionDescB.text = clMissionDefs.missionDefinitions[missionID].missionDesc + overTimeSign;
                    missionRewardValB.text = clMissionDefs.missionDefinitions[missionID].rewardAmount.ToString();
                }
                else
                {
					slotPivotB.gameObject.SetActive(false);
						
					noMoreSlotB.gameObject.SetActive(true);
                }
			
                break;
            case 2:
			
                if (clMissionSystem.missionSlots[slotIndex].slotActive != 0)
                {
                    missionDescC.text = clMissionDefs.missionDefinitions[missionID].missionDesc + overTimeSign;
                    missionRewardValC.text = clMissionDefs.missionDefinitions[missionID].rewardAmount.ToString();
                }
                else
                {
					slotPivotC.gameObject.SetActive(false);
					noMoreSlotC.gameObject.SetActive(true);
					
                }
			
                break;
            case 3:
				
				// The daily slot is driven by the profile's drState rather than by slotActive. A
				// drState value not listed here leaves the daily GUI as it was.
				switch (clMissionSystem.pProfilesMissionData.drState)
				{
					// The pivot is deactivated and a fixed message is shown. The missionID is not
					// used in this case.
					case clMissionDefs.DR_MISSION_NOT_LOADED: // not avaliable
						slotPivotDaily.gameObject.SetActive(false);
						
						noMoreSlotDailyTimeOut.gameObject.SetActive(false);
						noMoreSlotDaily.gameObject.SetActive(true);
						noMoreSlotDaily.text = "daily challenge not available!";
						break;
					case clMissionDefs.DR_MISSION_ACTIVE: // state today, not completed
						dailyDesc.text = clMissionDefs.missionDefinitions[missionID].missionDesc + overTimeSign;
						dailyRewarVal.text = clMissionDefs.missionDefinitions[missionID].rewardAmount.ToString();
						// Cleared here because UpdateDailyChallengeTimeLeft rewrites it every
						// frame while the challenge is active.
						dailyExpire.text = string.Empty;
				
						noMoreSlotDailyTimeOut.gameObject.SetActive(false);
						noMoreSlotDaily.gameObject.SetActive(false);
						break;
					case clMissionDefs.DR_MISSION_COMPLETED: // completed today, still not rewarded
						// The slot is snapped out rather than deactivated, and the completion
						// message takes its place. The description is still written, and Update
						// fills the timeout label every frame.
						HideSlot(SLOT_DAILY, true);
						noMoreSlotDaily.gameObject.SetActive(true); 
						noMoreSlotDailyTimeOut.gameObject.SetActive(true);
						noMoreSlotDaily.text = "daily challenge completed!";
						noMoreSlotDailyTimeOut.text = string.Empty;
						dailyDesc.text = clMissionDefs.missionDefinitions[missionID].missionDesc + overTimeSign;
						dailyRewarVal.text = clMissionDefs.missionDefinitions[missionID].rewardAmount.ToString();
						dailyExpire.text = string.Empty;
						break;
				}
                break;
        }
        return missionID;
    }
	
    /// <summary>
    /// Hides one slot. When immediate is true it snaps with SetScaledOut; otherwise it plays
    /// ScaleOut(false). DoSkipMission uses the animated path, while reward setup and a completed
    /// daily challenge use the snap. Indices outside 0..3 do nothing.
    /// </summary>
    public void HideSlot(int slotIndex, bool immediate)
    {
 
        switch(slotIndex)
        {
            case 0:
			   if (immediate)
			   {
			       slotScalerA.SetScaledOut();
			   }
			   else
			   {
                    slotScalerA.ScaleOut(false);
			   }
			    break;
            case 1:
			   if (immediate)
			   {
			       slotScalerB.SetScaledOut();
			   }
			   else
			   {
                   slotScalerB.ScaleOut(false);
			   }
			    break;
            case 2:
			  if (immediate)
			   {
			      slotScalerC.SetScaledOut();
			   }
			   else
			   {
                slotScalerC.ScaleOut(false);
			   }
			   break;
            case 3:
			  if (immediate)
			   {
			      slotScalerDaily.SetScaledOut();
			   }
			   else
			   {
                slotScalerDaily.ScaleOut(false);
			   }
			   break;
        }
    }
	
	/// <summary>
	/// Returns the first regular slot (0..2) whose status is COMPLETED_MODE, or -1 if there is
	/// none; the daily slot is never returned. Each refilled slot is marked READ_MODE, so repeated
	/// calls walk forward. For example, with A and C completed the calls return 0, then 2, then -1.
	/// </summary>
	int GetNextRewardMissionToLoadSlotIndex()
	{
	    for (int i = 0; i < 3; i++) // A(0), B(1), C(2)
        {
           if (clMissionSystem.statusSlotMode[i] == clMissionSystem.COMPLETED_MODE)
           {
               return i;
           }
        }		
		return (int)-1;
	}
	
    void HideAccomplishedMissionsInTheLastRun()
    {
        // Uses the same COMPLETED_MODE test as GetNextRewardMissionToLoadSlotIndex, so exactly the
        // slots hidden here are the ones later scaled back in.
        for (int i=0; i <3; i++) // A(0), B(1), C(2)
        {
           if (clMissionSystem.statusSlotMode[i] == clMissionSystem.COMPLETED_MODE)
           {
               HideSlot(i, true);
           }
        }
		
    }
	
    public void SetSkipButtonsInputState(bool theState)
    {
	    // Only touchEventsEnabled changes, so the buttons stay visible while input is off.
	    skipBtnA.touchEventsEnabled = theState;
	    skipBtnB.touchEventsEnabled = theState;
	    skipBtnC.touchEventsEnabled = theState;
    }
	
    public void UpdateDailyChallengeTimeLeft()
    {
        // Computes the time left from the mission clock's date and offset. It is called every
        // frame from Update while the daily challenge is active or completed.
        TimeSpan time = clAuxFunctions.mAvaliateTime24h(clMissionSystem.pMissionClock.pDate, clMissionSystem.pMissionClock.pOffset);

        if (clMissionSystem.pProfilesMissionData.drState == clMissionDefs.DR_MISSION_ACTIVE)
        {
            if (time.Ticks > 0)
            {
                // Hours, minutes and seconds are zero-padded to two digits, so 3 h 5 min 9 s shows
                // as "03:05:09". TimeSpan.Hours excludes whole days.
                dailyExpire.text = "will end in " + string.Format ("{0:00}:{1:00}:{2:00}", time.Hours, time.Minutes, time.Seconds);
            }
            else
            {
                // A zero or negative span means the challenge has run out.
                dailyExpire.text = "Expired!";
            }

        }
        if (clMissionSystem.pProfilesMissionData.drState == clMissionDefs.DR_MISSION_COMPLETED)
        {
            if (time.Ticks > 0)
            {
                noMoreSlotDailyTimeOut.text = "a new challenge will be available in " + string.Format ("{0:00}:{1:00}:{2:00}", time.Hours, time.Minutes, time.Seconds);
            }
            else
            {
                // Once the countdown reaches zero, the timeout label is cleared and the main label
                // is moved to a fixed world y, keeping its x and z.
                noMoreSlotDailyTimeOut.text = string.Empty;
				noMoreSlotDaily.text = "reloading...";
				noMoreSlotDaily.gameObject.transform.position = new Vector3(noMoreSlotDaily.gameObject.transform.position.x, 2.05f, noMoreSlotDaily.gameObject.transform.position.z);
            }
        }
    }
	
    /// <summary>
    /// The daily countdown is refreshed first, then the state machine advances by at most one
    /// transition.
    /// </summary>
    void Update()
    {
        if (clMissionSystem.pProfilesMissionData.drState == clMissionDefs.DR_MISSION_ACTIVE || clMissionSystem.pProfilesMissionData.drState == clMissionDefs.DR_MISSION_COMPLETED)
        {
            UpdateDailyChallengeTimeLeft();
        }
		
        switch(currentState)
        {
			
            case STATE_EVENTS_DELAY:
			
                // Time is accumulated across frames. Once the delay passes, the pending state
                // takes over on the same frame and targetState is cleared.
                delayElapsedTime+= Time.deltaTime;
			
                if (delayElapsedTime >= delayTargetTime)
                {
                    currentState = targetState;
                    targetState = (int)-1;
                }
	
	            break;
				
            case STATE_IDLE:
                // Idle is the only state in which the skip notification handlers accept input.
                break;
            // Waits for the skipped slot's scale-out to finish. It then reloads and reads that
            // slot: a new mission spawns the particle, scales the slot in and plays a sound, while
            // no mission puts the screen back to idle with the slot left scaled out.
            case STATE_WAIT_SKIP_SCALE_OUT:
			
                bool done =  false;
			
				switch(slotBeingSkipped)
				{
					case SLOT_A:
						if (slotScalerA.IsIdle())
						{
							done =  true;
						}
						break;
					case SLOT_B:
						if (slotScalerB.IsIdle())
						{
							done =  true;
						}
						break;
					case SLOT_C:
						if (slotScalerC.IsIdle())
						{
							done =  true;
						}
						break;
				}
		        if (done == true)
                {
				    // The reload comes before LoadSlotData so that the slot shows its replacement
				    // rather than the skipped mission.
				    clMissionSystem.ReloadMissionSlots();
					int missionID = LoadSlotData(slotBeingSkipped);
                    
                    if (missionID != -1)
                    {
                        switch(slotBeingSkipped)
                        {
                            case SLOT_A:
							{
        		                GameObject arrow = (GameObject)MonoBehaviour.Instantiate(parSlotBang, slotPivotA.transform.position, Quaternion.identity);
        		                // The particle is parented under the playfield's particle folder
        		                // rather than under this screen.
        		                arrow.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(clGameElementDefs.cGAME_ELEMENT_PARTICLE).transform;
							    slotScalerA.ScaleIn(false);
							    break;
							}
                            case SLOT_B:
							{
        		                GameObject arrow = (GameObject)MonoBehaviour.Instantiate(parSlotBang, slotPivotB.transform.position, Quaternion.identity);
        		                arrow.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(clGameElementDefs.cGAME_ELEMENT_PARTICLE).transform;
							    slotScalerB.ScaleIn(false);
								break;
							}
                            case SLOT_C:
							{
        		                GameObject arrow = (GameObject)MonoBehaviour.Instantiate(parSlotBang, slotPivotC.transform.position, Quaternion.identity);
        		                arrow.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(clGameElementDefs.cGAME_ELEMENT_PARTICLE).transform;
							    slotScalerC.ScaleIn(false);
							    break;
							}
                        }
                        currentState = STATE_WAIT_NEW_MISSION_SCALE_IN;
                        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_MENU_BANG);
                    }
                    else
                    {
                        // The slot stays hidden, but skip input is restored for the other slots.
                        SetSkipButtonsInputState(true);
                        currentState = STATE_IDLE;
                    }
                }	

			    break;
				
            // Once the new mission has fully scaled in, skip input comes back and the screen
            // returns to idle.
            case STATE_WAIT_NEW_MISSION_SCALE_IN:

                bool done2 =  false;
				
				switch(slotBeingSkipped)
				{
						case SLOT_A:
							if (slotScalerA.IsIdle())
							{
								done2 =  true;
							}
							break;
						case SLOT_B:
							if (slotScalerB.IsIdle())
							{
								done2 =  true;
							}
							break;
						case SLOT_C:
							if (slotScalerC.IsIdle())
							{
								done2 =  true;
							}
							break;
				}
		        if (done2 == true)
                {
				    SetSkipButtonsInputState(true);
					
                    currentState = STATE_IDLE;
                }
                break;
 
            case STATE_WAIT_REWARD_IS_IDLE:
			    // Nothing happens until the main pivot has nearly reached its position. Each pass
			    // then either refills one completed slot or, when none is left, finishes the
			    // sequence.
			    if (pMainPivot.IsNearEnough())
			    {
                    // we might have more than one non completed mission to load
                    slotBeingLoaded = GetNextRewardMissionToLoadSlotIndex();
                    if (slotBeingLoaded == -1)
                    {
                           // Final step of the reward sequence: the OK button appears and becomes
                           // touchable, and the skip buttons are enabled.
                           btnOkScaler.ScaleIn(false);
					       btnOk.touchEventsEnabled = true;
                           SetSkipButtonsInputState(true);
						   currentState = STATE_IDLE;
					       clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_MENU_BANG);  
                    }
                    else
                    {
						switch(slotBeingLoaded)
						{
							case SLOT_A:
							{
        		                GameObject arrow = (GameObject)MonoBehaviour.Instantiate(parSlotBang, slotPivotA.transform.position, Quaternion.identity);
        		                arrow.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(clGameElementDefs.cGAME_ELEMENT_PARTICLE).transform;
							    slotScalerA.ScaleIn(false);
							    break;
							}
							case SLOT_B:
							{
        		                GameObject arrow = (GameObject)MonoBehaviour.Instantiate(parSlotBang, slotPivotB.transform.position, Quaternion.identity);
        		                arrow.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(clGameElementDefs.cGAME_ELEMENT_PARTICLE).transform;
							    slotScalerB.ScaleIn(false);
								break;
							}
							case SLOT_C:
							{
        		                GameObject arrow = (GameObject)MonoBehaviour.Instantiate(parSlotBang, slotPivotC.transform.position, Quaternion.identity);
        		                arrow.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(clGameElementDefs.cGAME_ELEMENT_PARTICLE).transform;
							    slotScalerC.ScaleIn(false);
							    break;
							}
						}
						
						clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_MENU_BANG);
						// The next state waits for this slot's scale-in before marking it as
						// handled.
						currentState = STATE_REWARD_MODE_LOAD_NEW_MISSION;
					}
				}
				break;
				
			// Polls the scaler of slotBeingLoaded until its scale-in is idle.
			case STATE_REWARD_MODE_LOAD_NEW_MISSION:
                bool done3 =  false;
				
				switch(slotBeingLoaded)
				{
						case SLOT_A:
							if (slotScalerA.IsIdle())
							{
								done3 =  true;
							}
							break;
						case SLOT_B:
							if (slotScalerB.IsIdle())
							{
								done3 =  true;
							}
							break;
						case SLOT_C:
							if (slotScalerC.IsIdle())
							{
								done3 =  true;
							}
							break;
				}
		        if (done3 == true)
                {
				    // Without this the search would return the same slot forever. After a 0.1 s
				    // delay the flow goes back to STATE_WAIT_REWARD_IS_IDLE to look for the next
				    // slot.
				    clMissionSystem.statusSlotMode[slotBeingLoaded] = clMissionSystem.READ_MODE; // This mission has been taken into account
					
					 DelayAndChangeToState(STATE_WAIT_REWARD_IS_IDLE, 0.1f);
                }
                break;
        }
    }
   
    /// <summary>
    /// Opens one of two yes/no popups, based on the stock of mission skips. With stock left it asks
    /// for confirmation, and the reply arrives as NTF_MISSION_POPUP_DO_SKIP_MISSION. With no stock
    /// it offers to buy a pack, and the reply arrives as NTF_MISSION_POPUP_GET_SKIPS.
    /// </summary>
    public void VerifyPlayerHasSkips()
    {
        int skipsLeft = clGameRefs.pShop.mGetProductStock(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, clCategoryConsumablesDefs.cSHOP_PRODUCT_MISSION_SKIPS);
		
		if (skipsLeft > 0)
		{
			
			// Picks singular or plural, so 1 gives "1 skip left." and 3 gives "3 skips left."
			string txt = "you have " + skipsLeft.ToString() + (skipsLeft == 1 ? " skip left." : " skips left.");
			
			txt = txt + "\nare you sure you want to";
			txt = txt + "\nskip this mission?";
			
		    clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupYesNo(
                clPopupManager.POPUP_ID_YES_NO_A,
                "skip mission",
                txt,
                "yes",
                "no",
                "NTF_MISSION_POPUP_DO_SKIP_MISSION"
                );
		}
		else
		{
			
			// The popup shows the pack quantity and formatted price so the player sees what
			// DoGetSkips will charge.
			int missionSkipsQuantity = clGameRefs.pShop.mGetProductQuantity(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, clCategoryConsumablesDefs.cSHOP_PRODUCT_MISSION_SKIPS);
			
			string missionSkipsPrice = clAuxFunctions.mFormatValue((clGameRefs.pShop.mGetProductPrice(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, clCategoryConsumablesDefs.cSHOP_PRODUCT_MISSION_SKIPS)));

	        string txt = "you are out of mission skips!";
			
			txt = txt + "\ndo you want to buy";
			
			txt = txt + "\n" + missionSkipsQuantity + " skips for " + missionSkipsPrice + " coins?";
			
		    clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupYesNo(
                clPopupManager.POPUP_ID_YES_NO_A,
                "not enough mission skips!",
                txt,
                "yes",
                "later",
                "NTF_MISSION_POPUP_GET_SKIPS"
                );
		}
    }
       
    /// <summary>
    /// Acts on the slot stored in missionSkipSlotIdBuffer by the skip notification. If SkipMission
    /// succeeds, input is disabled and the slot animates out. Update's STATE_WAIT_SKIP_SCALE_OUT
    /// then completes the swap.
    /// </summary>
    public void DoSkipMission()
    {  
		// Removing a mission skip from the wallet
        clGameRefs.pShop.mDecProductStock(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, clCategoryConsumablesDefs.cSHOP_PRODUCT_MISSION_SKIPS);
		
        if (clMissionSystem.GetInstance().SkipMission(clMissionSystem.missionSlots[missionSkipSlotIdBuffer].missionID))
        {
            SetSkipButtonsInputState(false);
            HideSlot(missionSkipSlotIdBuffer, false);
            slotBeingSkipped = missionSkipSlotIdBuffer;
            currentState = STATE_WAIT_SKIP_SCALE_OUT;	
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_WHOOSH_OUT);            
        }
        else
        {
            Debug.Log("ERROR: Failed to skip mission!");
        }
    }
	
    /// <summary>
    /// Buys one pack of skips if coins are at least the price, so equal amounts are enough; for
    /// example, 100 coins at a price of 100 buys. Otherwise it opens a popup offering coins, whose
    /// reply is NTF_MISSION_POPUP_DO_GET_COINS.
    /// </summary>
    public void DoGetSkips()
    {
        int coins = clGameRefs.pPlayer.mGetCoins();

        int missionSkipsPrice = clGameRefs.pShop.mGetProductPrice(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, clCategoryConsumablesDefs.cSHOP_PRODUCT_MISSION_SKIPS);
        
        if (coins >= missionSkipsPrice)
        {
		    clGameRefs.pPlayer.mDecCoins(missionSkipsPrice);
            // Stock is set to the pack quantity rather than added to it. This class only offers
            // the purchase when VerifyPlayerHasSkips found no skips left.
            clGameRefs.pShop.mSetProductStock(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, clCategoryConsumablesDefs.cSHOP_PRODUCT_MISSION_SKIPS, clCategoryConsumablesDefs.cSHOP_PRODUCT_MISSION_SKIPS_DEF.pQuantity);
		    clGameRefs.pProfileManager.mSaveData();
			
			// Saving happens before the wallet notification is posted.
			clNotificationCenter.PostNotification(this, "NTF_UPDATE_PLAYER_WALLET_BANG");
        }
        else
        {
            string txt = "you do not have enough coins!";
			txt = txt + "\nget some now?";		
		    clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupYesNo(
                clPopupManager.POPUP_ID_YES_NO_A,
                "not enough coins!",
                txt,
                "yes",
                "later",
                "NTF_MISSION_POPUP_DO_GET_COINS"
                );
        }
    }
   
    /// <summary>
    /// Main and reward modes slide the panel in from x = -20 to the origin. Pause mode uses y = 0.5
    /// and snaps to hidden first, so it always starts off-screen. Only main mode shows the wallet
    /// with its plus button.
    /// </summary>
    public override void SpringInComponents()
    {
	    switch(pMenuMode)
	    {
		    case MODE_MAIN:
   	            pMainPivot.ChangeHiddenPosition(new Vector3(-20.0f, 0f, 0f));
	            pMainPivot.ChangeShowingPosition(new Vector3(0f, 0f, 0f));
			    pMainPivot.SpringToShowingPosition(clConstsHandlerDef.FAST_SPRING);
		        clGameRefs.pMenuManager.pScript.pWallet.ShowPlusButton();
		       	clGameRefs.pMenuManager.pScript.pWallet.Show(clConstsHandlerDef.FAST_SPRING);
                clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_WHOOSH_IN);
    			break;
		    case MODE_PAUSE:
   	            pMainPivot.ChangeHiddenPosition(new Vector3(-20.0f, 0.5f, 0f));
	            pMainPivot.ChangeShowingPosition(new Vector3(0f, 0.5f, 0f));
                pMainPivot.SnapToHiddenPosition();
			    pMainPivot.SpringToShowingPosition(clConstsHandlerDef.FAST_SPRING);
                clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_WHOOSH_IN);
			    break;
		    case MODE_REWARD:
	            pMainPivot.ChangeShowingPosition(new Vector3(0f, 0f, 0f));
	            pMainPivot.ChangeHiddenPosition(new Vector3(-20.0f, 0f, 0f));
			    pMainPivot.SpringToShowingPosition(clConstsHandlerDef.FAST_SPRING);
			    clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_WHOOSH_IN);
		        break;
		}
        AttachShadow();	
    }
   
    /// <summary>
    /// Main mode returns the panel to its -20 hidden spot and hides the wallet. Pause and reward
    /// modes first move the hidden spot to OFFSCREEN_X_POS, so the panel exits on the other side.
    /// </summary>
    public override void SpringOutComponents()
    {
	    switch(pMenuMode)
	    {
		    case MODE_MAIN:
			    pMainPivot.SpringToHiddenPosition(clConstsHandlerDef.FAST_SPRING);
		       	clGameRefs.pMenuManager.pScript.pWallet.Hide();
    			break;
		    case MODE_PAUSE:
   	            pMainPivot.ChangeHiddenPosition(new Vector3(OFFSCREEN_X_POS, 0.5f, 0f));
			    pMainPivot.SpringToHiddenPosition(clConstsHandlerDef.FAST_SPRING);
			    clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_WHOOSH_IN);
			    break;
		    case MODE_REWARD:
   	            pMainPivot.ChangeHiddenPosition(new Vector3(OFFSCREEN_X_POS, 0f, 0f));
			    pMainPivot.SpringToHiddenPosition(clConstsHandlerDef.FAST_SPRING);
			    clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_WHOOSH_IN);
		       	break;
		}
        RemoveShadow();	
    }
   
    public override void RegisterObservers()
    {
		// Each name registered here matches a handler method below, and UnRegisterObservers
		// removes the same list.
		base.RegisterObservers();
	    clNotificationCenter.AddObserver(this, "NTF_MISSION_SKIP_1");
	    clNotificationCenter.AddObserver(this, "NTF_MISSION_SKIP_2");
	    clNotificationCenter.AddObserver(this, "NTF_MISSION_SKIP_3");
	    clNotificationCenter.AddObserver(this, "NTF_MISSION_OK_BUTTON");
        clNotificationCenter.AddObserver(this, "NTF_MISSION_HOME_BUTTON");
        clNotificationCenter.AddObserver(this, "NTF_MISSION_CONTINUE_BUTTON");
        clNotificationCenter.AddObserver(this, "NTF_MISSION_RETRY_BUTTON");
        clNotificationCenter.AddObserver(this, "NTF_MISSION_POPUP_GET_SKIPS");
        clNotificationCenter.AddObserver(this, "NTF_MISSION_POPUP_DO_SKIP_MISSION");
        clNotificationCenter.AddObserver(this, "NTF_MISSION_POPUP_DO_GET_COINS");
    }
   
    public override void UnRegisterObservers()
    {
		base.UnRegisterObservers();
        clNotificationCenter.RemoveObserver(this, "NTF_MISSION_SKIP_1");
        clNotificationCenter.RemoveObserver(this, "NTF_MISSION_SKIP_2");
        clNotificationCenter.RemoveObserver(this, "NTF_MISSION_SKIP_3");
        clNotificationCenter.RemoveObserver(this, "NTF_MISSION_OK_BUTTON");
        clNotificationCenter.RemoveObserver(this, "NTF_MISSION_HOME_BUTTON");
        clNotificationCenter.RemoveObserver(this, "NTF_MISSION_CONTINUE_BUTTON");
        clNotificationCenter.RemoveObserver(this, "NTF_MISSION_RETRY_BUTTON");
        clNotificationCenter.RemoveObserver(this, "NTF_MISSION_POPUP_GET_SKIPS");
        clNotificationCenter.RemoveObserver(this, "NTF_MISSION_POPUP_DO_SKIP_MISSION");
        clNotificationCenter.RemoveObserver(this, "NTF_MISSION_POPUP_DO_GET_COINS");
    }
       
    // ===================================================================================
    //  NOTIFICATIONS
    // ===================================================================================
   
    public void NTF_MISSION_SKIP_1()
    {
        // Ignored unless the screen is idle, so no skip can start during a delay or an animation.
        // The slot index is stored before the popup opens.
        if (currentState != STATE_IDLE)
        {
            return;
        }
		missionSkipSlotIdBuffer = 0;
		VerifyPlayerHasSkips();
    }
   
    public void NTF_MISSION_SKIP_2()
    {
        if (currentState != STATE_IDLE)
        {
            return;
        }
		missionSkipSlotIdBuffer = 1;
		VerifyPlayerHasSkips();    
    }
   
    public void NTF_MISSION_SKIP_3()
    {
        if (currentState != STATE_IDLE)
        {
            return;
        }
		missionSkipSlotIdBuffer = 2;
		VerifyPlayerHasSkips();
    }
   
    public void NTF_MISSION_OK_BUTTON()
    {
		// Skip input is disabled once the game-over menu has been requested.
		clGameRefs.pGameManager.mRequestGameOverMenu();

		SetSkipButtonsInputState(false);
    }
    
    public void NTF_MISSION_HOME_BUTTON()
    {

        clGameRefs.pGameManager.mEventInGameMenuBtHome();

    }
    
    public void NTF_MISSION_CONTINUE_BUTTON()
    {
        // Continue resumes play by posting NTF_BTN_PAUSE rather than calling the game manager
        // directly.
        clNotificationCenter.PostNotification(this, "NTF_BTN_PAUSE");
    }
    
    public void NTF_MISSION_RETRY_BUTTON()
    {
        clGameRefs.pGameManager.mEventInGameMenuBtRetry();
    }

    public void NTF_MISSION_POPUP_GET_SKIPS(clNotification n)
    {
        // The popup reports the pressed button under the "result" key. Button A buys skips, and
        // button B just closes the popup.
        int result = (int)n.pData["result"];

        switch (result)
        {
            case clPopupManager.RESULT_BTN_A:
                DoGetSkips();
                break;
            case clPopupManager.RESULT_BTN_B:
                break;
        }
    }
	
    public void NTF_MISSION_POPUP_DO_SKIP_MISSION(clNotification n)
    {
        // Button A confirms the skip. Button B leaves the mission and the skip stock unchanged.
        int result = (int)n.pData["result"];

        switch (result)
        {
            case clPopupManager.RESULT_BTN_A:
                DoSkipMission();
                break;
            case clPopupManager.RESULT_BTN_B:
                break;
        }    
    }
	
    public void NTF_MISSION_POPUP_DO_GET_COINS(clNotification n)
    {
        // Button A asks for the coin pack popup through a notification. Button B does nothing.
        int result = (int)n.pData["result"];

        switch (result)
        {
            case clPopupManager.RESULT_BTN_A:
					clNotificationCenter.PostNotification(this, "NTF_REQUEST_COINPACKS_POPUP");
                break;
            case clPopupManager.RESULT_BTN_B:
                break;
        }
    }
}
