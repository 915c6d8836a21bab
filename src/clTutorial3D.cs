/*
 * Runs a five-step touch tutorial overlay that follows the camera. Update dispatches on
 * tutorialStage to one ProcessStage method, and each call advances subState by one step. The steps
 * slide the prompt text in, fade in a hand, start its tap animation, wait for trigger, then slide
 * the text out and fade the hand away before returning to WAIT_NEXT_STAGE with nextStage set.
 * AdvanceTutorialState only raises trigger, and a stage uses it twice: once in WAIT_NEXT_STAGE to
 * begin and once at its waiting step to dismiss. After the last stage, Update stops and only
 * LateUpdate keeps running.
 */
using UnityEngine;

public class clTutorial3D : MonoBehaviour
{
	public enum STAGE 
	{
		TUTORIAL_STAGE_WAIT_NEXT_STAGE,
		TUTORIAL_STAGE_CHANGE_TRACK,
		TUTORIAL_STAGE_JUMP,
		TUTORIAL_STAGE_DOUBLE_JUMP,
		TUTORIAL_STAGE_SLIDE,
		TUTORIAL_STAGE_GOOD_LUCK,
		TUTORIAL_STAGE_DEAD,
	}
	
	public bool useGameCamera = true;
	private Camera pCamera;
	
	public TextMesh text;
	
	//text
	public clMenuPositionComponent textPivot;
	/// <summary>
	/// This is the text pivot's hidden x. It is negated before sliding in and left positive before
	/// sliding out, so the prompt enters from negative x and leaves toward positive x.
	/// </summary>
	private const float TEXT_HIDDEN_POS_X = 25.0f;
	
	//hand left
	public clMenuPositionComponent handPivotLeft;
	public clMenuColorFader handFaderLeft;
	public Animator handAnimatorLeft;
	
	//hand right
	public clMenuPositionComponent handPivotRight;
	public clMenuColorFader handFaderRight;
	public Animator handAnimatorRight;
	
	//temp hand pointers
	private clMenuPositionComponent handPivot;
	/// <summary>
	/// handPivot, handFader, handAnimator and animTapHash name the hand in use. Awake points them
	/// at the left set, and stage 1 switches them to the right set for all later stages.
	/// </summary>
	private clMenuColorFader handFader;
	private Animator handAnimator;
	
	private int animTapHashLeft;
	private int animTapHashRight;
	private int animTapHash;
	
	/// <summary>
	/// These integer values are written to the animator parameter named TapAnimState.
	/// </summary>
	private const int ANIM_STATE_IDLE 		= 0;
	private const int ANIM_STATE_TAP 		= 1;
	private const int ANIM_STATE_DOUBLE_TAP = 2;
	
	private STAGE tutorialStage;
	/// <summary>
	/// Step within the current stage; it is reset to 0 only when WAIT_NEXT_STAGE consumes trigger.
	/// </summary>
	private int subState;
	/// <summary>
	/// Set by AdvanceTutorialState and cleared when consumed. A call made before a stage reaches
	/// its waiting step stays pending and is used as soon as that step is reached.
	/// </summary>
	private bool trigger;
	
	private STAGE nextStage;
	
	/// <summary>
	/// Set once the DEAD stage is reached; Update then returns at once.
	/// </summary>
	private bool stopProcessing;
	
	private float TUTORIAL_Z = 0.0f;
	
