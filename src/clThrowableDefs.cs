/*
 * Static catalogue of the two throwable kinds: ID constants, a Resources path prefix and one asset
 * definition per ID, listed in ID order.
 */
using UnityEngine;

public class clThrowableDefs {
	
	public const int cTHROWABLES_TYPE_COUNT	= 2;
	public const int cTHROWABLE_E = 0;
	public const int cTHROWABLE_F = 1;
	
	public const string  cTHROWABLE_ASSET_PATH    = "Throwables/Throwable_";
	
	public static clGameElementDefs.stGameElementAssetDef[] cTHROWABLE_TYPES_DEF = new clGameElementDefs.stGameElementAssetDef[]{
		new clGameElementDefs.stGameElementAssetDef(cTHROWABLE_E,	"THR_E",	"E"),
		new clGameElementDefs.stGameElementAssetDef(cTHROWABLE_F,	"THR_F",	"F")
	};
}
