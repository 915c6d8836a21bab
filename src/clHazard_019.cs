/*
 * Silent obstacle that only fires a NoTrip particle at its own position when the hitting character
 * is immune.
 */
using UnityEngine;

public class clHazard_019 : clHazard
{
	//
	// Public Functions
	//

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		if(aImmunity)
		{
			mFireParticle("NoTrip", pTransform.position);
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
