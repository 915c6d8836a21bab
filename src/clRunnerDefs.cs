/*
 * Holds the tuning data for the playable runners as nested value-type records. stRunnerDef groups
 * a character block, shadow settings, event timings, raycast settings, abilities and gadgets. Each
 * of the thirteen cRUNNER_*_DEF fields builds one such record, and cRUNNER_DEFS then copies them,
 * in order A to M, into an array whose positions match the cRUNNER_A..cRUNNER_M constants. Ability
 * records refer to the cABILITIE_* IDs, and a false enabled flag together with cABILITIE_NULL
 * marks an unused slot. Static initializers run in declaration order, so the individual
 * definitions must stay above cRUNNER_DEFS, which reads them.
 */
using UnityEngine;

public class clRunnerDefs
{
	//----------------------------------
	//PUBLIC
	//----------------------------------

	public const int cTRACK_NULL = -1;
	/// <summary>
	/// Track indexes. The valid values are 0 and 1, the same count as the two entries in every
	/// pTrackLocalPosY array. cTRACK_NULL (-1) lies outside that range, and indexing a C# array
	/// with -1 throws IndexOutOfRangeException, so it has to be tested for before it is used as an
	/// index.
	/// </summary>
	public const int cTRACK_BOTTOM = 0;
	public const int cTRACK_TOP = 1;

	/// <summary>
	/// Sentinel ability ID. Every definition that passes false for a glide or weight enabled flag
	/// also passes this value as its pID, so an unused slot shows up in both fields.
	/// </summary>
	public const int	cABILITIE_NULL				= -1;

	/// <summary>
	/// Pairs a 2D offset with a ray length. Every definition builds its ground ray from offset
	/// (0.5, 0.5) and distance 50.
	/// </summary>
	public struct stRaycastSet
	{
		public Vector2 pOffset;
		public float pDistance;

		public stRaycastSet(Vector2 aOffset, float aDistance)
		{
			pOffset = aOffset;
			pDistance = aDistance;
		}
	}
	/// <summary>
	/// Three float distances for track-related rays. All thirteen definitions pass 5, 10 and 1, in
	/// constructor order pCheckSide, pFindVehicle, pGroundDistance.
	/// </summary>
	public struct stRaycastTrack
	{
		public float pCheckSide;
		public float pFindVehicle;
		public float pGroundDistance;

		public stRaycastTrack(float aCheckSide, float aFindVehicle, float aGroundDistance)
		{
			pCheckSide = aCheckSide;
			pFindVehicle = aFindVehicle;
			pGroundDistance = aGroundDistance;
		}
	}
	/// <summary>
	/// Bundles the ground ray set and the track distances. As a struct it is copied whole on
	/// assignment, so editing a copy leaves the source definition unchanged.
	/// </summary>
	public struct stRaycast
	{
		public stRaycastSet		pGround;
		public stRaycastTrack	pTrack;

		public stRaycast(stRaycastSet aGround, stRaycastTrack aRaycastTrack)
		{
			pGround = aGround;
			pTrack = aRaycastTrack;
		}
	}
	/// <summary>
	/// Timing values. pTrip is an array, so copies of this struct are made by value but all of them
	/// still point at the same float array.
	/// </summary>
	public struct stEventTime
	{
		public float pSlide;
		/// <summary>
		/// Has five entries in every definition, falling by 0.15 per step from 0.8 to 0.2. An index
		/// of 5 or more throws IndexOutOfRangeException.
		/// </summary>
		public float[] pTrip;
		public float pThrow;

		public stEventTime(float aSlide, float[] aTrip, float aThrow)
		{
			pSlide = aSlide;
			// Stores the caller's array reference itself, not a copy, so the array literal in a
			// definition and this field are one object.
			pTrip = aTrip;
			pThrow = aThrow;
		}
	}
	/// <summary>
	/// Shadow settings. Each definition uses 0.78 for the platform distance and the same scale
	/// value on all three axes.
	/// </summary>
	public struct stShadow
	{
		public float pPlatformDistance;
		public Vector3 pDefaultScale;

		public stShadow(float aPlatformDistance, Vector3 aDefaultScale)
		{
			pPlatformDistance = aPlatformDistance;
			pDefaultScale = aDefaultScale;
		}
	}
	/// <summary>
	/// Two character distances, which are 1.58 and 0.28 in every definition.
	/// </summary>
	public struct stCharacterDistance
	{
		public float pZero;
		public float pGround;

		public stCharacterDistance(float aZero, float aGround)
		{
			pZero = aZero;
			pGround = aGround;
		}
	}
	/// <summary>
	/// Speed block. Only cRUNNER_I_DEF differs here, raising pJump from 10 to 11. The other four
	/// values are 4, 12, 6 and 0.8 in every definition.
	/// </summary>
	public struct stCharacterSpeed
	{
		public float pJump;
		public float pJumpBoost;
		public float pJumpToVehicle;
		public float pRotateAngle;
		public float pRotateDistance;

