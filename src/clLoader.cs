/*
 * Drives the start-up screen: Start positions the splash and either begins the title flow at once
 * or, on mobile, leaves it waiting for mGameCenterAuthenticateCallback. Update forwards to mTitle,
 * which fades in, calls mLoad once per frame until the stage counter reaches 15, then fades out,
 * calls the game manager's mStart and destroys this object. mLoad builds the game's shared objects
 * one stage at a time and publishes each in static clGameRefs fields, so later stages read what
 * earlier stages created. The percentage label is rewritten on every load frame.
 */
using UnityEngine;
using System;

public class clLoader : MonoBehaviour
{
    /// <summary>
    /// Divisor for the progress figure, and also the stage index at which mLoad switches to the
    /// fade-out, so that stage reads 100%.
    /// </summary>
    private const int cLOAD_STEP_COUNT = 15;
    private const float cLOGO_DISPLAY_TIME = 1.50f;
    private const int cFONT_SIZE_DEFAULT = 46;

    #region Structures

    /// <summary>
    /// pOuter is the current stage (0 to 15). pInner counts polls inside the multi-frame stages 1
    /// and 7 and is reset to 0 when such a stage finishes.
    /// </summary>
    public struct stLoadStep
    {
        public int pInner;
        public int pOuter;
    }

    #endregion

    #region Enumerators

    private enum enPrgCtrl
    {
        Null,
        Title,
        Logo
    }

    private enum enTitleCtrl
    {
        Null,
        FadeIn,
        Load,
        FadeOut
    }

    #endregion

    #region Private Members

    /// <summary>
    /// Selects what Update does. When both this and pTitleCtrl are Null, the loader is waiting for
    /// the authentication callback.
    /// </summary>
    private enPrgCtrl pPrgCtrl;
    private enTitleCtrl pTitleCtrl;
    private stLoadStep pLoadStep;
    private float pLogoTime;

    #endregion

    #region Public Members

    public GUITexture pSplashTitle;
    public GUIText pText;

    #endregion

    #region Creation Methods

    /// <summary>
    /// Player and shop must exist before the profile manager is created, because its Awake loads or
    /// saves the profile through them.
    /// </summary>
    private void mCreateSolidClasses()
    {
        clGameRefs.pPlayer = new clPlayer();
        clGameRefs.pShop = new clShop();
    }

    //--

    private void mCreateTelbeTor()
    {
        // Reads the ad setting from the profile manager, so this must run after
        // mCreateProfileManager. When ads are turned off, no promo is requested.
        if (clGameRefs.pProfileManager.mGetNoAds())
        {
            return;
        }
        TelbetorPromo.RequestTelbetorPromo();
    }

    private void mCreateSoundManager()
    {
        string aPath = "Managers/SoundManager";
        // Every manager follows this pattern: load the prefab from a Resources folder, instantiate
        // it, rename the clone and store it in clGameRefs. A wrong path makes Resources.Load
        // return null and the instantiation fail.
        GameObject aPrefab = Instantiate(Resources.Load(aPath)) as GameObject;
        aPrefab.name = "SoundManager";
        clGameRefs.pSoundManager = aPrefab.GetComponent<clSoundManager>();
    }

    private void mCreateProfileManager()
    {
        string aPath = "Managers/ProfileManager";
        GameObject aPrefab = Instantiate(Resources.Load(aPath)) as GameObject;
        aPrefab.name = "ProfileManager";
        clGameRefs.pProfileManager = aPrefab.GetComponent<clProfileManager>();
    }

    private void mCreateIAPManager()
    {
        string aPath = "Managers/IAPManager";
        GameObject aPrefab = Instantiate(Resources.Load(aPath)) as GameObject;
        aPrefab.name = "IAPManager";
        clGameRefs.pIAPManager = aPrefab.GetComponent<clIAPManager>();
    }

    private void mCreateGameManager()
    {
        string aPath = "Managers/GameManager";
        GameObject aPrefab = Instantiate(Resources.Load(aPath)) as GameObject;
        aPrefab.name = "GameManager";
        clGameRefs.pGameManager = aPrefab.GetComponent<clGameManager>();
    }

    private void mCreatePlayfield()
    {
        GameObject aPlayfield = Instantiate(Resources.Load("Playfield/Playfield")) as GameObject;
        aPlayfield.name = "Playfield";
        // The playfield and several managers are stored in a clGenericHolder through mAssign
        // rather than as a direct component, and later code reaches them through pScript.
        clGameRefs.pPlayfield = new clGenericHolder<clPlayfield>();
        clGameRefs.pPlayfield.mAssign(ref aPlayfield);
    }

