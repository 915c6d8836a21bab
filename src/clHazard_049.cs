/*
 * Every character impact plays the wood sound and fires "WoodSlam" at the hit point plus a fixed
 * offset, at any height. mDefaults stores the given values and sets the shader.
 */
using UnityEngine;

public class clHazard_049 : clHazard
{
	// Members
	private readonly Vector3 cPARTICLE_WOOD_OFFSET_POSITION = new Vector3(0.6f, 0.7f, 0.0f);

	// Main
	public clHazard_049()
	{}

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		aPosition += cPARTICLE_WOOD_OFFSET_POSITION;

		mPlaySound(clGameDefs.cSOUND_IMPACT_WOOD);
		mFireParticle("WoodSlam", aPosition, pTransform.rotation);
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
