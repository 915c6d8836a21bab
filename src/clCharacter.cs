using UnityEngine;

/// <summary>
/// Base of the runner and the hunter: body, shadow and particle holders taken from the object's
/// children on Awake, movement through the CharacterController with gravity by mode, the ground
/// probe, lanes and particles. Subclasses overriding Awake or Start must call them.
/// </summary>
public class clCharacter : clMonoBase {

	#region Constants
	/// <summary>
	/// Full energy, given on Start; the runner gets it back on leaving a vehicle.
	/// </summary>
	private const int cENERGY_FULL = 100;
	/// <summary>
	/// mSetInitialPosition looks for the ground from this far above the character.
	/// </summary>
	private const float cGROUND_SEARCH_HEIGHT = 10.0f;
	#endregion

	#region Enums
	/// <summary>
	/// Constants rather than an enum, since they are assigned to the int pType as they are.
	/// </summary>
	public class enCharacterType {
		public const int Runner = 0;
		public const int Hunter = 1;
	}

	public enum enShadowState {
		FadeIn,
		FadeOut
	}

	/// <summary>
	/// Normal: free gravity, for jumps and falls. Forced: while grounded the character is pressed
	/// into the ground with cGRAVITY_DOWNFORCE, so running over a step down keeps it grounded.
	/// </summary>
	public enum enGravityMode {
		Normal,
		Forced
	}
	#endregion

	#region Structures
	public struct stParticle {
		public bool pEnabled;
		public bool pCanFire;
		public bool pFired;

		public void mSetUp(bool aEnabled, bool aCanFire, bool aFired) {
			pEnabled = aEnabled;
			pCanFire = aCanFire;
			pFired = aFired;
		}
	}

	/// <summary>
	/// pLast is the lane left by the change in progress, pChange is true until the move ends.
	/// </summary>
	public struct stTrack {
		public int pCurrent;
		public int pLast;
		public bool pChange;

		public stTrack(int aCurrent, int aLast, bool aChange) {
			pCurrent = aCurrent;
			pLast = aLast;
			pChange = aChange;
		}
	}

	public struct stCharacterHolder {
		public Transform pTransform;
		public Animation pAnimation;
	}

	public struct stShadowHolder {
		public Transform pTransform;
		public MeshRenderer pMeshRender;
		public Animation pAnimation;
	}

	public struct stShadowCtrl {
		public float pTime;
		public bool pCanFadeIn;
		public bool pCanFadeOut;
		public enShadowState pState;
	}

	public struct stMove {
		public Vector3 pDirection;
		public float pSpeed;
	}

	public struct stJump {
		public float pNormal;
		public float pBoost;
	}

	public struct stGlide {
		public bool pAvailable;
		public bool pEnabled;
		public bool pThruster;
		public float pDuration;
		public float pForce;
	}

	public struct stWeight {
		public bool pAvailable;
		public bool pEnabled;
		public float pForce;
	}

	public struct stGravity {
		public float pForce;
	}

	public struct stParInst {
		public ParticleSystem pPSystem;
		public Transform pTransform;
	}

	public struct stParDust {
		public float pTime;
		public int pCount;
		public stParInst[] pParticles;
	}

	public struct stParHover {
		public stParInst pParticle;
	}
	#endregion

	#region Members
	protected int pCharID;
	protected int pEnergy;

	protected stCharacterHolder pCharacter;
	protected stShadowHolder pShadow;
	protected stShadowCtrl pShadowCtrl;
	protected stTrack pTrack;
	protected stMove pMove;
	protected stJump pJump;
	protected stGlide pGlide;
	protected stWeight pWeight;
	protected stGravity pGravity;
	protected enGravityMode pGravityMode;

	protected CharacterController pCharCtrl;
	protected clHazard.stRayGround pRayGround;

	protected stParDust pParDust;
	protected stParHover pParHover;
	/// <summary>
	/// Parent of the particles fired with aLocal; its local position follows the body's.
	/// </summary>
	protected Transform pParticles;
	protected Material pMaterial;
	#endregion

