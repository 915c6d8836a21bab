/*
 * Runs the top-level game flow as a set of small state machines driven from Update: the main menu
 * fade-in, the run start sequence, delayed game-over handling with an optional interstitial ad,
 * the revive rebuild, and the full reset that fades out, tears down and recreates the playfield
 * objects before jumping to a chosen target screen. pPrgCtrl picks which machine runs each frame,
 * and each machine keeps its own step field, so public methods mostly set a step and a pPrgCtrl
 * value and let later frames do the work. During a run the public mEvent methods are the entry
 * points: they update shared data in clGameData, drive the camera, runner, hunter and HUD held in
 * clGameRefs, and report mission events. Gameplay objects are instantiated from Resources prefabs
 * and published through clGameRefs holders, and many methods use those holders without null
 * checks, so creation must come before use.
 */
using UnityEngine;

public class clGameManager : MonoBehaviour
{
    /// <summary>
    /// Steps of mMainMenu: FadeIn repeats every frame until the black fade finishes, then Ready,
    /// which does nothing further.
    /// </summary>
    private enum enMainMenu
    {
        Null = 0,
        FadeIn,
        Ready,
        FadeOut
    }

    /// <summary>
    /// Top-level mode dispatched by Update each frame; Idle, Game and Null do no per-frame work,
    /// and the reset path briefly passes through Null inside mInitiate.
    /// </summary>
    private enum enPrgCtrl
    {
        Null = 0,
        Idle,
        Start,
        MainMenu,
        Game,
        GameOver,
        Revive,
        Reset
    }

    /// <summary>
    /// Steps of mStartGame, taken one per frame in declared order from HunterHunt onward; the
    /// Consumables step may park the sequence at Null until mContinueGame resumes it.
    /// </summary>
    private enum enStartGame
    {
        Null = 0,
        Consumables,
        HunterHunt,
        HunterPursuit,
        RunnerRun,
        RunnerControl
    }

    /// <summary>
    /// Cast to int as an index into cDEATH_DELAY_BEFORE_GAMEOVER, so the declared order and the
    /// array's seven entries must stay aligned.
    /// </summary>
    private enum enDeathReason
    {
        Null = 0,
        Collision,
        Hunter,
        Fall,
        InVehicle,
        Eaten,
        Crush
    }

    /// <summary>
    /// Begin is set when the tutorial overlay is created and End when it is destroyed;
    /// mSetRunnerDistance waits for End to hand the run back to normal distance counting, then sets
    /// Null.
    /// </summary>
    private enum enTutorialState
    {
        Null = 0,
        Begin,
        End
    }

    /// <summary>
    /// FadeOut, ResetData and DestroyObjs are shared steps run for every reset; the later values
    /// are destinations stored in stReset.pTarget and copied into pCtrl once the objects are
    /// rebuilt.
    /// </summary>
    private enum enResetGame
    {
        Null = 0,
        FadeOut,
        ResetData,
        DestroyObjs,
        Menu,
        Play,
        Tutorial,
        Runners,
        Friends,
        Store
    }

    /// <summary>
    /// Steps of mReviveGame, one per frame except the two fades, which repeat until their fade
    /// finishes.
    /// </summary>
    public enum enReviveGame
    {
        Null = 0,
        FadeOut,
        Reset,
        Pattern,
        Characteres,
        Play
    }

    /// <summary>
    /// Seconds counted from the death: after the POPMSG value a spinner popup appears while an
    /// interstitial is still not loaded, and after the INTERSTITIAL value the game-over flow runs
    /// without the ad. Both are compared against the same pDelayCounter as the death delay.
    /// </summary>
    private const float cGAMEOVER_TIMEOUT_INTERSTITIAL = 8.0f;
    private const float cGAMEOVER_TIMEOUT_POPMSG = 2.0f;
    /// <summary>
    /// Seconds to wait after death before mGameOver acts, indexed by enDeathReason; for example a
    /// Fall (index 3) waits 2 seconds and a Collision (index 1) waits 4.
    /// </summary>
    private readonly float[] cDEATH_DELAY_BEFORE_GAMEOVER = new float[]
    {
        0.0f,   // Null
        4.0f,   // Collision
        0.0f,   // Hunter
        2.0f,   // Fall
        4.0f,   // InVehicle
        4.0f,   // Eaten
        3.0f    // Crush
    };

    private struct stStartGame
    {
        public clGameManager.enStartGame pCtrl;
    }

    /// <summary>
    /// pCtrl is the step mResetGame runs now; pTarget is kept through the teardown steps and
    /// decides where the reset ends.
    /// </summary>
    private struct stReset
    {
        public clGameManager.enResetGame pCtrl;
        public clGameManager.enResetGame pTarget;
    }

    public struct stReviveGame
    {
        public clGameManager.enReviveGame pCtrl;
    }

    /// <summary>
    /// Gates the state dispatch in Update; Start sets it true.
    /// </summary>
    private bool pEnabled;
    private clGameManager.enPrgCtrl pPrgCtrl;
    private clGameManager.enMainMenu pMainMenu;
    private clGameManager.stStartGame pStartGame;
    private clGameManager.stReviveGame pReviveGame;
    private clGameManager.stReset pResetGame;
    private clGameManager.enDeathReason pDeathReason;
    private clGameManager.enTutorialState pTutorialState;
    /// <summary>
    /// Local pause flag toggled by NTF_BTN_PAUSE; the pause detector in Update copies it into
    /// clGameData.pPaused and applies it through mSetPause.
    /// </summary>
    private bool pPaused;
    /// <summary>
    /// ID of the spinner popup shown while waiting for an interstitial; -1 means none is up, which
    /// both prevents a second request and tells mProcessGameOver there is nothing to dismiss.
    /// </summary>
    private int pPopUpInterID;
    /// <summary>
    /// Seconds since the last death, accumulated by mGameOver from pDeltaTime; set back to 0 by
    /// mSetGameOver and mInitiate.
    /// </summary>
    private float pDelayCounter;
    private float pDeathDelay;
    /// <summary>
    /// Frame time captured once in Update before dispatch; it reads 0 while Time.timeScale is 0, so
    /// the death countdown does not advance during a pause.
    /// </summary>
    private float pDeltaTime;

    /// <summary>
    /// Instantiates the background prefab and publishes it through a new holder in clGameRefs,
    /// replacing any previous holder; mReviveGame and mHoldersDestroy destroy the old object before
    /// this runs again.
    /// </summary>
    private void mCreateBackgroundManager()
    {
        //  Create the object, position and name it
        string vPath = "Managers/BackgroundManager";
        GameObject vObject = Instantiate(Resources.Load(vPath)) as GameObject;
        vObject.name = "BackgroundManager";
        //  Create holder and assign the object
        clGameRefs.pBckgrdManager = new clGenericHolder<clBckgrdManager>();
        clGameRefs.pBckgrdManager.mAssign(ref vObject);
    }

    /// <summary>
    /// Same pattern as the background manager: instantiate, name, and publish through a fresh
    /// holder.
    /// </summary>
    private void mCreateSceneManager()
    {
        //  Create the object, position and name it
        string vPath = "Managers/SceneManager";
        GameObject vObject = Instantiate(Resources.Load(vPath)) as GameObject;
        vObject.name = "SceneManager";
        //  Create holder and assign the object
        clGameRefs.pSceneManager = new clGenericHolder<clSceneManager>();
        clGameRefs.pSceneManager.mAssign(ref vObject);
    }

    /// <summary>
    /// Creates the tutorial overlay and marks the tutorial as begun; reached through
    /// mEventRunnerTutorialStart.
    /// </summary>
    private void mCreateTutorial()
    {
        // Create the object
        string vPath = "Hud3d/Tutorial3D";

        GameObject vObject = Instantiate(Resources.Load(vPath)) as GameObject;
        vObject.name = "Tutorial3D";

        clGameRefs.pTutorial = new clGenericHolder<clTutorial3D>();
        clGameRefs.pTutorial.mAssign(ref vObject);

        // State Machine to Begin Tutorial
        pTutorialState = enTutorialState.Begin;
    }

