/*
 * Runs a tutorial as a per-frame state machine: Update dispatches on tutorialStage, and each stage
 * method walks a subState counter through showing a caption, fading in an animated hand and an
 * optional coloured zone, waiting for AdvanceTutorialState, and then animating everything out. The
 * stages go track change, jump, double jump, slide (tap or swipe) and well done, with the waiting
 * stage between each pair. Steps advance by polling the Process results of the text, hand and
 * zone.
 */
using UnityEngine;

public class clTutorialDisplay : MonoBehaviour 
{
	/// <summary>
	/// The order follows the play sequence. The exception is WAIT_NEXT_STAGE, which sits between
	/// stages; nextStage records which stage it leads to.
	/// </summary>
	public enum STAGE
	{
		TUTORIAL_STAGE_WAIT_NEXT_STAGE = 0,
		TUTORIAL_STAGE_CHANGE_TRACK,
		TUTORIAL_STAGE_JUMP,
		TUTORIAL_STAGE_DOUBLE_JUMP,
		TUTORIAL_STAGE_SLIDE,
		TUTORIAL_STAGE_GOOD_LUCK,
		TUTORIAL_STAGE_DEAD
	}
	
	/// <summary>
	/// Normalised hand positions near the bottom edge: beside the left strip for the track stage,
	/// and over the right strip for the other tap stages.
	/// </summary>
	private const float HAND_POS_Y = 0.01f;
	private const float HAND_POS_X_LEFT = 0.16f;
	private const float HAND_POS_X_RIGHT = 0.91f;

	public clTutorialText text;
	public clTutorialHand hand;
	public clTutorialRect zoneRect;

	/// <summary>
	/// Read every frame while the slide stage runs, to choose the swipe or tap variant;
	/// SetSwipeTutorialMode sets it.
	/// </summary>
	public bool swipeModeTutorial = false;
	
	/// <summary>
	/// tutorialStage picks the stage method and subState is that method's step. trigger latches an
	/// AdvanceTutorialState call until some step consumes it. nextStage is where the waiting state
	/// goes next.
	/// </summary>
	STAGE tutorialStage = STAGE.TUTORIAL_STAGE_WAIT_NEXT_STAGE;
	int subState = 0;
	bool trigger = false;
	STAGE nextStage = STAGE.TUTORIAL_STAGE_CHANGE_TRACK;
	
	/// <summary>
	/// Set once DEAD is reached; after that, Update does nothing until Awake runs again.
	/// </summary>
	bool stopProcessing = false;
	
	/// <summary>
	/// When false, the coloured zone is neither set up nor faded, and the exit step does not wait
	/// on it.
	/// </summary>
	public bool useGradients;

	void Awake()
	{
		tutorialStage = STAGE.TUTORIAL_STAGE_WAIT_NEXT_STAGE;
		nextStage = STAGE.TUTORIAL_STAGE_CHANGE_TRACK;
		subState = 0;
		trigger = false;
		stopProcessing = false;
	}

