/*
 * Plays the wood sound and a "WoodSlam" particle, shifted by a fixed offset, when a character hits
 * less than 1.0 unit above the hazard's origin; higher hits do nothing. mDefaults stores the given
 * values and sets the shader.
 */
using UnityEngine;

public class clHazard_053 : clHazard
{
	// Members
	private const float cLIMIT_POSITION_MAX_Y = 1.0f;
	private readonly Vector3 cPARTICLE_WOOD_OFFSET_POSITION = new Vector3(0.6f, 0.7f, 0.0f);

	// Main
	public clHazard_053()
	{}

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		if (aPosition.y < pTransform.position.y + 1.0f)
		{
			aPosition += cPARTICLE_WOOD_OFFSET_POSITION;

			mPlaySound(clGameDefs.cSOUND_IMPACT_WOOD);
			mFireParticle("WoodSlam", aPosition, pTransform.rotation);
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
	}
}
