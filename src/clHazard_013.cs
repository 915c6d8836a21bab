/*
 * Stone obstacle that plays a break sound and a StoneSlam particle at a fixed offset from its own
 * position.
 */
using UnityEngine;

public class clHazard_013 : clHazard
{
	readonly Vector3 cPARTICLE_OFFSET_POSITION = new Vector3(-0.4f, 1.2f, -0.5f);

	//
	// Public Functions
	//

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		if(aImmunity) {}
		{
			// aPosition is replaced, so the particle position does not depend on where the
			// character struck.
			aPosition = transform.position + cPARTICLE_OFFSET_POSITION;
			mPlaySound(clGameDefs.cSOUND_IMPACT_STONEBREAK); // stone_impact_01
			mFireParticle("StoneSlam", aPosition, transform.rotation, false, false);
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
