// Stand-in for Unity: LayerMask with Unity's built-in layers and the game's own layer names
namespace UnityEngine
{
	/// <summary>
	/// The layer names are fixed here, Ground at layer 8 through SwipeControl at 14, whereas Unity
	/// reads its user layers from the project's tag manager settings.
	/// </summary>
	public struct LayerMask
	{
		static readonly string[] sNames = new string[32];
		static LayerMask()
		{
			sNames[0] = "Default"; sNames[1] = "TransparentFX"; sNames[2] = "Ignore Raycast"; sNames[4] = "Water"; sNames[5] = "UI";
			string[] game = { "Ground", "Hazard", "Track", "Hit", "Runner Item Trigger", "MainMenu", "SwipeControl" };
			for (int i = 0; i < game.Length; i++) sNames[8 + i] = game[i];
		}
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
		public static int NameToLayer(string layerName) => System.Array.IndexOf(sNames, layerName);
	}
}
