/*
 * Stone obstacle that plays a break sound and a StoneSlam particle on a hit. Its behavior and hue
 * come from the definition tables, indexed by its ID and the given arguments.
 */
using UnityEngine;

public class clHazard_004 : clHazard
{
	readonly Vector3 cPARTICLE_OFFSET_POSITION = new Vector3(0.7f, 0.8f, -1);

	//
	// Public Functions
	//

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		// The if is empty, so the block below always runs.
		if(aImmunity) {}
		{
			aPosition += cPARTICLE_OFFSET_POSITION;
			mPlaySound(clGameDefs.cSOUND_IMPACT_STONEBREAK); // stone_impact_01
			mFireParticle("StoneSlam", aPosition, transform.rotation, false, false);
		}
	}

	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
	{
		pType = aType;
		pID = aID;
		// The behavior table is indexed by pID first, so pID must be set before this line.
		pBehavior = clHazardDefs.cBEHAVIOUR_DEF[pID][aBehavior].pID;
		pHUE = clHazardDefs.cSHADER_DEF[aHUE].pID;
		mSetShader();
	}
}
