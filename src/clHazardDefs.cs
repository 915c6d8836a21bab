/*
 * Static lookup data for 60 hazard types (cTYPE_COUNT). A hazard's type number is the index into
 * every per-type table: widths, two rows each of Z placement, Y placement and collision Y offset,
 * info records and asset definitions, each 60 entries long. Alongside these sit the behaviour
 * option rows, a 37-entry hue, saturation and value palette whose IDs equal their positions, and
 * two small constant sets. Nothing here computes a value. The data only holds together while the
 * tables stay aligned, so adding or removing a type means editing every table at the same
 * position.
 */
using UnityEngine;

/// <summary>
/// Holds only static fields, constants and nested types, so every value is reached through the
/// class name. The arrays are public static but not readonly, so any code can replace one element
/// or a whole array at runtime.
/// </summary>
public class clHazardDefs
{
    // ================================================================
    // Field Strings
    // ================================================================

    public static readonly string cASSET_PATH = "Hazards/Hazard_";

    // ================================================================
    // Hazard Widths
    // ================================================================

    public static float[] cWIDTH_SIZE = new float[] { 
        12.0f, 10.0f, 8.0f, 8.0f, 8.0f, 8.0f, 8.0f, 8.0f, 8.0f, 12.0f, 
        8.0f, 8.0f, 8.0f, 8.0f, 8.0f, 10.0f, 12.0f, 8.0f, 8.0f, 8.0f, 
        8.0f, 8.0f, 8.0f, 8.0f, 8.0f, 17.0f, 8.0f, 12.0f, 8.0f, 8.0f, 
        8.0f, 8.0f, 8.0f, 8.0f, 8.0f, 8.0f, 8.0f, 8.0f, 8.0f, 12.0f, 
        8.0f, 12.0f, 8.0f, 8.0f, 8.0f, 8.0f, 8.0f, 8.0f, 8.0f, 8.0f, 
        8.0f, 8.0f, 8.0f, 8.0f, 8.0f, 8.0f, 8.0f, 8.0f, 8.0f, 12.0f,

    };

    // ================================================================
    // Hazard Track Positions Z
    // ================================================================

     public static float[][] cTRACK_POSITION_Z = new float[][] {
     
        new float[] { 
            1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 0.5f, 1.0f, -0.5f,
            -0.5f, -0.5f, -0.5f, -0.5f, 1.0f, 5.0f, 1.0f, 1.0f, 1.0f, 1.0f,
            1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 2.5f, 1.0f, 2.5f, 1.0f, 1.0f,
            1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 2.5f, 1.0f, 5.0f,
            1.0f, 5.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f,
            1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 2.5f,
        },
        new float[] { 
            5.0f, 5.0f, 5.0f, 5.0f, 5.0f, 5.0f, 5.0f, 4.5f, 5.0f, 3.5f,
            3.5f, 3.5f, 3.5f, 3.5f, 5.0f, 5.0f, 5.0f, 5.0f, 5.0f, 5.0f,
            5.0f, 5.0f, 5.0f, 5.0f, 5.0f, 2.5f, 5.0f, 2.5f, 5.0f, 5.0f,
            5.0f, 5.0f, 5.0f, 5.0f, 5.0f, 5.0f, 5.0f, 2.5f, 5.0f, 5.0f,
            5.0f, 5.0f, 5.0f, 5.0f, 5.0f, 5.0f, 5.0f, 5.0f, 5.0f, 5.0f,
            5.0f, 5.0f, 5.0f, 5.0f, 5.0f, 5.0f, 5.0f, 5.0f, 5.0f, 2.5f,
        },
        
    };

    // ================================================================
    // Hazard Track Positions Y
    // ================================================================

