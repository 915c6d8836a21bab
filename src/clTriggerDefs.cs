/*
 * Static tables for the seven trigger kinds, each indexed by the trigger ID constants 0 to 6, plus
 * a Resources path prefix and a shared z order.
 */
using UnityEngine;

public class clTriggerDefs {
	
	public const int cTYPE_COUNT	= 7;
	/// <summary>
	/// Holds one width per trigger type, sized by cTYPE_COUNT and all zero when created.
	/// </summary>
	public static float[] cWIDTH_SIZE = new float[cTYPE_COUNT];
	
	public const float		cZORDER	= 2.0f;

	public const int cTRIGGER_A = 0;
	public const int cTRIGGER_B = 1;
	public const int cTRIGGER_C = 2;
	public const int cTRIGGER_D = 3;
	public const int cTRIGGER_E = 4;
	public const int cTRIGGER_F = 5;
	public const int cTRIGGER_G = 6;
	
	public const string  cASSET_PATH    = "Triggers/Trigger_";
	
	/// <summary>
	/// Two rows of seven entries each, one value per trigger ID per row; every entry is 21.4.
	/// </summary>
	public static float[][] cTRACK_POSITION_Y = new float[][]{
		new float[]{21.4f, 21.4f, 21.4f, 21.4f, 21.4f, 21.4f, 21.4f},
		new float[]{21.4f, 21.4f, 21.4f, 21.4f, 21.4f, 21.4f, 21.4f},
	};
	
	/// <summary>
	/// Entry order follows the trigger IDs, which the JUNGLE comments label A to G; only the second
	/// field differs between entries.
	/// </summary>
	public static clGameElementDefs.stGameElementInfo[] cINFO_DEF = new clGameElementDefs.stGameElementInfo[]{
		new clGameElementDefs.stGameElementInfo(0,	10, 0, 0), //JUNGLE A
		new clGameElementDefs.stGameElementInfo(0,	11, 0, 0), //JUNGLE B
		new clGameElementDefs.stGameElementInfo(0,	12, 0, 0), //JUNGLE C
		new clGameElementDefs.stGameElementInfo(0,	9, 0, 0), //JUNGLE D
		new clGameElementDefs.stGameElementInfo(0,	13, 0, 0), //JUNGLE E
		new clGameElementDefs.stGameElementInfo(0,	14, 0, 0), //JUNGLE F
		new clGameElementDefs.stGameElementInfo(0,	15, 0, 0), //JUNGLE G
	};
	
	/// <summary>
	/// Each entry pairs an ID constant with a name and a single-letter suffix, listed in ID order
	/// so that the array index equals the ID.
	/// </summary>
	public static clGameElementDefs.stGameElementAssetDef[] cTYPES_DEF = new clGameElementDefs.stGameElementAssetDef[]{
		new clGameElementDefs.stGameElementAssetDef(cTRIGGER_A,	"TRG_A",	"A"),
		new clGameElementDefs.stGameElementAssetDef(cTRIGGER_B,	"TRG_B",	"B"),
		new clGameElementDefs.stGameElementAssetDef(cTRIGGER_C,	"TRG_C",	"C"),
		new clGameElementDefs.stGameElementAssetDef(cTRIGGER_D,	"TRG_D",	"D"),
		new clGameElementDefs.stGameElementAssetDef(cTRIGGER_E,	"TRG_E",	"E"),
		new clGameElementDefs.stGameElementAssetDef(cTRIGGER_F,	"TRG_F",	"F"),
		new clGameElementDefs.stGameElementAssetDef(cTRIGGER_G,	"TRG_G",	"G"),
	};
}