	#region Built-In Methods
	/// <summary>
	/// The object carries the CharacterController; its children "Character" (the body, with its
	/// Animation), "Shadow" (MeshRenderer and Animation) and "Particles" fill the holders.
	/// </summary>
	public override void Awake() {
		base.Awake();

		pCharCtrl = GetComponent<CharacterController>();

		pCharacter.pTransform = pTransform.Find("Character");
		pCharacter.pAnimation = pCharacter.pTransform.GetComponent<Animation>();

		pShadow.pTransform = pTransform.Find("Shadow");
		pShadow.pMeshRender = pShadow.pTransform.GetComponent<MeshRenderer>();
		pShadow.pAnimation = pShadow.pTransform.GetComponent<Animation>();

		pParticles = pTransform.Find("Particles");
	}

	/// <summary>
	/// Defaults only; subclasses set their own values after calling it.
	/// </summary>
	public virtual void Start() {
		pEnergy = cENERGY_FULL;
		pGravity.pForce = clGameDefs.cGRAVITY_NORMAL;
		pGravityMode = enGravityMode.Normal;
		pShadowCtrl.pCanFadeIn = true;
		pShadowCtrl.pCanFadeOut = true;
	}
	#endregion

	#region Movement
	/// <summary>
	/// Sets the horizontal speed. On the ground the vertical speed starts again from the gravity
	/// mode; in the air it is left alone, so a jump or fall carries on.
	/// </summary>
	protected void mMoveDirection(float aSpeed) {
		pMove.pDirection.x = aSpeed;

		if(pCharCtrl.isGrounded)
			pMove.pDirection.y = (pGravityMode == enGravityMode.Forced) ? clGameDefs.cGRAVITY_DOWNFORCE : 0.0f;
	}

	protected void mMoveDirection() {
		mMoveDirection(pMove.pSpeed);
	}

	/// <summary>
	/// Applies gravity, less the glide thrust while it pushes, and moves by pMove for this frame.
	/// </summary>
	protected void mMoveCharacter() {
		pMove.pDirection.y -= (pGravity.pForce - pGlide.pForce) * pDeltaTime;
		pCharCtrl.Move(pMove.pDirection * pDeltaTime);
	}

