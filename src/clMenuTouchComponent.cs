/*
 * Turns a 2D collider into a menu button. Each frame Update tests the first finger touch and, on
 * desktop, the held "Track" button against this collider. While pressed it scales the object up,
 * and it posts touch-down and touch-up notifications through clNotificationCenter. A press counts
 * only when Physics2D.OverlapPoint at the pointer returns this very collider. Popups fill
 * touchUpNotification and touchNotificationHash on their buttons so the popup manager learns which
 * popup was pressed. SetInputEnabled and RestorePreviousInputState switch the flag and the
 * collider together and keep one level of earlier state.
 */
using UnityEngine;
using System.Collections;


[RequireComponent( typeof(BoxCollider2D) )]
public class clMenuTouchComponent : MonoBehaviour
{
	public bool isInputEnabled = true;
	public bool rolloverEnabled = true;
	public bool useGameCamera = false;
	private Camera pCamera;
	private Vector3 pOriginalScale;
	private Vector3 pRolloverScale;
	private bool previousInputEnableState;
	public RollOverType rollOverType;
	private bool isRollOverStateOn;
	public bool touchEventsEnabled;
	public bool soundOnTouchDown = true;
	public string touchDownNotification;
	public string touchUpNotification;
	/// <summary>
	/// Popup buttons store their popup's ID here. When it is non-empty, it and
	/// touchNotificationHash2 are sent as the notification data under HASHTABLE_STR and
	/// HASHTABLE_STR2.
	/// </summary>
	public string touchNotificationHash;
	public string touchNotificationHash2;
	public int touchDownSoundID = 0;
	
	public static string HASHTABLE_STR = "dataStr";
	public static string HASHTABLE_STR2 = "dataStr2";
	private bool requestWasByMouseClick;
	public bool debugTouchUp;
	private Vector2 lastTouchPosition;
	
	// Use this for initialization
	void Awake ()
	{
		// The chosen camera must be the one that renders this button, because ScreenToWorldPoint
		// on it maps pointer positions into the collider's world space.
		if( !useGameCamera )
		{
			pCamera = clGameRefs.pMenuCamera.pObject.GetComponent<Camera>();
		}
		else
		{
			pCamera = Camera.main;
		}
		
		if ( pCamera == null )
		{
			Debug.Log("ERROR: No Menu Camera Found!");
		}
		isRollOverStateOn = false;
		pOriginalScale = transform.localScale;
		// The rollover size is 10 percent larger: a local scale of (2,2,1) becomes (2.2,2.2,1.1)
		// while pressed.
		pRolloverScale = pOriginalScale * 1.1f;
		requestWasByMouseClick = false;
		lastTouchPosition	= new Vector2( -5000,5000 );
		
		previousInputEnableState = isInputEnabled;
		
		// The collider follows the flag, so a disabled button also drops out of the OverlapPoint
		// queries made by other buttons.
		GetComponent<Collider2D>().enabled = isInputEnabled;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( !isInputEnabled )
		{
			return;
		}
		
		// While the swipe control holds the input lock, nothing is processed and a rollover that
		// is already on stays on.
		if ( clSwipeControl.SwipeControlHasInputLock() )
		{
			return;	
		}
		
		
		bool didFinger = false;
		bool didTouchUp = false;
		 
		
	
		//Check for finger touch input
	    if( Input.touchCount > 0 ) 
	    {
	        Touch t = Input.GetTouch(0);
			
			// Canceled is the only phase left out; Ended is kept so the lift itself can be seen
			// over the collider.
			if( t.phase == TouchPhase.Began ||
				t.phase == TouchPhase.Moved ||
				t.phase == TouchPhase.Stationary ||
				t.phase == TouchPhase.Ended )
			{	
				Vector3  touchPos = pCamera.ScreenToWorldPoint(t.position);
				Vector2  touchPos2 = new Vector2(touchPos.x, touchPos.y );
				
				
				// OverlapPoint returns a single collider, so where colliders overlap, only the one
				// it returns reacts.
				if( GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos2) )
				{
					if( t.phase == TouchPhase.Ended )
					{
						didTouchUp = true;
					}
					didFinger = true;
					// Holds the last point that hit this collider; the mouse release test below
					// checks it again.
					lastTouchPosition = touchPos2;
				}
			}
	    }
		
