/*
 * Runs per-run missions over four slots held in static arrays. Slots 0 to 2 take the first
 * uncompleted mission of their class from profile progress. Slot 3 holds a daily challenge driven
 * by drState in the profile: 0 picks a new one, 1 is active and 2 is completed. Gameplay reports
 * events through NotifyMissionEvent, which asks each open slot's callback; on completion the slot
 * is queued for the nested display class, which Update drains one banner at a time. GameOverEvent
 * copies slot progress into pProfilesMissionData, which mLoadData and mSaveData serialize in a
 * fixed order.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public class clMissionSystem : MonoBehaviour 
{
	private static clMissionSystem instance;
	
	/// <summary>
	/// Shows completion banners one after another. Slot indexes wait in slotQueue, STATE_IDLE
	/// spawns a clMissionFeedback for the next one, and STATE_DISPLAY_WAIT holds until that
	/// banner's object is destroyed, which Unity's overloaded null check then reports as null.
	/// </summary>
	public class clIngameAchievementDisplayData
	{
		public const int STATE_IDLE = 0;
		public const int STATE_DISPLAY_WAIT = 1;
		
		public clMissionSystem manager;
		public Queue<int> slotQueue;
		public int currentSlotID;
		public int currentState;
		
		public clMissionFeedback feedbackScript;
		
		public clIngameAchievementDisplayData(clMissionSystem manager_)
		{
			manager = manager_;
			slotQueue = new Queue<int>();
			
			resetInGameMissionAchievementDisplay();
		}
		
		public void RegisterMissionSlotCompleted(int slotID_)
		{	
			slotQueue.Enqueue(slotID_);
		}
			
		/// <summary>
		/// Drops any pending slots and destroys a banner still on screen, so nothing from the ended
		/// run shows later. GameOverEvent reaches it through ClearVisuals.
		/// </summary>
		public void resetInGameMissionAchievementDisplay()
		{
			currentSlotID = -1;
			while(slotQueue.Count != 0)
			{
				slotQueue.Dequeue();
			}
			currentState = STATE_IDLE;
			
			if(feedbackScript != null)
			{
				UnityEngine.Object.DestroyObject(feedbackScript.gameObject);
				feedbackScript = null;
			}
		}
		
		public void processInGameMissionAchievementDisplay()
		{
			switch(currentState)
			{
				case STATE_IDLE:
				{
					if(gameOverEventFlag) return; // discard procssing if this flag was set
					
					if(slotQueue.Count != 0)
					{
						currentSlotID = slotQueue.Dequeue();
						
						int missionID = missionSlots[currentSlotID].missionID;
						
						GameObject feedbackObject = UnityEngine.Object.Instantiate<GameObject>(manager.feedbackPrefab);
						
						if(feedbackObject != null)
						{
							feedbackScript = feedbackObject.GetComponent<clMissionFeedback>();
							
							if(feedbackScript == null)
							{
								// Leaving here keeps STATE_IDLE, and the dequeued slot is not put
								// back, so that slot's banner is skipped.
								break;
							}
							
							String missionDescString = "";
							
							// Daily challenges (class D) show a fixed text instead of their
							// definition's description.
							if(clMissionDefs.missionDefinitions[missionID].missionClass != clMissionDefs.MISSION_CLASS_D)
							{
								missionDescString = clMissionDefs.missionDefinitions[missionID].missionDesc;
							}
							else
							{
								missionDescString = "DAILY CHALLENGE COMPLETED!";
							}
							feedbackScript.text.text = missionDescString;
							currentState = STATE_DISPLAY_WAIT;
						}
						else
						{
							// With no object, feedbackScript stays null, so the next
							// STATE_DISPLAY_WAIT pass returns straight to idle.
							currentState = STATE_DISPLAY_WAIT;
						}
					}
					
					break;
				}
				
				case STATE_DISPLAY_WAIT:
				{
					if(feedbackScript == null) // wait for the feedback animation to terminate
					{
						currentState = STATE_IDLE;
					}
					
					break;
				}
			}
		}
	}
	
	protected clIngameAchievementDisplayData inGameAchievementDisplayData;
	
	/// <summary>
	/// Indexed by slot: 0 to 2 are the class slots and 3 is the daily challenge. Awake allocates
	/// four entries.
	/// </summary>
	public static clMissionDefs.stMissionData[] missionSlots;
	
	/// <summary>
	/// Set once per run by GameOverEvent and cleared by SetupMissionSystemForNewRun. While it is
	/// set, no new banner is started.
	/// </summary>
	protected static bool gameOverEventFlag;
	
	public GameObject feedbackPrefab;
	
	public static bool disableSystem;
	public static bool ignoreMissionNotifications;
	
	/// <summary>
	/// Per slot after game over, this holds COMPLETED_MODE (2) when the slot completed during the
	/// run and READ_MODE (1) otherwise.
	/// </summary>
	public static int[] statusSlotMode;
	public const int READ_MODE = 1;
	public const int COMPLETED_MODE = 2;
	
	public static clMissionDefs.stMissionProfileData pProfilesMissionData;
	
	public static List<int> dailyRewardMissionIdsPool;
	public static clMissionDefs.stMissionClock pMissionClock;
	
	public static int rewardAmmountForLastRun;
	
	public static bool bypassOperationsOnAwake = true; //just used to exit from the start setup as we need to call some methods that are already implemented but need the static setup first.
	// Use this for initialization
	void Awake() 
	{
		instance = this;
		
		disableSystem = false;
		ignoreMissionNotifications = false;
		
		statusSlotMode = new int[4];
		
		missionSlots = new clMissionDefs.stMissionData[4];
		
		inGameAchievementDisplayData = new clIngameAchievementDisplayData(this);
		
		dailyRewardMissionIdsPool = new List<int>();
		// Collects every class D definition index; the daily challenge is drawn at random from
		// this pool.
		for(int i = 0; i < clMissionDefs.MISSION_COUNT; i++)
		{
			if(clMissionDefs.missionDefinitions[i].missionClass == clMissionDefs.MISSION_CLASS_D)
			{
				dailyRewardMissionIdsPool.Add(i);
			}
		}
		
		
		// draw missions from the profile data
		ResetProfileData();
		
		SetupMissionSystemForNewRun(); // load and start missions
		
		// ReloadDailyRewardMission returned early during the setup above, so the daily slot is
		// filled only by a later SetupMissionSystemForNewRun or ReloadMissionSlots call.
		bypassOperationsOnAwake = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Process();
	}
	
	public static clMissionSystem GetInstance()
	{
		return instance;
	}
	
	public void ClearVisuals()
	{
		inGameAchievementDisplayData.resetInGameMissionAchievementDisplay();		
	}

	public void SetupMissionSystemForNewRun()
	{
		if(disableSystem) return;
		
		// The order matters. ResetMissionSlots marks every slot active with no mission, then
		// ReloadMissionSlots fills or deactivates slots 0 to 2 and sets up the daily slot.
		ResetMissionSlots();
		ReloadMissionSlots();
		
		if(!feedbackPrefab)
		{
			Debug.Log("ERROR: No feedback prefab found! Attach the prefab for in game mission display.");
		}
		
		for(int i = 0; i < clMissionDefs.MISSION_CLASS_COUNT; i++)
		{
			statusSlotMode[i] = 0;
		}
		
		rewardAmmountForLastRun = 0;
		gameOverEventFlag = false;
		ignoreMissionNotifications = false;
	}
	
	/// <summary>
	/// Marks a class mission complete without any banner or end-of-run display, writes its target
	/// amount into both the slot and the profile, and saves at once. Only slots 0 to 2 are
	/// searched, so the daily challenge cannot be skipped. An ID not loaded in an active slot
	/// returns false.
	/// </summary>
	public bool SkipMission(int missionID)
	{
		int slotID = -1;
		for(int i = 0; i < 3; i++)
		{
			if(missionSlots[i].slotActive == 0) continue;
			
			if(missionID == missionSlots[i].missionID)
			{
				slotID = i; break;
			}
		}
		
		if(slotID == -1) // should never get here
		{
			Debug.Log("ERROR: Mission being skiped was not found loaded on any of the slots!");
			return false;
		}
		
		missionSlots[slotID].missionDone = 1;
		
		missionSlots[slotID].displayEndGameAchievement = 0; //not needed since we already increment the profile value
		missionSlots[slotID].displayInGameAchievement = 0; // not needed since the completion is linked to the mission
		
		missionSlots[slotID].executedAmount = clMissionDefs.missionDefinitions[missionID].targetAmount;
		pProfilesMissionData.pStatus[missionID].pExecutedAmount = clMissionDefs.missionDefinitions[missionID].targetAmount;
		pProfilesMissionData.pStatus[missionID].pCompleted = 1;
		
		clGameRefs.pProfileManager.mSaveData();
		
		return true;
	}
	
	private void Process()
	{
		if(disableSystem) return;
		
		inGameAchievementDisplayData.processInGameMissionAchievementDisplay();
	}
	
	public static void GameOverEvent()
	{
		// Runs at most once per run, because the flag is set even when the system is disabled.
		if(gameOverEventFlag) return;
		gameOverEventFlag = true;
		
		if(disableSystem) return;
		
		// check mission status and write to profile
		
		for(int i = 0; i < clMissionDefs.MISSION_CLASS_COUNT; i++)
		{
			if(missionSlots[i].slotActive == 0) continue;
			
			int missionID = missionSlots[i].missionID;
			
			// The last slot is the daily challenge, whose progress lives in the dr fields rather
			// than pStatus.
			if(i == clMissionDefs.MISSION_CLASS_COUNT-1)
			{
				pProfilesMissionData.drExecutedAmount = missionSlots[i].executedAmount;
				pProfilesMissionData.drCompleted = missionSlots[i].missionDone;
				
				if(missionSlots[i].missionDone == 1) // only pass daily reward to ended state if it was completed
				{
					pProfilesMissionData.drState = 2;
				}
			}
			else
			{
				pProfilesMissionData.pStatus[missionID].pExecutedAmount = missionSlots[i].executedAmount;
				pProfilesMissionData.pStatus[missionID].pCompleted = missionSlots[i].missionDone;
			}
		}
		
		// Inactive slots are included here and get READ_MODE.
		for(int i = 0; i < clMissionDefs.MISSION_CLASS_COUNT; i++)
		{
			if(missionSlots[i].displayEndGameAchievement == 1)
			{
				statusSlotMode[i] = 2;
			}
			else
			{
				statusSlotMode[i] = 1;
			}
		}
		
		clMissionSystem systemInstance = GetInstance();
		if(systemInstance != null)
		{
			systemInstance.ClearVisuals();
		}
	}

	/// <summary>
	/// This is true when any slot completed this run, since displayEndGameAchievement is set to 1
	/// only in NotifyMissionEvent.
	/// </summary>
	public bool MissionsAcomplished()
	{
		if(disableSystem) return false;
		
		for(int i = 0; i < clMissionDefs.MISSION_CLASS_COUNT; i++)
		{
			if(missionSlots[i].displayEndGameAchievement == 1) return true;
		}
		
		return false;
	}
	
	//refill mission slots for fresh run
	public static void ReloadMissionSlots()
	{
		if(disableSystem) return;
		
		for(int i = 0; i < 3; i++) //leave the daily reward for later
		{
			int missionID = GetNextMissionIDforClassType(i);
			
			if(missionID == -1) //all missions of that class are complete
			{
				missionSlots[i].missionID = -1;
				missionSlots[i].slotActive = 0;
				
				continue;
			}
			
			missionSlots[i].missionID = missionID;
			missionSlots[i].missionClass = i;
			missionSlots[i].slotActive = 1;
			missionSlots[i].missionDone = 0;
			
			// Missions flagged overTime resume the progress stored in the profile across runs; the
			// others restart from zero.
			if(clMissionDefs.missionDefinitions[missionID].overTime)
			{	
				missionSlots[i].executedAmount = pProfilesMissionData.pStatus[missionID].pExecutedAmount;
			}
			else
			{
				missionSlots[i].executedAmount = 0;
			}
			
			missionSlots[i].displayInGameAchievement = 0;
			missionSlots[i].displayEndGameAchievement = 0;
		}
		
		ReloadDailyRewardMission();
	}
	
	/// <summary>
	/// The first call fixes the clock at the current time and flags a mismatch when the stored
	/// daily date falls on another calendar day. Later calls first clear a pending mismatch.
	/// Otherwise, when drState is 0, they move the clock to midnight of the next day and store the
	/// whole seconds since startup in pOffset. For example, 14:30 on day 5 becomes 00:00 on day 6.
	/// </summary>
	private static void mSetMissionClock()
	{
		if(!pMissionClock.pEnabled)
		{
			pMissionClock.pDate = DateTime.Now;
			pMissionClock.pOffset = 0;
			pMissionClock.pEnabled = true;
			pMissionClock.pMismatch = false;
			
			if(pProfilesMissionData.drMissionDate.Year != pMissionClock.pDate.Year ||
			   pProfilesMissionData.drMissionDate.Month != pMissionClock.pDate.Month ||
			   pProfilesMissionData.drMissionDate.Day != pMissionClock.pDate.Day)
			{
				pMissionClock.pMismatch = true;
			}
		}
		else
		{
			if(pMissionClock.pMismatch)
			{
				pMissionClock.pMismatch = false; //resync the clock and do nothing
			}
			else
			{
				if(pProfilesMissionData.drState == 0)
				{
					DateTime cDate = pMissionClock.pDate.AddDays(1);
					pMissionClock.pDate = new DateTime(cDate.Year,cDate.Month,cDate.Day);
					pMissionClock.pOffset = (int) Time.realtimeSinceStartup;
				}
			}
		}
	}

	/// <summary>
	/// Fills slot 3 from the daily state. In states 1 and 2, a mismatch or a zero result from
	/// clAuxFunctions.mAvaliateTime24h counts as the day being over. drState then returns to 0 and
	/// the method calls itself to pick a new mission; state 0 sets drState to 1, which ends the
	/// recursion.
	/// </summary>
	private static void ReloadDailyRewardMission()
	{
		if(disableSystem) return;
		if (bypassOperationsOnAwake) return;
		
		mSetMissionClock();
		
		int dailySlotID = 3;
		
		int missionID = -1;
		
		switch(pProfilesMissionData.drState)
		{
			case 0:
				//The previous daily mission is stored in the profile as drPreviousMissionID;
				//if none is found this is the first daily mission.
				
				int previousMissionID = pProfilesMissionData.drPreviousMissionID;
				int todayMissionID = -1;
				
				// With no previous mission, one random pool entry becomes both current and
				// previous.
				if(previousMissionID == -1)
				{
					todayMissionID = dailyRewardMissionIdsPool[UnityEngine.Random.Range(0,dailyRewardMissionIdsPool.Count)]; 
					
					pProfilesMissionData.drMissionID = todayMissionID;
					pProfilesMissionData.drPreviousMissionID = todayMissionID;
				}
				else
				{
					//first candidate
					int n = 0;
					todayMissionID = previousMissionID; 
					
					// Draws until the candidate differs from both the previous and the current
					// mission; the integer Random.Range excludes its upper bound, so every pool
					// index can come up. If the pool holds only those two IDs, no candidate
					// exists, and after 3001 draws the first pool entry is taken.
					while(todayMissionID == previousMissionID || todayMissionID == pProfilesMissionData.drMissionID)
					{
						todayMissionID = dailyRewardMissionIdsPool[UnityEngine.Random.Range(0,dailyRewardMissionIdsPool.Count)]; 
						
						n++;
						if(n > 3000)
						{
							todayMissionID = dailyRewardMissionIdsPool[0];
							Debug.Log("ERROR: Infinite loop while selecting daily reward.");
							break;
						}
					}
					
					// Shifts the history: the mission just ended becomes previous, and the new
					// draw becomes current.
					pProfilesMissionData.drPreviousMissionID = pProfilesMissionData.drMissionID;
					pProfilesMissionData.drMissionID = todayMissionID;
				}
				
				pProfilesMissionData.drMissionDate = pMissionClock.pDate;
				pProfilesMissionData.drCompleted = 0;	
				pProfilesMissionData.drExecutedAmount = 0;
				pProfilesMissionData.drState = 1;
			
				clGameRefs.pProfileManager.mSaveData();
				
				missionID = todayMissionID;
				missionSlots[dailySlotID].missionID = todayMissionID;
				missionSlots[dailySlotID].slotActive = 1;
				missionSlots[dailySlotID].missionDone = 0;
				
				break;
			case 1:
				long dtTicks = 0;
				if(pMissionClock.pMismatch)
				{
					dtTicks = 0;
				}
				else
				{
					dtTicks = clAuxFunctions.mAvaliateTime24h(pMissionClock.pDate, 0).Ticks;
				}
				
				// Trace with a stale saved date: mSetMissionClock sets pMismatch, so this resets
				// to 0. The inner call clears pMismatch and draws a mission dated with the current
				// clock.
				if(dtTicks == 0) 
				{
					pProfilesMissionData.drState = 0;
					
					ReloadDailyRewardMission();
					break;
				}
				
				missionID = pProfilesMissionData.drMissionID;
				missionSlots[dailySlotID].missionID = missionID;
				missionSlots[dailySlotID].slotActive = 1;
				missionSlots[dailySlotID].missionDone = 0;

				break;
			case 2:
				long dtTicksEx = 0;
				if(pMissionClock.pMismatch)
				{
					dtTicksEx = 0;
				}
				else
				{
					dtTicksEx = clAuxFunctions.mAvaliateTime24h(pMissionClock.pDate, 0).Ticks;
				}
				
				if(dtTicksEx == 0) 
				{
					pProfilesMissionData.drState = 0;
					
					ReloadDailyRewardMission();
					break;
				}
				
				missionID = pProfilesMissionData.drMissionID;
				missionSlots[dailySlotID].missionID = missionID;
				// A completed challenge stays loaded but inactive and done, so NotifyMissionEvent
				// skips it until the day ends.
				missionSlots[dailySlotID].slotActive = 0;
				missionSlots[dailySlotID].missionDone = 1;
				
				break;
			default:
				missionID= -1;
				break;
		}
		
		// After a recursive reload, the outer call arrives with missionID -1 and zeroes
		// executedAmount, matching the drExecutedAmount of 0 just written.
		if(missionID != -1)
		{
			if(clMissionDefs.missionDefinitions[missionID].overTime)
			{	
				missionSlots[dailySlotID].executedAmount = pProfilesMissionData.drExecutedAmount;
			}
			else
			{
				missionSlots[dailySlotID].executedAmount = 0;
			}
		}
		else
		{
			missionSlots[dailySlotID].executedAmount = 0;
		}
		
		missionSlots[dailySlotID].missionClass = dailySlotID;
		missionSlots[dailySlotID].displayInGameAchievement = 0;
		missionSlots[dailySlotID].displayEndGameAchievement = 0;
	}
	
	public static int GetNextMissionIDforClassType(int classID)
	{
		// Returns the lowest definition index of this class whose profile entry is not completed,
		// or -1 when none remains. The loop stops before the last definition index.
		for(int i = 0 ; i < clMissionDefs.MISSION_COUNT - 1 ; i++ ) //skip the daily reward for this.. since it ended up being a different case
		{
			if((int) clMissionDefs.missionDefinitions[i].missionClass != classID) continue;
			
			if((int) pProfilesMissionData.pStatus[i].pCompleted == clMissionDefs.MISSION_RESULT_COMPLETED) continue;

			return i;
		}
		
		return -1;
	}

	/// <summary>
	/// Checks each active, unfinished slot in order. A result of 0 ends the scan at once. A result
	/// of 1 marks the slot done, flags both displays, queues its banner and also ends the scan, so
	/// one event completes at most one slot. A result of -1 moves on. For example, if slot 0
	/// returns -1 and slot 1 returns 1, slots 2 and 3 are not asked.
	/// </summary>
	public static int NotifyMissionEvent(int eventName, int paramCount = 1, UnityEngine.Object paramData = null) 
	{
		int evaluationResult = -1;
		
		if(disableSystem || ignoreMissionNotifications) return evaluationResult;
		
		//check each slot
		for(int i = 0; i < clMissionDefs.MISSION_CLASS_COUNT; i++)
		{
			if(missionSlots[i].slotActive == 0) continue;
			
			if(missionSlots[i].missionDone == 1) continue;
			
			int missionID = missionSlots[i].missionID;
			
			//execute the operations registered in the list for this mission
			if(clMissionDefs.missionDefinitions[missionID].evaluateConditionsCallBack != null)
			{
				evaluationResult = clMissionDefs.missionDefinitions[missionID].evaluateConditionsCallBack(eventName ,paramCount ,paramData ,i);
			}
			
			switch(evaluationResult)
			{
				case 0: //no need to proceed with the process below
					return evaluationResult;
				case 1:
					
					missionSlots[i].missionDone = 1;
					
					missionSlots[i].displayInGameAchievement = 1;
					missionSlots[i].displayEndGameAchievement = 1;
					
					clMissionSystem systemInstance = GetInstance();
					if(systemInstance != null)
					{
						systemInstance.inGameAchievementDisplayData.RegisterMissionSlotCompleted(i);
					}
					else
					{
						Debug.Log("ERROR: Mission system manager instance is null!");
					}
					
					return evaluationResult;
				case -1:
					break;
				default:
					break;
			}
		}
		
		return evaluationResult;
	}
	
	public static void ResetProfileData()
	{
		// The 300 entries match the fixed count that mLoadData and mSaveData read and write.
		pProfilesMissionData.pStatus = new clMissionDefs.stMissionStatus[300];
		
		for(int i = 0; i < 300; i++)
			{
				pProfilesMissionData.pStatus[i].pExecutedAmount = 0;
				pProfilesMissionData.pStatus[i].pCompleted = 0;
			}
		
		pProfilesMissionData.drState = 0;
		pProfilesMissionData.drMissionID = -1;
		pProfilesMissionData.drMissionDate = DateTime.Now;
		pProfilesMissionData.drPreviousMissionID = -1;
		pProfilesMissionData.drCompleted = 0;	
		pProfilesMissionData.drExecutedAmount = 0;
	}
	
	public static void ResetMissionSlots()
	{
		if(disableSystem) return;
		
		for(int i = 0; i < clMissionDefs.MISSION_CLASS_COUNT; i++)
		{
			missionSlots[i].slotActive = 1;
			missionSlots[i].missionID = -1;
			missionSlots[i].missionDone = 0;
			missionSlots[i].missionClass = i;
			
			missionSlots[i].executedAmount = 0;
			
			missionSlots[i].displayInGameAchievement = 0;
			missionSlots[i].displayEndGameAchievement = 0;
			
			missionSlots[i].bufferValue = 0;
		}
	}
	
	public static void SetMissionSystemActive(bool state)
	{
		disableSystem = !state;
	}

	/// <summary>
	/// Reads in exactly the order mSaveData writes: 300 Int32 pairs of executed amount and
	/// completed, then drState, drMissionID, the date as Int64 ticks, drPreviousMissionID,
	/// drCompleted and drExecutedAmount. pStatus must already hold 300 entries, as ResetProfileData
	/// allocates.
	/// </summary>
	public void mLoadData(ref BinaryReader aBR)
	{
		if(null != aBR)
		{
			for(int i = 0; i < 300; i++)
			{
				pProfilesMissionData.pStatus[i].pExecutedAmount = aBR.ReadInt32();
				pProfilesMissionData.pStatus[i].pCompleted = aBR.ReadInt32();
			}
		}
		
		pProfilesMissionData.drState = aBR.ReadInt32();
		pProfilesMissionData.drMissionID = aBR.ReadInt32();
		pProfilesMissionData.drMissionDate = new DateTime(aBR.ReadInt64());
		pProfilesMissionData.drPreviousMissionID = aBR.ReadInt32();	
		pProfilesMissionData.drCompleted = aBR.ReadInt32();	
		pProfilesMissionData.drExecutedAmount = aBR.ReadInt32();
	}

	/// <summary>
	/// Any change to this layout needs the same change in mLoadData, or saved data will be misread.
	/// </summary>
	public void mSaveData(ref BinaryWriter aBW)
	{
		for(int i = 0; i < 300; i++)
		{
			aBW.Write(pProfilesMissionData.pStatus[i].pExecutedAmount);
			aBW.Write(pProfilesMissionData.pStatus[i].pCompleted);
		}
		
		aBW.Write(pProfilesMissionData.drState);
		aBW.Write(pProfilesMissionData.drMissionID);
		aBW.Write(pProfilesMissionData.drMissionDate.Ticks);
		aBW.Write(pProfilesMissionData.drPreviousMissionID);
		aBW.Write(pProfilesMissionData.drCompleted);
		aBW.Write(pProfilesMissionData.drExecutedAmount);
	}
}
