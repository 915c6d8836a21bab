/*
 * Runs a shadowless collectable through idle, attracted and collected states. mAttracted pushes
 * the collider's local z to 1 and starts homing. mCharacterImpact plays the sound, spawns the
 * particle and launches the projectile in screen space. Update moves or flies the item on each
 * unpaused frame until landing hides it. mDefaults puts the collider z back to 0 and the state to
 * idle before reuse.
 */
using UnityEngine;

public class clItem_B : clItem {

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
	public GameObject collectParticle;
	public Transform pCollider;

	public bool debugInit;			// buffer debug

	// --

	void Start () {
		projectile = pTransform.GetComponent<clDriveProjectile2D>();
		pAnimation = pTransform.GetComponent<Animation>();
	}

	// --

	private int pTrack;

	// --

	public override void mCharacterImpact () {

		// sound
		clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_GOT_COIN);

		pPrgCtrl = enPrgCtrl.Collected;

		if (collectParticle != null) {
			GameObject cloneObj = Instantiate (collectParticle, new Vector3(pTransform.position.x, pTransform.position.y, pTransform.position.z), Quaternion.identity) as GameObject;
			cloneObj.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(105);
		}

		// Do Projectile Motion:
		origPos = Camera.main.WorldToScreenPoint(pTransform.position);
		// On 1920x1080 the target is (68.16, 1020.6). Keeping origPos.z lets Update map the
		// projectile's pixels back at the item's depth.
		destPos = new Vector3(0.0355f * Screen.width, 0.945f * Screen.height, origPos.z);
		projectile.Initialize((Vector2)origPos, (Vector2)destPos, 45.0f, 0.4f, false);
	}

	// --

	public override void mAttracted() {

		// if not yet attracted, set as attracted
		if (pPrgCtrl == enPrgCtrl.Null) {
			pCollider.localPosition = new Vector3(pCollider.localPosition.x, pCollider.localPosition.y, 1.0f);

			// Only an idle item can become attracted, so repeated calls while homing or flying are
			// ignored.
			pTrack = (pTransform.position.z < 2.5f) ? 0 : 1;
			pPrgCtrl = enPrgCtrl.Attracted;
		}
	}

	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE) {
		pCollider.localPosition = new Vector3(pCollider.localPosition.x, pCollider.localPosition.y, 0.0f);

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

		if (!pEnabled || clGameData.pPaused) return;

		switch (pPrgCtrl) {
			case enPrgCtrl.Attracted:
				// Homes straight onto the runner's position at up to 16 units per second, with no
				// height offset.
				Vector3 newPos = Vector3.MoveTowards(pTransform.position, clGameRefs.pRunner.pTransform.position, 16.0f * Time.deltaTime);
				pTransform.position = newPos;
			break;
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
