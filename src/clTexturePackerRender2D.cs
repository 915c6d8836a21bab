using UnityEngine;

/// <summary>
/// Draws a texture (a sprite frame of a TexturePacker atlas) in OnGUI at a viewport position, the
/// anchor telling which corner or the centre of the texture sits on that position, with an alpha.
/// </summary>
public class clTexturePackerRender2D : MonoBehaviour
{
	public enum ANCHOR
	{
		TopLeft = 0,
		TopRight,
		Center,
		BottomLeft,
		BottomRight,
	}

	#region Members
	public Texture2D texture;
	public ANCHOR anchor = ANCHOR.Center;
	public Vector2 position; // Viewport position, (0,0) bottom left
	public int zOrder;
	private float pAlpha = 1f;
	#endregion

	#region Methods
	public void SetAlpha(float aAlpha)
	{
		pAlpha = aAlpha;
	}

	public void SetPosition(Vector2 aPosition)
	{
		position = aPosition;
	}

	public void SetAnchor(ANCHOR aAnchor)
	{
		anchor = aAnchor;
	}

	void OnGUI()
	{
		if (texture == null || pAlpha <= 0f) return;

		float nW = texture.width;
		float nH = texture.height;
		float nX = position.x * Screen.width;
		float nY = (1f - position.y) * Screen.height; // GUI y grows downward

		switch (anchor)
		{
		case ANCHOR.TopRight:		nX -= nW;						break;
		case ANCHOR.Center:			nX -= nW / 2f;	nY -= nH / 2f;	break;
		case ANCHOR.BottomLeft:		nY -= nH;						break;
		case ANCHOR.BottomRight:	nX -= nW;		nY -= nH;		break;
		}

		Color lStoredColor = GUI.color;
		GUI.depth = zOrder;
		GUI.color = new Color(lStoredColor.r, lStoredColor.g, lStoredColor.b, pAlpha);
		GUI.DrawTexture(new Rect(nX, nY, nW, nH), texture, ScaleMode.StretchToFill, true, 0f);
		GUI.color = lStoredColor;
	}
	#endregion
} // clTexturePackerRender2D
