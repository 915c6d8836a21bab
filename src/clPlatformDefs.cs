/*
 * Constant data for the six jungle platform types: their IDs, a shared asset path prefix, a depth
 * value, and per-type widths and asset definitions.
 */
using UnityEngine;

public class clPlatformDefs
{
    // Constantes
    public const int    cTYPE_COUNT  = 6;
    public const string cASSET_PATH  = "Platforms/Platform_";
    public const float  cZORDER      = 6.0f;

    /// <summary>
    /// The IDs run 0 to 5 and serve as indexes into cWIDTH_SIZE and cTYPES_DEF, so both arrays need
    /// cTYPE_COUNT entries in this order.
    /// </summary>
    public const int cPLATFORM_JUNGLE_A  = 0;
    public const int cPLATFORM_JUNGLE_B  = 1;
    public const int cPLATFORM_JUNGLE_C  = 2;
    public const int cPLATFORM_JUNGLE_D  = 3;
    public const int cPLATFORM_JUNGLE_E  = 4;
    public const int cPLATFORM_JUNGLE_F  = 5;

    // Holders
    public static float[] cWIDTH_SIZE = new float[] 
        { 20.0f, 20.0f, 20.0f, 20.0f, 20.0f, 20.0f };

    // Definições
    public static clGameElementDefs.stGameElementAssetDef[] cTYPES_DEF = new clGameElementDefs.stGameElementAssetDef[]
    {
        new clGameElementDefs.stGameElementAssetDef(cPLATFORM_JUNGLE_A, "PFJ_A", "Jungle_A"),
        new clGameElementDefs.stGameElementAssetDef(cPLATFORM_JUNGLE_B, "PFJ_B", "Jungle_B"),
        new clGameElementDefs.stGameElementAssetDef(cPLATFORM_JUNGLE_C, "PFJ_C", "Jungle_C"),
        new clGameElementDefs.stGameElementAssetDef(cPLATFORM_JUNGLE_D, "PFJ_D", "Jungle_D"),
        new clGameElementDefs.stGameElementAssetDef(cPLATFORM_JUNGLE_E, "PFJ_E", "Jungle_E"),
        new clGameElementDefs.stGameElementAssetDef(cPLATFORM_JUNGLE_F, "PFJ_F", "Jungle_F")
    };
}
