/*
 * Bone obstacle that answers a character hit with a crackle sound and a BoneSlam particle placed
 * just off the hit point.
 */
using UnityEngine;

public class clHazard_002 : clHazard
{
	readonly Vector3 cPARTICLE_OFFSET_POSITION = new Vector3(0.7f, 0.8f, -1);

	//
	// Public Functions
	//

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		// The if body is empty, so the block under it runs for every hit whether or not aImmunity
		// is set.
		if(aImmunity) {}
		{
			aPosition += cPARTICLE_OFFSET_POSITION;
			mPlaySound(clGameDefs.cSOUND_IMPACT_BONECRACKLE); // block_impact_01
			mFireParticle("BoneSlam", aPosition, transform.rotation, false, false);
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
