/*
 * Creates, tracks and destroys popups. Initialize must run first: it creates the list and
 * subscribes to the five button notifications. Each Request method takes a new ID and loads the
 * prefab named by pPopupDefinitions[typeID] from Resources. It then places the popup in front of
 * earlier ones, fills its fields and texts, wires its buttons to the manager's notifications,
 * attaches a shadow and adds it to the list. A released button posts its notification with the
 * popup ID, and the matching handler posts the popup's result notification with the button's
 * result code and then destroys the popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class clPopupManager : MonoBehaviour
{
	public const string cPREFAB_POPUP_PATH 	= "MenuSystem/Popups/";
	private const float POPUP_DEFAULT_START_Z_ORDER = -20.0f;
	
	//[ Popup definitions. must match indexes in game refs
	public string[] pPopupDefinitions;
	
		//result property keys
	public const string HASH_RESULT = "result";
	/// <summary>
	/// Popup buttons post these on touch-up; the handler methods below carry the same names.
	/// </summary>
	private const string NTF_BTN_CANCEL = "NTF_POPUP_BTN_PRESSED_SELF_CANCEL";
	private const string NTF_BTN_A = "NTF_POPUP_BTN_PRESSED_A";
	private const string NTF_BTN_B = "NTF_POPUP_BTN_PRESSED_B";
	private const string NTF_BTN_C = "NTF_POPUP_BTN_PRESSED_C";
	private const string NTF_BTN_D = "NTF_POPUP_BTN_PRESSED_D";
	
	//possible popup ids. must match the pattern from inspector
	public const int POPUP_ID_OK_A				= 0;
	public const int POPUP_ID_YES_NO_A			= 1;
	public const int POPUP_ID_YES_NO_CANCEL_A	= 2;
	public const int POPUP_ID_NO_BUTTONS		= 3;
	public const int POPUP_ID_OK_B				= 4;
	public const int POPUP_ID_COIN_PACK_A		= 5;
	public const int POPUP_ID_COIN_PACK_B		= 6;
	public const int POPUP_ID_COIN_PACK_C		= 7;
	public const int POPUP_ID_OK_C				= 8;
	public const int POPUP_ID_NO_BUTTONS_SPINNER= 9;
	public const int POPUP_ID_JUST_SPINNER		= 10;
	public const int POPUP_ID_EARNED_STARS		= 11;
	
	// constants for returning posible results.
	public const int RESULT_BTN_SELF_CANCEL		= 333;
	/// <summary>
	/// Sent under HASH_RESULT. Self-cancel's 333 lies outside the 0 to 3 button range, so listeners
	/// can tell it apart.
	/// </summary>
	public const int RESULT_BTN_A				= 0;
	public const int RESULT_BTN_B				= 1;
	public const int RESULT_BTN_C				= 2;
	public const int RESULT_BTN_D				= 3;

	public clFadeShadow pShadowPrefab;
	
	//member vars
	private int popupGUID_Generator;
	/// <summary>
	/// Popups in creation order; the z-order and ID lookups scan it.
	/// </summary>
	private List<clPopup> popupList;
	
	// Use this for initialization
	public void Initialize ()
	{
		// IDs start at 1, because each Request increments before use. A failed request still uses
		// up an ID.
		popupGUID_Generator = 0;
		popupList = new List<clPopup>();
		
		// Null entries are only reported and stay in the array.
		for( int i=0; i < pPopupDefinitions.Length; i++)
		{
			if( pPopupDefinitions[i] == null )
			
			{
				Debug.Log ("ERROR: Null PopUp Definition found on clPopupManager at index: " + i);	
			}
		}
		
		clNotificationCenter.AddObserver(this, NTF_BTN_CANCEL);
		clNotificationCenter.AddObserver(this, NTF_BTN_A);
		clNotificationCenter.AddObserver(this, NTF_BTN_B);
		clNotificationCenter.AddObserver(this, NTF_BTN_C);
		clNotificationCenter.AddObserver(this, NTF_BTN_D);
		
	}
	
	private float GetNewPopupZOrder()
	{
		// Returns the z of the last listed popup below -20, or -20 if there is none. The first
		// popup gets -21, the next -22. Once all are closed, the next one starts at -21 again.
		float ret = POPUP_DEFAULT_START_Z_ORDER;
		foreach( clPopup p in popupList )
		{
			if( p.zOrder < POPUP_DEFAULT_START_Z_ORDER )
			{
				ret = p.zOrder;
			}
		} 
		
		return ret;
	}
	
	private bool InstantiatePopupPrefab(int typeID, ref clPopup popupScript )
	{
		//get the popup prefab from resources
		string prefabFullPath = cPREFAB_POPUP_PATH + pPopupDefinitions[typeID];
		
		// The Resources path is cPREFAB_POPUP_PATH followed by pPopupDefinitions[typeID], so
		// typeID must index that array.
		GameObject prefabRef = Instantiate( Resources.Load( prefabFullPath ) ) as GameObject;
		if( prefabRef == null )
		{
			Debug.Log ("ERROR: Unable to instantiate requested popup of type index: " + typeID );
			return false;
		}
		else
		{
			// On success it plays the bubble sound, enables the menu camera and parents the popup
			// under this manager.
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_BUBBLE_IN);
			clGameRefs.pMenuManager.pScript.RequestEnableMenuCamera();
			prefabRef.transform.parent = gameObject.transform;
			// The prefab root must carry a clPopup subclass.
			popupScript = prefabRef.GetComponent<clPopup>();
			if( popupScript == null )
			{
				Debug.Log ("ERROR: Unable to get popup component out of prefab instance: " + prefabRef);
				return false;
			}
			else 
			{   
				//reposition popup to correct z order
				float z = GetNewPopupZOrder()-1.0f;
				popupScript.SetZorder( z );
				
				return true;
			}
		}
	}
	
	private bool RemovePopupInstance( clPopup instance )
	{
		// Removing from the list first means an instance not in the list is only logged, and a
		// repeated removal does nothing.
		bool ret = popupList.Remove( instance );
		if( ret )
		{
			// Cleanup starts the shadow fade before the popup object is unparented and destroyed.
			instance.Cleanup();
			instance.gameObject.transform.parent = null;
			DestroyObject( instance.gameObject );
		}
		else
		{
			Debug.Log ("WARNING: popup was not found in popup list! Instance not destroyed...");
		}
		return ret;
	}
	
	private bool RemovePopupByID( int targetID )
	{
		clPopup target = GetPopupInstanceByID( targetID );
		if( target != null )
		{
			return RemovePopupInstance( target );
		}
		return false;
	}
	
	#region Notifications
	public void NTF_POPUP_BTN_PRESSED_SELF_CANCEL( clNotification notification )
	{
		// The touch-up data holds the popup ID as text under HASHTABLE_STR, and Convert.ToInt32
		// turns it back into the int ID.
		int targetID = System.Convert.ToInt32( notification.pData[ clMenuTouchComponent.HASHTABLE_STR ] );
		clPopup target = GetPopupInstanceByID( targetID );
		
		if( target == null )
		{
			Debug.Log ("WARNING: Notification for btn SELF CANCEL press on popup that was not found. id = " + targetID );
			return;
		}
		
		Hashtable r = new Hashtable();
		r.Add( HASH_RESULT, RESULT_BTN_SELF_CANCEL );
		
		if( ! string.IsNullOrEmpty( target.resultNotificationName ) )
		{
			// The result is posted before removal, so listeners such as the popup itself still
			// exist while handling it.
			clNotificationCenter.PostNotification( this, target.resultNotificationName, r );
		}
		
		RemovePopupInstance( target );
	}
	
	public void NTF_POPUP_BTN_PRESSED_A( clNotification notification )
	{
		int targetID = System.Convert.ToInt32( notification.pData[ clMenuTouchComponent.HASHTABLE_STR ] );
		clPopup target = GetPopupInstanceByID( targetID );
		
		if( target == null )
		{
			Debug.Log ("WARNING: Notification for btn A press on popup that was not found. id = " + targetID );
			return;
		}
		
		Hashtable r = new Hashtable();
		r.Add( HASH_RESULT, RESULT_BTN_A );
		
		if( ! string.IsNullOrEmpty( target.resultNotificationName ) )
		{
			// With an empty result name, the popup still closes, but no one learns which button
			// was pressed.
			clNotificationCenter.PostNotification( this, target.resultNotificationName, r );
		}
		
		RemovePopupInstance( target );
	}
	
	public void NTF_POPUP_BTN_PRESSED_B( clNotification notification )
	{
		int targetID = System.Convert.ToInt32( notification.pData[ clMenuTouchComponent.HASHTABLE_STR ] );
		clPopup target = GetPopupInstanceByID( targetID );
		
		if( target == null )
		{
			Debug.Log ("WARNING: Notification for btn B press on popup that was not found. id = " + targetID );
			return;
		}
		
		Hashtable r = new Hashtable();
		r.Add( HASH_RESULT, RESULT_BTN_B );
		
		if( ! string.IsNullOrEmpty( target.resultNotificationName ) )
		{
			// For example, pressing B on popup 7 posts result 1 to its result notification and
			// then destroys popup 7.
			clNotificationCenter.PostNotification( this, target.resultNotificationName, r );
		}
		
		RemovePopupInstance( target );
	}
	
	public void NTF_POPUP_BTN_PRESSED_C( clNotification notification )
	{
		int targetID = System.Convert.ToInt32( notification.pData[ clMenuTouchComponent.HASHTABLE_STR ] );
		clPopup target = GetPopupInstanceByID( targetID );
		
		if( target == null )
		{
			Debug.Log ("WARNING: Notification for btn C press on popup that was not found. id = " + targetID );
			return;
		}
		
		Hashtable r = new Hashtable();
		r.Add( HASH_RESULT, RESULT_BTN_C );
		
		if( ! string.IsNullOrEmpty( target.resultNotificationName ) )
		{
			clNotificationCenter.PostNotification( this, target.resultNotificationName, r );
		}
		
		RemovePopupInstance( target );
	}
	
	public void NTF_POPUP_BTN_PRESSED_D( clNotification notification )
	{
		int targetID = System.Convert.ToInt32( notification.pData[ clMenuTouchComponent.HASHTABLE_STR ] );
		clPopup target = GetPopupInstanceByID( targetID );
		
		if( target == null )
		{
			Debug.Log ("WARNING: Notification for btn D press on popup that was not found. id = " + targetID );
			return;
		}
		
		Hashtable r = new Hashtable();
		r.Add( HASH_RESULT, RESULT_BTN_D );
		
		if( ! string.IsNullOrEmpty( target.resultNotificationName ) )
		{
			clNotificationCenter.PostNotification( this, target.resultNotificationName, r );
		}
		
		RemovePopupInstance( target );
	}
	#endregion
	
	#region Public Interface
	/// <summary>
	/// Linear search. IDs come from the incrementing generator, so the first match is the only one.
	/// </summary>
	public clPopup GetPopupInstanceByID( int id )
	{
		foreach( clPopup p in popupList )
		{
			if( p.popupID == id )
			{
				return p;
			}
		}
		return null;
	}
	
	public int RequestPopupOK( int typeID, string caption, string message, string btnText, string resultNotification )
	{
		
		clPopup popupInstance = null;
		popupGUID_Generator++;
		if( !InstantiatePopupPrefab( typeID, ref popupInstance ) )
		{
			// -1 tells the caller that no popup was created.
			return -1;
		}
		
		popupInstance.managerRef = this;
		popupInstance.popupType = typeID;
		// popupID is assigned before the button setters, which copy it into each button's
		// touchNotificationHash.
		popupInstance.popupID	= popupGUID_Generator;
		popupInstance.resultNotificationName = resultNotification;
		popupInstance.autoDismiss = false;
		popupInstance.autoDismissTime = 0f;
		popupInstance.autoDismissElapsedTime = 0f;
		
		popupInstance.SetCaption(caption);
		popupInstance.SetMessage(message);
		popupInstance.SetButtonAText(btnText);
		popupInstance.SetButtonANotification(NTF_BTN_A);
		// AttachShadow comes after managerRef and SetZorder because it reads both.
		popupInstance.AttachShadow();
		
		// Only a fully set-up popup is added, so a failed request never reaches the list.
		popupList.Add( popupInstance );
		
		return popupGUID_Generator;
	}
	
	public int RequestPopupYesNo( int typeID, string caption, string message, string btnAText, string btnBText, string resultNotification )
	{
		
		clPopup popupInstance = null;
		popupGUID_Generator++;
		if( !InstantiatePopupPrefab( typeID, ref popupInstance ) )
		{
			return -1;
		}
		
		popupInstance.managerRef = this;
		popupInstance.popupType = typeID;
		popupInstance.popupID	= popupGUID_Generator;
		popupInstance.resultNotificationName = resultNotification;
		popupInstance.autoDismiss = false;
		popupInstance.autoDismissTime = 0f;
		popupInstance.autoDismissElapsedTime = 0f;
		
		popupInstance.SetCaption(caption);
		popupInstance.SetMessage(message);
		// Each button text is set together with its notification; popup types that do not override
		// a setter ignore it.
		popupInstance.SetButtonAText(btnAText);
		popupInstance.SetButtonANotification(NTF_BTN_A);
		popupInstance.SetButtonBText(btnBText);
		popupInstance.SetButtonBNotification(NTF_BTN_B);
		popupInstance.AttachShadow();
		
		popupList.Add( popupInstance );
		
		return popupGUID_Generator;
	}
	
	public int RequestPopupYesNoCancel( int typeID, string caption, string message, string btnAText, string btnBText, string btnCText, string resultNotification )
	{
		
		clPopup popupInstance = null;
		popupGUID_Generator++;
		if( !InstantiatePopupPrefab( typeID, ref popupInstance ) )
		{
			return -1;
		}
		
		popupInstance.managerRef = this;
		popupInstance.popupType = typeID;
		popupInstance.popupID	= popupGUID_Generator;
		popupInstance.resultNotificationName = resultNotification;
		popupInstance.autoDismiss = false;
		popupInstance.autoDismissTime = 0f;
		popupInstance.autoDismissElapsedTime = 0f;
		
		popupInstance.SetCaption(caption);
		popupInstance.SetMessage(message);
		popupInstance.SetButtonAText(btnAText);
		popupInstance.SetButtonANotification(NTF_BTN_A);
		popupInstance.SetButtonBText(btnBText);
		popupInstance.SetButtonBNotification(NTF_BTN_B);
		popupInstance.SetButtonCText(btnCText);
		// Button C reports RESULT_BTN_C, value 2.
		popupInstance.SetButtonCNotification(NTF_BTN_C);
		popupInstance.AttachShadow();
		
		popupList.Add( popupInstance );
		
		return popupGUID_Generator;
	}
	
	public int RequestPopupCoinPacks( int typeID, string resultNotification )
	{
		
		clPopup popupInstance = null;
		popupGUID_Generator++;
		if( !InstantiatePopupPrefab( typeID, ref popupInstance ) )
		{
			return -1;
		}
		
		popupInstance.managerRef = this;
		popupInstance.popupType = typeID;
		popupInstance.popupID	= popupGUID_Generator;
		popupInstance.resultNotificationName = resultNotification;
		popupInstance.autoDismiss = false;
		popupInstance.autoDismissTime = 0f;
		popupInstance.autoDismissElapsedTime = 0f;
		
		// Coin pack popups get no caption or message. All four buttons and the cancel button are
		// wired, and cancel reports RESULT_BTN_SELF_CANCEL.
		popupInstance.SetButtonANotification(NTF_BTN_A);
		popupInstance.SetButtonBNotification(NTF_BTN_B);
		popupInstance.SetButtonCNotification(NTF_BTN_C);
		popupInstance.SetButtonDNotification(NTF_BTN_D);
		popupInstance.SetButtonSelfCancelNotification(NTF_BTN_CANCEL);
		
		popupInstance.AttachShadow();
		
		popupList.Add( popupInstance );
		
		return popupGUID_Generator;
	}
	
	public int RequestPopupNoButtons( int typeID, string caption, string message, string resultNotification, bool autoDismiss = false, float autoDismissAfterElapsedTime=0f )
	{
		
		clPopup popupInstance = null;
		popupGUID_Generator++;
		if( !InstantiatePopupPrefab( typeID, ref popupInstance ) )
		{
			return -1;
		}
		
		popupInstance.managerRef 			= this;
		popupInstance.popupType 			= typeID;
		popupInstance.popupID				= popupGUID_Generator;
		popupInstance.resultNotificationName = resultNotification;
		// With autoDismiss set, the popup's own Update calls RequestDismissPopUp after
		// autoDismissAfterElapsedTime seconds.
		popupInstance.autoDismiss 			= autoDismiss;
		popupInstance.autoDismissTime 		= autoDismissAfterElapsedTime;
		popupInstance.autoDismissElapsedTime = 0f;
		
		popupInstance.SetCaption(caption);
		popupInstance.SetMessage(message);
		popupInstance.AttachShadow();
		popupList.Add( popupInstance );
		
		return popupGUID_Generator;	
	}
	
	
	public bool RequestDismissPopUp( int theID )
	{
		clPopup popupInstance = GetPopupInstanceByID( theID );
		
		//ignore unexistent popup
		if( popupInstance == null )
		{
			Debug.Log ("WARNING: Attempt to dismiss inexistent popup with id: " + theID );
			return false;
		}
		
		// Dismissal removes and destroys the popup without posting its result notification.
		return RemovePopupInstance( popupInstance );
	}
	
	#endregion
}
