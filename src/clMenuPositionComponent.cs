using UnityEngine;

/// <summary>
/// Position component that controls the position a certain element on the menu system,
/// also, this class is capable of screen adjusting. This means that if a widged or map element
/// is placed on the current menu camera at the point(x,y),this element will be proportionally
/// placed on screen according to the display screen-size in proportion with most widely adopted
/// screen-size(4:3).
/// </summary>
[RequireComponent(typeof(clSpring2D))]
public class clMenuPositionComponent : MonoBehaviour{

    /// <summary>
    /// If we wanna use the game camera instead of the menu camera
    /// </summary>
    public bool useGameCamera;
    private Camera pCamera;

    /// <summary>
    /// The processing spring flag.
    /// </summary>
    private bool processingSpring = false;

    /// <summary>
    /// The spring component.
    /// </summary>
    private clSpring2D springComponent;

    /// <summary>
    /// Control variable that tells if this gizmo should have the screenAdjust active or not.
    /// This means that this widget will only be located in respect of the 4:3 aspect and
    /// will not be placed in regards of the real screen-size
    /// </summary>
    public bool useWorldPosition;

    //flag that tells if we're on hidding or showing position
    public bool isHidding;

    /// <summary>
    /// The showing position.
    /// </summary>
    public Vector3 showingPosition;

    /// <summary>
    /// The hidden position.
    /// </summary>
    public Vector3 hiddenPosition;

    /// <summary>
    /// The p original showing offset.
    /// </summary>
    private float pOriginalShowingOffset;

    /// <summary>
    /// The p original hidding offset.
    /// </summary>
    private float pOriginalHiddingOffset;

    /// <summary>
    /// The p working showing position.
    /// </summary>
    private Vector2 pWorkingShowingPosition;

    /// <summary>
    /// The p working hidden position.
    /// </summary>
    private Vector2 pWorkingHiddenPosition;

    /// <summary>
    /// The debug show position.
    /// </summary>
    public bool debugShow;

    /// <summary>
    /// The debug hide position.
    /// </summary>
    public bool debugHide;

	/// <summary>
	/// The spring delay for this component
	/// </summary>
	private float springDelay = 0;

    /// <summary>
    /// Whether the position gizmos are drawn in the scene view.
    /// </summary>
    public bool showSceneViewGizmos = true;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake(){
        
        // The camera is chosen once, in Awake. Changing useGameCamera later has no effect.
        if( !useGameCamera ){
            pCamera = clGameRefs.pMenuCamera.pObject.GetComponent<Camera>();
        }else{

            pCamera = Camera.main;

        }


        if( pCamera == null ){
            Debug.Log( "ERROR: No menu Camera Found!" );
        }else{
             RecalculateOriginalPositions();
        }

        // The working positions must exist before the snap below, because snapping copies them
        // into the spring.
        UpdateWorkingTimePositionVariables();
        
        processingSpring = false;

        springComponent = GetComponent<clSpring2D>();

        if( springComponent == null ){
            Debug.Log( "ERROR: No spring component attached!" );
        }

        // This snaps straight to the start position with no animation. isHidding itself is never
        // changed by the spring methods.
        if( !isHidding ){

            if( useWorldPosition ){
                transform.localPosition = new Vector3( pWorkingShowingPosition.x,pWorkingShowingPosition.y,showingPosition.z );
            }else{                
                this.transform.localPosition = new Vector3( pWorkingShowingPosition.x,pWorkingShowingPosition.y,showingPosition.z );
            }

            SnapToShowingPosition();

        }else{

            if( useWorldPosition ){
                transform.localPosition = new Vector3( pWorkingHiddenPosition.x,pWorkingHiddenPosition.y,hiddenPosition.z );
            }else{
                this.transform.localPosition = new Vector3( pWorkingHiddenPosition.x,pWorkingHiddenPosition.y,hiddenPosition.z );
            }

            SnapToHiddenPosition();

        }

    }

    /// <summary>
    /// Recalculates the original positions.
    /// </summary>
    void RecalculateOriginalPositions(){
        // Only x is kept as an offset because only x is scaled by aspect. y is read from the
        // positions directly.
        pOriginalShowingOffset = showingPosition.x;
        pOriginalHiddingOffset = hiddenPosition.x;
    }

    /// <summary>
    /// Updates the working time position variables.
    /// </summary>
    void UpdateWorkingTimePositionVariables(){

        if( useWorldPosition ){

            // 1.333333 is the 4:3 reference aspect, so x keeps the same proportion of screen width
            // on wider or narrower displays.
            float offset = (pOriginalShowingOffset*pCamera.aspect)/(1.333333F);
            pWorkingShowingPosition = new Vector2( offset,showingPosition.y );

            offset = ( pOriginalHiddingOffset*pCamera.aspect )/( 1.333333F );
            pWorkingHiddenPosition = new Vector2( offset,hiddenPosition.y );
        }else{
            pWorkingShowingPosition = new Vector2( pOriginalShowingOffset,showingPosition.y );
            pWorkingHiddenPosition = new Vector2( pOriginalHiddingOffset,hiddenPosition.y );
        }
    }

