/*
 * Holds the static mission catalogue and the plain data shapes that sit around it. Integer
 * constants name the mission classes, event ids, result and state codes, display suffixes and coin
 * reward tiers. missionDefinitions then lists each mission as an stMissionDefinition built from
 * those constants, plus a callback from clMissionCallbacks that the entry carries as an
 * EvalFunction. An entry has no id field of its own, so its position in the array is what
 * identifies it, and MISSION_COUNT is read from the array length once, during static
 * initialisation. The remaining structs (stMissionClock, stMissionData, stMissionProfileData,
 * stMissionStatus) are field-only containers with no logic here, so they start at zero, false,
 * null or default(DateTime) until other code fills them.
 */
using System;
using UnityEngine;

/// <summary>
/// Acts only as a holder. It has no instance fields, constructors or instance methods, and each
/// member is a const, a static field or a nested type, so it is used through its name rather than
/// through objects of it.
/// </summary>
public class clMissionDefs
{
    /// <summary>
    /// The class ids MISSION_CLASS_A to MISSION_CLASS_D run 0 to 3 with no gaps, so this count is
    /// one past the highest id and fits as the length of an array indexed by class. A fifth class
    /// would need id 4, and this value would have to be raised to 5 at the same time.
    /// </summary>
    public const int MISSION_CLASS_COUNT = 4;

    /// <summary>
    /// A fixed upper bound kept apart from MISSION_COUNT, which is measured from the table itself.
    /// Nothing in this file compares the two, so the table stays under this cap only by hand; it
    /// currently holds fewer than 300 entries.
    /// </summary>
    public const int cMISSION_ABSOLUTE_MAX_COUNT = 300;

    /// <summary>
    /// Class ids are plain ints stored in stMissionDefinition.missionClass and
    /// stMissionData.missionClass. Class A is 0, which is also the value of any int field that has
    /// not been assigned, so a zeroed struct cannot be told apart from a class-A one by this field
    /// alone. In the table the class-A block comes first and is made up of coin, feeding and
    /// abduction missions.
    /// </summary>
    public const int MISSION_CLASS_A = 0;
    /// <summary>
    /// The class-B block follows class A in the table. It covers distance, avoidance and near-miss
    /// missions, paid from the REWARD_LV_* ladder all the way up to REWARD_LV_10.
    /// </summary>
    public const int MISSION_CLASS_B = 1;
    /// <summary>
    /// The class-C block comes third. It mostly counts death, crash, vehicle and boss events, again
    /// paid from REWARD_LV_* but topping out at REWARD_LV_7.
    /// </summary>
    public const int MISSION_CLASS_C = 2;
    /// <summary>
    /// The class-D block is last in the table. It is the only block whose entries take their
    /// rewardAmount from DAILY_REWARD_LV_* instead of REWARD_LV_*. As the highest id, it sits one
    /// below MISSION_CLASS_COUNT.
    /// </summary>
    public const int MISSION_CLASS_D = 3;

    /// <summary>
    /// The only reward type defined, and the rewardType passed by each entry in missionDefinitions.
    /// The amount itself lives in rewardAmount, so this value says what kind of payout an entry has
    /// and the other field says how much.
    /// </summary>
    public const int MISSION_REWARD_TYPE_COINS = 0;

    /// <summary>
    /// Event ids start at 1 and run without gaps to 40, so no event equals 0 and a zero-initialised
    /// missionEvent matches none of them. The ids are plain int constants that the table refers to
    /// by name, so each value must stay unique: two events sharing a number could not be told
    /// apart. Coin entries use this event with four different callbacks, where targetAmount is the
    /// coin count and the range fields, when set, give the distance window.
    /// </summary>
    public const int MISSION_EVENT_GOT_COIN = 1;
    public const int MISSION_EVENT_GOT_ITEM = 2;
    /// <summary>
    /// Distance entries use this event with targetAmount equal to the metres in their description:
    /// 'run 200m in one game' passes 200 and 'run 150.000m over time' passes 150000, well inside
    /// int range. The 'without tripping', 'without collecting coins' and 'without changing lanes'
    /// entries also list this event. Only their callback (MCB_Run_X_Meters_NoTrip, _NoCoins or
    /// _NoLaneChange) sets them apart from plain distance runs.
    /// </summary>
    public const int MISSION_EVENT_RAN_1_METER = 3;
    /// <summary>
    /// Airborne entries use targets of 100, 200, 300, 600 and 1000, and overTime is false in each
    /// case, so this event appears only in single-run missions.
    /// </summary>
    public const int MISSION_EVENT_AIRBORN_1_METER = 4;
    /// <summary>
    /// Slide entries come in both forms, all through MCB_Execute_X_Times: targets of 100 and 500
    /// with overTime true, and 160 and 120 with overTime false.
    /// </summary>
    public const int MISSION_EVENT_SLIDE_1_METER = 5;
    /// <summary>
    /// Driving entries pass the distance as targetAmount. Values run from 100 in a class-B entry to
    /// 3000 in the over-time one, with the class-D drives at 250, 450 and 600.
    /// </summary>
    public const int MISSION_EVENT_DRIVE_1_METER = 6;
    /// <summary>
    /// Counted lane changes use this event, with targets of 30, 35, 50 and 100. The 'without
    /// changing lanes' entries do not use it: they list MISSION_EVENT_RAN_1_METER and pass
    /// MCB_Run_X_Meters_NoLaneChange as their callback instead.
    /// </summary>
    public const int MISSION_EVENT_CHANGE_LANE = 7;
    /// <summary>
    /// Projectile entries are all class C. Targets are 10, 25, 50 and 80 for single games and 100
    /// up to 600 for the over-time ones.
    /// </summary>
    public const int MISSION_EVENT_VEHICLE_FIRE = 8;
    /// <summary>
    /// Slide-under entries count occurrences: 1 and 2 in a single run, and 10 with overTime true.
    /// </summary>
    public const int MISSION_EVENT_UNDER_DINO = 9;
    /// <summary>
    /// Walk-over entries count occurrences of 1, 2 and 3, each within a single run.
    /// </summary>
    public const int MISSION_EVENT_OVER_DINO = 10;
    /// <summary>
    /// Two kinds of entry share this event. Those with targetSubType 7 go through
    /// MCB_Execute_X_Times_Subtype. Those with targetSubType 0 go through MCB_NearMiss_Hazard_Fire,
    /// so for them the narrowing is expressed by the choice of callback rather than by the subtype
    /// field.
    /// </summary>
    public const int MISSION_EVENT_NEAR_MISS_HAZARD = 11;
    /// <summary>
    /// Each entry on this event goes through MCB_Execute_X_Times_Subtype and names targetSubType 2,
    /// 3 or 4. Targets run from 1 to 6, with one over-time entry of 5.
    /// </summary>
    public const int MISSION_EVENT_NEAR_MISS_ENEMY = 12;
    /// <summary>
    /// Tripping entries pass targetSubType 2 or 4 through MCB_Execute_X_Times_Subtype, with targets
    /// from 4 to 6. The 'without tripping' entries do not use this event; they list
    /// MISSION_EVENT_RAN_1_METER with MCB_Run_X_Meters_NoTrip.
    /// </summary>
    public const int MISSION_EVENT_TRIP_HAZARD = 13;
    /// <summary>
    /// Game-over entries each pass targetAmount 1 and keep their condition in the range fields,
    /// paired with one of two callbacks. With MCB_GameOverBetweenRange both fields are metres, as
    /// in 150 and 200 for 'end the game between 150m and 200m'. With MCB_GameOverWith_X_Coins only
    /// minimumRange is set; it holds a coin count such as 25, and maximumRange is 0.
    /// </summary>
    public const int MISSION_EVENT_GAME_IS_OVER = 14;

