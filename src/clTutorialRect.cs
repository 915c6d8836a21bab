/*
 * Draws a tinted screen rectangle with immediate-mode GUI and fades its alpha between 0 and
 * maxAlpha. Without a custom texture, the colour is stored in a generated 1x1 texture that
 * UpdateTexture rewrites whenever alpha changes; with one, the colour tints the picture at draw
 * time. Callers set colour, rect and depth, start a fade, then poll Process.
 */
using UnityEngine;

public class clTutorialRect : MonoBehaviour 
{
	public int fadeTransitionState;
	public float fadeTransitionElapsedTime;
	public float fadeTransitionTargetTime;

	public bool customTexture = false;

	public Rect region;
	public int zOrder;
	public Color color;
	public float maxAlpha;
	public Texture2D texture;

	// Use this for initialization
	void Awake () 
	{
		if(!customTexture)
		{
			texture = new Texture2D(1, 1); //Generate new color
		}
		else if(texture == null)
		{
			Debug.Log("ERROR: Custom texture selected but not assigned!");
		}
	}
	
	/// <summary>
	/// Uses the same clamped timing as the hand fade, but alpha runs up to maxAlpha: with maxAlpha
	/// 0.3, 0.25 s into a 0.5 s fade-in gives 0.15.
	/// </summary>
	bool ProcessFade()
	{
		if(fadeTransitionState == -1) return true;
		
		fadeTransitionElapsedTime += Time.deltaTime;
		if(fadeTransitionElapsedTime >= fadeTransitionTargetTime)
		{
			fadeTransitionElapsedTime = fadeTransitionTargetTime;
		}
		
		switch(fadeTransitionState)
		{
		case 0: //render fadeOut
			float currAlpha1 = Mathf.Lerp(maxAlpha, 0f, fadeTransitionElapsedTime/fadeTransitionTargetTime);
			color.a = currAlpha1;
			if(currAlpha1 <= 0f) //hasFinished
			{
				currAlpha1 = 0f;
				UpdateTexture();
				fadeTransitionState = -1;
				return true;
			}
			UpdateTexture();
			break;
		case 1: //render fadeIn
			float currAlpha2 = Mathf.Lerp(0f, maxAlpha, fadeTransitionElapsedTime/fadeTransitionTargetTime);
			color.a = currAlpha2;
			if(currAlpha2 >= maxAlpha) //hasFinished
			{
				currAlpha2 = maxAlpha;
				UpdateTexture();
				fadeTransitionState = -1;
				return true;                
			}
			UpdateTexture();
			break;
		}
		return false;
	}
	
	void OnGUI()
	{
		if(customTexture) //Custom Picture
		{
			// GUI.color is restored afterwards so the tint does not carry into later GUI drawing.
			Color originalColor = GUI.color;
			
			GUI.color = color;
			GUI.depth = zOrder;
			GUI.DrawTexture(region, texture, ScaleMode.StretchToFill, true, Screen.width/Screen.height);
			GUI.color = originalColor;
		}
		else //no custom
		{
			// A fully transparent box is skipped; the box's colour comes from the 1x1 texture set
			// as the box style background.
			if(color.a > 0f)
			{
				GUI.depth = zOrder;
				GUI.skin.box.normal.background = texture;
				GUI.Box(region, GUIContent.none);
			}
		}
	}
	
	void UpdateTexture()
	{
		if(!customTexture)
		{
			if(texture != null)
			{
				texture.SetPixel(0, 0, color);
				texture.Apply();
			}
			else
			{
				Debug.Log("Error: Texture is null!");
			}
		}
	}
	
	
	
	public void FadeOut()
	{
		color.a = maxAlpha;
		UpdateTexture();
		fadeTransitionState = 0;
		fadeTransitionElapsedTime = 0f;
		fadeTransitionTargetTime = 0.5f;
	}
	
	
	public void FadeIn()
	{
		color.a = 0f;
		UpdateTexture();
		fadeTransitionState = 1;
		fadeTransitionElapsedTime = 0f;
		fadeTransitionTargetTime = 0.5f;
	}
	
	/// <summary>
	/// Converts screen fractions to a GUI rect with y measured from the bottom: on a 1000x1000
	/// screen, (0.85, 0, 0.15, 0.7) gives x 850, y 300, width 150, height 700.
	/// </summary>
	public void SetNormalizedRect(float x_, float y_, float width_, float height_)
	{
		region = new Rect( Screen.width * (x_), 
		                  Screen.height * ((1f-height_) - y_), 
		                  Screen.width * width_, 
		                  Screen.height * height_ );
	}
	
	public void SetColor(Color c, float maxAlpha_)
	{
		color = c;
		maxAlpha = maxAlpha_;
		UpdateTexture();
	}
	
	public void SetZOrder(int z_)
	{
		zOrder = z_;
	}

	public bool Process()
	{
		bool tasksFinished = true;
		if(!ProcessFade()) 
			tasksFinished = false;
		return tasksFinished;
	}
}
