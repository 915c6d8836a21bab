// Stand-in for Unity: the immediate-mode GUI called from OnGUI (nothing is drawn; settings are kept)
namespace UnityEngine
{
	public enum ScaleMode { StretchToFill = 0, ScaleAndCrop = 1, ScaleToFit = 2 }

	public class GUIContent
	{
		public static readonly GUIContent none = new GUIContent();
	}

	public class GUIStyleState
	{
		public Texture2D background { get; set; }
	}

	public class GUIStyle
	{
		public GUIStyleState normal { get; } = new GUIStyleState();
	}

	public sealed class GUISkin : Object
	{
		public GUIStyle box { get; } = new GUIStyle();
	}

	public static class GUI
	{
		public static int depth { get; set; }
		public static Color color { get; set; } = Color.white;
		public static GUISkin skin { get; } = new GUISkin();
		public static void DrawTexture(Rect position, Texture image) { }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend) { }
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }
		public static void Box(Rect position, GUIContent content) { }
	}

	public static class GUIUtility
	{
		/// <summary>
		/// This stub's body is empty, so nothing changes; Unity's version rotates GUI.matrix, which
		/// makes later GUI calls draw turned around the pivot.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}
}
