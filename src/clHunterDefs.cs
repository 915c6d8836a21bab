using UnityEngine;

/// <summary>
/// Static tuning tables for hunters, built from nested value structs so each hunter's full
/// definition can be declared in a single constructor expression.
/// </summary>
public class clHunterDefs
{
	/// <summary>
	/// Pairs a ray origin offset with the length the ray is cast.
	/// </summary>
	public struct stRaycastSet
	{
		// Offset used to draw ray.
		public Vector2 pOffset;
		// The distance to walk.
		public float pDistance;

		public stRaycastSet(Vector2 aOffset, float aDistance)
		{
			pOffset = aOffset;
			pDistance = aDistance;
		}
	} // Hunter_stRaycastSet

	/// <summary>
	/// Lookahead settings for detecting track changes ahead of the character and for the ground
	/// sphere cast.
	/// </summary>
	public struct stRaycastTrack
	{
		// Set ahead of character to check for changes in track.
		public float pCheckAhead;
		// When ray "hits" something, this determines how much ahead it goes before actually taking action.
		// A few things are disabled while this ray is cast, and if the ray keeps being cast on that same track,
		// some other checks go ahead and take action immediately on it.
		public float pTakeAction;
		// The height in which the sphere is cast to the ground.
		public float pGroundDistance;
		// Sphere cast radius
		public float pSphereRadius;

		public stRaycastTrack(float aCheckAhead, float aTakeAction, float aGroundDistance, float aSphereRadius)
		{
			pCheckAhead = aCheckAhead;
			pTakeAction = aTakeAction;
			pGroundDistance = aGroundDistance;
			pSphereRadius = aSphereRadius;
		}
	} // Hunter_stRaycastTrack

	public struct stRaycast
	{
		public stRaycastSet pGround;
		public stRaycastTrack pTrack;

		public stRaycast(stRaycastSet aGround, stRaycastTrack aRaycastTrack)
		{
			pGround = aGround;
			pTrack = aRaycastTrack;
		}
	} // Hunter_stRaycast

	/// <summary>
	/// Per-hit damage bounds; pMax and pMin are parallel arrays, so both must hold the same number
	/// of entries and be indexed together.
	/// </summary>
	public struct stImpactHit
	{
		public int[] pMax;
		public int[] pMin;

		public stImpactHit(int[] aMax, int[] aMin)
		{
			pMax = aMax;
			pMin = aMin;
		}
	} // Hunter_stImpactHit

	/// <summary>
	/// Time range spent in an attack mode; zero for both means the mode has no dwell time.
	/// </summary>
	public struct stAttackModeDuration
	{
		// How long it can stay in this attack mode.
		public float pMinTime;
		public float pMaxTime;
		
		public stAttackModeDuration(float aMinTime, float aMaxTime)
		{
			pMinTime = aMinTime;
			pMaxTime = aMaxTime;
		}
	} // Hunter_stAttackModeDuration

	/// <summary>
	/// A weight of -1 is a sentinel, not a negative weight, so code summing weights for a random
	/// pick must treat it separately.
	/// </summary>
	public struct stAttackModeWeight
	{
		// How much weight it has in the random choice will always have at least 1. Remember that it can be overriden by player action.
		// 0 = Never, -1 = Always.
		public float pDefense;
		public float pExpose;
		public float pOffense;
		
		public stAttackModeWeight(float aDefense, float aExpose, float aOffense)
		{
			pDefense = aDefense;
			pExpose = aExpose;
			pOffense = aOffense;
		}
	} // Hunter_stAttackModeWeight

	public struct stAttackMode
	{
		public stAttackModeDuration pDuration;
		public stAttackModeWeight pWeight;

		public stAttackMode(stAttackModeDuration aModeDuration, stAttackModeWeight aWeight)
		{
			pDuration = aModeDuration;
			pWeight = aWeight;
		}
	} // Hunter_stAttackMode