    // External (can be terrain based)
    public static float[][] cTRACK_POSITION_Y = new float[][] {
     
        new float[] { 
            -0.3f, -0.2f, -0.15f, -0.25f, -0.05f, -0.2f, -0.2f, -0.32f, -0.2f, -0.3f,
            -0.3f, -0.23f, -0.23f, -0.35f, -0.26f, 0.3f, -0.2f, -0.2f, -0.2f, -0.25f,
            -0.25f, -0.25f, -0.3f, -0.3f, -0.2f, 4.7f, -0.2f, 0.2f, -0.15f, -0.1f,
            -0.15f, -0.25f, -0.15f, -0.25f, -0.3f, -0.3f, 10.0f, 10.0f, 0.0f, -0.28f,
            0.0f, -0.28f, -0.2f, -0.15f, -0.1f, -0.24f, -0.24f, -0.24f, -0.24f, -0.24f,
            -0.15f, -0.15f, -0.25f, -0.24f, -0.24f, -0.22f, -0.15f, -0.09f, -0.2f, -1.25f,
        },
        new float[] { 
            0.6f, 0.75f, 0.75f, 0.73f, 0.9f, 0.7f, 0.75f, 0.65f, 0.75f, 0.7f,
            0.65f, 0.73f, 0.73f, 0.63f, 0.72f, 0.3f, 0.7f, 0.7f, 0.7f, 0.7f,
            0.7f, 0.7f, 0.65f, 0.65f, 0.65f, 4.7f, 0.7f, 0.2f, 0.8f, 0.8f,
            0.75f, 0.7f, 0.75f, 0.7f, 0.65f, 0.65f, 10.0f, 10.0f, 0.9f, -0.28f,
            0.9f, -0.28f, 0.8f, 0.75f, 0.9f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f,
            0.75f, 0.75f, 0.65f, 0.6f, 0.8f, 0.64f, 0.75f, 0.85f, 0.75f, -1.25f,
        },
    };

    // ================================================================
    // Hazard Track Collision Positions Y
    // ================================================================

    // Internal (must be consistently same position)
    public static float[][] cTRACK_COLLISION_POSITION_Y = new float[][] {
     
        new float[] { 
            // Default as 0.0f
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f,
            0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 
        },
        new float[] { 
            -0.90f, -0.95f, -0.90f, -0.99f, -0.97f, -0.90f, -0.943f, -0.97f, -0.96f, -1.00f,
            -0.94f, -0.965f, -0.965f, -0.98f, -0.98f, 0.00f, -0.905f, -0.897f, -0.900f, -0.948f,
            -0.49f, -0.94f, -0.95f, -0.95f, -0.845f, 0.00f, -0.90f, 0.00f, -0.95f, -0.906f,
            -0.900f, -0.954f, -0.905f, -0.945f, -0.947f, -0.95f, 0.00f, 0.00f, -0.895f, 0.00f,
            -0.895f, 0.00f, -0.998f, -0.900f, -0.99f, -0.84f, -0.84f, -0.835f, -0.835f, -0.84f,
            -0.90f, -0.90f, -0.90f, -0.835f, -1.040f, -0.856f, -0.895f, -0.48f, -0.95f, 0.00f,
        },
        
    };
    
    // ================================================================
    // Behaviours
    // ================================================================

    public const int cBEHAVIOUR_NULL                                        = 0;
    /// <summary>
    /// Behaviour IDs stored in stBehavior.pID; they are not positions within a row. In the row
    /// labelled 016 option 1 carries pID 4 (Attack), and in the row labelled 017 option 1 carries
    /// pID 2 (Pursuit). Code that checks for a behaviour must therefore compare pID with these
    /// constants rather than the option index. Move (1) appears only in the row labelled 006, at
    /// position 1.
    /// </summary>
    public const int cBEHAVIOUR_MOVE                                        = 1;
    /// <summary>
    /// Pursuit (2) occurs only in the row labelled 017, after Null.
    /// </summary>
    public const int cBEHAVIOUR_PURSUIT                                     = 2;
    /// <summary>
    /// Cargo (3) occurs only in the row labelled 006, at position 2, which is the position
    /// enBEH.BREAKABLE holds.
    /// </summary>
    public const int cBEHAVIOUR_CARGO                                       = 3;
    /// <summary>
    /// Attack (4) appears in the rows labelled 002, 016 and 031, each time at position 1 after
    /// Null.
    /// </summary>
    public const int cBEHAVIOUR_ATTACK                                      = 4;
    /// <summary>
    /// Passage Top and Passage Bottom (5 and 6) appear only in the row labelled 059. That row is
    /// also the only one that does not start with Null, so option 0 there yields ID 5 rather than
    /// 0.
    /// </summary>
    public const int cBEHAVIOUR_PASSAGE_TOP                                 = 5;
    public const int cBEHAVIOUR_PASSAGE_BOTTOM                              = 6;

