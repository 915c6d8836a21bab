/*
 * Animates the color of one SpriteRenderer or TextMesh between fadedOutColor and fadedInColor.
 * Awake picks the target and sets its starting color from initialState. FadeIn and FadeOut restart
 * a clInterpolator and switch currentState, and Update lerps the color by the interpolator's
 * current value each frame until process() returns 1. When a fade ends, style decides what
 * follows: go idle, keep ping-ponging, or do one in-out pair and then stop. Other components poll
 * currentState or IsIdle to wait for a fade to finish.
 */
using UnityEngine;

public class clMenuColorFader : MonoBehaviour 
{
	public enum STATE 
	{
		STATE_FADE_IN,
		STATE_IDLE,
		STATE_FADE_OUT
	}
	
	public enum STYLE 
	{
		STYLE_DEFAULT,
		STYLE_LOOP,
		STYLE_LOOP_ONCE
	}
	
	public STATE initialState;
	public STYLE style;
	
	/// <summary>
	/// Other components read this each frame to tell when a fade has finished.
	/// </summary>
	public STATE currentState;
	
	public SpriteRenderer fadeSprite;
	public TextMesh textObject;
	
	public Color fadedOutColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
	public Color fadedInColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	
	/// <summary>
	/// When false, RGB stays at fadedInColor and only alpha changes; when true, all four channels
	/// are interpolated.
	/// </summary>
	public bool lerpRgb;
	public float interpolationTime = 1.0f;
	
	private bool targetIsSprite = true;
	
	private clInterpolator interpolator;
	/// <summary>
	/// Counts completed fades in STYLE_LOOP_ONCE; the sequence ends once it passes 1.
	/// </summary>
	private int loopCount;
	
	/// <summary>
	/// Inspector toggles; Update consumes each one and starts the matching fade.
	/// </summary>
	public bool DEBUG_FADE_OUT_REQUEST;
	public bool DEBUG_FADE_IN_REQUEST;
	
	void Awake()
	{
		currentState = initialState;

		// An explicitly assigned sprite wins, then a SpriteRenderer on this object, then an
		// assigned TextMesh, then a TextMesh on this object.
		if (fadeSprite == null)
		{
			fadeSprite = this.gameObject.GetComponent<SpriteRenderer>();
		}
		
		if (fadeSprite != null)
		{
			targetIsSprite = true;
		}
		else if (textObject == null)
		{
			textObject = this.gameObject.GetComponent<TextMesh>();
			
			if (textObject == null)
			{
				Debug.Log("ERROR: No sprite or Textmesh found!");
			}
			else
			{
				targetIsSprite = false;
			}
		}
		else
		{
			targetIsSprite = false;
		}
		
		// The interpolator is built once with interpolationTime, so changes to that field after
		// Awake do not reach it.
		interpolator = new clInterpolator(interpolationTime, 0.0f, 0.0f);
		loopCount = 0;
		
		// Puts the target at the color a fade in the initial direction starts from; STATE_IDLE
		// leaves the color as authored.
		switch (initialState) 
		{
		case STATE.STATE_IDLE:
			
			break;
			
		case STATE.STATE_FADE_IN:
			if (targetIsSprite)
			{
				fadeSprite.color = fadedOutColor;
			}
			else
			{
				textObject.color = fadedOutColor;
			}
			break;
			
		case STATE.STATE_FADE_OUT:
			
			if (targetIsSprite)
			{
				fadeSprite.color = fadedInColor;
			}
			else
			{
				textObject.color = fadedInColor;
			}
			break;
		}
	}
	
	/// <summary>
	/// Passing true keeps loopCount, which is how STYLE_LOOP_ONCE chains its second fade without
	/// resetting the count.
	/// </summary>
	public void FadeIn(bool bypassLoopCountReset = false)
	{
		interpolator.reset();
		interpolator.start();
		currentState = STATE.STATE_FADE_IN;
		
		if (!bypassLoopCountReset)
		{
			loopCount = 0;
		}
	}
	public void FadeOut(bool bypassLoopCountReset = false)
	{
		interpolator.reset();
		interpolator.start();
		currentState = STATE.STATE_FADE_OUT;
		
		if (!bypassLoopCountReset)
		{
			loopCount = 0;
		}
	}

	/// <summary>
	/// Sets the final color at once without touching currentState or the interpolator.
	/// </summary>
	public void SetFadedIn() 
	{
		if (targetIsSprite)
		{
			fadeSprite.color = fadedInColor;
		}
		else
		{
			textObject.color = fadedInColor;
		}
	}

	public void SetFadedOut() 
	{
		if (targetIsSprite)
		{
			fadeSprite.color = fadedOutColor;
		}
		else
		{
			textObject.color = fadedOutColor;
		}
	}

