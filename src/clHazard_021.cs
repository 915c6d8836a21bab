/*
 * Wooden obstacle that plays a wood slam sound on every hit. It shows the WoodSlam particle only
 * when the shifted hit point is low enough on the obstacle.
 */
using UnityEngine;

public class clHazard_021 : clHazard
{
	private const float cLIMIT_POSITION_MAX_Y =	2;

	readonly Vector3 cPARTICLE_OFFSET_POSITION = new Vector3(1.1f, 0.8f, 0.0f);

	//
	// Public Functions
	//

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		if(aImmunity) {}
		{
			aPosition += cPARTICLE_OFFSET_POSITION;
			mPlaySound(clGameDefs.cSOUND_IMPACT_WOOD); // block_wood_slam_01

			// The particle needs the offset point below the obstacle's y plus 2. With the obstacle
			// at y 0, a hit at 0.8 gives 1.6 and fires, while a hit at 1.5 gives 2.3 and plays
			// only the sound.
			if(aPosition.y < transform.position.y + cLIMIT_POSITION_MAX_Y)
			{
				mFireParticle("WoodSlam", aPosition, transform.rotation, false, false);
			}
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