		//Check fir mouse input only on desktop platforms
		if( SystemInfo.deviceType == DeviceType.Desktop )
		{
			if ( Input.GetButton("Track") )
			{
				Vector3  clickPos = pCamera.ScreenToWorldPoint(Input.mousePosition);
				Vector2  clickPos2 = new Vector2( clickPos.x, clickPos.y );
				if( GetComponent<Collider2D>() == Physics2D.OverlapPoint( clickPos2 ) )
				{
					didFinger = true;
					// The mouse path has no Ended phase, so a mouse press is marked here and its
					// release is detected on the first frame the button is no longer reported as
					// pressed.
					requestWasByMouseClick = true;
					lastTouchPosition = clickPos2;
				}
			}
			
			//allow mouse click to debug touch up
			if( debugTouchUp )
			{
				// The flag fires one touch-up per setting, on desktop only, and always sends the
				// data table, even when the hash is empty.
				debugTouchUp = false;
				Hashtable data;
				data = new Hashtable();
				data.Add(HASHTABLE_STR, touchNotificationHash );
				data.Add(HASHTABLE_STR2, touchNotificationHash2 );
				
				clNotificationCenter.PostNotification
				( 
					this, 
					touchUpNotification,
					data 
				);
			}
		}
		
		
		if( didFinger )
		{
			// The first pressed frame turns the rollover on and handles touch-down; later pressed
			// frames only look for a finger touch-up. A touch that begins and ends within one
			// frame therefore sends no touch-up.
			if( !isRollOverStateOn )
			{
				isRollOverStateOn = true;
				switch( rollOverType )
				{
				case RollOverType.SCALE:
					transform.localScale = pRolloverScale;
					break;
				case RollOverType.TEXTURE:
					break;
				}
				
				// The touch-down notification and the sound both depend on touchEventsEnabled.
				if( touchEventsEnabled )
				{
					//Post touch down notification if needed
					if( ! string.IsNullOrEmpty( touchDownNotification ) )
					{
						// With a hash set, the notification carries both hashes as data; without
						// one, it is posted with no data.
						if( !string.IsNullOrEmpty( touchNotificationHash ) )
						{
							Hashtable data;
							data = new Hashtable();
							data.Add(HASHTABLE_STR, touchNotificationHash );
							data.Add(HASHTABLE_STR2, touchNotificationHash2 );
							
							clNotificationCenter.PostNotification
							( 
								this, 
								touchDownNotification,
								data 
							);
						}
						else 
						{
							clNotificationCenter.PostNotification
							( 
								this, 
								touchDownNotification 
							);
						}
					}
					if( soundOnTouchDown )
					{
						clGameRefs.pSoundManager.mPlaySound( touchDownSoundID, false );
					}
				}
					
			}
			else
			{
				if( didTouchUp &&  touchEventsEnabled && !string.IsNullOrEmpty( touchUpNotification ) )
				{
					if( !string.IsNullOrEmpty( touchNotificationHash ) )
					{
						Hashtable data;
						data = new Hashtable();
						data.Add(HASHTABLE_STR, touchNotificationHash );
						data.Add(HASHTABLE_STR2, touchNotificationHash2 );
						
						clNotificationCenter.PostNotification
						( 
							this, 
							touchUpNotification,
							data 
						);
					}
					else 
					{
						clNotificationCenter.PostNotification
						( 
							this, 
							touchUpNotification 
						);
					}
				}
			}
		}
		else
		{
			// The pointer has left or been released, so the scale is restored.
			if( isRollOverStateOn )
			{
				isRollOverStateOn = false;
				switch( rollOverType )
				{
				case RollOverType.SCALE:
					transform.localScale = pOriginalScale;
					break;
				case RollOverType.TEXTURE:
					break;
				}
				if( requestWasByMouseClick )
				{
					requestWasByMouseClick = false;
					// A mouse touch-up is posted only if the button is no longer held and the last
					// hit point is still over this collider. Dragging off while the button is held
					// clears requestWasByMouseClick with the button still down, so that press ends
					// without a touch-up.
					if( touchEventsEnabled && 
					 !Input.GetButton("Track") &&
					 GetComponent<Collider2D>() == Physics2D.OverlapPoint( lastTouchPosition) && 
					 !string.IsNullOrEmpty(touchUpNotification) )
					{
						
						if( !string.IsNullOrEmpty( touchNotificationHash ) )
						{
							Hashtable data;
							data = new Hashtable();
							data.Add(HASHTABLE_STR, touchNotificationHash );
							data.Add(HASHTABLE_STR2, touchNotificationHash2 );
							
							clNotificationCenter.PostNotification
							( 
								this, 
								touchUpNotification,
								data 
							);
						}
						else 
						{
							clNotificationCenter.PostNotification
							( 
								this, 
								touchUpNotification 
							);
						}
					}
				}
			}
		}
		
	}
	
	public void SetInputEnabled( bool state )
	{
		// Only one earlier state is kept: calling Set(false) twice and then Restore leaves input
		// disabled, because the second call stored false.
		previousInputEnableState = isInputEnabled;
		isInputEnabled = state;
		GetComponent<Collider2D>().enabled = isInputEnabled;
	}
	
	public void RestorePreviousInputState( )
	{
		isInputEnabled = previousInputEnableState;
		GetComponent<Collider2D>().enabled = isInputEnabled;
	}
	
	public enum RollOverType
	{
		SCALE		= 0,
		TEXTURE		= 1
	};
	
}