	/// <summary>
	/// Tilts the character toward the ground's slope while the ground is nearer than
	/// aRotateDistance, and back to level above that; aRotateAngle is the turn rate.
	/// </summary>
	protected void mAlignWithGround(float aRotateAngle, float aRotateDistance) {
		float _angle = 0.0f;

		if(pRayGround.pHit && pRayGround.pDistance < aRotateDistance)
			_angle = pRayGround.pAngle.pDeg;

		Quaternion _rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, _angle));
		pTransform.rotation = Quaternion.Slerp(pTransform.rotation, _rotation, pDeltaTime * aRotateAngle);
	}
	#endregion

	#region Ground
	/// <summary>
	/// Casts down from the character's position plus aOffset on the Ground layer. A miss clears
	/// pHit and pTransform and keeps the last distance, point, normal and angle.
	/// </summary>
	protected void mRaycastGround(Vector2 aOffset, float aDistance, bool aDrawRay) {
		Vector3 _position = new Vector3(pTransform.position.x + aOffset.x, pTransform.position.y + aOffset.y, pTransform.position.z);
		Ray _ray = new Ray(_position, -Vector3.up);

		if(aDrawRay) {
			Debug.DrawRay(_ray.origin, (_ray.direction * aDistance), Color.blue);
		}

		pRayGround.mCast(_ray, aDistance, pLayerMask.pGround);
	}

	/// <summary>
	/// Puts the character aGroundLevel.x ahead of where it stands, on the lane at depth aZOrder, aGroundLevel.y above
	/// the ground found below (its height is kept when none is found), with the body and the
	/// particles at the lane's local height aLocalPosY.
	/// </summary>
	protected void mSetInitialPosition(Vector2 aGroundLevel, float aLocalPosY, float aZOrder) {
		pCharacter.pTransform.localPosition = new Vector3(pCharacter.pTransform.localPosition.x, aLocalPosY, pCharacter.pTransform.localPosition.z);
		pParticles.localPosition = pCharacter.pTransform.localPosition;

		Vector3 _position = new Vector3(pTransform.position.x + aGroundLevel.x, pTransform.position.y, aZOrder);
		pTransform.position = _position;

		mRaycastGround(new Vector2(0.0f, cGROUND_SEARCH_HEIGHT), cGROUND_SEARCH_HEIGHT * 2.0f, false);

		if(pRayGround.pHit)
			_position.y = pRayGround.pPoint.y + aGroundLevel.y;

		pTransform.position = _position;
	}

	/// <summary>
	/// Makes aTrack the current lane. aImmediate starts the move to it (the subclass moves the
	/// character while pTrack.pChange is set); otherwise only the lane is recorded and the caller
	/// places the character.
	/// </summary>
	protected void mSetTrack(int aTrack, bool aImmediate) {
		pTrack.pLast = pTrack.pCurrent;
		pTrack.pCurrent = aTrack;
		pTrack.pChange = aImmediate;
	}
	#endregion

	#region Particles
	/// <summary>
	/// Spawns "Particles/PAR_" + aParticle. Local: under pParticles at aOffset, so it follows the
	/// body. Otherwise: in the playfield's particle folder, at the body's position plus aOffset.
	/// </summary>
	protected void mFireParticle(string aParticle, Vector3 aOffset, bool aLocal, bool aCheckQuality) {
		if(aParticle.Length > 0) {
			string _path = "Particles/PAR_" + aParticle;
			GameObject _instance = Instantiate(Resources.Load(_path)) as GameObject;

			if(_instance != null) {
				_instance.name = aParticle;

				if(aLocal == false) {
					_instance.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(105);
					_instance.transform.position = pTransform.TransformPoint(pCharacter.pTransform.localPosition) + aOffset;
				}
				else {
					_instance.transform.parent = pParticles;
					_instance.transform.localPosition = aOffset;
				}
			}
		}
	}

	protected void mKillAllParticles(bool aImmediately) {
		// From the last child down, so Destroy does not shift the indices still to be visited.
		int _count = (pParticles.childCount - 1);

		for(int _i = _count; _i >= 0; _i--) {
			Transform _particle = pParticles.GetChild(_i);

			if(aImmediately)
				Destroy(_particle.gameObject);
			else {
				clAutoDestructParticleSystem _autodestruct = _particle.GetComponent<clAutoDestructParticleSystem>();

				// Looping systems are let finish; anything else goes at once.
				if(_autodestruct != null)
					_autodestruct.KillLoop();
				else
					Destroy(_particle.gameObject);
			}
		}
	}

	/// <summary>
	/// The pool sits under the character itself, not pParticles, so mKillAllParticles leaves it
	/// alone; each puff is placed in world space when fired.
	/// </summary>
	protected void mCacheParticlesDust(string aParticle, int aCount) {
		pParDust.pTime = 0.0f;
		pParDust.pCount = aCount;
		pParDust.pParticles = new stParInst[aCount];

		for(int _i = 0; _i < aCount; _i++)
			pParDust.pParticles[_i] = mCacheParticle(aParticle);
	}

	/// <summary>
	/// Cached hidden; the subclass shows and hides it.
	/// </summary>
	protected void mCacheParticlesHover(string aParticle) {
		pParHover.pParticle = mCacheParticle(aParticle);
		pParHover.pParticle.pTransform.gameObject.SetActive(false);
	}

	private stParInst mCacheParticle(string aParticle) {
		GameObject _instance = Instantiate(Resources.Load("Particles/PAR_" + aParticle)) as GameObject;
		_instance.name = aParticle;
		_instance.transform.parent = pTransform;

		stParInst _inst = new stParInst();
		_inst.pTransform = _instance.transform;
		_inst.pPSystem = _instance.GetComponent<ParticleSystem>();

		return _inst;
	}
	#endregion
}
