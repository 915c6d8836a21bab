/*
 * Draws full-screen colour overlays whose alpha moves from a start value to an end value over a
 * given time, with one overlay per GUI depth. Callers poll the static mFade each frame, and it
 * adds, restarts or reports on the overlay for a depth. Update advances the overlays and marks
 * them Done. OnGUI draws the visible ones with a cached solid-colour texture, and the component
 * destroys itself once its list is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class clScreenFader : MonoBehaviour
{
	#region CONST_DATA
	private const int	cTEXTURE_WIDTH	= 128;
	private const int	cTEXTURE_HEIGHT	= 128;
	private const int	cTEXTURE_SIZE	= 16384;
	#endregion
	#region INSTANCE
	private static clScreenFader pInstance = null;
	/// <summary>
	/// Returns the live fader, first searching the scene and otherwise creating a "ScreenFader"
	/// GameObject, so static callers need no setup. After Update clears the reference, the next
	/// access does this again.
	/// </summary>
	private static clScreenFader Instance {
		get {
			if (pInstance == null) {
				pInstance = FindObjectOfType(typeof(clScreenFader)) as clScreenFader;
				if (pInstance == null) {
					GameObject vGameObject = new GameObject("ScreenFader");
					pInstance = vGameObject.AddComponent<clScreenFader>();
				}
			}
			return pInstance as clScreenFader;
		}
	}
	#endregion
	#region CUSTOM_DATA_TYPES
	public enum enFadeState { Null, Fading, Done };
	public struct stFadeGUIAlpha {
		public float	pBegin;
		public float	pCurrent;
		public float	pEnd;
	}
	public struct stFadeGUI {
		public int				pDepth;
		public stFadeGUIAlpha 	pAlpha;
	}
	public struct stFade {
		public bool				pEnabled;
		public enFadeState		pSate;
		public float	 		pDuration;
		public float			pFrequency;
		public float			pTime;
		public Texture2D		pTexture;
		public stFadeGUI		pGUI;
	}
	public struct stTexture {
		public Color		pColor;
		public	Texture2D	pT2D;
	}
	#endregion
	#region DATA
	private bool				pEnabled;
	private List<stFade>		pFadeList		= new List<stFade>();
	private List<stTexture>		pTextureList	= new List<stTexture>();
	#endregion
	#region METHODS
	/// <summary>
	/// Returns a 128x128 texture filled with aColor, reusing a cached one whose colour compares
	/// equal, so each distinct colour is built once and kept for the life of this component.
	/// </summary>
	private Texture2D mGetTexture(Color aColor) {
		Texture2D	vT2D = null;
		foreach (stTexture vTEX in Instance.pTextureList) {
			if (vTEX.pColor == aColor) {
				vT2D = vTEX.pT2D;
				break;
			}
		}
		if (vT2D == null) {
			stTexture vTEX = new stTexture();
			vTEX.pColor = aColor;
			vTEX.pT2D = new Texture2D(cTEXTURE_WIDTH, cTEXTURE_HEIGHT, TextureFormat.ARGB32, false);
			Color32[]	vPixels = new Color32[cTEXTURE_SIZE];
			for (int vIdx = 0; vIdx < cTEXTURE_SIZE; vIdx++) {
				vPixels[vIdx] = aColor;
			}
			vTEX.pT2D.SetPixels32(vPixels);
			vTEX.pT2D.Apply();
			pTextureList.Add(vTEX);
			vT2D = vTEX.pT2D;
		}
		return vT2D;
	}
	private void mAddFade(int aGUIDepth, Color aColor, float aAlphaBegin, float aAlphaEnd, float aDuration) {
		stFade		vFade = new stFade();
		vFade.pEnabled = true;
		vFade.pSate = enFadeState.Fading;
		vFade.pDuration = aDuration;
		// Rate of pTime per second; aDuration 0.5 gives 2, so pTime reaches 1 after half a second.
		vFade.pFrequency = 1f / aDuration;
		vFade.pTime	= 0f;
		vFade.pTexture = Instance.mGetTexture(aColor);
		vFade.pGUI = new stFadeGUI();
		vFade.pGUI.pDepth = aGUIDepth;
		vFade.pGUI.pAlpha.pBegin = aAlphaBegin;
		vFade.pGUI.pAlpha.pCurrent = aAlphaBegin;
		vFade.pGUI.pAlpha.pEnd = aAlphaEnd;
		Instance.pFadeList.Add(vFade);
	}
	/// <summary>
	/// Restarts an existing fade from pTime 0. Depth, texture and pCurrent are left alone, and the
	/// next Update recomputes pCurrent from the new begin alpha.
	/// </summary>
	private void mUpdateFade(ref stFade aFade, float aAlphaBegin, float aAlphaEnd, float aDuration) {
		aFade.pEnabled = true;
		aFade.pSate = enFadeState.Fading;
		aFade.pDuration =  aDuration;
		aFade.pFrequency = 1f / aDuration;
		aFade.pTime	= 0f;
		aFade.pGUI.pAlpha.pBegin = aAlphaBegin;
		aFade.pGUI.pAlpha.pEnd = aAlphaEnd;						
	}
	public void mDelFade(int aGUIDepth) {
		for (int vIdx = Instance.pFadeList.Count - 1; vIdx >= 0; vIdx--) {
			stFade vFade = Instance.pFadeList[vIdx];
			if (vFade.pGUI.pDepth == aGUIDepth) {
				Instance.pFadeList.Remove(Instance.pFadeList[vIdx]);
				break;
			}
		}
	}
	/// <summary>
	/// Example: mFade(5, Color.black, 0, 1, 0.5f, true) called each frame adds a black overlay and
	/// returns true, and keeps returning true while it fades. On the first call after Update marks
	/// it Done, it removes the overlay and returns false. For a depth already present, colour and
	/// duration are ignored unless the begin or end alpha differs.
	/// </summary>
	public static bool mFade(int aGUIDepth, Color aColor, float aAlphaBegin, float aAlphaEnd, float aDuration, bool aKillWhenDone) {
		for (int vIdx = 0; vIdx < Instance.pFadeList.Count; vIdx++) {
			stFade vFade = Instance.pFadeList[vIdx];
			if (vFade.pGUI.pDepth == aGUIDepth) {
				if (vFade.pGUI.pAlpha.pBegin != aAlphaBegin  ||  vFade.pGUI.pAlpha.pEnd != aAlphaEnd) {
					Instance.mUpdateFade(ref vFade, aAlphaBegin, aAlphaEnd, aDuration);
					Instance.pFadeList[vIdx] = vFade;
				}
				switch (vFade.pSate) {
					case enFadeState.Done:
						if (aKillWhenDone) {
							Instance.mDelFade(aGUIDepth);
						}
						break;
					case enFadeState.Fading:
						return true;
				}
				return false;
			}
		}
		Instance.mAddFade(aGUIDepth, aColor, aAlphaBegin, aAlphaEnd, aDuration);
		return true;
	}
	void Awake() {
		if (pInstance == null) {
			pInstance = this;
			DontDestroyOnLoad(gameObject);	
		}
	}
	void Start() {
		pEnabled = true;
	}
	void Update() {
		if (pEnabled) {
			for (int vIdx = 0; vIdx < Instance.pFadeList.Count; vIdx++) {
				stFade vFade = Instance.pFadeList[vIdx];
				if (vFade.pEnabled) {
					bool	vDone = false;
					// With timeScale 0, deltaTime is 0, so a fixed step of about one 60 Hz frame
					// keeps fades moving while the game is paused.
					float	vDT = (Time.timeScale == 0f)? 0.016f: Time.deltaTime;
					vFade.pTime += vFade.pFrequency * vDT;
					vFade.pGUI.pAlpha.pCurrent = Mathf.Lerp(vFade.pGUI.pAlpha.pBegin, vFade.pGUI.pAlpha.pEnd, vFade.pTime);
					// Completion depends on direction: a rising fade ends at or above pEnd, a
					// falling one at or below it, and pCurrent is then snapped to pEnd.
					if (vFade.pGUI.pAlpha.pBegin < vFade.pGUI.pAlpha.pEnd) {
                        if (vFade.pGUI.pAlpha.pCurrent >= vFade.pGUI.pAlpha.pEnd) {
							vDone = true;
						}
					}
					if (vFade.pGUI.pAlpha.pBegin > vFade.pGUI.pAlpha.pEnd) {
                        if (vFade.pGUI.pAlpha.pCurrent <= vFade.pGUI.pAlpha.pEnd) {
							vDone = true;
						}
					}
					if (vDone) {
						vFade.pGUI.pAlpha.pCurrent = vFade.pGUI.pAlpha.pEnd;
						vFade.pEnabled = false;
						vFade.pSate = enFadeState.Done;
					}
					// The list holds structs, so the changed copy must be written back or the
					// progress is lost.
					Instance.pFadeList[vIdx] = vFade;
				}
			}
			// Done entries stay listed until mDelFade removes them, so the object survives until
			// every overlay has been removed.
			if (Instance.pFadeList.Count == 0) {
				pInstance = null;
				Destroy(gameObject);
			}
		}
	}
	void OnGUI() {
		foreach(stFade vFade in Instance.pFadeList) {
			// Skips fully transparent overlays. Only the alpha is tinted, and GUI.color is reset
			// so later GUI drawing is not faded.
			if (vFade.pGUI.pAlpha.pCurrent > 0f) {
				GUI.depth = vFade.pGUI.pDepth;
				GUI.color = new Color(1f, 1f, 1f, vFade.pGUI.pAlpha.pCurrent);
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), vFade.pTexture);
				GUI.color = new Color(1f, 1f, 1f, 1f);
			}
		}
	}
	void OnApplicationQuit() {
		pInstance = null;
	}
	#endregion
}
