using UnityEngine;

/// <summary>
/// Receivers for animation events; method names must match the event names set on the clips.
/// </summary>
public class clAnimEvents : MonoBehaviour {

	public void mHunter_A_VictoryB_Sound()
	{
		clGameRefs.pSoundManager.mPlaySound(34);
	}

	
	public void mHunter_A_RunBite_Sound()
	{
		clGameRefs.pSoundManager.mPlaySound(27);
	}
}
