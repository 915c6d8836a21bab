/*
 * Base behaviour for hazards, offering shared helpers and empty virtual hooks. Ground checks cast
 * a ray straight down on the ground layer and leave the last hit in pRayGround, which mReset
 * partly clears. Particle effects are loaded by name from Resources and placed either under a
 * playfield folder in world space or under pParticles in local space. They are later found again
 * by that name so they can be stopped or destroyed. Other helpers tint renderer materials,
 * randomly mirror the object on X and play sounds.
 */
using UnityEngine;

public class clHazard : clMonoBase {

	#region Structures
	/// <summary>
	/// The same angle held in degrees and radians; mCast derives pRad from pDeg.
	/// </summary>
	public struct stAngle {
		public float pDeg;
		public float pRad;
	}

	/// <summary>
	/// Fields keep their values between casts. mCast mutates the struct in place when called on the
	/// pRayGround field.
	/// </summary>
	public struct stRayGround {
		public bool pHit;
		public float pDistance;
		public Vector3 pPoint;
		public Transform pTransform;
		public clHazard.stAngle pAngle;
		public Vector3 pNormal;

		/// <summary>
		/// Casts aRay on aLayerMask and keeps what it hit; a miss clears pHit and pTransform and keeps
		/// the last distance, point, normal and angle.
		/// </summary>
		public bool mCast(Ray aRay, float aDistance, int aLayerMask) {
			RaycastHit _hit;

			if(Physics.Raycast(aRay, out _hit, aDistance, aLayerMask)) {
				// The angle is recomputed only when the hit normal differs from the last one
				// stored.
				if(pNormal != _hit.normal) {
					float _angle = Vector3.Angle(aRay.direction, _hit.normal);
					float _deg = 180 - _angle;

					// Example: a ray (0,-1,0) hitting a normal (0.5,0.866,0) gives an angle of
					// 150, so _deg is 30. The normal's x is positive, so pDeg is -30 and pRad is
					// about -0.524. A flat normal (0,1,0) gives 0.
					pAngle.pDeg = (_hit.normal.x > 0) ? -_deg : _deg;
					pAngle.pRad = pAngle.pDeg * Mathf.PI / 180;
				}

				pHit = true;
				pDistance = _hit.distance;
				pPoint = _hit.point;
				pTransform = _hit.transform;
				pNormal = _hit.normal;
			}
			else {
				pHit = false;
				pTransform = null;
			}

			return pHit;
		}
	}
	#endregion

	public enum enGenesis {
		Null,
		Water,
		Fire,
		Other
	}

	protected clHazard.stRayGround pRayGround;
	protected AnimatorStateInfo pAnimLayerState;
	
	public Animator pAnimator;
	public Transform pParticles;
	public MeshRenderer[] pRenderer;

	/// <summary>
	/// These hooks are empty here, so calling them on a hazard that does not override them does
	/// nothing.
	/// </summary>
	public virtual void mCharacterImpact(Vector3 aPosition, bool aImmunity) {
	}

	public virtual void mCharacterImpact(Vector3 aPosition) {
	}

	public virtual void mEventTrigger(Collider aCollider) {
	}

	public virtual void mEventTriggerMission(Collider aCollider) {
	}
	
	public virtual void mCargoDrop() {
	}

	/// <summary>
	/// Transform, normal and angle are kept. A later hit with the same normal therefore reuses the
	/// stored angle.
	/// </summary>
	public override void mReset() {
		pRayGround.pDistance = 0f;
		pRayGround.pHit = false;
		pRayGround.pPoint = Vector3.zero;
	}

	/// <summary>
	/// Sets the hue, saturation and value that pHUE selects in clHazardDefs.cSHADER_DEF on the
	/// material of each renderer in pRenderer.
	/// </summary>
	protected void mSetShader() {
		if(pRenderer == null)
			return;

		// pHUE must be a valid index into cSHADER_DEF.
		clHazardDefs.stShader _shader = clHazardDefs.cSHADER_DEF[pHUE];

		foreach(MeshRenderer _renderer in pRenderer) {
			// Renderer.material gives each renderer its own material instance, so other objects
			// sharing the asset keep their colours.
			_renderer.material.SetFloat("_HueShift", _shader.pHueShift);
			_renderer.material.SetFloat("_Saturation", _shader.pSaturation);
			_renderer.material.SetFloat("_Value", _shader.pValue);
		}
	}

	protected void mSetMirror() {
		// Range(0,100) returns 0 to 99. Values 51 to 99 mirror, which is 49 chances in 100.
		int _mirror = UnityEngine.Random.Range(0, 100);
		// X is made positive first, so a previous mirror does not carry over.
		pTransform.localScale = new Vector3(Mathf.Abs(pTransform.localScale.x), pTransform.localScale.y, pTransform.localScale.z);

		if(_mirror > 50)
			pTransform.localScale = new Vector3(-pTransform.localScale.x, pTransform.localScale.y, pTransform.localScale.z);
	}

	protected void mPlaySound(int aSound) {
		// Without a sound manager the sound is skipped.
		if(clGameRefs.pSoundManager != null)
			clGameRefs.pSoundManager.mPlaySound(aSound);
	}

