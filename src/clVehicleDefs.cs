/*
 * Static definition tables for vehicles: nested structs describe health, weapon levels, body
 * offset and wheel layout, and one filled definition for type A is copied into cVEHICLE_DEFS.
 * clVehicleCar.mDefaults reads that array by vehicle ID, and the per-track height table is read by
 * mMoveToAnotherTrack with the track number first and the ID second. cTYPES_DEF lists type entries
 * that clVehicleAux.mGetVehicleIDbyName searches by name.
 */
using UnityEngine;

public class clVehicleDefs {

    public enum enWheelsSet {
        Null = 0,
        W2x2,
        W1x2,
        W1x1
    }

    /// <summary>
    /// Two floats per track state; the shown code stores them but nothing here reads them.
    /// </summary>
    public struct stTrackHeight {
        public float pBase;
        public float pSum;

        public stTrackHeight(float aBase, float aSum) {
            pBase = aBase;
            pSum = aSum;
        }
    }

    /// <summary>
    /// Each wheel slot has an offset plus one track-height pair for each of the three track states.
    /// </summary>
    public struct stVehicleWheelInfo {
        public Vector2 pOffset;
        public stTrackHeight pNormal;
        public stTrackHeight pUp;
        public stTrackHeight pDown;

        public stVehicleWheelInfo(Vector2 aOffset, stTrackHeight aNormal, stTrackHeight aUp, stTrackHeight aDown) {
            pOffset = aOffset;
            pNormal = aNormal;
            pUp = aUp;
            pDown = aDown;
        }
    }

    /// <summary>
    /// Slots for the left, middle and right wheel of one axle; type A fills the middle slot with
    /// zeros.
    /// </summary>
    public struct stVehicleWheel {
        public stVehicleWheelInfo pLeft;
        public stVehicleWheelInfo pMiddle;
        public stVehicleWheelInfo pRight;

        public stVehicleWheel(stVehicleWheelInfo aLeft, stVehicleWheelInfo aMiddle, stVehicleWheelInfo aRight) {
            pLeft = aLeft;
            pMiddle = aMiddle;
            pRight = aRight;
        }
    }

    public struct stVehicleWheels {
        public int pNumber;
        public enWheelsSet pSet;
        public stVehicleWheel pFront;
        public stVehicleWheel pRear;

        public stVehicleWheels(int aNumber, enWheelsSet aSet, stVehicleWheel aFront, stVehicleWheel aRear) {
            pNumber = aNumber;
            pSet = aSet;
            pFront = aFront;
            pRear = aRear;
        }
    }

    public struct stVehicleBody {
        public Vector2 pOffset;

        public stVehicleBody(Vector2 aOffset) {
            pOffset = aOffset;
        }
    }

    /// <summary>
    /// pStrength is indexed by the runner's health-strength upgrade level, and pDamageHit minus
    /// that strength is the energy lost per hit.
    /// </summary>
    public struct stVehicleHealth {
        public int pEnergy;
        public int[] pStrength;
        public int pDamageHit;

        public stVehicleHealth(int aEnergy, int[] aStrength, int aDamageHit) {
            pEnergy = aEnergy;
            pStrength = aStrength;
            pDamageHit = aDamageHit;
        }
    }

    /// <summary>
    /// Parallel arrays with one entry per level, five in type A's definition.
    /// </summary>
    public struct stVehicleWeapon {
        public float[] pFireRate;
        public int[] pFirePower;
        public float[] pAnimSpeed;

        public stVehicleWeapon(float[] aFireRate, int[] aFirePower, float[] aAnimSpeed) {
            pFireRate = aFireRate;
            pFirePower = aFirePower;
            pAnimSpeed = aAnimSpeed;
        }
    }

    public struct stVehicleDef {
        public stVehicleHealth pHealth;
        public stVehicleWeapon pWeapon;
        public stVehicleBody pBody;
        public stVehicleWheels pWheels;

        public stVehicleDef(stVehicleHealth aHealth, stVehicleWeapon aWeapon, stVehicleBody aBody, stVehicleWheels aWheels) {
            pHealth = aHealth;
            pWeapon = aWeapon;
            pBody = aBody;
            pWheels = aWheels;
        }

        /// <summary>
        /// Copying the struct copies the array references, so the copy and the source share the
        /// same strength and weapon arrays.
        /// </summary>
        public stVehicleDef(ref stVehicleDef aVehicleDef) {
            pHealth = aVehicleDef.pHealth;
            pWeapon = aVehicleDef.pWeapon;
            pBody = aVehicleDef.pBody;
            pWheels = aVehicleDef.pWheels;
        }
    }

