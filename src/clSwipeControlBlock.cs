/*
 * Holds a block's index, size and laid-out position, which the swipe control sets, and draws its
 * size box when selected.
 */
using UnityEngine;

public class clSwipeControlBlock : MonoBehaviour {

	public int index;
	public Vector2 blockSize;
	public Vector3 originalPosition;
	public bool showSceneViewGizmos = true;

	void Start() 
	{
	
	}

	void Update() 
	{
	
	}

	void OnDrawGizmosSelected()
	{
		if ( !showSceneViewGizmos ) return;

		Gizmos.color = Color.cyan;
		Gizmos.DrawWireCube( this.transform.position, blockSize );
	}
}
