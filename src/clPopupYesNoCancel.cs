/*
 * Three-button popup in which the caller sets the caption, the message, and each button's label
 * and notification name through the clPopup overrides. Every button is tagged with this popup's
 * ID.
 */
using UnityEngine;

public class clPopupYesNoCancel : clPopup
{
	public TextMesh caption;
	public TextMesh message;

	public clMenuTouchComponent buttonA;
	public TextMesh buttonAText;

	public clMenuTouchComponent buttonB;
	public TextMesh buttonBText;

	public clMenuTouchComponent buttonC;
	public TextMesh buttonCText;

	// Use this for initialization
	void Start () {
		// The check covers all three buttons and their labels but only logs, and Start does not
		// disable or replace anything.
		if (pivot == null || caption == null || message == null || buttonA == null || buttonAText == null || buttonB == null || buttonBText == null
		    || buttonC == null || buttonCText == null)
		{
			Debug.Log("ERROR: Null components found on popup: " + gameObject.name);
		}
	}
	
	public override void SetCaption(string captionString)
	{
		caption.text = captionString;
	}
	
	public override void SetMessage(string textString)
	{
		message.text = textString;
	}
	
	public override void SetButtonAText(string textString)
	{
		buttonAText.text = textString;
	}
	
	public override void SetButtonANotification(string notificationName)
	{
		buttonA.touchUpNotification = notificationName;
		// The tag is popupID as a string and is identical for A, B and C, so a handler tells the
		// buttons apart by notification name.
		buttonA.touchNotificationHash = popupID.ToString();
	}
	
	public override void SetButtonBText(string textString)
	{
		buttonBText.text = textString;
	}
	
	public override void SetButtonBNotification(string notificationName)
	{
		buttonB.touchUpNotification = notificationName;
		buttonB.touchNotificationHash = popupID.ToString();
	}

	public override void SetButtonCText(string textString)
	{
		buttonCText.text = textString;
	}
	
	/// <summary>
	/// Button C is the one this popup adds over clPopupYesNo, and it is configured the same way
	/// with its own notification name.
	/// </summary>
	public override void SetButtonCNotification(string notificationName)
	{
		buttonC.touchUpNotification = notificationName;
		buttonC.touchNotificationHash = popupID.ToString();
	}
}
