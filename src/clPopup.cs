/*
 * Base class for popups made by clPopupManager. It holds the popup's manager, ID and depth, runs
 * an optional auto-dismiss timer and owns a fade shadow. The manager fills the fields, calls the
 * virtual setters, then calls AttachShadow. The setters do nothing here, so each subclass
 * overrides only the ones its prefab supports.
 */
using UnityEngine;

public class clPopup : MonoBehaviour
{
	public clPopupManager managerRef;
	public int popupType;
	public int popupID;
	public float zOrder;
	public string resultNotificationName;
	
	public bool autoDismiss;
	public float autoDismissTime;
	public float autoDismissElapsedTime;
	

	public clFadeShadow shadowInstance;
	public clMenuPositionComponent pivot;
	
	// Update is called once per frame
	public void Update ()
	{
		if( autoDismiss )
		{
			autoDismissElapsedTime += Time.deltaTime;
			// Clearing autoDismiss first means the dismiss is requested only once. With
			// autoDismissTime 2 at 60 frames per second, it fires after about 120 frames.
			if( autoDismissElapsedTime >= autoDismissTime )
			{
				autoDismiss = false;
				managerRef.RequestDismissPopUp( popupID );
			}
		}
	}
	
	public void Cleanup()
	{
		managerRef = null;
		if( shadowInstance != null )
		{
			shadowInstance.RequestfadeOut();
		}
	}
	
	public void SetZorder( float value )
	{
		zOrder = value;
		// Depth is written into both pivot positions, so the popup keeps its z whether shown or
		// hidden.
		pivot.showingPosition.z = value;
		pivot.hiddenPosition.z = value;
	}
	
	public void AttachShadow()
	{
       	GameObject go = (GameObject)GameObject.Instantiate( managerRef.pShadowPrefab.gameObject );
		// This reads zOrder and managerRef, so SetZorder and managerRef must come first. The
		// shadow sits one unit further along z than the popup.
		go.transform.position += new Vector3( 0, 0, zOrder + 1.0f );
		shadowInstance = go.GetComponent<clFadeShadow>();
	}
	
	
	public virtual void SetCaption( string captionString ){}
	public virtual void SetMessage( string textString ){}
	public virtual void SetButtonAText( string textString ){}
	public virtual void SetButtonBText( string textString ){}
	public virtual void SetButtonCText( string textString ){}
	public virtual void SetButtonDText( string textString ){}
	public virtual void SetButtonANotification( string notificationName ){}
	public virtual void SetButtonBNotification( string notificationName ){}
	public virtual void SetButtonCNotification( string notificationName ){}
	public virtual void SetButtonDNotification( string notificationName ){}
	public virtual void SetButtonInputBlockerNotification( string notificationName ){}
	public virtual void SetButtonSelfCancelNotification( string notificationName ){}

}