		public stCharacterSpeed(float aJump, float aJumpBoost, float aJumpToVehicle, float aRotateAngle, float aRotateDistance)
		{
			pJump = aJump;
			pJumpBoost = aJumpBoost;
			pJumpToVehicle = aJumpToVehicle;
			pRotateAngle = aRotateAngle;
			pRotateDistance = aRotateDistance;
		}
	}
	/// <summary>
	/// Per-character values. pTrackChangeSpeed is 6 in every definition except cRUNNER_L_DEF, which
	/// doubles it to 12.
	/// </summary>
	public struct stCharacter
	{
		public stCharacterSpeed pSpeed;
		public stCharacterDistance pDistance;
		public float pTrackChangeSpeed;
		/// <summary>
		/// Holds two entries, -0.6 and 0.34 in every definition, one for each non-null track
		/// constant. Like the other arrays here, it is a shared reference and not a per-copy value.
		/// </summary>
		public float[] pTrackLocalPosY;
		/// <summary>
		/// A per-runner name of the form Runner_&lt;letter&gt;_Atlas. It is the only field that
		/// differs among cRUNNER_A_DEF, cRUNNER_H_DEF, cRUNNER_K_DEF and cRUNNER_M_DEF.
		/// </summary>
		public string pMaterialName;

		public stCharacter(stCharacterSpeed aSpeed, stCharacterDistance aDistance, float aTrackChangeSpeed, float[] aTrackLocalPosY, string aMaterialName)
		{
			pSpeed = aSpeed;
			pDistance = aDistance;
			pTrackChangeSpeed = aTrackChangeSpeed;
			// Assigns the array reference directly, so the definition and whoever holds the passed
			// array share one float array.
			pTrackLocalPosY = aTrackLocalPosY;
			pMaterialName = aMaterialName;
		}
	}
	/// <summary>
	/// Glide ability record. Two definitions enable it: cRUNNER_B_DEF with cABILITIE_JETPACK
	/// (duration 1.0, curve 3.0, force 12.0) and cRUNNER_I_DEF with cABILITIE_WINGS (1.2, 2.0,
	/// 4.5). Disabled entries set all three floats to zero.
	/// </summary>
	public struct stAbilityGlide
	{
		//Supplies
		public bool pEnabled;
		/// <summary>
		/// One of the cABILITIE_* constants, or cABILITIE_NULL when pEnabled is false. The struct
		/// does not link the two fields, so each definition has to keep them consistent itself.
		/// </summary>
		public int pID;
		//Values
		public float pDuration;
		public float pSmoothDownCurve;
		//Elements
		public float pAddForce;

		public stAbilityGlide(bool aEnabled, int aID, float aDuration, float aSmoothDownCurve, float aAddForce)
		{
			//Supplies
			pEnabled = aEnabled;
			pID = aID;
			//Values
			pDuration = aDuration;
			pSmoothDownCurve = aSmoothDownCurve;
			//Elements
			pAddForce = aAddForce;
		}
	}
	/// <summary>
	/// Weight ability record. Only cRUNNER_J_DEF enables it, with cABILITIE_PULLDOWN and a force of
	/// -20, which has the opposite sign to the positive glide forces.
	/// </summary>
	public struct stAbilityWeight
	{
		//Supplies
		public bool pEnabled;
		public int pID;
		//Elements
		public float pAddForce;

		public stAbilityWeight(bool aEnabled, int aID, float aAddForce)
		{
			//Supplies
			pEnabled = aEnabled;
			pID = aID;
			//Elements
			pAddForce = aAddForce;
		}
	}
	/// <summary>
	/// Seven independent immunity flags. The constructor takes them as positional bools in field
	/// order: fire, water, plants, bees, trip, projectiles, hunter. Swapping two arguments in a
	/// call still compiles and sets the wrong flag. For example, cRUNNER_D_DEF passes true in the
	/// second and fifth positions, which means water and trip. No definition sets pBees.
	/// </summary>
	public struct stAbilityImmunity
	{
		//Elements
		public bool pFire;
		public bool pWater;
		public bool pPlants;
		public bool pBees;
		public bool pTrip;
		public bool pProjectiles;
		public bool pHunter;

		public stAbilityImmunity(bool aFire, bool aWater, bool aPlants, bool aBees, bool aTrip, bool aProjectiles, bool aHunter)
		{
			//Elements
			pFire = aFire;
			pWater = aWater;
			pPlants = aPlants;
			pBees = aBees;
			pTrip = aTrip;
			pProjectiles = aProjectiles;
			pHunter = aHunter;
		}
	}
	/// <summary>
	/// Groups the three ability records. Each definition supplies all three, using disabled or
	/// all-false records where a runner has none.
	/// </summary>
	public struct stAbilities
	{
		public stAbilityGlide pGlide;
		public stAbilityWeight pWeight;
		public stAbilityImmunity pImmunity;

