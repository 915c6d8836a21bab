/*
 * Draws a texture as a horizontal fill bar in the immediate-mode GUI, showing only the left share
 * of the texture that value selects. Awake and the setters rebuild a cached screen rect and
 * texture-coordinate rect through UpdatePosition, and OnGUI only draws those cached rects. Any
 * change to position, size or value therefore shows up only after a setter runs, or while
 * debugUpdatePosition is on.
 */
using UnityEngine;

public class clGauge : MonoBehaviour
{
    public enum ANCHOR
    {
        TopLeft = 0,
        TopRight,
        Center,
        BottomLeft,
        BottomRight,
    }

    public ANCHOR anchor = ANCHOR.Center;

    public Vector2 referenceResolution = new Vector2( 1024f, 768f );

    public Vector2 position;
    public int zOrder;

    public Texture2D texture;
    private float textureRealWidth;
    private float textureRealHeight;
    private Vector2 guiTexturePivot;

    public float originalScale = 0.5f;

    private float refScaleX;
    private float refScaleY;

    private Rect pixelInset;
    public bool clipValue = true;

    public float value;
    private Rect targetRect;

    public float trimMin = 0f;
    public float trimMax = 1f;

    private Color theColor;

    public bool debugPingPongValue = false;
    public bool debugUpdatePosition = false;

    void Awake()
    {
        transform.position = new Vector3( 0f, 0f, zOrder );
        transform.localScale = Vector3.zero;

        theColor = Color.white;

        // With no texture, setup stops here and the pixel rect keeps its defaults.
        if ( texture == null )
        {
            Debug.Log( "Not using atlas and no 2D Texture assigned!" );
            return;
        }

        UpdateTexture();
        UpdatePosition();
    }

    private void UpdateTexture()
    {
        textureRealWidth = texture.width;
        textureRealHeight = texture.height;
    }

    private void UpdatePosition()
    {
        // Only refScaleY feeds the sizes below, so the bar scales with screen height and keeps its
        // aspect ratio. For example, a 400x100 texture at originalScale 0.5 on a 1536-pixel-high
        // screen (refScaleY 2) is drawn 400x100 at value 1.
        refScaleX = Screen.width / referenceResolution.x;
        refScaleY = Screen.height / referenceResolution.y;


        // The pivot moves the rect left or up by all or half of its full-value size, so the chosen
        // anchor point lands on position.
        switch (anchor)
        {
            case ANCHOR.Center:
            {
                guiTexturePivot.x = -(textureRealWidth * originalScale * refScaleY / 2f);
                guiTexturePivot.y = -(textureRealHeight * originalScale * refScaleY / 2f);
            }
            break;
            case ANCHOR.TopLeft:
            {
                guiTexturePivot.x = 0f;
                guiTexturePivot.y = 0f;
            }
            break;
            case ANCHOR.TopRight:
            {
                guiTexturePivot.x = -(textureRealWidth * originalScale * refScaleY);
                guiTexturePivot.y = 0f;
            }
            break;
            case ANCHOR.BottomLeft:
            {
                guiTexturePivot.x = 0f;
                guiTexturePivot.y = -(textureRealHeight * originalScale * refScaleY);
            }
            break;
            case ANCHOR.BottomRight:
            {
                guiTexturePivot.x = -(textureRealWidth * originalScale * refScaleY);
                guiTexturePivot.y = -(textureRealHeight * originalScale * refScaleY);
            }
            break;
        }

        // position is normalised with y counted up from the bottom, while GUI rects count down
        // from the top, hence 1 - position.y. Width is multiplied by value, so value 0.5 halves
        // the drawn width.
        pixelInset = new Rect(  guiTexturePivot.x + (position.x) * Screen.width,
                                guiTexturePivot.y + (1f - position.y) * Screen.height,
                            textureRealWidth * originalScale * refScaleY * value,
                            textureRealHeight * originalScale * refScaleY );

        // The texture coordinates take the same share of the width, so the left part of the
        // texture is shown unsqueezed.
        targetRect = new Rect( 0f, 0f, 1f * value, 1f );
    }

    private void OnGUI()
    {
        GUI.depth = zOrder;

        // The tint is restored after drawing so later GUI calls keep their own colour.
        Color lStoredColor = GUI.color;
        GUI.color = theColor;

        if ( debugUpdatePosition )
        {
            UpdatePosition();
        }

        GUI.DrawTextureWithTexCoords( pixelInset, texture, targetRect, true );

        GUI.color = lStoredColor;

        // This changes only value; the drawn rect follows it only when debugUpdatePosition is also
        // on.
        if ( debugPingPongValue )
        {
            value = Mathf.PingPong( Time.time, 1f );
        }
    }

    public void SetTexture( Texture2D theTexture )
    {
        texture = theTexture;
        UpdateTexture();
        UpdatePosition();
    }

    public void SetPosition( Vector2 thePos )
    {
        position = thePos;
        UpdatePosition();
    }

    public void SetZOrder( int theZOrder )
    {
        zOrder = theZOrder;
        UpdatePosition();
    }

    public void SetValue( float val )
    {
        // Input is clamped to 0..1 and then mapped into trimMin..trimMax. For example, trimMin 0.1
        // and trimMax 0.9 turn 1.5 into 0.9.
        if ( val > 1f )
        {
            value = 1f;
        }
        else if ( val < 0f )
        {
            value = 0f;
        }
        else
            value = val;

        value = Mathf.Lerp( trimMin, trimMax, value );

        UpdatePosition();
    }

    public void SetAlpha( float value )
    {
        // Only the tint's alpha changes; it is applied on the next OnGUI and no rect is rebuilt.
        theColor.a = value;
    }
}