    private void mCreateAssetManager()
    {
        string aPath = "Managers/AssetManager";
        GameObject aPrefab = Instantiate(Resources.Load(aPath)) as GameObject;
        aPrefab.name = "AssetManager";
        clGameRefs.pAssetManager = new clGenericHolder<clAssetManager>();
        clGameRefs.pAssetManager.mAssign(ref aPrefab);
    }

    private void mCreateAdManager()
    {
        string aPath = "Managers/AdManager";
        GameObject aPrefab = Instantiate(Resources.Load(aPath)) as GameObject;
        aPrefab.name = "AdManager";
        clGameRefs.pAdManager = aPrefab.GetComponent<clAdManager>();
    }

    private void mCreateBackgroundManager()
    {
        string aPath = "Managers/BackgroundManager";
        GameObject aPrefab = Instantiate(Resources.Load(aPath)) as GameObject;
        aPrefab.name = "BackgroundManager";
        clGameRefs.pBckgrdManager = new clGenericHolder<clBckgrdManager>();
        clGameRefs.pBckgrdManager.mAssign(ref aPrefab);
    }

    private void mCreatePatternManager()
    {
        string aPath = "Managers/PatternManager";
        GameObject aPrefab = Instantiate(Resources.Load(aPath)) as GameObject;
        aPrefab.name = "PatternManager";
        clGameRefs.pPatternManager = new clGenericHolder<clPatternManager>();
        clGameRefs.pPatternManager.mAssign(ref aPrefab);
    }

    private void mCreateSceneManager()
    {
        string aPath = "Managers/SceneManager";
        GameObject aPrefab = Instantiate(Resources.Load(aPath)) as GameObject;
        aPrefab.name = "SceneManager";
        clGameRefs.pSceneManager = new clGenericHolder<clSceneManager>();
        clGameRefs.pSceneManager.mAssign(ref aPrefab);
    }

    private void mCreateDailyManager()
    {
        string aPath = "Managers/DailyManager";
        GameObject aPrefab = Instantiate(Resources.Load(aPath)) as GameObject;
        aPrefab.name = "DailyManager";
        clGameRefs.pDailyManager = new clGenericHolder<clDailyManager>();
        clGameRefs.pDailyManager.mAssign(ref aPrefab);
    }
    
    private void mCreateMissionManager()
    {
        string aPath = "Managers/MissionManager";
        GameObject aPrefab = Instantiate(Resources.Load(aPath)) as GameObject;
        aPrefab.name = "MissionManager";
        clGameRefs.pMissionManager = new clGenericHolder<clMissionSystem>();
        clGameRefs.pMissionManager.mAssign(ref aPrefab);
    }

    //--

    private void mCreateRunner()
    {
        string aPath = "Runners/Runner_A";
        GameObject aPrefab = Instantiate(Resources.Load(aPath)) as GameObject;
        aPrefab.name = "Runner";
        // Needs the playfield (stage 5) and the player (stage 0) to exist. The runner is given the
        // player's stored character and is left inactive.
        aPrefab.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(5);
        int aRunnerID = clGameRefs.pPlayer.mGetCharacterID();
        clRunner aRunner = aPrefab.GetComponent<clRunner>();
        aRunner.mSetCharacter(aRunnerID, false);
        clGameRefs.pRunner = new clGenericHolder<clRunner>();
        clGameRefs.pRunner.mAssign(ref aPrefab);
        aPrefab.SetActive(false);
    }

    private void mCreateHunter()
    {
        GameObject aHunter = Instantiate(Resources.Load("Hunters/Hunter_A")) as GameObject;
        aHunter.name = "Hunter";
        aHunter.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(5);
        clGameRefs.pHunter = new clGenericHolder<clHunter>();
        clGameRefs.pHunter.mAssign(ref aHunter);
        // The hunter data in clGameData is set up together with the hunter object, which is left
        // inactive like the runner.
        clGameData.pHunter.mSetUp(100, 0);
        aHunter.SetActive(false);
    }

    private void mCreateGUI()
    {
        GameObject aLabel = Instantiate(Resources.Load("Hud3d/Hud3d")) as GameObject;
        aLabel.name = "Hud3D";
        clGameRefs.pGameGUI = new clGenericHolder<clHud3D>();
        clGameRefs.pGameGUI.mAssign(ref aLabel);
        clGameRefs.pGameGUI.pScript.SetUp(0, 0, 0, 100, 100);
        aLabel.SetActive(false);
    }
    #endregion

