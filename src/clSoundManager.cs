/*
 * Plays music on the first AudioSource of its GameObject and short sounds on a pool made of the
 * remaining ones, using clips loaded from the Resources folders "Musics" and "Sounds". mLoadAudio
 * must be called repeatedly until it returns true before any clip can be found, and its last step
 * loads or creates the settings file holding the music and sound enable flags. Each sound started
 * gets a rising ID that the caller can keep to stop or query that one instance, while other calls
 * find sounds by clip name. Optional distance-based volume is recomputed from the camera view by a
 * coroutine while the sound plays.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

public class clSoundManager : MonoBehaviour
{
	#region CONST_DATA
	/// <summary>
	/// Number of calls mLoadAudio needs before it reports completion: music, then sounds, then
	/// settings.
	/// </summary>
	public const int cLOAD_AUDIO_STEP_COUNT = 3;
	#endregion
	#region SOUND_IDS
	/// <summary>
	/// Voice lines of the runner selection screen, one per store character (= runner of clRunnerDefs):
	/// the cSOUND_CHAR_SELECT_ line of that character; runners the sound list has no line for stay silent.
	/// </summary>
	public class SFX_IDS {
		public const int SFX_RUNNER_INSTALLATION_WORLD_EXPLORER = clGameDefs.cSOUND_CHAR_SELECT_AGENT;	// A, the default runner
		public const int SFX_RUNNER_FUSION_AXE_INFORMANT = clGameDefs.cSOUND_CHAR_SELECT_ASTRO;	// B, jetpack
		public const int SFX_RUNNER_NANOSUIT_INFILTRATOR = clGameDefs.cSOUND_CHAR_SELECT_BEAST_GIRL;	// C, hunter immunity
		public const int SFX_RUNNER_HOVERBOARD_SCOUT = clGameDefs.cSOUND_NULL;	// D, hover board
		public const int SFX_RUNNER_MATRIX_COERENT_ANOMALY = clGameDefs.cSOUND_NULL;	// E, projectile immunity
		public const int SFX_RUNNER_AZHANTI_GUARD_BLADE_HOLDER = clGameDefs.cSOUND_CHAR_SELECT_FIREMAN;	// F, fire immunity
		public const int SFX_RUNNER_ARC_REINFORCED_TITAN_SLICER = clGameDefs.cSOUND_CHAR_SELECT_LIANA;	// G, plant immunity
		public const int SFX_RUNNER_CYBORG_ASSASSIN_ORGANIC_STEALTH_UNIT = clGameDefs.cSOUND_CHAR_SELECT_DISCO_JAY;	// H, Disco Jay
		public const int SFX_RUNNER_MECH_ASSASSIN_QUANTUM_STEALTH_UNIT = clGameDefs.cSOUND_CHAR_SELECT_SUPERHERO;	// I, glider
		public const int SFX_RUNNER_C5_AGENT_TRANSVERSE_MATERIALIZATION_PROTOTYPE = clGameDefs.cSOUND_CHAR_SELECT_ROBOT;	// J, Robot Luke
		public const int SFX_RUNNER_BUG_HUNTER_MARK_ONE_THREAT_ELIMINATOR = clGameDefs.cSOUND_NULL;	// K
		public const int SFX_RUNNER_POST_DEATH_WARRIOR_ARCHETYPE_PROTOTYPE_NINJA_IMMOLATOR = clGameDefs.cSOUND_CHAR_SELECT_SAMURAI;	// L, the samurai
		public const int SFX_RUNNER_DOOM_PATROL_AGENT_MASTER_THRESHOLD_TECHNICIAN = clGameDefs.cSOUND_CHAR_SELECT_ALIEN;	// M
	}
	#endregion
	#region CUSTOM_DATA_TYPES
	/// <summary>
	/// Distance-based volume settings for one sound; a default instance has pEnabled false, which
	/// turns the feature off. pDistFront and pDistBack feed mGetSoundVolumeByDistance for positions
	/// ahead of and behind the camera view.
	/// </summary>
	public struct stVolume2D {
		public bool			pEnabled;
		public float		pDistBack;
		public float		pDistFront;
		public Transform	pTransform;
		public stVolume2D(bool aEnabled, float aDistBack, float aDistFront, Transform aTransform) {
			pEnabled	= aEnabled;
			pDistBack	= aDistBack;
			pDistFront	= aDistFront;
			pTransform	= aTransform;
		}
	}
	public struct stAudioSource {
		/// <summary>
		/// ID handed out by mPlaySound for the sound in this slot; -1 after Awake or a stop, 0
		/// after mReset.
		/// </summary>
		public int			pID;
		/// <summary>
		/// Set only when this class pauses the source, so an unpause resumes just those sources.
		/// </summary>
		public bool			pPaused;
		public stVolume2D	pVolume2D;
		public AudioSource	pSource;
	}
	#endregion
	#region DATA
	/// <summary>
	/// Set by mPause; while true, mPlayMusic does nothing and mPlaySound prepares a source without
	/// starting it.
	/// </summary>
	private bool						pPause;
	/// <summary>
	/// Counter behind the sound IDs; each successful mPlaySound increments it first, so the first
	/// ID is 1.
	/// </summary>
	private int							pSoundID;
	private string						pFilePath;
	private clSoundManagerDefs.stCapabilities	pCapabilities;
	private stAudioSource[]				pAudio;
	private	UnityEngine.Object[]		pMusicList;
	private	UnityEngine.Object[]		pSoundList;
	/// <summary>
	/// Index of the next mLoadAudio step, from 0 up to 3.
	/// </summary>
	private int							pLoadStep;
	#endregion
	#region METHODS_2D
	/// <summary>
	/// Every aFrequency seconds, lowers the volume by aAmount until it reaches 0, then stops the
	/// source and clears its clip; for example, from volume 1 with aAmount 0.25, four ticks silence
	/// it. A slot whose clip was cleared in the meantime ends the chain.
	/// </summary>
	private IEnumerator mFader(int aIdx, float aFrequency,  float aAmount) {
		yield return new WaitForSeconds(aFrequency);
		if (pAudio[aIdx].pSource.clip != null) {
			pAudio[aIdx].pSource.volume -= aAmount;
			if (pAudio[aIdx].pSource.volume > 0) {
				StartCoroutine(mFader(aIdx, aFrequency, aAmount));
			} else {
				pAudio[aIdx].pSource.Stop();
				pAudio[aIdx].pSource.clip = null;
			}
		}
	}
	/// <summary>
	/// Re-evaluates distance volume every aFrequency seconds. The ID check ends the chain as soon
	/// as the slot is stopped (ID -1) or reused for another sound. The chain also ends when the
	/// sound stops playing, distance volume is off or the transform is gone.
	/// </summary>
	private IEnumerator mVolume2D(int aIdx, int aSoundID, float aFrequency) {
		yield return new WaitForSeconds(aFrequency);
		if (pAudio[aIdx].pID == aSoundID) {
			if (pAudio[aIdx].pSource.clip != null) {
				if (pAudio[aIdx].pSource.isPlaying) {
					stVolume2D	vVolume2D = pAudio[aIdx].pVolume2D;
					if (vVolume2D.pEnabled && vVolume2D.pTransform != null) {
						float vVolume = mGetSoundVolumeByDistance(vVolume2D.pTransform.position.x, vVolume2D.pDistBack, vVolume2D.pDistFront);
						pAudio[aIdx].pSource.volume = vVolume;
						StartCoroutine(mVolume2D(aIdx, aSoundID, aFrequency));
					}
				}
			}
		}
	}
	#endregion
	#region METHODS
	/// <summary>
	/// Ordinal name match; returns the first index or -1, which the play methods treat as out of
	/// range and ignore.
	/// </summary>
	int mGetMusicIndexByName(string aName) {
		for (int vIdx = 0, vSize = pMusicList.Length; vIdx < vSize; vIdx++) {
			if (string.CompareOrdinal(pMusicList[vIdx].name, aName) == 0) {
				return vIdx;
			}
		}
		return -1;
	}
	int mGetSoundIndexByName(string aName) {
		for (int vIdx = 0, vSize = pSoundList.Length; vIdx < vSize; vIdx++) {
			if (string.CompareOrdinal(pSoundList[vIdx].name, aName) == 0) {
				return vIdx;
			}
		}
		return -1;
	}
	/// <summary>
	/// Loads the saved flags when the settings file exists; otherwise writes the current defaults
	/// so the file exists afterwards.
	/// </summary>
	private void mInitiate() {
		if (File.Exists(pFilePath)) {
			mLoadData();
		} else {
			mSaveData();
		}
	}
	/// <summary>
	/// Stops slot 0 (music) and every sound slot that holds a clip, clearing clip, ID and pause
	/// flag; empty slots are left as they are.
	/// </summary>
	public void mReset() {
		// Music
		if (pAudio[0].pSource != null) {
			if (pAudio[0].pSource.clip != null) {
				pAudio[0].pSource.Stop();
				pAudio[0].pID = 0;
				pAudio[0].pPaused = false;
				pAudio[0].pSource.clip = null;
			}
		}
		// Sound
		for (int vIdx = 1, vSize = pAudio.Length; vIdx < vSize; vIdx++) {
			if (pAudio[vIdx].pSource != null) {
				if (pAudio[vIdx].pSource.clip != null) {
					pAudio[vIdx].pSource.Stop();
					pAudio[vIdx].pID = 0;
					pAudio[vIdx].pPaused = false;
					pAudio[vIdx].pSource.clip = null;
				}
			}
		}
	}
	// Music
	public void mPlayMusic(int aIdx, bool aLoop, int aTimeSamples = 0) {
		// Plays music clip aIdx on slot 0 from sample position aTimeSamples at the stored music
		// volume, replacing any current clip. It does nothing while paused, when music is
		// disabled, or when aIdx is outside the loaded list.
		if (pPause) {
			return;			
		}
		if (pCapabilities.pMusic.pCanPlay) {
			if (aIdx > -1 && aIdx < pMusicList.Length) {
				if (pAudio[0].pSource.clip != null) {
					if (pAudio[0].pSource.isPlaying) {
						pAudio[0].pSource.Stop();
						pAudio[0].pSource.clip = null;
					}
				}
				pAudio[0].pPaused = false;
				pAudio[0].pSource.clip = (AudioClip)pMusicList[aIdx];
				pAudio[0].pSource.loop = aLoop;
				pAudio[0].pSource.volume = pCapabilities.pMusic.pVolume;
				pAudio[0].pSource.timeSamples = aTimeSamples;
				pAudio[0].pSource.Play();
			}
		}
	}
	/// <summary>
	/// An unknown name gives -1, which the index overload ignores.
	/// </summary>
	public void mPlayMusic(string aName, bool aLoop, int aTimeSamples) {
		int	vIdx = mGetMusicIndexByName(aName);
		mPlayMusic(vIdx, aLoop, aTimeSamples);
	}
	/// <summary>
	/// Stops music only if the clip in slot 0 has exactly this name.
	/// </summary>
	public void mStopMusic(string aName) {
		if (pAudio[0].pSource.clip != null) {
			if (string.CompareOrdinal(pAudio[0].pSource.clip.name, aName) == 0) {
				pAudio[0].pSource.Stop();
				pAudio[0].pSource.clip = null;
			}
		}
	}
	public void mStopMusic() {
		if (pAudio[0].pSource.clip != null) {
			pAudio[0].pSource.Stop();
			pAudio[0].pSource.clip = null;
		}
	}
	/// <summary>
	/// Pausing needs the source to be playing; unpausing needs the pause flag this method set, so a
	/// stopped or finished track is not restarted.
	/// </summary>
	public void mPauseMusic(string aName, bool aPause) {
		const bool UNPAUSE	= false;
		const bool PAUSE	= true;
		if (pAudio[0].pSource.clip != null) {
			if (string.CompareOrdinal(pAudio[0].pSource.clip.name, aName) == 0) {
				if (aPause == UNPAUSE) {
					if (pAudio[0].pPaused) {
						pAudio[0].pPaused = false;
						pAudio[0].pSource.Play();
					}
				} else if (aPause == PAUSE) {
					if (pAudio[0].pSource.isPlaying) {
						pAudio[0].pPaused = true;
						pAudio[0].pSource.Pause();
					}
				}
			}
		}
	}
	public void mPauseMusic(bool aPause) {
		if (pAudio[0].pSource.clip != null) {
			mPauseMusic(pAudio[0].pSource.clip.name, aPause);
		}
	}
	public bool mIsMusicPlaying() {
		if (pAudio[0].pSource.clip != null) {
			return pAudio[0].pSource.isPlaying;
		}
		return false;
	}
	public bool mIsMusicPlaying(string aName) {
		if (pAudio[0].pSource.clip != null) {
			if (string.CompareOrdinal(pAudio[0].pSource.clip.name, aName) == 0) {
				return pAudio[0].pSource.isPlaying;
			}
		}
		return false;
	}
	// Sound
	private int mPlaySound(int aIdx, bool aLoop, float aDelay, float aVolume, stVolume2D aVolume2D, float aPitch) {
		// Slot 0 is reserved for music, so the search starts at 1. A slot is free when it is not
		// playing and does not hold a paused clip. Returns the new sound ID, or -1 when sound is
		// disabled, aIdx is out of range or every slot is busy.
		if (pCapabilities.pSound.pCanPlay) {
			if (aIdx > -1 && aIdx < pSoundList.Length) {
				// search first free audio source
				for (int vIdx = 1, vSize = pAudio.Length; vIdx < vSize; vIdx++) {
					if (!pAudio[vIdx].pSource.isPlaying && !(pAudio[vIdx].pPaused && pAudio[vIdx].pSource.clip != null)) {
						pSoundID++;
						pAudio[vIdx].pID = pSoundID;
						pAudio[vIdx].pPaused = false;
						pAudio[vIdx].pVolume2D = aVolume2D;
						pAudio[vIdx].pSource.clip = (AudioClip)pSoundList[aIdx];					
						pAudio[vIdx].pSource.loop = aLoop;
						pAudio[vIdx].pSource.volume = aVolume;
						pAudio[vIdx].pSource.pitch = aPitch;
						// With distance volume on, the starting volume comes from the current
						// position and replaces aVolume, and a coroutine keeps updating it every
						// 0.01 s.
						if (aVolume2D.pEnabled && aVolume2D.pTransform != null) {
							float vVolume = mGetSoundVolumeByDistance(aVolume2D.pTransform.position.x, aVolume2D.pDistBack, aVolume2D.pDistFront);
							pAudio[vIdx].pSource.volume = vVolume;					
							StartCoroutine(mVolume2D(vIdx, pAudio[vIdx].pID, 0.01f));
						}
						// While paused, the source is set up and its ID returned, but playback is
						// not started.
						if (!pPause) {
							if (aDelay > 0.0f) {
								pAudio[vIdx].pSource.PlayDelayed(aDelay);
							} else {					
								pAudio[vIdx].pSource.Play();
							}
						}
						return pAudio[vIdx].pID;
					}
				}
			}
		}
		return -1;
	}
	/// <summary>
	/// These overloads pass the stored sound volume, pitch 1 and no delay unless given. The ref
	/// forms hand back the sound ID, or -1, for later stop or query calls.
	/// </summary>
	public void mPlaySound(int aIdx) {
		mPlaySound(aIdx, false, 0.0f, pCapabilities.pSound.pVolume, new stVolume2D(),  1.0f);
	}
	public void mPlaySound(int aIdx, bool aLoop) {
		mPlaySound(aIdx, aLoop, 0.0f, pCapabilities.pSound.pVolume, new stVolume2D(), 1.0f);
	}
	public void mPlaySound(int aIdx, bool aLoop, float aPitch) {
		mPlaySound(aIdx, aLoop, 0.0f, pCapabilities.pSound.pVolume, new stVolume2D(), aPitch);
	}
	public void mPlaySound(int aIdx, bool aLoop, stVolume2D aVolume2D) {
		mPlaySound(aIdx, aLoop, 0.0f, pCapabilities.pSound.pVolume, aVolume2D, 1.0f);
	}
	public void mPlaySound(int aIdx, bool aLoop, stVolume2D aVolume2D, float aPitch) {
		mPlaySound(aIdx, aLoop, 0.0f, pCapabilities.pSound.pVolume, aVolume2D, aPitch);
	}
	public void mPlaySound(int aIdx, bool aLoop, stVolume2D aVolume2D, ref int aSoundID) {
		aSoundID = mPlaySound(aIdx, aLoop, 0.0f, pCapabilities.pSound.pVolume, aVolume2D, 1.0f);
	}
	public void mPlaySound(int aIdx, bool aLoop, ref int aSoundID) {
		aSoundID = mPlaySound(aIdx, aLoop, 0.0f, pCapabilities.pSound.pVolume, new stVolume2D(), 1.0f);
	}
	public void mPlaySound(int aIdx, float aDelay) {
		mPlaySound(aIdx, false, aDelay, pCapabilities.pSound.pVolume, new stVolume2D(),  1.0f);
	}
	/// <summary>
	/// aVolume is a percentage of the stored sound volume, clamped to 0..100; for example, 50 with
	/// a stored volume of 0.8 plays at 0.4.
	/// </summary>
	public void mPlaySound(int aIdx, float aDelay, float aVolume) {
		stVolume2D	vVolume2D = new clSoundManager.stVolume2D();
		aVolume = Mathf.Clamp(aVolume, 0.0f, 100.0f);
		aVolume = (aVolume > 0f) ? pCapabilities.pSound.pVolume * aVolume / 100f : 0f;
		mPlaySound(aIdx, false, aDelay, aVolume, vVolume2D, 1.0f);		
	}
	public void mPlaySound(string aName) {
		stVolume2D	vVolume2D = new clSoundManager.stVolume2D();
		int	aIdx = mGetSoundIndexByName(aName);
		mPlaySound(aIdx, false, 0.0f, pCapabilities.pSound.pVolume, vVolume2D, 1.0f);
	}
	/// <summary>
	/// A non-negative aSoundID selects the slot by ID alone and aName is ignored; otherwise the
	/// first slot whose clip has that name is stopped. Setting the ID to -1 also ends any mVolume2D
	/// coroutine for that slot.
	/// </summary>
	private void mStopSound(string aName, int aSoundID) {
		int vIdx = -1;
		if (aSoundID > -1) {
			for (int vIdx2 = 1, vSize = pAudio.Length; vIdx2 < vSize; vIdx2++) {
				if (pAudio[vIdx2].pSource != null) {
					if (pAudio[vIdx2].pSource.clip != null) {
						if (pAudio[vIdx2].pID == aSoundID) {
							vIdx = vIdx2;
							break;
						}
					}
				}
			}
		} else {
			for (int vIdx2 = 1, vSize = pAudio.Length; vIdx2 < vSize; vIdx2++) {
				if (pAudio[vIdx2].pSource != null) {
					if (pAudio[vIdx2].pSource.clip != null) {
						if (string.CompareOrdinal(pAudio[vIdx2].pSource.clip.name, aName) == 0) {
							vIdx = vIdx2;
							break;
						}
					}
				}
			}
		}
		if (vIdx > -1) {
			pAudio[vIdx].pID = -1;
			pAudio[vIdx].pVolume2D	= new stVolume2D();
			pAudio[vIdx].pSource.Stop();
			pAudio[vIdx].pSource.clip = null;
		}
	}
	/// <summary>
	/// Stops the first slot holding this clip, whatever its ID.
	/// </summary>
	public void mStopSound(int aIdx) {
		if (aIdx < pSoundList.Length) {
			string vName = pSoundList[aIdx].name;
			mStopSound(vName,-1);
		}
	}
	public void mStopSound(int aIdx, int aSoundID) {
		if (aIdx < pSoundList.Length) {
			string vName = pSoundList[aIdx].name;
			mStopSound(vName, aSoundID);
		}
	}
	/// <summary>
	/// Stops every sound slot that holds a clip; the music slot is untouched.
	/// </summary>
	public void mStopSound() {
		for (int vIdx = 1, vSize = pAudio.Length; vIdx < vSize; vIdx++) {
			if (pAudio[vIdx].pSource != null) {
				if (pAudio[vIdx].pSource.clip != null) {
					pAudio[vIdx].pID = -1;
					pAudio[vIdx].pVolume2D	= new stVolume2D();
					pAudio[vIdx].pSource.Stop();
					pAudio[vIdx].pSource.clip = null;
				}
			}
		}
	}
	/// <summary>
	/// Same pause rule as mPauseMusic, applied to every sound slot.
	/// </summary>
	public void mPauseSound(bool aPause) {
		const bool UNPAUSE	= false;
		const bool PAUSE	= true;
		for (int vIdx = 1, vSize = pAudio.Length; vIdx < vSize; vIdx++) {
			if (pAudio[vIdx].pSource != null) {
				if (pAudio[vIdx].pSource.clip != null) {
					if (aPause == UNPAUSE) {
						if (pAudio[vIdx].pPaused) {
							pAudio[vIdx].pPaused = false;
							pAudio[vIdx].pSource.Play();
						}
					} else if (aPause == PAUSE) {
						if (pAudio[vIdx].pSource.isPlaying) {
							pAudio[vIdx].pPaused = true;
							pAudio[vIdx].pSource.Pause();
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Records the flag that gates new playback, then pauses or resumes music and sounds.
	/// </summary>
	public void mPause(bool aPause) {
		pPause = aPause;
		mPauseMusic(aPause);
		mPauseSound(aPause);
	}
	/// <summary>
	/// Starts one fade-out coroutine for each sound slot currently holding this clip; see mFader
	/// for the timing.
	/// </summary>
	public void mSoundFader(int aIdx, float aFrequency,  float aAmount) {
		string	vName = pSoundList[aIdx].name;
		for (int vIdx = 1, vSize = pAudio.Length; vIdx < vSize; vIdx++) {
			if (pAudio[vIdx].pSource.clip != null) {
				if (string.CompareOrdinal(pAudio[vIdx].pSource.clip.name, vName) == 0) {
					StartCoroutine(mFader(vIdx, aFrequency, aAmount));
				}
			}
		}
	}
	/// <summary>
	/// The flags only gate new mPlayMusic and mPlaySound calls; audio already playing is not
	/// stopped. Only the two flags are saved, not the volumes.
	/// </summary>
	public void mSetCapabilities(bool aCanPlayMusic, bool aCanPlaySound, bool aSaveData) {
		pCapabilities.pMusic.pCanPlay = aCanPlayMusic;
		pCapabilities.pSound.pCanPlay = aCanPlaySound;
		if (aSaveData) {
			mSaveData();
		}
	}
	// Music
	public void mSetMusicCapabilities(bool aSaveData) {
		// Toggles music on or off.
		mSetCapabilities(!pCapabilities.pMusic.pCanPlay, pCapabilities.pSound.pCanPlay, aSaveData);
	}
	public void mSetMusicCapabilities(bool aCanPlayMusic, bool aSaveData) {
		mSetCapabilities(aCanPlayMusic, pCapabilities.pSound.pCanPlay, aSaveData);
	}
	public bool mGetMusicCapabilities() {
		return pCapabilities.pMusic.pCanPlay;
	}
	// Sound
	public void mSetSoundCapabilities(bool aSaveData) {
		// Toggles sound on or off.
		mSetCapabilities(pCapabilities.pMusic.pCanPlay, !pCapabilities.pSound.pCanPlay, aSaveData);
	}
	public void mSetSoundCapabilities(bool aCanPlaySound, bool aSaveData) {
		mSetCapabilities(pCapabilities.pMusic.pCanPlay, aCanPlaySound, aSaveData);
	}
	public bool mGetSoundCapabilities() {
		return pCapabilities.pSound.pCanPlay;
	}
	// Music
	public void mSetMusicVolume(float aVolume) {
		// The stored volume is used for later tracks and is also applied to slot 0 at once.
		pCapabilities.pMusic.pVolume = aVolume;
		pAudio[0].pSource.volume = aVolume;
	}
	// Sound
	public void mSetSoundVolume(float aVolume) {
		// Also overwrites the volume of every sound slot, including ones set from distance or
		// percentage volume.
		pCapabilities.pSound.pVolume = aVolume;
		for (int vIdx = 1, vSize = pAudio.Length; vIdx < vSize; vIdx++) {
			pAudio[vIdx].pSource.volume = aVolume;
		}
	}
	public void mSetSoundVolume(int aIdx, float aVolume) {
		string	vName = pSoundList[aIdx].name;
		// Applied only when not louder than the stored sound volume; otherwise the request is
		// ignored.
		if (aVolume <= pCapabilities.pSound.pVolume) {
			for (int vIdx = 1, vSize = pAudio.Length; vIdx < vSize; vIdx++) {
				if (pAudio[vIdx].pSource.clip != null) {
					if (string.CompareOrdinal(pAudio[vIdx].pSource.clip.name, vName) == 0) {
						pAudio[vIdx].pSource.volume = aVolume;
					}
				}
			}
		}
	}
	/// <summary>
	/// Checks the first slot holding this clip, so another slot playing the same clip is not seen.
	/// </summary>
	public bool mIsSoundPlaying(int aIdx) {
		for (int vIdx = 1, vSize = pAudio.Length; vIdx < vSize; vIdx++) {
			if (pAudio[vIdx].pSource.clip != null) {
				if (string.CompareOrdinal(pAudio[vIdx].pSource.clip.name, pSoundList[aIdx].name) == 0) {
					return pAudio[vIdx].pSource.isPlaying;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Needs both the clip name and the ID returned by mPlaySound to match.
	/// </summary>
	public bool mIsSoundPlaying(int aIdx, int aSoundID) {
		for (int vIdx = 1, vSize = pAudio.Length; vIdx < vSize; vIdx++) {
			if (pAudio[vIdx].pSource.clip != null) {
				if (string.CompareOrdinal(pAudio[vIdx].pSource.clip.name, pSoundList[aIdx].name) == 0) {
					if (pAudio[vIdx].pID == aSoundID) {
						return pAudio[vIdx].pSource.isPlaying;
					}
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Gives full stored volume while aPosX lies within the camera's visible width, falling
	/// linearly outside it. Example: view width 20 at camera x 0 puts the edges at -10 and 10. With
	/// aForwardDist 10, vMax is 20 and x 15 gives 100 - 5*100/20 = 75%. With aBackwardDist 4, vMin
	/// is 6 and x -13 gives 100 - 3*100/6 = 50%. The percentage is clamped to 0..100 and scaled by
	/// the stored sound volume.
	/// </summary>
	public float mGetSoundVolumeByDistance(float aPosX, float aBackwardDist, float aForwardDist) {
		float	vCurrSize	= clGameRefs.pCamera.pScript.pViewSize.pCurrent.pWidth;
		float	vWidthHalf 	= vCurrSize * 0.5f;
		float	vMaxPosX	= clGameRefs.pCamera.pTransform.position.x + vWidthHalf;
		float	vMinPosX	= clGameRefs.pCamera.pTransform.position.x - vWidthHalf;
		float	vMax		= vWidthHalf + aForwardDist;
		float	vMin		= vWidthHalf - aBackwardDist;
		float	vNewVolume	= 0f;
		if (aPosX > vMaxPosX) {
			float	vDist = aPosX - vMaxPosX;
			vNewVolume = 100f - vDist * 100f / vMax;
		}
		if (aPosX < vMinPosX) {
			float	vDist = vMinPosX - aPosX;
			vNewVolume = 100f - vDist * 100f / vMin;
		}
		if (aPosX >= vMinPosX && aPosX <= vMaxPosX) {
			vNewVolume = 100f;
		}
		vNewVolume = Mathf.Clamp(vNewVolume, 0f, 100f);
		vNewVolume = (vNewVolume > 0f) ? pCapabilities.pSound.pVolume * vNewVolume / 100f : 0f;
		return vNewVolume;
	}
	// Persistent Data
	public bool mLoadData() {
		// Reads the two flags in the order mSaveData writes them, music then sound. Any failure,
		// including a missing or short file, is swallowed and leaves vDone false.
		bool	vDone = false;
		FileStream		fs = null;
		try {
			fs = new FileStream(pFilePath, FileMode.Open);
			BinaryReader	r = new BinaryReader(fs);
			// vDone is true only after both flags have been read.
			if (r != null) {
				pCapabilities.pMusic.pCanPlay = r.ReadBoolean();
				pCapabilities.pSound.pCanPlay = r.ReadBoolean();
				vDone = true;
			}
			r.Close();
			fs.Close();
		}
		catch (Exception) {
		}
		finally {
			if (fs != null) {
				fs.Close();
			}
		}
		return vDone;
	}
	/// <summary>
	/// FileMode.Create replaces any existing file; exceptions are swallowed and reported only
	/// through a false result.
	/// </summary>
	public bool mSaveData() {
		bool	vDone = false;
		try {
			FileStream		fs = new FileStream(pFilePath, FileMode.Create);
			BinaryWriter	w = new BinaryWriter(fs);
			w.Write(pCapabilities.pMusic.pCanPlay);
			w.Write(pCapabilities.pSound.pCanPlay);
			w.Close();
			fs.Close();
			vDone = true;
		}
		catch (Exception) {
		}
		return vDone;
	}
	// Load Audio Files
	public	bool	mLoadAudio() {
		// Does one step per call so loading can be spread over frames, and callers repeat until it
		// returns true. The first call loads music, the second loads sounds, and the third reads
		// or creates the settings file; later calls return true without doing work.
		switch(pLoadStep) {
			// step 1 - music 
			case 0:
				pMusicList = Resources.LoadAll("Musics", typeof(AudioClip));
				pLoadStep++;
				break;
			// step 2 - sound 
			case 1:
				pSoundList = Resources.LoadAll("Sounds", typeof(AudioClip));
				pLoadStep++;
				break;
			// step 3 - initiate 
			case 2:
				mInitiate();
				pLoadStep++;
				break;
		}
		return (pLoadStep >= cLOAD_AUDIO_STEP_COUNT);
	}
	#endregion
	#region MESSAGES
	public void UMSG_PAUSE_SOUND() {
		mPause(true);
	}	
	public void UMSG_RESUME_SOUND() {
		mPause(false);
	}	
	#endregion
	#region MONO_REGION
	void Awake() {
		int vIdx = 0;
		// One slot per AudioSource on this GameObject: slot 0 becomes the music source and the
		// rest form the sound pool, so the object needs at least one AudioSource.
		pAudio = new stAudioSource[GetComponents<AudioSource>().Length];
		foreach (AudioSource vAudioSource in GetComponents<AudioSource>()) {
			pAudio[vIdx].pID = -1;
			pAudio[vIdx].pSource = vAudioSource;
			vIdx++;
		}	
		pFilePath = clAuxFunctions.mGetApplicationSavePath() + clSoundManagerDefs.cSOUND_DATA_FILENAME;
		// Defaults are music and sound enabled at volume 1, with empty clip lists until mLoadAudio
		// runs.
		pCapabilities = new clSoundManagerDefs.stCapabilities(true, 1f);
		pMusicList = new UnityEngine.Object[0];
		pSoundList = new UnityEngine.Object[0];
	}
	// Use this for initialization
	void Start () {
		pPause = false;
	}
	#endregion
}
