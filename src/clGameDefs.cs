/// <summary>
/// Holds compile-time constants shared across the game: screen and timing settings, movement and
/// gravity tuning, score bonuses, the strings for tags, layers, prefab paths and particle names,
/// and the integer ids for music and sound effects. There are no methods and no state, so other
/// code reads these values by name. A changed string must still match the tag, layer or asset it
/// refers to in the project. A changed number changes every place that uses it. Because the members
/// are const, each value is compiled into the code that reads it, so that code must be rebuilt to
/// see a new value.
/// </summary>
public class clGameDefs 
{
	public const string cRATE_APP_URL_IOS	= "https://itunes.apple.com/app/idYOUR_APP_ID";
	/// <summary>
	/// Unlike the iOS address above, this one uses the market: scheme, which Android hands to its
	/// store app rather than to a browser.
	/// </summary>
	public const string cRATE_APP_URL_ADR 	= "market://details?id=YOUR_PACKAGE_NAME";

    /// <summary>
    /// Equals 1024 / 768 = 1.3333, the 4:3 ratio of the virtual screen below. Nothing derives one
    /// value from the other, so keep them in step by hand if either changes.
    /// </summary>
    public const float cASPECT_RATIO = 1.333333f;

    /// <summary>
    /// Virtual screen size of 1024 by 768; its width over its height gives the aspect ratio above.
    /// </summary>
    public const int cSCREEN_VIRTUAL_WIDTH = 1024;
    public const int cSCREEN_VIRTUAL_HEIGHT = 768;

    /// <summary>
    /// Target frames per second; at 60, one frame lasts about 16.7 ms.
    /// </summary>
    public const int cTARGET_FRAME_RATE = 60;

    /// <summary>
    /// The boost speed of 9 is one unit, or 12.5 percent, faster than the normal speed of 8.
    /// </summary>
    public const float cSPEED_MOVE_NORMAL = 8.0f;
    public const float cSPEED_MOVE_BOOST = 9.0f;

    /// <summary>
    /// Track indices, bottom 0 and top 1, each paired with a z-order value below: 0.0 for bottom
    /// and 4.0 for top, a gap of 4.0 between the two tracks.
    /// </summary>
    public const int cTRACK_BOTTOM = 0;
    public const int cTRACK_TOP = 1;
    public const float cTRACK_BOTTOM_ZORDER = 0.0f;
    public const float cTRACK_TOP_ZORDER = 4.0f;

    /// <summary>
    /// The Namek gravity of 30 is 1.5 times the normal 20, while the downforce value is negative,
    /// the opposite sign to both.
    /// </summary>
    public const float cGRAVITY_NORMAL = 20.0f;
	public const float cGRAVITY_NAMEK = 30.0f;
    public const float cGRAVITY_DOWNFORCE = -2.0f;

    /// <summary>
    /// Defeating a boss is worth 100, ten times a special item or an ability at 10 each.
    /// </summary>
    public const int cBONUS_BOSS_DEFEAT = 100;
    public const int cBONUS_SPECIAL_ITEM = 10;
    public const int cBONUS_ABILITY = 10;

    /// <summary>
    /// TAGS
    /// </summary>
    public const string cTAG_NULL = "";
    /// <summary>
    /// Tag strings must match the tags defined in the Unity project exactly; MainCamera is Unity's
    /// built-in tag, the one Camera.main looks for.
    /// </summary>
    public const string cTAG_CAMERA = "MainCamera";
    public const string cTAG_RUNNER = "Runner";
    public const string cTAG_HUNTER = "Hunter";
    public const string cTAG_ITEM = "Item";
    public const string cTAG_HAZARD = "Hazard";
    public const string cTAG_TRIGGER = "Trigger";
    public const string cTAG_ENEMY = "Enemy";
    /// <summary>
    /// Three separate projectile tags, so a comparison against one of them does not match the other
    /// two.
    /// </summary>
    public const string cTAG_RPROJECTILE = "RProjectile";
    public const string cTAG_HPROJECTILE = "HProjectile";
    public const string cTAG_CPROJECTILE = "CProjectile";
    public const string cTAG_THROWABLE = "Throwable";
    public const string cTAG_SLIDE_EVENT = "SlideEvent";
    
