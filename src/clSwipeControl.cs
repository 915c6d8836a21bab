/*
 * A touch- or mouse-driven carousel that lays out its blocks in a row or column under a generated
 * cursor object and moves them together by moving that cursor. While this control's collider is
 * held, drag deltas move the cursor and build momentum. On release it picks a target block from
 * the nearest block plus a momentum-derived offset, or from the end block if the cursor is past a
 * bound, and eases the cursor there. UpdateBlockOffsets sets cursorMin/cursorMax, which bound
 * dragging and easing. A static grip flag, shared by all instances, reports whether some instance
 * holds input, and blocks are shrunk or hidden by distance while the cursor moves.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(BoxCollider2D))]
public class clSwipeControl : MonoBehaviour 
{
	/// <summary>
	/// DEFAULT scales blocks from full size at the pivot to half at scaleDownDistance, then to zero
	/// at scaleInvisibleDistance. BORDER keeps full size up to scaleDownDistance, then shrinks to
	/// zero. NONE skips scaling.
	/// </summary>
	public enum SCALE_MODE
	{
		SCALE_DEFAULT,
		SCALE_BORDER,
		SCALE_NONE,
	}

	public bool isInputEnabled = true;
	public bool verticalControl = false;
	/// <summary>
	/// How far past cursorMin/cursorMax, in cursor local units, the cursor may go before
	/// CapCursorPositionVector clamps it.
	/// </summary>
	public float overSwipeTolerance = 1f;
	public float screenToSwipeRatio = 0.01f;
	public float momentumDecay = 0.85f;
	public float momentumAcc = 0.0001f;
	public float momentumIndexFlingMultiplier = 0.005f;
	public float autoControlMaxSpeed = 7f;
	public float autoControlAccelFactor = 0.5f;
	public float autoControlSnapDistance = 0.008f;
	public bool touchEventsEnabled;
	public string touchDownNotification;
	public string touchUpNotification;
	public Vector2 blockSize;
	public Vector2 blockSpacing;
	public SCALE_MODE scaleMode;
	public Vector2 scalePivotOffset = Vector2.zero;
	public float scaleDownDistance = 4f;
	public float scaleInvisibleDistance = 5f;
	/// <summary>
	/// Nonzero values narrow the cursor range in UpdateBlockOffsets and make TravelToBlockIndex
	/// clamp its target into that range.
	/// </summary>
	public int hintMinIndex;
	public int hintMaxIndex;
	public bool showSceneViewGizmos = true;
	public List<clSwipeControlBlock> blocks;

	private Camera pCamera;
	private GameObject cursor;
	private bool isRollOverStateOn;
	private bool cursorAutoControl;
	public bool isIdle;
	
	/// <summary>
	/// Horizontally cursorMax is the bound for block 0 and cursorMin the bound for the last block.
	/// Vertically cursorMax is the lower y bound and cursorMin the upper.
	/// </summary>
	private float cursorMax;
	private float cursorMin;
	private Vector2 lastScreenTouchPosition;
	private float momentum;
	private Vector3 cursorTargetPosition;
	private Vector3 cursorTargetVelocity;
	private float smoothDampVelocity;
	private float autoControlCurrentSpeed;
	private float poolActiveIndexIntervalAcc;
	
	public int activeIndex;
	public bool poolActiveIndex;

	/// <summary>
	/// Shared by all instances. Each instance writes it on every input-enabled frame, so with
	/// several instances the last one updated decides the value.
	/// </summary>
	private static bool swipeControlHasGrip = false;
	private static clSwipeControl lastKnownInstance = null;

	/// <summary>
	/// Forces the flag false once the instance registered in Awake is destroyed or none exists,
	/// since Unity's == null also matches destroyed objects.
	/// </summary>
	public static bool SwipeControlHasInputLock()
	{
		if ( lastKnownInstance == null )
		{
			swipeControlHasGrip = false;
		}

		return swipeControlHasGrip;
	}

	private int layerMaskSwipeControl;

	// Use this for initialization
	void Awake () 
	{
		pCamera = clGameRefs.pMenuCamera.pObject.GetComponent<Camera>();
		if ( pCamera == null )
		{
			// ERROR! :)
			Debug.Log( "ERROR: No Menu Camera Found!" );
		}

		isRollOverStateOn = false;
		cursorAutoControl = false;
		isIdle = true;
		
		// create cursor gameobject and attach  it to our parent object
		cursor = new GameObject( "Cursor" );
		// Blocks are reparented under this cursor, so changing the cursor's local position scrolls
		// every block at once.
		cursor.transform.parent = this.transform;

		cursor.transform.localPosition = Vector3.zero; // we will assume we are placed in the center of our swipe container
		
		// This keeps drag distance proportional to screen height. For example, on a
		// 1536-pixel-tall screen the default 0.01 becomes 0.005.
		screenToSwipeRatio *= 768f / Screen.height;

		int blockCount = 0;

		// Indexes follow list order, and each block takes the control's blockSize in place of its
		// own.
		foreach ( clSwipeControlBlock block in blocks )
		{
			block.blockSize = blockSize;
			block.index = blockCount++;

			GameObject go = block.gameObject;
			go.transform.parent = cursor.transform;
		}

		// This must run after reparenting, because it writes positions relative to the cursor.
		UpdateBlockOffsets();

		activeIndex = 0;
		poolActiveIndexIntervalAcc = 0f;
		
		int swipeControlLayerIndex = LayerMask.NameToLayer( "SwipeControl" );
		this.gameObject.layer = swipeControlLayerIndex;
		// Update uses this mask to limit hit tests while a grip is held.
		layerMaskSwipeControl = 1 << swipeControlLayerIndex;

		lastKnownInstance = this;
	}

	/// <summary>
	/// Places blocks from the cursor origin, to the right or downward, by size plus spacing,
	/// storing each result as originalPosition, then derives the cursor bounds. The stride comes
	/// from the last block, because axis_x/axis_y keep the loop's final values. Example:
	/// horizontal, three blocks of width 2, spacing 0.5. Positions are 0, 2.5 and 5, and xo ends at
	/// 7.5. That gives cursorMin = -(7.5 - 2.5) = -5 and cursorMax = 0, while hintMaxIndex 1 gives
	/// cursorMin = -(7.5 - 5) = -2.5.
	/// </summary>
	private void UpdateBlockOffsets()
	{
		float xo = 0f;
		float yo = 0f;

		float axis_x = 0f;
		float axis_y = 0f;

		foreach ( clSwipeControlBlock block in blocks )
		{
			axis_x = verticalControl ? 0f : block.blockSize.x + blockSpacing.x;
			axis_y = verticalControl ? block.blockSize.y + blockSpacing.y : 0f;
			
			Vector3 newPos = new Vector3( xo, yo, block.transform.localPosition.z );
			block.transform.localPosition = newPos;			
			block.originalPosition = newPos;

			xo += axis_x;
			yo -= axis_y;
		}

		cursorMax = 0f;

		// hintMinIndex is capped at Count - 1 and moves cursorMax that many strides into the
		// range, for example to -2.5 for index 1 in the example above.
		if ( hintMinIndex != 0 ) 
		{
			if ( !verticalControl )
				cursorMax = -axis_x * ( hintMinIndex >= ( blocks.Count - 1 ) ? blocks.Count - 1 : hintMinIndex );
			else
				cursorMax = axis_y * ( hintMinIndex >= ( blocks.Count - 1 ) ? blocks.Count - 1 : hintMinIndex );
		}

		if ( blocks.Count > 0 )
		{
			if ( hintMaxIndex > 0 )
			{
				if ( verticalControl )
					cursorMin = -( yo + axis_y * ( hintMaxIndex >= ( blocks.Count - 1 ) ? blocks.Count : hintMaxIndex + 1 ) );
				else
					cursorMin = -( xo - axis_x * ( hintMaxIndex >= ( blocks.Count - 1 ) ? blocks.Count : hintMaxIndex + 1 ) );
			}
			else
			{
				cursorMin = verticalControl ? -( yo + axis_y ) : -( xo - axis_x );
			}
		}
		else
		{
			// With no blocks the strides stay zero, so both bounds end at zero.
			cursorMin = 0f;
		}
	}

	/// <summary>
	/// Measures each block's distance along the scroll axis from the pivot (control position plus
	/// scalePivotOffset), deactivates blocks beyond scaleInvisibleDistance and scales the rest by
	/// mode. Example, DEFAULT with down 4 and invisible 5: distance 2 gives factor 0.5 and scale
	/// 0.75, and distance 4.5 gives factor 0.5 and scale 0.25. Zero-width ranges divide by 0.0001
	/// instead of zero.
	/// </summary>
	private void UpdateBlockScales()
	{
		foreach ( clSwipeControlBlock block in blocks )
		{
			float distance = 0f;

			if ( !verticalControl )
			{
				distance = Mathf.Abs( scalePivotOffset.x + this.transform.position.x - block.transform.position.x );	
			}
			else
			{
				distance = Mathf.Abs( scalePivotOffset.y + this.transform.position.y - block.transform.position.y );
			}

			if ( distance > scaleInvisibleDistance )
			{
				block.gameObject.SetActive( false );
				continue;
			}
			else
			{
				// This same method reactivates a hidden block once it comes back within range.
				block.gameObject.SetActive( true );
			}

			if ( scaleMode == SCALE_MODE.SCALE_DEFAULT )
			{
				if ( distance > scaleDownDistance )
				{
					float scaleFactor = 1f - ( ( distance - scaleDownDistance ) / ( scaleInvisibleDistance - scaleDownDistance == 0 ? 0.0001f : scaleInvisibleDistance - scaleDownDistance ) );
					block.transform.localScale = Vector3.Lerp( Vector3.zero, new Vector3( 0.5f, 0.5f, 0.5f ), scaleFactor );
				}
				else
				{
					float scaleFactor = 1f - ( distance / ( scaleDownDistance == 0f ? 0.0001f : scaleDownDistance ) );
					block.transform.localScale = Vector3.Lerp( new Vector3( 0.5f, 0.5f, 0.5f ), Vector3.one, scaleFactor );
				}
			}

			if ( scaleMode == SCALE_MODE.SCALE_BORDER )
			{
				if ( distance > scaleDownDistance )
				{
					float scaleFactor = 1f - ( ( distance - scaleDownDistance ) / ( scaleInvisibleDistance - scaleDownDistance == 0 ? 0.0001f : scaleInvisibleDistance - scaleDownDistance ) );
					block.transform.localScale = Vector3.Lerp( Vector3.zero, Vector3.one, scaleFactor );
				}
				else
				{
					block.transform.localScale = Vector3.one;
				}
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// With input disabled the whole frame is skipped, including easing and scaling.
		if ( !isInputEnabled )
			return;

		bool touchedThis = false;
		bool touchEnded = false;
		Vector2 screenTouchPos = Vector2.zero;
		Collider2D touchCollider = null;

		// Only the first touch is read. It counts only if the collider found at its world point is
		// this control's own collider. While a grip is held, the test is limited to the
		// SwipeControl layer, so colliders on other layers at that point are ignored.
		if ( Input.touchCount > 0 )
		{
			Touch touch = Input.GetTouch( 0 );

			screenTouchPos = touch.position;

			Vector3 touchWorldPos = pCamera.ScreenToWorldPoint( touch.position ); // Z TOUCH
			Vector2 touchWorldPos2 = new Vector2( touchWorldPos.x, touchWorldPos.y );

			if ( swipeControlHasGrip )
			{
				touchCollider = Physics2D.OverlapPoint( touchWorldPos2, layerMaskSwipeControl );
				if ( touchCollider != null && touchCollider == this.GetComponent<Collider2D>() )
				{
					if ( touch.phase == TouchPhase.Ended )
					{
						touchEnded = true;
					}

					touchedThis = true;
				}
			}
			else
			{
				touchCollider = Physics2D.OverlapPoint( touchWorldPos2 );
				if ( touchCollider != null && touchCollider == this.GetComponent<Collider2D>() )
				{
					if ( touch.phase == TouchPhase.Ended )
					{
						touchEnded = true;
					}

					touchedThis = true;
				}
			}
		}
		
		// On desktop the Track button stands in for a touch. It never sets touchEnded, so the
		// touch-up notification comes only from real touches.
		if ( SystemInfo.deviceType == DeviceType.Desktop )
		{
			if ( Input.GetButton( "Track" ) ) 
			{
				screenTouchPos = Input.mousePosition;
				
				Vector3 touchWorldPos = pCamera.ScreenToWorldPoint( Input.mousePosition );
				Vector2 touchWorldPos2 = new Vector2( touchWorldPos.x, touchWorldPos.y );

				if ( swipeControlHasGrip )
				{
					touchCollider = Physics2D.OverlapPoint( touchWorldPos2, layerMaskSwipeControl );
					if ( touchCollider != null && touchCollider == this.GetComponent<Collider2D>() )
					{
						touchedThis = true;
					}
				}
				else
				{
					touchCollider = Physics2D.OverlapPoint( touchWorldPos2 );
					if ( touchCollider != null && touchCollider == this.GetComponent<Collider2D>() )
					{
						touchedThis = true;
					}
				}
			}
		}

		// This position and lastScreenTouchPosition pass through the same mapping, so drag deltas
		// are taken in one space.
		screenTouchPos = cursor.transform.InverseTransformPoint( screenTouchPos );

		// The first touched frame starts a drag: it cancels easing, zeroes momentum and records
		// the start point, so the first delta is zero. Later touched frames only post touch-up
		// when the touch ends.
		if ( touchedThis )
		{
			swipeControlHasGrip = true;

			if ( !isRollOverStateOn )
			{
				isRollOverStateOn = true;
				cursorAutoControl = false;
				isIdle = false;
				momentum = 0f;

				lastScreenTouchPosition = screenTouchPos;

				if ( touchEventsEnabled && !string.IsNullOrEmpty( touchDownNotification ) )
					clNotificationCenter.PostNotification( this, touchDownNotification );
			}
			else if ( touchEnded )
			{
				if ( touchEventsEnabled && !string.IsNullOrEmpty(touchUpNotification ) )
					clNotificationCenter.PostNotification( this, touchUpNotification );
			}
		}
		else
		{
			// Losing contact ends the drag, and the release branch below picks a target in this
			// same frame.
			if ( isRollOverStateOn )
			{
				isRollOverStateOn = false;
			}

			swipeControlHasGrip = false;
		}

		// Each frame closes a share of the gap equal to speed times deltaTime, and speed grows by
		// autoControlAccelFactor per second. Example: speed 7 at 60 fps covers about 11.7% of the
		// remaining gap per frame. Within autoControlSnapDistance the cursor lands exactly, goes
		// idle and updates activeIndex.
		if ( cursorAutoControl )
		{
			if ( !isIdle )
			{
				Vector2 localPos = cursor.transform.localPosition;

				if ( !verticalControl )
				{					
					localPos.x += ( cursorTargetPosition.x - localPos.x ) * autoControlCurrentSpeed * Time.deltaTime;
					if ( Mathf.Abs( cursorTargetPosition.x - localPos.x ) < autoControlSnapDistance )
					{
						localPos.x = cursorTargetPosition.x;
						isIdle = true;
						activeIndex = GetNearestIndex();
					}
				}
				else
				{
					localPos.y += ( cursorTargetPosition.y - localPos.y ) * autoControlCurrentSpeed * Time.deltaTime;
					if ( Mathf.Abs( cursorTargetPosition.y - localPos.y ) < autoControlSnapDistance )
					{
						localPos.y = cursorTargetPosition.y;
						isIdle = true;
						activeIndex = GetNearestIndex();
					}
				}

				CapCursorPositionVector( ref localPos );

				autoControlCurrentSpeed += autoControlAccelFactor * Time.deltaTime;

				cursor.transform.localPosition = localPos;
			}
		}
		else if ( isRollOverStateOn )
		{
			//while we are being touched
			//calculate momentum in multiple frames
			//when finger up apply acc calculation per frame to positions

			Vector2 diff = screenTouchPos - lastScreenTouchPosition;

			if ( verticalControl )
			{
				diff.x = 0f; // ignore any x value if we are in vertical control mode
			}
			else 
			{
				diff.y = 0f; // ignore any y value if we are in horizontal control mode
			}

			Vector2 localPos = cursor.transform.localPosition;
			localPos += diff * screenToSwipeRatio;
			
			// Momentum is delta per second scaled by momentumAcc, then damped, so it follows
			// recent drag speed. Example: a 20-unit delta over 1/60 s adds 1200 × 0.0001 = 0.12,
			// and × 0.85 leaves 0.102. A zero deltaTime divides by 0.0001 instead.
			momentum += ( ( diff.x + diff.y ) / ( Time.deltaTime == 0f ? 0.0001f : Time.deltaTime ) ) * momentumAcc;
			momentum *= momentumDecay;

			CapCursorPositionVector( ref localPos );

			cursor.transform.localPosition = localPos;
			lastScreenTouchPosition = screenTouchPos;
		}
		else 
		{
			// let the cursor smoothly decelerate

			Vector2 localPos = cursor.transform.localPosition;
			// Past a bound, the cursor heads back to the end block on that side. Otherwise it
			// travels from the nearest block by a count taken from momentum.
			if ( !verticalControl )
			{
				if ( localPos.x > cursorMax )
				{
					// snap to the first screen
					this.TravelToBlockIndex( 0 );
				}
				else if ( localPos.x < cursorMin )
				{
					// snap to the last screen
					this.TravelToBlockIndex( blocks.Count - 1 );
				}
				else
				{
					int idx = GetNearestIndex();

					float moment = Mathf.Abs( momentum );
					// Horizontal count is round(|momentum| × 2), so 0.8 gives 2. Negative momentum
					// moves toward higher indexes, since blocks are laid out to the right.
					int totalIndexesToTravel = Mathf.RoundToInt( ( moment * 10f ) / 5f );

					if ( momentum < 0f )
					{
						idx += totalIndexesToTravel;
					}
					else
					{
						idx -= totalIndexesToTravel;
					}

					if ( idx < 0 ) 
						idx = 0;

					if ( idx >= blocks.Count ) 
						idx = blocks.Count - 1;

					this.TravelToBlockIndex( idx );
				}
			}
			else
			{
				
				// Vertical comparisons are reversed: below cursorMax is before the first block,
				// and above cursorMin is past the last.
				if ( localPos.y < cursorMax )
				{
					// snap to the first screen
					this.TravelToBlockIndex( 0 );
				}
				else if ( localPos.y > cursorMin )
				{
					// snap to the last screen
					this.TravelToBlockIndex( blocks.Count - 1 );
				}
				else
				{
					int idx = GetNearestIndex();

					float moment = Mathf.Abs( momentum );
					// Vertical count is round(|momentum| × 10 × momentumIndexFlingMultiplier), so
					// momentum 40 with the default 0.005 gives 2. Positive momentum moves toward
					// higher indexes, since blocks are laid out downward.
					int totalIndexesToTravel = Mathf.RoundToInt( ( moment * 10f ) * momentumIndexFlingMultiplier );

					if ( momentum > 0f )
					{
						idx += totalIndexesToTravel;
					}
					else
					{
						idx -= totalIndexesToTravel;
					}

					if ( idx < 0 ) 
						idx = 0;

					if ( idx >= blocks.Count ) 
						idx = blocks.Count - 1;

					this.TravelToBlockIndex( idx );
				}
				
			}

			// This is set even when TravelToBlockIndex rejects the index, as with no blocks, so
			// later frames stay in the easing branch.
			cursorAutoControl = true;
		}

		// Optionally refreshes activeIndex while moving, once the accumulated frame time passes
		// 0.05 s.
		if ( poolActiveIndex && !isIdle )
		{
			poolActiveIndexIntervalAcc += Time.deltaTime;

			if ( poolActiveIndexIntervalAcc > 0.05f )
			{
				poolActiveIndexIntervalAcc = 0f;
				activeIndex = this.GetNearestIndex();
			}
		}

		// Scaling runs only while not idle, so sizes stay as last computed once the cursor
		// settles.
		if ( scaleMode != SCALE_MODE.SCALE_NONE && !isIdle )
		{
			UpdateBlockScales();
		}
	}

	/// <summary>
	/// Clamps the cursor to its bounds widened by overSwipeTolerance and zeroes momentum whenever
	/// it clamps, so a fling that hits an end does not count toward the release offset. Vertically
	/// the tests flip because cursorMax is the lower y bound.
	/// </summary>
	private void CapCursorPositionVector( ref Vector2 cursorPos )
	{
		if ( !verticalControl )
		{
			if ( cursorPos.x > cursorMax + overSwipeTolerance )
			{
				cursorPos.x = cursorMax + overSwipeTolerance;
				momentum = 0f;
			}

			if ( cursorPos.x < cursorMin - overSwipeTolerance )
			{
				cursorPos.x = cursorMin - overSwipeTolerance;
				momentum = 0f;
			}
		}
		else
		{
			if ( cursorPos.y < cursorMax - overSwipeTolerance )
			{
				cursorPos.y = cursorMax - overSwipeTolerance;
				momentum = 0f;
			}

			if ( cursorPos.y > cursorMin + overSwipeTolerance ) 
			{
				cursorPos.y = cursorMin + overSwipeTolerance;
				momentum = 0f;
			}
		}
	}

	// returns the index from the block closer to the middle of the script owner
	private int GetNearestIndex()
	{
		// Compares world positions along the scroll axis between this control and each block. Ties
		// keep the lower index, and an empty list gives -1.
		if ( blocks.Count <= 0 ) return -1;

		float distance = 1000000000f;
		int index = -1;

		for ( int i = 0; i < blocks.Count; ++i )
		{
			if ( !verticalControl )
			{
				float newDist = Mathf.Abs( this.transform.position.x - blocks[i].transform.position.x );
				if ( newDist < distance )
				{
					distance = newDist;
					index = i;
				}
			}
			else
			{
				float newDist = Mathf.Abs( this.transform.position.y - blocks[i].transform.position.y );
				if ( newDist < distance )
				{
					distance = newDist;
					index = i;
				}
			}
		}

		return index;
	}

	/// <summary>
	/// In the editor, yellow squares show the scale pivot and its two scale ranges, and magenta
	/// shows block size. White shows size plus spacing, and red shows the cursor, with spheres at
	/// cursorMax and cursorMin on the world axis.
	/// </summary>
	void OnDrawGizmosSelected()
	{
		if ( !showSceneViewGizmos ) return;

		Vector2 centerPos = this.transform.position;

		Vector3 boxSize = new Vector3( 0.2f, 0.2f, 0.2f );

		Gizmos.color = Color.yellow;

		Gizmos.DrawWireCube( centerPos + scalePivotOffset, boxSize );

		Gizmos.DrawWireCube( centerPos + scalePivotOffset, new Vector3( scaleDownDistance * 2, scaleDownDistance * 2, 0f ) );
		Gizmos.DrawWireCube( centerPos + scalePivotOffset, new Vector3( scaleInvisibleDistance * 2, scaleInvisibleDistance * 2, 0f ) );

		Gizmos.color = Color.magenta;
		Gizmos.DrawWireCube( centerPos, blockSize );

		Gizmos.color = Color.white;
		Gizmos.DrawWireCube( centerPos, new Vector2( blockSize.x + blockSpacing.x, blockSize.y + blockSpacing.y ) );

		if ( cursor != null )
		{
			Gizmos.color = Color.red;
			Gizmos.DrawWireCube( cursor.transform.position, boxSize );

			Gizmos.DrawWireSphere( new Vector3( verticalControl ? 0f : cursorMax, verticalControl ? cursorMax : 0f, cursor.transform.position.z ), 0.5f );
			Gizmos.DrawWireSphere( new Vector3( verticalControl ? 0f : cursorMin, verticalControl ? cursorMin : 0f, cursor.transform.position.z ), 0.5f );
		}
	}

	/// <summary>
	/// Starts easing toward a block. The target is the negated layout position, which centres that
	/// block on the control. With hint indexes set, the target is clamped into the narrowed range.
	/// Speed restarts at autoControlMaxSpeed, and out-of-range indexes do nothing.
	/// </summary>
	public void TravelToBlockIndex( int idx )
	{
		if ( idx < 0 || idx >= blocks.Count )
			return;

		cursorTargetPosition = -blocks[idx].originalPosition;

		if ( hintMaxIndex != 0 || hintMinIndex != 0 )
		{		
			if ( !verticalControl )
			{
				if ( cursorTargetPosition.x > cursorMax )
				{
					cursorTargetPosition.x = cursorMax;
					momentum = 0f;
				}

				if ( cursorTargetPosition.x < cursorMin )
				{
					cursorTargetPosition.x = cursorMin;
					momentum = 0f;
				}
			}
			else
			{
				if ( cursorTargetPosition.y < cursorMax )
				{
					cursorTargetPosition.y = cursorMax;
					momentum = 0f;
				}

				if ( cursorTargetPosition.y > cursorMin )
				{
					cursorTargetPosition.y = cursorMin;
					momentum = 0f;
				}
			}
		}

		cursorAutoControl = true;
		isIdle = false;
		autoControlCurrentSpeed = autoControlMaxSpeed;
	}

	/// <summary>
	/// Jumps the cursor at once without easing. Clearing cursorAutoControl means the next untouched
	/// frame runs the release branch, which picks a target from the nearest block and the current
	/// momentum.
	/// </summary>
	public void SnapToBlockIndex( int idx )
	{
		if ( idx < 0 || idx >= blocks.Count )
			return;

		cursorTargetPosition = -blocks[idx].originalPosition;
		cursor.transform.localPosition = cursorTargetPosition;

		cursorAutoControl = false;
	}

	// adds a new generic block to this control, return null if failed
	public clSwipeControlBlock AppendBlock()
	{
		// obtain block count

		int currBlockCount = blocks.Count;

		// create a game object

		GameObject go = new GameObject( "SwipeBlock" + currBlockCount );

		// add the control block component

		clSwipeControlBlock script = go.AddComponent<clSwipeControlBlock>();
		if ( script == null )
		{
			Debug.Log( "ERROR: Unable to attach swipe control block script do block: " + go.name );
			return null;
		}

		// initial setup

		script.blockSize = blockSize;
		// The index is the count before adding, so it matches the list position. The cursor is
		// created in Awake, so this needs Awake to have run.
		script.index = blocks.Count;
		go.transform.parent = cursor.transform;
		
		// add to the block list

		blocks.Add( script );

		// update block offsets

		UpdateBlockOffsets();

		// return

		return script;
	}

	// adds a custom game object as a block on this control, return null if failed
	public clSwipeControlBlock AppendCustomBlock( GameObject vGo )
	{
		// obtain block count

		int currBlockCount = blocks.Count;

		// add the control block component
		if ( vGo == null )
		{
			Debug.Log( "ERROR: Cannot add a null object to the swipe control!" );
			return null;
		}

		// The object must already carry a clSwipeControlBlock. It is reparented under the cursor
		// and laid out after the existing blocks.
		GameObject go = vGo;
		clSwipeControlBlock script = go.GetComponent<clSwipeControlBlock>();
		if ( script == null )
		{
			Debug.Log( "ERROR: Unable to get swipe control block script from object: " + go.name );
			return null;
		}

		// fix the component after found in object parent-childs
		script.blockSize = blockSize;
		script.index = blocks.Count;
		go.transform.parent = cursor.transform;
		
		// add to the block list

		blocks.Add( script );

		// update block offsets

		UpdateBlockOffsets();

		// return

		return script;
	}

	public int GetActiveIndex()
	{
		return activeIndex;
	}
}