    public const int MISSION_EVENT_GOT_COLLECTABLE = 15;
    /// <summary>
    /// Platform falls are counted once in a single run, or 15 times with overTime true.
    /// </summary>
    public const int MISSION_EVENT_DEATH_PLATFORM = 16;
    /// <summary>
    /// Both entries on this event pass targetSubType 0 and MCB_SmashHazard_Craters. Any narrowing
    /// to one kind of hazard is therefore not expressed by the subtype field; these entries differ
    /// from a plain count only by their callback.
    /// </summary>
    public const int MISSION_EVENT_DEATH_SMASH_HAZARD = 17;
    /// <summary>
    /// As with the hazard entries above, these pass targetSubType 0 and differ from a plain count
    /// only by using MCB_SmashEnemy_Dinos. The targets are once in a single run and 4 times over
    /// time.
    /// </summary>
    public const int MISSION_EVENT_DEATH_SMASH_ENEMY = 18;
    /// <summary>
    /// Rolling-hazard deaths use targetSubType 7 with MCB_Execute_X_Times_Subtype. This is the same
    /// number the rolling-rock entries pass under MISSION_EVENT_NEAR_MISS_HAZARD.
    /// </summary>
    public const int MISSION_EVENT_DEATH_ROLLING_HAZARD = 19;
    /// <summary>
    /// Counted once in a single run, or three times over time, both with plain MCB_Execute_X_Times.
    /// </summary>
    public const int MISSION_EVENT_DEATH_BOULDER = 20;
    /// <summary>
    /// Counted once in a run or 7 times over time, both with MCB_Execute_X_Times.
    /// </summary>
    public const int MISSION_EVENT_DEATH_PLANTS = 21;
    /// <summary>
    /// Plain counts (1, or 10 over time) use MCB_Execute_X_Times. Distance-window entries pass
    /// targetAmount 1 to MCB_BossEat_Meters_Between, with minimumRange and maximumRange in metres;
    /// for example 'between 500m and 700m' passes 500 and 700.
    /// </summary>
    public const int MISSION_EVENT_DEATH_TREX_EAT = 22;
    /// <summary>
    /// Counts run from 1 to 6. All are single-game except the 5x entry, which has overTime true.
    /// </summary>
    public const int MISSION_EVENT_CAR_CLIF = 23;
    /// <summary>
    /// Entries pass the distance as targetAmount, from 60 up to 450. Each has overTime false, so
    /// this event is used only within a single run.
    /// </summary>
    public const int MISSION_EVENT_HUNTER_BITE_1_METER = 24;
    /// <summary>
    /// Feeding entries pass targetSubType 7 or 8 through MCB_Execute_X_Times_Subtype. Counts are 1
    /// to 3 per run and 5 over time; the number in the description matches targetAmount, not the
    /// subtype.
    /// </summary>
    public const int MISSION_EVENT_HUNTER_FEED = 25;
    /// <summary>
    /// Plain knockouts use MCB_Execute_X_Times. The 'without being hit' entries keep the same event
    /// and a count of 1 or 2 but switch to MCB_Boss_Kill_NoHits.
    /// </summary>
    public const int MISSION_EVENT_BOSS_KILL = 26;
    /// <summary>
    /// Counts of 2, 4, 5 and 6 in one game, and 25 over time.
    /// </summary>
    public const int MISSION_EVENT_TREX_ROAR_HIT = 27;

    public const int MISSION_EVENT_USED_CONSUMABLE = 28;
    public const int MISSION_EVENT_SELECTED_CHAR = 29;


    // JURASSIC TRIALS DINOS!!
    public const int MISSION_EVENT_CLOUD_RAY_ZAP = 30;
    /// <summary>
    /// Robot zaps use targets of 1, 3, 6 and 15. The over-time ones carry the ' left' suffix rather
    /// than ' remaining'.
    /// </summary>
    public const int MISSION_EVENT_ROBOT_LASER_ZAP = 31;
    /// <summary>
    /// Hits are counted once in a single run, and 3, 6, 15 and 20 times over time; all the
    /// over-time entries use ' left'.
    /// </summary>
    public const int MISSION_EVENT_DART_SHOT = 32;
    /// <summary>
    /// Dodged darts range from 1 to 4 in one run and from 10 to 50 over time.
    /// </summary>
    public const int MISSION_EVENT_DART_NEAR_MISS = 33;
    /// <summary>
    /// Counted once, or twice within one run.
    /// </summary>
    public const int MISSION_EVENT_SPIDER_WALK = 34;
    /// <summary>
    /// Targets are 1, 3 and 5 in one run, and 10 over time.
    /// </summary>
    public const int MISSION_EVENT_BEE_STUNG = 35;
    /// <summary>
    /// Targets are 1 and 3 in a run, and 10 and 20 over time.
    /// </summary>
    public const int MISSION_EVENT_HIVE_REPPEL = 36;
    /// <summary>
    /// Counted once in a run, or 3, 4 and 15 times over time.
    /// </summary>
    public const int MISSION_EVENT_FROG_SLAM = 37;
    /// <summary>
    /// Apart from feeding, this is the only non-coin event in the class-A block. Targets are 1 in a
    /// run, and 3, 6 and 10 over time.
    /// </summary>
    public const int MISSION_EVENT_ABDUCTED = 38;
    public const int MISSION_EVENT_REVIVE = 39;
    /// <summary>
    /// The highest event id, so a new event would take 41. Slams are counted once in a run, or 3, 6
    /// and 10 times over time.
    /// </summary>
    public const int MISSION_EVENT_WILDBOAR_SLAM = 40;

    /// <summary>
    /// The three DR_ values are distinct small ints. This one is 0, the value every int field holds
    /// before assignment, so a freshly created stMissionProfileData has drState equal to it.
    /// </summary>
    public const int DR_MISSION_NOT_LOADED = 0;
    /// <summary>
    /// Sits between the unloaded and completed codes. Because the order is 0, 1, 2, a single
    /// greater-or-equal comparison tells whether a state has at least reached this one; renumbering
    /// would break that.
    /// </summary>
    public const int DR_MISSION_ACTIVE = 1;
    /// <summary>
    /// The highest of the three codes. drCompleted is a separate int field on the profile, so this
    /// state code and that field are stored apart and can be set independently.
    /// </summary>
    public const int DR_MISSION_COMPLETED = 2;

    /// <summary>
    /// The three result codes are -1, 0 and 1, and EvalFunction returns an int of the same kind.
    /// The not-relevant code sits below zero so it can never equal either of the other two.
    /// </summary>
    public const int MISSION_RESULT_NOT_RELEVANT = -1;
    /// <summary>
    /// 0 is also the default of an int, so a result that was never set reads as not completed.
    /// </summary>
    public const int MISSION_RESULT_NOT_COMPLETED = 0;
    /// <summary>
    /// Both this and -1 are nonzero, so a bare nonzero test would not separate completed from
    /// not-relevant. Comparing against this constant directly keeps the two apart.
    /// </summary>
    public const int MISSION_RESULT_COMPLETED = 1;

    /// <summary>
    /// Both suffixes start with a space so they can follow a number directly: 5 followed by this
    /// gives '5 remaining'. The table writes the same text as literals rather than naming these
    /// constants, so editing a value here does not change those entries.
    /// </summary>
    public const string STR_REMAINING_SUFFIX = " remaining";
    /// <summary>
    /// The table gives this suffix to distance, dart and robot-zap over-time entries; a count of
    /// 2500 followed by it reads '2500 left'.
    /// </summary>
    public const string STR_LEFT_SUFFIX = " left";

    /// <summary>
    /// The REWARD_LV_* ladder pays 100, 250, 350, 500, 750, 1000, 1250, 1500, 2000 and 3000 for
    /// tiers 1 to 10. Classes A, B and C take their rewardAmount from it, and within each class
    /// block the tiers mostly climb as entries move down the table.
    /// </summary>
    public const int REWARD_LV_1 = 100;
    /// <summary>
    /// The steps between tiers are uneven: +150, +100, +150, +250, +250, +250, +250, +500 and
    /// +1000. A tier number is therefore only a rank, not a fixed multiple of REWARD_LV_1.
    /// </summary>
    public const int REWARD_LV_2 = 250;
    public const int REWARD_LV_3 = 350;
    public const int REWARD_LV_4 = 500;
    public const int REWARD_LV_5 = 750;
    public const int REWARD_LV_6 = 1000;
    public const int REWARD_LV_7 = 1250;
    public const int REWARD_LV_8 = 1500;
    public const int REWARD_LV_9 = 2000;
    /// <summary>
    /// The top tier, 3000, goes to the largest goals in classes A and B, such as 50000 coins over
    /// time and 150000 metres over time. No class-C entry reaches it.
    /// </summary>
    public const int REWARD_LV_10 = 3000;	

