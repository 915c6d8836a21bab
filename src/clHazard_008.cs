/*
 * Bone obstacle that plays a crackle sound and a BoneSlam particle on a hit, with behavior fixed
 * at zero.
 */
using UnityEngine;

public class clHazard_008 : clHazard
{
	readonly Vector3 cPARTICLE_OFFSET_POSITION = new Vector3(0.6f, 0.8f, -1);

	//
	// Public Functions
	//

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		// The if body is empty, so the block after it runs on every hit.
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
