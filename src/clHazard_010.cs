/*
 * Bone obstacle that plays a crackle sound and places its BoneSlam particle at a fixed offset from
 * its own position.
 */
using UnityEngine;

public class clHazard_010 : clHazard
{
	readonly Vector3 cPARTICLE_OFFSET_POSITION = new Vector3(-0.2f, 1.5f, -0.5f);

	//
	// Public Functions
	//

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		if(aImmunity) {}
		{
			// aPosition is overwritten, so the hit point and immunity do not affect where the
			// particle appears.
			aPosition = transform.position + cPARTICLE_OFFSET_POSITION;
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