    /// <summary>
    /// Matches the single entry in cVEHICLE_DEFS and cTYPES_DEF.
    /// </summary>
    public const int cTYPE_COUNT = 1;

    public static readonly string cASSET_PATH = "Vehicles/Vehicle_";
    public const float cVEHICLE_POSITION_Y = 1.58f;

    // Vehicle Defs
    public const int cVEHICLE_A = 0;

    /// <summary>
    /// Type A has 100 energy, strengths 0 to 20 across five upgrade levels and 25 damage per hit.
    /// It uses four wheels in the W2x2 set, with front and rear axles whose left and right slots
    /// are filled and whose middle slots are zero.
    /// </summary>
    public static stVehicleDef cVEHICLE_A_DEF = new stVehicleDef(
        // Health
        new stVehicleHealth(100,
                            new int[] { 0, 5, 10, 15, 20 },
                            25
        ),

        // Weapon
        new stVehicleWeapon(new float[] { 0.6f, 0.5f, 0.4f, 0.3f, 0.2f },
                            new int[] { 10, 15, 20, 25, 30 },
                            new float[] { 1.0f, 1.25f, 1.5f, 1.75f, 2.0f }
        ),

        // Body
        new stVehicleBody(new Vector2(0.0f, 1.0f)),

        // Wheels
        new stVehicleWheels(4, enWheelsSet.W2x2, new stVehicleWheel(new stVehicleWheelInfo(new Vector2(0.7f, 1.0f), new stTrackHeight(0.32f, 0.94f), new stTrackHeight(0.46f, 0.96f), new stTrackHeight(0.21f, 0.96f)), 
                                                                       new stVehicleWheelInfo(new Vector2(0.0f, 0.0f), new stTrackHeight(0.0f, 0.0f), new stTrackHeight(0.0f, 0.0f), new stTrackHeight(0.0f, 0.0f)), 
                                                                       new stVehicleWheelInfo(new Vector2(1.35f, 1.0f), new stTrackHeight(0.32f, 0.94f), new stTrackHeight(0.58f, 0.95f), new stTrackHeight(0.08f, 0.95f))
                                                                    
                                                            ), new stVehicleWheel(new stVehicleWheelInfo(new Vector2(-2.0f, 1.0f), new stTrackHeight(0.32f, 0.94f), new stTrackHeight(-0.04f, 1.03f), new stTrackHeight(0.7f, 0.96f)), 
                                                                                  new stVehicleWheelInfo(new Vector2(0.0f, 0.0f), new stTrackHeight(0.0f, 0.0f), new stTrackHeight(0.0f, 0.0f), new stTrackHeight(0.0f, 0.0f)), 
                                                                                  new stVehicleWheelInfo(new Vector2(-1.1f, 1.0f), new stTrackHeight(0.32f, 0.94f), new stTrackHeight(0.13f, 0.96f), new stTrackHeight(0.53f, 0.96f))
                                                                                )) );

    /// <summary>
    /// Static initializers run in textual order, so cVEHICLE_A_DEF has to stay above this array or
    /// the copy would be a default struct; the index here equals cVEHICLE_A.
    /// </summary>
    public static stVehicleDef[] cVEHICLE_DEFS = new stVehicleDef[] {
        new stVehicleDef(ref cVEHICLE_A_DEF),
    };

    public static float[] cWIDTH_SIZE = new float[] { 50.0f };

    /// <summary>
    /// The row is the track number (0 or 1) and the column is the vehicle ID.
    /// </summary>
    public static float[][] cTRACK_POSITION_Y = new float[][] {
        new float[] { -0.6f },
        new float[] { 0.34f }
    };

    /// <summary>
    /// Two rows, one per track, each holding a single element that starts at 0.
    /// </summary>
    public static float[][] cTRACK_COLLISION_POSITION_Y = new float[][] {
        new float[1],
        new float[1]
    };

    /// <summary>
    /// Entry positions are the IDs returned by mGetVehicleIDbyName.
    /// </summary>
    public static clGameElementDefs.stGameElementAssetDef[] cTYPES_DEF = new clGameElementDefs.stGameElementAssetDef[] {

        new clGameElementDefs.stGameElementAssetDef(cVEHICLE_A, "VEH_A", "A"),
    };
}
