using System;
using UnityEngine;

/// <summary>
/// Slows background palm animations to a stop when a run starts, then speeds them back up after
/// death, but only at a 30 fps target.
/// </summary>
public class clPalmtree : clMonoBase
{
	private enum enPrgCtrl
	{
		Null,
		Idle
	}
	
	private enum enSpeedCtrl
	{
		Null,
		Up,
		Down
	}
	
	private enPrgCtrl pPrgCtrl;		//Progress control; start null by default.
	private enSpeedCtrl pSpeedCtrl;	//Speed control; start null by default.
	private float pSpeed;				//Animation playback speed. Will be 1.0 for active screen, and decrease to 0.0 when game is lauched (slow) and increase to 1.0 again when death is over (start again).
	public Animator pAnimator;
	
	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
	{
		pType = aType;
		pID = aID;
		// At other frame rates the animation just plays at full speed and is left off the update
		// list.
		if(30 == Application.targetFrameRate)
		{	//Target frame rate is 30; start with animation paused.
			if(clGameData.pGame.pRunning)
			{
				pAnimator.enabled = false;
				pAnimator.speed = 0.0F;
				pSpeedCtrl = enSpeedCtrl.Up;
			}
			else
			{
				pAnimator.enabled = true;
				pAnimator.speed = 1.0F;
				pSpeedCtrl = enSpeedCtrl.Down;
			}
			
			pSpeed = pAnimator.speed;
			pPrgCtrl = enPrgCtrl.Idle;
			pEnabled = true;		//Place on UpdateList.
		}
		else
		{
			pAnimator.enabled = true;
			pAnimator.speed = 1.0F;
			pEnabled = false;
		}
	}
	
	private void mAdjustSpeed()
	{
		switch(pSpeedCtrl)
		{
			case enSpeedCtrl.Up:
				if(clGameData.pGame.pDeathOver)
				{
					pSpeed += pDeltaTime;
					// Speed goes up by deltaTime each frame, so it takes about one second from 0
					// to 1. Past 1, progress control goes to Null and updates stop.
					if(1.0f >= pSpeed)
					{
						pAnimator.enabled = true;
						pAnimator.speed = pSpeed;
					}
					else
						pPrgCtrl = enPrgCtrl.Null;
				}
				break;
			case enSpeedCtrl.Down:
				if(clGameData.pGame.pRunning)
				{
					pSpeed -= pDeltaTime;
					if(0 < pSpeed)
						pAnimator.speed = pSpeed;
					else
					{
						pAnimator.speed = 0.0f;
						pAnimator.enabled = false;
						pSpeedCtrl = enSpeedCtrl.Up;
					}
				}
				break;
			default:
				break;
		}
	}
	
    private void Update()
    {
        if(pEnabled && !clGameData.pPaused)
        {
			pDeltaTime = Time.deltaTime;
			switch(pPrgCtrl)
			{
				case enPrgCtrl.Idle: mAdjustSpeed();
					break;
				default:
					break;
			}
        }
    }
	
}