    /// <summary>
    /// End is set only when a tutorial holder existed, so a second call does nothing and leaves the
    /// state as it was.
    /// </summary>
    private void mDestroyTutorial()
    {
        if (clGameRefs.pTutorial != null)
        {
            Destroy(clGameRefs.pTutorial.pObject);
            clGameRefs.pTutorial = null;

            // turns off the state machine in Update
            pTutorialState = enTutorialState.End;
        }
    }

    /// <summary>
    /// The runner is parented under the playfield's folder 5, so pPlayfield must already be set,
    /// and its character comes from the player's current character ID. mSetCharacter runs before
    /// the holder is created, so the component is configured before it is published.
    /// </summary>
    private void mCreateRunner()
    {
        string vPath = "Runners/Runner_A";
        //  Create the object, position and name it
        GameObject vObject = Instantiate(Resources.Load(vPath)) as GameObject;
        vObject.name = "Runner";
        //  Parent
        vObject.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(5);

        int vID = clGameRefs.pPlayer.mGetCharacterID();
        clRunner vRunner = vObject.GetComponent<clRunner>();
        vRunner.mSetCharacter(vID, false);

        //  Create holder 
        clGameRefs.pRunner = new clGenericHolder<clRunner>();
        //  Assign the object
        clGameRefs.pRunner.mAssign(ref vObject);
    }

    /// <summary>
    /// Besides creating the object, resets the hunter's shared data with mSetUp(100, 0), the same
    /// call mEventHunterCreate makes when a hunter object is passed in.
    /// </summary>
    private void mCreateHunter()
    {
        //  Create the object, position and name it
        string vPath = "Hunters/Hunter_A";
        GameObject vObject = Instantiate(Resources.Load(vPath)) as GameObject;
        vObject.name = "Hunter";
        //  Parent
        vObject.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(5);
        //  Create holder and assign the object
        clGameRefs.pHunter = new clGenericHolder<clHunter>();
        clGameRefs.pHunter.mAssign(ref vObject);
        //  Data setup
        clGameData.pHunter.mSetUp(100, 0);
    }

    /// <summary>
    /// Marks the hunter dead in shared data before dropping the holder; after this the null checks
    /// on pHunter elsewhere in this class skip every hunter call.
    /// </summary>
    public void mDestroyHunter()
    {
        if (clGameRefs.pHunter != null)
        {
            clGameData.pHunter.pAlive = false;
            Destroy(clGameRefs.pHunter.pObject);
            clGameRefs.pHunter = null;
        }
    }

    /// <summary>
    /// Creates the HUD and configures it with SetUp(0, 0, 0, 100, 100); this holder survives
    /// revives and is only destroyed by mHoldersDestroy.
    /// </summary>
    private void mCreateGUI()
    {
        //  Create the object, position and name it
        string vPath = "Hud3d/Hud3d";
        GameObject vObject = Instantiate(Resources.Load(vPath)) as GameObject;
        vObject.name = "Hud3D";
        //  Create holder and assign the object
        clGameRefs.pGameGUI = new clGenericHolder<clHud3D>();
        clGameRefs.pGameGUI.mAssign(ref vObject);
        //  Script setup
        clGameRefs.pGameGUI.pScript.SetUp(0, 0, 0, 100, 100);
    }

    /// <summary>
    /// On first use the menu manager is taken from a scene object named MenuManager and
    /// initialized; later calls reuse the holder and only request the main menu. Either way the
    /// menu music starts looping.
    /// </summary>
    private void mCreateMenuManager()
    {
        // if vMenuManager exists, just start it a new
        if (clGameRefs.pMenuManager == null)
        {
            GameObject vObject = GameObject.Find("MenuManager");
            clGameRefs.pMenuManager = new clGenericHolder<clMenuManager>();
            clGameRefs.pMenuManager.mAssign(ref vObject);

            clGameRefs.pMenuManager.pScript.Initialize();
        }
        else
        {
            clGameRefs.pMenuManager.pScript.RequestMenuIndex(clMenuManager.SUB_IDX_MAIN_MENU);
        }

        clGameRefs.pSoundManager.mPlayMusic(clGameDefs.cMUSIC_MENU, true, 0);
    }

    /// <summary>
    /// Toggles every gameplay holder; all but the hunter are dereferenced without checks, so they
    /// must exist, while the hunter may already have been removed by mDestroyHunter.
    /// </summary>
    private void mHoldersEnabled(bool aEnable)
    {
        clGameRefs.pBckgrdManager.pScript.mEnabled(aEnable);
        clGameRefs.pSceneManager.pScript.mEnabled(aEnable);
        clGameRefs.pRunner.pScript.mEnabled(aEnable);
        if (clGameRefs.pHunter != null) clGameRefs.pHunter.pScript.mEnabled(aEnable);
        clGameRefs.pGameGUI.pScript.mEnabled(aEnable);
    }

    /// <summary>
    /// Destroys the HUD, background, scene and tutorial objects, then drops the runner and hunter
    /// holders without passing their objects to Destroy here, and marks the hunter dead. In
    /// mResetGame, mInitiate runs right after to recreate all of them.
    /// </summary>
    private void mHoldersDestroy()
    {
        if (clGameRefs.pGameGUI != null)
        {
            Destroy(clGameRefs.pGameGUI.pObject);
            clGameRefs.pGameGUI = null;
        }
        if (clGameRefs.pBckgrdManager != null)
        {
            Destroy(clGameRefs.pBckgrdManager.pObject);
            clGameRefs.pBckgrdManager = null;
        }
        if (clGameRefs.pSceneManager != null)
        {
            Destroy(clGameRefs.pSceneManager.pObject);
            clGameRefs.pSceneManager = null;
        }
        if (clGameRefs.pTutorial != null)
        {
            Destroy(clGameRefs.pTutorial.pObject);
            clGameRefs.pTutorial = null;
        }
        clGameRefs.pHunter = null;
        clGameData.pHunter.pAlive = false;
        clGameRefs.pRunner = null;
    }

    /// <summary>
    /// Restores normal time and sound even if the reset began from a paused game; with pPaused and
    /// the shared flag both false, the pause detector in Update has nothing left to apply.
    /// </summary>
    private void mResetPauseState()
    {
        Time.timeScale = 1.0f;
        pPaused = false;
        clGameData.pPaused = false;
        clGameRefs.pSoundManager.mPause(false);
    }

    /// <summary>
    /// Rebuilds every gameplay object and clears the counters and step fields; the runner and
    /// hunter need the playfield folder for parenting. It leaves pPrgCtrl, pResetGame.pCtrl and
    /// pMainMenu at Null, so the caller must set the next state afterwards, as DestroyObjs does.
    /// </summary>
    private void mInitiate()
    {
        // from Start
        mCreateBackgroundManager();
        mCreateSceneManager();
        mCreateRunner();
        mCreateHunter();
        mCreateGUI();

        pDelayCounter = 0.0f;
        pPopUpInterID = -1;
        pDeathDelay = 0.0f;
        pStartGame.pCtrl = enStartGame.Null;
        pResetGame.pCtrl = enResetGame.Null;
        pDeathReason = enDeathReason.Null;

        pTutorialState = enTutorialState.Null;

        //  Always end here
        pMainMenu = enMainMenu.Null;
        pPrgCtrl = enPrgCtrl.Null;
    }

