/*
 * Drives an in-game HUD built from two inspector-filled arrays of clGUIComponent: a main set
 * addressed by the GUIC_ indices and a boss set addressed by the GUIC_BOSS_ indices. While
 * enabled, Update calls Process on every component in both arrays each frame, then acts on
 * one-shot debug flags. Show and Hide methods spring components in or out and switch input on the
 * pause, track and jump buttons, while the Set methods push text and gauge values. ShowGUI and
 * ShowAttackGUI record lastGUIMode, which SetPausedState reads to decide what to hide on pause and
 * restore on resume.
 */
using UnityEngine;

public class clGameGUI : MonoBehaviour
{
	public enum GUI_ACTION
	{
		Null,
		Jump,
		Slide,
		Attack
	}
	
	/// <summary>
	/// Slots in guiComponents; the inspector array must hold each component at these positions and
	/// so needs at least seven entries.
	/// </summary>
	static private int GUIC_COUNT 		= 7;
	static private int GUIC_BTN_PAUSE 	= 0;
	static private int GUIC_COIN_GOLD 	= 1;
	static private int GUIC_MODE_BASE 	= 2;
	static private int GUIC_TEXT_GOLD	= 3;
	static private int GUIC_TEXT_METERS = 4;
	static private int GUIC_BTN_TRACK 	= 5;
	static private int GUIC_BTN_JUMP 	= 6;
	
	/// <summary>
	/// Slots in guiBossComponents; only the two gauges are addressed directly, and the other
	/// entries are moved only by the loops in ShowAttackGUI and HideAttackGUI.
	/// </summary>
	static private int GUIC_HUNTER_COUNT	= 5;
	static private int GUIC_BOSS_HUNTER_GAUGE_BASE	= 0;
	static private int GUIC_BOSS_RUNNER_GAUGE_BASE	= 1;
	static private int GUIC_BOSS_HUNTER_GAUGE 		= 2;
	static private int GUIC_BOSS_RUNNER_GAUGE 		= 3;
	static private int GUIC_BOSS_FOCUS_BOTTOM		= 4;
	
	
	const float FADE_TRANSITION_TIME		= 0.2f;
	
	
	/// <summary>
	/// Gates the per-frame Process calls in Update; mEnabled sets it from outside.
	/// </summary>
	private bool pEnabled;
	
	public clGUIComponent[] guiComponents;
	public clGUIComponent[] guiBossComponents;
	private int gold;
	private int meters;
	
	public Texture2D bossAttackOffTexture;
	public Texture2D bossAttackOnTexture;
		
	public bool					debugShow;
	public bool					debugHide;
	
	public bool					debugIncrementTextFields;
	
	public bool					debugShowBoss;
	public bool					debugHideBoss;

	public bool					debugFlipPauseState;
	
	private bool				debugFakePauseState 		= false;
	
	/// <summary>
	/// Holds LAST_GUI_GAME or LAST_GUI_BOSS and defaults to 0, the game layout, before any Show
	/// call.
	/// </summary>
	private int	lastGUIMode;
	const int LAST_GUI_GAME = 0; 
	const int LAST_GUI_BOSS = 1; 
	
	/// <summary>
	/// attackGUIPauseVisible keeps a snapshot of attackGUIVisible taken at pause, so resuming
	/// springs the boss components back only if they were showing.
	/// </summary>
	private bool				attackGuiButtonsAreVisible	= false;
	private bool				attackGUIVisible;
	private bool				attackGUIPauseVisible;
	
	void Start () 
	{
		pEnabled 		= true;
		
		// Input on the three buttons starts off, and ShowGUI is what turns it on.
		guiComponents[GUIC_BTN_PAUSE].SetInputEnabled(false);
		guiComponents[GUIC_BTN_TRACK].SetInputEnabled(false);
		guiComponents[GUIC_BTN_JUMP].SetInputEnabled(false);
		
		attackGuiButtonsAreVisible = false;
		attackGUIVisible = false;
		attackGUIPauseVisible = false;
		}

    private GameObject FindChild(string pName)
    {
        Transform t = gameObject.transform;
		
		// Enumerating a Transform yields only its direct children, so deeper descendants are not
		// searched; the first name match wins, otherwise null.
		foreach (Transform child in t) {
		if (child.gameObject.name == pName)
		{
			return child.gameObject;
		        }
		}
  
        return null;

    }

    void Update()
	{
		if( pEnabled ) 
		{
			foreach (clGUIComponent guiComponent in guiComponents) 
			{
				guiComponent.Process();
			}
			
			foreach (clGUIComponent currentGUIBossComponent in guiBossComponents) 
			{
				currentGUIBossComponent.Process();
			}
		}
		
		// Each flag is cleared before acting, so ticking it once in the inspector fires the action
		// on a single frame.
		if( debugShow )
		{
			debugShow = false;
			ShowGUI();
		}
		
		if( debugHide )
		{
			debugHide = false;
			HideGUI();
		}
		
		if( debugShowBoss )
		{
			debugShowBoss = false;
			ShowAttackGUI();
		}
		
		if( debugHideBoss )
		{
			debugHideBoss = false;
			HideAttackGUI();
		}
		if( debugFlipPauseState )
		{
			debugFlipPauseState = false;
			debugFakePauseState = !debugFakePauseState;
			SetPausedState( debugFakePauseState );
		}
		// This flag is never cleared, so while it is set the counters grow every frame; only the
		// fields change, and the text components are not updated here.
		if( debugIncrementTextFields )
		{
			gold++;
			meters += 3;
		}
	}
	
	public void mEnabled( bool aEnable )
	{
		pEnabled	= aEnable;
	}
	
	//---
	
