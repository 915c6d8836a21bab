using UnityEngine;

/// <summary>
/// Static lookup tables for enemy types, in clHazardDefs' shapes. Every per-type table is indexed
/// by the enemy type (cENEMY_A to cENEMY_S) and holds cTYPE_COUNT entries in that order; unlike
/// clHazardDefs.cBEHAVIOUR_DEF, the behaviour table has no leading "Default" row.
/// </summary>
public class clEnemyDefs
{
	public const string cASSET_PATH = "Enemies/Enemy_";

	// ================================================================
	// Types
	// ================================================================

	/// <summary>
	/// A to G (dinosaurs and plants) have no script of their own; H to S are clEnemy_H to clEnemy_S.
	/// </summary>
	public const int cTYPE_COUNT	= 19;

	public const int cENEMY_A = 0;
	public const int cENEMY_B = 1;
	public const int cENEMY_C = 2;
	public const int cENEMY_D = 3;
	public const int cENEMY_E = 4;
	public const int cENEMY_F = 5;
	public const int cENEMY_G = 6;
	public const int cENEMY_H = 7;
	public const int cENEMY_I = 8;
	public const int cENEMY_J = 9;
	public const int cENEMY_K = 10;
	public const int cENEMY_L = 11;
	public const int cENEMY_M = 12;
	public const int cENEMY_N = 13;
	public const int cENEMY_O = 14;
	public const int cENEMY_P = 15;
	public const int cENEMY_Q = 16;
	public const int cENEMY_R = 17;
	public const int cENEMY_S = 18;

	/// <summary>
	/// The name is the name of the enemy's touch collider, which clRunner_A looks up; the path is
	/// appended to cASSET_PATH.
	/// </summary>
	public static clGameElementDefs.stGameElementAssetDef[] cTYPES_DEF = new clGameElementDefs.stGameElementAssetDef[] {
		new clGameElementDefs.stGameElementAssetDef(cENEMY_A, "ENY_A", "A"),
		new clGameElementDefs.stGameElementAssetDef(cENEMY_B, "ENY_B", "B"),
		new clGameElementDefs.stGameElementAssetDef(cENEMY_C, "ENY_C", "C"),
		new clGameElementDefs.stGameElementAssetDef(cENEMY_D, "ENY_D", "D"),
		new clGameElementDefs.stGameElementAssetDef(cENEMY_E, "ENY_E", "E"),
		new clGameElementDefs.stGameElementAssetDef(cENEMY_F, "ENY_F", "F"),
		new clGameElementDefs.stGameElementAssetDef(cENEMY_G, "ENY_G", "G"),
		new clGameElementDefs.stGameElementAssetDef(cENEMY_H, "ENY_H", "H"),
		new clGameElementDefs.stGameElementAssetDef(cENEMY_I, "ENY_I", "I"),
		new clGameElementDefs.stGameElementAssetDef(cENEMY_J, "ENY_J", "J"),
		new clGameElementDefs.stGameElementAssetDef(cENEMY_K, "ENY_K", "K"),
		new clGameElementDefs.stGameElementAssetDef(cENEMY_L, "ENY_L", "L"),
		new clGameElementDefs.stGameElementAssetDef(cENEMY_M, "ENY_M", "M"),
		new clGameElementDefs.stGameElementAssetDef(cENEMY_N, "ENY_N", "N"),
		new clGameElementDefs.stGameElementAssetDef(cENEMY_O, "ENY_O", "O"),
		new clGameElementDefs.stGameElementAssetDef(cENEMY_P, "ENY_P", "P"),
		new clGameElementDefs.stGameElementAssetDef(cENEMY_Q, "ENY_Q", "Q"),
		new clGameElementDefs.stGameElementAssetDef(cENEMY_R, "ENY_R", "R"),
		new clGameElementDefs.stGameElementAssetDef(cENEMY_S, "ENY_S", "S"),
	};

	// ================================================================
	// Info
	// ================================================================

	/// <summary>
	/// (action, event, presence, track size). The event is what clRunner_A does on touch:
	/// cEVENT_DEATH (5) kills, cEVENT_NULL (0) only spends the collider. Track size 0 marks the
	/// enemies that never stand on a track (in the sky or on the screen).
	/// </summary>
	public static clGameElementDefs.stGameElementInfo[] cINFO_DEF = new clGameElementDefs.stGameElementInfo[] {
		new clGameElementDefs.stGameElementInfo(0, 5, 0, 1),	// A  dinosaur
		new clGameElementDefs.stGameElementInfo(0, 5, 0, 1),	// B  plant
		new clGameElementDefs.stGameElementInfo(1, 5, 0, 1),	// C  plant (eats a runner that can be eaten; jumped)
		new clGameElementDefs.stGameElementInfo(1, 5, 0, 1),	// D  plant (eats a runner that can be eaten; jumped)
		new clGameElementDefs.stGameElementInfo(1, 5, 0, 1),	// E  plant (eats a runner that can be eaten; jumped)
		new clGameElementDefs.stGameElementInfo(0, 5, 0, 1),	// F  dinosaur
		new clGameElementDefs.stGameElementInfo(0, 5, 0, 1),	// G  dinosaur
		new clGameElementDefs.stGameElementInfo(0, 0, 0, 0),	// H  head-start UFO (carries the runner)
		new clGameElementDefs.stGameElementInfo(0, 5, 0, 1),	// I  wild boar
		new clGameElementDefs.stGameElementInfo(0, 5, 0, 1),	// J  frog
		new clGameElementDefs.stGameElementInfo(0, 5, 0, 1),	// K  cargo flyer
		new clGameElementDefs.stGameElementInfo(0, 0, 0, 1),	// L  mission creature (clEnemy_L)
		new clGameElementDefs.stGameElementInfo(0, 0, 0, 0),	// M  builder UFO (its hazards do the harm)
		new clGameElementDefs.stGameElementInfo(0, 5, 0, 1),	// N  robot head laser
		new clGameElementDefs.stGameElementInfo(0, 5, 0, 1),	// O  lightning saucer
		new clGameElementDefs.stGameElementInfo(0, 5, 0, 1),	// P  beam UFO
		new clGameElementDefs.stGameElementInfo(0, 0, 0, 0),	// Q  smoke machine
		new clGameElementDefs.stGameElementInfo(0, 5, 0, 1),	// R  missile
		new clGameElementDefs.stGameElementInfo(0, clGameElementDefs.cEVENT_ALIEN_TOASTY, 0, 0),	// S  toasty alien (on screen)
	};

