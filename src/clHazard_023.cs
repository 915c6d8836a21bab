/*
 * Leafy wooden obstacle that plays a wood slam sound and a leaf-and-wood particle bundle near the
 * hit point.
 */
using UnityEngine;

public class clHazard_023 : clHazard
{
	readonly Vector3 cPARTICLE_OFFSET_POSITION = new Vector3(0.6f, 0.8f, -0);

	//
	// Public Functions
	//

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		if(aImmunity) {}
		{
			// The z offset is zero, so the bundle stays in the hit point's depth and only shifts
			// in x and y.
			aPosition += cPARTICLE_OFFSET_POSITION;
			mPlaySound(clGameDefs.cSOUND_IMPACT_WOOD); // block_wood_slam_01 (note: particle only has 1var – no 2x2)
			mFireParticle("LeafWoodSlamBundle", aPosition, transform.rotation, false, false);
		}
	}

	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
	{
		pType = aType;
		pID = aID;
		pBehavior = 0;
		pHUE = aHUE;
		mSetShader();
	}
}
