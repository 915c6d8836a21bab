/*
 * Trip obstacle that always plays the solid trip sound on a hit, adds a NoTrip particle when the
 * character is immune, and mirrors itself on setup.
 */
using UnityEngine;

public class clHazard_014 : clHazard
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

		mPlaySound(clGameDefs.cSOUND_TRIP_SOLID); // terrain_tall_grass_impact_01
	}

	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
	{
		pType = aType;
		pID = aID;
		pBehavior = 0;
		pHUE = aHUE;
		mSetShader();
		mSetMirror();
	}
}
