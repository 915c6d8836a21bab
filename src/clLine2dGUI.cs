using UnityEngine;

/// <summary>
/// Immediate-mode GUI line helpers; call them only from OnGUI, since they draw with GUI and rotate
/// the GUI matrix.
/// </summary>
public class clLine2dGUI
{
    private static Texture2D _coloredLineTexture;
    private static Color _coloredLineColor;

    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Color color)
    {
        DrawLine(lineStart, lineEnd, color, 1);
    }
    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Color color, int thickness)
    {
        // The one-pixel texture is cached and rebuilt only when the colour changes, so alternating
        // two colours every call rewrites its pixel each time.
        if ((_coloredLineTexture == null) || (_coloredLineColor != color))
        {
            _coloredLineColor = color;
            if (_coloredLineTexture == null)
            {
                _coloredLineTexture = new Texture2D(1, 1);
            }
            _coloredLineTexture.SetPixel(0, 0, _coloredLineColor);
            _coloredLineTexture.wrapMode = TextureWrapMode.Repeat;
            _coloredLineTexture.Apply();
        }
        DrawLineStretched(lineStart, lineEnd, _coloredLineTexture, thickness);
    }

    public static void DrawLineStretched(Vector2 lineStart, Vector2 lineEnd, Texture2D texture, int thickness)
    {
        Vector2 t = lineEnd - lineStart;
        // Atan gives only -90..90 degrees, so a line pointing left gets 180 added to face the
        // right way; t.x of zero divides to infinity, which Atan maps to plus or minus 90.
        float angle = Mathf.Rad2Deg * Mathf.Atan(t.y / t.x);
        if (t.x < 0)
        {
            angle += 180;
        }
        if (thickness < 1)
        {
            thickness = 1;
        }
        // thickness / 2 is integer division before Ceil, so thickness 3 gives pad 1, not 2.
        int pad = (int)Mathf.Ceil(thickness / 2);
        // Rotation is applied around the start point and undone with the opposite angle
        // afterwards; skipping the undo would leave every later GUI call rotated.
        GUIUtility.RotateAroundPivot(angle, lineStart);
        GUI.DrawTexture(new Rect(lineStart.x,
                                 lineStart.y - pad,
                                 t.magnitude,
                                 thickness),
                                 texture);
        GUIUtility.RotateAroundPivot(-angle, lineStart);
    }

    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Texture2D texture)
    {
        DrawLine(lineStart, lineEnd, texture, 1);
    }

    //Use the following methods to draw a continuous line using a textured line rather than drawing a stretched line.  
    //The result is a much better looking line but comes at a cost of having to break the line into smaller ones.  
    //The easiest break is find the difference in x and y of the end points then create a line for each step based 
    //based on the distance between texture width toprevent a gap between each line.  
    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Texture2D texture, int thickness)
    {
        Vector2 t = lineEnd - lineStart;
        float angle = Mathf.Rad2Deg * Mathf.Atan(t.y / t.x);

        if (t.x < 0)
        {
            angle += 180;
        }
        if (thickness < 1)
        {
            thickness = 1;
        }
        int pad = (int)Mathf.Ceil(thickness / 2);

        // The rect runs from the start point along +x for the full length, then is rotated into
        // place, so the texture is always laid out horizontally.
        Rect r = new Rect(lineStart.x, lineStart.y - pad, Vector2.Distance(lineStart, lineEnd), thickness);

        GUIUtility.RotateAroundPivot(angle, lineStart);
        GUI.BeginGroup(r);
        int count;
        int count2;
        count = Mathf.RoundToInt(r.width);
        count2 = Mathf.RoundToInt(r.height);

        // Tiles the texture across the group in steps of its own size; a line 10 long with an
        // 4-wide texture draws tiles at 0, 4 and 8, and BeginGroup clips the overhang.
        for (int i = 0; i < count2; i += texture.height)
        {
            for (int i2 = 0; i2 < count; i2 += texture.width)
            {
                GUI.DrawTexture(new Rect(i2, i, texture.width, texture.height), texture);
            }
        }
        GUI.EndGroup();
        GUIUtility.RotateAroundPivot(-angle, lineStart);
    }
}