    #region Progress Control/Update Methods

    /// <summary>
    /// Performs one stage per call, so each frame advances at most one stage and the label can
    /// redraw in between. Stages 1 and 7 poll a loader that returns true when finished, and they
    /// stay on the same stage until it does.
    /// </summary>
    private void mLoad()
    {
        int aReport = 0;
        int aPercentage = 0;
        bool aDone;

        switch (pLoadStep.pOuter)
        {
        case 0:
            mCreateSolidClasses();
            mCreateSoundManager();
            ++pLoadStep.pOuter;
            break;
            
        case 1:
            aDone = clGameRefs.pSoundManager.mLoadAudio();
            ++pLoadStep.pInner;
            // Extra progress inside the audio stage, for example pInner 3 gives 3 * 10 / 3 = 10
            // points on top of the stage share.
            aReport = (pLoadStep.pInner * 10 / 3);
            if (aDone)
            {
                ++pLoadStep.pOuter;
                pLoadStep.pInner = 0;
                aReport = 0;
            }
            break;
            
        // The mission manager comes before the profile manager because the profile manager's Awake
        // reads or writes mission data through clGameRefs.pMissionManager.
        case 2:
            mCreateDailyManager();
            mCreateMissionManager();
            mCreateProfileManager();
            mCreateIAPManager();
            ++pLoadStep.pOuter;
            break;

        case 3:
            mCreateTelbeTor();
            ++pLoadStep.pOuter;
            break;

        case 4:
            ++pLoadStep.pOuter;
            break;

        case 5:
            mCreatePlayfield();
            ++pLoadStep.pOuter;
            break;
            
        case 6:
            mCreateAssetManager();
            ++pLoadStep.pOuter;
            break;
            
        case 7:
            aDone = clGameRefs.pAssetManager.pScript.mPerformCache();
            ++pLoadStep.pInner;
            // Extra progress while caching, for example pInner 16 gives 16 * 10 / 8 = 20 points.
            aReport = (pLoadStep.pInner * 10 / 8);
            if (aDone)
            {
                ++pLoadStep.pOuter;
                pLoadStep.pInner = 0;
                aReport = 0;
            }
            break;
            
        case 8:
            mCreateBackgroundManager();
            ++pLoadStep.pOuter;
            break;
            
        case 9:
            mCreatePatternManager();
            ++pLoadStep.pOuter;
            break;
            
        case 10:
            mCreateSceneManager();
            ++pLoadStep.pOuter;
            break;
            
        case 11:
            mCreateRunner();
            ++pLoadStep.pOuter;
            break;
            
        case 12:
            mCreateHunter();
            ++pLoadStep.pOuter;
            break;
            
        case 13:
            mCreateGUI();
            ++pLoadStep.pOuter;
            break;
            
        case 14:
            mCreateAdManager();
            mCreateGameManager();
            ++pLoadStep.pOuter;
            break;
            
        // pOuter is not advanced here. Switching pTitleCtrl to FadeOut makes mTitle stop calling
        // mLoad, so this stage runs once.
        case 15:
            pTitleCtrl = enTitleCtrl.FadeOut;
            break;
        }

        // Uses integer arithmetic. With pOuter 7 and pInner 16 the result is 700 / 15 = 46, plus
        // 20, giving 66%. At stage 15 it gives 100.
        aPercentage = ((pLoadStep.pOuter * 100) / cLOAD_STEP_COUNT) + aReport;
        pText.text = aPercentage.ToString() + "%";
    }

    //--

    private void mTitle()
    {
        bool aStillFading = false;

        switch (pTitleCtrl)
        {
            // Stays in FadeIn until mFade reports the fade finished. The splash and label are
            // enabled on any FadeIn frame where they are still off.
            case enTitleCtrl.FadeIn:
                aStillFading = clScreenFader.mFade(-10, Color.black, 1.0f, 0.0f, 1.0f, true);
                if (!aStillFading)
                {
                    Camera.main.backgroundColor = Color.white;
                    pTitleCtrl = enTitleCtrl.Load;
                }

                if (!pSplashTitle.enabled)
                {
                    pSplashTitle.enabled = true;
                }

                if (!pText.enabled)
                {
                    pText.enabled = true;
                }
                break;

            case enTitleCtrl.Load:
                mLoad();
                break;

            case enTitleCtrl.FadeOut:
                // When the fade-out ends, control passes to the game manager and this GameObject
                // is destroyed. Setting pPrgCtrl to Null stops Update from calling mTitle again.
                aStillFading = clScreenFader.mFade(-10, Color.black, 0.0f, 1.0f, 0.5f, false);
                if (!aStillFading)
                {
                    pText.enabled = false;
                    pSplashTitle.enabled = false;
                    clGameRefs.pGameManager.mStart();
                    pPrgCtrl = enPrgCtrl.Null;
                    Destroy(gameObject);
                }
                break;
        }
    }