    /// <summary>
    /// DAILY_REWARD_LV_* pays 500, 1000, 1500 and 2000, and in the table only class-D entries use
    /// it. Its first tier equals REWARD_LV_4 and its top tier equals REWARD_LV_9, so these missions
    /// start in the middle of the main ladder.
    /// </summary>
    public const int DAILY_REWARD_LV_1 = 500;
    public const int DAILY_REWARD_LV_2 = 1000;
    public const int DAILY_REWARD_LV_3 = 1500;
    /// <summary>
    /// Only three entries pay this top daily tier: 'run 2000m', 'collect 500 coins in one run' and
    /// 'knockout 2 t-rex in one game'.
    /// </summary>
    public const int DAILY_REWARD_LV_4 = 2000;


    /// <summary>
    /// Describes one mission as a value type. Because missionDefinitions is an array of these
    /// structs, missionDefinitions[i].targetAmount = 50 edits the shared table in place. By
    /// contrast, var d = missionDefinitions[i] takes a copy, and changes to d stay local.
    /// </summary>
    public struct stMissionDefinition
    {
        /// <summary>
        /// One of MISSION_CLASS_A to MISSION_CLASS_D (0 to 3). The table groups its entries by this
        /// value, in that order.
        /// </summary>
        public int missionClass;
        /// <summary>
        /// Text for the mission. Numbers in it use a dot for thousands, so '5.000 coins' sits
        /// beside a targetAmount of 5000. The constructor stores the text and the number
        /// independently, so editing one leaves the other unchanged.
        /// </summary>
        public string missionDesc;
        /// <summary>
        /// One of the MISSION_EVENT_* ids. Many entries share an event and differ only in target,
        /// subtype, range fields or callback.
        /// </summary>
        public int missionEvent;
        /// <summary>
        /// Entries described 'over time' set this true, and those described 'in one run' or 'in one
        /// game' set it false, often with the same event, target and callback. Compare 'collect 200
        /// coins in one run' with 'collect 200 coins over time': both use MCB_Execute_X_Times with
        /// 200.
        /// </summary>
        public bool overTime;
        /// <summary>
        /// Set true on each over-time entry, so in the table it mostly moves together with
        /// overTime. remainingSuffix supplies the word that goes after the count.
        /// </summary>
        public bool displayRemaining;
        /// <summary>
        /// The text placed after a count, beginning with a space. In the table it is ' remaining'
        /// or ' left', and string.Empty wherever displayRemaining is false.
        /// </summary>
        public string remainingSuffix;
        /// <summary>
        /// The goal number. Its unit follows the event: coins for MISSION_EVENT_GOT_COIN, metres
        /// for the distance events, and occurrences otherwise. Game-over entries use 1 and keep
        /// their condition in the range fields.
        /// </summary>
        public int targetAmount;
        /// <summary>
        /// 0 in each entry whose callback is not MCB_Execute_X_Times_Subtype. The nonzero values in
        /// the table (2, 3, 4, 7 and 8) appear only alongside that callback, and the same number
        /// can recur under different events.
        /// </summary>
        public int targetSubType;
        /// <summary>
        /// Its meaning depends on the callback. It is metres for the
        /// Coins_Meters_Before/After/Between, GameOverBetweenRange and BossEat_Meters_Between
        /// entries, but a coin count for the GameOverWith_X_Coins ones, such as 10 in 'end the game
        /// with 10 coins collected'. It is 0 where the callback uses no range.
        /// </summary>
        public int minimumRange;
        /// <summary>
        /// Set only where a window has two ends, such as 100 and 110 for 'collect 1 coin between
        /// 100m and 110m'. One-ended entries like 'collect 50 coins after 250m' pass 250 and 0, so
        /// a 0 here accompanies one-ended descriptions rather than a limit of zero metres.
        /// </summary>
        public int maximumRange;
        /// <summary>
        /// MISSION_REWARD_TYPE_COINS in every table entry.
        /// </summary>
        public int rewardType;
        /// <summary>
        /// Taken from a REWARD_LV_* constant in classes A to C and a DAILY_REWARD_LV_* constant in
        /// class D. Across the table it therefore lies between 100 and 3000.
        /// </summary>
        public int rewardAmount;
        /// <summary>
        /// -1 in every table entry. Being negative, it can never equal a zero-based index or count.
        /// </summary>
        public int specialGameItemRequest;

        /// <summary>
        /// A delegate to one of the static methods in clMissionCallbacks, set for each table entry.
        /// default(stMissionDefinition) leaves it null, so invoking it on a struct that was not
        /// built through the constructor with a method throws NullReferenceException.
        /// </summary>
        public EvalFunction evaluateConditionsCallBack;

        /// <summary>
        /// Parameters are positional and nine of them are ints, so swapping two such as
        /// targetAmount and minimumRange still compiles. For 'collect 20 coins before 150m', the
        /// block 20, 0, 150, 0 must keep its order, or the entry would store targetAmount 150 and
        /// minimumRange 20. Every field is assigned here, so adding a field means adding a
        /// parameter and supplying a value in each table entry.
        /// </summary>
        public stMissionDefinition(int missionClass, string missionDesc, int missionEvent, bool overTime,
                                   bool displayRemaining, string remainingSuffix,
                                   int targetAmount, int targetSubType, int minimumRange, int maximumRange,
                                   int rewardType, int rewardAmount, int specialGameItemRequest,
                                   EvalFunction evaluateConditionsCallBack)
        {
            // Each parameter shares its field's name, so the this. prefix is what targets the
            // field. Without it, the line would assign the parameter to itself and leave the field
            // unset.
            this.missionClass = missionClass;
            this.missionDesc = missionDesc;
            this.missionEvent = missionEvent;
            this.overTime = overTime;
            this.displayRemaining = displayRemaining;
            this.remainingSuffix = remainingSuffix;
            this.targetAmount = targetAmount;
            this.targetSubType = targetSubType;
            this.minimumRange = minimumRange;
            this.maximumRange = maximumRange;
            this.rewardType = rewardType;
            this.rewardAmount = rewardAmount;
            this.specialGameItemRequest = specialGameItemRequest;
            // Stores the delegate as given. Each table entry builds one from a method group such
            // as clMissionCallbacks.MCB_Execute_X_Times, which must match the EvalFunction
            // signature or the table does not compile.
            this.evaluateConditionsCallBack = evaluateConditionsCallBack;
        }
    }

    /// <summary>
    /// The signature every mission callback must match: an event id, a parameter count, a Unity
    /// object and a slot id, returning an int. UnityEngine.Object is spelled out because both
    /// System and UnityEngine are imported and each defines Object, so the bare name would be
    /// ambiguous and fail to compile. As a public nested type, code outside this class names it
    /// clMissionDefs.EvalFunction.
    /// </summary>
    public delegate int EvalFunction(int eventName, int paramCount, UnityEngine.Object paramData, int missionSystemSlotID );