	public void SetUp( int aMeters, int aSilver, int aGold, int aHunterHealth, int aRunnerHealth ) 
	{
		SetMeters( aMeters );
		SetGold( aGold );
		
		SetHunterHealth( aHunterHealth );
		SetRunnerHealth( aRunnerHealth );
	}
	
	public void ShowGUI() 
	{
		lastGUIMode = LAST_GUI_GAME;
		guiComponents[GUIC_BTN_PAUSE].SpringToShowingPosition();
        guiComponents[GUIC_COIN_GOLD].SpringToShowingPosition();
        guiComponents[GUIC_MODE_BASE].SpringToShowingPosition();
		
        guiComponents[GUIC_TEXT_GOLD].SpringToShowingPosition();
        guiComponents[GUIC_TEXT_METERS].SpringToShowingPosition();
		
		guiComponents[GUIC_BTN_TRACK].SpringToShowingPosition();
        guiComponents[GUIC_BTN_JUMP].SpringToShowingPosition();
		
		// Input is enabled as soon as the spring calls are issued, not when the motion finishes.
		guiComponents[GUIC_BTN_PAUSE].SetInputEnabled(true);
		guiComponents[GUIC_BTN_TRACK].SetInputEnabled(true);
		guiComponents[GUIC_BTN_JUMP].SetInputEnabled(true);
	}
	

	
	public void HideGUI() 
	{
		guiComponents[GUIC_BTN_PAUSE].SpringToHiddenPosition();
        guiComponents[GUIC_COIN_GOLD].SpringToHiddenPosition();
        guiComponents[GUIC_MODE_BASE].SpringToHiddenPosition();
		
        guiComponents[GUIC_TEXT_GOLD].SpringToHiddenPosition();
        guiComponents[GUIC_TEXT_METERS].SpringToHiddenPosition();
		
		guiComponents[GUIC_BTN_TRACK].SpringToHiddenPosition();
        guiComponents[GUIC_BTN_JUMP].SpringToHiddenPosition();
		
		guiComponents[GUIC_BTN_PAUSE].SetInputEnabled(false);
		guiComponents[GUIC_BTN_TRACK].SetInputEnabled(false);
		guiComponents[GUIC_BTN_JUMP].SetInputEnabled(false);
	}
	
	public void ShowAttackGUI()
	{
		lastGUIMode = LAST_GUI_BOSS;
		attackGUIVisible = true;
		
		foreach (clGUIComponent currentGUIBossComponent in guiBossComponents) 
		{
			currentGUIBossComponent.SpringToShowingPosition();
		}
	}
	
	public void ShowAttackGUIButtons()
	{
		// Change jump button texture
		guiComponents[GUIC_BTN_JUMP].SetCustomTextureSet(bossAttackOnTexture, bossAttackOffTexture, FADE_TRANSITION_TIME );
		// Read by SetPausedState to re-apply the attack texture on resume.
		attackGuiButtonsAreVisible = true;
	}
	
	public void HideAttackGUI()
	{
		attackGUIVisible = false;
		foreach (clGUIComponent currentGUIBossComponent in guiBossComponents) 
		{
			currentGUIBossComponent.SpringToHiddenPosition();
		}
	}
	
	public void HideAttackGUIButtons()
	{
		// Change jump button texture back to original
		guiComponents[GUIC_BTN_JUMP].SetDefaultTextureSet(FADE_TRANSITION_TIME);
		attackGuiButtonsAreVisible = false;
	}
	
	public void SetMeters( int aAmount )
	{
		string lMetersString = aAmount.ToString ();
		
		guiComponents[GUIC_TEXT_METERS].SetText( lMetersString );
	}
	
	public void SetGold( int aAmount )
	{
		string lGoldString = aAmount.ToString();
		
		guiComponents[GUIC_TEXT_GOLD].SetText( lGoldString );
	}
	
	public void SetSilver( int aAmount )
	{
	}
	
	public void SetHunterHealth( int aHealth )
	{	
		// Health is treated as a percentage, so 75 becomes a gauge value of 0.75; values outside 0
		// to 100 pass through unclamped.
		float lHealth		= (float)(aHealth)/100.0f;
		
		guiBossComponents[GUIC_BOSS_HUNTER_GAUGE].SetGaugeValue( lHealth );
	}
	
	public void SetRunnerHealth( int aHealth )
	{	
		float lHealth		= (float)(aHealth)/100.0f;
		
		guiBossComponents[GUIC_BOSS_RUNNER_GAUGE].SetGaugeValue( lHealth );
	}
	
	
	public void SetPausedState( bool theState ) 
	{
		if( theState ) 
		{
			switch( lastGUIMode )
			{
				case LAST_GUI_GAME:
					HideGUI();
					break;
				case LAST_GUI_BOSS:
					HideGUI();
					// Taken before HideAttackGUI clears attackGUIVisible; swapping these steps
					// would always store false.
					attackGUIPauseVisible = attackGUIVisible;
					
					HideAttackGUI();
					if(attackGuiButtonsAreVisible)
					{
						HideAttackGUIButtons();
						// HideAttackGUIButtons resets the flag to false, so it is set back to true
						// to record that the attack texture must return on resume.
						attackGuiButtonsAreVisible = true;
					}
					break;
			}
		} 
		else 
		{
			switch( lastGUIMode )
			{
				case LAST_GUI_GAME:
					ShowGUI();
					break;
				case LAST_GUI_BOSS:
					ShowGUI();
					// For example, pausing while the boss components were showing leaves this
					// true, so they spring back and the snapshot is cleared; if they were hidden
					// at pause, only the main layout returns.
					if( attackGUIPauseVisible )
					{
						attackGUIPauseVisible = false;
						ShowAttackGUI();
					}
					if(attackGuiButtonsAreVisible)
					{
						ShowAttackGUIButtons();
					}
					break;
			}
		}
	}
}