		public stAbilities(stAbilityGlide aGlide, stAbilityWeight aWeight, stAbilityImmunity aImmunity)
		{
			pGlide = aGlide;
			pWeight = aWeight;
			pImmunity = aImmunity;
		}
	}
	public struct stGadgets
	{
		/// <summary>
		/// Five increasing values, 3, 4.5, 6, 8 and 10, the same in all definitions. Like pTrip,
		/// this array is shared between a named definition and its copy in cRUNNER_DEFS, so writing
		/// an element through either one changes both.
		/// </summary>
		public float[] pMagnet;

		public stGadgets(float[] aMagnet)
		{
			pMagnet = aMagnet;
		}
	}
	/// <summary>
	/// Top-level runner record combining the six blocks. Everything nested is a value type except
	/// the three float arrays and the material string, so assigning a stRunnerDef duplicates the
	/// numbers but not those arrays.
	/// </summary>
	public struct stRunnerDef
	{
		public stCharacter pCharacter;
		public stShadow pShadow;
		public stEventTime pEventTime;
		public stRaycast pRaycast;
		public stAbilities pAbilities;
		public stGadgets pGadgets;

		public stRunnerDef(stCharacter aCharacter, stShadow aShadow, stEventTime aEventTime, stRaycast aRaycast, stAbilities aAbilities, stGadgets aGadgets)
		{
			pCharacter = aCharacter;
			pShadow = aShadow;
			pEventTime = aEventTime;
			pRaycast = aRaycast;
			pAbilities = aAbilities;
			pGadgets = aGadgets;
		}
		/// <summary>
		/// Copies another record field by field. The source is taken by ref, which avoids copying
		/// the whole struct into the call, and the constructor only reads it. The nested structs
		/// are duplicated, but pTrip, pTrackLocalPosY and pMagnet still refer to the source's
		/// arrays.
		/// </summary>
		public stRunnerDef(ref stRunnerDef aRunnerDef)
		{
			pCharacter = aRunnerDef.pCharacter;
			pShadow = aRunnerDef.pShadow;
			pEventTime = aRunnerDef.pEventTime;
			pRaycast = aRunnerDef.pRaycast;
			pAbilities = aRunnerDef.pAbilities;
			pGadgets = aRunnerDef.pGadgets;
		}
	}

	//Type
	public const int	cRUNNER_COUNT		= 1;
	/// <summary>
	/// Runner indexes 0 to 12 in letter order, matching the positions in cRUNNER_DEFS. For example,
	/// cRUNNER_J (9) selects the tenth entry, the copy of cRUNNER_J_DEF. cRUNNER_COUNT above is 1,
	/// the same as the length of cRUNNER_TYPES_DEF.
	/// </summary>
	public const int	cRUNNER_A			= 0;
	public const int	cRUNNER_B			= 1;
	public const int	cRUNNER_C			= 2;
	public const int	cRUNNER_D			= 3;
	public const int	cRUNNER_E			= 4;
	public const int	cRUNNER_F			= 5;
	public const int	cRUNNER_G			= 6;
	public const int	cRUNNER_H			= 7;
	public const int	cRUNNER_I			= 8;
	public const int	cRUNNER_J			= 9;
	public const int	cRUNNER_K			= 10;
	public const int	cRUNNER_L			= 11;
	public const int	cRUNNER_M			= 12;

	//Abilities
	public const int	cABILITIE_JETPACK		= 0;
	/// <summary>
	/// Ability IDs stored in pID: jetpack (0) in cRUNNER_B_DEF's glide, wings (1) in
	/// cRUNNER_I_DEF's glide and pulldown (2) in cRUNNER_J_DEF's weight. Their numbers overlap the
	/// runner and track constants, so an ID only has meaning next to the record that holds it.
	/// </summary>
	public const int	cABILITIE_WINGS			= 1;
	public const int	cABILITIE_PULLDOWN		= 2;