    /// <summary>
    /// LAYERMASK NAMES 
    /// </summary>
    public const string cLAYERMASK_GROUND = "Ground";
    /// <summary>
    /// These are layer names, not bit masks; Unity turns a name into an index or a mask through
    /// LayerMask.NameToLayer or LayerMask.GetMask. Tags and layers are separate in Unity, so this
    /// Hazard layer is unrelated to the Hazard tag.
    /// </summary>
    public const string cLAYERMASK_HAZARD = "Hazard";
    public const string cLAYERMASK_TRACK = "Track";
    public const string cLAYERMASK_HIT = "Hit";
    /// <summary>
    /// Layer names may contain spaces, and this one must match Runner Item Trigger character for
    /// character.
    /// </summary>
    public const string cLAYERMASK_ITEM = "Runner Item Trigger";
    public const string cLAYERMASK_MAINMENU = "MainMenu";

    /// <summary>
    /// PREFAB NAMES 
    /// </summary>
    public const string cPREFAB_PLAYFIELD_PATH = "Playfield/Playfield";
    /// <summary>
    /// The path above repeats its folder name as the prefab name; this constant is that bare name
    /// without the folder.
    /// </summary>
    public const string cPREFAB_PLAYFIELD_NAME = "Playfield";
    /// <summary>
    /// Folder prefix ending in a slash; joining it with a manager name below gives a full path,
    /// e.g. Managers/ plus GameManager gives Managers/GameManager.
    /// </summary>
    public const string cPREFAB_MANAGER_PATH = "Managers/";
    public const string cPREFAB_MANAGER_PROFILE_NAME = "ProfileManager";
    public const string cPREFAB_MANAGER_GAME_NAME = "GameManager";
    public const string cPREFAB_MANAGER_ASSET_NAME = "AssetManager";
    public const string cPREFAB_MANAGER_PATTERN_NAME = "PatternManager";
    public const string cPREFAB_MANAGER_SCENE_NAME = "SceneManager";
    public const string cPREFAB_MANAGER_BACKGROUND_NAME = "BackgroundManager";
    public const string cPREFAB_MANAGER_SOUND_NAME = "SoundManager";
    public const string cPREFAB_MANAGER_DAILY_NAME = "DailyManager";
    public const string cPREFAB_MANAGER_MISSION_NAME = "MissionManager";
    public const string cPREFAB_MANAGER_SOCIAL_NAME = "SocialManager";
    public const string cPREFAB_MANAGER_IAP_NAME = "IAPManager";
    public const string cPREFAB_MANAGER_AD_NAME = "AdManager";
    /// <summary>
    /// Like the playfield, the tutorial, HUD and main menu each have a full path constant and a
    /// separate bare name constant.
    /// </summary>
    public const string cPREFAB_TUTORIAL_PATH = "Hud3d/Tutorial3D";
    public const string cPREFAB_TUTORIAL_NAME = "Tutorial3D";
    public const string cPREFAB_GAMEGUI_PATH = "Hud3d/Hud3d";
    public const string cPREFAB_GAMEGUI_NAME = "Hud3D";
    public const string cPREFAB_MAINMENU_PATH = "MainMenu/MainMenu";
    public const string cPREFAB_MAINMENU_NAME = "MainMenu";
    /// <summary>
    /// Unlike the runners, the hunter has a single full path that names Hunter_A directly, with no
    /// folder prefix to join.
    /// </summary>
    public const string cPREFAB_HUNTER_NAME = "Hunter";
    public const string cPREFAB_HUNTER_PATH = "Hunters/Hunter_A";
    /// <summary>
    /// Joining this prefix with Runner_A gives Runners/Runner_A, and the names that follow can be
    /// joined with it the same way.
    /// </summary>
    public const string cPREFAB_RUNNER_PATH = "Runners/";
    public const string cPREFAB_RUNNER_NAME = "Runner";
    public const string cPREFAB_RUNNER_A = "Runner_A";
    public const string cPREFAB_RUNNER_STARS = "Runner_Stars";
    public const string cPREFAB_RUNNER_DROPS = "Runner_Drops";
    public const string cPREFAB_RUNNER_ZZS = "Runner_ZZs";
    public const string cPREFAB_RUNNER_EXCLAMATION = "Exclamation";
    /// <summary>
    /// Effects/ joined with Effect_A gives Effects/Effect_A.
    /// </summary>
    public const string cPREFAB_EFFECT_PATH = "Effects/";
    public const string cPREFAB_EFFECT_A = "Effect_A";

