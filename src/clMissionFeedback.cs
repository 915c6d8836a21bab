/*
 * Shows a mission-completed banner that follows the camera. Start parents it under the mission
 * manager's object, places it, fades and scales its text and base in, and plays a sound.
 * LateUpdate holds it for about two seconds, fades it out, and destroys the object once the text
 * fader goes idle, repositioning it every frame until then.
 */
using UnityEngine;

public class clMissionFeedback : MonoBehaviour {

	const float camOffsetX = 0f; // these could be added to gameplay code if a shake is used.
	const float camOffsetY = 3f;
	const float camOffsetY_Boss = 2f;
	const float camOffsetZ = -5f;
	
	public TextMesh text;
	
	public clMenuColorFader textFader;
	public clMenuScaler textScaler;
	
	public clMenuColorFader baseFader;
	public clMenuScaler baseScaler;
	
	float elapsedTime;
	int currentState;
	
	// Use this for initialization
	void Start () 
	{
		gameObject.transform.parent = clGameRefs.pMissionManager.pObject.transform;
		
		// Positioning before the fade-in keeps the banner from first appearing at its prefab spot.
		UpdatePosition();
		
		textFader.SetFadedOut();
		baseFader.SetFadedOut();
		baseScaler.SetScaledOut();
		
		textScaler.ScaleIn(false);
		textFader.FadeIn(false);
		
		baseScaler.ScaleIn(false);
		baseFader.FadeIn(false);
		
		elapsedTime = 0.0f;
		currentState = 0;

		clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_INGAME_MISSION_ACOMPLISHED);
	}
	
	void UpdatePosition()
	{
		float newCamScale = clGameRefs.pCamera.pObject.GetComponent<Camera>().orthographicSize;
		
		// Scale follows the orthographic size relative to 5. Size 5 gives scale 1 and no extra
		// offset. Size 10 gives scale 2 and offsetScale -1, so the banner sits 3*2+1 = 7 units
		// above the camera, or 2*2+1 = 5 in Attack mode.
		float scaleNew = newCamScale / 5.0f;
		
		gameObject.transform.localScale = new Vector3(scaleNew, scaleNew, 1f);
		
		float offsetScale = 1.0f - (newCamScale / 5.0f);
		
		float offsetY = clGameData.pGame.pMode == clGameData.enGameMode.Attack ? camOffsetY_Boss : camOffsetY ;

		gameObject.transform.position = new Vector3(clGameRefs.pCamera.pTransform.position.x + (camOffsetX * scaleNew), 
					clGameRefs.pCamera.pTransform.position.y + (offsetY * scaleNew) - offsetScale, camOffsetZ);
	}
	
	void LateUpdate () 
	{
		switch(currentState)
		{
			case 0:
			
				elapsedTime += Time.deltaTime;
				
				if(elapsedTime > 2.0f)
				{
					textFader.FadeOut(false);
					// The text scaler is left alone, so only the base shrinks while both fade.
					baseFader.FadeOut(false);
					
					baseScaler.ScaleOut(false);
					
					currentState = 1;
				}
				UpdatePosition();
				break;
				
			case 1:
			
				if(textFader.IsIdle())
				{
					// State 2 stops further transitions, so the delayed destroy is requested only
					// once.
					currentState = 2;
					
					DestroyObject(this.gameObject, 0.2f);
				}
				UpdatePosition();
				break;
				
			case 2:
				break;
			default:
				break;
		}
	
	
	}
	
	public void SetText(string theText)
	{
		text.text = theText;
	}
}