	/// <summary>
	/// Holds one entry per attack mode plus the firing setup shared by all modes.
	/// </summary>
	public struct stAttack
	{
		public stAttackMode pDefense;
		public stAttackMode pExpose;
		public stAttackMode pOffense;
		
		public float pFireAtAnimTime;	// At what time the projectile appears in the animation.
		public Vector3 pProjectileLocalPos;	// Where to fire the projectile from.
		
		public stAttack(stAttackMode aDefense, stAttackMode aExpose, stAttackMode aOffense, float aFireAtAnimTime, Vector3 aProjectileLocalPos)
		{
			pDefense = aDefense;
			pExpose = aExpose;
			pOffense = aOffense;
			pFireAtAnimTime = aFireAtAnimTime;
			pProjectileLocalPos = aProjectileLocalPos;
		}
	} // Hunter_stAttacks

	public struct stVictory
	{
		public Vector3 pEffectEatOffset;	// The effect offset for eating the runner.

		public stVictory(Vector3 aEffectEatOffset)
		{
			pEffectEatOffset = aEffectEatOffset;
		}
	} // Hunter_stVictory
	
	/// <summary>
	/// pPursuit is indexed per step of the chase; in the A definition it holds three distances,
	/// each shorter than the last.
	/// </summary>
	public struct stDistance
	{
		// How much distance it cuts before attacking
		public float[] pPursuit;
		// How much to keep from the runner in attack mode
		public float pAttack;
		
		public stDistance(float[] aPursuit, float aAttack)
		{
			pPursuit = aPursuit;
			pAttack = aAttack;
		}
	} // Hunter_stDistance
	
	public struct stShadow
	{
		// How far above a platform this is placed, then we move detection forward of character so that it detects at distance
		public float pPlatformDistance;
		// The scale of the shadow texture
		public Vector3 pDefaultScale;
		
		public stShadow(float aPlatformDistance, Vector3 aDefaultScale)
		{
			pPlatformDistance = aPlatformDistance;
			pDefaultScale = aDefaultScale;
		}
	} // Hunter_stShadow
	
	/// <summary>
	/// pZero and pGround are separate offsets, one for the airborne case and one for when grounded.
	/// </summary>
	public struct stCharacterDistance
	{
		// The distance the character is off the ground by (not distance when on ground, see actual y positions for that)
		public float pZero;
		// When on the ground, how much to be off the ground by
		public float pGround;
		
		public stCharacterDistance(float aZero, float aGround)
		{
			pZero = aZero;
			pGround = aGround;
		}
	} // Hunter_stCharacterDistance
	
	public struct stCharacterSpeed
	{
		// When jumping force applied forward
		public float pJump;
		// When rotating up the ground by how much to increase jump
		public float pJumpBoost;
		// Rotate the character to the ground by how much
		public float pRotateAngle;
		// Rotate the character at the set distance
		public float pRotateDistance;
		
		public stCharacterSpeed(float aJump, float aJumpBoost, float aRotateAngle, float aRotateDistance)
		{
			pJump = aJump;
			pJumpBoost = aJumpBoost;
			pRotateAngle = aRotateAngle;
			pRotateDistance = aRotateDistance;
		}
	} // Hunter_stCharacterSpeed
	
	/// <summary>
	/// pTrackLocalPosY holds one local Y per track and is indexed by cTRACK_BOTTOM, cTRACK_MIDDLE
	/// and cTRACK_TOP, so it needs exactly three entries.
	/// </summary>
	public struct stCharacter
	{
		public stCharacterSpeed pSpeed;
		public stCharacterDistance pDistance;
		public float[] pTrackLocalPosY;
		public float pStartOffsetX;
		public int pGrabWeight;
		
		public stCharacter(stCharacterSpeed aSpeed, stCharacterDistance aDistance, float[] aTrackLocalPosY, float aStartOffsetX, int aGrabWeight)
		{
			pSpeed = aSpeed;
			pDistance = aDistance;
			pTrackLocalPosY = aTrackLocalPosY;
			pStartOffsetX = aStartOffsetX;
			pGrabWeight = aGrabWeight;
		}
	} // Hunter_stCharacter
	