	void Update()
	{
		if(stopProcessing) return;
		
		switch(tutorialStage)
		{
		// Each stage starts only on a fresh trigger. subState resets so the stage begins at step
		// 0, and trigger is cleared so the same call does not also dismiss it.
		case STAGE.TUTORIAL_STAGE_WAIT_NEXT_STAGE:
			if(trigger)
			{
				subState = 0;
				trigger = false;
				tutorialStage = nextStage;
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
			if(swipeModeTutorial)
				ProcessStage_4_SwipeMode();
			else
				ProcessStage_4_ButtonMode();
			break;
		case STAGE.TUTORIAL_STAGE_GOOD_LUCK:
			ProcessStage_5();
			break;
		case STAGE.TUTORIAL_STAGE_DEAD:
			stopProcessing = true;
			break;
		}
	}
	/// <summary>
	/// Steps: 0 shows the text and parks the hand; 1 waits for the text, then fades in the hand and
	/// zone; 2 waits for the fade, then loops the tap animation; 3 waits for the trigger and starts
	/// every exit; 4 waits for the exits; 5 hands over. The later tap stages use the same steps.
	/// </summary>
	void ProcessStage_1()
	{
		switch(subState)
		{
		case 0: //Show Text & set hand 
			hand.HandSetStaticNormal();
			// x = -0.5 keeps the hand outside the 0 to 1 range while the text springs in.
			hand.HandSetPosition(new Vector2(-0.5f, HAND_POS_Y));
			hand.HandSetAnchor(clTexturePackerRender2D.ANCHOR.BottomLeft);
			text.SetText("TAP TO CHANGE TRACK");
			text.SpringIn();
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_TEXT);
			subState++;
			break;
		case 1:
			if(text.Process())
			{
				hand.HandSetPosition(new Vector2(HAND_POS_X_LEFT, HAND_POS_Y));
				hand.HandFadeIn();
				clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_HAND);
				if(useGradients)
				{
					// Alpha starts at 0 and FadeIn raises it to the 0.3 limit. The rect is the
					// left 15 percent of the screen width and the bottom 70 percent of its height.
					zoneRect.SetColor(new Color(0f, 0f, 1f, 0f), 0.3f);
					zoneRect.SetNormalizedRect(0f, 0f, 0.15f, 0.7f);
					zoneRect.SetZOrder(5);
					zoneRect.FadeIn();
				}
				subState++;
			}
			break;
		case 2:
			if(hand.Process())
			{
				hand.HandSetTapAnimationLoop();
				subState++;
			}
			break;
		// A trigger that arrived during steps 0 to 2 is still latched, so it is consumed here on
		// the first frame.
		case 3: //Wait for trigger //FadeOut
			hand.Process();
			zoneRect.Process();
			if(trigger)
			{
				hand.HandFadeOut();
				hand.HandSetStaticNormal();
				if(useGradients)
					zoneRect.FadeOut();
				text.SpringOut();
				trigger = false;
				subState++;
			}
			break;
		// Control passes on only after all exits finish, so the next stage never starts over a
		// text or hand that is still moving out.
		case 4:
			// True only when hand, text and, if used, zone have all finished.
			bool transitionsDone = true;
			if(!hand.Process())
				transitionsDone = false;
			if(!text.Process())
				transitionsDone = false;
			if(useGradients && !zoneRect.Process())
				transitionsDone = false;
			if(transitionsDone)
				subState++;
			break;
		// Runs once: it queues the jump stage and returns to the waiting state, which needs
		// another trigger to start it.
		case 5:
			nextStage = STAGE.TUTORIAL_STAGE_JUMP;
			tutorialStage = STAGE.TUTORIAL_STAGE_WAIT_NEXT_STAGE;
			break;
		}
	}
	void ProcessStage_2()
	{
		switch(subState)
		{
		case 0: //Show Text & set hand 
			hand.HandSetStaticNormal();
			hand.HandSetPosition(new Vector2(-0.5f, HAND_POS_Y));
			hand.HandSetAnchor(clTexturePackerRender2D.ANCHOR.BottomRight);
			text.SetText("TAP TO JUMP");
			text.SpringIn();
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_TEXT);
			subState++;
			break;
		case 1:
			if(text.Process())
			{
				hand.HandSetPosition(new Vector2(HAND_POS_X_RIGHT, HAND_POS_Y));
				hand.HandFadeIn();
				clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_HAND);
				if(useGradients)
				{
					zoneRect.SetColor(new Color(1f, 0f, 0f, 0f), 0.3f);
					// Red zone starting at x 0.85, covering the rightmost 15 percent.
					zoneRect.SetNormalizedRect(0.85f, 0f, 0.15f, 0.7f);
					zoneRect.SetZOrder(5);
					zoneRect.FadeIn();
				}
				subState++;
			}
			break;
		case 2:
			if(hand.Process())
			{
				hand.HandSetTapAnimationLoop();
				subState++;
			}
			break;
		case 3: //Wait for trigger //FadeOut
			hand.Process();
			zoneRect.Process();
			if(trigger)
			{
				hand.HandFadeOut();
				hand.HandSetStaticNormal();
				if(useGradients)
					zoneRect.FadeOut();
				text.SpringOut();
				trigger = false;
				subState++;
			}
			break;
		case 4:
			bool transitionsDone = true;
			if(!hand.Process())
				transitionsDone = false;
			if(!text.Process())
				transitionsDone = false;
			if(useGradients && !zoneRect.Process())
				transitionsDone = false;
			if(transitionsDone)
				subState++;
			break;
		case 5:
			nextStage = STAGE.TUTORIAL_STAGE_DOUBLE_JUMP;
			tutorialStage = STAGE.TUTORIAL_STAGE_WAIT_NEXT_STAGE;
			break;
		}
	}
	void ProcessStage_3()
	{
		switch(subState)
		{
		// Unlike the first two stages, no anchor is set here.
		case 0: //Show Text & set hand 
			hand.HandSetStaticNormal();
			hand.HandSetPosition(new Vector2(-0.5f, HAND_POS_Y));
			text.SetText("TAP 2X TO DOUBLE JUMP");
			text.SpringIn();
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_TEXT);
			subState++;
			break;
		case 1:
			if(text.Process())
			{
				hand.HandSetPosition(new Vector2(HAND_POS_X_RIGHT, HAND_POS_Y));
				hand.HandFadeIn();
				clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_HAND);
				if(useGradients)
				{
					zoneRect.SetColor(new Color(1f, 0f, 0f, 0f), 0.3f);
					zoneRect.SetNormalizedRect(0.85f, 0f, 0.15f, 0.7f);
					zoneRect.SetZOrder(5);
					zoneRect.FadeIn();
				}
				subState++;
			}
			break;
		case 2:
			if(hand.Process())
			{
				hand.HandSetDoubleTapAnimationLoop();
				subState++;
			}
			break;
		case 3: //Wait for trigger //FadeOut
			hand.Process();
			zoneRect.Process();
			if(trigger)
			{
				hand.HandFadeOut();
				text.SpringOut();
				if(useGradients)
					zoneRect.FadeOut();
				trigger = false;
				subState++;
			}
			break;
		case 4:
			bool transitionsDone = true;
			if(!hand.Process())
				transitionsDone = false;
			if(!text.Process())
				transitionsDone = false;
			if(useGradients && !zoneRect.Process())
				transitionsDone = false;
			if(transitionsDone)
				subState++;
			break;
		case 5:
			nextStage = STAGE.TUTORIAL_STAGE_SLIDE;
			tutorialStage = STAGE.TUTORIAL_STAGE_WAIT_NEXT_STAGE;
			break;
		}
	}
	void ProcessStage_4_ButtonMode()
	{
		switch(subState)
		{
		case 0: //Show Text & set hand 
			hand.HandSetStaticNormal();
			hand.HandSetPosition(new Vector2(-0.5f, HAND_POS_Y));
			text.SetText("TAP TO SLIDE");
			text.SpringIn();
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_TEXT);
			subState++;
			break;
		case 1:
			if(text.Process())
			{
				hand.HandSetPosition(new Vector2(HAND_POS_X_RIGHT, HAND_POS_Y));
				hand.HandFadeIn();
				clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_HAND);
				if(useGradients)
				{
					zoneRect.SetColor(new Color(0f, 1f, 0f, 0f), 0.3f);
					// Green zone from x 0.7 to 0.85, just left of the jump strip.
					zoneRect.SetNormalizedRect(0.7f, 0f, 0.15f, 0.7f);
					zoneRect.SetZOrder(5);
					zoneRect.FadeIn();
				}
				subState++;
			}
			break;
		case 2:
			if(hand.Process())
			{
				hand.HandSetTapAnimationLoop();
				subState++;
			}
			break;
		case 3: //Wait for trigger //FadeOut
			hand.Process();
			zoneRect.Process();
			if(trigger)
			{
				hand.HandFadeOut();
				hand.HandSetStaticNormal();
				if(useGradients)
					zoneRect.FadeOut();
				text.SpringOut();
				trigger = false;
				subState++;
			}
			break;
		case 4:
			bool transitionsDone = true;
			if(!hand.Process())
				transitionsDone = false;
			if(!text.Process())
				transitionsDone = false;
			if(useGradients && !zoneRect.Process())
				transitionsDone = false;
			if(transitionsDone)
				subState++;
			break;
		case 5:
			nextStage = STAGE.TUTORIAL_STAGE_GOOD_LUCK;
			tutorialStage = STAGE.TUTORIAL_STAGE_WAIT_NEXT_STAGE;
			break;
		}
	}

	/// <summary>
	/// No zone in this variant. Steps 2 to 4 loop: fade the hand in at (0.925, 0.45), spring it
	/// down to y 0.25 while a single tap plays, fade it out, then start over. A trigger in any of
	/// these steps jumps to step 10, which waits for the exits.
	/// </summary>
	void ProcessStage_4_SwipeMode()
	{
		switch(subState)
		{
		case 0: //Show Text & set hand 
			hand.HandSetStaticNormal();
			hand.HandSetPosition(new Vector2(-0.5f, 0.5f));
			text.SetText("SWIPE DOWN TO SLIDE");
			text.SpringIn();
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_TEXT);
			subState++;
			break;
		case 1:
			if(text.Process())
			{
				hand.HandSetPosition(new Vector2(0.925f, 0.45f));
				hand.HandFadeIn();
				clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_HAND);
				subState++;
			}
			break;
		case 2:
			if(hand.Process())
			{
				hand.HandSetSingleTap();
				hand.HandSpringFromTo(new Vector2(0.925f, 0.45f), new Vector2(0.925f, 0.25f));
				subState++;
			}
			// Checked after the step advance, so a trigger in the same frame overrides it and
			// leads to step 10.
			if(trigger)
			{
				hand.HandFadeOut();
				text.SpringOut();
				trigger = false;
				subState = 10;
			}
			break;
		case 3:
			if(hand.Process())
			{
				hand.HandFadeOut();
				subState++;
			}
			if(trigger)
			{
				hand.HandFadeOut();
				text.SpringOut();
				trigger = false;
				subState = 10;
			}
			break;
		case 4:
			if(hand.Process())
			{
				hand.HandSetPosition(new Vector2(0.925f, 0.45f));
				hand.HandFadeIn();
				subState = 2;
			}
			if(trigger)
			{
				hand.HandFadeOut();
				text.SpringOut();
				trigger = false;
				subState = 10;
			}
			break;
		case 10:
			bool transitionsDone = true;
			if(!hand.Process())
				transitionsDone = false;
			if(!text.Process())
				transitionsDone = false;
			if(transitionsDone)
				subState++;
			break;
		case 11:
			nextStage = STAGE.TUTORIAL_STAGE_GOOD_LUCK;
			tutorialStage = STAGE.TUTORIAL_STAGE_WAIT_NEXT_STAGE;
			break;
		}
	}
	/// <summary>
	/// No hand or zone here: show the text, wait for it to settle, wait for a trigger, then spring
	/// it out.
	/// </summary>
	void ProcessStage_5()
	{
		switch(subState)
		{
		case 0: //Show Text & set hand 
			hand.HandSetStaticNormal();
			hand.HandSetPosition(new Vector2(-0.5f, HAND_POS_Y));
			text.SetText("WELL DONE!");
			text.SpringIn();
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_TEXT);
			subState++;
			break;
		case 1:
			if(text.Process())
			{
				subState++;
			}
			break;
		case 2:
			if(trigger)
			{
				text.SpringOut();
				trigger = false;
				subState++;
			}
			break;
		case 3:
			if(text.Process())
			{
				subState++;
			}
			break;
		// Sets both fields to DEAD, skipping the waiting state; Update sets stopProcessing on the
		// next frame.
		case 4:
			nextStage = STAGE.TUTORIAL_STAGE_DEAD;
			tutorialStage = STAGE.TUTORIAL_STAGE_DEAD;
			break;
		}
	}

	/// <summary>
	/// One call either starts the queued stage from the waiting state or dismisses a stage waiting
	/// for its trigger. Repeated calls before it is consumed count as one.
	/// </summary>
	public void AdvanceTutorialState()
	{
		trigger = true;
	}
	
	public void SetSwipeTutorialMode(bool val)
	{
		swipeModeTutorial = val;
	}

}
