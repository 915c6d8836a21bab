/*
 * Holds one static reference to each shared game object, so any script can reach it without
 * searching the scene. Core managers are stored as plain references. Scene objects sit in
 * clGenericHolder wrappers that also cache their transform, renderer, animation and script. Every
 * field stays null until other code assigns it.
 */
using UnityEngine;

public class clGameRefs
{
    /**
     * Game Menu objects
     **/
    public static clShop           pShop;

    /**
     * Game Core objects
     **/
    public static clPlayer         pPlayer;
    public static clLoader         pLoader;
    public static clSoundManager   pSoundManager;
    public static clProfileManager pProfileManager;
    public static clGameManager    pGameManager;
    /// <summary>
    /// The purchase manager reads pShop, pProfileManager and pMenuManager from here, so those must
    /// be set before any purchase event or transaction arrives.
    /// </summary>
    public static clIAPManager     pIAPManager;
    public static clAdManager      pAdManager;

    /**
     * Game Managers
     **/
    public static clGenericHolder<clCamera> pCamera;
    public static clGenericHolder<clPlayfield> pPlayfield;
    public static clGenericHolder<clAssetManager> pAssetManager;
    public static clGenericHolder<clBckgrdManager> pBckgrdManager;
    public static clGenericHolder<clPatternManager> pPatternManager;
    public static clGenericHolder<clSceneManager> pSceneManager;
    public static clGenericHolder<clHud3D> pGameGUI;
    public static clGenericHolder<clDailyManager> pDailyManager;
    public static clGenericHolder<clMissionSystem> pMissionManager;

    /**
     * Game objects
     **/
    public static clGenericHolder<clRunner> pRunner;
    public static clGenericHolder<clHunter> pHunter;

    /**
     * Game tutorial
     **/
    public static clGenericHolder<clTutorial3D> pTutorial;

    /**
     * Menu objects
     **/
    public static clGenericHolder<clMenuCamera> pMenuCamera;
    public static clGenericHolder<clMenuManager> pMenuManager;
}
