using UnityEngine;

/// <summary>
/// Named frame animations played on the clTexturePackerRender2D of the same object, advanced by
/// Process.
/// </summary>
public class clGUISimpleAnimation : MonoBehaviour
{
	[System.Serializable]
	public struct stAnimation
	{
		public string		pName;
		public Texture2D[]	pFrames;
		public float		pFPS;
		public bool			pLoop;
	}

	#region Members
	public stAnimation[] animations = new stAnimation[0];
	private int pCurrent = -1;
	private float pTime;
	private bool pPlaying;
	#endregion

	#region Methods
	/// <summary>
	/// Selects the animation and shows its first frame; an unknown name selects nothing.
	/// </summary>
	public void SetAnimation(string aName)
	{
		pCurrent = -1;
		for (int nI = 0; nI < animations.Length; nI++)
		{
			if (animations[nI].pName == aName)
			{
				pCurrent = nI;
			}
		}

		pTime = 0f;
		mShowFrame();
	}

	public void PlayAnim()
	{
		pPlaying = true;
	}

	public void StopAnim()
	{
		pPlaying = false;
	}

	public void Process()
	{
		if (!pPlaying || pCurrent < 0) return;

		pTime += Time.deltaTime;
		mShowFrame();
	}

	private void mShowFrame()
	{
		if (pCurrent < 0 || animations[pCurrent].pFrames == null || animations[pCurrent].pFrames.Length == 0) return;

		int nCount = animations[pCurrent].pFrames.Length;
		int nFrame = (int)(pTime * animations[pCurrent].pFPS);

		if (animations[pCurrent].pLoop)
		{
			nFrame %= nCount;
		}
		else if (nFrame >= nCount)
		{
			// A one-shot animation stays on its last frame.
			nFrame = nCount - 1;
			pPlaying = false;
		}

		GetComponent<clTexturePackerRender2D>().texture = animations[pCurrent].pFrames[nFrame];
	}
	#endregion
} // clGUISimpleAnimation
