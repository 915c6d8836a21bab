/*
 * A popup with only a caption and a message. It overrides just those two setters, so the manager's
 * other setter calls fall back to the base no-ops.
 */
using UnityEngine;

public class clPopupNoButtons: clPopup
{
	public TextMesh caption;
	public TextMesh message;
		
	// Use this for initialization
	void Start ()
	{
		if( 
			pivot == null ||  
			caption == null ||
			message == null )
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

}
