/*
 * Reacts to a character hitting the hazard, and plays an occasional bird call while the hazard is
 * in view. mCharacterImpact compares the hit height with the hazard's origin: lower hits play the
 * wood sound and "WoodSlam", higher ones the plant sound and "BirdFeather", each shifted by its
 * offset. mDefaults sets the shader and then builds the sound state. Update reads that state and,
 * once per second while the hazard is right of the camera's left edge, plays the nest sound half
 * the time.
 */
using UnityEngine;

public class clHazard_046 : clHazard
{
	// Members
	private const float cLIMIT_POSITION_MAX_Y = 3.8f;
	private float cSOUND_FREQUENCY = 1.0f;
	private float cSOUND_FORWARD_DISTANCE;
	private float cSOUND_BACKWARD_DISTANCE;
	private readonly Vector3 cPARTICLE_WOOD_OFFSET_POSITION = new Vector3(0.6f, 0.7f, 0.0f);
	private readonly Vector3 cPARTICLE_BIRD_OFFSET_POSITION = new Vector3(0.6f, 0.7f, -1.0f);
	private clSoundManager.stVolume2D pVolume2D;
	private stSound pSound;
	public struct stSound
	{
		public bool pEnabled;
		public int pID;
		public float pTime;
	}

	// Main
	public clHazard_046()
	{}

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		// Example: with the hazard at y = 0, a hit at y = 3.0 takes the wood branch, while hits at
		// 3.8 or 4.0 take the feather branch.
		if (aPosition.y < pTransform.position.y + cLIMIT_POSITION_MAX_Y)
		{
			aPosition += cPARTICLE_WOOD_OFFSET_POSITION;

			mPlaySound(clGameDefs.cSOUND_IMPACT_WOOD);
			mFireParticle("WoodSlam", aPosition, pTransform.rotation);
		}
		else
		{
			aPosition += cPARTICLE_BIRD_OFFSET_POSITION;

			mPlaySound(clGameDefs.cSOUND_IMPACT_PLANTS);
			mFireParticle("BirdFeather", aPosition, pTransform.rotation);
		}
	}

	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
	{
		// Set the defaults values
		pType = aType;
		pID = aID;
		pBehavior = aBehavior;
		pHUE = aHUE;

		mSetShader();
		mSetSound();
	}

	// Private
	private void mSetSound()
	{
		// Delegates
		pVolume2D = new clSoundManager.stVolume2D(true, cSOUND_BACKWARD_DISTANCE, cSOUND_FORWARD_DISTANCE, pTransform);

		// Type
		pSound.pID = ((Random.Range(0, 100) < 50) ? 81 : 82);
		pSound.pTime = 0.0f;
		pSound.pEnabled = true;
	}

	private void Update()
	{
		pSound.pTime += Time.deltaTime;
		if (pSound.pTime > cSOUND_FREQUENCY)
		{
			if (pTransform.position.x > (clGameRefs.pCamera.pTransform.position.x - clGameRefs.pCamera.pScript.pViewSize.pCurrent.pWidth / 2.0f))
			{
				int srand = Random.Range(0, 100);
				if (srand < 50)
				{
					clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_NEST_BIRD_2, false, pVolume2D, ref pSound.pID);
				}
			}

			pSound.pTime = 0.0f;
		}
	}
}
