/*
 * Drives the tutorial's pointing hand, built from a sprite renderer, a frame animation and a
 * spring found on the same object in Awake. Callers start a fade or a spring move, then poll
 * Process each frame. Process advances the animation and spring, applies the spring position and
 * fade alpha, and returns true once both are finished.
 */
using UnityEngine;

public class clTutorialHand : MonoBehaviour 
{
	public clTexturePackerRender2D hand;
	public clGUISimpleAnimation animSystem;
	public clSpring2D handSpring;
	public int handFadeTransitionState;
	public float handFadeTransitionElapsedTime;
	public float handFadeTransitionTargetTime;
	
	// Use this for initialization
	void Awake () 
	{
		hand = GetComponent<clTexturePackerRender2D>();
		animSystem = GetComponent<clGUISimpleAnimation>();
		handSpring = GetComponent<clSpring2D>();
		
		if(!hand)
			Debug.Log("ERROR: No clTexturePackerRender2D component found!");
		if(!animSystem)
			Debug.Log("ERROR: No clGUISimpleAnimation component found!");
		if(!handSpring)
			Debug.Log("ERROR: No clSpring2D component found!");

		// Parks the hand far outside the normalised area, fully transparent, until a stage places
		// it and fades it in.
		hand.SetPosition(new Vector2(-10f, -10f));
		hand.SetAlpha(0f);
	}
	
	/// <summary>
	/// State 0 fades out, 1 fades in, and -1 reports done. Elapsed time is clamped to the target,
	/// so the ratio reaches exactly 1 and Lerp hits the end value; for example, 0.25 s into a 0.5 s
	/// fade-in gives alpha 0.5.
	/// </summary>
	bool HandProcessFade()
	{
		if(handFadeTransitionState == -1) return true;
		
		handFadeTransitionElapsedTime += Time.deltaTime;
		if(handFadeTransitionElapsedTime >= handFadeTransitionTargetTime)
		{
			handFadeTransitionElapsedTime = handFadeTransitionTargetTime;
		}
		
		switch(handFadeTransitionState)
		{
		case 0: //render fadeOut
			float span = 1f;
			float currAlpha1 = Mathf.Lerp(span, 0f, handFadeTransitionElapsedTime/handFadeTransitionTargetTime);
			hand.SetAlpha(currAlpha1);
			if(currAlpha1 <= 0f) //hasFinished
			{
				handFadeTransitionState = -1;
				return true;
			}
			break;
		case 1: //render fadeIn
			float currAlpha2 = Mathf.Lerp(0f, 1f, handFadeTransitionElapsedTime/handFadeTransitionTargetTime);
			hand.SetAlpha(currAlpha2);
			if(currAlpha2 >= 1f) //hasFinished
			{
				handFadeTransitionState = -1;
				return true;                
			}
			break;
		}
		return false;
	}
	
	public void HandFadeOut()
	{
		// Forcing full alpha first makes the fade start from fully visible, even if a fade-in was
		// still running.
		hand.SetAlpha(1f);
		handFadeTransitionState = 0;
		handFadeTransitionElapsedTime = 0f;
		handFadeTransitionTargetTime = 0.5f;
	}
	
	public void HandFadeIn()
	{
		hand.SetAlpha(0f);
		handFadeTransitionState = 1;
		handFadeTransitionElapsedTime = 0f;
		handFadeTransitionTargetTime = 0.5f;
	}
	
	public void HandSetStaticNormal()
	{
		animSystem.SetAnimation("Normal");
		animSystem.StopAnim();
	}
	
	public void HandSetStaticTap()
	{
		animSystem.SetAnimation("Tap");
		animSystem.StopAnim();
	}
	
	public void HandSetSingleTap()
	{
		animSystem.SetAnimation("SingleTap");
		animSystem.PlayAnim();
	}
	
	public void HandSetTapAnimationLoop()
	{
		animSystem.SetAnimation("TapLoop");
		animSystem.PlayAnim();
	}
	
	public void HandSetDoubleTapAnimationLoop()
	{
		animSystem.SetAnimation("DoubleTapLoop");
		animSystem.PlayAnim();
	}
	
	public void HandSetPosition(Vector2 position)
	{
		hand.SetPosition(position);
	}
	
	public void HandSpringFromTo(Vector2 from, Vector2 to)
	{
		hand.SetPosition(from);
		// Puts the sprite at the start point and gives both points to the spring; while the spring
		// is not idle, Process copies its position onto the sprite.
		handSpring.SetParams(to, from, new Vector2(0.01f, 0.001f), 0.001f, 0.5f, 0.05f);
	}
	
	public void HandSetAnchor(clTexturePackerRender2D.ANCHOR theAnchor)
	{
		hand.SetAnchor(theAnchor);
	}
	
	public bool Process()
	{
		animSystem.Process();
		handSpring.Process();
		
		bool handTasksFinished = true;
		
		if(!HandProcessFade()) handTasksFinished = false;  
		if(!handSpring.IsIdle())
		{
			hand.SetPosition(handSpring.p1);
			handTasksFinished = false;
		}
		
		return handTasksFinished;
	}
}
