/*
 * Keeps the state of the current run in public static fields that any script can read and write,
 * grouped into value-type structs. mReset replaces all nine structs with defaults. mRevive
 * replaces only the game, runner and hunter state and rebases the distance, so coins, gadgets,
 * specials, immunity and bonus carry over. Because the structs are values, changing a copy held in
 * a local has no effect; methods that change state, such as pDistance.mUpdate, must be called on
 * the static field itself.
 */
using UnityEngine;

public class clGameData
{
    #region CONFIG/INFOS

    /// <summary>
    /// Each enum starts with Null, so a newly created struct, whose fields default to zero, reads
    /// as Null rather than as a real setting.
    /// </summary>
    public enum enGameStart
    {
        Null,
        Normal,
        Tutorial,
        Challenge
    }

    public enum enGameMode
    {
        Null,
        Run,
        Attack,
        Hunter
    }

    public enum enRunnerAction
    {
        Null,
        Run,
        Jump,
        JumpBoost,
        Glide,
        Slide,
        Drive
    }

    #endregion

    public static bool pPaused = false;

    public static stRunner      pRunner = new stRunner();
    public static stHunter      pHunter = new stHunter();
    public static stCoins       pCoins = new stCoins();
    public static stGame        pGame = new stGame();
    public static stGadgets     pGadgets = new stGadgets();
    public static stSpecials    pSpecials = new stSpecials();
    public static stImmunity    pImmunity = new stImmunity();
    public static stDistance    pDistance = new stDistance();
    public static stBonus       pBonus = new stBonus();

    public static bool          pAnimalFirstRun = true;


    public static string pDebug = string.Empty;



    /// <summary>
    /// pPaused, pAnimalFirstRun and pDebug are not touched here and keep their values across
    /// resets.
    /// </summary>
    public static void mReset()
    {
        pRunner = new stRunner();
        pHunter = new stHunter();
        pCoins = new stCoins();
        pGame = new stGame();
        pGadgets = new stGadgets();
        pSpecials = new stSpecials();
        pImmunity = new stImmunity();
        pDistance = new stDistance();
        pBonus = new stBonus();
    }


    public static void mRevive()
    {
        // The pRevive flags are set after the new structs are created; setting them first would be
        // lost when the structs are replaced.
        pGame = new stGame();
        pRunner = new stRunner();
        pRunner.pRevive = true;
        pHunter = new stHunter();
        pHunter.pRevive = true;

        pDistance.mSetRevive();
    }

    /// <summary>
    /// Distance is the head start, plus the distance banked before the last revive, plus how far
    /// the x position has moved past the marker. Example: with a head start of 100 and the marker
    /// set at x 10, an update at x 60 gives 100 + 0 + 50 = 150. A revive then banks 150 - 100 = 50,
    /// and with the marker set again at x 200, an update at x 230 gives 100 + 50 + 30 = 180.
    /// </summary>
    public struct stDistance
    {
        public int pHeadStart;
        public int pMarker;
        public int pCurrent;
        public int pRevive;

        public void mSetMarker(Vector3 aPosition)
        {
            // The cast truncates toward zero, so an x of 10.7 becomes 10.
            this.pMarker = (int)aPosition.x;
        }

        public void mSetHeadStart(int aDistance)
        {
            this.pHeadStart = aDistance;
        }

        public void mSetRevive()
        {
            // Uses pCurrent from the latest mUpdate and leaves out the head start, which mUpdate
            // adds back separately.
            this.pRevive = this.pCurrent - this.pHeadStart;
        }

        public void mUpdate(Vector3 aPosition)
        {
            this.pCurrent = (this.pHeadStart + this.pRevive);
            this.pCurrent += (int)aPosition.x - this.pMarker;
        }
    }

    public struct stHunter
    {
        public bool pAlive;
        public bool pDefeated;

        public int pEnergy;

        public int pStepNum;

        public bool pIsCloseToRunner;
        public bool pIsBiting;
        public bool pIsInPursuit;
        public bool pIsHuntAttack;

        public bool pRevive;

        /// <summary>
        /// Only the alive, defeated, energy and step count fields are set; the proximity, biting,
        /// pursuit, attack and revive flags keep their values.
        /// </summary>
        public void mSetUp(int aEnergy, int aStepNum)
        {
            this.pAlive = true;
            this.pDefeated = false;

            this.pEnergy = aEnergy;

            this.pStepNum = aStepNum;
        }
    }

    public struct stBonus
    {
        public int pBoss;
        public int pItems;
        public int pAbility;
    }

    public struct stCoins
    {
        public bool pDouble;
        public int pAmount;
    }

    public struct stGadgetHeadStart
    {
        public bool pEnabled;
        public int pDistance;
    }

    public struct stGadgetMagnet
    {
        public bool pEnabled;
        public int pLevel;
    }

    public struct stGadgets
    {
        public stGadgetMagnet pHeadStart;
        public stGadgetMagnet pMagnet;
    }

    public struct stGame
    {
        public enGameMode pMode;
        public enGameStart pStartWith;
        public bool pDeathOver;
        public float pFallout;

        public bool pRunning;

        public stHeadStart pHeadStart;
    }

    public struct stHeadStart
    {
        public bool pEnabled;
        public int pID;
    }

    public struct stImmunity
    {
        public bool pWater;
        public bool pFire;
        public bool pTrip;
        public bool pPlants;
        public bool pBees;
        public bool pProjectiles;
        public bool pHunter;
    }

    public struct stRunner
    {
        public int pID;
        public Vector3 pPosition;
        public int pTrackNum;
        public int pEnergy;
        public enRunnerAction pAction;
        public bool pIsControlled;
        public bool pIsGrounded;
        public float pStopTime;

        public stRunnerCount pCount;
        public stRunnerUpgrades pUpgrades;

        public bool pRevive;
    }

    public struct stRunnerCount
    {
        public int pTrip;
        public int pBurn;
        public int pBeeSting;
        public int pJump;
        public int pJumpX2;
        public int pSlide;
        public int pTrowItem;
        public int pAbility;
        public int pTrack;
    }

    public struct stRunnerUpgradeWeapon
    {
        public int pFireRate;
        public int pFirePower;
    }

    public struct stRunnerUpgrades
    {
        public int pTripTime;
        public int pHealthStrength;
        public stRunnerUpgradeWeapon pWeapon;
    }

    public struct stSpecials
    {
        public bool pIndestructibleCar;
    }
}
