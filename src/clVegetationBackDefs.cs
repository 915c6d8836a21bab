/*
 * Holds static tuning data for the back vegetation layer: counts, spacing and angle values, an
 * asset path prefix, and per-type tables. cTYPES_DEF pairs each type id from 0 to 9 with two
 * strings, and cWIDTH_SIZE gives all ten types the same width of 8. Nothing here computes
 * anything; the values are only declared.
 */
using UnityEngine;

public class clVegetationBackDefs
{
	public const int cTYPE_COUNT = 10;
	public const int cFREQUENCY = 11;
	public const float cDISTANCE = 1.5f;
	public const float cANGLE_Y = 0.26f;
	public const float cZORDER = 7f;
	/// <summary>
	/// Type ids run 0 to 9 in step with the rows of cTYPES_DEF and cWIDTH_SIZE, so an id can index
	/// either table.
	/// </summary>
	public const int cJUNGLE_A = 0;
	public const int cJUNGLE_B = 1;
	public const int cJUNGLE_C = 2;
	public const int cJUNGLE_D = 3;
	public const int cJUNGLE_E = 4;
	public const int cJUNGLE_F = 5;
	public const int cJUNGLE_G = 6;
	public const int cJUNGLE_H = 7;
	public const int cJUNGLE_I = 8;
	public const int cJUNGLE_J = 9;
	public const string cASSET_PATH = "Vegetation/Vegetation_Back_";


	public static float[] cWIDTH_SIZE = {8f, 8f, 8f, 8f, 8f, 8f, 8f, 8f, 8f, 8f};
	/// <summary>
	/// Six spot entries labelled A to F. Each pairs a position, whose z of 7 matches cZORDER, with
	/// a second vector that is non-zero only for E and F.
	/// </summary>
	public static readonly clGameElementDefs.stGameElementSpot[] cPLATFORM_POT_POSITIONS = 
	{ 
		new clGameElementDefs.stGameElementSpot(new Vector3(-7.1f, 2.8f, 7f), new Vector3(0f, 0f, 0f)), //Jungle_A
		new clGameElementDefs.stGameElementSpot(new Vector3(-7.1f, 2.8f, 7f), new Vector3(0f, 0f, 0f)), //Jungle_B
		new clGameElementDefs.stGameElementSpot(new Vector3(-7.1f, 2.8f, 7f), new Vector3(0f, 0f, 0f)), //Jungle_C
		new clGameElementDefs.stGameElementSpot(new Vector3(-7.2f, 2.8f, 7f), new Vector3(0f, 0f, 0f)), //Jungle_D
		new clGameElementDefs.stGameElementSpot(new Vector3(-7.12f, 3.1f, 7f), new Vector3(0f, 0f, 9.5f)), //Jungle_E
		new clGameElementDefs.stGameElementSpot(new Vector3(-7.3f, 5.6f, 7f), new Vector3(0f, 0f, -9.5f)), //Jungle_F
	};

	
	public static clGameElementDefs.stGameElementAssetDef[] cTYPES_DEF = 
	{
		new clGameElementDefs.stGameElementAssetDef(cJUNGLE_A, "VEGB_A", "Jungle_A"),
		new clGameElementDefs.stGameElementAssetDef(cJUNGLE_B, "VEGB_B", "Jungle_B"),
		new clGameElementDefs.stGameElementAssetDef(cJUNGLE_C, "VEGB_C", "Jungle_C"),
		new clGameElementDefs.stGameElementAssetDef(cJUNGLE_D, "VEGB_D", "Jungle_D"),
		new clGameElementDefs.stGameElementAssetDef(cJUNGLE_E, "VEGB_E", "Jungle_E"),
		new clGameElementDefs.stGameElementAssetDef(cJUNGLE_F, "VEGB_F", "Jungle_F"),
		new clGameElementDefs.stGameElementAssetDef(cJUNGLE_G, "VEGB_G", "Jungle_G"),
		new clGameElementDefs.stGameElementAssetDef(cJUNGLE_H, "VEGB_H", "Jungle_H"),
		new clGameElementDefs.stGameElementAssetDef(cJUNGLE_I, "VEGB_I", "Jungle_I"),
		new clGameElementDefs.stGameElementAssetDef(cJUNGLE_J, "VEGB_J", "Jungle_J")
	};
}
