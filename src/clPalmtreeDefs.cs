/*
 * Holds static layout data for six jungle palmtree types: their asset definitions and widths, five
 * candidate trunk offsets per type relative to a platform, and index sets that pick one, two or
 * three of those offsets.
 */
using UnityEngine;

public class clPalmtreeDefs 
{
	/// <summary>
	/// Wraps one offset array so that the six per-type arrays can sit in a single array indexed by
	/// type ID.
	/// </summary>
	public struct stPalmtreeSpot
	{
		public Vector2[] pPosition;
		public stPalmtreeSpot(Vector2[] aPosition)
		{
			pPosition = aPosition;
		}
	}
	
	public const int cTYPE_COUNT = 6;
	public const int cJUNGLE_A = 0;
	public const int cJUNGLE_B = 1;
	public const int cJUNGLE_C = 2;
	public const int cJUNGLE_D = 3;
	public const int cJUNGLE_E = 4;
	public const int cJUNGLE_F = 5;
	
	public const string cASSET_PATH = "Palmtrees/Palmtree_";
    public const float cZORDER = 9F;
	
	/// <summary>
	/// All six types share width 8, indexed by type ID.
	/// </summary>
	public static float[] cWIDTH_SIZE = new float[] {8F,8F,8F,8F,8F,8F};
	
    /// <summary>
    /// Entries follow the type ID order, so cTYPES_DEF[id] describes type id.
    /// </summary>
    public static clGameElementDefs.stGameElementAssetDef[] cTYPES_DEF = new clGameElementDefs.stGameElementAssetDef[]
	{	new clGameElementDefs.stGameElementAssetDef(cJUNGLE_A, "PTJ_A", "Jungle_A"),
		new clGameElementDefs.stGameElementAssetDef(cJUNGLE_B, "PTJ_B", "Jungle_B"),
		new clGameElementDefs.stGameElementAssetDef(cJUNGLE_C, "PTJ_C", "Jungle_C"),
		new clGameElementDefs.stGameElementAssetDef(cJUNGLE_D, "PTJ_D", "Jungle_D"),
		new clGameElementDefs.stGameElementAssetDef(cJUNGLE_E, "PTJ_E", "Jungle_E"),
		new clGameElementDefs.stGameElementAssetDef(cJUNGLE_F, "PTJ_F", "Jungle_F")
	};
	
	//Available positions for the palmtree trunk relative to the platform in each level of jungle. This is used to choose random positions for different levels of jungle.
	public static Vector2[] cJUNGLE_IN_PLATFORM_POSITION_A = new Vector2[]{ new Vector2(-6.5F,0.9F), new Vector2(-4.2F,1.0F),  new Vector2(0.0F,1.0F), new Vector2( 4.1F,0.8F), new Vector2(6.5F,0.7F) };
	public static Vector2[] cJUNGLE_IN_PLATFORM_POSITION_B = new Vector2[]{ new Vector2(-6.6F,0.9F), new Vector2(-4.0F,0.9F), new Vector2(0.0F,1.0F), new Vector2( 3.8F,0.8F), new Vector2(5.9F,0.7F) };
	public static Vector2[] cJUNGLE_IN_PLATFORM_POSITION_C = new Vector2[]{ new Vector2(-6.1F,0.9F), new Vector2(-3.8F,1.0F),  new Vector2(0.0F,1.0F), new Vector2( 3.6F,0.8F), new Vector2(6.0F,0.7F) };
	public static Vector2[] cJUNGLE_IN_PLATFORM_POSITION_D = new Vector2[]{ new Vector2(-6.0F,1.0F), new Vector2(-4.0F,1.0F),  new Vector2(0.0F,1.0F), new Vector2( 3.5F,0.9F), new Vector2(6.7F,0.8F) };
	public static Vector2[] cJUNGLE_IN_PLATFORM_POSITION_E = new Vector2[]{ new Vector2(-6.2F,1.2F), new Vector2(-3.2F,1.8F),  new Vector2(0.0F,2.4F), new Vector2( 3.4F,2.9F), new Vector2(6.0F,3.2F) };
	public static Vector2[] cJUNGLE_IN_PLATFORM_POSITION_F = new Vector2[]{ new Vector2(-6.8F,3.5F), new Vector2(-2.9F,2.9F),  new Vector2(0.0F,2.5F), new Vector2( 3.9F,1.8F), new Vector2(6.8F,1.3F) };
	/// <summary>
	/// Indexed by type ID, from cJUNGLE_A to cJUNGLE_F. Each entry has five offsets ordered from
	/// left (negative x) to right, with the middle one at x 0. For types E and F the height climbs
	/// or drops across the platform.
	/// </summary>
	public static readonly stPalmtreeSpot[] cJUNGLE_IN_PLATFORM_POSITIONS = new stPalmtreeSpot[]
	{
		new stPalmtreeSpot(cJUNGLE_IN_PLATFORM_POSITION_A),
		new stPalmtreeSpot(cJUNGLE_IN_PLATFORM_POSITION_B),
		new stPalmtreeSpot(cJUNGLE_IN_PLATFORM_POSITION_C),
		new stPalmtreeSpot(cJUNGLE_IN_PLATFORM_POSITION_D),
		new stPalmtreeSpot(cJUNGLE_IN_PLATFORM_POSITION_E),
		new stPalmtreeSpot(cJUNGLE_IN_PLATFORM_POSITION_F)
	};
	
	/// <summary>
	/// Outer index k lists every allowed choice of k+1 spots, as rows of indexes into a type's five
	/// offsets. The two-spot rows never pair neighbouring indexes; for example, {1,3} takes the
	/// second and fourth offsets. The only three-spot row takes the two outer offsets and the
	/// middle one.
	/// </summary>
	public static int[][,] cJUNGLE_PLATFORM_SPOT = new int[][,]
		{ new int[5,1]{ {0},{1},{2},{3},{4} },
		  new int[6,2]{ {0,2},{0,3},{0,4},{1,3},{1,4},{2,4} },
		  new int[1,3]{ {0,2,4} }	};	
}
