/*
 * Handles a collectable with no attraction step. mCharacterImpact plays the coin sound, spawns the
 * particle at the item and launches the projectile from its screen position. Update then replays
 * the flight on each unpaused frame until the projectile lands, hides the object and returns to
 * idle. mDefaults re-enables the item in the idle state.
 */
using UnityEngine;

public class clItem_D : clItem {

	protected enum enPrgCtrl {
		Null,
		Collected
	}

	// cached
	private enPrgCtrl pPrgCtrl;

	private Vector3 origPos;		// start position on screenspace
	private Vector3 destPos;		// end position on screenspace
	private clDriveProjectile2D projectile;
	public GameObject collectParticle;

	public bool debugInit;			// buffer debug

	// --

	void Start () {
		projectile = pTransform.GetComponent<clDriveProjectile2D>();
		pAnimation = pTransform.GetComponent<Animation>();
	}

	// --

	public override void mCharacterImpact () {
		// sound
		clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_GOT_COIN);

		pPrgCtrl = enPrgCtrl.Collected;

		if (collectParticle != null) {
			GameObject cloneObj = Instantiate (collectParticle, pTransform.position, Quaternion.identity) as GameObject;
			cloneObj.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(105);
		}

		// Do Projectile Motion:
		origPos = Camera.main.WorldToScreenPoint(pTransform.position);
		// Aims 30% across the screen, for example x 576 and y 1020.6 on 1920x1080, at the item's
		// own screen depth.
		destPos = new Vector3(0.30f * Screen.width, 0.945f * Screen.height, origPos.z);
		projectile.Initialize((Vector2)origPos, (Vector2)destPos, 45.0f, 0.4f, false);
	}

	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE) {
		pPrgCtrl = enPrgCtrl.Null;
		pEnabled = true;
	}

	// --

	// Update is called once per frame

	public void Update () {
		if (debugInit) {
			debugInit = false;
			mCharacterImpact ();
		}

		// While paused or disabled the flight stops where it is, but the debug trigger above still
		// runs.
		if (pEnabled == false || clGameData.pPaused == true)
			return;

		switch (pPrgCtrl) {
			case enPrgCtrl.Collected:
				projectile.Process();
				pTransform.position = Camera.main.ScreenToWorldPoint(new Vector3(projectile.position.x, projectile.position.y, destPos.z));
				if (projectile.HasLanded()) {
					pPrgCtrl = enPrgCtrl.Null;
					gameObject.SetActive (false);
				}
			break;
			default:
			break;
		}
	}
}
