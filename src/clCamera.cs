using UnityEngine;

/// <summary>
/// Main game camera. Registers itself as clGameRefs.pCamera on Awake, frames the run with three
/// orthographic zoom levels and, in every mode but Null, follows the runner along x.
/// </summary>
public class clCamera : clMonoBase
{
	#region Constants

	// Orthographic half heights of the zoom levels; the medium one is the default.
	private const float cORTHO_SIZE_MIN = 7.0f;
	private const float cORTHO_SIZE_MED = 8.0f;
	private const float cORTHO_SIZE_MAX = 9.0f;
	// World units per second the ortho size moves toward the chosen level.
	private const float cZOOM_SPEED = 2.0f;

	// The camera sits this far ahead of the runner, so more of the track ahead is seen.
	private const float cOFFSET_DEFAULT = 4.0f;
	private const float cOFFSET_CENTER = 0.0f;
	private const float cOFFSET_SPEED = 4.0f;

	// Elements are created this far beyond the right edge of the widest view (a platform's width),
	// so they appear off screen.
	private const float cAPERTURE_MARGIN = 20.0f;

	// Screens at least this wide for their height count as wide.
	private const float cAR_WIDE = 1.5f;

	#endregion

	#region Enumerators

	public enum enAR
	{
		Standard,
		Wide
	}

	private enum enMode
	{
		Null,
		Follow,
		Center,
		Cruise,
		Attack,
		Abduction
	}

	private enum enZoom
	{
		Min,
		Med,
		Max
	}

	#endregion

	#region Structures

	public struct stSize
	{
		public float pWidth;
		public float pHeight;
	}

	/// <summary>
	/// Visible world size at the closest, medium and farthest zoom, and right now.
	/// </summary>
	public struct stViewSize
	{
		public stSize pMin;
		public stSize pMed;
		public stSize pMax;
		public stSize pCurrent;
	}

	/// <summary>
	/// pFront: distance from the camera x up to which level elements are created.
	/// </summary>
	public struct stAperture
	{
		public float pFront;
	}

	public struct stScreen
	{
		public float pWidth;
		public float pHeight;
		public float pAR;
	}

	public struct stShake
	{
		public int pMode;
		public float pAmount;
		public float pDecay;
		public float pDelay;
	}

	#endregion

	#region Public Members

	public stScreen pScreen;
	public stViewSize pViewSize;
	public stAperture pAperture;
	public enAR pAR;

	#endregion

	#region Private Members

	private Camera pCamera;
	private enMode pMode;
	private enZoom pZoom;
	private float pOffset;
	private float pOffsetTarget;
	private stShake pShake;
	private Vector3 pStartPosition;
	// Position before the shake is added.
	private Vector3 pPosition;

	#endregion

	#region Modes

	public void mModeFollow()
	{
		pMode = enMode.Follow;
		pOffsetTarget = cOFFSET_DEFAULT;
	}

	/// <summary>
	/// Centres the runner (deaths).
	/// </summary>
	public void mModeCenter()
	{
		pMode = enMode.Center;
		pOffsetTarget = cOFFSET_CENTER;
	}

	/// <summary>
	/// The hunter has walked away: nothing to frame behind the runner.
	/// </summary>
	public void mModeCruise()
	{
		pMode = enMode.Cruise;
		pOffsetTarget = cOFFSET_DEFAULT;
		mZoomCloser();
	}

	public void mModeAttackEnter()
	{
		pMode = enMode.Attack;
		mZoomFarther();
	}

	public void mModeAttackExit()
	{
		pMode = enMode.Follow;
		mZoomCloser();
	}

	public void mModeAbductionEnter()
	{
		pMode = enMode.Abduction;
		mZoomFarther();
	}

	public void mModeAbductionExit()
	{
		pMode = enMode.Follow;
		mZoomCloser();
	}

	public void mOffsetToCenter()
	{
		pOffsetTarget = cOFFSET_CENTER;
	}

	public void mOffsetToDefault()
	{
		pOffsetTarget = cOFFSET_DEFAULT;
	}

	#endregion

	#region Zoom

	/// <summary>
	/// One level out, as the hunter takes one step closer.
	/// </summary>
	public void mZoomOut()
	{
		if (pZoom < enZoom.Max)
		{
			pZoom++;
		}
	}

	/// <summary>
	/// Straight to the closest level (the hunter is pushed to its farthest step).
	/// </summary>
	public void mZoomCloser()
	{
		pZoom = enZoom.Min;
	}

	/// <summary>
	/// Straight to the farthest level (the hunter jumps to its closest step).
	/// </summary>
	public void mZoomFarther()
	{
		pZoom = enZoom.Max;
	}