	public struct stHunterDef
	{
		public stCharacter pCharacter;
		public stShadow pShadow;
		public stDistance pDistance;
		public stAttack pAttack;
		public stVictory pVictory;
		public stImpactHit pImpactHit;
		public stRaycast pRaycast;

		public stHunterDef(stCharacter aCharacter, stShadow aShadow, stDistance aDistance, stAttack aAttack, stVictory aVictory, stImpactHit aImpactHit, stRaycast aRaycast)
		{
			pCharacter = aCharacter;
			pShadow = aShadow;
			pDistance = aDistance;
			pAttack = aAttack;
			pVictory = aVictory;
			pImpactHit = aImpactHit;
			pRaycast = aRaycast;
		}

		/// <summary>
		/// Copies each field, but array fields such as pPursuit, pTrackLocalPosY, pMax and pMin
		/// stay shared with the source, because arrays are reference types.
		/// </summary>
		public stHunterDef(ref stHunterDef aHunterDef)
		{
			pCharacter = aHunterDef.pCharacter;
			pShadow = aHunterDef.pShadow;
			pDistance = aHunterDef.pDistance;
			pAttack = aHunterDef.pAttack;
			pVictory = aHunterDef.pVictory;
			pImpactHit = aHunterDef.pImpactHit;
			pRaycast = aHunterDef.pRaycast;
		}
	} // Hunter_stHunterDef

	/// <summary>
	/// Not readonly, so any code can reassign this definition; cHUNTER_DEFS keeps whatever value it
	/// held when that array was built.
	/// </summary>
	public static stHunterDef cHUNTER_A_DEF = new stHunterDef(
		new stCharacter(new stCharacterSpeed(12f, 14f, 6.0f, 2f), new stCharacterDistance(1.33f, 0.03f), new float[] {-0.66f, 0f, 0.28f}, -4f, 20),
		new stShadow(0.53f, new Vector3(0.0254f, 0.0254f, 0.0254f)),
		new stDistance(new float[] {7.7f, 5.9f, 5f}, 15f),
		new stAttack(
			new stAttackMode(new stAttackModeDuration(0.5f, 1f), new stAttackModeWeight(5f, 15f, 100f)),
			new stAttackMode(new stAttackModeDuration(0.5f, 1f), new stAttackModeWeight(5f, 5f, 100f)),
			new stAttackMode(new stAttackModeDuration(0f, 0f), new stAttackModeWeight(35f, -1f, 100f)),
			1f, new Vector3(3.5f, 0.31f, 0f)
		), // attacks
		new stVictory(new Vector3(6f, 1.5f, -1f)),
		new stImpactHit(new int[] {10, 15, 20, 25, 30}, new int[] {5, 10, 15, 20, 25}),
		new stRaycast(new stRaycastSet(new Vector2(2f, 1f), 10f), new stRaycastTrack(15f, 3.5f, 1.1f, 2f))
	); // Hunter_A_DEF

	// PATHS
	public static readonly string cHUNTER_ASSET_PATH = "Hunters/Hunter_";

	/// <summary>
	/// Indexed by hunter constant, so entries must follow cHUNTER_A and its siblings in order, with
	/// cHUNTER_COUNT entries in all.
	/// </summary>
	public static stHunterDef[] cHUNTER_DEFS = 
	{
		new stHunterDef(ref cHUNTER_A_DEF)
	};

	// Track positions
	public const int cTRACK_BOTTOM = 0;
	public const int cTRACK_MIDDLE = 1;
	public const int cTRACK_TOP = 2;
	// Hunter count
	public const int cHUNTER_COUNT = 1;
	public const int cHUNTER_A = 0;
	
	/// <summary>
	/// Must also stay in the same order and count as cHUNTER_DEFS.
	/// </summary>
	public static clGameElementDefs.stGameElementAssetDef[] cHUNTER_TYPES_DEF = 
	{
		new clGameElementDefs.stGameElementAssetDef(0, "Hunter_A", "A")
	};
} // Hunter_cs
