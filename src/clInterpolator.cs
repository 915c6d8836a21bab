/*
 * Drives a 0-to-1 value that repeats up and down on a timer, stepped once per frame by process.
 * After an initial waveStartDelay it ramps up over interpolationTime, holds at 1 for waveDelay,
 * ramps down, holds at 0 for waveDelay, and then repeats. process reports DIR_CHANGED at the top
 * and COMPLETED at the bottom. The static helpers reshape a 0..1 input into curves.
 */
using UnityEngine;
public class clInterpolator 
{
	public const int INTERPOLATING = 0;
	public const int DIR_CHANGED = 1;
	public const int COMPLETED = 2;

	public const int STATE_RUNNING = 1;
	public const int STATE_PAUSED = 0;

	private float interpolationTime;
	private float internalInterpolationCurrentValue;
	private float waveDelay;
	private float waveStartDelay;

	private int waveState;
	private float waveElapsedTime;

	public int currentState;
	public float currentIntepolationValue;
	public float waveDirection;

	public clInterpolator ( float interpolationTime_, float waveDelay_, float waveStartDelay_ )
	{
		interpolationTime = interpolationTime_;
		internalInterpolationCurrentValue = 0f;
		waveDirection = 1f;

		waveDelay = waveDelay_;
		waveStartDelay = waveStartDelay_;
		waveState = 0;
		waveElapsedTime = 0f;

		currentState = STATE_RUNNING;
	}

	public int process()
	{
		int result = 0;

		if (currentState == STATE_PAUSED)
			return result;

		float last_dt = Time.deltaTime;

		// When the game is paused with timeScale 0, deltaTime is 0, so a fixed step keeps the wave
		// moving.
		if ( Time.timeScale == 0 )
		{
			last_dt = 0.016f; //60fps
		}

		result = INTERPOLATING;

		// The three phase checks are not exclusive, so a phase change carries into the next phase
		// within the same call; the frame that reaches an end also counts toward the hold.
		if (waveState == 0) //Waiting for wave start delay
		{
			currentIntepolationValue = 0f;
			waveElapsedTime += last_dt;

			if (waveElapsedTime >= waveStartDelay)
			{
				waveElapsedTime = 0f;
				waveState = 1;
			}
		}

		if (waveState == 1) //Interpolating wave
		{
			// Each call moves by dt divided by interpolationTime. For example, 0.5 s with dt 0.016
			// gives 0.032 per frame and reaches 1 on the 32nd call.
			float localTimeUnit = last_dt / interpolationTime * waveDirection;
			internalInterpolationCurrentValue += localTimeUnit;

			if (internalInterpolationCurrentValue >= 1f && waveDirection == 1f)
			{
				waveState = 2;
				internalInterpolationCurrentValue = 1f;
				currentIntepolationValue = internalInterpolationCurrentValue;
				result = DIR_CHANGED;
			}
			else if (internalInterpolationCurrentValue <= 0f && waveDirection == -1f)
			{
				waveState = 2;
				internalInterpolationCurrentValue = 0f;
				currentIntepolationValue = internalInterpolationCurrentValue;
				result = COMPLETED;
			}
			
			currentIntepolationValue = internalInterpolationCurrentValue;
		}

		if (waveState == 2) //Waiting for wave delay
		{
			if (waveDirection > 0f)
			{
				currentIntepolationValue = 1f;
			}
			else
			{
				currentIntepolationValue = 0f;
			}

			

			waveElapsedTime += last_dt;

			// Flipping direction after the hold sends the value back down, and after COMPLETED
			// back up, so the wave never stops on its own; the start delay is not repeated.
			if (waveElapsedTime >= waveDelay)
			{
				waveElapsedTime = 0f;
				waveState = 1;
				waveDirection = -waveDirection;				
			}
		}
		return result;
	}

	public void reset()
	{
		internalInterpolationCurrentValue = 0f;
		currentIntepolationValue = 0f;
		waveDirection = 1f;
		waveState = 0;
		waveElapsedTime = 0f;
	}

	public void pause()
	{
		currentState = STATE_PAUSED;
	}

	public void start()
	{
		currentState = STATE_RUNNING;
	}

	public void updateParameters(float interpolationTime_, float waveDelay_, float waveStartDelay_)
	{
		interpolationTime = interpolationTime_;
		waveDelay = waveDelay_;
		waveStartDelay = waveStartDelay_;
		// reset leaves currentState alone, so a paused interpolator stays paused, and the new
		// timings start again from the start delay.
		reset();
	}

	public void setElapsedTime(long elapsed)
	{
		// Sets the timer of whichever wait phase is active, in whole seconds.
		waveElapsedTime = elapsed;
	}

	public static float LinearToSquareInterpolation(float linearValue)
	{
		// Maps 0 and 1 to 0 and 0.5 to 1, a hump; the inverted form below gives the matching dip.
		float lInterpolationValue = linearValue * 2f - 1f;
		return -(lInterpolationValue * lInterpolationValue) + 1f;
	}

	public static float LinearToSquareInvertedInterpolation(float linearValue)
	{
		float lInterpolationValue = linearValue * 2f - 1f;
		return (lInterpolationValue * lInterpolationValue);
	}

	public static float LinearToCosDoubleCycleInterpolation(float linearValue)
	{
		// Uses a full cosine period, so 0.5 maps near 1 and both ends map near 0.
		float radValue = linearValue * 3.14f * 2f;
		return -Mathf.Cos(radValue) / 2f + 0.5f;
	}

	public static float LinearToCosInterpolation(float linearValue)
	{
		float radValue = linearValue * 3.14f;
		return -Mathf.Cos(radValue) / 2f + 0.5f;
	}

	public static float LinearToCosInvertedInterpolation(float linearValue)
	{
		float radValue = linearValue * 3.14f;
		return Mathf.Cos(radValue) / 2f + 0.5f;
	}
}