    /// <summary>
    /// Per-frame main menu step: FadeIn repeats each frame until mFade returns false; then unused
    /// assets are unloaded and a garbage collection runs before moving to Ready.
    /// </summary>
    private void mMainMenu()
    {
        switch (pMainMenu)
        {
            case enMainMenu.FadeIn:
                if (!clScreenFader.mFade(-10, Color.black, 1.0f, 0.0f, 1.0f, true))
                {
                    Resources.UnloadUnusedAssets();
                    System.GC.Collect();
                    pMainMenu = enMainMenu.Ready;
                }
                break;

            case enMainMenu.Ready:
                break;
        }
    }

    /// <summary>
    /// Chooses between the consumables menu and an immediate start. With stock above 0 it opens the
    /// menu (starting menu music if nothing is playing) and leaves pStartGame.pCtrl at Null, so
    /// mStartGame idles until mContinueGame sets HunterHunt; with no stock the game music starts
    /// and the sequence goes straight to HunterHunt.
    /// </summary>
    public void mInGameConsumables()
    {
        int vStock = clGameRefs.pShop.mGetConsumablesStock();
        if (vStock > 0)
        {
            if (!clGameRefs.pSoundManager.mIsMusicPlaying())
            {
                clGameRefs.pSoundManager.mPlayMusic(clGameDefs.cMUSIC_MENU, true, 0);
            }
            clGameRefs.pMenuManager.pScript.RequestMenuIndex(clMenuManager.SUB_IDX_INGAME_CONSUMABLES);
        }
        else
        {
            clGameRefs.pSoundManager.mPlayMusic(clGameDefs.cMUSIC_GAME, true, 0);
            pStartGame.pCtrl = enStartGame.HunterHunt;
        }
    }

    /// <summary>
    /// Resumes the start sequence after the consumables menu: clears the menu, saves the profile,
    /// applies a head start if one is enabled, and hands control back to mStartGame at HunterHunt.
    /// </summary>
    public void mContinueGame() {
        clGameRefs.pMenuManager.pScript.RequestClearMenu();
        clGameRefs.pProfileManager.mSaveData();
        clGameRefs.pSoundManager.mPlayMusic(clGameDefs.cMUSIC_GAME, true, 0);
        mHeadStart();
        pStartGame.pCtrl = enStartGame.HunterHunt;
    }

    /// <summary>
    /// Entry point for a new run; the profile's tutorial flag picks a tutorial run over a normal
    /// one.
    /// </summary>
    public void mPlayGame()
    {
        bool vTutorial = clGameRefs.pProfileManager.mGetTutorial();
        if (vTutorial)
        {
            mPlayTutorial();
        }
        else
        {
            mPlayNormal();
        }
    }

    /// <summary>
    /// Normal runs begin at the Consumables step, so the consumables menu may appear before the
    /// hunter starts.
    /// </summary>
    private void mPlayNormal()
    {
        clMissionSystem.GetInstance().SetupMissionSystemForNewRun();
        // Game Init
        clGameData.pGame.pStartWith = clGameData.enGameStart.Normal;

        pStartGame.pCtrl = enStartGame.Consumables;
        pPrgCtrl = enPrgCtrl.Start;
    }

    /// <summary>
    /// Clears and saves the tutorial flag first, so later mPlayGame calls take the normal path
    /// unless the flag is set again. The tutorial run skips the Consumables step and starts at
    /// HunterHunt with the tutorial pattern already generated.
    /// </summary>
    private void mPlayTutorial()
    {
        clGameRefs.pProfileManager.mSetTutorial(false);
        clGameRefs.pProfileManager.mSaveData();
        clMissionSystem.GetInstance().SetupMissionSystemForNewRun();
        clGameData.pGame.pStartWith = clGameData.enGameStart.Tutorial;

        clGameRefs.pSoundManager.mPlayMusic(clGameDefs.cMUSIC_GAME, true, 0);

        mChangeToPatternTutorial();
        pStartGame.pCtrl = enStartGame.HunterHunt;
        pPrgCtrl = enPrgCtrl.Start;
    }

    public void mPlayChallenge()
    {
    }

    /// <summary>
    /// Same body as mChangeToPatternHeadStart: disable the same three asset groups with the same
    /// arguments, then switch the scene manager's pattern and regenerate the scene; only the
    /// pattern call differs.
    /// </summary>
    private void mChangeToPatternTutorial()
    {
        clGameRefs.pAssetManager.pScript.mDisablePlatforms(17.0f);
        clGameRefs.pAssetManager.pScript.mDisablePalmtrees(25.0f);
        clGameRefs.pAssetManager.pScript.mDisableVegetation(25.0f);
        clGameRefs.pSceneManager.pScript.mChangePatternRun2Tutorial();
        clGameRefs.pSceneManager.pScript.mGenerateScene();
    }

    private void mChangeToPatternHeadStart()
    {
        clGameRefs.pAssetManager.pScript.mDisablePlatforms(17.0f);
        clGameRefs.pAssetManager.pScript.mDisablePalmtrees(25.0f);
        clGameRefs.pAssetManager.pScript.mDisableVegetation(25.0f);
        clGameRefs.pSceneManager.pScript.mChangePatternRun2HeadStart();
        clGameRefs.pSceneManager.pScript.mGenerateScene();
    }

    /// <summary>
    /// Reports the player's game score, which mEvaluateRunResults has just increased by this run's
    /// distance, under the DISTANCE id.
    /// </summary>
    public void mGameCenterPostScore()
    {
        long vDistance = clGameRefs.pPlayer.mGetGameScore();
        clGameCenterWrapper.pInstance.mReportScore(vDistance, "DISTANCE");
    }

    /// <summary>
    /// The run's distance is recorded and added to the score first, then the mission system gets
    /// its game-over event, the profile is saved, and only then is the score posted, so saving and
    /// posting both happen after this run's distance is included.
    /// </summary>
    private void mEvaluateRunResults()
    {
        clGameRefs.pPlayer.mSetRunningDistance(clGameData.pDistance.pCurrent);

        clGameRefs.pPlayer.mAddGameScore(clGameData.pDistance.pCurrent);

        clMissionSystem.GameOverEvent();

        clGameRefs.pProfileManager.mSaveData();

        mGameCenterPostScore();
    }

    /// <summary>
    /// Only when a head start is enabled: places asset 3,7 just left of the visible view and 4.8
    /// above the runner, switches to the head-start pattern, and mutes mission notifications until
    /// mEventRunnerAbductionEnd turns them back on. Example: a current view width of 20 gives x =
    /// -(10 + 3) = -13.
    /// </summary>
    private void mHeadStart()
    {
        if (clGameData.pGame.pHeadStart.pEnabled)
        {
            float vX = -(clGameRefs.pCamera.pScript.pViewSize.pCurrent.pWidth / 2.0f + 3.0f);
            Vector3 vSpot = new Vector3(vX, (clGameRefs.pRunner.pTransform.position.y + 4.8f), 2.5f);
            Vector3 vSize = new Vector3(1.0f, 1.0f, 1.0f);

            clGameRefs.pAssetManager.pScript.mCreateAsset(3, 7);
            clGameRefs.pAssetManager.pScript.mSetAssetProperties(3, 7, vSpot, vSize, 0.0f);
            clGameRefs.pAssetManager.pScript.mSetAssetDefaults(3, 7, 0, 0);
            mChangeToPatternHeadStart();

            clMissionSystem.ignoreMissionNotifications = true;
        }
    }

