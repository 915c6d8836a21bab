/*
 * Bone obstacle that answers a character hit with a crackle sound and a BoneSlam particle, and
 * whose setup ignores the behavior argument.
 */
using UnityEngine;

public class clHazard_001 : clHazard
{
	readonly Vector3 cPARTICLE_OFFSET_POSITION = new Vector3(0.8f, 0.8f, -1);

	//
	// Public Functions
	//

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		// The empty if has no effect, so the braced block below runs on every hit, immune or not.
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