    /// <summary>
    /// One selectable behaviour for a hazard: an ID from the cBEHAVIOUR_* constants paired with a
    /// display label. It is a value type, so copying an entry out of cBEHAVIOUR_DEF and changing
    /// the copy leaves the table untouched.
    /// </summary>
    public struct stBehavior
    {
        /// <summary>
        /// Holds one of the cBEHAVIOUR_* values 0 to 6; nothing here checks that range.
        /// </summary>
        public int pID;
        /// <summary>
        /// Label kept by hand next to the ID, since the constructor takes both separately. Renaming
        /// a behaviour means editing the text in every row that uses it, for example "Attack" in
        /// three rows.
        /// </summary>
        public string pName;

        /// <summary>
        /// Assigns both fields. Every field of the struct must be set here, so a field added later
        /// needs its own assignment in this constructor.
        /// </summary>
        public stBehavior(int aID, string aName)
        {
            pID = aID;
            pName = aName;
        }
    }

    /// <summary>
    /// Jagged table of 61 behaviour rows: a leading Default row, then rows labelled 000 to 059.
    /// Because of the leading row, array index n holds the row labelled n-1, so index 7 is the row
    /// labelled 006 with Null, Move and Cargo. Row lengths are 1, 2 or 3, and an option index must
    /// stay below its row's length. Option 2 is valid only for the row labelled 006; most rows
    /// accept only 0.
    /// </summary>
    public static clHazardDefs.stBehavior[][] cBEHAVIOUR_DEF = new clHazardDefs.stBehavior[][]
    {
        new clHazardDefs.stBehavior[] { // Default
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 000
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 001
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 002
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
            new clHazardDefs.stBehavior(cBEHAVIOUR_ATTACK, "Attack"),
        },
        new clHazardDefs.stBehavior[] { // 003
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 004
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 005
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 006
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
            new clHazardDefs.stBehavior(cBEHAVIOUR_MOVE, "Move"),
            new clHazardDefs.stBehavior(cBEHAVIOUR_CARGO, "Cargo"),
        },
        new clHazardDefs.stBehavior[] { // 007
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 008
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 009
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 010
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 011
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 012
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 013
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 014
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 015
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 016
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
            new clHazardDefs.stBehavior(cBEHAVIOUR_ATTACK, "Attack"),
        },
        new clHazardDefs.stBehavior[] { // 017
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
            new clHazardDefs.stBehavior(cBEHAVIOUR_PURSUIT, "Pursuit"),
        },
        new clHazardDefs.stBehavior[] { // 018
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 019
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 020
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 021
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 022
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 023
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 024
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 025
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 026
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 027
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 028
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 029
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 030
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 031
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
            new clHazardDefs.stBehavior(cBEHAVIOUR_ATTACK, "Attack"),
        },
        new clHazardDefs.stBehavior[] { // 032
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 033
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 034
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 035
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 036
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 037
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 038
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 039
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 040
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 041
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 042
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 043
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 044
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 045
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 046
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 047
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 048
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 049
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 050
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 051
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 052
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 053
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 054
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 055
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 056
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 057
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 058
            new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"),
        },
        new clHazardDefs.stBehavior[] { // 059
            new clHazardDefs.stBehavior(cBEHAVIOUR_PASSAGE_TOP, "Passage Top"),
            new clHazardDefs.stBehavior(cBEHAVIOUR_PASSAGE_BOTTOM, "Passage Bottom"),
        },
    };

    // ================================================================
    // Colour Shaders
    // ================================================================

    public const int cSHADER_NULL                                           = 0;

    /// <summary>
    /// Bone variants 1 to 4. Every group below ends with an EMPTY entry whose palette values are 0,
    /// 1, 1, the same as the Default entry at 0.
    /// </summary>
    public const int cSHADER_BONE_LIGHT                                     = 1;
    public const int cSHADER_BONE_DARK                                      = 2;
    public const int cSHADER_BONE_YELLOW                                    = 3;
    public const int cSHADER_BONE_EMPTY                                     = 4;

    /// <summary>
    /// Stone IDs 5 to 10 form two groups in one block: plain stone 5 to 7 and alien stone 8 to 10.
    /// Each group is closed by its own EMPTY entry.
    /// </summary>
    public const int cSHADER_STONE_LIGHT                                    = 5;
    public const int cSHADER_STONE_DARK                                     = 6;
    public const int cSHADER_STONE_EMPTY                                    = 7;
    public const int cSHADER_STONE_ALIEN_BLACK                              = 8;
    public const int cSHADER_STONE_ALIEN_GREEN                              = 9;
    public const int cSHADER_STONE_ALIEN_EMPTY                              = 10;

