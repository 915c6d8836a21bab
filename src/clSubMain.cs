/*
 * Drives the main menu: it shows notification badges, plays a one-time title intro, springs its
 * pivots in and out, and answers three button notifications. Start redraws the badges from a
 * static count array and picks the starting title stage. Update then steps through timed stages 0
 * to 3 and parks at 333. The static titleFirstTime flag outlives each menu instance, so after
 * stage 0 has finished once, later instances start at 333 and spring the title in with no delay.
 * SetNotificationCount writes the shared counts and redraws the badges at once only when this menu
 * is the live submenu.
 */
using UnityEngine;


// Methods to respond to menu buttons go in this file!
public class clSubMain : clSubMenu
{
	
	
	/// <summary>
	/// Length of notificationCount and the number of entries HandleNotificationBadges reads from
	/// ntfCntBadgeSprite and ntfCntText; the BADGE_ constants index into all three.
	/// </summary>
	public const int NOTIFICATION_BADGE_COUNT 		= 3;
	
	public const int BADGE_SHOP 					= 0;
	public const int BADGE_MISSIONS 				= 1;
	public const int BADGE_DAILY_REWARD 			= 2;
	
	// prefab components
	public clMenuPositionComponent pMainPivot;
	public clMenuPositionComponent pSocialPivot;
	public clMenuPositionComponent pGameTitlePivot;
	public clMenuScaler pGameTitleScaler;
	public GameObject pGameTileParticleBang;
	public GameObject pGameTileParticleGlitter;
	
	
	/// <summary>
	/// Parallel to ntfCntText and indexed by the BADGE_ constants; both arrays need at least
	/// NOTIFICATION_BADGE_COUNT entries or HandleNotificationBadges indexes past their end.
	/// </summary>
	public SpriteRenderer[] 				ntfCntBadgeSprite;
	public TextMesh[]						ntfCntText;
	
	
	
	// local vars
	private static int[] notificationCount = new int[NOTIFICATION_BADGE_COUNT];	// make static so we do not need to look them up later
	/// <summary>
	/// Step of the intro in Update: 0 to 3 are active steps, and 333 means finished and idle.
	/// </summary>
	private int titleStage;
	/// <summary>
	/// Static, so it stays false after the first intro has reached its whoosh, even when this menu
	/// is destroyed and created again.
	/// </summary>
	private static bool titleFirstTime = true;
	
	/// <summary>
	/// Shared timer that accumulates Time.deltaTime in stages 0, 2 and 3 and is reset to zero
	/// before each new timed stage.
	/// </summary>
	private float titleWhoshDelay;
	// ===============================================================================================
	// FUNCTION: Start
	// ===============================================================================================
    void Start()
	{
		if ( pMainPivot == null )
		{
			Debug.Log("ERROR: Main Pivot is null");	
		}
		
		// Counts may have been set while no main menu existed, so the badges are rebuilt from the
		// static array on every Start.
		HandleNotificationBadges();
		
		if ( titleFirstTime == true )
		{
			titleStage = 0;
		}
		else
		{
			// Skips straight to the idle stage, so the intro sounds and particles play only once.
			titleStage = 333;
		}
		
		titleWhoshDelay = 0.0f;
	}
	
	// ===============================================================================================
	// FUNCTION: Update
	// ===============================================================================================
    void Update()
	{
		switch( titleStage )
		{
			case 0:
				
				titleWhoshDelay += Time.deltaTime;
				
				// After 0.4 s the whoosh plays; clearing titleFirstTime here means a menu reopened
				// after this moment skips the intro.
				if ( titleWhoshDelay >= 0.4f )
				{
					clGameRefs.pSoundManager.mPlaySound( clGameDefs.cSOUND_GENERIC_WHOOSH );
					titleFirstTime = false;
					titleStage++;
				}
				
				
				
				break;
			case 1:
				// Waits for the title pivot, which on the first showing springs in with a 0.5 s
				// delay, to get near its showing position.
				if( pGameTitlePivot.IsNearEnough() )
				{
					clGameRefs.pSoundManager.mPlaySound( clGameDefs.cSOUND_TUTORIAL_HAND );
					pGameTitleScaler.ScaleIn( false );
					titleWhoshDelay = 0.0f;
					titleStage++;
				}
				break;
			case 2:
				
				titleWhoshDelay += Time.deltaTime;
				
				// 0.2 s after the title starts scaling in, a burst particle spawns at the title
				// and the camera shakes.
				if ( titleWhoshDelay >= 0.2f )
				{
					GameObject newTapBang = Instantiate( pGameTileParticleBang, pGameTitlePivot.gameObject.transform.position, Quaternion.identity ) as GameObject;
					newTapBang.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(105).transform;
					
					clGameRefs.pCamera.pScript.mSetShake( 1, 0.2f, 0.015f, 0.0f );
					
					titleWhoshDelay = 0.0f;
					titleStage++;
				}
				
				break;
			case 3:
				
				titleWhoshDelay += Time.deltaTime;
				
				// 0.1 s later the glitter spawns and the intro ends; the timer is not reset
				// because stage 333 never reads it.
				if ( titleWhoshDelay >= 0.1f )
				{
					GameObject newTapGlitter = Instantiate( pGameTileParticleGlitter, pGameTitlePivot.gameObject.transform.position, Quaternion.identity ) as GameObject;
					newTapGlitter.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(105).transform;
					
					
					titleStage = 333;
					
				}
				
				break;
				
				
			case 333:
				break;
		}
	}
	
