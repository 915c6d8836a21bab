/*
 * Goo trip obstacle. A hit always plays the goo sound and a GooSplash at a fixed spot on the
 * obstacle, and an immune character also gets a NoTrip particle. Setup mirrors it.
 */
using UnityEngine;

public class clHazard_017 : clHazard
{
	readonly Vector3 cPARTICLE_OFFSET_POSITION = new Vector3(0.0f, 0.2f, -1);

	//
	// Public Functions
	//

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		if(aImmunity)
		{
			mFireParticle("NoTrip", pTransform.position);
		}

		// The splash ignores the hit point and uses the obstacle position plus the offset.
		aPosition = transform.position + cPARTICLE_OFFSET_POSITION;
		mPlaySound(clGameDefs.cSOUND_TRIP_GOO); // misc_splash_goo_01
		mFireParticle("GooSplash", aPosition, transform.rotation);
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
