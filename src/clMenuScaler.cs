using UnityEngine;

/// <summary>
/// This animates scaleSprite's localScale between scaledOutScale and scaledInScale in one of four
/// styles. It is driven by an interpolator whose process() result of 1 marks the end of a leg.
/// </summary>
public class clMenuScaler : MonoBehaviour{

    public enum STATE{
        STATE_SCALE_IN,
        STATE_IDLE,
        STATE_SCALE_OUT,
        /// <summary>
        /// These two states are never entered. The overshoot style uses SCALE_IN and SCALE_OUT, and
        /// loopCount picks which leg is running.
        /// </summary>
        STATE_OVERSHOT_IN,
        STATE_OVERSHOT_OUT,
    }

    /// <summary>
    /// DEFAULT plays one leg. LOOP bounces between in and out forever. LOOP_ONCE plays the
    /// requested leg and its reverse, then stops. OVERSHOT passes the target by overshot, then
    /// settles.
    /// </summary>
    public enum STYLE{
        STYLE_DEFAULT,
        STYLE_LOOP,
        STYLE_LOOP_ONCE,
        STYLE_OVERSHOT,
    }

    /// <summary>
    /// The style of this scaler
    /// </summary>
    public STYLE style;

    /// <summary>
    /// The current state of this scaler
    /// </summary>
    public STATE currentState = STATE.STATE_IDLE;

    /// <summary>
    /// The sprite that is gonna be scaled on this game component
    /// </summary>
    public GameObject scaleSprite;

    /// <summary>
    /// The initial state of this scaler.This variable determines where to initialize the 
    /// variables upon spawning
    /// </summary>
    public STATE initialState = STATE.STATE_IDLE;

    /// <summary>
    /// Out scale value
    /// </summary>         
    public Vector3 scaledOutScale = Vector3.zero;

    /// <summary>
    /// In scale value
    /// </summary>
    public Vector3 scaledInScale = Vector3.one;

    /// <summary>
    /// The overshot.
    /// </summary>
    public float overshot = 0;

    /// <summary>
    /// Defines if the overshot time interpolation should be in the same proportion
    /// or the same time as the ordinary time delay
    /// </summary>
    public bool proportionalOvershotTime;

	/// <summary>
	/// The time it takes to scale in and out.
	/// </summary>
	public float interpolationTime = 1f;

    /// <summary>
    /// Control variable that controls how long before a looping animation begins again
    /// </summary>
    public float interpolationLoopDelay;

    clInterpolator interpolator;

    /// <summary>
    /// For OVERSHOT, 0 means the first leg and 1 means the second. For LOOP_ONCE it counts finished
    /// legs and stops after two.
    /// </summary>
    private int loopCount;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake(){
        
        // For SCALE_IN or SCALE_OUT, Awake sets the starting scale below, but it does not call
        // ScaleIn or ScaleOut.
        currentState = initialState;

        if( scaleSprite == null ){
            scaleSprite = this.gameObject;
        }

        // The interpolator is rebuilt with fresh timings on each ScaleIn and ScaleOut, so
        // inspector edits made after Awake still apply.
        interpolator = new clInterpolator( interpolationTime,0,interpolationLoopDelay );
        loopCount = 0;

        switch( initialState ){

            case STATE.STATE_IDLE:
                    break;
            case STATE.STATE_SCALE_IN:
                    scaleSprite.transform.localScale = scaledOutScale;
                break;
            case STATE.STATE_SCALE_OUT:
                    scaleSprite.transform.localScale = scaledInScale;
                break;
        }

    }

    /// <summary>
    /// Scales up the gizmo
    /// </summary>
    public void ScaleIn( bool bypassLoopCountReset = false ){

        // Internal chained calls pass true so that the overshoot or loop phase survives the change
        // of direction.
        if( !bypassLoopCountReset ){
            loopCount = 0;
        }

        // ScaleIn always uses the plain time. Only ScaleOut shortens it for proportional
        // overshoot.
        interpolator.updateParameters( interpolationTime,0,interpolationLoopDelay );
        interpolator.reset();
        interpolator.start();
        currentState = STATE.STATE_SCALE_IN;
    }

