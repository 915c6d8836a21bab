/*
 * Two-button popup whose caption, message and button labels are set through clPopup overrides, and
 * whose buttons post notification names supplied by the caller, each tagged with popupID.
 */
using UnityEngine;

public class clPopupYesNo : clPopup
{
	public TextMesh caption;
	public TextMesh message;

	public clMenuTouchComponent buttonA;
	public TextMesh buttonAText;

	public clMenuTouchComponent buttonB;
	public TextMesh buttonBText;

	// Use this for initialization
	void Start () {
		// Missing references are only logged, so a setter called later on a missing one fails when
		// it accesses it.
		if (pivot == null || caption == null || message == null || buttonA == null || buttonAText == null || buttonB == null || buttonBText == null)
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
		// Both buttons get the same popupID tag, so only the notification name tells them apart.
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
}