	void Update () 
	{
		if (DEBUG_FADE_IN_REQUEST)
		{
			DEBUG_FADE_IN_REQUEST = false;
			FadeIn();
		}
		
		if (DEBUG_FADE_OUT_REQUEST)
		{
			DEBUG_FADE_OUT_REQUEST = false;
			FadeOut();
		}

		switch (currentState) 
		{
		case STATE.STATE_IDLE:
			//nothing here
			break;
		
		case STATE.STATE_FADE_IN:
			int result = interpolator.process();
			
			// Fade-in lerps from fadedOutColor toward fadedInColor; the fade-out branch below runs
			// the same lerps in reverse.
			if (!lerpRgb)
			{
				if (targetIsSprite)
				{
					fadeSprite.color = new Color(fadedInColor.r, fadedInColor.g, fadedInColor.b, Mathf.Lerp(fadedOutColor.a, fadedInColor.a, interpolator.currentIntepolationValue));
				}
				else
				{
					textObject.color = new Color(fadedInColor.r, fadedInColor.g, fadedInColor.b, Mathf.Lerp(fadedOutColor.a, fadedInColor.a, interpolator.currentIntepolationValue));
				}
			}
			else
			{
				if (targetIsSprite)
				{
					fadeSprite.color = new Color(
						Mathf.Lerp(fadedOutColor.r, fadedInColor.r, interpolator.currentIntepolationValue),
						Mathf.Lerp(fadedOutColor.g, fadedInColor.g, interpolator.currentIntepolationValue),
						Mathf.Lerp(fadedOutColor.b, fadedInColor.b, interpolator.currentIntepolationValue),
						Mathf.Lerp(fadedOutColor.a, fadedInColor.a, interpolator.currentIntepolationValue));
				}
				else
				{
					textObject.color = new Color(
						Mathf.Lerp(fadedOutColor.r, fadedInColor.r, interpolator.currentIntepolationValue),
						Mathf.Lerp(fadedOutColor.g, fadedInColor.g, interpolator.currentIntepolationValue),
						Mathf.Lerp(fadedOutColor.b, fadedInColor.b, interpolator.currentIntepolationValue),
						Mathf.Lerp(fadedOutColor.a, fadedInColor.a, interpolator.currentIntepolationValue));
				}
			}
			
			if (result == 1)
			{
				switch (style) 
				{
				case STYLE.STYLE_DEFAULT:
					currentState = STATE.STATE_IDLE;
					break;
				case STYLE.STYLE_LOOP:
					FadeOut();
					
					break;
				// For example, FadeIn resets loopCount to 0. The end of this fade makes it 1 and
				// starts FadeOut(true). The end of that fade makes it 2, which exceeds 1, so the
				// fader goes idle after one in-out pair.
				case STYLE.STYLE_LOOP_ONCE:
					loopCount++;
					if (loopCount > 1)
					{
						currentState = STATE.STATE_IDLE;
					}
					else
					{
						FadeOut(true);
					}
					
					break;
				}
			}
			
			break;
			
		case STATE.STATE_FADE_OUT:
			int result2 = interpolator.process();
			
			if (!lerpRgb)
			{
				if (targetIsSprite)
				{
					fadeSprite.color = new Color(fadedInColor.r, fadedInColor.g, fadedInColor.b, Mathf.Lerp(fadedInColor.a, fadedOutColor.a, interpolator.currentIntepolationValue));
				}
				else
				{
					textObject.color = new Color(fadedInColor.r, fadedInColor.g, fadedInColor.b, Mathf.Lerp(fadedInColor.a, fadedOutColor.a, interpolator.currentIntepolationValue));
				}
			}
			else
			{
				if (targetIsSprite)
				{
					fadeSprite.color = new Color(
						Mathf.Lerp(fadedInColor.r, fadedOutColor.r, interpolator.currentIntepolationValue),
						Mathf.Lerp(fadedInColor.g, fadedOutColor.g, interpolator.currentIntepolationValue),
						Mathf.Lerp(fadedInColor.b, fadedOutColor.b, interpolator.currentIntepolationValue),
						Mathf.Lerp(fadedInColor.a, fadedOutColor.a, interpolator.currentIntepolationValue));
				}
				else
				{
					textObject.color = new Color(
						Mathf.Lerp(fadedInColor.r, fadedOutColor.r, interpolator.currentIntepolationValue),
						Mathf.Lerp(fadedInColor.g, fadedOutColor.g, interpolator.currentIntepolationValue),
						Mathf.Lerp(fadedInColor.b, fadedOutColor.b, interpolator.currentIntepolationValue),
						Mathf.Lerp(fadedInColor.a, fadedOutColor.a, interpolator.currentIntepolationValue));
				}
			}
			
			if (result2 == 1)
			{
				switch (style) 
				{
				case STYLE.STYLE_DEFAULT:
					currentState = STATE.STATE_IDLE;
					break;
				case STYLE.STYLE_LOOP:
					FadeIn();
					
					break;
				case STYLE.STYLE_LOOP_ONCE:
					loopCount++;
					if (loopCount > 1)
					{
						currentState = STATE.STATE_IDLE;
					}
					else
					{
						FadeIn(true);
					}
					
					break;
				}
			}
			
			break;
		}
		
	}
	
	/// <summary>
	/// STYLE_LOOP never rests, so it reports false regardless of currentState.
	/// </summary>
	public bool IsIdle()
	{
		if (style == STYLE.STYLE_LOOP)
		{
			return false;
		}
		
		return currentState == STATE.STATE_IDLE;
	}
}