    /// <summary>
    /// Music keys
    /// </summary>
    public const int cMUSIC_NULL = -1;
    /// <summary>
    /// MENU and GAMEOVER share the key 3, so both select the same entry, and a switch cannot give
    /// them separate case labels because C# rejects duplicate constants there. The NULL key of -1
    /// lies below every real key.
    /// </summary>
    public const int cMUSIC_MENU = 3;
    public const int cMUSIC_GAME = 1;
    public const int cMUSIC_HUNTER_ATTACK = 2;
    public const int cMUSIC_GAMEOVER = 3;

    /// <summary>
    /// -1 marks no sound. Real ids start at 0 and run without gaps to 142, so a new sound appended
    /// at the end would take 143.
    /// </summary>
    public const int cSOUND_NULL = -1;
    public const int cSOUND_CLICK_TAP = 0;
    public const int cSOUND_GOT_COIN = 1;
    public const int cSOUND_RUNNER_TRACK = 2;
    public const int cSOUND_RUNNER_JUMP = 3;
    public const int cSOUND_RUNNER_JUMP_BOOST = 4;
    public const int cSOUND_RUNNER_LANDS = 5;
    public const int cSOUND_RUNNER_TRIP = 6;
    public const int cSOUND_RUNNER_SLIDE = 7;
    public const int cSOUND_RUNNER_SLIDE_LOOP = 8;
    public const int cSOUND_RUNNER_SLAMS = 9;
    public const int cSOUND_RUNNER_THROW_ITEM = 10;
    public const int cSOUND_RUNNER_OHOH = 11;
    public const int cSOUND_RUNNER_SURPRISED = 12;
    public const int cSOUND_RUNNER_FALL = 13;
    public const int cSOUND_RUNNER_YELL = 14;
    public const int cSOUND_RUNNER_DIZZY = 15;
    public const int cSOUND_RUNNER_SLEEP = 16;
    public const int cSOUND_RUNNER_SWALLOWED = 17;
    /// <summary>
    /// The six footstep ids from 18 to 23 are consecutive, so STEP1 plus an offset from 0 to 5
    /// reaches each one, e.g. 18 + 3 = 21 is STEP4.
    /// </summary>
    public const int cSOUND_RUNNER_STEP1 = 18;
    public const int cSOUND_RUNNER_STEP2 = 19;
    public const int cSOUND_RUNNER_STEP3 = 20;
    public const int cSOUND_RUNNER_STEP4 = 21;
    public const int cSOUND_RUNNER_STEP5 = 22;
    public const int cSOUND_RUNNER_STEP6 = 23;
    public const int cSOUND_HUNTER_GROWL = 24;
    public const int cSOUND_HUNTER_JUMP = 25;
    public const int cSOUND_HUNTER_LANDS = 26;
    public const int cSOUND_HUNTER_RUN_BITE = 27;
    public const int cSOUND_HUNTER_EAT_ITEM = 28;
    public const int cSOUND_HUNTER_EXPOSE = 29;
    public const int cSOUND_HUNTER_OFFENSIVE = 30;
    /// <summary>
    /// MIN_HIT and MAX_HIT are adjacent ids, 31 and 32.
    /// </summary>
    public const int cSOUND_HUNTER_MIN_HIT = 31;
    public const int cSOUND_HUNTER_MAX_HIT = 32;
    public const int cSOUND_HUNTER_DEFEATED = 33;
    public const int cSOUND_HUNTER_VICTORY = 34;
    /// <summary>
    /// Two footstep ids per hunter foot: 35 and 36 for the left, 37 and 38 for the right.
    /// </summary>
    public const int cSOUND_HUNTER_LFOOT1 = 35;
    public const int cSOUND_HUNTER_LFOOT2 = 36;
    public const int cSOUND_HUNTER_RFOOT1 = 37;
    public const int cSOUND_HUNTER_RFOOT2 = 38;
    public const int cSOUND_TRIP_GOO = 39;
    public const int cSOUND_TRIP_WATERSPLASH = 40;
    public const int cSOUND_TRIP_SOLID = 41;
    public const int cSOUND_IMPACT_BONECRACKLE = 42;
    public const int cSOUND_IMPACT_EGG = 43;
    public const int cSOUND_IMPACT_STONEBREAK = 44;
    public const int cSOUND_IMPACT_TURTLESHELL = 45;
    public const int cSOUND_IMPACT_WOOD = 46;
    public const int cSOUND_IMPACT_PLANTS = 47;
    public const int cSOUND_ENEMY_A_WHEELIE = 48;
    public const int cSOUND_ENEMY_A_FOOT_RIGHT = 49;
    public const int cSOUND_ENEMY_A_FOOT_LEFT = 50;
    public const int cSOUND_ENEMY_C_ATTACK = 51;
    public const int cSOUND_ENEMY_C_EAT = 52;
    public const int cSOUND_ENEMY_D_ATTACK = 53;
    public const int cSOUND_ENEMY_D_EAT = 54;
    public const int cSOUND_ENEMY_E_ATTACK = 55;
    public const int cSOUND_ENEMY_E_EAT = 56;
    public const int cSOUND_VEHICLE_A = 57;
    public const int cSOUND_VEHICLE_A_CHANGE_TRACK = 58;
    public const int cSOUND_VEHICLE_A_HIT = 59;
    /// <summary>
    /// The two damage levels are consecutive ids, level 1 at 60 and level 2 at 61.
    /// </summary>
    public const int cSOUND_VEHICLE_A_DAMAGE_LV1 = 60;
    public const int cSOUND_VEHICLE_A_DAMAGE_LV2 = 61;
    public const int cSOUND_VEHICLE_A_BREAKS = 62;
    public const int cSOUND_VEHICLE_A_CLIFF_DIVE = 63;
    public const int cSOUND_WEAPON_A_FIRE = 64;
    public const int cSOUND_EXCLAMATION_MARK = 65;
    public const int cSOUND_MEGABOULDER_ROLL = 66;
    public const int cSOUND_MEGABOULDER_LAND = 67;
    public const int cSOUND_MEGABOULDER_WOOSH = 68;
    public const int cSOUND_BOULDER_ROLL1 = 69;
    public const int cSOUND_BOULDER_ROLL2 = 70;
    public const int cSOUND_DINO_FLYING = 71;
    public const int cSOUND_DINO_GENERIC_SMALL = 72;
    public const int cSOUND_DINO_GENERIC_MEDIUM = 73;
    public const int cSOUND_DINO_GENERIC_LARGE = 74;
    public const int cSOUND_FIRE = 75;
    public const int cSOUND_FIRE_MEDIUM = 76;
    public const int cSOUND_FIRE_LARGE = 77;
    public const int cSOUND_METEOR_FALL_1 = 78;
    public const int cSOUND_METEOR_FALL_2 = 79;
    public const int cSOUND_METEOR_CRASH = 80;
    public const int cSOUND_NEST_BIRD_1 = 81;
    public const int cSOUND_NEST_BIRD_2 = 82;
    public const int cSOUND_TUTORIAL_TEXT = 83;
    public const int cSOUND_TUTORIAL_HAND = 84;
    public const int cSOUND_ALIEN_TOASTY = 85;
    public const int cSOUND_BEE_ATTACK = 86;
    public const int cSOUND_BEE_HIVE_LOOP = 87;
    public const int cSOUND_BUBBLE_IN = 88;
    public const int cSOUND_BUBBLE_OUT = 89;
    public const int cSOUND_DANGER_EXCLAMATION = 90;
    public const int cSOUND_DR_BANG = 91;
    public const int cSOUND_DR_COUNTER = 92;
    public const int cSOUND_FROG = 93;
    public const int cSOUND_GENERIC_WHOOSH = 94;
    public const int cSOUND_INGAME_MISSION_ACOMPLISHED = 95;
    public const int cSOUND_JETPACK_ACTIVATED = 96;
    public const int cSOUND_JETPACK_LOOP = 97;
    public const int cSOUND_MENU_BANG = 98;
    public const int cSOUND_NEAR_MISS = 99;
    public const int cSOUND_REVIVE = 100;
    public const int cSOUND_SHOOT_DART = 101;
    public const int cSOUND_SPRING_PLANK = 102;
    public const int cSOUND_STATS_COUNTER = 103;
    public const int cSOUND_FIRE_PUT_OUT = 104;
    public const int cSOUND_UFO_LOOP = 105;
    public const int cSOUND_HOVER_BOARD = 106;
    public const int cSOUND_UFO_BEAM_LOOP = 107;
    public const int cSOUND_UFO_CLOUD = 108;
    public const int cSOUND_UFO_QUICK_ZAP = 109;
    public const int cSOUND_WILDBOAR = 110;
    public const int cSOUND_WHOOSH_IN = 111;
    public const int cSOUND_WHOOSH_OUT = 112;
    public const int cSOUND_MENU_QUICK_BANG = 113;
    public const int cSOUND_ALL_YOUR_HUMANS = 114;
    public const int cSOUND_ROBOT_HEADIN = 115;
    public const int cSOUND_ROBOT_LASER = 116;
    public const int cSOUND_SMOKE_MACHINE = 117;
    public const int cSOUND_MISSILE = 118;
    public const int cSOUND_ROUNDHOUSE_KICK = 119;
    public const int cSOUND_ZAP_GUN = 120;
	/// <summary>
	/// Character-select ids run from 121 to 131, with DISCO_FEVER taking 124 in the middle of that
	/// run.
	/// </summary>
	public const int cSOUND_CHAR_SELECT_AGENT = 121;
	public const int cSOUND_CHAR_SELECT_ASTRO = 122;
	public const int cSOUND_CHAR_SELECT_FIREMAN = 123;
	public const int cSOUND_DISCO_FEVER = 124;
	public const int cSOUND_CHAR_SELECT_BEAST_GIRL = 125;
	public const int cSOUND_CHAR_SELECT_DISCO_JAY = 126;
	public const int cSOUND_CHAR_SELECT_LIANA = 127;
	public const int cSOUND_CHAR_SELECT_ROBOT = 128;
	public const int cSOUND_CHAR_SELECT_SAMURAI = 129;
	public const int cSOUND_CHAR_SELECT_SUPERHERO = 130;
	public const int cSOUND_CHAR_SELECT_ALIEN = 131;
	/// <summary>
	/// The robot ids from 132 to 142 match several runner sounds (track, jump, jump boost, trip,
	/// slide, slams, ohoh, surprised, fall and yell) and add a dive. The gap is not fixed: track
	/// goes from 2 to 133 (+131), but trip goes from 6 to 136 (+130), so no single offset maps one
	/// set onto the other.
	/// </summary>
	public const int cSOUND_ROBOT_DIVE = 132;
	public const int cSOUND_ROBOT_TRACK = 133;
	public const int cSOUND_ROBOT_JUMP = 134;
	public const int cSOUND_ROBOT_JUMPBOOST = 135;
	public const int cSOUND_ROBOT_TRIP = 136;
	public const int cSOUND_ROBOT_SLIDE = 137;
	public const int cSOUND_ROBOT_SLAMS = 138;
	public const int cSOUND_ROBOT_OHOH = 139;
	public const int cSOUND_ROBOT_SURPRISED = 140;
	public const int cSOUND_ROBOT_FALL = 141;
	public const int cSOUND_ROBOT_YELL = 142;

