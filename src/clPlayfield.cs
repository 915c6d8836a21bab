using UnityEngine;

/// <summary>
/// Root of the level: one child folder per game element kind, indexed by the
/// clGameElementDefs.cGAME_ELEMENT_* ids, under which every spawned object is parented.
/// </summary>
public class clPlayfield : clMonoBase
{
	#region Constants

	private static readonly int[] cFOLDER_IDS = new int[] {
		clGameElementDefs.cGAME_ELEMENT_PLATFORM,
		clGameElementDefs.cGAME_ELEMENT_HAZARD,
		clGameElementDefs.cGAME_ELEMENT_ITEM,
		clGameElementDefs.cGAME_ELEMENT_ENEMY,
		clGameElementDefs.cGAME_ELEMENT_VEHICLE,
		clGameElementDefs.cGAME_ELEMENT_CHARACTER,
		clGameElementDefs.cGAME_ELEMENT_TRIGGER,
		clGameElementDefs.cGAME_ELEMENT_THROWABLE_ITEM,
		clGameElementDefs.cGAME_ELEMENT_PALMTREE,
		clGameElementDefs.cGAME_ELEMENT_VEGETATION_BACK,
		clGameElementDefs.cGAME_ELEMENT_VEGETATION_FRONT,
		clGameElementDefs.cGAME_ELEMENT_WALL,
		clGameElementDefs.cGAME_ELEMENT_PROJECTILE,
		clGameElementDefs.cGAME_ELEMENT_PARTICLE,
		clGameElementDefs.cGAME_ELEMENT_ANIMAL,
		clGameElementDefs.cGAME_ELEMENT_WAYPOINT,
		clGameElementDefs.cGAME_ELEMENT_WIDGET,
	};

	#endregion

	#region Private Members

	// Indexed by element id; ids without a folder stay null.
	private Transform[] pFolders;

	#endregion

	#region Public Methods

	public Transform mGetParentFolder(int aFolderID)
	{
		return pFolders[aFolderID];
	}

	public GameObject mGetGameObjectFromFolder(int aFolderID, string aName)
	{
		return pFolders[aFolderID].Find(aName).gameObject;
	}

	/// <summary>
	/// Destroys everything held in the folders; the folders themselves stay.
	/// </summary>
	public override void mReset()
	{
		for (int i = 0; i < cFOLDER_IDS.Length; i++)
		{
			foreach (Transform lChild in pFolders[cFOLDER_IDS[i]])
			{
				Destroy(lChild.gameObject);
			}
		}
	}

	#endregion

	#region Built-In Methods

	public override void Awake()
	{
		base.Awake();

		pFolders = new Transform[clGameElementDefs.cGAME_ELEMENT_WIDGET + 1];
		for (int i = 0; i < cFOLDER_IDS.Length; i++)
		{
			GameObject lFolder = new GameObject("Folder_" + cFOLDER_IDS[i]);
			lFolder.transform.parent = pTransform;
			pFolders[cFOLDER_IDS[i]] = lFolder.transform;
		}
	}

	#endregion
}