	//--------------------------------------------------------
	//Definitions
	//--------------------------------------------------------
	public static stRunnerDef cRUNNER_A_DEF = new stRunnerDef(																								//n1
		new stCharacter(																																		//n1_1
			new stCharacterSpeed(10.0f, 4.0f, 12.0f, 6.0f, 0.8f),																							//n1_1_1
			new stCharacterDistance(1.58f, 0.28f),																											//n1_1_2
			6.0f,																																			//n1_1_3
			new float[]{ -0.6f, 0.34f },																													//n1_1_4
			"Runner_A_Atlas"																																//n1_1_5
		),
		new stShadow(																																			//n1_2 shadow
			0.78f,																																			//n1_2_1
			new Vector3(0.0254f, 0.0254f, 0.0254f)																											//n1_2_2
		),
		new stEventTime(																																		//n1_3
			1.6f,																																			//n1_3_1
			new float[]{ 0.8f, 0.65f, 0.5f, 0.35f, 0.2f },																									//n1_3_2
			0.5f																																			//n1_3_3
		),
		new stRaycast(																																			//n1_4
			new stRaycastSet(new Vector2(0.5f, 0.5f), 50.0f),																								//n1_4_1
			new stRaycastTrack(5f, 10f, 1f)																													//n1_4_2
		),
		new stAbilities(																																		//n1_5
			new stAbilityGlide(false, cABILITIE_NULL, 0.0f, 0.0f, 0.0f),
			new stAbilityWeight(false, cABILITIE_NULL, 0.0f),							
			new stAbilityImmunity(false, false, false, false, false,  false, false)
		),
		new stGadgets(																																			//n1_6
			new float[]{3.0f, 4.5f, 6.0f, 8.0f, 10.0f}																										//n1_6_1
		)
	);
	/// <summary>
	/// cRUNNER_A_DEF above is the base set that most runners repeat. This one differs only in its
	/// material name and an enabled jetpack glide: duration 1.0, curve 3.0 and force 12.0.
	/// </summary>
	public static stRunnerDef cRUNNER_B_DEF = new stRunnerDef(																								//n2
		new stCharacter(																																		//n2_1
			new stCharacterSpeed(10.0f, 4.0f, 12.0f, 6.0f, 0.8f),																							//n2_1_1
			new stCharacterDistance(1.58f, 0.28f),																											//n2_1_2
			6.0f,																																			//n2_1_3
			new float[]{ -0.6f, 0.34f },																													//n2_1_4
			"Runner_B_Atlas"																																//n2_1_5
		),
		new stShadow(																																			//n2_2 shadow
			0.78f,																																			//n2_2_1
			new Vector3(0.0254f, 0.0254f, 0.0254f)																											//n2_2_2
		),
		new stEventTime(																																		//n2_3
			1.6f,																																			//n2_3_1
			new float[]{ 0.8f, 0.65f, 0.5f, 0.35f, 0.2f },																									//n2_3_2
			0.5f																																			//n2_3_3
		),
		new stRaycast(																																			//n2_4
			new stRaycastSet(new Vector2(0.5f, 0.5f), 50.0f),																								//n2_4_1
			new stRaycastTrack(5f, 10f, 1f)																													//n2_4_2
		),
		new stAbilities(																																		//n2_5
			new stAbilityGlide(true, cABILITIE_JETPACK, 1.0f, 3.0f,	12.0f),
			new stAbilityWeight(false, cABILITIE_NULL, 0.0f),							
			new stAbilityImmunity(false, false, false, false, false,  false, false)
		),
		new stGadgets(																																			//n2_6
			new float[]{3.0f, 4.5f, 6.0f, 8.0f, 10.0f}																										//n2_6_1
		)
	);
	/// <summary>
	/// Same as the base set apart from the material name and the last immunity argument, pHunter,
	/// which is set to true.
	/// </summary>
	public static stRunnerDef cRUNNER_C_DEF = new stRunnerDef(																								//n3
		new stCharacter(																																		//n3_1
			new stCharacterSpeed(10.0f, 4.0f, 12.0f, 6.0f, 0.8f),																							//n3_1_1
			new stCharacterDistance(1.58f, 0.28f),																											//n3_1_2
			6.0f,																																			//n3_1_3
			new float[]{ -0.6f, 0.34f },																													//n3_1_4
			"Runner_C_Atlas"																																//n3_1_5
		),
		new stShadow(																																			//n3_2 shadow
			0.78f,																																			//n3_2_1
			new Vector3(0.0254f, 0.0254f, 0.0254f)																											//n3_2_2
		),
		new stEventTime(																																		//n3_3
			1.6f,																																			//n3_3_1
			new float[]{ 0.8f, 0.65f, 0.5f, 0.35f, 0.2f },																									//n3_3_2
			0.5f																																			//n3_3_3
		),
		new stRaycast(																																			//n3_4
			new stRaycastSet(new Vector2(0.5f, 0.5f), 50.0f),																								//n3_4_1
			new stRaycastTrack(5f, 10f, 1f)																													//n3_4_2
		),
		new stAbilities(																																		//n3_5
			new stAbilityGlide(false, cABILITIE_NULL, 0.0f, 0.0f, 0.0f),
			new stAbilityWeight(false, cABILITIE_NULL, 0.0f),							
			new stAbilityImmunity(false, false, false, false, false, false,  true)
		),
		new stGadgets(																																			//n3_6
			new float[]{3.0f, 4.5f, 6.0f, 8.0f, 10.0f}																										//n3_6_1
		)
	);
	/// <summary>
	/// Differs from the base set in the material name and two immunities, the second and fifth
	/// arguments: pWater and pTrip.
	/// </summary>
	public static stRunnerDef cRUNNER_D_DEF = new stRunnerDef(																								//n4
		new stCharacter(																																		//n4_1
			new stCharacterSpeed(10.0f, 4.0f, 12.0f, 6.0f, 0.8f),																							//n4_1_1
			new stCharacterDistance(1.58f, 0.28f),																											//n4_1_2
			6.0f,																																			//n4_1_3
			new float[]{ -0.6f, 0.34f },																													//n4_1_4
			"Runner_D_Atlas"																																//n4_1_5
		),
		new stShadow(																																			//n4_2 shadow
			0.78f,																																			//n4_2_1
			new Vector3(0.0254f, 0.0254f, 0.0254f)																											//n4_2_2
		),
		new stEventTime(																																		//n4_3
			1.6f,																																			//n4_3_1
			new float[]{ 0.8f, 0.65f, 0.5f, 0.35f, 0.2f },																									//n4_3_2
			0.5f																																			//n4_3_3
		),
		new stRaycast(																																			//n4_4
			new stRaycastSet(new Vector2(0.5f, 0.5f), 50.0f),																								//n4_4_1
			new stRaycastTrack(5f, 10f, 1f)																													//n4_4_2
		),
		new stAbilities(																																		//n4_5
			new stAbilityGlide(false, cABILITIE_NULL, 0.0f, 0.0f, 0.0f),
			new stAbilityWeight(false, cABILITIE_NULL, 0.0f),							
			new stAbilityImmunity(false, true, false, false, true,  false, false)
		),
		new stGadgets(																																			//n4_6
			new float[]{3.0f, 4.5f, 6.0f, 8.0f, 10.0f}																										//n4_6_1
		)
	);
	/// <summary>
	/// Base set with its own material name and pProjectiles, the sixth immunity argument, turned
	/// on.
	/// </summary>
	public static stRunnerDef cRUNNER_E_DEF = new stRunnerDef(																								//n5
		new stCharacter(																																		//n5_1
			new stCharacterSpeed(10.0f, 4.0f, 12.0f, 6.0f, 0.8f),																							//n5_1_1
			new stCharacterDistance(1.58f, 0.28f),																											//n5_1_2
			6.0f,																																			//n5_1_3
			new float[]{ -0.6f, 0.34f },																													//n5_1_4
			"Runner_E_Atlas"																																//n5_1_5
		),
		new stShadow(																																			//n5_2 shadow
			0.78f,																																			//n5_2_1
			new Vector3(0.0254f, 0.0254f, 0.0254f)																											//n5_2_2
		),
		new stEventTime(																																		//n5_3
			1.6f,																																			//n5_3_1
			new float[]{ 0.8f, 0.65f, 0.5f, 0.35f, 0.2f },																									//n5_3_2
			0.5f																																			//n5_3_3
		),
		new stRaycast(																																			//n5_4
			new stRaycastSet(new Vector2(0.5f, 0.5f), 50.0f),																								//n5_4_1
			new stRaycastTrack(5f, 10f, 1f)																													//n5_4_2
		),
		new stAbilities(																																		//n5_5
			new stAbilityGlide(false, cABILITIE_NULL, 0.0f, 0.0f, 0.0f),
			new stAbilityWeight(false, cABILITIE_NULL, 0.0f),							
			new stAbilityImmunity(false, false, false, false, false,  true, false)
		),
		new stGadgets(																																			//n5_6
			new float[]{3.0f, 4.5f, 6.0f, 8.0f, 10.0f}																										//n5_6_1
		)
	);
	/// <summary>
	/// Base set with its own material name and pFire, the first immunity argument, turned on.
	/// </summary>
	public static stRunnerDef cRUNNER_F_DEF = new stRunnerDef(																								//n6
		new stCharacter(																																		//n6_1
			new stCharacterSpeed(10.0f, 4.0f, 12.0f, 6.0f, 0.8f),																							//n6_1_1
			new stCharacterDistance(1.58f, 0.28f),																											//n6_1_2
			6.0f,																																			//n6_1_3
			new float[]{ -0.6f, 0.34f },																													//n6_1_4
			"Runner_F_Atlas"																																//n6_1_5
		),
		new stShadow(																																			//n6_2 shadow
			0.78f,																																			//n6_2_1
			new Vector3(0.0254f, 0.0254f, 0.0254f)																											//n6_2_2
		),
		new stEventTime(																																		//n6_3
			1.6f,																																			//n6_3_1
			new float[]{ 0.8f, 0.65f, 0.5f, 0.35f, 0.2f },																									//n6_3_2
			0.5f																																			//n6_3_3
		),
		new stRaycast(																																			//n6_4
			new stRaycastSet(new Vector2(0.5f, 0.5f), 50.0f),																								//n6_4_1
			new stRaycastTrack(5f, 10f, 1f)																													//n6_4_2
		),
		new stAbilities(																																		//n6_5
			new stAbilityGlide(false, cABILITIE_NULL, 0.0f, 0.0f, 0.0f),
			new stAbilityWeight(false, cABILITIE_NULL, 0.0f),							
			new stAbilityImmunity( true, false, false, false, false, false, false)
		),
		new stGadgets(																																			//n6_6
			new float[]{3.0f, 4.5f, 6.0f, 8.0f, 10.0f}																										//n6_6_1
		)
	);
	/// <summary>
	/// Base set with its own material name and pPlants, the third immunity argument, turned on.
	/// </summary>
	public static stRunnerDef cRUNNER_G_DEF = new stRunnerDef(																								//n7
		new stCharacter(																																		//n7_1
			new stCharacterSpeed(10.0f, 4.0f, 12.0f, 6.0f, 0.8f),																							//n7_1_1
			new stCharacterDistance(1.58f, 0.28f),																											//n7_1_2
			6.0f,																																			//n7_1_3
			new float[]{ -0.6f, 0.34f },																													//n7_1_4
			"Runner_G_Atlas"																																//n7_1_5
		),
		new stShadow(																																			//n7_2 shadow
			0.78f,																																			//n7_2_1
			new Vector3(0.0254f, 0.0254f, 0.0254f)																											//n7_2_2
		),
		new stEventTime(																																		//n7_3
			1.6f,																																			//n7_3_1
			new float[]{ 0.8f, 0.65f, 0.5f, 0.35f, 0.2f },																									//n7_3_2
			0.5f																																			//n7_3_3
		),
		new stRaycast(																																			//n7_4
			new stRaycastSet(new Vector2(0.5f, 0.5f), 50.0f),																								//n7_4_1
			new stRaycastTrack(5f, 10f, 1f)																													//n7_4_2
		),
		new stAbilities(																																		//n7_5
			new stAbilityGlide(false, cABILITIE_NULL, 0.0f, 0.0f, 0.0f),
			new stAbilityWeight(false, cABILITIE_NULL, 0.0f),							
			new stAbilityImmunity(false, false, true, false, false, false, false)
		),
		new stGadgets(																																			//n7_6
			new float[]{3.0f, 4.5f, 6.0f, 8.0f, 10.0f}																										//n7_6_1
		)
	);
	/// <summary>
	/// Matches the base set in every value except the material name. cRUNNER_K_DEF and
	/// cRUNNER_M_DEF do the same.
	/// </summary>
	public static stRunnerDef cRUNNER_H_DEF = new stRunnerDef(																								//n8
		new stCharacter(																																		//n8_1
			new stCharacterSpeed(10.0f, 4.0f, 12.0f, 6.0f, 0.8f),																							//n8_1_1
			new stCharacterDistance(1.58f, 0.28f),																											//n8_1_2
			6.0f,																																			//n8_1_3
			new float[]{ -0.6f, 0.34f },																													//n8_1_4
			"Runner_H_Atlas"																																//n8_1_5
		),
		new stShadow(																																			//n8_2 shadow
			0.78f,																																			//n8_2_1
			new Vector3(0.0254f, 0.0254f, 0.0254f)																											//n8_2_2
		),
		new stEventTime(																																		//n8_3
			1.6f,																																			//n8_3_1
			new float[]{ 0.8f, 0.65f, 0.5f, 0.35f, 0.2f },																									//n8_3_2
			0.5f																																			//n8_3_3
		),
		new stRaycast(																																			//n8_4
			new stRaycastSet(new Vector2(0.5f, 0.5f), 50.0f),																								//n8_4_1
			new stRaycastTrack(5f, 10f, 1f)																													//n8_4_2
		),
		new stAbilities(																																		//n8_5
			new stAbilityGlide(false, cABILITIE_NULL, 0.0f, 0.0f, 0.0f),
			new stAbilityWeight(false, cABILITIE_NULL, 0.0f),							
			new stAbilityImmunity(false, false, false, false, false,  false, false)
		),
		new stGadgets(																																			//n8_6
			new float[]{3.0f, 4.5f, 6.0f, 8.0f, 10.0f}																										//n8_6_1
		)
	);
	/// <summary>
	/// Two changes from the base set besides the name. pJump is 11 instead of 10, and a wings glide
	/// is enabled with duration 1.2, curve 2.0 and force 4.5, which are a lower curve and force
	/// than the jetpack runner's 3.0 and 12.0.
	/// </summary>
	public static stRunnerDef cRUNNER_I_DEF = new stRunnerDef(																								//n9
		new stCharacter(																																		//n9_1
			new stCharacterSpeed(11.0f, 4.0f, 12.0f, 6.0f, 0.8f),																							//n9_1_1
			new stCharacterDistance(1.58f, 0.28f),																											//n9_1_2
			6.0f,																																			//n9_1_3
			new float[]{ -0.6f, 0.34f },																													//n9_1_4
			"Runner_I_Atlas"																																//n9_1_5
		),
		new stShadow(																																			//n9_2 shadow
			0.78f,																																			//n9_2_1
			new Vector3(0.0254f, 0.0254f, 0.0254f)																											//n9_2_2
		),
		new stEventTime(																																		//n9_3
			1.6f,																																			//n9_3_1
			new float[]{ 0.8f, 0.65f, 0.5f, 0.35f, 0.2f },																									//n9_3_2
			0.5f																																			//n9_3_3
		),
		new stRaycast(																																			//n9_4
			new stRaycastSet(new Vector2(0.5f, 0.5f), 50.0f),																								//n9_4_1
			new stRaycastTrack(5f, 10f, 1f)																													//n9_4_2
		),
		new stAbilities(																																		//n9_5
			new stAbilityGlide(true, cABILITIE_WINGS, 1.2f,	2.0f, 4.5f),
			new stAbilityWeight(false, cABILITIE_NULL, 0.0f),							
			new stAbilityImmunity(false, false, false, false, false,  false, false)
		),
		new stGadgets(																																			//n9_6
			new float[]{3.0f, 4.5f, 6.0f, 8.0f, 10.0f}																										//n9_6_1
		)
	);
	/// <summary>
	/// Base set plus an enabled weight ability, cABILITIE_PULLDOWN with a force of -20. Its glide
	/// stays disabled, so this runner has exactly one active ability.
	/// </summary>
	public static stRunnerDef cRUNNER_J_DEF = new stRunnerDef(																								//n10
		new stCharacter(																																		//n10_1
			new stCharacterSpeed(10.0f, 4.0f, 12.0f, 6.0f, 0.8f),																							//n10_1_1
			new stCharacterDistance(1.58f, 0.28f),																											//n10_1_2
			6.0f,																																			//n10_1_3
			new float[]{ -0.6f, 0.34f },																													//n10_1_4
			"Runner_J_Atlas"																																//n10_1_5
		),
		new stShadow(																																			//n10_2 shadow
			0.78f,																																			//n10_2_1
			new Vector3(0.0254f, 0.0254f, 0.0254f)																											//n10_2_2
		),
		new stEventTime(																																		//n10_3
			1.6f,																																			//n10_3_1
			new float[]{ 0.8f, 0.65f, 0.5f, 0.35f, 0.2f },																									//n10_3_2
			0.5f																																			//n10_3_3
		),
		new stRaycast(																																			//n10_4
			new stRaycastSet(new Vector2(0.5f, 0.5f), 50.0f),																								//n10_4_1
			new stRaycastTrack(5f, 10f, 1f)																													//n10_4_2
		),
		new stAbilities(																																		//n10_5
			new stAbilityGlide(false, cABILITIE_NULL, 0.0f, 0.0f, 0.0f),
			new stAbilityWeight(true, cABILITIE_PULLDOWN, -20.0f),							
			new stAbilityImmunity(false, false, false, false, false,  false, false)
		),
		new stGadgets(																																			//n10_6
			new float[]{3.0f, 4.5f, 6.0f, 8.0f, 10.0f}																										//n10_6_1
		)
	);
	/// <summary>
	/// Identical to the base set except for the material name.
	/// </summary>
	public static stRunnerDef cRUNNER_K_DEF = new stRunnerDef(																								//n11
		new stCharacter(																																		//n11_1
			new stCharacterSpeed(10.0f, 4.0f, 12.0f, 6.0f, 0.8f),																							//n11_1_1
			new stCharacterDistance(1.58f, 0.28f),																											//n11_1_2
			6.0f,																																			//n11_1_3
			new float[]{ -0.6f, 0.34f },																													//n11_1_4
			"Runner_K_Atlas"																																//n11_1_5
		),
		new stShadow(																																			//n11_2 shadow
			0.78f,																																			//n11_2_1
			new Vector3(0.0254f, 0.0254f, 0.0254f)																											//n11_2_2
		),
		new stEventTime(																																		//n11_3
			1.6f,																																			//n11_3_1
			new float[]{ 0.8f, 0.65f, 0.5f, 0.35f, 0.2f },																									//n11_3_2
			0.5f																																			//n11_3_3
		),
		new stRaycast(																																			//n11_4
			new stRaycastSet(new Vector2(0.5f, 0.5f), 50.0f),																								//n11_4_1
			new stRaycastTrack(5f, 10f, 1f)																													//n11_4_2
		),
		new stAbilities(																																		//n11_5
			new stAbilityGlide(false, cABILITIE_NULL, 0.0f, 0.0f, 0.0f),
			new stAbilityWeight(false, cABILITIE_NULL, 0.0f),							
			new stAbilityImmunity(false, false, false, false, false,  false, false)
		),
		new stGadgets(																																			//n11_6
			new float[]{3.0f, 4.5f, 6.0f, 8.0f, 10.0f}																										//n11_6_1
		)
	);
	/// <summary>
	/// Base set with pTrackChangeSpeed, the third stCharacter argument, raised from 6 to 12. No
	/// other value differs besides the name.
	/// </summary>
	public static stRunnerDef cRUNNER_L_DEF = new stRunnerDef(																								//n12
		new stCharacter(																																		//n12_1
			new stCharacterSpeed(10.0f, 4.0f, 12.0f, 6.0f, 0.8f),																							//n12_1_1
			new stCharacterDistance(1.58f, 0.28f),																											//n12_1_2
			12.0f,																																			//n12_1_3
			new float[]{ -0.6f, 0.34f },																													//n12_1_4
			"Runner_L_Atlas"																																//n12_1_5
		),
		new stShadow(																																			//n12_2 shadow
			0.78f,																																			//n12_2_1
			new Vector3(0.0254f, 0.0254f, 0.0254f)																											//n12_2_2
		),
		new stEventTime(																																		//n12_3
			1.6f,																																			//n12_3_1
			new float[]{ 0.8f, 0.65f, 0.5f, 0.35f, 0.2f },																									//n12_3_2
			0.5f																																			//n12_3_3
		),
		new stRaycast(																																			//n12_4
			new stRaycastSet(new Vector2(0.5f, 0.5f), 50.0f),																								//n12_4_1
			new stRaycastTrack(5f, 10f, 1f)																													//n12_4_2
		),
		new stAbilities(																																		//n12_5
			new stAbilityGlide(false, cABILITIE_NULL, 0.0f, 0.0f, 0.0f),
			new stAbilityWeight(false, cABILITIE_NULL, 0.0f),							
			new stAbilityImmunity(false, false, false, false, false,  false, false)
		),
		new stGadgets(																																			//n12_6
			new float[]{3.0f, 4.5f, 6.0f, 8.0f, 10.0f}																										//n12_6_1
		)
	);
	/// <summary>
	/// Identical to the base set except for the material name. As the last definition, it must stay
	/// above cRUNNER_DEFS so that the copy made there sees its values.
	/// </summary>
	public static stRunnerDef cRUNNER_M_DEF = new stRunnerDef(																								//n13
		new stCharacter(																																		//n13_1
			new stCharacterSpeed(10.0f, 4.0f, 12.0f, 6.0f, 0.8f),																							//n13_1_1
			new stCharacterDistance(1.58f, 0.28f),																											//n13_1_2
			6.0f,																																			//n13_1_3
			new float[]{ -0.6f, 0.34f },																													//n13_1_4
			"Runner_M_Atlas"																																//n13_1_5
		),
		new stShadow(																																			//n13_2 shadow
			0.78f,																																			//n13_2_1
			new Vector3(0.0254f, 0.0254f, 0.0254f)																											//n13_2_2
		),
		new stEventTime(																																		//n13_3
			1.6f,																																			//n13_3_1
			new float[]{ 0.8f, 0.65f, 0.5f, 0.35f, 0.2f },																									//n13_3_2
			0.5f																																			//n13_3_3
		),
		new stRaycast(																																			//n13_4
			new stRaycastSet(new Vector2(0.5f, 0.5f), 50.0f),																								//n13_4_1
			new stRaycastTrack(5f, 10f, 1f)																													//n13_4_2
		),
		new stAbilities(																																		//n13_5
			new stAbilityGlide(false, cABILITIE_NULL, 0.0f, 0.0f, 0.0f),
			new stAbilityWeight(false, cABILITIE_NULL, 0.0f),							
			new stAbilityImmunity(false, false, false, false, false,  false, false)
		),
		new stGadgets(																																			//n13_6
			new float[]{3.0f, 4.5f, 6.0f, 8.0f, 10.0f}																										//n13_6_1
		)
	);
	//Arrays
	public static readonly string	cRUNNER_ASSET_PATH	= "Runners/Runner_";
	