    /// <summary>
    /// Particle Names
    /// </summary>
    public const string cPREFAB_PARTICLE_PATH = "Particles/PAR_";
    public const string cPARTICLE_NULL = "";
    /// <summary>
    /// Joining a particle name with the Particles/PAR_ prefix above gives its full path, e.g.
    /// RunnerDust gives Particles/PAR_RunnerDust.
    /// </summary>
    public const string cPARTICLE_RUNNER_DUST = "RunnerDust";
    public const string cPARTICLE_RUNNER_LANDS = "RunnerLands";
    public const string cPARTICLE_RUNNER_GRASS = "RunnerGrass";
    public const string cPARTICLE_RUNNER_SLIDE = "RunnerSlide";
    public const string cPARTICLE_RUNNER_BURN = "RunnerBurn";
    public const string cPARTICLE_RUNNER_MATRIX = "RunnerMatrix";
    public const string cPARTICLE_RUNNER_REVIVE = "ReviveSprinkle";
    public const string cPARTICLE_RUNNER_IMMUNITY_TRIP = "NoTrip";
    public const string cPARTICLE_RUNNER_IMMUNITY_FIRE = "FireFighter";
    public const string cPARTICLE_RUNNER_HOVERBOARD = "HoverBoard";
    public const string cPARTICLE_RUNNER_JETPACK_BURST = "JetPackBurst";
    public const string cPARTICLE_HUNTER_DUST = "HunterDust";
    public const string cPARTICLE_HUNTER_LANDS = "HunterLands";
    public const string cPARTICLE_HUNTER_GRASS = "HunterGrass";
    public const string cPARTICLE_HUNTER_SPITFIRE = "HunterSpitFire";
    public const string cPARTICLE_HUNTER_DIES = "HunterDies";
    public const string cPARTICLE_HUNTER_NO_EATING = "NoEating";
    public const string cPARTICLE_HUNTER_FIGHT = "HunterFight";
    public const string cPARTICLE_ENEMY_HEAVY_FOOT = "EnemyHeavyFoot";
    public const string cPARTICLE_ENEMY_EAT_GRASS = "EnemyEatGrass";
    public const string cPARTICLE_ENEMY_GENERIC_DUST = "EnemyGenericDust";
    public const string cPARTICLE_VEHICLE_CAR_HIT = "VehicleCarHit";
    public const string cPARTICLE_WEAPON_BIRD_FIRE = "BirdFeather";
    /// <summary>
    /// Holds the same BlueEggSlam text as cPARTCILE_BLUE_EGG_SLAM further down, so the two
    /// constants name one asset.
    /// </summary>
    public const string cPARTICLE_PROJECTILE_BLUE_EGG_SLAM = "BlueEggSlam";
    public const string cPARTICLE_PROJECTILE_BLUE_EGG_PAYLOAD = "MiniBird";
    public const string cPARTICLE_PROJECTILE_DART_SPEED = "DartSpeed";
    public const string cPARTICLE_ATTACK_SPEED = "BossSpeed";
    public const string cPARTICLE_BONE_SLAM = "BoneSlam";
    public const string cPARTICLE_STONE_SLAM = "StoneSlam";
    public const string cPARTICLE_WOOD_SLAM = "WoodSlam";
    public const string cPARTICLE_LEAF_SLAM = "LeafSlam";
    public const string cPARTCILE_LEAF_SLAM_LARGE = "LeafSlamLarge";
    public const string cPARTCILE_LEAF_WOOD_SLAM_BUNDLE = "LeafWoodSlamBundle";
    public const string cPARTICLE_LEAF_TREE_LOOP = "TreeLeafsLoop";
    public const string cPARTCILE_RED_EGG_SLAM = "RedEggSlam";
    public const string cPARTCILE_BLUE_EGG_SLAM = "BlueEggSlam";
    public const string cPARTCILE_TURTLE_SHELL_SLAM = "TurtleShellSlam";
    public const string cPARTICLE_ROLLING_ROCK_DUST = "RollingRockDust";
    public const string cPARTICLE_BOULDER_DUST = "BoulderDust";
    public const string cPARTICLE_BOULDER_LANDS = "BoulderLands";
    public const string cPARTICLE_COIN_GOLD = "CoinGoldCollected";
    public const string cPARTICLE_GOO_SPLASH = "GooSplash";
    public const string cPARTICLE_WATER_SPLASH  = "WaterSplash";
    public const string cPARTICLE_WATER_PUDDLE_SMALL = "WaterPuddleSmall";
    public const string cPARTICLE_WATER_PUDDLE_LARGE = "WaterPuddleLarge";
    /// <summary>
    /// Fire comes in small, medium and large sizes, and each size has a matching smoke name and
    /// extinguish name below.
    /// </summary>
    public const string cPARTICLE_WOOD_FIRE_SMALL = "FireSmall";
    public const string cPARTICLE_WOOD_FIRE_MEDIUM = "FireMedium";
    public const string cPARTICLE_WOOD_FIRE_LARGE = "FireLarge";
    public const string cPARTICLE_WOOD_FIRE_SMOKE_SMALL = "FireSmokeSmall";
    public const string cPARTICLE_WOOD_FIRE_SMOKE_MEDIUM = "FireSmokeMedium";
    public const string cPARTICLE_WOOD_FIRE_SMOKE_LARGE = "FireSmokeLarge";
    public const string cPARTICLE_WOOLD_FIRE_EXTINGUISH_SMALL = "FireExtinguishSmall";
    public const string cPARTICLE_WOOLD_FIRE_EXTINGUISH_MEDIUM = "FireExtinguishMedium";
    public const string cPARTICLE_WOOLD_FIRE_EXTINGUISH_LARGE = "FireExtinguishLarge";
    public const string cPARTICLE_METEOR_CRASH = "MeteorCrash";
    public const string cPARTICLE_METEOR_CRASH_LARGE = "MeteorCrashLarge";
    public const string cPARTICLE_METEOR_FALL = "MeteorLoop";
    public const string cPARTICLE_NEAR_MISS = "NearMiss";
    public const string cPARTICLE_UFO_HEADSTART_BEAM = "UfoHeadStartBeam";
    public const string cPARTICLE_UFO_HEADSTART_BANG = "UfoHeadStartBang";
    public const string cPARTICLE_UFO_HEADSTART_NORMAL_LIGHTS = "UfoHeadStartNormalLights";
    public const string cPARTICLE_UFO_HEADSTART_ABDUCT_LIGHTS = "UfoHeadStartAbductLights";
    public const string cPARTICLE_HIVE = "BeesHive";
    public const string cPARTICLE_HIVE_EXPLODE = "HiveExplode";
    public const string cPARTICLE_BEE_ATTACK = "BeesAttack";
    public const string cPARTICLE_WILDBOAR_SMOKE_LOOP = "WildBoarSmokeLoop";
    public const string cPARTICLE_ROBOTHEAD_LASER_TRAIL = "RobotLaserTrail";
    public const string cPARTICLE_UFO_BUILDER_LIGHTS = "UFO_BuilderLights";
    public const string cPARTICLE_UFO_BUILDER_BEAM_TRIGGER = "UFO_BuilderBeamTrigger";
    public const string cPARTICLE_UFO_BUILDER_BANG = "UFO_BuilderBang";
    public const string cPARTICLE_UFO_CLOUD_RAY = "UFO_CloudRay";
    public const string cPARTICLE_UFO_ATTACKER_BEAM = "UFO_AttackerBeam";
    /// <summary>
    /// Unlike most names here, this one and PAR_FallingRain already begin with PAR_, so joining
    /// them with the prefix gives Particles/PAR_PAR_Gecko.
    /// </summary>
    public const string cPARTICLE_AMBIENT_GECKO = "PAR_Gecko";
    public const string cPARTICLE_AMBIENT_BUTTERFLY_BLUE = "ButterflyBlue";
    public const string cPARTICLE_AMBIENT_BUTTERFLY_GREEN = "ButterflyGreen";
    public const string cPARTICLE_AMBIENT_BUTTERFLY_YELLOW = "ButterflyYellow";
    public const string cPARTICLE_AMBIENT_BUTTERFLY_PINK = "ButterflyPink";
    public const string cPARTICLE_AMBIENT_FALLING_RAIN = "PAR_FallingRain";
    public const string cPARTICLE_AMBIENT_FALLING_LEAFS_1 = "FallingLeafs1";
    public const string cPARTICLE_AMBIENT_FALLING_LEAFS_2 = "FallingLeafs2";
    public const string cPARTICLE_HOVER_MEGA_SMOKE = "MegaSmoke";
    public const string cPARTICLE_PROJECTILE_C = "Projectile_C";
    public const string cPARTICLE_MISSILE_BURNER = "MissileBurner";
    public const string cPARTICLE_MISSILE_TURN = "MissileTurn";
    public const string cPARTICLE_MISSILE_CAVEMAN_HIT = "MissileCaveHit";
    public const string cPARTICLE_MISSILE_MUSHROOM = "MissileMushroom";
    public const string cPARTICLE_TOASTY = "Toasty";
    public const string cPARTICLE_SAMURAI_CHANGE_LANE = "SamuraiChangeLane";
    public const string cPARTICLE_FROG_STONE = "FrogStone";
    public const string cPARTICLE_PLANTS_STONE_BABY = "PlantsStoneBaby";
    public const string cPARTICLE_PLANTS_STONE_JUNIOR = "PlantsStoneJunior";
    public const string cPARTICLE_PLANTS_STORE_SENIOR = "PlantsStoneSenior";
    public const string cPARTICLE_DISCO_JAY_TRAIL = "DiscoJayTrail";
    public const string cPARTICLE_SUPERMAN_GLIDE = "SupermanGlide";
    public const string cPARTICLE_ROBOT_DIVE_BOMB = "RobotDiveBomb";

}
