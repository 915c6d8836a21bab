/*
 * Shows the completed missions one after another at the end of a run and adds each one's reward to
 * the run total. Start finds the first of four mission slots flagged with
 * displayEndGameAchievement == 1 and fires a swipe-in. Update then cycles through swipe-in, idle
 * and swipe-out. Each time the panel leaves, Update looks for the next flagged slot after the
 * current one. The next-button notification only sets nextRequested, which Update reads while
 * idle. When no flagged slots remain, it sets the missions menu mode to 2 and requests menu index
 * 1. If no slot was flagged at all, it requests the game over menu instead.
 */
using UnityEngine;

public class clSubMissionSequencer : clSubMenu
{
	/// <summary>
	/// The panel enters from -20 on x and leaves to +20, so each mission slides across from left to
	/// right.
	/// </summary>
	public const float OFFSCREEN_X_POS				= 20.0f;
	
	public const int STATE_SWIPE_IN					= 0;
	public const int STATE_IDLE						= 1;
	public const int STATE_SWIPE_OUT				= 2;
	public const int STATE_DONE						= 3;
	
	// prefab components
	public clMenuPositionComponent pMainPivot;
	public clMenuPositionComponent pMissionDisplayPivot;
	
	public TextMesh pMissionIdDesc;
	public TextMesh pMissionDesc;
	public TextMesh pRewardVal;
	public SpriteRenderer pCheckMark;
	public clMenuTouchComponent pNextButton;
	
	public GameObject parCheckBang;
	
	// public vars
	public int currentState;
	
	// private vars
	private int missionSlotIndex;
	private int missionID;
	private clMenuScaler checkMarkScaler;
	private clMenuScaler nextButtonScaler;
	private bool nextRequested;
	// ===============================================================================================
	// FUNCTION: Start
	// ===============================================================================================
    void Start()
	{
		checkMarkScaler = pCheckMark.GetComponent<clMenuScaler>();
		if( checkMarkScaler == null  )
		{
			Debug.Log("ERROR: sprite scaler component not found on checkmark sprite!");	
		}
		
		nextButtonScaler = pNextButton.GetComponent<clMenuScaler>();
		if( nextButtonScaler == null  )
		{
			Debug.Log("ERROR: scaler component not found on button!");	
		}
		
		// -1 means no flagged slot was found; it is checked after the search below.
		missionSlotIndex = -1;
		
		// Slots 0 to 3; LoadDataForCurrentMission treats slot 3 as the daily challenge.
		for ( int i = 0; i < 4; i++ )
		{
			if ( clMissionSystem.missionSlots[i].displayEndGameAchievement == 1 )
			{
				missionID = clMissionSystem.missionSlots[i].missionID;
				missionSlotIndex = i;
				break;
			}
		}
		
		if ( missionSlotIndex == -1 )
		{
			Debug.Log("ERROR: A completed mission was not found yet, the system has called the mission sequencer!");
			clGameRefs.pGameManager.mRequestGameOverMenu();
		}
		else
		{
			FireSwipeIn();
		}
	}
	
	// ===============================================================================================
	// FUNCTION: FireSwipeIn
	// ===============================================================================================
	private void FireSwipeIn()
	{
		// Preparation steps!
		nextButtonScaler.SetScaledOut();
		
		// The hidden position is reset to the left and snapped to on every call, so each panel
		// starts off the left edge even though the previous one left to the right.
		pMissionDisplayPivot.ChangeHiddenPosition( new Vector3(-OFFSCREEN_X_POS, 0.0f, 0.0f ) );
		pMissionDisplayPivot.SnapToHiddenPosition();
			
		// The text is filled while the panel is still offscreen, before the spring starts.
		LoadDataForCurrentMission();
		
		
		pMissionDisplayPivot.SpringToShowingPosition( 0.0f );	
		
		currentState = STATE_SWIPE_IN;
		
		clGameRefs.pSoundManager.mPlaySound( clGameDefs.cSOUND_WHOOSH_IN );
	}
	