	/// <summary>
	/// Copies each definition, in A to M order, into one array. Static fields initialise in textual
	/// order, so every cRUNNER_*_DEF already holds its values here. If this array were moved above
	/// them, it would copy zeroed records with null arrays. Each entry is an independent struct
	/// copy, so replacing a field in cRUNNER_DEFS[i] leaves the named field alone, though the float
	/// arrays stay shared. Neither this array nor the definitions are readonly, so any code can
	/// reassign them.
	/// </summary>
	public static stRunnerDef[] cRUNNER_DEFS = new stRunnerDef[]
	{
		new stRunnerDef(ref cRUNNER_A_DEF),
			new stRunnerDef(ref cRUNNER_B_DEF),
			new stRunnerDef(ref cRUNNER_C_DEF),
			new stRunnerDef(ref cRUNNER_D_DEF),
			new stRunnerDef(ref cRUNNER_E_DEF),
			new stRunnerDef(ref cRUNNER_F_DEF),
			new stRunnerDef(ref cRUNNER_G_DEF),
			new stRunnerDef(ref cRUNNER_H_DEF),
			new stRunnerDef(ref cRUNNER_I_DEF),
			new stRunnerDef(ref cRUNNER_J_DEF),
			new stRunnerDef(ref cRUNNER_K_DEF),
			new stRunnerDef(ref cRUNNER_L_DEF),
			new stRunnerDef(ref cRUNNER_M_DEF)
	};
	/// <summary>
	/// Asset entries built with clGameElementDefs.stGameElementAssetDef from a runner index and two
	/// strings. It holds a single entry, for cRUNNER_A with "Runner_A" and "A", while cRUNNER_DEFS
	/// covers all thirteen runners.
	/// </summary>
	public static clGameElementDefs.stGameElementAssetDef[] cRUNNER_TYPES_DEF = new clGameElementDefs.stGameElementAssetDef[]
	{
		new clGameElementDefs.stGameElementAssetDef(cRUNNER_A, "Runner_A", "A"),
	};
}
