/*
 * Static lookup tables for six item types, indexed by the cITEM_ constants 0 to 5. Each array
 * keeps one entry per type in that order, so a new type needs cTYPE_COUNT raised and an entry
 * added to cWIDTH_SIZE, both rows of each position table, cINFO_DEF and cTYPES_DEF.
 */
using System;
using UnityEngine;

/// <summary>
/// In both position tables, row 0 is portrait and row 1 landscape, and the column is the item type;
/// for example, cTRACK_POSITION_Y[1][cITEM_C] is 0.85.
/// </summary>
public class clItemDefs
{
	// Enum
	public const int cTYPE_COUNT = 6;

	// Asset paths
	public const string cASSET_PATH = "Items/Item_";

	// Asset types
	public const int cITEM_A = 0;
	public const int cITEM_B = 1;
	public const int cITEM_C = 2;
	public const int cITEM_D = 3;
	public const int cITEM_E = 4;
	public const int cITEM_F = 5;

	// Sizes
	public static float[] cWIDTH_SIZE = new float[] {8.0f, 8.0f, 8.0f, 0.0f, 8.0f, 8.0f};

	// Positions
	public static float[][] cTRACK_POSITION_Y = new float[][]
	{
		// Minimise(Portrait)
		new float[] {-0.30f, 0.0f, 0.00f, 0.0f, -0.36f, -0.36f},
		// Maximise(Landscape)
		new float[] {0.57f, 0.0f, 0.85f, 0.0f, 0.57f, 0.57f}
	};
	
	/// <summary>
	/// The same row and column layout as the track positions; for example, the landscape entry for
	/// cITEM_A is -1.11, and every portrait entry is 0.
	/// </summary>
	public static float[][] cTRACK_COLLISION_POSITION_Y = new float[][]
	{
		// Minimise(Portrait)
		new float[] {0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f},
		// Maximise(Landscape)
		new float[] {-1.11f, 0.0f, 0.00f, 0.0f, -36.0f, -36.0f}
	};


	// Stats
	public static clGameElementDefs.stGameElementInfo[] cINFO_DEF = new clGameElementDefs.stGameElementInfo[]
	{ //aType,					aAsset,	aOverwrite, aRenderChange
		new clGameElementDefs.stGameElementInfo(0, 6, 0, 1),
		new clGameElementDefs.stGameElementInfo(0, 6, 0, 1),
		new clGameElementDefs.stGameElementInfo(0, 0, 0, 0),
		new clGameElementDefs.stGameElementInfo(0, 0, 0, 0),
		new clGameElementDefs.stGameElementInfo(0, 7, 0, 1),
		new clGameElementDefs.stGameElementInfo(0, 8, 0, 1)
	}; 

	// Assets
	public static clGameElementDefs.stGameElementAssetDef[] cTYPES_DEF =
	{ //aType,	aType,			aPostFix
		new clGameElementDefs.stGameElementAssetDef(cITEM_A, "ITM_A", "A"),
		new clGameElementDefs.stGameElementAssetDef(cITEM_B, "ITM_B", "B"),
		new clGameElementDefs.stGameElementAssetDef(cITEM_C, "ITM_C", "C"),
		new clGameElementDefs.stGameElementAssetDef(cITEM_D, "ITM_D", "D"),
		new clGameElementDefs.stGameElementAssetDef(cITEM_E, "ITM_E", "E"),
		new clGameElementDefs.stGameElementAssetDef(cITEM_F, "ITM_F", "F")
	};
}