	// ================================================================
	// Track Positions Y
	// ================================================================

	/// <summary>
	/// [track][type]: height above the ground hit. The far track (1) sits 0.95 higher, as for
	/// hazards; I and J stand on the ground, M and Q hover.
	/// </summary>
	public static float[][] cTRACK_POSITION_Y = new float[][] {
		new float[] {
			0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, -0.25f, 0.25f,
			0.0f, 0.0f, 5.5f, 0.0f, 0.0f, 0.0f, 5.5f, 0.0f, 0.0f,
		},
		new float[] {
			0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.7f, 1.2f,
			0.0f, 0.0f, 6.45f, 0.0f, 0.0f, 0.0f, 6.45f, 0.0f, 0.0f,
		},
	};

	/// <summary>
	/// [track][type]: collider height. Like clHazardDefs, the far track takes back the 0.95 of
	/// cTRACK_POSITION_Y so the colliders meet the runner at the same height on both tracks.
	/// </summary>
	public static float[][] cTRACK_COLLISION_POSITION_Y = new float[][] {
		new float[] {
			0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f,
			0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f,
		},
		new float[] {
			0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, -0.95f,
			0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f,
		},
	};

	// ================================================================
	// Behaviours
	// ================================================================

	/// <summary>
	/// Ids the enemies compare pBehavior with: H starts the abduction on 8, N attacks with craters
	/// on 15 (any other is the laser scan), R flies straight on 17 and turns on 18, K drops its
	/// crate on LAUNCH.
	/// </summary>
	public const int cBEHAVIOUR_NULL			= 0;
	public const int cBEHAVIOUR_HEADSTART		= 8;
	public const int cBEHAVIOUR_LAUNCH			= 11;
	public const int cBEHAVIOUR_LASER_CRATER	= 15;
	public const int cBEHAVIOUR_MISSILE_STRAIGHT	= 17;
	public const int cBEHAVIOUR_MISSILE_TURN	= 18;

	public enum enBEH {
		LAUNCH = cBEHAVIOUR_LAUNCH,
	}

	/// <summary>
	/// One row per type; the first entry is the option used when nothing else is chosen. H is only
	/// created by the head start, R is never without its flight.
	/// </summary>
	public static clHazardDefs.stBehavior[][] cBEHAVIOUR_DEF = new clHazardDefs.stBehavior[][] {
		new clHazardDefs.stBehavior[] { new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null") },	// A
		new clHazardDefs.stBehavior[] { new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null") },	// B
		new clHazardDefs.stBehavior[] { new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null") },	// C
		new clHazardDefs.stBehavior[] { new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null") },	// D
		new clHazardDefs.stBehavior[] { new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null") },	// E
		new clHazardDefs.stBehavior[] { new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null") },	// F
		new clHazardDefs.stBehavior[] { new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null") },	// G
		new clHazardDefs.stBehavior[] { new clHazardDefs.stBehavior(cBEHAVIOUR_HEADSTART, "Head Start") },	// H
		new clHazardDefs.stBehavior[] { new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null") },	// I
		new clHazardDefs.stBehavior[] { new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null") },	// J
		new clHazardDefs.stBehavior[] { new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null"), new clHazardDefs.stBehavior(cBEHAVIOUR_LAUNCH, "Launch") },	// K
		new clHazardDefs.stBehavior[] { new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null") },	// L
		new clHazardDefs.stBehavior[] { new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null") },	// M
		new clHazardDefs.stBehavior[] { new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Laser Scan"), new clHazardDefs.stBehavior(cBEHAVIOUR_LASER_CRATER, "Laser Crater") },	// N
		new clHazardDefs.stBehavior[] { new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null") },	// O
		new clHazardDefs.stBehavior[] { new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null") },	// P
		new clHazardDefs.stBehavior[] { new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null") },	// Q
		new clHazardDefs.stBehavior[] { new clHazardDefs.stBehavior(cBEHAVIOUR_MISSILE_STRAIGHT, "Straight"), new clHazardDefs.stBehavior(cBEHAVIOUR_MISSILE_TURN, "Turn") },	// R
		new clHazardDefs.stBehavior[] { new clHazardDefs.stBehavior(cBEHAVIOUR_NULL, "Null") },	// S
	};

	// ================================================================
	// Colour Shaders
	// ================================================================

	/// <summary>
	/// Enemies come in one colour: only the neutral entry, indexed by the HUE argument.
	/// </summary>
	public static clHazardDefs.stShader[] cSHADER_DEF = new clHazardDefs.stShader[] {
		new clHazardDefs.stShader(clHazardDefs.cSHADER_NULL, "Default", 0.0f, 1.0f, 1.0f),
	};
}