	public float mGetDefaultOrthoSize()
	{
		return cORTHO_SIZE_MED;
	}

	private float mGetOrthoSize(enZoom aZoom)
	{
		switch (aZoom)
		{
			case enZoom.Min: return cORTHO_SIZE_MIN;
			case enZoom.Max: return cORTHO_SIZE_MAX;
		}
		return cORTHO_SIZE_MED;
	}

	private stSize mGetViewSize(float aOrthoSize)
	{
		stSize lSize;
		lSize.pHeight = aOrthoSize * 2.0f;
		lSize.pWidth = lSize.pHeight * pScreen.pAR;
		return lSize;
	}

	#endregion

	#region Shake

	/// <summary>
	/// Mode 1 shakes up and down, mode 2 also sideways; the amount shrinks by aDecay each frame
	/// after aDelay seconds.
	/// </summary>
	public void mSetShake(int aMode, float aAmount, float aDecay, float aDelay)
	{
		pShake.pMode = aMode;
		pShake.pAmount = aAmount;
		pShake.pDecay = aDecay;
		pShake.pDelay = aDelay;
	}

	private Vector3 mShake()
	{
		Vector3 lShake = Vector3.zero;

		if (pShake.pAmount > 0.0f)
		{
			if (pShake.pDelay > 0.0f)
			{
				pShake.pDelay -= pDeltaTime;
			}
			else
			{
				lShake.y = Random.Range(-pShake.pAmount, pShake.pAmount);
				if (pShake.pMode == 2)
				{
					lShake.x = Random.Range(-pShake.pAmount, pShake.pAmount);
				}
				pShake.pAmount = Mathf.Clamp(pShake.pAmount - pShake.pDecay, 0.0f, pShake.pAmount);
			}
		}

		return lShake;
	}

	#endregion

	#region Reset

	/// <summary>
	/// Back to the start position with the menu framing.
	/// </summary>
	public override void mReset()
	{
		pMode = enMode.Null;
		pZoom = enZoom.Max;
		pOffset = cOFFSET_DEFAULT;
		pOffsetTarget = cOFFSET_DEFAULT;
		pShake = new stShake();
		pPosition = pStartPosition;
		pTransform.position = pPosition;
		// The runner's fall turns the camera's trigger off (clRunner_A.mTriggerCamera); a new run needs it on.
		foreach (Collider lCollider in GetComponents<Collider>()) lCollider.enabled = true;
	}

	/// <summary>
	/// A revive rebuilds the level from the origin, so the camera goes back to the start.
	/// </summary>
	public void mRevive()
	{
		mReset();
		pZoom = enZoom.Min;
	}

	#endregion

	#region Built-In Methods

	public override void Awake()
	{
		base.Awake();

		pCamera = GetComponent<Camera>();

		pScreen.pWidth = Screen.width;
		pScreen.pHeight = Screen.height;
		pScreen.pAR = pScreen.pWidth / pScreen.pHeight;
		pAR = (pScreen.pAR < cAR_WIDE) ? enAR.Standard : enAR.Wide;

		pViewSize.pMin = mGetViewSize(cORTHO_SIZE_MIN);
		pViewSize.pMed = mGetViewSize(cORTHO_SIZE_MED);
		pViewSize.pMax = mGetViewSize(cORTHO_SIZE_MAX);
		pAperture.pFront = (pViewSize.pMax.pWidth / 2.0f) + cAPERTURE_MARGIN;

		pCamera.orthographicSize = cORTHO_SIZE_MED;
		pViewSize.pCurrent = pViewSize.pMed;
		pZoom = enZoom.Med;
		pOffset = cOFFSET_DEFAULT;
		pOffsetTarget = cOFFSET_DEFAULT;
		pStartPosition = pTransform.position;
		pPosition = pStartPosition;

		GameObject lObject = gameObject;
		clGameRefs.pCamera = new clGenericHolder<clCamera>();
		clGameRefs.pCamera.mAssign(ref lObject);
	}

	private void LateUpdate()
	{
		pDeltaTime = Time.deltaTime;

		float lStep = cZOOM_SPEED * pDeltaTime;
		pCamera.orthographicSize += Mathf.Clamp(mGetOrthoSize(pZoom) - pCamera.orthographicSize, -lStep, lStep);
		pViewSize.pCurrent = mGetViewSize(pCamera.orthographicSize);

		if (pMode != enMode.Null && clGameRefs.pRunner != null)
		{
			lStep = cOFFSET_SPEED * pDeltaTime;
			pOffset += Mathf.Clamp(pOffsetTarget - pOffset, -lStep, lStep);
			pPosition.x = clGameRefs.pRunner.pTransform.position.x + pOffset;
		}

		pTransform.position = pPosition + mShake();
	}

	#endregion
}
