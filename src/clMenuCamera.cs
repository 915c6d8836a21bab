/*
 * Registers the scene object named MenuCamera in clGameRefs, where HUD and tutorial code read its
 * Camera.
 */
using UnityEngine;

public class clMenuCamera : MonoBehaviour 
{
	void Awake()
	{
        // Set as the menu camera
        GameObject goHudCam = GameObject.Find("MenuCamera");
        clGameRefs.pMenuCamera = new clGenericHolder<clMenuCamera>();
		clGameRefs.pMenuCamera.mAssign(ref goHudCam);
	}
}
