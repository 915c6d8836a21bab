using UnityEngine;
using System;


/// <summary>
/// Turns touch or keyboard input into short-lived track-change and action signals. A signal stays
/// set until it is consumed or its timeout runs out.
/// </summary>
public class clInputManager : clInputManagerBase
{
	public  bool  usingDeviceAsRemote = false;

	public enum enControlType
	{
		Null,
		Keyboard,
		Touch
	}

	enControlType  controlType;

	bool  pEnabled;

	//Action & Track Change
	clInputRegion  leftRegion;
	clInputRegion  rightRegion;
	bool udLeftEnable;
	bool udRightEnable;

	bool  actionRequest;
	bool  trackChangeRequest;

	float  actionRequestTimeout;
	float  trackChangeRequestTimeout;

	/// <summary>
	/// Unconsumed signals expire once the summed deltaTime exceeds these times. At 60 fps, a track
	/// change survives about 6 frames.
	/// </summary>
	float  TRACK_TIMEOUT = 0.1f;
	float  ACTION_TIMEOUT = 0.2f;


	void  Awake()
	{
		//Select control type based on device
		if ( !usingDeviceAsRemote )
		{
			if ( SystemInfo.deviceType == DeviceType.Desktop )
				controlType = enControlType.Keyboard;
			else
				controlType = enControlType.Touch;
		}
		else
		{
			//Forcing use of touch
			controlType = enControlType.Touch;
			Debug.Log("WARNING: Using unity remote as input - Disable for Release!");
		}
		//End Select

		//Creating the regions
		leftRegion = new clInputRegion( new Rect( 0f, 0f, 0.5f, 0.85f ) );
		leftRegion.tapDownOnly = true;

		rightRegion = new clInputRegion( new Rect( 0.5f, 0f, 0.5f, 0.85f ) );
		rightRegion.tapDownOnly = true;

		//Initializing
		udLeftEnable = true;
		udRightEnable = true;

		ResetManager();
	}

	void  ResetManager()
	{
		//Managing The actions & track changes
		actionRequest = false;
		trackChangeRequest = false;

		actionRequestTimeout = 0f;
		trackChangeRequestTimeout = 0f;

		leftRegion.ResetRegion();
		rightRegion.ResetRegion();
	}

	void  EvaluateTimeOuts()
	{
		//Managing timeouts - If the requests, timeout, clear the signals

		if ( trackChangeRequest )
		{
			trackChangeRequestTimeout += Time.deltaTime;
			if ( trackChangeRequestTimeout > TRACK_TIMEOUT )
			{
				trackChangeRequestTimeout = 0f;
				trackChangeRequest = false;
			}
		}

		if ( actionRequest )
		{
			actionRequestTimeout += Time.deltaTime;
			if ( actionRequestTimeout > ACTION_TIMEOUT )
			{
				actionRequestTimeout = 0f;
				actionRequest = false;
			}
		}
	}

	public override void  SetEnabled ( bool state )
	{
		pEnabled = state;

		//Clearing the actions & TrackChange signals
		ResetManager();
	}

	public override void  mUpdate()
	{
		if ( !pEnabled ) return;

		switch ( controlType )
		{
		case enControlType.Touch:
			ProcessTouchMode();
			break;

		case enControlType.Keyboard:
			ProcessKeyboardMode();
			break;
			
		default:
			break;
		}

		// Runs after input, so a request set this frame starts from 0 and gains one deltaTime.
		EvaluateTimeOuts();
	}

	void ProcessTouchMode()
	{
		leftRegion.Process();
		rightRegion.Process();

		/*
		 Evaluating Actions:
		 * Both regions must behave almost the same when tapped,
		 * the only difference is:
		 * 		1 : Conditional actions (e.g. TrackChanges) will be preferrably
		 * 			triggered by the left zone.
		 * 		2 : Right action will behave as "hold and hit", while the left zone 
		 * 			will fire TrackChange only 
		 */

		//Checking eventualy tapDow's onlyc
		if ( leftRegion.actionDetected )
		{
			if ( leftRegion.actionDetected && leftRegion.action == ACTION.TAP_DOWN )
			{
				trackChangeRequest = true;
				trackChangeRequestTimeout = 0f;
			}

			leftRegion.ClearActions();
		}

		if ( clGameData.pGame.pMode == clGameData.enGameMode.Attack )
		{
			// In Attack mode the action follows the held right zone every frame instead of firing
			// once per tap.
			if ( rightRegion.isTouching )
			{
				actionRequest = true;
			}
			else
				actionRequest = false;
		}
		else
		{
			if ( rightRegion.actionDetected )
			{
				if ( rightRegion.action == ACTION.TAP_DOWN )
				{
					actionRequest = true;
					actionRequestTimeout = 0f;
				}

				rightRegion.ClearActions();
			}
		}
	}

