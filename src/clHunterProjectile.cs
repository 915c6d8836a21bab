using UnityEngine;

/// <summary>
/// Shockwave that slides along the ground in +X, hugging and tilting to the surface, until it times
/// out or finishes its hit animation.
/// </summary>
public class clHunterProjectile : MonoBehaviour
{
	public struct stRayGround
	{
		// Whether ground was hit
		public bool pHit;	
		// The distance from the raycast origin to the collision point.
		public float pDistance;
		// Point of collision between the ray and the object.
		public Vector3 pPoint;
		// The transform of the object hit
		public Transform pTransform;
		// The angle of the ground we're hitting
		public float pAngle;
		// The normal of the surface the ray hit.
		public Vector3 pNormal;
	} // stRayGround
	
	private enum enPrgCtrl
	{
		Null = 0,
		Run,
		Hit,
	} // enPrgCtrl
	
	private bool pEnabled;
	private Transform pTransform;
	private enPrgCtrl pPrgCtrl;
	
	// Collision and raycasting
	private int pLayerMask_Ground;		// Layer mask used for ground raycasting
	stRayGround pRayGround = new stRayGround();
	
	// Movement
	private Vector3 pMoveDirection;
	private float pGroundHeight;
	
	// Constants
	private float cMOVE_RUN_SPEED = 23f;
	private float cMOVE_HIT_SPEED = 11f;
	private float cROTATION_SPEED = 16f;
	
	private float cTIME_TO_AUTO_DESTRUCT = 3f;
	
	// Counters
	private float pTime;
	private float pDeltaTime;
	
	// Animation
	public clHoldersField.clTA pShockwave;
	private bool pAnimHit;
	
	// Methods
	private void mCheckGround()
	{
		// Cast from half a unit above over two units, so ground up to 1.5 below the pivot is still
		// found.
		Vector3 lOrigin = new Vector3(pTransform.position.x, pTransform.position.y + 0.5f, pTransform.position.z);
		Ray lRay = new Ray(lOrigin, -Vector3.up);
		RaycastHit lHit = new RaycastHit();

		if (Physics.Raycast(lRay, out lHit, 2.0f, pLayerMask_Ground))
		{
			// Only when normal changes we calculate angle, for performance usage.
			if (pRayGround.pNormal != lHit.normal)
			{
				// Calculates the angle between ray and normal.
				float lAngle = Vector3.Angle(lRay.direction, lHit.normal);
				// The real angle of the ground
				float lActualAngle = 180f - lAngle;

				// Euler angles can be both positive and negative. This is what determines it.
				pRayGround.pAngle = (lHit.normal.x > 0) ? -lActualAngle : lActualAngle;
			}
			
			// On a miss pPoint keeps the last hit, so mMove holds to the previous ground height
			// instead of dropping.
			pRayGround.pHit = true;
			pRayGround.pDistance = lHit.distance;
			pRayGround.pPoint = lHit.point;
			pRayGround.pTransform = lHit.transform;
			pRayGround.pNormal = lHit.normal;
		}
		else
		{
			pRayGround.pHit = false;
			pRayGround.pTransform = null;
		}
	} // mCheckGround
	
	private void mAlignWithGround()
	{
		if (pRayGround.pHit)
		{
			Quaternion lAngle = Quaternion.Euler(new Vector3(0f, 0f, pRayGround.pAngle));
			// Eased rotation; for example with a delta of 0.02 s it covers about 32% of the
			// remaining angle that frame.
			pTransform.rotation = Quaternion.Slerp(pTransform.rotation, lAngle, pDeltaTime * cROTATION_SPEED);
		}
	} // mAlignWithGround
	
	private void mGetGroundHeight()
	{
		// Flat ground gets a slightly higher offset than slopes in either direction.
		if (pRayGround.pAngle == 0f)
		{
			pGroundHeight = 0.34f;
			return;
		}
		
		if (pRayGround.pAngle > 0f)
		{
			pGroundHeight = 0.32f;
			return;
		}
		
		if (pRayGround.pAngle < 0f)
		{
			pGroundHeight = 0.32f;
			return;
		}
	} // mGetGroundHeight
	
	private void mMove(float aMoveSpeed)
	{
		float lMoveX = aMoveSpeed * pDeltaTime;
		pTransform.position = new Vector3(pTransform.position.x + lMoveX, pTransform.position.y, pTransform.position.z);
		
		// Order matters: the ground angle must be fresh before alignment and height selection use
		// it.
		mCheckGround();
		mAlignWithGround();
		mGetGroundHeight();
		
		float lMoveY = pRayGround.pPoint.y + pGroundHeight;
		pTransform.position = new Vector3(pTransform.position.x, lMoveY, pTransform.position.z);
	} // mMove
	
	/////////////////////////////////////////////////////////////////////////////
	// PUBLIC
	/////////////////////////////////////////////////////////////////////////////
	public void mAdjustOffsetY(float aOffsetY)
	{
		pShockwave.pTransform.localPosition = new Vector3(0f, aOffsetY, 0f);
	} // mAdjustOffsetY
	
	public void mHitTarget()
	{
		pShockwave.pAnimation.Play("Hit");
		pPrgCtrl = enPrgCtrl.Hit;
	}
	
	/////////////////////////////////////////////////////////////////////////////
	// MONO
	/////////////////////////////////////////////////////////////////////////////
	void Awake()
	{
		// Layer masks
		pLayerMask_Ground = 1 << LayerMask.NameToLayer("Ground");
		
		pTransform = transform;
	} // Awake
	
	void Start()
	{
		// Burst plays once, then Wave is queued to loop on as the travelling animation.
		pShockwave.pAnimation.Play("Burst");
		pShockwave.pAnimation.CrossFadeQueued("Wave");
		
		pAnimHit = false;
		pPrgCtrl = enPrgCtrl.Run;
		pEnabled = true;
	} // Start
	
	void Update()
	{
		// Pausing also freezes pTime, so the auto-destruct timer does not run while paused.
		if (!pEnabled || clGameData.pPaused)
			return;
		
		pDeltaTime = Time.deltaTime;
		pTime += pDeltaTime;
		
		switch (pPrgCtrl)
		{
			case enPrgCtrl.Run:
				// Auto destruct after a while
				if (pTime > cTIME_TO_AUTO_DESTRUCT)
				{
					Destroy(gameObject);
					return;
				}
			
				mMove(cMOVE_RUN_SPEED);
				break;
			case enPrgCtrl.Hit:
				// Waits until Hit is seen playing before watching for its end, so the object is
				// not destroyed in the frame before the animation starts.
				if (!pAnimHit)
				{
					if (pShockwave.pAnimation.IsPlaying("Hit"))
						pAnimHit = true;
				}
				else
				{
					if (!pShockwave.pAnimation.IsPlaying("Hit"))
					{
						Destroy(gameObject);
						return;
					}
				}
				
				mMove(cMOVE_HIT_SPEED);
				break;
		}
	} // Update
}
