/*
 * Parents itself under the menu manager's transform and fades in through its clMenuColorFader on
 * Start. It then holds until RequestfadeOut is called, fades out, and destroys the object 0.1
 * seconds later. Update polls the fader's currentState each frame to step through the four STATE_
 * constants in order.
 */
using UnityEngine;

public class clFadeShadow : MonoBehaviour 
{
	public const int STATE_FADE_IN 		= 0;
	public const int STATE_IDLE 		= 1;
	public const int STATE_FADE_OUT 	= 2;
	public const int STATE_WAIT_DIE 	= 3;

	public clMenuColorFader fader;
	
	public int currentState;
	private bool fadeOutWasRequested;

	// Use this for initialization
	void Start () 
	{
		gameObject.transform.parent = clGameRefs.pMenuManager.pTransform;
		
		currentState = STATE_FADE_IN;
		fader.FadeIn();
	}
	
	// Update is called once per frame
	void Update () 
	{
		switch (currentState) 
		{
		case STATE_FADE_IN:
			if (fader.currentState == clMenuColorFader.STATE.STATE_IDLE)
			{
				currentState = STATE_IDLE;
			}

			break;

		case STATE_IDLE:
			// A request made during fade-in waits here until idle is reached.
			if (fadeOutWasRequested)
			{
				fader.FadeOut();
				currentState = STATE_FADE_OUT;
			}
			break;

			
		case STATE_FADE_OUT:
			if (fader.currentState == clMenuColorFader.STATE.STATE_IDLE)
			{
				currentState = STATE_WAIT_DIE;
				Destroy(gameObject, 0.1f);
			}
			break;
			
		case STATE_WAIT_DIE:
			break;

		}
	}
	
	public void RequestfadeOut()
	{
		fadeOutWasRequested = true;
	}



}
