/*
 * Moves a shadowed collectable through idle, attracted and collected states kept in pPrgCtrl.
 * mAttracted pulls it toward the runner. mCharacterImpact plays the coin sound, spawns the
 * particle and launches the clDriveProjectile2D toward a screen corner. Update advances the
 * current state on each unpaused frame. mDefaults must run before reuse to restore the collider,
 * shadow and idle state.
 */
using UnityEngine;

public class clItem_A : clItem {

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

	public bool debugInit;			// buffer debug

	// --

	void Start () {
		projectile = pTransform.GetComponent<clDriveProjectile2D>();
		pAnimation = pTransform.GetComponent<Animation>();
	}

	// --

	private int pTrack;
	public Transform pCollider;

	// --

	private readonly Vector3 cSHADOW_DEFAULT_SCALE = new Vector3 (1.0f, 1.0f, 1.0f);

	public override void mCharacterImpact() {

		pPrgCtrl = enPrgCtrl.Collected;

		// sound
		clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_GOT_COIN);

		// effects:

		float shadowBuffer = 0.0f;
		float particleBuffer = 0.0f;
		// With a shadow, the screen target drops by 9% of the screen height and the particle
		// spawns 0.84 above the item.
		if (coinShadow != null) {
			coinShadow.SetActive (false);
			shadowBuffer = -0.09f;
			particleBuffer = 0.84f;
		}
		if (collectParticle != null) {
			GameObject cloneObj = Instantiate (collectParticle, new Vector3(pTransform.position.x, pTransform.position.y + particleBuffer, pTransform.position.z), Quaternion.identity) as GameObject;
			cloneObj.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(105);
		}

		// projectile:

		origPos = Camera.main.WorldToScreenPoint(pTransform.position);
		// On 1920x1080 with a shadow this is (68.16, 923.4), and without one y is 1020.6. The z
		// keeps the item's depth so Update can convert back.
		destPos = new Vector3(0.0355f * Screen.width, (0.945f + shadowBuffer) * Screen.height, origPos.z);
		projectile.Initialize((Vector2)origPos, (Vector2)destPos, 45.0f, 0.4f, false);
	}

	// --

	public override void mAttracted() {
		// if not yet attracted, set as attracted
		if (pPrgCtrl == enPrgCtrl.Null) {
			// Only an idle item becomes attracted, so calls while attracted or collected change
			// nothing.
			pTrack = (pTransform.position.z < 2.5f) ? 0 : 1;
			pPrgCtrl = enPrgCtrl.Attracted;
		}
	}

	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE) {
		mReset ();

		pPrgCtrl = enPrgCtrl.Null;
		pEnabled = true;
	}

	public override void mReset() {
		pCollider.localPosition = new Vector3 (0.0f, pCollider.localPosition.y, 0.0f);
		coinShadow.transform.localScale = cSHADOW_DEFAULT_SCALE;
		coinShadow.SetActive (true);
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
				Vector3 targetPos = clGameRefs.pRunner.pTransform.position;
				// Target height follows the runner, offset by depth: z 0 gives -0.58 and z 5 gives
				// 0.29.
				float yBuffer = ((pTransform.position.z * 0.87f) / 5.0f);
				yBuffer -= 0.58f;
				targetPos.y = clGameRefs.pRunner.pTransform.position.y + yBuffer;

				Vector3 newPos = Vector3.MoveTowards(pTransform.position, targetPos, 16.0f * Time.deltaTime);
				// Collider local y tracks depth, for example -1.11 at z 5, with local z fixed at
				// 1. mReset zeroes x and z again.
				float zBuffer = ((newPos.z * 1.11f) / 5.0f);
				zBuffer = -zBuffer;
				pCollider.localPosition = new Vector3(0.0f, zBuffer, 1.0f);

				// Each frame the shadow closes 40% of the gap to full scale while grounded, or 30%
				// of the gap toward zero in the air.
				if (clGameData.pRunner.pIsGrounded == true) coinShadow.transform.localScale = Vector3.Lerp (coinShadow.transform.localScale, cSHADOW_DEFAULT_SCALE, 0.4f);
				else coinShadow.transform.localScale = Vector3.Lerp (coinShadow.transform.localScale, Vector3.zero, 0.3f);

				pTransform.position = newPos;
			break;
			case enPrgCtrl.Collected:
				projectile.Process();
				pTransform.position = Camera.main.ScreenToWorldPoint(new Vector3(projectile.position.x, projectile.position.y, destPos.z));
				if (projectile.HasLanded()) {
					gameObject.SetActive (false);
					pPrgCtrl = enPrgCtrl.Null;
				}
			break;
			default:
			break;
		}
	}
}
