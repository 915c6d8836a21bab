/*
 * Water puddle that plays a splash sound and particle where the character hits it. Start adds a
 * shine particle at the puddle's own position. Behavior is fixed at zero.
 */
using UnityEngine;

public class clHazard_016 : clHazard
{
	readonly Vector3 cPARTICLE_OFFSET_POSITION = new Vector3(0.6f, 0.0f, 0);
	/// <summary>
	/// A zero offset places the shine particle at the puddle's origin.
	/// </summary>
	readonly Vector3 cPARTICLE_OFFSET_SHINE = new Vector3(0, 0, 0f);

	//
	// Public Functions
	//

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		if(aImmunity) {}

		aPosition += cPARTICLE_OFFSET_POSITION;
		mPlaySound(clGameDefs.cSOUND_TRIP_WATERSPLASH); // misc_splash_puddle_01
		mFireParticle("WaterSplash", aPosition);
	}

	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
	{
		pType = aType;
		pID = aID;
		pBehavior = 0;
		pHUE = aHUE;
		mSetShader();
	}

	void Start()
	{
		// Fired once in Start, so the shine appears when the object first runs, not at each
		// mDefaults.
		mFireParticle("WaterPuddleLarge", cPARTICLE_OFFSET_SHINE, Quaternion.identity, true, true);
	}
}