    /// <summary>
    /// Run-start sequence, advanced one step per frame while pPrgCtrl is Start.
    /// </summary>
    private void mStartGame()
    {
        switch (pStartGame.pCtrl)
        {

            // Cleared before the call because mInGameConsumables may leave the sequence parked at
            // Null while the consumables menu is open.
            case enStartGame.Consumables:
                pStartGame.pCtrl = enStartGame.Null;
                mInGameConsumables();
                break;
            case enStartGame.HunterHunt:
                clGameRefs.pShop.mApplyUpgrades();
                clGameRefs.pShop.mApplyCoinsX2(false);
                
                clGameData.pGame.pRunning = true;
                pStartGame.pCtrl = enStartGame.HunterPursuit;
                break;

            // Waits across frames until the hunter has moved to x >= 0; pHunter is read without a
            // check, so the hunter must exist during the start sequence.
            case enStartGame.HunterPursuit:
                if (clGameRefs.pHunter.pTransform.position.x >= 0.0f)
                {
                    pStartGame.pCtrl = enStartGame.RunnerRun;
                }
                break;

            case enStartGame.RunnerRun:
                clGameRefs.pCamera.pScript.mModeFollow();
                clGameRefs.pCamera.pScript.mZoomCloser();
                clGameRefs.pGameGUI.pScript.ShowGUI();
                clGameRefs.pSceneManager.pScript.mModeBuilding();
                clGameRefs.pMenuManager.pScript.RequestDisableMenuCamera();
                pStartGame.pCtrl = enStartGame.RunnerControl;
                break;

            // One extra frame before the run proper; in Game state Update does no per-frame work
            // and the run is driven through the event methods.
            case enStartGame.RunnerControl:
                pStartGame.pCtrl = enStartGame.Null;
                pPrgCtrl = enPrgCtrl.Game;
                break;
        }
    }

    /// <summary>
    /// Runs every frame in GameOver state. Nothing happens until pDelayCounter reaches the death
    /// delay; then the start mode decides. Example: a Collision death with an interstitial
    /// requested but not loaded waits 4 s, is already past the 2 s popup threshold so the spinner
    /// is requested once, and calls mProcessGameOver when the counter reaches 8 s.
    /// </summary>
    private void mGameOver()
    {
        pDelayCounter += pDeltaTime;

        if (pDelayCounter >= pDeathDelay)
        {
            switch (clGameData.pGame.pStartWith)
            {

                // No step is taken for Challenge runs here.
                case clGameData.enGameStart.Challenge:
                    break;

                case clGameData.enGameStart.Normal:

                    // work on Interstitial
                    if (clGameRefs.pAdManager.pRequest.pInterstitial)
                    {
                        if (clGameRefs.pAdManager.mIsInterstitialLoaded())
                        {
                            // Showing the ad moves to Idle, where Update does nothing;
                            // mShowGameResults is the public path that later runs mProcessGameOver
                            // from Idle.
                            clGameRefs.pAdManager.mShowInterstitial();
                            pPrgCtrl = enPrgCtrl.Idle;
                        }
                        else // if something is wrong just go continue with the process to game over menu
                        {
                            // The -1 check limits this to one popup request; with a death delay of
                            // 2 s or more the time condition is already true on the first frame
                            // past the delay.
                            if (pDelayCounter >= cGAMEOVER_TIMEOUT_POPMSG && pPopUpInterID == -1)
                            {
                                pPopUpInterID = clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupNoButtons(clPopupManager.POPUP_ID_NO_BUTTONS_SPINNER, string.Empty, string.Empty, string.Empty, false, 0.0f);
                            }

                            // Gives up on the ad once 8 s have passed since the death and
                            // continues to the results.
                            if (pDelayCounter >= cGAMEOVER_TIMEOUT_INTERSTITIAL)
                            {
                                mProcessGameOver();
                            }
                        }
                    }
                    else // no need to show Interstitial, just go to game over menu
                    {
                        mProcessGameOver();
                    }

                    break;

                // A tutorial death skips ads and results and resets straight into another tutorial
                // run through the Tutorial reset target.
                case clGameData.enGameStart.Tutorial:
                    clGameRefs.pMenuManager.pScript.RequestClearMenu();
                    pResetGame.pCtrl = enResetGame.FadeOut;
                    pResetGame.pTarget = enResetGame.Tutorial;
                    pPrgCtrl = enPrgCtrl.Reset;
                    break;
            }
        }
    }

    /// <summary>
    /// Starts a revive: stops ad display, plays the revive effect and sound, disables the runner
    /// and HUD, reports the revive, and switches pPrgCtrl to Revive, which replaces the pending
    /// GameOver state so mGameOver no longer runs.
    /// </summary>
    public void mProcessRevive()
    {
        // revive
        clGameRefs.pAdManager.mCtrlShow(false);
        clGameRefs.pRunner.pScript.mFireParticleRevive();
        clGameRefs.pRunner.pScript.mEnabled(false);
        clGameRefs.pGameGUI.pScript.mEnabled(false);
        clGameRefs.pSoundManager.mReset();
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_REVIVE);

        clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_REVIVE, 1, null);

        clGameRefs.pMenuManager.pScript.RequestClearMenu();

        pReviveGame.pCtrl = enReviveGame.FadeOut;
        pPrgCtrl = enPrgCtrl.Revive;
    }

    /// <summary>
    /// Leaves game over: dismisses the spinner popup if one was requested, hides the HUD, reports
    /// the game-over mission event and evaluates the run, then shows the mission sequencer when
    /// missions were accomplished or the game-over menu otherwise. Setting pPrgCtrl to Null stops
    /// mGameOver from calling this again next frame.
    /// </summary>
    public void mProcessGameOver()
    {
        clGameRefs.pAdManager.mCtrlShow(false);
        if (pPopUpInterID > -1) clGameRefs.pMenuManager.pScript.pPopupManager.RequestDismissPopUp(pPopUpInterID);

        // game over
        clGameRefs.pMenuManager.pScript.RequestClearMenu();
        clGameRefs.pGameGUI.pScript.HideGUI();
        clGameRefs.pGameGUI.pScript.HideAttackGUI();

        clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_GAME_IS_OVER, 0, null);

        mEvaluateRunResults();

        if (clMissionSystem.GetInstance().MissionsAcomplished())
        {
            clGameRefs.pMenuManager.pScript.RequestMenuIndex(clMenuManager.SUB_IDX_MISSION_SEQUENCER);
        }
        else 
        {
            mRequestGameOverMenu();
        }

        
        pPrgCtrl = enPrgCtrl.Null;
    }

    /// <summary>
    /// Also sets pPrgCtrl to Null, so calling it directly leaves the same state as going through
    /// mProcessGameOver.
    /// </summary>
    public void mRequestGameOverMenu()
    {
        clGameRefs.pAdManager.mShowBanner();
        clSubGameOver.pMode = clSubGameOver.enMode.GamePlay;
        clGameRefs.pMenuManager.pScript.RequestMenuIndex(clMenuManager.SUB_IDX_GAME_OVER);
        pPrgCtrl = enPrgCtrl.Null;
    }

    /// <summary>
    /// Only acts in Idle, which mGameOver sets after showing the interstitial, with no run in
    /// progress and none of the game-over, mission sequencer or missions menus already active, so
    /// repeated calls do not rebuild the results screen.
    /// </summary>
    public void mShowGameResults() {
        if (pPrgCtrl == enPrgCtrl.Idle && !clGameData.pGame.pRunning && clGameRefs.pMenuManager.pScript.activeSubMenuIndex != clMenuManager.SUB_IDX_GAME_OVER && clGameRefs.pMenuManager.pScript.activeSubMenuIndex != clMenuManager.SUB_IDX_MISSION_SEQUENCER && clGameRefs.pMenuManager.pScript.activeSubMenuIndex != clMenuManager.SUB_IDX_MISSIONS_MAIN)
        {
            mProcessGameOver();
        }
    }

    private void mPostChallenge()
    {
    }

    /// <summary>
    /// Revive sequence: the white fade-out and fade-in steps repeat until mFade returns false, and
    /// the steps between run once per frame.
    /// </summary>
    public void mReviveGame()
    {
        switch (pReviveGame.pCtrl)
        {
            case enReviveGame.FadeOut:
                if (!clScreenFader.mFade(-10, Color.white, 0.0f, 1.0f, 0.5f, false))
                {
                    mHoldersEnabled(false);
                    pReviveGame.pCtrl = enReviveGame.Reset;
                }
                break;

            // This part is responsible for the Revive mechanic.
            case enReviveGame.Reset:
                // Unlike a full reset, the camera, pattern manager and game data use their revive
                // calls while assets and playfield are reset, and only the background, scene,
                // runner and hunter are rebuilt; the HUD holder is kept and re-enabled in Play.
                clGameRefs.pCamera.pScript.mRevive();

                clGameRefs.pAssetManager.pScript.mReset();
                clGameRefs.pPatternManager.pScript.mRevive();
                clGameRefs.pPlayfield.pScript.mReset();

                clGameData.mRevive();

                if(clGameRefs.pBckgrdManager != null)
                {
                    Destroy(clGameRefs.pBckgrdManager.pObject);
                    clGameRefs.pBckgrdManager = null;
                }
                if (clGameRefs.pSceneManager != null)
                {
                    Destroy(clGameRefs.pSceneManager.pObject);
                    clGameRefs.pSceneManager = null;
                }
                // The runner and hunter holders are dropped here, not passed to Destroy, before
                // new ones are created.
                clGameRefs.pHunter = null;
                clGameRefs.pRunner = null;

                mCreateBackgroundManager();
                mCreateSceneManager();
                mCreateRunner();
                mCreateHunter();
                System.GC.Collect();
                pReviveGame.pCtrl = enReviveGame.Pattern;
                break;

            // Puts the new scene into building mode with the camera following, the same modes
            // RunnerRun sets at run start.
            case enReviveGame.Pattern:
                clGameRefs.pCamera.pScript.mModeFollow();
                clGameRefs.pSceneManager.pScript.mModeBuilding();
                pReviveGame.pCtrl = enReviveGame.Characteres;
                break;

            // Passes one frame without other work before the fade-in.
            case enReviveGame.Characteres:
                pReviveGame.pCtrl = enReviveGame.Play;
                break;

            // Fade-in back to the run; pStartWith is forced to Normal, and pReviveGame returns to
            // Null while pPrgCtrl stays Revive, so Update keeps calling mReviveGame, which then
            // does nothing, and NTF_BTN_PAUSE still accepts pausing in this state.
            case enReviveGame.Play:
                if (!clScreenFader.mFade(-10, Color.white, 1.0f, 0.0f, 0.2f, true))
                {
                    clGameRefs.pGameGUI.pScript.mEnabled(true);
                    clGameData.pGame.pStartWith = clGameData.enGameStart.Normal;
                    clGameRefs.pSoundManager.mPlayMusic(clGameDefs.cMUSIC_GAME, true, 0);
                    clGameRefs.pMenuManager.pScript.RequestDisableMenuCamera();
                    pReviveGame.pCtrl = enReviveGame.Null;
                }
                break;
        }
    }

    /// <summary>
    /// Full reset, entered by setting pCtrl to FadeOut, pTarget to a destination and pPrgCtrl to
    /// Reset. Fade steps repeat until mFade returns false; FadeOut, ResetData and DestroyObjs run
    /// in that order, and DestroyObjs then jumps to the stored target.
    /// </summary>
    public void mResetGame()
    {
        switch (pResetGame.pCtrl)
        {
            // Holders are disabled and sound stopped only once the screen is fully black.
            case enResetGame.FadeOut:
                if (!clScreenFader.mFade(-10, Color.black, 0.0f, 1.0f, 0.5f, false))
                {
                    mHoldersEnabled(false);
                    clGameRefs.pAdManager.mHideBanner();
                    clGameRefs.pSoundManager.mStopSound();
                    clGameRefs.pSoundManager.mStopMusic();
                    pResetGame.pCtrl = enResetGame.ResetData;
                }
                break;

            // Clears shared data and the managers that stay alive, and reactivates the mission
            // system, one frame before the per-run objects are destroyed.
            case enResetGame.ResetData:
                clGameRefs.pCamera.pScript.mReset();
                clGameData.mReset();
                clGameRefs.pSoundManager.mReset();

                clGameRefs.pAssetManager.pScript.mReset();
                clGameRefs.pPatternManager.pScript.mReset();
                clGameRefs.pPlayfield.pScript.mReset();

                clMissionSystem.SetMissionSystemActive(true);

                pResetGame.pCtrl = enResetGame.DestroyObjs;
                break;

            // mInitiate sets both pResetGame.pCtrl and pPrgCtrl to Null, so the two assignments
            // after it must come last; pTarget survives because mInitiate does not touch it.
            case enResetGame.DestroyObjs:
                mHoldersDestroy();
                mResetPauseState();
                mInitiate();
                System.GC.Collect();
                pResetGame.pCtrl = pResetGame.pTarget;
                pPrgCtrl = enPrgCtrl.Reset;
                break;

            // Menu target: prepares the menu manager and hands over to the main menu fade-in.
            case enResetGame.Menu:
                pResetGame.pCtrl = enResetGame.Null;
                pResetGame.pTarget = enResetGame.Null;
                mCreateMenuManager();
                pMainMenu = enMainMenu.FadeIn;
                pPrgCtrl = enPrgCtrl.MainMenu;
                break;

            // Fades back in from black and clears both step fields before starting the run, which
            // sets pPrgCtrl to Start.
            case enResetGame.Play:

                if (!clScreenFader.mFade(-10, Color.black, 1.0f, 0.0f, 1.0f, true))
                {
                    pResetGame.pCtrl = enResetGame.Null;
                    pResetGame.pTarget = enResetGame.Null;
                    mPlayGame();
                }
                break;

            // Same as the Play target but always starts a tutorial run, regardless of the profile
            // flag.
            case enResetGame.Tutorial:

                if (!clScreenFader.mFade(-10, Color.black, 1.0f, 0.0f, 1.0f, true))
                {
                    pResetGame.pCtrl = enResetGame.Null;
                    pResetGame.pTarget = enResetGame.Null;
                    mPlayTutorial();
                }
                break;

            case enResetGame.Runners:
                if (!clScreenFader.mFade(-10, Color.black, 1.0f, 0.0f, 1.0f, true))
                {
                    pResetGame.pCtrl = enResetGame.Null;
                    pResetGame.pTarget = enResetGame.Null;
                    clGameRefs.pMenuManager.pScript.RequestMenuIndex(clMenuManager.SUB_IDX_RUNNERS);
                    clGameRefs.pSoundManager.mPlayMusic(clGameDefs.cMUSIC_MENU, true, 0);
                    pPrgCtrl = enPrgCtrl.Null;
                }
                break;

            case enResetGame.Friends:
                break;

            // After the fade the store menu is requested and both step fields are cleared;
            // pPrgCtrl stays Reset, where mResetGame then finds no step to run.
            case enResetGame.Store:
                if (!clScreenFader.mFade(-10, Color.black, 1.0f, 0.0f, 1.0f, true))
                {
                    pResetGame.pCtrl = enResetGame.Null;
                    pResetGame.pTarget = enResetGame.Null;
                    clGameRefs.pMenuManager.pScript.RequestMenuIndex(clMenuManager.SUB_IDX_GAME_STORE);
                    clGameRefs.pSoundManager.mPlayMusic(clGameDefs.cMUSIC_MENU, true, 0);
                }
                break;
        }
    }

    //  External Requests
    public void mModePursuit()
    {
        clGameRefs.pCamera.pScript.mModeAttackExit();
    }

    /// <summary>
    /// Enters attack mode: camera attack mode, both health bars set from shared energy values,
    /// attack HUD and buttons shown, and the hunter switched to attack if it still exists.
    /// </summary>
    public void mModeAttack()
    {
        clGameRefs.pCamera.pScript.mModeAttackEnter();
        clGameRefs.pGameGUI.pScript.SetHunterHealth(clGameData.pHunter.pEnergy);
        clGameRefs.pGameGUI.pScript.SetRunnerHealth(clGameData.pRunner.pEnergy);
        clGameRefs.pGameGUI.pScript.ShowAttackGUI();
        clGameRefs.pGameGUI.pScript.ShowAttackGUIButtons();

        if (clGameRefs.pHunter != null) clGameRefs.pHunter.pScript.mModeAttack();
    }

    public void mSetRunnerDistance(Vector3 aPosition)
    {
        switch(clGameData.pGame.pStartWith)
        {
            case clGameData.enGameStart.Normal:
                // set distance
                int vLastValue = clGameData.pDistance.pCurrent;
                // mUpdate may leave the value unchanged; the HUD, ability bonus and mission events
                // are only touched when the distance grew.
                clGameData.pDistance.mUpdate(aPosition);

                //set text to GUI
                if (clGameData.pDistance.pCurrent > vLastValue)
                {
                    clGameRefs.pGameGUI.pScript.SetMeters(clGameData.pDistance.pCurrent);
                    // Integer division gives one ability step per 500 m, e.g. 1234 m gives 2.
                    clGameData.pBonus.pAbility = (clGameData.pDistance.pCurrent / 500);
                    // Mission events get the metres gained this frame, e.g. going from 37 to 40
                    // reports 3, so every distance counter advances by the same delta.
                    int vDelta = clGameData.pDistance.pCurrent - vLastValue;

                    clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_RAN_1_METER, vDelta, null);

                    if (!clGameData.pRunner.pIsGrounded)
                    {
                        clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_AIRBORN_1_METER, vDelta, null);
                    }

                    if(clGameData.pHunter.pIsBiting)
                    {
                        clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_HUNTER_BITE_1_METER, vDelta, null);
                    }

                    switch (clGameData.pRunner.pAction)
                    {
                        case clGameData.enRunnerAction.Slide:
                            clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_SLIDE_1_METER, vDelta, null);
                            break;
                        case clGameData.enRunnerAction.Drive:
                            clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_DRIVE_1_METER, vDelta, null);
                            break;
                    }
                }
                break;

            case clGameData.enGameStart.Tutorial:
                // During a tutorial no distance is counted; once the overlay has been destroyed
                // (End), the run switches to Normal when the runner stands on the JUNGLE_B
                // platform, restarting distance from the runner's current position.
                if (pTutorialState == enTutorialState.End)
                {
                    int vPlatformID = clGameRefs.pRunner.pScript.mGetPlatformID();
                    if (vPlatformID == clPlatformDefs.cPLATFORM_JUNGLE_B)
                    {
                        // distance marker will start counting distance again, basically resetting the counter
                        clGameData.pDistance.mSetMarker(clGameData.pRunner.pPosition);

                        // tutorial has ended
                        clGameData.pGame.pStartWith = clGameData.enGameStart.Normal;

                        pTutorialState = enTutorialState.Null;
                    }
                }
                break;

            // Challenge runs count distance and update the HUD without bonus or mission events.
            case clGameData.enGameStart.Challenge:
                int vLastValue2 = clGameData.pDistance.pCurrent;
                clGameData.pDistance.mUpdate(aPosition);

                if (clGameData.pDistance.pCurrent > vLastValue2)
                {
                    clGameRefs.pGameGUI.pScript.SetMeters(clGameData.pDistance.pCurrent);
                }
                break;
        }
    }

    /// <summary>
    /// Common end of every death event. Stops the HUD, marks the run over, and for Normal runs lets
    /// the ad manager decide on an interstitial before offering a revive. It then arms mGameOver:
    /// popup ID and counter are cleared and the delay is looked up from the death reason, e.g.
    /// Crush gives 3 s.
    /// </summary>
    private void mSetGameOver(enDeathReason aDeathReason)
    {
        mPostChallenge();

        clGameRefs.pSoundManager.mPlayMusic(clGameDefs.cMUSIC_MENU, true, 0);
        clGameRefs.pGameGUI.pScript.mEnabled(false);

        clGameData.pGame.pDeathOver = true;
        clGameData.pGame.pRunning = false;

        if (clGameData.pGame.pStartWith == clGameData.enGameStart.Normal)
        {
            clGameRefs.pAdManager.mAvaliate(); //decide if it should show interstitial or nor
            // The revive is offered at once; the game-over flow replaces it if the player does nothing.
            clNotificationCenter.PostNotification(this, "NTF_REQUEST_IN_GAME_REVIVE");
        }

        pPopUpInterID = -1;
        pDelayCounter = 0.0f;
        pDeathReason = aDeathReason;
        pDeathDelay = cDEATH_DELAY_BEFORE_GAMEOVER[(int)pDeathReason];
        pPrgCtrl = enPrgCtrl.GameOver;
    }

    /// <summary>
    /// Ends the vehicle sequence: the hunter stops targeting if it exists, the attack HUD hides and
    /// a mission event is reported.
    /// </summary>
    public void mEventVehicleEndOfRoad()
    {
        if (clGameRefs.pHunter != null)
        {
            clGameRefs.pHunter.pScript.mAttackTargetOff();
        }

        clGameRefs.pGameGUI.pScript.HideAttackGUI();

        clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_CAR_CLIF, 1, null);
    }

    /// <summary>
    /// Paired with mEventRunnerAbductionEnd: camera abduction mode, runner disabled and hunter
    /// stopped; pHunter is used without a check, so the hunter must exist.
    /// </summary>
    public void mEventRunnerAbductionStart()
    {
        clGameRefs.pCamera.pScript.mModeAbductionEnter();
        clGameRefs.pRunner.pScript.mEnabled(false);
        clGameRefs.pHunter.pScript.mModeStop();
    }

    public void mEventRunnerAbductionEnd()
    {
        // Remove Head Start progress bar.
        clGameData.pGame.pHeadStart.pEnabled = false;

        // Re-enables the mission notifications that mHeadStart muted.
        clMissionSystem.ignoreMissionNotifications = false;
        clGameRefs.pCamera.pScript.mModeAbductionExit();
        clGameRefs.pRunner.pScript.mEnabled(true);
        clGameRefs.pHunter.pScript.mModeContinue();
    }

    public void mEventRunnerTutorialStart()
    {
        mCreateTutorial();
    }

    public void mEventRunnerTutorialEnd()
    {
        mDestroyTutorial();
    }

    /// <summary>
    /// Advances the overlay only while it exists, so calls after mDestroyTutorial are ignored.
    /// </summary>
    public void mEventRunnerTutorialRun()
    {
        if (clGameRefs.pTutorial != null) clGameRefs.pTutorial.pScript.AdvanceTutorialState();
    }

    /// <summary>
    /// Each hazard reaction counts the hit, calls the runner's matching reaction and, if a hunter
    /// exists, zooms the camera out and lets the hunter step closer; mEventRunnerBurn and
    /// mEventRunnerTrip follow the same pattern with their own counters and mission events.
    /// </summary>
    public void mEventRunnerBeeSting()
    {
        clGameData.pRunner.pCount.pBeeSting++;
        clGameRefs.pRunner.pScript.mCharPanicBees();

        if (clGameRefs.pHunter != null)
        {
            clGameRefs.pCamera.pScript.mZoomOut();
            clGameRefs.pHunter.pScript.mPursuitStepCloser();
        }
    }

    public void mEventRunnerBurn()
    {
        clGameData.pRunner.pCount.pBurn++;
        clGameRefs.pRunner.pScript.mCharPanicBurn();

        if (clGameRefs.pHunter != null)
        {
            clGameRefs.pCamera.pScript.mZoomOut();
            clGameRefs.pHunter.pScript.mPursuitStepCloser();
        }

        clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_TRIP_HAZARD, clGameElementDefs.cEVENT_FIRE, null);
    }

    public void mEventRunnerChangeTrack()
    {
        clGameData.pRunner.pCount.pTrack++;
        clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_CHANGE_LANE, 1, null);
    }

    public void mEventRunnerTrip(int aEventType)
    {
        clGameData.pRunner.pCount.pTrip++;
        clGameRefs.pRunner.pScript.mCharTrip();

        if (clGameRefs.pHunter != null)
        {
            clGameRefs.pCamera.pScript.mZoomOut();
            clGameRefs.pHunter.pScript.mPursuitStepCloser();
        }

        clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_TRIP_HAZARD, aEventType, null);
    }

    /// <summary>
    /// With double coins active each pickup adds 2 instead of 1, and the mission event receives the
    /// same amount.
    /// </summary>
    public void mEventRunnerCoin()
    {
        int vCoins = clGameData.pCoins.pDouble ? 2 : 1;
        clGameData.pCoins.pAmount += vCoins;
        clGameRefs.pGameGUI.pScript.SetGold(clGameData.pCoins.pAmount);
        
        clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_GOT_COIN, vCoins, null);
    }

    public bool mEventCanRunnerBeEaten()
    {
        return clGameRefs.pRunner.pScript.mCanBeEaten();
    }

    /// <summary>
    /// Death events share a shape: set the camera, start the runner's death, move the hunter if
    /// present, report a mission event and finish with mSetGameOver, whose reason picks the delay
    /// before results.
    /// </summary>
    public void mEventRunnerDeathByPlantEat()
    {
        clGameRefs.pCamera.pScript.mModeCenter();
        clGameRefs.pRunner.pScript.mDeathByEaten();

        if (clGameRefs.pHunter != null) clGameRefs.pHunter.pScript.mModeRun();

        clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_DEATH_PLANTS, 1, null);

        mSetGameOver(enDeathReason.Eaten);
    }

    public void mEventRunnerDeathByHunterEat()
    {
        clGameRefs.pCamera.pScript.mModeCenter();
        clGameRefs.pRunner.pScript.mDeathByEaten();

        if (clGameRefs.pHunter != null)
        {
            clGameRefs.pHunter.pScript.mEatRunner();
            clGameRefs.pHunter.pScript.mModeApproach();
        }

        clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_DEATH_TREX_EAT, 1, null);

        mSetGameOver(enDeathReason.Eaten);
    }

    /// <summary>
    /// The hunter approaches only when its x is less than the runner's. Only the Hazard and Enemy
    /// tags report a mission event, with aID as the value; CProjectile and any other tag report
    /// none, but all end as a Collision death with a 4 s delay.
    /// </summary>
    public void mEventRunnerDeathByCollision(string aTag, int aID = 0)
    {
        clGameRefs.pCamera.pScript.mModeCenter();
        clGameRefs.pCamera.pScript.mSetShake(2, 0.05f, 0.01f, 0.0f);

        if (clGameRefs.pHunter != null)
        {
            // if the runner is behind the hunter
            if (clGameRefs.pHunter.pTransform.position.x < clGameRefs.pRunner.pTransform.position.x)
            {
                clGameRefs.pHunter.pScript.mModeApproach();
            }
        }

        clGameRefs.pRunner.pScript.mDeathByCollision();

        switch(aTag)
        {
            case "Hazard":
                clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_DEATH_SMASH_HAZARD, aID, null);
                break;
            case "Enemy":
                clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_DEATH_SMASH_ENEMY, aID, null);
                break;
            case "CProjectile":
                break;
        }

        mSetGameOver(enDeathReason.Collision);
    }

    public void mEventRunnerDeathInVehicle()
    {
        clGameRefs.pCamera.pScript.mModeCenter();

        if (clGameRefs.pHunter != null)
        {
            clGameRefs.pHunter.pScript.mModeApproach();
        }

        clGameRefs.pRunner.pScript.mDeathInVehicle();
        clGameRefs.pGameGUI.pScript.HideAttackGUI();

        mSetGameOver(enDeathReason.InVehicle);
    }

    public void mEventRunnerDeathByCrush()
    {
        clGameRefs.pCamera.pScript.mModeCenter();
        clGameRefs.pRunner.pScript.mDeathByCrush();

        clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_DEATH_BOULDER, 1, null);

        mSetGameOver(enDeathReason.Crush);
    }

    /// <summary>
    /// Fall is the only death here without camera or runner calls; its delay is 2 s.
    /// </summary>
    public void mEventRunnerDeathByFall()
    {
        if (clGameRefs.pHunter != null)
        {
            clGameRefs.pHunter.pScript.mModeRun();
        }

        clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_DEATH_PLATFORM, 1, null);

        mSetGameOver(enDeathReason.Fall);
    }

    public void mEventRunnerHitByProjectile()
    {
        clGameRefs.pGameGUI.pScript.SetRunnerHealth(clGameData.pRunner.pEnergy);

        clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_TREX_ROAR_HIT, 1, null);
    }

    //  Camera Offset
    public void mCameraOffsetToCenter()
    {
        clGameRefs.pCamera.pScript.mOffsetToCenter();
    }

    public void mCameraOffsetToDefault()
    {
        clGameRefs.pCamera.pScript.mOffsetToDefault();
    }

    //  Hunter Events
    public void mEventHunterCreate(ref GameObject aHunter)
    {
        // Adopts a hunter object passed in instead of instantiating one, resetting hunter data the
        // same way mCreateHunter does.
        clGameData.pHunter.mSetUp(100, 0);

        clGameRefs.pHunter = new clGenericHolder<clHunter>();
        clGameRefs.pHunter.mAssign(ref aHunter);
    }

    /// <summary>
    /// Any event value bumps the items bonus and is forwarded to the hunter; only POWER_UP and
    /// POWER_DN also report a mission event, play a sound and zoom the camera closer or farther.
    /// </summary>
    public void mEventHunterEatItem(int aEvent)
    {
        switch (aEvent)
        {
            case clGameElementDefs.cEVENT_POWER_UP:
                clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_HUNTER_FEED, clGameElementDefs.cEVENT_POWER_UP, null);
                clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HUNTER_EAT_ITEM);
                clGameRefs.pCamera.pScript.mZoomCloser();
                break;
            case clGameElementDefs.cEVENT_POWER_DN:
                clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_HUNTER_FEED, clGameElementDefs.cEVENT_POWER_DN, null);
                clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HUNTER_MIN_HIT);
                clGameRefs.pCamera.pScript.mZoomFarther();
                break;
        }

        clGameData.pBonus.pItems++;

        clGameRefs.pHunter.pScript.mEatItem(aEvent);
    }

    /// <summary>
    /// Nothing happens unless both holders exist and the hunter can grab; a runner that cannot be
    /// grabbed only triggers a particle, an immune runner makes the hunter fight, and otherwise the
    /// runner is eaten through the normal death path.
    /// </summary>
    public void mEventHunterGrabRunner()
    {
        if (clGameRefs.pHunter != null && clGameRefs.pRunner != null)
        {
            bool vCanGrabRunner = clGameRefs.pHunter.pScript.mCanGrabRunner();
            bool vCanRunnerBeGrabbed = clGameRefs.pRunner.pScript.mCanBeGrabbed();

            if (vCanGrabRunner)
            {
                if (vCanRunnerBeGrabbed)
                {
                    if (clGameRefs.pRunner.pScript.mIsImmuneHunter())
                    {
                        clGameRefs.pHunter.pScript.mFight();
                        clGameRefs.pCamera.pScript.mZoomCloser();
                    }
                    else
                    {
                        mEventRunnerDeathByHunterEat();
                    }
                }
                else
                {
                    // cannot get the runner so fire the particle and wait for next time
                    clGameRefs.pHunter.pScript.mFireParticleNoEat();
                }
            }
        }
    }

    /// <summary>
    /// Cases 1 to 3 follow the inline notes; any other value does nothing. Only case 3 removes the
    /// hunter holder.
    /// </summary>
    public void mEventHunterDead(int aEvent)
    {
        switch (aEvent)
        {
            case 1://defeated by runner
                clGameData.pBonus.pBoss++;

                clGameRefs.pGameGUI.pScript.HideAttackGUI();
                clGameRefs.pSceneManager.pScript.mChangePatternAttackIndex();

                clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_BOSS_KILL, 1, null);

                break;
            case 2://walked away from runner
                clGameRefs.pCamera.pScript.mModeCruise();
                clGameRefs.pCamera.pScript.mSetShake(1, 0.5f, 0.02f, 0.12f);
                break;
            case 3://removed by attack
                mDestroyHunter();
                break;
        }
    }

    public void mEventHunterHitByProjectile()
    {
        clGameRefs.pGameGUI.pScript.SetHunterHealth(clGameData.pHunter.pEnergy);
    }

    /// <summary>
    /// Menu buttons start a reset: the menu is cleared and the target chosen here runs after the
    /// teardown in mResetGame. Retry uses the same Play target.
    /// </summary>
    public void mEventInGameMenuBtPlay()
    {
        clGameRefs.pMenuManager.pScript.RequestClearMenu();
        pResetGame.pCtrl = enResetGame.FadeOut;
        pResetGame.pTarget = enResetGame.Play;
        pPrgCtrl = enPrgCtrl.Reset;
    }

    public void mEventInGameMenuBtRunners()
    {
        clGameRefs.pMenuManager.pScript.RequestClearMenu();
        pResetGame.pCtrl = enResetGame.FadeOut;
        pResetGame.pTarget = enResetGame.Runners;
        pPrgCtrl = enPrgCtrl.Reset;
    }

    /// <summary>
    /// Challenge runs return to the Friends target, every other start mode to the main menu.
    /// </summary>
    public void mEventInGameMenuBtHome()
    {
        clGameRefs.pMenuManager.pScript.RequestClearMenu();
        pResetGame.pCtrl = enResetGame.FadeOut;
        switch (clGameData.pGame.pStartWith)
        {
            case clGameData.enGameStart.Challenge: pResetGame.pTarget = enResetGame.Friends; break;
            default: pResetGame.pTarget = enResetGame.Menu; break;
        }
        pPrgCtrl = enPrgCtrl.Reset;
    }

    public void mEventInGameMenuBtRetry()
    {
        clGameRefs.pMenuManager.pScript.RequestClearMenu();
        pResetGame.pCtrl = enResetGame.FadeOut;
        pResetGame.pTarget = enResetGame.Play;
        pPrgCtrl = enPrgCtrl.Reset;
    }

    public void mEventInGameMenuBtAbort()
    {
    }

    public void mEventInGameMenuBtFriends()
    {
    }

    public void mEventInGameMenuBtStore()
    {
        clGameRefs.pMenuManager.pScript.RequestClearMenu();
        pResetGame.pCtrl = enResetGame.FadeOut;
        pResetGame.pTarget = enResetGame.Store;
        pPrgCtrl = enPrgCtrl.Reset;
    }

    /// <summary>
    /// Stores the product to show first, then runs the same store reset as the parameterless
    /// overload.
    /// </summary>
    public void mEventInGameMenuBtStore(int aType, int aCategory, int aProduct)
    {
        clSubStore.RequestStoreProductDisplayOnEnter(aType, aCategory, aProduct);
        mEventInGameMenuBtStore();
    }

    /// <summary>
    /// Starts the menu from an already built playfield: the runner, hunter and HUD holders are used
    /// without checks, so mInitiate or a reset must have created them first.
    /// </summary>
    public void mStart()
    {
        mCreateMenuManager();
        clGameRefs.pRunner.pObject.SetActive(true);
        clGameRefs.pHunter.pObject.SetActive(true);
        clGameRefs.pGameGUI.pObject.SetActive(true);
        clGameRefs.pCamera.pScript.mZoomOut();
        pMainMenu = enMainMenu.FadeIn;
        pPrgCtrl = enPrgCtrl.MainMenu;
    }

    /// <summary>
    /// Applies pPaused. A time scale of 0 also makes Time.deltaTime 0, so the death countdown stops
    /// while paused. Pausing opens the challenge pause menu, or for any start mode other than Null
    /// the missions menu in pause mode; unpausing disables the menu camera and clears the menu.
    /// </summary>
    private void mSetPause()
    {
        Time.timeScale = pPaused ? 0.0f : 1.0f;
        clGameRefs.pSoundManager.mPause(pPaused);

        if (pPaused)
        {
            if (clGameData.pGame.pStartWith == clGameData.enGameStart.Challenge)
            {
                clGameRefs.pMenuManager.pScript.RequestMenuIndex(clMenuManager.SUB_IDX_PAUSE_CHALLENGE);
            }
            else if (clGameData.pGame.pStartWith != clGameData.enGameStart.Null)
            {
                clSubMissionsMain.pMenuMode = clSubMissionsMain.MODE_PAUSE;
                clGameRefs.pMenuManager.pScript.RequestMenuIndex(clMenuManager.SUB_IDX_MISSIONS_MAIN);
            }
        }
        else
        {
            clGameRefs.pMenuManager.pScript.RequestDisableMenuCamera();
            clGameRefs.pMenuManager.pScript.RequestClearMenu();
        }
    }

    void Awake()
    {
        // Subscribes to the pause notification handled by the NTF_BTN_PAUSE method below.
        clNotificationCenter.AddObserver(this, "NTF_BTN_PAUSE");
    }

    // Use this for initialization
    void Start()
    {
        // Publishes this component through clGameRefs; pPrgCtrl starts at Null, so Update
        // dispatches nothing until a state is set, for example by mStart.
        clGameRefs.pGameManager = transform.GetComponent<clGameManager>();

        pDelayCounter = 0.0f;
        pPopUpInterID = -1;
        pDeathDelay = 0.0f;
        pPrgCtrl = enPrgCtrl.Null;
        pEnabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (pEnabled)
        {
            pDeltaTime = Time.deltaTime;

            // One state handler runs per frame; a handler that changes pPrgCtrl takes effect on
            // the next frame.
            switch (pPrgCtrl)
            {
                case enPrgCtrl.Idle:
                    break;
                case enPrgCtrl.MainMenu:
                    mMainMenu();
                    break;
                case enPrgCtrl.Start:
                    mStartGame();
                    break;
                case enPrgCtrl.Game:
                    break;
                case enPrgCtrl.GameOver:
                    mGameOver();
                    break;
                case enPrgCtrl.Revive:
                    mReviveGame();
                    break;
                case enPrgCtrl.Reset:
                    mResetGame();
                    break;
            }
        }

        // Pause Detector, used to pause the game through notification or alguma outra forma que não seja pela notificação do HUD3D NTF_BTN_PAUSE
        if (clGameData.pPaused != pPaused)
        {
            // Local pPaused wins: when the two flags differ the shared flag is overwritten with it
            // and mSetPause applies it, so mSetPause runs only on such a change.
            clGameData.pPaused = pPaused;
            mSetPause();
        }
    }

    public void NTF_BTN_PAUSE(clNotification aNotification)
    {
        // Toggling is accepted only during a run or a revive; time scale and menus change
        // afterwards through the pause detector in Update.
        if (pPrgCtrl == enPrgCtrl.Game || pPrgCtrl == enPrgCtrl.Revive)
        {
            pPaused = !pPaused;
            clGameRefs.pGameGUI.pScript.SetPausedState(pPaused);
        }
    }
}
