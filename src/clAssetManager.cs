using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of level elements. An element is asked for by its kind (clGameElementDefs.cGAME_ELEMENT_*)
/// and its type id within that kind's defs, instantiated from the asset path the defs give and
/// parented under the playfield folder of its kind. Elements left behind the camera are taken
/// back and reused by later requests for the same kind and id; the mSetAsset* calls act on the
/// element created last.
/// </summary>
public class clAssetManager : clMonoBase
{
	#region Constants

	// Kinds instantiated ahead of time, one kind per mPerformCache call.
	private static readonly int[] cCACHE_KINDS = new int[] {
		clGameElementDefs.cGAME_ELEMENT_PLATFORM,
		clGameElementDefs.cGAME_ELEMENT_HAZARD,
		clGameElementDefs.cGAME_ELEMENT_ITEM,
		clGameElementDefs.cGAME_ELEMENT_TRIGGER,
		clGameElementDefs.cGAME_ELEMENT_PALMTREE,
		clGameElementDefs.cGAME_ELEMENT_VEGETATION_BACK,
		clGameElementDefs.cGAME_ELEMENT_VEGETATION_FRONT,
	};

	// Elements farther than this behind the left edge of the widest view are taken back.
	private const float cRECYCLE_MARGIN = 20.0f;

	#endregion

	#region Structures

	public struct stAsset
	{
		public int pType;
		public int pID;
		public GameObject pObject;
	}

	#endregion

	#region Private Members

	private List<stAsset> pAssets;
	private GameObject pCurrent;
	private int pCacheStep;

	#endregion

	#region Defs

	/// <summary>
	/// The asset def of a kind and type id, with the path its asset suffix is appended to.
	/// </summary>
	private clGameElementDefs.stGameElementAssetDef mGetAssetDef(int aType, int aID, out string aPath)
	{
		switch (aType)
		{
			case clGameElementDefs.cGAME_ELEMENT_PLATFORM:			aPath = clPlatformDefs.cASSET_PATH;				return clPlatformDefs.cTYPES_DEF[aID];
			case clGameElementDefs.cGAME_ELEMENT_HAZARD:			aPath = clHazardDefs.cASSET_PATH;				return clHazardDefs.cTYPES_DEF[aID];
			case clGameElementDefs.cGAME_ELEMENT_ITEM:				aPath = clItemDefs.cASSET_PATH;					return clItemDefs.cTYPES_DEF[aID];
			case clGameElementDefs.cGAME_ELEMENT_ENEMY:				aPath = clEnemyDefs.cASSET_PATH;				return clEnemyDefs.cTYPES_DEF[aID];
			case clGameElementDefs.cGAME_ELEMENT_VEHICLE:			aPath = clVehicleDefs.cASSET_PATH;				return clVehicleDefs.cTYPES_DEF[aID];
			case clGameElementDefs.cGAME_ELEMENT_CHARACTER:			aPath = clHunterDefs.cHUNTER_ASSET_PATH;		return clHunterDefs.cHUNTER_TYPES_DEF[aID];
			case clGameElementDefs.cGAME_ELEMENT_TRIGGER:			aPath = clTriggerDefs.cASSET_PATH;				return clTriggerDefs.cTYPES_DEF[aID];
			case clGameElementDefs.cGAME_ELEMENT_THROWABLE_ITEM:	aPath = clThrowableDefs.cTHROWABLE_ASSET_PATH;	return clThrowableDefs.cTHROWABLE_TYPES_DEF[aID];
			case clGameElementDefs.cGAME_ELEMENT_PALMTREE:			aPath = clPalmtreeDefs.cASSET_PATH;				return clPalmtreeDefs.cTYPES_DEF[aID];
			case clGameElementDefs.cGAME_ELEMENT_VEGETATION_BACK:	aPath = clVegetationBackDefs.cASSET_PATH;		return clVegetationBackDefs.cTYPES_DEF[aID];
			case clGameElementDefs.cGAME_ELEMENT_VEGETATION_FRONT:	aPath = clVegetationFrontDefs.cASSET_PATH;		return clVegetationFrontDefs.cTYPES_DEF[aID];
		}
		aPath = null;
		return new clGameElementDefs.stGameElementAssetDef(-1, null, null);
	}

