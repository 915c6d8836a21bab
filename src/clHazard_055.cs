/*
 * On impact, hits below 2.8 units above the hazard give the wood sound and "WoodSlam", and all
 * others the plant sound and "LeafSlam". mDefaults ignores aBehavior and stores 0.
 */
using UnityEngine;

public class clHazard_055 : clHazard
{
	// Members
	private const float cLIMIT_POSITION_MAX_Y = 2.8f;
	private readonly Vector3 cPARTICLE_OFFSET_POSITION = new Vector3(0.6f, 0.8f, 0.0f);

	// Main
	public clHazard_055()
	{}

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		// The offset is added before the height test, so a hit 2.0 units up becomes 2.8 and takes
		// the leaf branch.
		aPosition += cPARTICLE_OFFSET_POSITION;

		if (aPosition.y < pTransform.position.y + cLIMIT_POSITION_MAX_Y)
		{
			mPlaySound(clGameDefs.cSOUND_IMPACT_WOOD);
			mFireParticle("WoodSlam", aPosition, pTransform.rotation);
		}
		else
		{
			mPlaySound(clGameDefs.cSOUND_IMPACT_PLANTS);
			mFireParticle("LeafSlam", aPosition, pTransform.rotation);
		}
	}

	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
	{
		// Set the defaults values
		pType = aType;
		pID = aID;
		pBehavior = 0;
		pHUE = aHUE;

		mSetShader();
	}
}
