/*
 * A single-button popup. The manager supplies the caption, message and button A text, and button
 * A's touch-up carries this popup's ID back to the manager.
 */
using UnityEngine;

public class clPopupOk: clPopup
{
	public TextMesh caption;
	public TextMesh message;
	public clMenuTouchComponent buttonA;
	public TextMesh buttonAText;
		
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
		// Called after popupID is set, so the button posts the manager's A notification tagged
		// with this popup's ID.
		buttonA.touchUpNotification = notificationName;
		buttonA.touchNotificationHash = popupID.ToString();
	}

}