    /// <summary>
    /// Full egg variants 11 to 16; the five coloured entries all use saturation 0.50 and value 1.0
    /// and differ only in hue shift.
    /// </summary>
    public const int cSHADER_EGG_FULL_PURPLE                                = 11;
    public const int cSHADER_EGG_FULL_BLUE                                  = 12;
    public const int cSHADER_EGG_FULL_CYAN                                  = 13;
    public const int cSHADER_EGG_FULL_GREEN                                 = 14;
    public const int cSHADER_EGG_FULL_BROWN                                 = 15;
    public const int cSHADER_EGG_FULL_EMPTY                                 = 16;

    /// <summary>
    /// Cracked egg variants 17 to 22; unlike the full egg group, their saturations differ per
    /// colour, from 0.60 to 1.00.
    /// </summary>
    public const int cSHADER_EGG_CRACK_PURPLE                               = 17;
    public const int cSHADER_EGG_CRACK_RED                                  = 18;
    public const int cSHADER_EGG_CRACK_CYAN                                 = 19;
    public const int cSHADER_EGG_CRACK_GREEN                                = 20;
    public const int cSHADER_EGG_CRACK_BROWN                                = 21;
    public const int cSHADER_EGG_CRACK_EMPTY                                = 22;
    
    /// <summary>
    /// Snail variants 23 to 28. Green and Brown carry a saturation of -0.5, the only negative
    /// saturations in the palette.
    /// </summary>
    public const int cSHADER_SNAIL_ORANGE                                   = 23;
    public const int cSHADER_SNAIL_BLUE                                     = 24;
    public const int cSHADER_SNAIL_GREEN                                    = 25;
    public const int cSHADER_SNAIL_BROWN                                    = 26;
    public const int cSHADER_SNAIL_PURPLE                                   = 27;
    public const int cSHADER_SNAIL_EMPTY                                    = 28;

    /// <summary>
    /// Turd variants 29 to 31. Light and Dark share hue shift -28 and differ in saturation and
    /// value (1.50, 1.0 against 1.38, 0.6).
    /// </summary>
    public const int cSHADER_TURD_LIGHT                                     = 29;
    public const int cSHADER_TURD_DARK                                      = 30;
    public const int cSHADER_TURD_EMPTY                                     = 31;

    /// <summary>
    /// Nest bird variants 32 to 36. ID 36 is the highest in the palette and the last index of
    /// cSHADER_DEF.
    /// </summary>
    public const int cSHADER_NEST_BIRD_GREEN                                = 32;
    public const int cSHADER_NEST_BIRD_BROWN                                = 33;
    public const int cSHADER_NEST_BIRD_PURPLE                               = 34;
    public const int cSHADER_NEST_BIRD_RED                                  = 35;
    public const int cSHADER_NEST_BIRD_EMPTY                                = 36;

    /// <summary>
    /// One palette entry: an ID from the cSHADER_* constants, a display label and three numbers for
    /// hue shift, saturation and value. Like stBehavior it is a value type, so each element of
    /// cSHADER_DEF is stored inline in the array.
    /// </summary>
    public struct stShader
    {
        /// <summary>
        /// Equals the entry's index in cSHADER_DEF for every entry listed, so cSHADER_DEF[id].pID
        /// == id holds for IDs 0 to 36.
        /// </summary>
        public int pID;
        /// <summary>
        /// Display label in "Group - Variant" form, such as "Egg Crack - Cyan"; "Default" is the
        /// only label without a dash.
        /// </summary>
        public string pName;
        /// <summary>
        /// Signed shift. Entries range from -256 (Stone - Dark) to 249 (NestBird - Red), and the
        /// value is 0 in Default and every EMPTY entry. Nothing in this class wraps or clamps it.
        /// </summary>
        public float pHueShift;
        /// <summary>
        /// Ranges from -0.5 (Snail - Green, Snail - Brown) to 1.60 (Bone - Yellow); Default and
        /// every EMPTY entry use 1.
        /// </summary>
        public float pSaturation;
        /// <summary>
        /// Ranges from 0.6 (Turd - Dark) to 1.10 (Bone - Light, Stone - Light, Snail - Blue). Only
        /// six of the 37 entries differ from 1.0.
        /// </summary>
        public float pValue;

