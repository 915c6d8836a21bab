/*
 * Plays the hunter's victory or running-bite sound through the shared sound manager, one public
 * handler per sound.
 */
using UnityEngine;

public class clAnimEvents : MonoBehaviour {

	public void mHunter_A_VictoryB_Sound()
	{
		clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HUNTER_VICTORY);
	}

	
	public void mHunter_A_RunBite_Sound()
	{
		clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HUNTER_RUN_BITE);
	}
}
