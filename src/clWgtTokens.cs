/*
 * Shows the player's token count and keeps it current through notifications. Show and Hide slide a
 * visual root in and out through the position component. After Hide, Update deactivates the root
 * once that component reports idle, and any Show or update notification cancels the pending
 * deactivation. The bang variant also spawns particles at a pivot.
 */
using UnityEngine;

[RequireComponent(typeof(clMenuPositionComponent))]
public class clWgtTokens : MonoBehaviour 
{
	public const string UPDATE_NOTIFICATION			= "NTF_UPDATE_PLAYER_TOKENS";
	public const string UPDATE_BANG_NOTIFICATION	= "NTF_UPDATE_PLAYER_TOKENS_BANG";

	public TextMesh playerTokens;
	public clMenuTouchComponent plusButton;
	public clMenuPositionComponent positionComponent;

	public GameObject particlesPivot;
	public GameObject parBang;

	public GameObject visualRoot;

	public bool displayGetCoinsButton = true;

	private float defaultZPos;

	// Use this for initialization
	public void Awake() 
	{
		// If any reference is missing, Awake returns before registering observers or reading
		// defaultZPos.
		if ( playerTokens == null || plusButton == null || positionComponent == null || particlesPivot == null || parBang == null || 
			visualRoot == null )
		{
			Debug.Log( "ERROR: Null elements (not assigned) on this widget! Widget disabled..." );
			return;
		}

		defaultZPos = positionComponent.showingPosition.z;

		if ( !displayGetCoinsButton ) 
		{
			plusButton.gameObject.SetActive( false );
		}

		// The handler method names below match these notification strings.
		clNotificationCenter.AddObserver( this, UPDATE_NOTIFICATION );
		clNotificationCenter.AddObserver( this, UPDATE_BANG_NOTIFICATION );

		waitingToSetActiveFalse = false;
	}

	/// <summary>
	/// Set by Hide and cleared by Show or either notification, so a show arriving mid-hide keeps
	/// the root visible.
	/// </summary>
	private bool waitingToSetActiveFalse;

	public void Update()
	{
		// Deactivation waits for the slide-out to finish, so the root is not hidden while it is
		// still moving.
		if ( waitingToSetActiveFalse && positionComponent.IsIdle() )
		{
			waitingToSetActiveFalse = false;
			visualRoot.SetActive( false );
		}
	}

	public void Show( float z_ = 0f )
	{
		if ( !visualRoot.activeSelf )
		{
			visualRoot.SetActive( true );
		}

		waitingToSetActiveFalse = false;

		playerTokens.text = clAuxFunctions.mFormatValue( clGameRefs.pPlayer.mGetTokens() );

		// A z_ of 0 restores the z read in Awake. Any other value sets both showing and hidden z
		// to z_, so the same depth is used either way.
		if ( z_ == 0f )
		{
			positionComponent.showingPosition.z = defaultZPos;
			positionComponent.hiddenPosition.z = defaultZPos;
			positionComponent.SpringToShowingPosition(0f);
		}
		else
		{
			positionComponent.showingPosition.z = z_;
			positionComponent.hiddenPosition.z = z_;
			positionComponent.SpringToShowingPosition(0f);
		}
	}

	public void Hide()
	{
		positionComponent.SpringToHiddenPosition(0f);
		waitingToSetActiveFalse = true;
	}

	public void ShowPlusButton()
	{
		plusButton.gameObject.SetActive( true );
	}

	public void HidePlusButton()
	{
		plusButton.gameObject.SetActive( false );
	}

	// react to notifications

	public void NTF_UPDATE_PLAYER_TOKENS()
	{
		// The root is reactivated first, so an update arriving after a hide makes the widget
		// visible again.
		if ( !visualRoot.activeSelf )
		{
			visualRoot.SetActive( true );
		}

		waitingToSetActiveFalse = false;

		playerTokens.text = clAuxFunctions.mFormatValue( clGameRefs.pPlayer.mGetTokens() );
	}

	public void NTF_UPDATE_PLAYER_TOKENS_BANG()
	{
		if ( !visualRoot.activeSelf )
		{
			visualRoot.SetActive( true );
		}

		waitingToSetActiveFalse = false;

		playerTokens.text = clAuxFunctions.mFormatValue( clGameRefs.pPlayer.mGetTokens() );

		// The particle instance is not parented, so it stays at the pivot's world position.
		Instantiate( parBang, particlesPivot.transform.position, Quaternion.identity );
	}
}