        /// <summary>
        /// Copies all five arguments unchanged without validation, so an ID that does not match the
        /// entry's position is stored as given.
        /// </summary>
        public stShader(int aID, string aName, float aHueShift, float aSaturation, float aValue)
        {
            pID = aID;
            pName = aName;
            pHueShift = aHueShift;
            pSaturation = aSaturation;
            pValue = aValue;
        }
    }

    /// <summary>
    /// Palette of 37 entries in ID order 0 to 36. Indexing this array by ID works only because of
    /// that order: inserting an entry in the middle shifts every later ID off its position. A new
    /// variant must therefore be appended with the next free ID (37), or all following constants
    /// renumbered. Example: cSHADER_DEF[cSHADER_SNAIL_BLUE] is index 24, the entry with hue shift
    /// -185, saturation 0.90 and value 1.1.
    /// </summary>
    public static clHazardDefs.stShader[] cSHADER_DEF = new clHazardDefs.stShader[]
    {
        new clHazardDefs.stShader( cSHADER_NULL, "Default", 0.0f, 1.0f, 1.0f ),

        new clHazardDefs.stShader( cSHADER_BONE_LIGHT, "Bone - Light", 0.0f, 1.0f,  1.10f ),
        new clHazardDefs.stShader( cSHADER_BONE_DARK, "Bone - Dark", 0.0f, 0.89f, 0.93f ),
        new clHazardDefs.stShader( cSHADER_BONE_YELLOW, "Bone - Yellow", -21.47f, 1.60f, 1.00f ),
        new clHazardDefs.stShader( cSHADER_BONE_EMPTY, "Bone - Empty", 0.0f, 1.0f, 1.0f ),

        new clHazardDefs.stShader( cSHADER_STONE_LIGHT, "Stone - Light", 0.0f, 1.0f, 1.10f ),
        new clHazardDefs.stShader( cSHADER_STONE_DARK, "Stone - Dark", -256.0f, 0.90f, 0.95f ),
        new clHazardDefs.stShader( cSHADER_STONE_EMPTY, "Stone - Empty", 0.0f, 1.0f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_STONE_ALIEN_BLACK, "Stone Alien - Black", -31.0f, 0.50f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_STONE_ALIEN_GREEN, "Stone Alien - Green", 198.0f, 0.70f, 1.00f ),
        new clHazardDefs.stShader( cSHADER_STONE_ALIEN_EMPTY, "Stone Alien - Empty", 0.0f, 1.0f, 1.0f ),

        new clHazardDefs.stShader( cSHADER_EGG_FULL_PURPLE, "Egg Full - Purple", 50.0f, 0.50f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_EGG_FULL_BLUE, "Egg Full - Blue", 153.0f, 0.50f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_EGG_FULL_CYAN, "Egg Full - Cyan", 200.0f, 0.50f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_EGG_FULL_GREEN, "Egg Full - Green", 246.0f, 0.50f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_EGG_FULL_BROWN, "Egg Full - Brown", -36.0f, 0.50f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_EGG_FULL_EMPTY, "Egg Full - Empty", 0.0f, 1.0f, 1.0f ),

        new clHazardDefs.stShader( cSHADER_EGG_CRACK_PURPLE, "Egg Crack - Purple", 218.0f, 0.60f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_EGG_CRACK_RED, "Egg Crack - Red", 178.0f, 0.87f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_EGG_CRACK_CYAN, "Egg Crack - Cyan", 5.7f, 0.80f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_EGG_CRACK_GREEN, "Egg Crack - Green", 28.0f, 1.00f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_EGG_CRACK_BROWN, "Egg Crack - Brown", 127.0f, 1.00f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_EGG_CRACK_EMPTY, "Egg Crack - Empty", 0.0f, 1.0f, 1.0f ),

        new clHazardDefs.stShader( cSHADER_SNAIL_ORANGE, "Snail - Orange", -13.0f, 1.28f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_SNAIL_BLUE, "Snail - Blue", -185.0f, 0.90f, 1.1f ),
        new clHazardDefs.stShader( cSHADER_SNAIL_GREEN, "Snail - Green", -245.0f, -0.5f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_SNAIL_BROWN, "Snail - Brown", -197.0f, -0.5f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_SNAIL_PURPLE, "Snail - Purple", 57.0f, 0.50f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_SNAIL_EMPTY, "Snail - Empty", 0.0f, 1.0f, 1.0f ),

        new clHazardDefs.stShader( cSHADER_TURD_LIGHT, "Turd - Light", -28.0f, 1.50f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_TURD_DARK, "Turd - Dark", -28.0f, 1.38f, 0.6f ),
        new clHazardDefs.stShader( cSHADER_TURD_EMPTY, "Turd - Empty", 0.0f, 1.0f, 1.0f ),

        new clHazardDefs.stShader( cSHADER_NEST_BIRD_GREEN, "NestBird - Green", 90.0f, 1.00f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_NEST_BIRD_BROWN, "NestBird - Brown", 200.0f, 1.00f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_NEST_BIRD_PURPLE, "NestBird - Purple", -68.0f, 1.00f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_NEST_BIRD_RED, "NestBird - Red", 249.0f, 1.40f, 1.0f ),
        new clHazardDefs.stShader( cSHADER_NEST_BIRD_EMPTY, "NestBird - Empty", 0.0f, 1.0f, 1.0f ),
    };