	private int mGetTypeCount(int aType)
	{
		switch (aType)
		{
			case clGameElementDefs.cGAME_ELEMENT_PLATFORM:			return clPlatformDefs.cTYPES_DEF.Length;
			case clGameElementDefs.cGAME_ELEMENT_HAZARD:			return clHazardDefs.cTYPES_DEF.Length;
			case clGameElementDefs.cGAME_ELEMENT_ITEM:				return clItemDefs.cTYPES_DEF.Length;
			case clGameElementDefs.cGAME_ELEMENT_TRIGGER:			return clTriggerDefs.cTYPES_DEF.Length;
			case clGameElementDefs.cGAME_ELEMENT_PALMTREE:			return clPalmtreeDefs.cTYPES_DEF.Length;
			case clGameElementDefs.cGAME_ELEMENT_VEGETATION_BACK:	return clVegetationBackDefs.cTYPES_DEF.Length;
			case clGameElementDefs.cGAME_ELEMENT_VEGETATION_FRONT:	return clVegetationFrontDefs.cTYPES_DEF.Length;
		}
		return 0;
	}

	#endregion

	#region Pool

	private GameObject mInstantiate(int aType, int aID)
	{
		string lPath;
		clGameElementDefs.stGameElementAssetDef lDef = mGetAssetDef(aType, aID, out lPath);

		GameObject lObject = Instantiate(Resources.Load(lPath + lDef.pAssetPath)) as GameObject;
		lObject.name = lDef.pName;

		stAsset lAsset;
		lAsset.pType = aType;
		lAsset.pID = aID;
		lAsset.pObject = lObject;
		pAssets.Add(lAsset);

		return lObject;
	}

	/// <summary>
	/// Takes an element back: inactive and kept under the asset manager until asked for again.
	/// </summary>
	private void mRecycle(GameObject aObject)
	{
		aObject.SetActive(false);
		aObject.transform.parent = pTransform;
	}

	/// <summary>
	/// Takes back the active elements of one kind whose x is more than aDistance behind the camera.
	/// </summary>
	private void mDisable(int aType, float aDistance)
	{
		float lLimit = clGameRefs.pCamera.pTransform.position.x - aDistance;

		for (int i = 0; i < pAssets.Count; i++)
		{
			if (pAssets[i].pType == aType && pAssets[i].pObject.activeSelf && pAssets[i].pObject.transform.position.x < lLimit)
			{
				mRecycle(pAssets[i].pObject);
			}
		}
	}

	#endregion

	#region Public Methods

	/// <summary>
	/// Instantiates, inactive, one of each type id of the next kind in cCACHE_KINDS; true once all
	/// kinds are done.
	/// </summary>
	public bool mPerformCache()
	{
		int lType = cCACHE_KINDS[pCacheStep];

		for (int i = 0, l = mGetTypeCount(lType); i < l; i++)
		{
			mRecycle(mInstantiate(lType, i));
		}

		pCacheStep++;
		return (pCacheStep >= cCACHE_KINDS.Length);
	}

	/// <summary>
	/// Reuses an inactive element of this kind and type id, or instantiates a new one, and makes it
	/// the current element.
	/// </summary>
	public GameObject mCreateAsset(int aType, int aID)
	{
		pCurrent = null;

		for (int i = 0; i < pAssets.Count; i++)
		{
			if (pAssets[i].pType == aType && pAssets[i].pID == aID && !pAssets[i].pObject.activeSelf)
			{
				pCurrent = pAssets[i].pObject;
				break;
			}
		}

		if (pCurrent == null)
		{
			pCurrent = mInstantiate(aType, aID);
		}

		pCurrent.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(aType);
		pCurrent.SetActive(true);

		return pCurrent;
	}

	public void mSetAssetProperties(int aType, int aID, Vector3 aPosition, Vector3 aScale, float aRotZ)
	{
		mSetAssetProperties(aType, aID, aPosition, aScale, Quaternion.Euler(0.0f, 0.0f, aRotZ));
	}

	public void mSetAssetProperties(int aType, int aID, Vector3 aPosition, Vector3 aScale, Quaternion aRotation)
	{
		pCurrent.transform.position = aPosition;
		pCurrent.transform.localScale = aScale;
		pCurrent.transform.rotation = aRotation;

		// A hazard on the far lane stands higher, but its colliders stay at the near lane's height
		// (clHazardDefs.cTRACK_COLLISION_POSITION_Y), where the runner's box is on both lanes.
		Transform lColliders = pCurrent.transform.Find("Colliders");
		if (aType == clGameElementDefs.cGAME_ELEMENT_HAZARD && lColliders != null)
		{
			lColliders.localPosition = new Vector3(lColliders.localPosition.x, clHazardDefs.cTRACK_COLLISION_POSITION_Y[mGetTrack(aPosition.z)][aID], lColliders.localPosition.z);
		}
	}

	public void mSetAssetDefaults(int aType, int aID, int aBehavior, int aHUE)
	{
		pCurrent.GetComponent<clMonoBase>().mDefaults(aType, aID, aBehavior, aHUE);
	}

