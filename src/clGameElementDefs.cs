/*
 * Defines integer codes and small data structs for game elements. The codes cover element kinds,
 * presence (stopped or moving), track footprint, player actions and events. The structs bundle an
 * asset's id, name and path, an element's four info codes, a position with a rotation, and two
 * collision heights. UnityEngine is imported for the Vector3 used by the placement struct. Nothing
 * here holds state.
 */
using UnityEngine;

/// <summary>
///  This is harcoded stuff that will serve as a data structure for the different game element assets
/// </summary>
public class clGameElementDefs 
{
    /// <summary>
    /// -1 marks no element. Core kinds run from 0 to 6, throwable items stand apart at 99, and the
    /// remaining kinds run from 100 to 108, so the values are not contiguous.
    /// </summary>
    public const int cGAME_ELEMENT_NULL = -1;
    public const int cGAME_ELEMENT_PLATFORM = 0;
    public const int cGAME_ELEMENT_HAZARD = 1;
    public const int cGAME_ELEMENT_ITEM = 2;
    public const int cGAME_ELEMENT_ENEMY = 3;
    public const int cGAME_ELEMENT_VEHICLE = 4;
    public const int cGAME_ELEMENT_CHARACTER = 5;
    public const int cGAME_ELEMENT_TRIGGER = 6;
    public const int cGAME_ELEMENT_THROWABLE_ITEM = 99;
    public const int cGAME_ELEMENT_PALMTREE = 100;
    public const int cGAME_ELEMENT_VEGETATION_BACK = 101;
    public const int cGAME_ELEMENT_VEGETATION_FRONT = 102;
    public const int cGAME_ELEMENT_WALL = 103;
    public const int cGAME_ELEMENT_PROJECTILE = 104;
    public const int cGAME_ELEMENT_PARTICLE = 105;
    public const int cGAME_ELEMENT_ANIMAL = 106;
    public const int cGAME_ELEMENT_WAYPOINT = 107;
	public const int cGAME_ELEMENT_WIDGET = 108;


    /// <summary>
    /// The presence, track size, action and event groups use 0 for their NULL, unlike the element
    /// kind, which uses -1.
    /// </summary>
    public const int cPRESENCE_NULL = 0;
    public const int cPRESENCE_STOPPED = 1;
    public const int cPRESENCE_MOVING = 2;

    public const int cTRACKSIZE_NULL = 0;
    public const int cTRACKSIZE_SINGLE = 1;
    public const int cTRACKSIZE_DOUBLE = 2;
    
    public const int cACTION_NULL = 0;
    public const int cACTION_JUMP = 1;
    public const int cACTION_JUMPX2 = 2;
    public const int cACTION_SLIDE = 3;
    public const int cACTION_TRACK = 4;

    public const int cEVENT_NULL = 0;
    public const int cEVENT_TRIP = 1;
    public const int cEVENT_FIRE = 2;
    public const int cEVENT_BEE = 3;
    public const int cEVENT_WATER = 4;
    public const int cEVENT_DEATH = 5;
    public const int cEVENT_COIN = 6;
    public const int cEVENT_POWER_UP = 7;
    public const int cEVENT_POWER_DN = 8;
    public const int cEVENT_HUNTER = 9;
    public const int cEVENT_TUTORIAL_START = 10;
    public const int cEVENT_TUTORIAL_RUN = 11;
    public const int cEVENT_TUTORIAL_END = 12;
    /// <summary>
    /// ACTION_MODE_NULL is 13 and is separate from EVENT_NULL, which is 0.
    /// </summary>
    public const int cEVENT_ACTION_MODE_NULL = 13;
    public const int cEVENT_ACTION_MODE_RUN = 14;
    public const int cEVENT_ACTION_MODE_ATTACK = 15;
    public const int cEVENT_ALIEN_TOASTY = 16;

    public const int cEVENT_ROBOT_HEAD = 17;

    /// <summary>
    /// These structs are value types, so assigning one or returning one copies all its fields, and
    /// a change to the copy leaves the original unchanged.
    /// </summary>
    public struct stGameElementAssetDef
	{
		public int pID;
		public string pName;
		public string pAssetPath;
		
		public stGameElementAssetDef( int aID , string aName , string aAssetPath )
		{
			pID = aID;
			pName = aName;
			pAssetPath = aAssetPath;
		}
	}
	
	
	public struct stGameElementInfo
	{
		/// <summary>
		/// Each field is meant to hold a code from the matching constant group above, but it is a
		/// plain int, so any value is accepted.
		/// </summary>
		public int pAction;
		public int pEvent;
		public int pPresence;
		public int pTrackSize;
		
        public stGameElementInfo(int aAction, int aEvent, int aPresence, int aTrackSize)
		{
			pAction = aAction;
			pEvent = aEvent;
			pPresence = aPresence;
			pTrackSize = aTrackSize;
		}
	}

    public struct stGameElementSpot
    {
        public Vector3 pPosition;
        /// <summary>
        /// The rotation is stored as a Vector3 rather than a Quaternion.
        /// </summary>
        public Vector3 pRotation;

        public stGameElementSpot(Vector3 aPosition, Vector3 aRotation)
        {
            pPosition = aPosition;
            pRotation = aRotation;
        }
    }

    public struct stCollisionPosY
    {
        /// <summary>
        /// Two separate heights, one for the trigger and one for the mesh, so each can sit at its
        /// own y position.
        /// </summary>
        public float pTrigger;
        public float pMesh;

        public stCollisionPosY(float aTrigger, float aMesh)
        {
            pTrigger = aTrigger;
            pMesh = aMesh;
        }

    }
}