	// ===============================================================================================
	// FUNCTION: LoadDataForCurrentMission
	// ===============================================================================================
	private void LoadDataForCurrentMission()
	{
		if ( missionSlotIndex != 3 )	// non dailyChallenge
		{
			// Slots 0 to 2 are shown as "mission 1" to "mission 3".
			pMissionIdDesc.text	= "mission " + (missionSlotIndex+1);
		}
		else											// its the daily challenge
		{
			pMissionIdDesc.text	= "daily challenge";
		}
		// The description is wrapped at 40 characters.
		pMissionDesc.text = clAuxFunctions.mBoxStringAtCharCount( 40, clMissionDefs.missionDefinitions[missionID].missionDesc );
		pRewardVal.text = clMissionDefs.missionDefinitions[missionID].rewardAmount.ToString();
		
		// We do the reward tally process here to make this menu easier to convert to be a submenu in the future
		// This is not 100% fail safe because the process could still fail if the game is quit here. but its less
		// likely to happen
		clMissionSystem.rewardAmmountForLastRun += clMissionDefs.missionDefinitions[missionID].rewardAmount;
		
		// reset these
		checkMarkScaler.SetScaledOut();
		// The button is locked until the swipe-in ends; Update enables it again.
		pNextButton.touchEventsEnabled = false;
		nextRequested = false;
	}
	
	// ===============================================================================================
	// FUNCTION: Update
	// ===============================================================================================
    void Update()
	{
		switch ( currentState )
		{
			case STATE_SWIPE_IN:
				// The swipe-in waits for IsIdle before enabling the button, whereas the swipe-out
				// below moves on as soon as IsNearEnough is true.
				if ( pMissionDisplayPivot.IsIdle() == true )
				{
					currentState = STATE_IDLE;
					pNextButton.touchEventsEnabled = true;
					
					GameObject newTapBang = Instantiate( parCheckBang, pCheckMark.transform.position, Quaternion.identity ) as GameObject;
					newTapBang.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(105).transform;
					
					checkMarkScaler.ScaleIn( false );
					nextButtonScaler.ScaleIn( false );
					
					clGameRefs.pSoundManager.mPlaySound( clGameDefs.cSOUND_TUTORIAL_HAND );
				}
				break;
			case STATE_IDLE:
				if ( nextRequested == true )
				{
					// The hidden position is moved to the right, so the panel leaves on that side.
					pMissionDisplayPivot.ChangeHiddenPosition( new Vector3(OFFSCREEN_X_POS, 0.0f, 0.0f ) );
					pMissionDisplayPivot.SpringToHiddenPosition( 0.0f );	
					currentState = STATE_SWIPE_OUT;
				}
				break;
			case STATE_SWIPE_OUT:
				if ( pMissionDisplayPivot.IsNearEnough() == true )
				{
					// find next mission!
					bool missionFound = false;
					// The search starts after the current slot, so each flagged slot is shown
					// once, in slot order. For example, flags on slots 1 and 3 show slot 1 and
					// then slot 3.
					for ( int i = missionSlotIndex+1; i < 4; i++ )
					{
						if ( clMissionSystem.missionSlots[i].displayEndGameAchievement == 1 )
						{
							missionID = clMissionSystem.missionSlots[i].missionID;
							missionSlotIndex = i;
							missionFound = true;
							break;
						}
					}
					
					if ( missionFound == true )
					{
						FireSwipeIn();
					}
					else
					{
						// Close this menu!
						clSubMissionsMain.pMenuMode = 2;
						clGameRefs.pMenuManager.pScript.RequestMenuIndex( 1 );
						// STATE_DONE stops Update from repeating the menu request on later frames.
						currentState = STATE_DONE;
					}
				}
				break;
				
			case STATE_DONE:
				break;
		}
	}
	
	// ===============================================================================================
	// FUNCTION: SpringInComponents
	// ===============================================================================================
	public override void SpringInComponents()
	{
		// Snaps rather than springs, so the outer pivot appears at once; only pMissionDisplayPivot
		// animates.
		pMainPivot.SnapToShowingPosition();
		
		AttachShadow();
	}
	// ===============================================================================================
	// FUNCTION: SpringOutComponents
	// ===============================================================================================
	public override void SpringOutComponents()
	{
		pMainPivot.SnapToHiddenPosition();
		RemoveShadow();
	}
	
	// ===============================================================================================
	// FUNCTION: RegisterObservers 
	// ===============================================================================================
	public override void RegisterObservers()
	{
		base.RegisterObservers();
		clNotificationCenter.AddObserver( this, "NTF_MISSION_SEQ_NEXT_BUTTON" );
	}
	// ===============================================================================================
	// FUNCTION: UnregisterObservers 
	// ===============================================================================================
	public override void UnRegisterObservers()
	{
		base.UnRegisterObservers();
		clNotificationCenter.RemoveObserver( this, "NTF_MISSION_SEQ_NEXT_BUTTON" );
	}
	
	
	//====================================================================================
	// Notifications
	//====================================================================================
	public void NTF_MISSION_SEQ_NEXT_BUTTON()
	{
		// Touch is disabled at once so repeated taps are ignored; the button is enabled again only
		// when the next panel finishes swiping in.
		nextRequested = true;
		pNextButton.touchEventsEnabled = false;
		
	}
}
