/*
 * A reward popup with a caption, a message and one button. Start writes the static rewardAmount
 * into amountText as "N free coins!" and plays the coin sound, so rewardAmount must be set before
 * the popup's first frame.
 */
using UnityEngine;

public class clPopupEarnedStars: clPopup
{
	public TextMesh caption;
	public TextMesh message;
	public clMenuTouchComponent buttonA;
	public TextMesh buttonAText;
	public TextMesh amountText;
	/// <summary>
	/// Static, so a single value is shared by every instance.
	/// </summary>
	public static int rewardAmount;

	
	// Use this for initialization
	void Start ()
	{
		if( 
			pivot == null ||  
			caption == null ||
			message == null ||
			buttonA == null ||
			buttonAText == null)
		{
			Debug.Log( "ERROR: Null components found on popup: " + gameObject.name);
		}
		
		amountText.text = rewardAmount + " free coins!";
		clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_GOT_COIN);
		 
	}
	
	public override void SetCaption( string captionString )
	{
		caption.text = captionString;
	}
	
	public override void SetMessage( string textString )
	{
		message.text = textString;
	}
	
	public override void SetButtonAText( string textString )
	{
		buttonAText.text = textString;
	}

	public override void SetButtonANotification( string notificationName )
	{
		buttonA.touchUpNotification = notificationName;
		buttonA.touchNotificationHash = popupID.ToString();
	}

}
