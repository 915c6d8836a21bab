// Stand-in for Unity: TextMesh, GUIText and GUITexture (nothing is drawn; they keep their text, colour and texture)
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class GUITexture : Behaviour
	{
		public Texture texture { get; set; }
	}
}