	/// <summary>
	/// Turns the element's solid colliders and its trigger colliders on or off.
	/// </summary>
	public void mSetAssetColliders(int aType, int aID, bool aTriggers, bool aColliders)
	{
		foreach (Collider lCollider in pCurrent.GetComponentsInChildren<Collider>(true))
		{
			lCollider.enabled = lCollider.isTrigger ? aTriggers : aColliders;
		}
	}

	public void mSetAssetMeshes(int aType, int aID, bool aEnabled)
	{
		foreach (Renderer lRenderer in pCurrent.GetComponentsInChildren<Renderer>(true))
		{
			lRenderer.enabled = aEnabled;
		}
	}

	/// <summary>
	/// Carries the current element (a hazard of type aID) under aParent, keeping its world place.
	/// </summary>
	public void mSetAssetParent(int aID, ref Transform aParent)
	{
		pCurrent.transform.parent = aParent;
	}

	/// <summary>The lane (clGameDefs.cTRACK_*) whose depth aZ is nearer to.</summary>
	private int mGetTrack(float aZ)
	{
		return (aZ < (clGameDefs.cTRACK_BOTTOM_ZORDER + clGameDefs.cTRACK_TOP_ZORDER) / 2.0f) ? clGameDefs.cTRACK_BOTTOM : clGameDefs.cTRACK_TOP;
	}

	/// <summary>
	/// The action (clGameElementDefs.cACTION_*) of the nearest active hazard or enemy that asks for one,
	/// from aPosX up to aDistance ahead on lane aTrack; cACTION_NULL when there is none. Double-lane
	/// elements are on both lanes; one that asks for no action (a flyer above its crate) hides none behind it.
	/// </summary>
	public int mGetAssetAction(float aPosX, float aDistance, int aTrack)
	{
		int lAction = clGameElementDefs.cACTION_NULL;
		float lNearest = aPosX + aDistance;

		for (int i = 0; i < pAssets.Count; i++)
		{
			clGameElementDefs.stGameElementInfo lInfo;
			switch (pAssets[i].pType)
			{
				case clGameElementDefs.cGAME_ELEMENT_HAZARD:	lInfo = clHazardDefs.cINFO_DEF[pAssets[i].pID]; break;
				case clGameElementDefs.cGAME_ELEMENT_ENEMY:		lInfo = clEnemyDefs.cINFO_DEF[pAssets[i].pID]; break;
				default: continue;
			}
			if (lInfo.pAction == clGameElementDefs.cACTION_NULL) continue;

			Vector3 lPosition = pAssets[i].pObject.transform.position;
			if (pAssets[i].pObject.activeInHierarchy && lPosition.x >= aPosX && lPosition.x <= lNearest &&
				(mGetTrack(lPosition.z) == aTrack || lInfo.pTrackSize == clGameElementDefs.cTRACKSIZE_DOUBLE))
			{
				lNearest = lPosition.x;
				lAction = lInfo.pAction;
			}
		}

		return lAction;
	}

	public void mDisablePlatforms(float aDistance)
	{
		mDisable(clGameElementDefs.cGAME_ELEMENT_PLATFORM, aDistance);
	}

	public void mDisablePalmtrees(float aDistance)
	{
		mDisable(clGameElementDefs.cGAME_ELEMENT_PALMTREE, aDistance);
	}

	public void mDisableVegetation(float aDistance)
	{
		mDisable(clGameElementDefs.cGAME_ELEMENT_VEGETATION_BACK, aDistance);
		mDisable(clGameElementDefs.cGAME_ELEMENT_VEGETATION_FRONT, aDistance);
	}

	/// <summary>
	/// Takes every element back, before the playfield folders are cleared.
	/// </summary>
	public override void mReset()
	{
		for (int i = 0; i < pAssets.Count; i++)
		{
			mRecycle(pAssets[i].pObject);
		}
		pCurrent = null;
	}

	#endregion

	#region Built-In Methods

	public override void Awake()
	{
		base.Awake();
		pAssets = new List<stAsset>();
		pCacheStep = 0;
	}

	/// <summary>
	/// Takes back whatever has fallen behind the widest view.
	/// </summary>
	private void Update()
	{
		if (clGameRefs.pCamera != null)
		{
			float lDistance = (clGameRefs.pCamera.pScript.pViewSize.pMax.pWidth / 2.0f) + cRECYCLE_MARGIN;
			for (int i = 0; i < pAssets.Count; i++)
			{
				if (pAssets[i].pObject.activeSelf && pAssets[i].pObject.transform.position.x < clGameRefs.pCamera.pTransform.position.x - lDistance)
				{
					mRecycle(pAssets[i].pObject);
				}
			}
		}
	}

	#endregion
}