	// Use this for initialization
	void Awake () 
	{
		if (!useGameCamera)
		{
			pCamera = clGameRefs.pMenuCamera.pObject.GetComponent<Camera>();
		}
		else
		{
			pCamera = Camera.main;
		}
		
		tutorialStage 	= STAGE.TUTORIAL_STAGE_WAIT_NEXT_STAGE;
		nextStage 		= STAGE.TUTORIAL_STAGE_CHANGE_TRACK;
		subState 		= 0;
		trigger 		= false;
		stopProcessing	= false;
		
		animTapHashLeft 	= Animator.StringToHash("TapAnimState");
		animTapHashRight	= Animator.StringToHash("TapAnimState");
		
		// Both hands start invisible; each stage fades in only the current one.
		handFaderLeft.SetFadedOut();
		handFaderRight.SetFadedOut();
		
		//set the hand pointers
		handPivot 		= handPivotLeft;
		handFader 		= handFaderLeft;
		handAnimator 	= handAnimatorLeft;
		animTapHash 	= animTapHashLeft;
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		// Uses the same camera-following math as the HUD: at orthographicSize 10 the overlay is
		// scaled 2 and placed 2 units below the camera's y.
		float a = pCamera.orthographicSize / 5.0f;
		gameObject.transform.localScale = new Vector3(a, a, 1.0f);

		float b = (1.0f - (pCamera.orthographicSize / 5.0f));

		gameObject.transform.localPosition = new Vector3(pCamera.transform.position.x, b + pCamera.transform.position.y - 1.0f, TUTORIAL_Z);
	}
	
	void Update()
	{
		if (stopProcessing)
		{
			return;
		}
		
		switch (tutorialStage) 
		{
		case STAGE.TUTORIAL_STAGE_WAIT_NEXT_STAGE:
			
			// Entering a stage clears trigger so the same call cannot also dismiss it.
			if (trigger)
			{
				subState 		= 0;
				trigger 		= false;
				tutorialStage 	= nextStage;
			}
			
			break;
		case STAGE.TUTORIAL_STAGE_CHANGE_TRACK:
			ProcessStage_1();
			break;
		case STAGE.TUTORIAL_STAGE_JUMP:
			ProcessStage_2();
			break;
		case STAGE.TUTORIAL_STAGE_DOUBLE_JUMP:
			ProcessStage_3();
			break;
		case STAGE.TUTORIAL_STAGE_SLIDE:
			ProcessStage_4();
			break;
		case STAGE.TUTORIAL_STAGE_GOOD_LUCK:
			ProcessStage_5();
			break;
			
		case STAGE.TUTORIAL_STAGE_DEAD:
			stopProcessing = true;
			break;
		}
	}
	
	//TAP TO CHANGE TRACK
	private void ProcessStage_1() 
	{
		switch (subState) 
		{
		case 0:
			text.text = "TAP TO CHANGE TRACK";
			// Unlike later stages, no snap to hidden precedes the spring, so the text springs from
			// wherever it currently is.
			textPivot.ChangeHiddenPosition(new Vector3(-TEXT_HIDDEN_POS_X, textPivot.showingPosition.y, 0.0f));
			textPivot.SpringToShowingPosition(0.0f);
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_TEXT);
			++subState;
			break;
		case 1:
			// The hand appears once the text is close to its showing position, not fully settled.
			if (textPivot.IsNearEnough())
			{
				handPivot.SnapToShowingPosition();
				handFader.FadeIn();
				clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_HAND);
				++subState;
			}
			break;
		case 2:
			// The hand fader must not use STYLE_LOOP, since IsIdle never returns true for it.
			if (handFader.IsIdle())
			{
				handAnimator.SetInteger(animTapHash, ANIM_STATE_TAP);
				++subState;
			}
			break;
		case 3:
			// A trigger here dismisses the prompt: the hand fades out, the animation returns to
			// idle and the text springs off toward positive x.
			if (trigger)
			{
				handFader.FadeOut();
				handAnimator.SetInteger(animTapHash, ANIM_STATE_IDLE);
				textPivot.ChangeHiddenPosition(new Vector3(TEXT_HIDDEN_POS_X, textPivot.showingPosition.y, 0.0f));
				textPivot.SpringToHiddenPosition(0.0f);
				trigger = false;
				++subState;
			}
			break;
		case 4:
			// Waits for both the hand fade-out and the text spring to finish before moving on.
			bool readyForNextStage = true;
			if (!handFader.IsIdle())
			{
				readyForNextStage = false;
			}
			
			if (!textPivot.IsIdle())
			{
				readyForNextStage = false;
			}
			
