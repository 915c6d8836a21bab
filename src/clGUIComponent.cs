using UnityEngine;

/// <summary>
/// A HUD widget of clGameGUI: a spring moves it between its hidden and showing viewport positions,
/// carrying whichever of its parts it has (image, text, gauge); a button has a touch component and
/// an "on" texture shown while its input is enabled, "off" while not. A new texture set fades the
/// image out, swaps it half way and fades it back in.
/// </summary>
[RequireComponent(typeof(clSpring2D))]
public class clGUIComponent : MonoBehaviour
{
	#region Members
	public Vector2 showingPosition;
	public Vector2 hiddenPosition;

	public clTexturePackerRender2D image;
	public clGUIText text;
	public clGauge gauge;
	public clMenuTouchComponent touch;

	public Texture2D textureOn; // Default set
	public Texture2D textureOff;

	private clSpring2D pSpring;
	private bool pInputEnabled;
	private Texture2D pOn; // Current set
	private Texture2D pOff;
	private Texture2D pNextOn; // Set shown once the fade is half way
	private Texture2D pNextOff;
	private float pFadeTime;
	private float pFadeElapsed = -1f; // -1 when no fade runs
	#endregion

	#region Methods
	void Awake()
	{
		pSpring = GetComponent<clSpring2D>();

		// Starts hidden, at rest.
		pSpring.SetP0(hiddenPosition);
		pSpring.SetP1(hiddenPosition);
		mApplyPosition();

		pOn = textureOn;
		pOff = textureOff;
		mShowTexture();
	}

	public void Process()
	{
		pSpring.Process();
		mApplyPosition();

		if (pFadeElapsed < 0f) return;

		pFadeElapsed += Time.deltaTime;
		float nHalf = pFadeTime / 2f;

		if (pFadeElapsed < nHalf)
		{
			mSetAlpha(1f - pFadeElapsed / nHalf);
			return;
		}

		pOn = pNextOn;
		pOff = pNextOff;
		mShowTexture();

		if (pFadeElapsed >= pFadeTime)
		{
			mSetAlpha(1f);
			pFadeElapsed = -1f;
		}
		else
		{
			mSetAlpha((pFadeElapsed - nHalf) / nHalf);
		}
	}

	public void SetInputEnabled(bool aEnabled)
	{
		pInputEnabled = aEnabled;

		if (touch != null)
		{
			touch.SetInputEnabled(aEnabled);
		}

		mShowTexture();
	}

	public void SetText(string aText)
	{
		text.SetText(aText);
	}

	public void SetGaugeValue(float aValue)
	{
		gauge.SetValue(aValue);
	}

	public void SpringToShowingPosition()
	{
		pSpring.SetP0(showingPosition);
	}

	public void SpringToHiddenPosition()
	{
		pSpring.SetP0(hiddenPosition);
	}

	public void SetCustomTextureSet(Texture2D aOn, Texture2D aOff, float aFadeTime)
	{
		pNextOn = aOn;
		pNextOff = aOff;
		pFadeTime = aFadeTime;
		pFadeElapsed = 0f;
	}

	public void SetDefaultTextureSet(float aFadeTime)
	{
		SetCustomTextureSet(textureOn, textureOff, aFadeTime);
	}

	private void mApplyPosition()
	{
		if (image != null) image.SetPosition(pSpring.p1);
		if (text != null) text.SetPosition(pSpring.p1);
		if (gauge != null) gauge.SetPosition(pSpring.p1);
	}

	private void mShowTexture()
	{
		if (image != null) image.texture = pInputEnabled ? pOn : pOff;
	}

	private void mSetAlpha(float aAlpha)
	{
		if (image != null) image.SetAlpha(aAlpha);
	}
	#endregion
} // clGUIComponent
