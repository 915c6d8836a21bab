using UnityEngine;

/// <summary>
/// Text of the GUIText on the same object, placed at a viewport position through the transform, as
/// a GUIText is.
/// </summary>
public class clGUIText : MonoBehaviour
{
	#region Methods
	public void SetText(string aText)
	{
		GetComponent<GUIText>().text = aText;
	}

	public void SetPosition(Vector2 aPosition)
	{
		transform.position = new Vector3(aPosition.x, aPosition.y, transform.position.z);
	}
	#endregion
} // clGUIText