    /// <summary>
    /// Scales down the gizmo
    /// </summary>
    public void ScaleOut( bool bypassLoopCountReset = false ){

        if( !bypassLoopCountReset ){
            loopCount = 0;
        }

        // With proportional timing a leg takes interpolationTime*overshot, so 1s with an overshot
        // of 0.2 gives 0.2s. This also applies to the second leg of ScaleIn in OVERSHOT style,
        // which runs through ScaleOut(true).
        if( style == STYLE.STYLE_OVERSHOT && proportionalOvershotTime ){
            interpolator.updateParameters( interpolationTime*overshot,0,interpolationLoopDelay*overshot );
        }else{
            interpolator.updateParameters( interpolationTime,0,interpolationLoopDelay );
        }

        interpolator.reset();
        interpolator.start();
        currentState = STATE.STATE_SCALE_OUT;
    }

    /// <summary>
    /// Sets the scaled in and idle
    /// </summary>
    public void SetScaledIn(){
        scaleSprite.transform.localScale = scaledInScale;
        currentState = STATE.STATE_IDLE;
    }

    /// <summary>
    /// Sets the scaled out and idle
    /// </summary>
    public void SetScaledOut(){
        scaleSprite.transform.localScale = scaledOutScale;
        currentState = STATE.STATE_IDLE;
    }

    //debug variables
    public bool DEBUG_SCALE_OUT_REQUEST = false;
    public bool DEBUG_SCALE_IN_REQUEST = false;

