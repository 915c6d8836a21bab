/*
 * Holds the settings file name and the value types clSoundManager keeps its music and sound
 * settings in; stCapabilities starts both channels with the same enable flag and volume.
 */
using UnityEngine;

public class clSoundManagerDefs
{
	#region CONST_DATA
	public static string cSOUND_DATA_FILENAME = "sound.dat";
	#endregion
	#region CUSTOM_DATA_TYPES
	public struct stDataInfo {
		public bool		pCanPlay;
		public float	pVolume;
		public stDataInfo(bool aCanPlay, float aVolume) {
			pCanPlay = aCanPlay;
			pVolume = aVolume;
		}
	}
	public struct stCapabilities {
		public stDataInfo	pMusic;
		public stDataInfo	pSound;
		public stCapabilities(bool aCanPlay, float aVolume) {
			pMusic = new stDataInfo(aCanPlay, aVolume);
			pSound = new stDataInfo(aCanPlay, aVolume);
		}
	}
	#endregion
}
