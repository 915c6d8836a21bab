using UnityEngine;

/// <summary>
/// Base of the enemies: the enemy twin of clHazard, with the same particle and ground-probe helpers.
/// pAnimator and pParticles are set on the prefab, as for hazards.
/// </summary>
public class clEnemy : clMonoBase {

	protected clHazard.stRayGround pRayGround;
	protected AnimatorStateInfo pAnimLayerState;

	public Animator pAnimator;
	public Transform pParticles;

	#region Implementable Methods
	public virtual void mCharacterImpact() {
	}

	public virtual void mEventTriggerMission(Collider aCollider) {
	}

	/// <summary>
	/// Clears hit, distance and point only, as clHazard.mReset does.
	/// </summary>
	public override void mReset() {
		pRayGround.pDistance = 0f;
		pRayGround.pHit = false;
		pRayGround.pPoint = Vector3.zero;
	}
	#endregion

	#region Particles
	protected void mFireParticle(string aParticle, Vector3 aPosition, bool aLocal) {
		mFireParticle(aParticle, aPosition, aLocal, false);
	}

	protected void mFireParticle(string aParticle, Vector3 aPosition, bool aLocal, bool aCheckQuality) {
		if(aParticle.Length > 0) {
			GameObject _instance = Instantiate(Resources.Load("Particles/PAR_" + aParticle)) as GameObject;

			if(_instance != null) {
				_instance.name = aParticle;

				if(aLocal == false) {
					_instance.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(105);
					_instance.transform.position = aPosition;
				}
				else if(pParticles != null) {
					_instance.transform.parent = pParticles;
					_instance.transform.localPosition = aPosition;
				}
			}
		}
	}

	protected void mKillParticle(string aParticle) {
		mKillParticle(aParticle, false);
	}

	protected void mKillParticle(string aParticle, bool aImmediately) {
		if(pParticles == null)
			return;

		foreach(Transform _particle in pParticles) {
			if(string.CompareOrdinal(_particle.name, aParticle) == 0)
				mKill(_particle, aImmediately);
		}
	}

	protected void mKillAllParticles(bool aImmediately) {
		if(pParticles != null) {
			// From the last child down, so a Destroy does not shift the indices still to visit.
			for(int _i = (pParticles.childCount - 1); _i >= 0; _i--)
				mKill(pParticles.GetChild(_i), aImmediately);
		}
	}

	private void mKill(Transform aParticle, bool aImmediately) {
		clAutoDestructParticleSystem _autodestruct = aImmediately ? null : aParticle.GetComponent<clAutoDestructParticleSystem>();

		// Looping systems with the auto-destruct component are stopped so they can finish.
		if(_autodestruct != null)
			_autodestruct.KillLoop();
		else
			Destroy(aParticle.gameObject);
	}
	#endregion

	#region Ground
	/// <summary>
	/// Casts down from the enemy's position plus aOffset on the ground layer and fills pRayGround.
	/// </summary>
	protected bool mCheckGround(Vector3 aOffset, float aDistanceDirection, bool aDrawRay) {
		Ray _ray = new Ray(pTransform.position + aOffset, -Vector3.up);

		if(aDrawRay)
			Debug.DrawRay(_ray.origin, (_ray.direction * aDistanceDirection), Color.blue);

		return pRayGround.mCast(_ray, aDistanceDirection, pLayerMask.pGround);
	}
	#endregion
}
