/*
 * Shows the player's best running distance with an "M" suffix, for example 1250 as "1250M",
 * refreshed whenever mDefaults runs.
 */
using UnityEngine;

public class clItem_C : clItem {

	public TextMesh pMeters;
	// --

	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE) {
		mSetDistance ();
	}

	// --

	public void mSetDistance() {
		int setMeters = clGameRefs.pPlayer.mGetRunningDistanceBest ();
		pMeters.text = setMeters + "M";
	}
}