    /// <summary>
    /// The whole mission catalogue, built once by static initialisation before any static field is
    /// first read. Order matters: entries hold no id, so each is known only by its index, and
    /// inserting or removing one shifts the index of every entry after it. The blocks run class A,
    /// B, C, D in that order, and each callback is passed as a method group, so clMissionCallbacks
    /// must expose each named method with the EvalFunction signature. The field is public and not
    /// readonly, so other code can replace the array or edit entries in place.
    /// </summary>
    public static stMissionDefinition[] missionDefinitions = new stMissionDefinition[]{
        //===============================================================================================// T-REX

        //A CLASS //////////////////////////////////////////////////////

        new stMissionDefinition(MISSION_CLASS_A, "collect 30 coins in one run", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      30, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "collect 20 coins before 150m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      20, 0, 150, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_Before),

        new stMissionDefinition(MISSION_CLASS_A, "collect 200 coins over time", MISSION_EVENT_GOT_COIN,
                                      true, true, " remaining",
                                      200, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "be abducted by aliens(use headstart)", MISSION_EVENT_ABDUCTED,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "collect 1 coin between 100m and 110m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      1, 0, 100, 110,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_Between),

        new stMissionDefinition(MISSION_CLASS_A, "feed the ham to the t-rex", MISSION_EVENT_HUNTER_FEED,
                                      false, false, string.Empty,
                                      1, 7, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_A, "collect 20 coins before 150m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      20, 0, 150, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_Before),

        new stMissionDefinition(MISSION_CLASS_A, "collect 40 coins before 200m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      40, 0, 200, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_Before),

        new stMissionDefinition(MISSION_CLASS_A, "collect 50 coins after 250m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      50, 0, 250, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_After),

        new stMissionDefinition(MISSION_CLASS_A, "collect 1 coin between 200m and 220m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      1, 0, 200, 220,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_Between),

        new stMissionDefinition(MISSION_CLASS_A, "collect 100 coins in one run", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      100, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "be abducted 3x over time", MISSION_EVENT_ABDUCTED,
                                      true, true, " remaining",
                                      3, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "collect 60 coins before 400m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      60, 0, 400, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_Before),

        new stMissionDefinition(MISSION_CLASS_A, "collect 300 coins over time", MISSION_EVENT_GOT_COIN,
                                      true, true, " remaining",
                                      300, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "collect 500 coins over time", MISSION_EVENT_GOT_COIN,
                                      true, true, " remaining",
                                      500, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "feed 1 hot chilli to the t-rex", MISSION_EVENT_HUNTER_FEED,
                                      false, false, string.Empty,
                                      1, 8, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_A, "collect 10 coins after 250m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      10, 0, 250, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_After),

        new stMissionDefinition(MISSION_CLASS_A, "collect 10 coins between 500m and 600m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      10, 0, 500, 600,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_Between),

        new stMissionDefinition(MISSION_CLASS_A, "collect 150 coins in one run", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      150, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "be abducted 6x over time", MISSION_EVENT_ABDUCTED,
                                      true, true, " remaining",
                                      6, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "collect 90 coins before 600m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      90, 0, 600, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_Before),

        new stMissionDefinition(MISSION_CLASS_A, "collect 10 coins between 400m and 600m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      10, 0, 400, 600,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_Between),

        new stMissionDefinition(MISSION_CLASS_A, "collect 1.000 coins over time", MISSION_EVENT_GOT_COIN,
                                      true, true, " remaining",
                                      1000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "collect 20 coins between 400m and 600m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      20, 0, 400, 600,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_Between),

        new stMissionDefinition(MISSION_CLASS_A, "feed ham 5x to the t-rex over time", MISSION_EVENT_HUNTER_FEED,
                                      true, true, " remaining",
                                      5, 7, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_A, "collect 60 coins between 100m and 600m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      60, 0, 100, 600,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_Between),

        new stMissionDefinition(MISSION_CLASS_A, "collect 200 coins in one run", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      200, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "collect 30 coins after 800m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      30, 0, 800, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_After),

        new stMissionDefinition(MISSION_CLASS_A, "feed ham 2x to the t-rex in one run", MISSION_EVENT_HUNTER_FEED,
                                      false, false, string.Empty,
                                      2, 7, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_A, "collect 40 coins between 500m and 1.000m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      40, 0, 500, 1000,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_Between),

        new stMissionDefinition(MISSION_CLASS_A, "collect 100 coins after 100m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      100, 0, 100, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_After),

        new stMissionDefinition(MISSION_CLASS_A, "collect 200 coins after 100m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      200, 0, 100, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_After),

        new stMissionDefinition(MISSION_CLASS_A, "feed hot chilli 5x to the t-rex over time", MISSION_EVENT_HUNTER_FEED,
                                      true, true, " remaining",
                                      5, 8, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_A, "collect 40 coins after 300m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      40, 0, 300, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_After),

        new stMissionDefinition(MISSION_CLASS_A, "collect 5.000 coins over time", MISSION_EVENT_GOT_COIN,
                                      true, true, " remaining",
                                      5000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "be abducted 10x over time", MISSION_EVENT_ABDUCTED,
                                      true, true, " remaining",
                                      10, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "collect 100 coins after 1.000m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      100, 0, 1000, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_After),

        new stMissionDefinition(MISSION_CLASS_A, "collect 300 coins in one run", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      300, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "feed ham 3x to the t-rex in one run", MISSION_EVENT_HUNTER_FEED,
                                      false, false, string.Empty,
                                      3, 7, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_A, "collect 50 coins after 1.500m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      50, 0, 1500, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_After),

        new stMissionDefinition(MISSION_CLASS_A, "collect 5 coins after 2.000m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      5, 0, 2000, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_After),

        new stMissionDefinition(MISSION_CLASS_A, "collect 10.000 coins over time", MISSION_EVENT_GOT_COIN,
                                      true, true, " remaining",
                                      10000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "collect 60 coins after 2.000m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      60, 0, 2000, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_After),

        new stMissionDefinition(MISSION_CLASS_A, "feed hot chilli 2x to the t-rex in one run", MISSION_EVENT_HUNTER_FEED,
                                      false, false, string.Empty,
                                      2, 8, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_A, "collect 1 coin after 2.500m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      1, 0, 2500, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_After),

        new stMissionDefinition(MISSION_CLASS_A, "collect 400 coins in one run", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      400, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "collect 15.000 coins over time", MISSION_EVENT_GOT_COIN,
                                      true, true, " remaining",
                                      15000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_7, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "collect 450 coins in one run", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      450, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_7, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "collect 500 coins in one run", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      500, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_7, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "collect 1 coin after 2.750m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      1, 0, 2750, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_7, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_After),

        new stMissionDefinition(MISSION_CLASS_A, "feed hot chilli 3x to the t-rex in one run", MISSION_EVENT_HUNTER_FEED,
                                      false, false, string.Empty,
                                      3, 8, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_7, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_A, "collect 20.000 coins over time", MISSION_EVENT_GOT_COIN,
                                      true, true, " remaining",
                                      20000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_8, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "collect 1 coin after 3.000m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      1, 0, 3000, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_8, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_After),

        new stMissionDefinition(MISSION_CLASS_A, "collect 30.000 coins over time", MISSION_EVENT_GOT_COIN,
                                      true, true, " remaining",
                                      30000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_9, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "collect 1 coin after 3.500m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      1, 0, 3500, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_9, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_After),

        new stMissionDefinition(MISSION_CLASS_A, "collect 600 coins in one run", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      600, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_9, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "collect 50.000 coins over time", MISSION_EVENT_GOT_COIN,
                                      true, true, " remaining",
                                      50000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_10, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_A, "collect 1 coin after 4.000m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      1, 0, 4000, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_10, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_After),

        new stMissionDefinition(MISSION_CLASS_A, "collect 1 coin after 5.000m", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      1, 0, 5000, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_10, -1,
                                      clMissionCallbacks.MCB_Coins_Meters_After),

        //B CLASS //////////////////////////////////////////////////////

        new stMissionDefinition(MISSION_CLASS_B, "run 200m in one game", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      200, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "walk over a dinosaur", MISSION_EVENT_OVER_DINO,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "get bee stung", MISSION_EVENT_BEE_STUNG,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "jump over 1 dart", MISSION_EVENT_DART_NEAR_MISS,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "get cloud zapped", MISSION_EVENT_CLOUD_RAY_ZAP,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "get burned 5x over time", MISSION_EVENT_TRIP_HAZARD,
                                      true, true, " remaining",
                                      5, 2, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_B, "run 400m in one game", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      400, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "run 150m without tripping", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      150, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Run_X_Meters_NoTrip),

        new stMissionDefinition(MISSION_CLASS_B, "slide under a dinosaur", MISSION_EVENT_UNDER_DINO,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "jump over 2 darts in one run", MISSION_EVENT_DART_NEAR_MISS,
                                      false, false, string.Empty,
                                      2, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "escape the t-rex bit for 60m", MISSION_EVENT_HUNTER_BITE_1_METER,
                                      false, false, string.Empty,
                                      60, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "run 600m in one game", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      600, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "get cloud zapped 2x over time", MISSION_EVENT_CLOUD_RAY_ZAP,
                                      true, true, " remaining",
                                      2, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "repel 1 hive", MISSION_EVENT_HIVE_REPPEL,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "walk over a spider", MISSION_EVENT_SPIDER_WALK,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "jump over 10 darts over time", MISSION_EVENT_DART_NEAR_MISS,
                                      true, true, " left",
                                      10, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "slide for 100m over time", MISSION_EVENT_SLIDE_1_METER,
                                      true, true, " left",
                                      100, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "run 2.500m over time", MISSION_EVENT_RAN_1_METER,
                                      true, true, " left",
                                      2500, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "get stung 3x in one run", MISSION_EVENT_BEE_STUNG,
                                      false, false, string.Empty,
                                      3, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "near miss a junior plant bite", MISSION_EVENT_NEAR_MISS_ENEMY,
                                      false, false, string.Empty,
                                      1, 3, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_B, "escape the t-rex bit for 100m", MISSION_EVENT_HUNTER_BITE_1_METER,
                                      false, false, string.Empty,
                                      100, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "run 80m without collecting coins", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      80, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Run_X_Meters_NoCoins),

        new stMissionDefinition(MISSION_CLASS_B, "run 800m in one game", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      800, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "get cloud zapped 6x over time", MISSION_EVENT_CLOUD_RAY_ZAP,
                                      true, true, " remaining",
                                      6, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "jump over 3 darts in one run", MISSION_EVENT_DART_NEAR_MISS,
                                      false, false, string.Empty,
                                      3, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "be airborne for 100m in one run", MISSION_EVENT_AIRBORN_1_METER,
                                      false, false, string.Empty,
                                      100, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "run 3.000m over time", MISSION_EVENT_RAN_1_METER,
                                      true, true, " left",
                                      3000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "end the game between 150m and 200m", MISSION_EVENT_GAME_IS_OVER,
                                      false, false, string.Empty,
                                      1, 0, 150, 200,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_GameOverBetweenRange),

        new stMissionDefinition(MISSION_CLASS_B, "run 50m without changing lanes", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      50, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Run_X_Meters_NoLaneChange),

        new stMissionDefinition(MISSION_CLASS_B, "run 1.000m in one game", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      1000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "repel 3 hives in one run", MISSION_EVENT_HIVE_REPPEL,
                                      false, true, string.Empty,
                                      3, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "jump over 15 darts over time", MISSION_EVENT_DART_NEAR_MISS,
                                      true, true, " left",
                                      15, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "drive for 100m", MISSION_EVENT_DRIVE_1_METER,
                                      false, false, string.Empty,
                                      100, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "walk over a spider 2x in one run", MISSION_EVENT_SPIDER_WALK,
                                      false, false, string.Empty,
                                      2, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "trip 5x on water over time", MISSION_EVENT_TRIP_HAZARD,
                                      true, true, " remaining",
                                      5, 4, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_B, "walk over 2 rolling rocks", MISSION_EVENT_NEAR_MISS_HAZARD,
                                      false, false, string.Empty,
                                      2, 7, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_B, "run 5.000m over time", MISSION_EVENT_RAN_1_METER,
                                      true, true, " left",
                                      5000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "near miss a senior plant bite", MISSION_EVENT_NEAR_MISS_ENEMY,
                                      false, false, string.Empty,
                                      1, 4, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_B, "change lanes 30x over time", MISSION_EVENT_CHANGE_LANE,
                                      true, true, " remaining",
                                      30, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "near miss fire hazards 5x over time", MISSION_EVENT_NEAR_MISS_HAZARD,
                                      true, true, " remaining",
                                      5, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_NearMiss_Hazard_Fire),

        new stMissionDefinition(MISSION_CLASS_B, "near miss a baby plant bite", MISSION_EVENT_NEAR_MISS_ENEMY,
                                      false, false, string.Empty,
                                      1, 2, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_B, "be airborne for 300m in one run", MISSION_EVENT_AIRBORN_1_METER,
                                      false, false, string.Empty,
                                      300, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "run 10.000m over time", MISSION_EVENT_RAN_1_METER,
                                      true, true, " left",
                                      10000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "walk over a dinosaur 2x in one run", MISSION_EVENT_OVER_DINO,
                                      false, false, string.Empty,
                                      2, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "get burned 5x in one run", MISSION_EVENT_TRIP_HAZARD,
                                      false, false, string.Empty,
                                      5, 2, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_B, "repel 10 hives over time", MISSION_EVENT_HIVE_REPPEL,
                                      true, true, " remaining",
                                      10, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "jump over 4 darts in one run", MISSION_EVENT_DART_NEAR_MISS,
                                      false, false, string.Empty,
                                      4, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "run 350m without tripping", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      350, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Run_X_Meters_NoTrip),

        new stMissionDefinition(MISSION_CLASS_B, "get cloud zapped 15x over time", MISSION_EVENT_CLOUD_RAY_ZAP,
                                      true, true, " remaining",
                                      15, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "slide under a dinosaur 10x over time", MISSION_EVENT_UNDER_DINO,
                                      true, true, " remaining",
                                      10, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "get stung 10x over time", MISSION_EVENT_BEE_STUNG,
                                      true, true, " remaining",
                                      10, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "escape the t-rex bit for 150m", MISSION_EVENT_HUNTER_BITE_1_METER,
                                      false, false, string.Empty,
                                      150, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "slide for 500m over time", MISSION_EVENT_SLIDE_1_METER,
                                      true, true, " left",
                                      500, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "near miss a senior plant bite 5x over time", MISSION_EVENT_NEAR_MISS_ENEMY,
                                      true, true, " remaining",
                                      5, 4, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_B, "trip 5x on water in one run", MISSION_EVENT_TRIP_HAZARD,
                                      false, false, string.Empty,
                                      5, 4, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_B, "jump over 30 darts over time", MISSION_EVENT_DART_NEAR_MISS,
                                      true, true, " left",
                                      30, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "walk over 20 rolling rocks over time", MISSION_EVENT_NEAR_MISS_HAZARD,
                                      true, true, " remaining",
                                      20, 7, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_B, "change lanes 100x over time", MISSION_EVENT_CHANGE_LANE,
                                      true, true, " remaining",
                                      100, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "near miss fire hazards 10x over time", MISSION_EVENT_NEAR_MISS_HAZARD,
                                      true, true, " remaining",
                                      10, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_NearMiss_Hazard_Fire),

        new stMissionDefinition(MISSION_CLASS_B, "run 600m without tripping", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      600, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Run_X_Meters_NoTrip),

        new stMissionDefinition(MISSION_CLASS_B, "get stung 5x in one run", MISSION_EVENT_BEE_STUNG,
                                      false, false, string.Empty,
                                      5, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "run 15.000m over time", MISSION_EVENT_RAN_1_METER,
                                      true, true, " left",
                                      15000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_7, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "drive for 3.000m over time", MISSION_EVENT_DRIVE_1_METER,
                                      true, true, " left",
                                      3000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_7, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "run 2.000m in one game", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      2000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_7, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "escape the t-rex bit for 350m", MISSION_EVENT_HUNTER_BITE_1_METER,
                                      false, false, string.Empty,
                                      350, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_7, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "run 25.000m over time", MISSION_EVENT_RAN_1_METER,
                                      true, true, " left",
                                      25000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_7, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "slide for 160m in one game", MISSION_EVENT_SLIDE_1_METER,
                                      false, false, string.Empty,
                                      160, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_7, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "walk over 5 rolling rocks in one run", MISSION_EVENT_NEAR_MISS_HAZARD,
                                      false, false, string.Empty,
                                      5, 7, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_7, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_B, "run 50.000m over time", MISSION_EVENT_RAN_1_METER,
                                      true, true, " left",
                                      50000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_8, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "repel 20 hives over time", MISSION_EVENT_HIVE_REPPEL,
                                      true, true, " remaining",
                                      20, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_8, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "run 75.000m over time", MISSION_EVENT_RAN_1_METER,
                                      true, true, " left",
                                      75000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_9, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "run 150.000m over time", MISSION_EVENT_RAN_1_METER,
                                      true, true, " left",
                                      150000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_10, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "jump over 50 darts over time", MISSION_EVENT_DART_NEAR_MISS,
                                      true, true, " left",
                                      50, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_10, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_B, "get cloud zapped 50x over time", MISSION_EVENT_CLOUD_RAY_ZAP,
                                      true, true, " remaining",
                                      50, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_10, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        //C CLASS //////////////////////////////////////////////////////

        new stMissionDefinition(MISSION_CLASS_C, "drive the car off a cliff", MISSION_EVENT_CAR_CLIF,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "knockout the t-rex", MISSION_EVENT_BOSS_KILL,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "slam into a frog", MISSION_EVENT_FROG_SLAM,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "be eaten by the t-rex", MISSION_EVENT_DEATH_TREX_EAT,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "get hit by a dart", MISSION_EVENT_DART_SHOT,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "get zapped by the robot", MISSION_EVENT_ROBOT_LASER_ZAP,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "slam into a dinosaur", MISSION_EVENT_DEATH_SMASH_ENEMY,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_SmashEnemy_Dinos),

        new stMissionDefinition(MISSION_CLASS_C, "be eaten by a plant", MISSION_EVENT_DEATH_PLANTS,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "slam into a wild boar", MISSION_EVENT_WILDBOAR_SLAM,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "end the game with 10 coins collected", MISSION_EVENT_GAME_IS_OVER,
                                      false, false, string.Empty,
                                      1, 0, 10, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_GameOverWith_X_Coins),

        new stMissionDefinition(MISSION_CLASS_C, "fire 10 car projectiles in one game", MISSION_EVENT_VEHICLE_FIRE,
                                      false, false, string.Empty,
                                      10, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "slam into a frog 3x over time", MISSION_EVENT_FROG_SLAM,
                                      true, true, " remaining",
                                      3, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "fall off a platform", MISSION_EVENT_DEATH_PLATFORM,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "get hit by a 3 darts over time", MISSION_EVENT_DART_SHOT,
                                      true, true, " left",
                                      3, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "be eaten by the t-rex between 100m and 200m", MISSION_EVENT_DEATH_TREX_EAT,
                                      false, false, string.Empty,
                                      1, 0, 100, 200,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_BossEat_Meters_Between),

        new stMissionDefinition(MISSION_CLASS_C, "slam into a rolling rock", MISSION_EVENT_DEATH_ROLLING_HAZARD,
                                      false, false, string.Empty,
                                      1, 7, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_C, "get smashed by a giant boulder", MISSION_EVENT_DEATH_BOULDER,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "fire 100 car projectiles over time", MISSION_EVENT_VEHICLE_FIRE,
                                      true, true, " remaining",
                                      100, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "end the game with 25 coins collected", MISSION_EVENT_GAME_IS_OVER,
                                      false, false, string.Empty,
                                      1, 0, 25, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_GameOverWith_X_Coins),

        new stMissionDefinition(MISSION_CLASS_C, "fire 25 car projectiles in one game", MISSION_EVENT_VEHICLE_FIRE,
                                      false, false, string.Empty,
                                      25, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "get zapped by the robot 3x over time", MISSION_EVENT_ROBOT_LASER_ZAP,
                                      true, true, " left",
                                      3, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "slam into a wild boar 3x over time", MISSION_EVENT_WILDBOAR_SLAM,
                                      true, true, " remaining",
                                      3, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "crash into a meteor crater", MISSION_EVENT_DEATH_SMASH_HAZARD,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_SmashHazard_Craters),

        new stMissionDefinition(MISSION_CLASS_C, "take 2 t-rex roar hits while driving", MISSION_EVENT_TREX_ROAR_HIT,
                                      false, false, string.Empty,
                                      2, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "slam into a frog 4x over time", MISSION_EVENT_FROG_SLAM,
                                      true, true, " remaining",
                                      4, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "drive the car off a cliff 2x in one game", MISSION_EVENT_CAR_CLIF,
                                      false, false, string.Empty,
                                      2, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "be eaten by the t-rex between 200m and 300m", MISSION_EVENT_DEATH_TREX_EAT,
                                      false, false, string.Empty,
                                      1, 0, 200, 300,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_BossEat_Meters_Between),

        new stMissionDefinition(MISSION_CLASS_C, "get hit by a 6 darts over time", MISSION_EVENT_DART_SHOT,
                                      true, true, " left",
                                      6, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "end the game with 32 coins collected", MISSION_EVENT_GAME_IS_OVER,
                                      false, false, string.Empty,
                                      1, 0, 32, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_GameOverWith_X_Coins),

        new stMissionDefinition(MISSION_CLASS_C, "fire 200 car projectiles over time", MISSION_EVENT_VEHICLE_FIRE,
                                      true, true, " remaining",
                                      200, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "slam into a wild boar 6x over time", MISSION_EVENT_WILDBOAR_SLAM,
                                      true, true, " remaining",
                                      6, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "take out the t-rex without being hit", MISSION_EVENT_BOSS_KILL,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Boss_Kill_NoHits),

        new stMissionDefinition(MISSION_CLASS_C, "fire 50 car projectiles in one game", MISSION_EVENT_VEHICLE_FIRE,
                                      false, false, string.Empty,
                                      50, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "drive the car off a cliff 5x over time", MISSION_EVENT_CAR_CLIF,
                                      true, true, " remaining",
                                      5, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "knockout the t-rex 3x over time", MISSION_EVENT_BOSS_KILL,
                                      true, true, " remaining",
                                      3, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "end the game with 50 coins collected", MISSION_EVENT_GAME_IS_OVER,
                                      false, false, string.Empty,
                                      1, 0, 50, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_GameOverWith_X_Coins),

        new stMissionDefinition(MISSION_CLASS_C, "be eaten by the t-rex 10x over time", MISSION_EVENT_DEATH_TREX_EAT,
                                      true, true, " remaining",
                                      10, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "take 25 t-rex roar hits while driving over time", MISSION_EVENT_TREX_ROAR_HIT,
                                      true, true, " remaining",
                                      25, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "get hit by a 15 darts over time", MISSION_EVENT_DART_SHOT,
                                      true, true, " left",
                                      15, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "fire 400 car projectiles over time", MISSION_EVENT_VEHICLE_FIRE,
                                      true, true, " remaining",
                                      400, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "get zapped by the robot 6x over time", MISSION_EVENT_ROBOT_LASER_ZAP,
                                      true, true, " left",
                                      6, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "be eaten by the t-rex between 500m and 700m", MISSION_EVENT_DEATH_TREX_EAT,
                                      false, false, string.Empty,
                                      1, 0, 500, 700,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_BossEat_Meters_Between),

        new stMissionDefinition(MISSION_CLASS_C, "slam into a dinosaur 4x over time", MISSION_EVENT_DEATH_SMASH_ENEMY,
                                      true, true, " remaining",
                                      4, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_SmashEnemy_Dinos),

        new stMissionDefinition(MISSION_CLASS_C, "be eaten by a plant 7x over time", MISSION_EVENT_DEATH_PLANTS,
                                      true, true, " remaining",
                                      7, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "end the game with 80 coins collected", MISSION_EVENT_GAME_IS_OVER,
                                      false, false, string.Empty,
                                      1, 0, 80, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_GameOverWith_X_Coins),

        new stMissionDefinition(MISSION_CLASS_C, "drive the car off a cliff 3x in one game", MISSION_EVENT_CAR_CLIF,
                                      false, false, string.Empty,
                                      3, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "fall off a platform 15x over time", MISSION_EVENT_DEATH_PLATFORM,
                                      true, true, " remaining",
                                      15, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "slam into a rolling rock 5x over time", MISSION_EVENT_DEATH_ROLLING_HAZARD,
                                      true, true, " remaining",
                                      5, 7, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_C, "slam into a wild boar 10x over time", MISSION_EVENT_WILDBOAR_SLAM,
                                      true, true, " remaining",
                                      10, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "get smashed by a giant boulder 3x over time", MISSION_EVENT_DEATH_BOULDER,
                                      true, true, " remaining",
                                      3, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "fire 500 car projectiles over time", MISSION_EVENT_VEHICLE_FIRE,
                                      true, true, " remaining",
                                      500, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "crash into a meteor crater 2x over time", MISSION_EVENT_DEATH_SMASH_HAZARD,
                                      true, true, " remaining",
                                      2, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_SmashHazard_Craters),

        new stMissionDefinition(MISSION_CLASS_C, "drive the car off a cliff 4x in one game", MISSION_EVENT_CAR_CLIF,
                                      false, false, string.Empty,
                                      4, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "take 5 t-rex roar hits while driving", MISSION_EVENT_TREX_ROAR_HIT,
                                      false, false, string.Empty,
                                      5, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "end the game with 100 coins collected", MISSION_EVENT_GAME_IS_OVER,
                                      false, false, string.Empty,
                                      1, 0, 100, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_5, -1,
                                      clMissionCallbacks.MCB_GameOverWith_X_Coins),

        new stMissionDefinition(MISSION_CLASS_C, "take out the t-rex without being hit 2x", MISSION_EVENT_BOSS_KILL,
                                      false, false, string.Empty,
                                      2, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Boss_Kill_NoHits),

        new stMissionDefinition(MISSION_CLASS_C, "fire 80 car projectiles in one game", MISSION_EVENT_VEHICLE_FIRE,
                                      false, false, string.Empty,
                                      80, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_6, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "be eaten by the t-rex between 900m and 1.000m", MISSION_EVENT_DEATH_TREX_EAT,
                                      false, false, string.Empty,
                                      1, 0, 900, 1000,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_7, -1,
                                      clMissionCallbacks.MCB_BossEat_Meters_Between),

        new stMissionDefinition(MISSION_CLASS_C, "drive the car off a cliff 6x in one game", MISSION_EVENT_CAR_CLIF,
                                      false, false, string.Empty,
                                      6, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_7, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "get zapped by the robot 15x over time", MISSION_EVENT_ROBOT_LASER_ZAP,
                                      true, true, " left",
                                      15, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_7, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "get hit by a 20 darts over time", MISSION_EVENT_DART_SHOT,
                                      true, true, " left",
                                      20, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_7, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "slam into a frog 15x over time", MISSION_EVENT_FROG_SLAM,
                                      true, true, " remaining",
                                      15, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_7, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_C, "end the game with 200 coins collected", MISSION_EVENT_GAME_IS_OVER,
                                      false, false, string.Empty,
                                      1, 0, 200, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_7, -1,
                                      clMissionCallbacks.MCB_GameOverWith_X_Coins),

        new stMissionDefinition(MISSION_CLASS_C, "fire 600 car projectiles over time", MISSION_EVENT_VEHICLE_FIRE,
                                      true, true, " remaining",
                                      600, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, REWARD_LV_7, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        
        //D CLASS //////////////////////////////////////////////////////
        
        new stMissionDefinition(MISSION_CLASS_D, "run 500m", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      500, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "run 800m", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      800, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "run 1000m", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      1000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "run 1500m", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      1500, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "run 2000m", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      2000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        
        new stMissionDefinition(MISSION_CLASS_D, "collect 200 coins in one run", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      200, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "collect 300 coins in one run", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      300, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "collect 400 coins in one run", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      400, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "collect 500 coins in one run", MISSION_EVENT_GOT_COIN,
                                      false, false, string.Empty,
                                      500, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        
        new stMissionDefinition(MISSION_CLASS_D, "run 100m without collecting coins", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      100, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Run_X_Meters_NoCoins),

        new stMissionDefinition(MISSION_CLASS_D, "run 200m without collecting coins", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      200, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Run_X_Meters_NoCoins),

        new stMissionDefinition(MISSION_CLASS_D, "run 250m without collecting coins", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      250, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Run_X_Meters_NoCoins),

        new stMissionDefinition(MISSION_CLASS_D, "feed the ham to the t-rex", MISSION_EVENT_HUNTER_FEED,
                                      false, false, string.Empty,
                                      1, 7, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_D, "feed the ham to the t-rex 2x in one run", MISSION_EVENT_HUNTER_FEED,
                                      false, false, string.Empty,
                                      2, 7, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_D, "feed 1 hot chilli to the t-rex in one run", MISSION_EVENT_HUNTER_FEED,
                                      false, false, string.Empty,
                                      1, 8, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_D, "walk over 3 dinosaurs in one run", MISSION_EVENT_OVER_DINO,
                                      false, false, string.Empty,
                                      3, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "slide under a dinosaur 2x in one run", MISSION_EVENT_UNDER_DINO,
                                      false, false, string.Empty,
                                      2, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "slide for 120m in one game", MISSION_EVENT_SLIDE_1_METER,
                                      false, false, string.Empty,
                                      120, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "run 90m without changing lanes", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      90, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Run_X_Meters_NoLaneChange),

        new stMissionDefinition(MISSION_CLASS_D, "run 120m without changing lanes", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      120, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Run_X_Meters_NoLaneChange),

        new stMissionDefinition(MISSION_CLASS_D, "run 150m without changing lanes", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      150, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Run_X_Meters_NoLaneChange),

        new stMissionDefinition(MISSION_CLASS_D, "change lanes 35x in one game", MISSION_EVENT_CHANGE_LANE,
                                      false, false, string.Empty,
                                      35, 0, 0, 0, 
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "change lanes 50x in one game", MISSION_EVENT_CHANGE_LANE,
                                      false, false, string.Empty,
                                      50, 0, 0, 0, 
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "be airborne for 200m in one run", MISSION_EVENT_AIRBORN_1_METER,
                                      false, false, string.Empty,
                                      200, 0, 0, 0, 
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "be airborne for 600m in one run", MISSION_EVENT_AIRBORN_1_METER,
                                      false, false, string.Empty,
                                      600, 0, 0, 0, 
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "be airborne for 1000m in one run", MISSION_EVENT_AIRBORN_1_METER,
                                      false, false, string.Empty,
                                      1000, 0, 0, 0, 
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "get burned 4x in one run", MISSION_EVENT_TRIP_HAZARD,
                                      false, false, string.Empty,
                                      4, 2, 0, 0, 
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_D, "trip 4x on water", MISSION_EVENT_TRIP_HAZARD,
                                      false, false, string.Empty,
                                      4, 4, 0, 0, 
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_D, "trip 6x on water", MISSION_EVENT_TRIP_HAZARD,
                                      false, false, string.Empty,
                                      6, 4, 0, 0, 
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_D, "run 350m without tripping", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      350, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Run_X_Meters_NoTrip),

        new stMissionDefinition(MISSION_CLASS_D, "run 650m without tripping", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      650, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Run_X_Meters_NoTrip),

        new stMissionDefinition(MISSION_CLASS_D, "run 1000m without tripping", MISSION_EVENT_RAN_1_METER,
                                      false, false, string.Empty,
                                      1000, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Run_X_Meters_NoTrip),

        new stMissionDefinition(MISSION_CLASS_D, "escape the t-rex bit for 180m in one run", MISSION_EVENT_HUNTER_BITE_1_METER,
                                      false, false, string.Empty,
                                      180, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "escape the t-rex bit for 250m in one run", MISSION_EVENT_HUNTER_BITE_1_METER,
                                      false, false, string.Empty,
                                      250, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "escape the t-rex bit for 450m in one run", MISSION_EVENT_HUNTER_BITE_1_METER,
                                      false, false, string.Empty,
                                      450, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "drive for 250m in one game", MISSION_EVENT_DRIVE_1_METER,
                                      false, false, string.Empty,
                                      250, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "drive for 450m in one game", MISSION_EVENT_DRIVE_1_METER,
                                      false, false, string.Empty,
                                      450, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "drive for 600m in one game", MISSION_EVENT_DRIVE_1_METER,
                                      false, false, string.Empty,
                                      600, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "knockout 2 t-rex in one game", MISSION_EVENT_BOSS_KILL,
                                      false, false, string.Empty,
                                      2, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_4, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "take 4 t-rex roar hits while driving in one game", MISSION_EVENT_TREX_ROAR_HIT,
                                      false, false, string.Empty,
                                      4, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "take 6 t-rex roar hits while driving in one game", MISSION_EVENT_TREX_ROAR_HIT,
                                      false, false, string.Empty,
                                      6, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times),

        new stMissionDefinition(MISSION_CLASS_D, "take out the t-rex without being hit in one game", MISSION_EVENT_BOSS_KILL,
                                      false, false, string.Empty,
                                      1, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Boss_Kill_NoHits),

        new stMissionDefinition(MISSION_CLASS_D, "take out the t-rex without being hit 2x in one game", MISSION_EVENT_BOSS_KILL,
                                      false, false, string.Empty,
                                      2, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Boss_Kill_NoHits),

        new stMissionDefinition(MISSION_CLASS_D, "near miss a junior plant bite 3x in one run", MISSION_EVENT_NEAR_MISS_ENEMY,
                                      false, false, string.Empty,
                                      3, 3, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_D, "near miss a junior plant bite 5x in one run", MISSION_EVENT_NEAR_MISS_ENEMY,
                                      false, false, string.Empty,
                                      5, 3, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_D, "near miss a senior plant bite 4x in one run", MISSION_EVENT_NEAR_MISS_ENEMY,
                                      false, false, string.Empty,
                                      4, 4, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_D, "near miss a senior plant bite 6x in one run", MISSION_EVENT_NEAR_MISS_ENEMY,
                                      false, false, string.Empty,
                                      6, 4, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_D, "walk over 3 rolling rocks in one run", MISSION_EVENT_NEAR_MISS_HAZARD,
                                      false, false, string.Empty,
                                      3, 7, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_D, "walk over 5 rolling rocks in one run", MISSION_EVENT_NEAR_MISS_HAZARD,
                                      false, false, string.Empty,
                                      5, 7, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_D, "walk over 8 rolling rocks in one run", MISSION_EVENT_NEAR_MISS_HAZARD,
                                      false, false, string.Empty,
                                      8, 7, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_D, "near miss fire hazards 3x in one run", MISSION_EVENT_NEAR_MISS_HAZARD,
                                      false, false, string.Empty,
                                      3, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_NearMiss_Hazard_Fire),

        new stMissionDefinition(MISSION_CLASS_D, "near miss fire hazards 6x in one run", MISSION_EVENT_NEAR_MISS_HAZARD,
                                      false, false, string.Empty,
                                      6, 0, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_NearMiss_Hazard_Fire),

        new stMissionDefinition(MISSION_CLASS_D, "near miss a baby plant bite 2x in one run", MISSION_EVENT_NEAR_MISS_ENEMY,
                                      false, false, string.Empty,
                                      2, 2, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_D, "near miss a baby plant bite 3x in one run", MISSION_EVENT_NEAR_MISS_ENEMY,
                                      false, false, string.Empty,
                                      3, 2, 0, 0,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_Execute_X_Times_Subtype),

        new stMissionDefinition(MISSION_CLASS_D, "end the game between 350m and 450m", MISSION_EVENT_GAME_IS_OVER,
                                      false, false, string.Empty,
                                      1, 0, 350, 450,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_1, -1,
                                      clMissionCallbacks.MCB_GameOverBetweenRange),

        new stMissionDefinition(MISSION_CLASS_D, "end the game between 650m and 750m", MISSION_EVENT_GAME_IS_OVER,
                                      false, false, string.Empty,
                                      1, 0, 650, 750,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_2, -1,
                                      clMissionCallbacks.MCB_GameOverBetweenRange),

        new stMissionDefinition(MISSION_CLASS_D, "end the game between 950m and 1.000m", MISSION_EVENT_GAME_IS_OVER,
                                      false, false, string.Empty,
                                      1, 0, 950, 1000,
                                      MISSION_REWARD_TYPE_COINS, DAILY_REWARD_LV_3, -1,
                                      clMissionCallbacks.MCB_GameOverBetweenRange)

    };

    /// <summary>
    /// Static field initialisers run in the order they are written, so this line must stay below
    /// missionDefinitions. If moved above it, Length would be read while the array is still null,
    /// and type initialisation would fail with a TypeInitializationException. The count is taken
    /// once, so assigning a new array to missionDefinitions later leaves this value at the old
    /// length.
    /// </summary>
    public static int MISSION_COUNT = missionDefinitions.Length;


    /// <summary>
    /// A plain value bundle with no methods. A new instance has pEnabled false, pDate at
    /// default(DateTime), which is DateTime.MinValue, pOffset 0 and pMismatch false; any further
    /// meaning comes from the code that fills it.
    /// </summary>
    public struct stMissionClock
    {
        public bool pEnabled;
        /// <summary>
        /// DateTime is itself a value type, so copying this struct copies the date too, and copies
        /// never share it.
        /// </summary>
        public DateTime pDate;
        public int pOffset;
        public bool pMismatch;
    }

    /// <summary>
    /// Per-slot bookkeeping made only of int fields. A default instance is all zeros, and copies
    /// are fully independent, with no shared references.
    /// </summary>
    public struct stMissionData
    {
        /// <summary>
        /// Defaults to 0, so a freshly allocated stMissionData array has this field at 0 in every
        /// element.
        /// </summary>
        public int slotActive;
        /// <summary>
        /// stMissionDefinition carries no id field, so the only index available for a definition is
        /// its position in missionDefinitions, valid from 0 to MISSION_COUNT - 1. The unset value 0
        /// is also a valid position, namely the first class-A entry.
        /// </summary>
        public int missionID;
        public int missionDone;
        /// <summary>
        /// Defaults to 0, which equals MISSION_CLASS_A, so an unfilled slot reads as class A.
        /// </summary>
        public int missionClass;
        /// <summary>
        /// An int counter. The largest targetAmount in the table, 150000, is far below
        /// int.MaxValue, so counts toward any listed target cannot overflow.
        /// </summary>
        public int executedAmount;
        public int displayInGameAchievement;
        public int displayEndGameAchievement;
        public int bufferValue;
    }

    /// <summary>
    /// pStatus is an array reference, so a new instance holds null there until an array is
    /// assigned, and indexing it before that throws NullReferenceException. Copying the struct
    /// copies the reference, not the array, so two copies share the same statuses and both see
    /// writes made through either.
    /// </summary>
    public struct stMissionProfileData
    {
        /// <summary>
        /// The elements are structs, so pStatus[i].pCompleted = 1 writes into the array itself.
        /// Reading pStatus[i] into a local and changing the local leaves the array untouched.
        /// </summary>
        public stMissionStatus[] pStatus;
        /// <summary>
        /// Starts at 0, equal to DR_MISSION_NOT_LOADED, so an untouched profile already reports
        /// that state.
        /// </summary>
        public int drState;
        /// <summary>
        /// Defaults to 0, which is also the position of the first definition in missionDefinitions,
        /// so an unset value and entry 0 look the same.
        /// </summary>
        public int drMissionID;
        /// <summary>
        /// Defaults to DateTime.MinValue until assigned.
        /// </summary>
        public DateTime drMissionDate;
        /// <summary>
        /// Like drMissionID, it starts at 0, so an unset value and a previous mission at index 0
        /// share the same value.
        /// </summary>
        public int drPreviousMissionID;
        /// <summary>
        /// This and drExecutedAmount are stored directly on the profile rather than in pStatus, so
        /// they have to be read and written separately from the per-mission status array.
        /// </summary>
        public int drCompleted;
        public int drExecutedAmount;
    }

    /// <summary>
    /// Two int fields per record. A default instance, and each element of a new stMissionStatus
    /// array, starts with both at 0.
    /// </summary>
    public struct stMissionStatus
    {
        public int pCompleted;
        public int pExecutedAmount;
    }
}
