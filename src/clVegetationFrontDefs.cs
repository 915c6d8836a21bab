/*
 * Holds static tuning data for the front vegetation layer, laid out like the back layer's table.
 * It has three type ids, 0 to 2, each with a width of 8 and two strings in cTYPES_DEF.
 */
using UnityEngine;

public class clVegetationFrontDefs 
{
	public const int cTYPE_COUNT = 3;
	public const int cFREQUENCY = 8;
	public const float cDISTANCE = 1.7f;
	public const float cANGLE_Y = 0.30375f;
	public const float cZORDER = 5.5f;
	public const string cASSET_PATH = "Vegetation/Vegetation_Front_";

	/// <summary>
	/// These ids match the row order of cTYPES_DEF and cWIDTH_SIZE.
	/// </summary>
	public const int cVEGETATION_FRONT_JUNGLE_A = 0;
	public const int cVEGETATION_FRONT_JUNGLE_B = 1;
	public const int cVEGETATION_FRONT_JUNGLE_C = 2;

	public static float[] cWIDTH_SIZE = {8f, 8f, 8f};
	/// <summary>
	/// Six spot entries; every position uses z 5.5, the same as cZORDER, and only the last two have
	/// a non-zero second vector.
	/// </summary>
	public static readonly clGameElementDefs.stGameElementSpot[] cPLATFORM_POT_POSITIONS = 
	{ 
		new clGameElementDefs.stGameElementSpot(new Vector3(-7.8f, 2.9f, 5.5f), new Vector3(0f, 0f, 0f)),
		new clGameElementDefs.stGameElementSpot(new Vector3(-7.8f, 2.9f, 5.5f), new Vector3(0f, 0f, 0f)),
		new clGameElementDefs.stGameElementSpot(new Vector3(-7.4f, 2.9f, 5.5f), new Vector3(0f, 0f, 0f)),
		new clGameElementDefs.stGameElementSpot(new Vector3(-7.4f, 2.9f, 5.5f), new Vector3(0f, 0f, 0f)),
		new clGameElementDefs.stGameElementSpot(new Vector3(-7.6f, 3.1f, 5.5f), new Vector3(0f, 0f, 9.5f)), //this is a tall element so we adjust it specially
		new clGameElementDefs.stGameElementSpot(new Vector3(-5.4f, 5.3f, 5.5f), new Vector3(0f, 0f, -9.5f)) //this is a tall element so we adjust it specially
	};
	
	public static clGameElementDefs.stGameElementAssetDef[] cTYPES_DEF = 
	{ 
		new clGameElementDefs.stGameElementAssetDef(cVEGETATION_FRONT_JUNGLE_A, "VEGF_A", "Jungle_A"),
		new clGameElementDefs.stGameElementAssetDef(cVEGETATION_FRONT_JUNGLE_B, "VEGF_B", "Jungle_B"),
		new clGameElementDefs.stGameElementAssetDef(cVEGETATION_FRONT_JUNGLE_C, "VEGF_C", "Jungle_C")
	};
}