	/// <summary>
	/// An empty name does nothing. "Smoke" loads "Particles/PAR_Smoke". The instance is named
	/// "Smoke" so the kill methods can match it.
	/// </summary>
	protected void mFireParticle(string aParticle, Vector3 aPosition, Quaternion aRotation, bool aLocal = false, bool aCheckQuality = false) {
		if(aParticle.Length > 0) {
			string _path = "Particles/PAR_" + aParticle;
			GameObject _instance = Instantiate(Resources.Load(_path)) as GameObject;

			if(_instance != null) {
				_instance.name = aParticle;

				if(aLocal == false) {
					// In world mode the instance goes under playfield folder 105 with world
					// position and rotation.
					_instance.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(105);
					_instance.transform.position = aPosition;
					_instance.transform.rotation = aRotation;
				}
				else if(aLocal == true) {
					if(pParticles != null) {
						// In local mode the position and rotation are relative to pParticles.
						_instance.transform.parent = pParticles;
						_instance.transform.localPosition = aPosition;
						_instance.transform.localRotation = aRotation;
					}
				}
			}
		}
	}

	/// <summary>
	/// Same as the overload above, but the prefab keeps its own rotation.
	/// </summary>
	protected void mFireParticle(string aParticle, Vector3 aPosition, bool aLocal = false, bool aCheckQuality = false) {
		if(aParticle.Length > 0) {
			string _path = "Particles/PAR_" + aParticle;
			GameObject _instance = Instantiate(Resources.Load(_path)) as GameObject;

			if(_instance != null) {
				_instance.name = aParticle;

				if(aLocal == false) {
					_instance.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(105);
					_instance.transform.position = aPosition;
				}
				else if(aLocal == true) {
					if(pParticles != null) {
						_instance.transform.parent = pParticles;
						_instance.transform.localPosition = aPosition;
					}
				}
			}
		}
	}

	/// <summary>
	/// Every child whose name matches exactly is handled. Unity defers Destroy to the end of the
	/// frame, so destroying while iterating the children is allowed.
	/// </summary>
	protected void mKillParticle(string aParticle, bool aImmediately) {
		if(pParticles == null)
			return;

		foreach(Transform _particle in pParticles) {
			if(string.CompareOrdinal(_particle.name, aParticle) == 0) {
				if(aImmediately)
					Destroy(_particle.gameObject);
				else {
					// If the child has this component, its loop is stopped through KillLoop;
					// children without it are destroyed outright.
					clAutoDestructParticleSystem _autodestruct = _particle.GetComponent<clAutoDestructParticleSystem>();

					if(_autodestruct != null)
						_autodestruct.KillLoop();
					else
						Destroy(_particle.gameObject);
				}
			}
		}
	}

	protected void mKillAllParticles(bool aImmediately) {
		if(pParticles != null) {
			int _count = (pParticles.childCount - 1);

			// Children are walked from the last index down to zero.
			for(int _i = _count; _i >= 0; _i--) {
				Transform _particle = pParticles.GetChild(_i);

				if(aImmediately)
					Destroy(_particle.gameObject);
				else {
					clAutoDestructParticleSystem _autodestruct = _particle.GetComponent<clAutoDestructParticleSystem>();

					if(_autodestruct != null)
						_autodestruct.KillLoop();
					else
						Destroy(_particle.gameObject);
				}
			}
		}
	}

	/// <summary>
	/// The result lands in pRayGround. The debug ray shows only in the editor view.
	/// </summary>
	private bool mRayCast(Vector3 aPosition, float aDistanceDirection, Vector3 aDirection, bool aDrawRay) {
		Ray _ray = new Ray(aPosition, aDirection);

		if(aDrawRay) {
			Debug.DrawRay(_ray.origin, (_ray.direction * aDistanceDirection), Color.blue);
		}

		return pRayGround.mCast(_ray, aDistanceDirection, pLayerMask.pGround);
	}

	protected bool mCheckGround(float aDistanceX, float aDistanceY, float aDistanceDirection, bool aDrawRay) {
		// The origin is offset from this object's position by X and Y, keeping its Z.
		Vector3 _position = new Vector3(pTransform.position.x + aDistanceX, pTransform.position.y + aDistanceY, pTransform.position.z);
		Vector3 _direction = -Vector3.up;

		return mRayCast(_position, aDistanceDirection, _direction, aDrawRay);
	}

	protected bool mCheckGround(Vector3 aPosition, float aDistanceDirection, bool aDrawRay) {
		Vector3 _direction = -Vector3.up;

		return mRayCast(aPosition, aDistanceDirection, _direction, aDrawRay);
	}

	protected bool mCheckGround(Vector3 aPosition, float aDistanceX, float aDistanceY, float aDistanceDirection, bool aDrawRay) {
		// aPosition is a value copy, so the caller's vector is unchanged.
		aPosition.x += aDistanceX;
		aPosition.y += aDistanceY;

		Vector3 _direction = -Vector3.up;

		return mRayCast(aPosition, aDistanceDirection, _direction, aDrawRay);
	}
}