			if (readyForNextStage)
			{
				// The left hand is moved off-screen here because the pointers are about to switch
				// to the right hand.
				handPivot.SnapToHiddenPosition();
				++subState;
			}
			break;
		// Runs for one frame: it switches the hand pointers and parks in WAIT_NEXT_STAGE until the
		// next trigger.
		case 5:
			handPivot 		= handPivotRight;
			handFader 		= handFaderRight;
			handAnimator 	= handAnimatorRight;
			animTapHash 	= animTapHashRight;
			
			nextStage 		= STAGE.TUTORIAL_STAGE_JUMP;
			tutorialStage 	= STAGE.TUTORIAL_STAGE_WAIT_NEXT_STAGE;
			break;
		}
	}
	
	//TAP TO JUMP
	private void ProcessStage_2() 
	{
		switch (subState) 
		{
		case 0:
			// The previous stage left the text hidden at positive x, so it is moved to the
			// negative-x hidden spot and snapped there before springing in.
			textPivot.ChangeHiddenPosition(new Vector3(-TEXT_HIDDEN_POS_X, textPivot.showingPosition.y, 0.0f));
			textPivot.SnapToHiddenPosition();
			
			text.text = "TAP TO JUMP";
			textPivot.SpringToShowingPosition(0.0f);
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_TEXT);
			++subState;
			break;
		case 1:
			if (textPivot.IsNearEnough())
			{
				handPivot.SnapToShowingPosition();
				handFader.FadeIn();
				clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_HAND);
				++subState;
			}
			break;
		case 2:
			if (handFader.IsIdle())
			{
				handAnimator.SetInteger(animTapHash, ANIM_STATE_TAP);
				++subState;
			}
			break;
		case 3:
			if (trigger)
			{
				handFader.FadeOut();
				handAnimator.SetInteger(animTapHash, ANIM_STATE_IDLE);
				textPivot.ChangeHiddenPosition(new Vector3(TEXT_HIDDEN_POS_X, textPivot.showingPosition.y, 0.0f));
				textPivot.SpringToHiddenPosition(0.0f);
				trigger = false;
				++subState;
			}
			break;
		case 4:
			bool readyForNextStage = true;
			if (!handFader.IsIdle())
			{
				readyForNextStage = false;
			}
			
			if (!textPivot.IsIdle())
			{
				readyForNextStage = false;
			}
			
			if (readyForNextStage)
			{
				++subState;
			}
			break;
		case 5:
			nextStage 		= STAGE.TUTORIAL_STAGE_DOUBLE_JUMP;
			tutorialStage 	= STAGE.TUTORIAL_STAGE_WAIT_NEXT_STAGE;
			break;
		}
	}
	
	//DOUBLE-TAP TO DOUBLE JUMP
	private void ProcessStage_3() 
	{
		switch (subState) 
		{
		case 0:
			textPivot.ChangeHiddenPosition(new Vector3(-TEXT_HIDDEN_POS_X, textPivot.showingPosition.y, 0.0f));
			textPivot.SnapToHiddenPosition();
			
			text.text = "TAP 2X TO DOUBLE JUMP";
			textPivot.SpringToShowingPosition(0.0f);
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_TEXT);
			++subState;
			break;
		case 1:
			if (textPivot.IsNearEnough())
			{
				handPivot.SnapToShowingPosition();
				handFader.FadeIn();
				clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_HAND);
				++subState;
			}
			break;
		case 2:
			if (handFader.IsIdle())
			{
				// Double jump uses the double-tap animation value; the other stages use the single
				// tap.
				handAnimator.SetInteger(animTapHash, ANIM_STATE_DOUBLE_TAP);
				++subState;
			}
			break;
		case 3:
			if (trigger)
			{
				handAnimator.SetInteger(animTapHash, ANIM_STATE_IDLE);
				handFader.FadeOut();
				textPivot.ChangeHiddenPosition(new Vector3(TEXT_HIDDEN_POS_X, textPivot.showingPosition.y, 0.0f));
				textPivot.SpringToHiddenPosition(0.0f);
				trigger = false;
				++subState;
			}
			break;
		case 4:
			bool readyForNextStage = true;
			if (!handFader.IsIdle())
			{
				readyForNextStage = false;
			}
			
			if (!textPivot.IsIdle())
			{
				readyForNextStage = false;
			}
			
			if (readyForNextStage)
			{
				++subState;
			}
			break;
		case 5:
			nextStage 		= STAGE.TUTORIAL_STAGE_SLIDE;
			tutorialStage 	= STAGE.TUTORIAL_STAGE_WAIT_NEXT_STAGE;
			break;
		}
	}
	
	//TAP NEAR HAZARDS TO SLIDE
	private void ProcessStage_4() 
	{
		switch (subState) 
		{
		case 0:
			textPivot.ChangeHiddenPosition(new Vector3(-TEXT_HIDDEN_POS_X, textPivot.showingPosition.y, 0.0f));
			textPivot.SnapToHiddenPosition();
			
			text.text = "TAP NEAR HAZARDS TO SLIDE";
			textPivot.SpringToShowingPosition(0.0f);
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_TEXT);
			++subState;
			break;
		case 1:
			if (textPivot.IsNearEnough())
			{
				handPivot.SnapToShowingPosition();
				handFader.FadeIn();
				clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_HAND);
				++subState;
			}
			break;
		case 2:
			if (handFader.IsIdle())
			{
				handAnimator.SetInteger(animTapHash, ANIM_STATE_TAP);
				++subState;
			}
			break;
		case 3:
			if (trigger)
			{
				handAnimator.SetInteger(animTapHash, ANIM_STATE_IDLE);
				handFader.FadeOut();
				textPivot.ChangeHiddenPosition(new Vector3(TEXT_HIDDEN_POS_X, textPivot.showingPosition.y, 0.0f));
				textPivot.SpringToHiddenPosition(0.0f);
				trigger = false;
				++subState;
			}
			break;
		case 4:
			bool readyForNextStage = true;
			if (!handFader.IsIdle())
			{
				readyForNextStage = false;
			}
			
			if (!textPivot.IsIdle())
			{
				readyForNextStage = false;
			}
			
			if (readyForNextStage)
			{
				++subState;
			}
			break;
		case 5:
			nextStage 		= STAGE.TUTORIAL_STAGE_GOOD_LUCK;
			tutorialStage 	= STAGE.TUTORIAL_STAGE_WAIT_NEXT_STAGE;
			break;
		}
	}
	
	//WELL DONE!
	private void ProcessStage_5() 
	{
		switch (subState) 
		{
		case 0:
			// The right hand was left at its showing position, faded out; it is snapped away
			// because this stage shows no hand.
			handPivot.SnapToHiddenPosition();
			textPivot.ChangeHiddenPosition(new Vector3(-TEXT_HIDDEN_POS_X, textPivot.showingPosition.y, 0.0f));
			textPivot.SnapToHiddenPosition();
			
			text.text = "WELL DONE!";
			textPivot.SpringToShowingPosition(0.0f);
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_TEXT);
			++subState;
			break;
		case 1:
			if (textPivot.IsNearEnough())
			{
				++subState;
			}
			break;
		// With no hand here, trigger only slides the text out.
		case 2:
			if (trigger)
			{
				textPivot.ChangeHiddenPosition(new Vector3(TEXT_HIDDEN_POS_X, textPivot.showingPosition.y, 0.0f));
				textPivot.SpringToHiddenPosition(0.0f);
				trigger = false;
				++subState;
			}
			break;
		case 3:
			if (textPivot.IsIdle())
			{
				++subState;
			}
			break;
		// DEAD is entered directly, so finishing needs no WAIT_NEXT_STAGE step or further trigger.
		case 4:
			nextStage = STAGE.TUTORIAL_STAGE_DEAD;
			tutorialStage = STAGE.TUTORIAL_STAGE_DEAD;
			break;
		}
	}
	
	/// <summary>
	/// Called from outside to signal a step; see trigger for how calls are consumed.
	/// </summary>
	public void AdvanceTutorialState()
	{
		trigger = true;
	}
	
	
}
