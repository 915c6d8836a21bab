/*
 * Deactivates its own game object as soon as Awake runs.
 */
using UnityEngine;

public class clDEBUG_DisableOnAwake : MonoBehaviour {

	void Awake()
	{
		this.gameObject.SetActive(false);
	}
}