    /// <summary>
    /// Updates the state machine for this object.
    /// </summary>
    void Update(){

        //debug shit
        if( DEBUG_SCALE_IN_REQUEST ){
            DEBUG_SCALE_IN_REQUEST = false;
            ScaleIn();
        }

        if( DEBUG_SCALE_OUT_REQUEST ){
            DEBUG_SCALE_OUT_REQUEST = false;
            ScaleOut();
        }
        //end of debug shit

        
        int currentLoopCount;

        switch( currentState ){

            case STATE.STATE_IDLE:
                break;

            case STATE.STATE_SCALE_IN:

                currentLoopCount = interpolator.process();

                if( style != STYLE.STYLE_OVERSHOT ){
                    scaleSprite.transform.localScale = new Vector3(Mathf.Lerp(scaledOutScale.x,scaledInScale.x,interpolator.currentIntepolationValue),Mathf.Lerp(scaledOutScale.y,scaledInScale.y,interpolator.currentIntepolationValue),Mathf.Lerp(scaledOutScale.z,scaledInScale.z,interpolator.currentIntepolationValue));            
                }else{                    
                    // ScaleIn with OVERSHOT goes out to in+overshot, then in+overshot back to in,
                    // the second leg running through ScaleOut(true). overshot is added equally to
                    // every axis.
                    if( loopCount == 0 ){
                        scaleSprite.transform.localScale = new Vector3( Mathf.Lerp( scaledOutScale.x,scaledInScale.x + overshot,interpolator.currentIntepolationValue ),Mathf.Lerp( scaledOutScale.y,scaledInScale.y + overshot,interpolator.currentIntepolationValue ),Mathf.Lerp( scaledOutScale.z,scaledInScale.z + overshot,interpolator.currentIntepolationValue ) );            
                    }else{
                        // This branch runs when an overshooting ScaleOut chains back in. It
                        // shrinks from in+overshot all the way to the out scale.
                        scaleSprite.transform.localScale = new Vector3( Mathf.Lerp( scaledInScale.x + overshot,scaledOutScale.x,interpolator.currentIntepolationValue ),Mathf.Lerp( scaledInScale.y + overshot,scaledOutScale.y,interpolator.currentIntepolationValue ),Mathf.Lerp( scaledInScale.z + overshot,scaledOutScale.z,interpolator.currentIntepolationValue ) );            
                    }
                }
            

                //check if we've reached the desired time        
                if( currentLoopCount == 1 ){

                    switch( style ){

                        //if we don't need to loop,simply go back to the idle state
                        case STYLE.STYLE_DEFAULT:                                                        
                            currentState = STATE.STATE_IDLE;
                        break;

                        case STYLE.STYLE_LOOP:
                            // ScaleOut() without bypass resets loopCount, so LOOP never ends and
                            // IsIdle stays false.
                            ScaleOut();
                        break;

                        case STYLE.STYLE_LOOP_ONCE:
                            loopCount++;

                            // After the second leg loopCount is 2 and the scaler rests at
                            // whichever scale that leg ended on.
                            if( loopCount > 1 ){
                                currentState = STATE.STATE_IDLE;
                            }else{
                                ScaleOut( true );
                            }
                            break;

                        case STYLE.STYLE_OVERSHOT:

                            if( loopCount == 0 ){
                                loopCount = 1;
                                ScaleOut( true );
                            }else{
                                currentState = STATE.STATE_IDLE;
                            }

                            break;
                    }
                    
                }

            break;

            case STATE.STATE_SCALE_OUT:

                currentLoopCount = interpolator.process();

                if( style != STYLE.STYLE_OVERSHOT ){
                    scaleSprite.transform.localScale = new Vector3(Mathf.Lerp(scaledInScale.x,scaledOutScale.x,interpolator.currentIntepolationValue),Mathf.Lerp(scaledInScale.y,scaledOutScale.y,interpolator.currentIntepolationValue),Mathf.Lerp(scaledInScale.z,scaledOutScale.z,interpolator.currentIntepolationValue));            
                }else{
                    if( loopCount == 0 ){
                        // ScaleOut with OVERSHOT first grows from in to in+overshot. The second
                        // leg then collapses to the out scale.
                        scaleSprite.transform.localScale = new Vector3( Mathf.Lerp( scaledInScale.x,scaledInScale.x+overshot,interpolator.currentIntepolationValue ),Mathf.Lerp( scaledInScale.y,scaledInScale.y + overshot,interpolator.currentIntepolationValue ),Mathf.Lerp( scaledInScale.z,scaledInScale.z + overshot,interpolator.currentIntepolationValue ) );            
                    }else{
                        scaleSprite.transform.localScale = new Vector3( Mathf.Lerp( scaledInScale.x + overshot,scaledInScale.x,interpolator.currentIntepolationValue ),Mathf.Lerp( scaledInScale.y+overshot,scaledInScale.y,interpolator.currentIntepolationValue ),Mathf.Lerp( scaledInScale.z + overshot,scaledInScale.z,interpolator.currentIntepolationValue ) );            
                    }
                }

                //check if we've reached the desired time        
                if( currentLoopCount == 1 ){                    
                    switch( style ){

                        //if we don't need to loop,simply go back to the idle state
                        case STYLE.STYLE_DEFAULT:
                            currentState = STATE.STATE_IDLE;
                            break;

                        case STYLE.STYLE_LOOP:
                            ScaleIn();
                            break;

                        case STYLE.STYLE_LOOP_ONCE:
                            loopCount++;

                            if( loopCount > 1 ){
                                    currentState = STATE.STATE_IDLE;
                            }else{
                                ScaleIn( true );
                            }
                            break;

                        case STYLE.STYLE_OVERSHOT:

                            if( loopCount == 0 ){
                                loopCount = 1;
                                ScaleIn( true );
                            }else{
                                currentState = STATE.STATE_IDLE;
                            }

                            break;
                    }
                }


            break;
        }
    }

    /// <summary>
    /// Determines whether this instance is idle.
    /// </summary>
    public bool IsIdle(){
        
        // LOOP never reaches idle, so it always reports busy.
        if( style == STYLE.STYLE_LOOP ){
            return false;
        }

        return currentState == STATE.STATE_IDLE;
    }

}