    /// <summary>
    /// Updates the state machine for this object.
    /// </summary>
    void Update(){

        // This also stays true after a snap until the spring reports idle, which keeps IsIdle
        // false for at least one frame.
        if( processingSpring ){

			// Check if we're waiting on a spring delay and if so
			// don't spring
			if( springDelay > 0f ){
				springDelay -= Time.deltaTime;
				
				if( springDelay < 0f ){
					springDelay = 0f;
				}else{
					return;
				}
			}
			
            // p1 is the spring's current point and is what gets drawn. The target is set through
            // SetP0.
            springComponent.Process();

            if( useWorldPosition ){
                // z always comes from showingPosition, even when hiding, so a hidden z differs
                // from the shown z only until the first spring or snap.
                transform.localPosition = new Vector3( springComponent.p1.x,springComponent.p1.y,showingPosition.z );
            }else{
                this.transform.localPosition = new Vector3( springComponent.p1.x,springComponent.p1.y,showingPosition.z );
            }

            if( springComponent.IsIdle() ){
                processingSpring = false;
            }
        }


        //debug code
        if( debugHide ){
            debugHide = false;            
            SpringToHiddenPosition();
        }

        if( debugShow ){
            debugShow = false;            
            SpringToShowingPosition();
        }

    }

    /// <summary>
    /// Raises the draw gizmos event.
    /// </summary>
    void OnDrawGizmosSelected(){
        
        //debug code
        if( !showSceneViewGizmos )
            return;



        Vector3 gizmoSize = new Vector3( 0.2F,0.2F,0.2F );
        
        Gizmos.color = Color.yellow;
        // These draw the raw inspector values, not the aspect-adjusted working positions.
        Gizmos.DrawWireCube( showingPosition,gizmoSize );

        Gizmos.color = Color.red;
        Gizmos.DrawWireCube( hiddenPosition,gizmoSize );

        Gizmos.color = Color.magenta;
        Gizmos.DrawWireCube( transform.position,gizmoSize );
    }

    //public state controller methods


    /// <summary>
    /// Snaps to hidden position i.e, move the spring current position to the hidden position and
    /// set the spring target position as well
    /// </summary>
    public void SnapToHiddenPosition(){
        // Setting both the target and the current point makes the spring start at rest on the
        // spot, so the move is instant.
        springComponent.SetP0( pWorkingHiddenPosition );
        springComponent.SetP1( pWorkingHiddenPosition );

        processingSpring = true;
        
        //manually set this to bypass semi-state-machine logic
        transform.localPosition = new Vector3( springComponent.p1.x,springComponent.p1.y,showingPosition.z);;
    }

    /// <summary>
    /// Snaps to showing position.
    /// </summary>
    public void SnapToShowingPosition(){
        springComponent.SetP0( pWorkingShowingPosition );
        springComponent.SetP1( pWorkingShowingPosition );

        processingSpring = true;
        
        //manually set this to bypass semi-state-machine logic
        transform.localPosition = new Vector3( springComponent.p1.x,springComponent.p1.y,showingPosition.z);
    }

    /// <summary>
    /// Springs to hidden position.
    /// </summary>
    public void SpringToHiddenPosition( float springDelay_ = 0f ){
		// Only the target is set. The element springs from wherever it currently is, so calling
		// this mid-move retargets it smoothly.
		springDelay = springDelay_;
        springComponent.SetP0( pWorkingHiddenPosition );
        processingSpring = true;
    }

    /// <summary>
    /// Springs to showing position.
    /// </summary>
    public void SpringToShowingPosition( float springDelay_ = 0f ){
		springDelay = springDelay_;
        springComponent.SetP0( pWorkingShowingPosition );
        processingSpring = true;
    }

    /// <summary>
    /// Determines whether this instance is idle.
    /// </summary>
    public bool IsIdle(){        
        return !processingSpring;
    }
    
    /// <summary>
    /// This can be true while IsIdle is still false, so callers can act before the spring has fully
    /// settled.
    /// </summary>
    public bool IsNearEnough(){
        return springComponent.IsInsideNearRadius();
    }

    //modifying state methods

    /// <summary>
    /// Changes the showing position of this item if the player wants to.It will be updated on the next
    /// instantiation of this component.
    /// </summary>
    /// <param name="newPos">New position.</param>
    public void ChangeShowingPosition( Vector3 newPos ){

        // The working positions are recomputed now, but the element only moves on the next Snap or
        // Spring call.
        showingPosition = newPos;
        RecalculateOriginalPositions();
        UpdateWorkingTimePositionVariables();
    }
    
    /// <summary>
    /// Changes the hidden position of this item so that the player can experiment different placing on the
    /// items.The hidden position will be updated on the next instantiation of this component
    /// </summary>
    /// <param name="newPos">New position.</param>
    public void ChangeHiddenPosition( Vector3 newPos ){

        hiddenPosition = newPos;
        RecalculateOriginalPositions();
        UpdateWorkingTimePositionVariables();
    }
}
