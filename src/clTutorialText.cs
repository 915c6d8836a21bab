/*
 * Slides the caption at height 0.85 from x -0.5 to the centre and then out to x 1.5 using a
 * spring. Process moves the text while the spring runs and returns true once the spring is idle.
 */
using UnityEngine;

public class clTutorialText : MonoBehaviour 
{
	public clGUIText text;
	public clSpring2D textSpring;

	// Use this for initialization
	void Awake () 
	{
		text = GetComponent<clGUIText>();
		textSpring = GetComponent<clSpring2D>();
		
		if(!text)
			Debug.Log("ERROR: No clGUIText component found!");
		if(!textSpring)
			Debug.Log("ERROR: No clSpring2D component found!");

		text.SetPosition(new Vector2(-10f, -10f));
	}
	
	public void SpringIn()
	{
		text.SetPosition(new Vector2(-0.5f, 0.85f));
		textSpring.SetParams(new Vector2(0.5f, 0.85f), new Vector2(-0.5f, 0.85f), 
		                     new Vector2(0.01f, 0.001f), 0.8f, 2f, 0.001f);
	}

	public void SpringOut()
	{
		// Sets no start position, so it relies on the text resting at the centre after SpringIn.
		textSpring.SetParams(new Vector2(1.5f, 0.85f), new Vector2(0.5f, 0.85f), 
		                     new Vector2(0.01f, 0.001f), 0.8f, 2f, 0.001f);
	}

	public void SetText(string theText)
	{
		text.SetText(theText);
	}
	
	public bool Process()
	{
		textSpring.Process();
		if(textSpring.IsIdle())
			return true;
		
		text.SetPosition(textSpring.p1);
		return false;
	}
}