	void ProcessKeyboardMode()
	{
		//Note: Since PC has no live "hold and touch" support, simulate
		//It by sending the action every frame

		if ( udLeftEnable )
		{
			if ( Input.GetButton("Vertical") )
			{
				trackChangeRequest = true;
				trackChangeRequestTimeout = 0f;

				udLeftEnable = false;
			}
		}
		else //Reenabling up down action (TrackChange)
		{
			if ( !Input.GetButton("Vertical") )
			{
				udLeftEnable = true;
			}
		}

		if ( clGameData.pGame.pMode == clGameData.enGameMode.Attack )
		{
			if ( Input.GetButton("Action") )
			{
				actionRequest = true;
			}
		}
		else
		{
			if ( udRightEnable )
			{
				if ( Input.GetButton("Action") )
				{
					actionRequest = true;
					actionRequestTimeout = 0f;

					udRightEnable = false;
				}
			}
			else //Reenabling left right action (ActionChange)
			{
				// Rearms only when both Track and Action are released.
				if ( !Input.GetButton("Track") && !Input.GetButton("Action") )
				{
					udRightEnable = true;
				}
			}
		}
	}

	public override bool  IsTrackChange()
	{
		return trackChangeRequest;
	}

	public override bool  IsAction()
	{
		return actionRequest;
	}

	public override bool  IsTouchingAction()
	{
		if ( controlType != enControlType.Touch )
			return Input.GetButton( "Action" );

		// Tests every current touch, not only the tracked finger, so any finger in the right zone
		// counts.
		return rightRegion.PoolIsTouching();
	}

	public override void  ConsumeAction()
	{
		actionRequest = false;
		actionRequestTimeout = 0f;
	}

	public override void  ConsumeTrackChange()
	{
		trackChangeRequest = false;
		trackChangeRequestTimeout = 0f;

	}

	public enum ACTION
	{
		NONE = 0,
		TAP_DOWN = 1,
		TAP_UP = 2
	}

	/// <summary>
	/// Tracks one finger by fingerId, because touch indices shift when other touches end.
	/// </summary>
	public class clInputRegion
	{
		public bool pEnabled;
		public bool isTouching;
		//Action Detectors
		public ACTION   action;
		public bool     actionDetected;
		public bool     tapDownOnly;

		public Rect region;

		//Internal
		int  touchIndex;
		Vector2  initialPosition;

		public clInputRegion ( Rect r )
		{
			ResetRegion();

			//Creating a rect from the relative values
			region = new Rect( Screen.width * r.x, Screen.height * r.y,
			                  Screen.width * r.width, Screen.height * r.height );

			tapDownOnly = false;

			pEnabled = true;
		}
		
		public clInputRegion ( Vector2 tA, Vector2 tB, Vector2 tC  )
		{
			ResetRegion();

			region = new Rect( 0f, 0f, 0f, 0f );

			tapDownOnly = false;
			
			pEnabled = true;
		}

		public void  ResetRegion()
		{
			ClearActions();

			//Resetting the touch attributes
			touchIndex = -1;
			isTouching = false;
		}

		public void ClearActions()
		{
			action = ACTION.NONE;
			actionDetected = false;
		}

		public bool PoolIsTouching()
		{
			for( int index = 0, touchCount = Input.touchCount ; index < touchCount ; ++ index )
			{
				Touch touch = Input.GetTouch( index );

				if ( region.Contains( touch.position ) )
					return true;
			}

			return false;
		}

		public void Process()
		{
			//Checking if the region is enabled
			if ( !pEnabled ) return;


			if ( touchIndex == -1 )
			{
				//Pooling touches to see if there is a touch intering region
				for( int index = 0, touchCount = Input.touchCount ; index < touchCount ; ++ index )
				{
					Touch touch = Input.GetTouch( index );

					//Checking is this touch is inside the rect
					bool contains = region.Contains( touch.position );

					if ( contains ) //Inside -- Check for touchdown
					{
                        // A finger sliding into the zone also starts a tap, not only a new touch.
                        if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
						{
							//Detecting Action
							action = ACTION.TAP_DOWN;
							actionDetected = false;

							//Initial values for "Drag detecting" process
							initialPosition = touch.position;
							touchIndex = touch.fingerId;

							isTouching = true;

							// With tapDownOnly the action is reported on the same frame and the
							// loop ends.
							if ( tapDownOnly )
							{
								actionDetected = true;
								return;
							}

							break; //Breaking the For
						}
					}
				}
			}
			else //Region is already been touched. Lets process the other actions
			{
				//Locating the initial touch
				int touchPosition = -1;
				for ( int index = 0, touchCount = Input.touchCount ; index < touchCount ; ++ index )
				{
					if ( Input.GetTouch(index).fingerId == touchIndex )
					{
						touchPosition = index;
						break; //Leaving FOR
					}
				}

				//If was not located, the touch has gone oustide bounds
				if ( touchPosition == -1 ) { ResetRegion(); return; }
				// If the finger is no longer in the touch list, the region resets.
				Touch touch = Input.GetTouch( touchPosition );

				//End, begin, or continue
                if (touch.phase == TouchPhase.Canceled)
				{
					ResetRegion();
					return;
				}

				//States
                if (touch.phase == TouchPhase.Ended)
				{
					// On Ended the fingerId is kept, so the region stays claimed until that touch
					// leaves the list.
					isTouching = false;
				}
				else
				{
					isTouching = true;
				}

			} //End If Touching Region already
		}
	}
}

public abstract class clInputManagerBase : MonoBehaviour
{
	public abstract void  SetEnabled ( bool state );
	public abstract void  mUpdate();

	public abstract bool  IsTrackChange();
	public abstract bool  IsAction();
	public abstract void  ConsumeAction();
	public abstract void  ConsumeTrackChange();
	public abstract bool  IsTouchingAction();
}