    // ================================================================
    // Info
    // ================================================================

    public static clGameElementDefs.stGameElementInfo[] cINFO_DEF = new clGameElementDefs.stGameElementInfo[]
    {
        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 1, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 1, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 1, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 1, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 3, 5, 0, 1 ),

        new clGameElementDefs.stGameElementInfo( 3, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 3, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 3, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 3, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 1, 1, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 1, 5, 0, 2 ),
        new clGameElementDefs.stGameElementInfo( 1, 4, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 1, 1, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 1, 4, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 1, 1, 0, 1 ),

        new clGameElementDefs.stGameElementInfo( 1, 1, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 4, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 4, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 4, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 4, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 0, 5, 0, 2 ),
        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 2 ),
        new clGameElementDefs.stGameElementInfo( 1, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 1, 5, 0, 1 ),

        new clGameElementDefs.stGameElementInfo( 1, 1, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 1, 1, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 1, 1, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 4, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 4, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 4, 5, 0, 2 ),
        new clGameElementDefs.stGameElementInfo( 1, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 2 ),
        new clGameElementDefs.stGameElementInfo( 1, 5, 0, 1 ),

        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 2 ),
        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 1, 2, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 2, 2, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 4, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 1, 5, 0, 1 ),

        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 1, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 2, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 1, 2, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 1, 3, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 1, 5, 0, 1 ),
        new clGameElementDefs.stGameElementInfo( 3, 5, 0, 2 ),
    };

    // ================================================================
    // Trigger Definition
    // ================================================================

    public struct stHazardInfo
    {
        /// <summary>
        /// pAction and pEvent are plain integers with no constants defined for them in this file,
        /// so any value passed to the constructor is kept.
        /// </summary>
        public int pAction;
        public int pEvent;
        /// <summary>
        /// The constructor below accepts any int here, so values outside the three cases listed are
        /// stored as given.
        /// </summary>
        public int pTrackSize;
        // 1    All sides of single track position.
        // 2    All sides of double track position.
        // 3    All sides of triple track position.

        public stHazardInfo(int aAction, int aEvent, int aTrackSize)
        {
            // Sets all three fields in declaration order. A default-constructed stHazardInfo has
            // all three at 0, which is not one of the listed track sizes.
            pAction = aAction;
            pEvent = aEvent;
            pTrackSize = aTrackSize;
        }
    }

    // ================================================================
    // Hazards
    // ================================================================

    // ================================================================
    // Types
    // ================================================================

    public const int cTYPE_COUNT                                            = 60;
    
    /// <summary>
    /// Type IDs 0 to 59, each equal to its own number and used as the index into the per-type
    /// tables. For cHAZARD_000 the tables give width 12.0, Z 1.0 and 5.0, Y -0.3 and 0.6, collision
    /// Y 0.0 and -0.90, and info (2, 5, 0, 1).
    /// </summary>
    public const int cHAZARD_000                                            = 0;
    public const int cHAZARD_001                                            = 1;
    public const int cHAZARD_002                                            = 2;
    public const int cHAZARD_003                                            = 3;
    public const int cHAZARD_004                                            = 4;
    public const int cHAZARD_005                                            = 5;
    public const int cHAZARD_006                                            = 6;
    public const int cHAZARD_007                                            = 7;
    public const int cHAZARD_008                                            = 8;
    /// <summary>
    /// In the Z table, row 1 is row 0 plus 4.0 for each type except 15, 25, 27, 37, 39, 41 and 59,
    /// where both rows hold the same value. Types 9 to 13 hold -0.5 and 3.5, while most types hold
    /// 1.0 and 5.0.
    /// </summary>
    public const int cHAZARD_009                                            = 9;
    public const int cHAZARD_010                                            = 10;
    public const int cHAZARD_011                                            = 11;
    public const int cHAZARD_012                                            = 12;
    public const int cHAZARD_013                                            = 13;
    public const int cHAZARD_014                                            = 14;
    /// <summary>
    /// Type 15 holds the same values in both rows of Z (5.0), Y (0.3) and collision Y (0.0), and
    /// its info record is (1, 5, 0, 2).
    /// </summary>
    public const int cHAZARD_015                                            = 15;
    public const int cHAZARD_016                                            = 16;
    public const int cHAZARD_017                                            = 17;
    public const int cHAZARD_018                                            = 18;
    public const int cHAZARD_019                                            = 19;
    public const int cHAZARD_020                                            = 20;
    public const int cHAZARD_021                                            = 21;
    public const int cHAZARD_022                                            = 22;
    public const int cHAZARD_023                                            = 23;
    public const int cHAZARD_024                                            = 24;
    /// <summary>
    /// Type 25 has the largest width in cWIDTH_SIZE, 17.0. It reads Z 2.5 and Y 4.7 in both rows,
    /// collision Y 0.0 in both rows, and info (0, 5, 0, 2), the only info record whose first value
    /// is 0.
    /// </summary>
    public const int cHAZARD_025                                            = 25;
    public const int cHAZARD_026                                            = 26;
    public const int cHAZARD_027                                            = 27;
    public const int cHAZARD_028                                            = 28;
    public const int cHAZARD_029                                            = 29;
    public const int cHAZARD_030                                            = 30;
    public const int cHAZARD_031                                            = 31;
    public const int cHAZARD_032                                            = 32;
    public const int cHAZARD_033                                            = 33;
    public const int cHAZARD_034                                            = 34;
    public const int cHAZARD_035                                            = 35;
    /// <summary>
    /// Types 36 and 37 are the only ones with Y 10.0 in both rows. Their collision Y is 0.0 in row
    /// 1, as for types 15, 25, 27, 39, 41 and 59; every other type has a negative value there.
    /// </summary>
    public const int cHAZARD_036                                            = 36;
    public const int cHAZARD_037                                            = 37;
    public const int cHAZARD_038                                            = 38;
    public const int cHAZARD_039                                            = 39;
    public const int cHAZARD_040                                            = 40;
    public const int cHAZARD_041                                            = 41;
    public const int cHAZARD_042                                            = 42;
    public const int cHAZARD_043                                            = 43;
    public const int cHAZARD_044                                            = 44;
    public const int cHAZARD_045                                            = 45;
    public const int cHAZARD_046                                            = 46;
    public const int cHAZARD_047                                            = 47;
    public const int cHAZARD_048                                            = 48;
    public const int cHAZARD_049                                            = 49;
    public const int cHAZARD_050                                            = 50;
    public const int cHAZARD_051                                            = 51;
    public const int cHAZARD_052                                            = 52;
    public const int cHAZARD_053                                            = 53;
    public const int cHAZARD_054                                            = 54;
    public const int cHAZARD_055                                            = 55;
    public const int cHAZARD_056                                            = 56;
    public const int cHAZARD_057                                            = 57;
    public const int cHAZARD_058                                            = 58;
    /// <summary>
    /// Highest ID, one below cTYPE_COUNT (60). A new type would take ID 60, needing cTYPE_COUNT
    /// raised, an entry appended to every per-type table and cTYPES_DEF, and a row added to
    /// cBEHAVIOUR_DEF. Any table left one short throws IndexOutOfRangeException when indexed with
    /// 60. Type 59 itself reads width 12.0, Y -1.25 in both rows and info (3, 5, 0, 2).
    /// </summary>
    public const int cHAZARD_059                                            = 59;

    // ================================================================
    // Types Def
    // ================================================================

    public static clGameElementDefs.stGameElementAssetDef[] cTYPES_DEF = new clGameElementDefs.stGameElementAssetDef[]
    {
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_000, "HAZ_000", "000" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_001, "HAZ_001", "001" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_002, "HAZ_002", "002" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_003, "HAZ_003", "003" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_004, "HAZ_004", "004" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_005, "HAZ_005", "005" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_006, "HAZ_006", "006" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_007, "HAZ_007", "007" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_008, "HAZ_008", "008" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_009, "HAZ_009", "009" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_010, "HAZ_010", "010" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_011, "HAZ_011", "011" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_012, "HAZ_012", "012" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_013, "HAZ_013", "013" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_014, "HAZ_014", "014" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_015, "HAZ_015", "015" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_016, "HAZ_016", "016" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_017, "HAZ_017", "017" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_018, "HAZ_018", "018" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_019, "HAZ_019", "019" ),

        new clGameElementDefs.stGameElementAssetDef( cHAZARD_020, "HAZ_020", "020" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_021, "HAZ_021", "021" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_022, "HAZ_022", "022" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_023, "HAZ_023", "023" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_024, "HAZ_024", "024" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_025, "HAZ_025", "025" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_026, "HAZ_026", "026" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_027, "HAZ_027", "027" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_028, "HAZ_028", "028" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_029, "HAZ_029", "029" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_030, "HAZ_030", "030" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_031, "HAZ_031", "031" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_032, "HAZ_032", "032" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_033, "HAZ_033", "033" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_034, "HAZ_034", "034" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_035, "HAZ_035", "035" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_036, "HAZ_036", "036" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_037, "HAZ_037", "037" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_038, "HAZ_038", "038" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_039, "HAZ_039", "039" ),

        new clGameElementDefs.stGameElementAssetDef( cHAZARD_040, "HAZ_040", "040" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_041, "HAZ_041", "041" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_042, "HAZ_042", "042" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_043, "HAZ_043", "043" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_044, "HAZ_044", "044" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_045, "HAZ_045", "045" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_046, "HAZ_046", "046" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_047, "HAZ_047", "047" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_048, "HAZ_048", "048" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_049, "HAZ_049", "049" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_050, "HAZ_050", "050" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_051, "HAZ_051", "051" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_052, "HAZ_052", "052" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_053, "HAZ_053", "053" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_054, "HAZ_054", "054" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_055, "HAZ_055", "055" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_056, "HAZ_056", "056" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_057, "HAZ_057", "057" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_058, "HAZ_058", "058" ),
        new clGameElementDefs.stGameElementAssetDef( cHAZARD_059, "HAZ_059", "059" ),
    };

    // ================================================================
    // Enemy Cargo (names read by clEnemy_K and clEnemy_M)
    // ================================================================

    /// <summary>
    /// Behaviour option handed to mSetAssetDefaults, which is an index into the hazard's
    /// cBEHAVIOUR_DEF row: the row read by HAZ_007 holds Null, Move and Cargo, so 2 is Cargo.
    /// </summary>
    public class enBEH
    {
        /// <summary>
        /// A position, not an ID: in the Null, Move, Cargo row, 2 selects the Cargo entry, whose
        /// own ID cBEHAVIOUR_CARGO is 3. Passing 3 instead would index past the end of that
        /// three-entry row.
        /// </summary>
        public const int BREAKABLE                                          = 2;
    }

    /// <summary>
    /// Hazards the building saucer (clEnemy_M) forms, one picked per build: the plain wood obstacles.
    /// </summary>
    public class enID
    {
        /// <summary>
        /// Seven consecutive type IDs, 47 to 53, aliased from the cHAZARD constants so they index
        /// the same tables. BARREL5 (47), for example, reads width 8.0, Y -0.24 and 0.6, collision
        /// Y 0.0 and -0.835, and info (2, 5, 0, 1). Its behaviour row at index 47 holds only Null.
        /// </summary>
        public const int BARREL5                                            = cHAZARD_047;
        public const int BARREL6                                            = cHAZARD_048;
        public const int BARREL8                                            = cHAZARD_049;
        public const int GLCART4                                            = cHAZARD_050;
        public const int GLCART5                                            = cHAZARD_051;
        public const int PILLAR                                             = cHAZARD_052;
        /// <summary>
        /// All seven IDs have width 8.0 in cWIDTH_SIZE, so replacing one with another keeps the
        /// width unchanged; their Y and collision Y values do differ.
        /// </summary>
        public const int SUPPBEAM                                           = cHAZARD_053;
    }

}