    public void mGameCenterAuthenticateCallback()
    {
        // Acts only in the state Start leaves on mobile. After the fade-out, pTitleCtrl stays
        // FadeOut, so a late callback changes nothing.
        if ((pPrgCtrl == enPrgCtrl.Null) && (pTitleCtrl == enTitleCtrl.Null))
        {
            pSplashTitle.enabled = false;
            pSplashTitle.GetComponent<GUITexture>().texture = Resources.Load("TitleScreen/Title_iPhone") as Texture2D;
            pSplashTitle.transform.position = new Vector3(0.5f, 0.5f, 0.0f);
            pSplashTitle.transform.localScale = new Vector3(1.0f, 1.0f, 0.0f);
            pTitleCtrl = enTitleCtrl.FadeIn;
            pPrgCtrl = enPrgCtrl.Title;
        }
    }
    #endregion

    #region Base Methods
    private void Awake()
    {
        // Published so other scripts can reach the loader through clGameRefs.
        clGameRefs.pLoader = GetComponent<clLoader>();
    }

    //--

    private void Start()
    {
        GUITexture aSplashTitle = pSplashTitle.GetComponent<GUITexture>();
        int aWidth = (int)clGameRefs.pCamera.pScript.pScreen.pWidth;
        int aHeight = (int)clGameRefs.pCamera.pScript.pScreen.pHeight;
        aSplashTitle.texture = Resources.Load("SplashScreen/Default_iphone6") as Texture2D;
        // Sets the horizontal scale by mirroring the screen ratio around 1 relative to the
        // constant 1.778865. A ratio equal to the constant gives 1.0, and one 10% lower gives aAR
        // 0.9 and a scale of 1.1.
        float aAR = (clGameRefs.pCamera.pScript.pScreen.pAR * 1.0f) / 1.778865f;
        aAR = 1.0f + (1.0f - aAR);
        pSplashTitle.transform.position = new Vector3(0.5f, 0.5f, 0.0f);
        pSplashTitle.transform.localScale = new Vector3(aAR, 1.0f, 0.0f);
        pSplashTitle.enabled = true;
        pText.transform.position = new Vector3(0.93f, 0.07f, 1.0f);
        pText.transform.localScale = new Vector3(0.2f, 0.3f, 0.0f);
        pLoadStep.pOuter = 0;
        pLoadStep.pInner = 0;
        // On mobile, the title flow waits for mGameCenterAuthenticateCallback; elsewhere it starts
        // at once.
        if (clAuxFunctions.mIsMobile())
        {
            clGameCenterWrapper.pInstance.mInitialize();
            pTitleCtrl = enTitleCtrl.Null;
            pPrgCtrl = enPrgCtrl.Null;
        }
        else
        {
            // Screen ratio relative to 1024:768, rounded to two decimals. For example, 1920x1080
            // gives 1.3333, rounded to 1.33, which is not 1.0, so the title texture replaces the
            // splash; only a 4:3 screen keeps the splash.
            float aNewAR = clGameRefs.pCamera.pScript.pScreen.pAR / (1024.0f / 768.0f);
            aNewAR = (float)Math.Round((double)aNewAR, 2);
            if (aNewAR != 1.0f)
            {
                aSplashTitle.texture = Resources.Load("TitleScreen/Title_iPhone") as Texture2D;
            }
            pTitleCtrl = enTitleCtrl.FadeIn;
            pPrgCtrl = enPrgCtrl.Title;
        }
    }

    //--

    private void Update()
    {
        // Title is the only state that does work; Null covers both waiting and finished.
        switch (pPrgCtrl)
        {
            case enPrgCtrl.Null:
                break;

            case enPrgCtrl.Title:
                mTitle();
                break;
        }
    }
    #endregion
}
