/*
 * Keeps an in-game HUD pinned to a camera and shows or hides its parts on request. LateUpdate
 * rescales and repositions the HUD from the chosen camera every frame. The Show and Hide methods
 * slide the top, bottom and boss pivots and toggle touch input, while the Set methods push
 * distance, gold and health values into labels and gauges. lastGUIMode and the attack flags record
 * which panels were up, so SetPausedState can hide them on pause and restore the same set on
 * resume.
 */
using UnityEngine;

public class clHud3D : MonoBehaviour
{

	#region Internal
	public enum GUI_ACTION { Null = 0, Jump = 1, Slide = 2, Attack = 3 };
	private const int LAST_GUI_GAME = 0;
	private const int LAST_GUI_BOSS = 1;
	#endregion

	private const float HUD_Z = 0.0f;

	private bool pEnabled;

	public bool useGameCamera = true;
	private Camera pCamera;

	#region Pivots and stuff
	public clMenuPositionComponent topPivot;
	public clMenuPositionComponent bottomPivot;

	//touch 

	public clMenuTouchComponent tcPause;
	public clMenuTouchComponent tcTrack;
	public clMenuTouchComponent tcAction;

	//labels
	public TextMesh txtGold;
	public TextMesh txtDistance;

	//Boss
	public clMenuPositionComponent bossLeftPivot;
	public clMenuPositionComponent bossRightPivot;
	public clMenuGauge runnerGauge;
	public clMenuGauge hunterGauge;
	#endregion

	/// <summary>
	/// Records which panel set ShowGUI or ShowAttackGUI opened last; SetPausedState branches on it.
	/// </summary>
	private int lastGUIMode = LAST_GUI_GAME;

	private bool attackGuiButtonsAreVisible = false;
	private bool attackGUIVisible = false;
	private bool attackGUIPauseVisible = false;

	#region Init_and_exit

	// Use this for initialization
	void Start()
	{
		// With useGameCamera off, clGameRefs.pMenuCamera must already be assigned when Start runs.
		if (!useGameCamera)
		{
			pCamera = clGameRefs.pMenuCamera.pObject.GetComponent<Camera>();
		}
		else
		{
			pCamera = Camera.main;
		}

		pEnabled = true;

		// Touch input stays off until ShowGUI or mEnabled(true) turns it on.
		tcPause.SetInputEnabled(false); ;
		tcTrack.SetInputEnabled(false);
		tcAction.SetInputEnabled(false);
		
		attackGuiButtonsAreVisible = false;
		attackGUIVisible = false;
		attackGUIPauseVisible = false;
	}
	#endregion


	/// <summary>
	/// Searches direct children only and returns the first whose name matches exactly, or null.
	/// </summary>
	private GameObject FindChild(string pName)
	{
		Transform pTransform = gameObject.transform;
		foreach (Transform pCTransform in pTransform)
		{
			if (pCTransform.gameObject.name == pName)
			{
				return pCTransform.gameObject;
			}
		}
		return null;
	}

	void Update()
	{
	}


	/// <summary>
	/// Scale follows orthographicSize relative to 5 so the HUD keeps its screen size. At size 10,
	/// scale is 2, b is -1 and the HUD sits 2 units below the camera's y; at size 5, scale is 1 and
	/// it sits 1 unit below.
	/// </summary>
	void LateUpdate()
	{
		float a = pCamera.orthographicSize / 5.0f;
		gameObject.transform.localScale = new Vector3(a, a, 1.0f);

		float b = (1.0f - (pCamera.orthographicSize / 5.0f));

		gameObject.transform.localPosition = new Vector3(pCamera.transform.position.x, b + pCamera.transform.position.y - 1.0f, HUD_Z);

	}




	public void mEnabled(bool aEnable)
	{
		pEnabled = aEnable;

		tcPause.SetInputEnabled(pEnabled);
		tcTrack.SetInputEnabled(pEnabled);
		tcAction.SetInputEnabled(pEnabled);
	}
	public void SetUp(int aMeters, int aSilver, int aGold, int aHunterHealth, int aRunnerHealth)
	{
		SetMeters(aMeters);
		SetGold(aGold);
		SetHunterHealth(aHunterHealth);
		SetRunnerHealth(aRunnerHealth);
	}

	#region Show_Hide_GUI
	public void ShowGUI()
	{
		lastGUIMode = LAST_GUI_GAME;
		topPivot.SpringToShowingPosition(0.0f);
		bottomPivot.SpringToShowingPosition(0.0f);

		tcPause.SetInputEnabled(true);
		tcTrack.SetInputEnabled(true);
		tcAction.SetInputEnabled(true);
	}
	public void HideGUI()
	{
		topPivot.SpringToHiddenPosition(0.0f);
		bottomPivot.SpringToHiddenPosition(0.0f);

		tcPause.SetInputEnabled(false);
		tcTrack.SetInputEnabled(false);
		tcAction.SetInputEnabled(false);
	}
	public void ShowAttackGUI()
	{
		lastGUIMode = LAST_GUI_BOSS;
		attackGUIVisible = true;
		bossLeftPivot.SpringToShowingPosition(0.0f);
		bossRightPivot.SpringToShowingPosition(0.0f);
	}
	public void ShowAttackGUIButtons()
	{
		attackGuiButtonsAreVisible = true;
	}
	public void HideAttackGUI()
	{
		attackGUIVisible = false;
		bossLeftPivot.SpringToHiddenPosition(0.0f);
		bossRightPivot.SpringToHiddenPosition(0.0f);

	}
	public void HideAttackGUIButtons()
	{
		attackGuiButtonsAreVisible = false;
	}
	#endregion

	public void SetMeters(int aAmount)
	{
		string converted = aAmount.ToString();
		txtDistance.text = converted;
	}
	
	public void SetGold(int aAmount)
	{
		string converted = aAmount.ToString();
		txtGold.text = converted;
	}
	public void SetSilver(int aAmount)
	{

	}

	/// <summary>
	/// Treats aHealth as a percentage, so 75 becomes 0.75; the gauge clamps to 0..1, so 150 shows
	/// full.
	/// </summary>
	public void SetHunterHealth(int aHealth)
	{
		float conv = aHealth / 100.0f;
		hunterGauge.SetValue(conv);
	}

	


	public void SetRunnerHealth(int aHealth)
	{
		float conv = aHealth / 100.0f;
		runnerGauge.SetValue(conv);
	}


	public void SetPausedState(bool theState)
	{
		if(theState)
		{
			switch(lastGUIMode)
			{
			case LAST_GUI_GAME:
				HideGUI();
				break;
				
			case LAST_GUI_BOSS:
				HideGUI();
				// Remember whether the boss panel was up so that resuming can bring it back.
				attackGUIPauseVisible = attackGUIVisible;
				HideAttackGUI();
				if(attackGuiButtonsAreVisible)
				{
					HideAttackGUIButtons();
					// HideAttackGUIButtons cleared the flag; setting it back lets the resume
					// branch show the buttons again.
					attackGuiButtonsAreVisible = true;
				}
				break;
			}
		}
		else
		{
			switch(lastGUIMode)
			{
			case LAST_GUI_GAME:
				ShowGUI();
				break;
				
			// ShowGUI sets lastGUIMode to the game value; ShowAttackGUI, when it is called, sets
			// it back to boss.
			case LAST_GUI_BOSS:
				ShowGUI();
				if(attackGUIPauseVisible)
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