	// ===============================================================================================
	// FUNCTION: SpringInComponents
	// ===============================================================================================
	public override void SpringInComponents()
	{
		pMainPivot.SpringToShowingPosition( 0.0f );	
		
		pSocialPivot.SpringToShowingPosition( 0.0f );	
		// On the first showing the title is held back 0.5 s behind the other pivots; on later
		// showings it springs in with them.
		if ( titleFirstTime == true )
		{
			pGameTitlePivot.SpringToShowingPosition( 0.5f );
		}
		else
		{
			pGameTitlePivot.SpringToShowingPosition( 0.0f );
		}
		
		clGameRefs.pSoundManager.mPlaySound( clGameDefs.cSOUND_WHOOSH_IN );
	}
	// ===============================================================================================
	// FUNCTION: SpringOutComponents
	// ===============================================================================================
	public override void SpringOutComponents()
	{
		pMainPivot.SpringToHiddenPosition( 0.0f );
		pSocialPivot.SpringToHiddenPosition( 0.0f );
		pGameTitlePivot.SpringToHiddenPosition( 0.0f );
	}
	
	// ===============================================================================================
	// FUNCTION: RegisterObservers 
	// ===============================================================================================
	public override void RegisterObservers()
	{
		base.RegisterObservers();
		// Each notification name matches a public method of this class; UnRegisterObservers
		// removes the same three.
		clNotificationCenter.AddObserver( this, "NTF_LEADERBOARD_BTN" );
		clNotificationCenter.AddObserver( this, "NTF_TELBETOR_LIKE" );
		clNotificationCenter.AddObserver( this, "NTF_RATE_GAME" );
		
	}
	// ===============================================================================================
	// FUNCTION: UnregisterObservers 
	// ===============================================================================================
	public override void UnRegisterObservers()
	{
		base.UnRegisterObservers();
		clNotificationCenter.RemoveObserver( this, "NTF_LEADERBOARD_BTN" );
		clNotificationCenter.RemoveObserver( this, "NTF_TELBETOR_LIKE" );
		clNotificationCenter.RemoveObserver( this, "NTF_RATE_GAME" );
	}
	
	
	
	// ===============================================================================================
	// FUNCTION: HandleNotificationBadges
	// ===============================================================================================
	void HandleNotificationBadges()
	{
		for ( int i = 0; i < NOTIFICATION_BADGE_COUNT; i++ )
		{
			// A zero count hides both the badge and its text. Any other value, negative included,
			// shows the badge with the number as text.
			if ( notificationCount[i] == 0 )
			{
				ntfCntBadgeSprite[i].gameObject.SetActive( false );
				ntfCntText[i].text = string.Empty;
				ntfCntText[i].gameObject.SetActive( false );
			}
			else
			{
				ntfCntBadgeSprite[i].gameObject.SetActive( true );
				ntfCntText[i].gameObject.SetActive( true );
				ntfCntText[i].text = notificationCount[i].ToString();
			}
		}
	}
	// ===============================================================================================
	// FUNCTION: SetNotificationCount
	// ===============================================================================================
	public static void SetNotificationCount( int ntfID, int ntfCount )
	{
		// ntfID should be one of the BADGE_ constants; an index outside 0 to
		// NOTIFICATION_BADGE_COUNT-1 throws. The method is static so counts can be set while no
		// menu instance is alive.
		notificationCount[ntfID] = ntfCount;
		
		
		// A live redraw is tried only when submenu index 0 is active and a submenu object exists.
		// GetComponent returns null if that object has no clSubMain, and then the new count waits
		// for the next Start.
		if( clGameRefs.pMenuManager.pScript.activeSubMenuIndex == 0 &&
			clGameRefs.pMenuManager.pScript.pSubMenu != null )
		{
			clSubMain subScript = clGameRefs.pMenuManager.pScript.pSubMenu.GetComponent<clSubMain>();
			if ( subScript != null )
			{
				subScript.HandleNotificationBadges();
			}
		}
		
	}
	
	
	// ===============================================================================================
	// FUNCTION: NTF_LEADERBOARD_BTN
	// ===============================================================================================
	public void NTF_LEADERBOARD_BTN()
	{
		// Asks the wrapper's shared instance to show the leaderboard.
		clGameCenterWrapper.pInstance.mShowLeaderboard();	
		Debug.Log("Called leaderboard");	
	}
	
	public void NTF_TELBETOR_LIKE()
	{
		clAndroidTools.mCallTelbetorFacebook();	
	}
	
	public void NTF_RATE_GAME()
	{
		// Opens this game's store page through a market URL.
		Application.OpenURL("market://details?id=com.telbetor.toomanydangers");
	}
}
