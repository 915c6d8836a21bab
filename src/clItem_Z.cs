/*
 * Pulls an item toward the runner once mAttracted moves it out of idle. Update only moves it while
 * it is in the attracted state and the game is unpaused.
 */
using UnityEngine;

public class clItem_Z : clItem {

	protected enum enPrgCtrl {
		Null,
		Attracted,
		Collected
	}

	// cached
	private enPrgCtrl pPrgCtrl;

	private Vector3 origPos;		// start position on screenspace
	private Vector3 destPos;		// end position on screenspace
	private clDriveProjectile2D projectile;
	public GameObject coinShadow;
	public GameObject collectParticle;
	public Transform pMeshes;

	public bool debugInit;			// buffer debug

	// --
	private int pTrack;
	private float pY;

	// --

	public override void mAttracted() {
		// if not yet attracted, set as attracted
		if (pPrgCtrl == enPrgCtrl.Null) {
			// Records the meshes' local y at the moment of attraction.
			pY = pMeshes.localPosition.y;
			pTrack = (pTransform.position.z < 2.5f) ? 0 : 1;
			pPrgCtrl = enPrgCtrl.Attracted;
		}
	}
		
	// --

	void Start () {
		
	}

	// Update is called once per frame

	public void Update () {

		if (pEnabled == false || clGameData.pPaused == true)
			return;

		switch (pPrgCtrl) {
			case enPrgCtrl.Attracted:
				Vector3 newPos = pTransform.position;

				// Moves at up to 12 units per second, then overrides y so the height snaps to the
				// runner plus a depth offset: z 5 gives 0.29 and z 0 gives -0.58.
				newPos = Vector3.MoveTowards(newPos, clGameRefs.pRunner.pTransform.position, 12.0f * Time.deltaTime);

				float yBuffer = ((newPos.z * 0.87f) / 5.0f);
				yBuffer -= 0.58f;
				newPos.y = clGameRefs.pRunner.pTransform.position.y + yBuffer;

				pTransform.position = newPos;

			break;
			default:
			break;
		}
	}
}
