using UnityEngine;

/// <summary>
/// Menu Manager.For each submenu in the "pSubMenus" array, there is a new
/// instance generated while the player is navigating the menu system. The 
/// previous instance is destroyed when a new one is generated.
/// </summary>
public class clMenuManager : MonoBehaviour{

    /// <summary>
    /// Each entry is a prefab name under cPREFAB_SUB_MENUS_PATH, and its position must match the
    /// SUB_IDX_* constants below, because requests index this array directly.
    /// </summary>
    public string[] pSubMenus;

    public GameObject SubMenuShadowPrefab;    
	public clPopupManager pPopupManager;
    public GameObject WidgetWalletPrefab;
    public clWgtWallet pWallet;

    public GameObject WidgetTokensPrefab;
    public clWgtTokens pTokens;

    /// <summary>
    /// The loaded path is this prefix plus the entry name, so an entry "MainMenu" loads
    /// "MenuSystem/SubMenus/MainMenu" through Resources.Load.
    /// </summary>
    public const string cPREFAB_SUB_MENUS_PATH = "MenuSystem/SubMenus/";

    /// <summary>
    /// The old submenu stays alive this long after it is replaced, which gives its spring-out time
    /// to play. The OFFLINE state also waits this long before turning the menu camera off.
    /// </summary>
    private const float TIME_TO_DELETE_OLD_SUB_MENU_DELAY = 0.5F;

    public enum STATE{
        NOT_INITIALIZED,
        INITIALIZE,
        IDLE,
        TRANSITION_OUT,
        TRANSITION_IN,
        OFFLINE,
        WAITING,
    }

    /// <summary>
    /// A value of -1 means no submenu. It is also the "no request pending" value of
    /// requestedMenuIndexBuffer, so requesting -1 does nothing.
    /// </summary>
    public const int SUB_IDX_NONE = -1;
    public const int SUB_IDX_MAIN_MENU = 0;
    public const int SUB_IDX_MISSIONS_MAIN = 1;
    public const int SUB_IDX_FACEBOOK_LOGIN = 2;
    public const int SUB_IDX_FRIENDS = 3;
    public const int SUB_IDX_RUNNERS = 4;
    public const int SUB_IDX_GAME_OVER = 5;
    public const int SUB_IDX_GAME_STORE = 6;
    public const int SUB_IDX_DAILY_REWARD = 7;
    public const int SUB_IDX_MISSION_SEQUENCER = 8;
    public const int SUB_IDX_CHALLENGES = 9;
    public const int SUB_IDX_CHALLENGE_WINNER = 10;
    public const int SUB_IDX_PAUSE_CHALLENGE = 11;
    public const int SUB_IDX_INGAME_CONSUMABLES = 12;
    public const int SUB_IDX_INGAME_REVIVE = 13;
    public const int SUB_IDX_OPTIONS = 14;
    
    public STATE pCurrentState = STATE.NOT_INITIALIZED;
    public int initializationMenuIndex = 0;

    public int activeSubMenuIndex;
    public int previousSubMenuIndex;

    public clSubMenu pSubMenu;

    /// <summary>
    /// Variables that request this menu manager to reset all menu systems and
    /// go offline(with its camera turned off and all window killed)
    /// </summary>
    private int requestedMenuIndexBuffer;

    /// <summary>
    /// When a clear and a menu request are both pending in IDLE, the clear wins. Any later
    /// RequestMenuIndex cancels a pending clear.
    /// </summary>
    private bool requestedClearMenus;
    private bool requestedDisableMenuCamera;

    private float cameraDisableRequestElapsedTime;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake(){

        clNotificationCenter.AddObserver( this,"NTF_REQUEST_COINPACKS_POPUP" );
        clNotificationCenter.AddObserver( this,"NTF_REQUEST_TOKENPACKS_POPUP" );
        clNotificationCenter.AddObserver( this,"NTF_GO_PREVIOUS" );
        clNotificationCenter.AddObserver( this,"NTF_GO_MAIN_MENU" );
        clNotificationCenter.AddObserver( this,"NTF_GO_RUNNERS" );
        clNotificationCenter.AddObserver( this,"NTF_PLAY_GAME" );                
        clNotificationCenter.AddObserver( this,"NTF_GO_MISSIONS_MAIN" );                
        clNotificationCenter.AddObserver( this,"NTF_GO_FRIENDS" );                
        clNotificationCenter.AddObserver( this,"NTF_CLEAR_ALL_MENUS" );
        clNotificationCenter.AddObserver( this,"NTF_GO_GAME_OVER" );
        clNotificationCenter.AddObserver( this,"NTF_GO_STORE" );
        clNotificationCenter.AddObserver( this,"NTF_GO_DAILY_REWARD" );        
        clNotificationCenter.AddObserver( this,"NTF_GO_OPTIONS" );
        clNotificationCenter.AddObserver( this,"NTF_GO_CHALLENGES" );
        clNotificationCenter.AddObserver( this,"NTF_GO_CHALLENGE_WINNER" );
        clNotificationCenter.AddObserver( this,"NTF_REQUEST_CHALLENGE_WAGER_POPUP" );
        clNotificationCenter.AddObserver( this,"NTF_REQUEST_PAUSE_CHALLENGE" );
        clNotificationCenter.AddObserver( this,"NTF_REQUEST_IN_GAME_CONSUMABLES" );
        clNotificationCenter.AddObserver( this,"NTF_REQUEST_IN_GAME_REVIVE" );

        // The shredder is created here rather than in Initialize because Update calls Process on
        // it every frame, even before initialization.
        objectShredder = new clObjectShredder();
    }

    //some stuffs that needs to execute while the player is not on a menu
    public struct stIdleStateTasks{
        /// <summary>
        /// This counts up only on idle frames with no pending request, and it is reset only by
        /// Initialize. After the first second, each later idle frame passes the time check.
        /// </summary>
        public float elapsedTime;
        /// <summary>
        /// This limits the daily token check to once per Initialize.
        /// </summary>
        public bool dailyTokenCheckDone;
        public void ResetSystem(){
            elapsedTime = 0;
            dailyTokenCheckDone = false;
        }
    }
    private stIdleStateTasks idleTasks;

    /// <summary>
    /// External initialization point for this class.
    /// </summary>
    public void Initialize(){
        
        if( pPopupManager == null ){
            Debug.Log( "ERROR: PopupManager not assigned!" );
        }

        for( int i=0;i<pSubMenus.Length;i++ ){
            if( pSubMenus[ i ] == null ){
                Debug.Log( "ERROR: Sub menu not assigned. Check the submenus array on the MenuManager prefab." );
            }
        }

        // Start sets the state back to NOT_INITIALIZED, so this call only takes effect if it comes
        // after Start. Until then Update does nothing except run the shredder.
        pCurrentState = STATE.INITIALIZE;
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start(){
        pCurrentState = STATE.NOT_INITIALIZED;
    }

    /// <summary>
    /// Updates the state machine for this object.
    /// </summary>
    void Update(){

        switch( pCurrentState ){

            case STATE.INITIALIZE:

                // The popup manager must be assigned before this point. The check in Initialize
                // only logs when it is missing.
                pPopupManager.Initialize();

                requestedClearMenus = false;
                activeSubMenuIndex = -1;
                previousSubMenuIndex = -1;

                requestedDisableMenuCamera = false;
                cameraDisableRequestElapsedTime = 0;

                idleTasks.ResetSystem();

                //always start the game with the main menu,this way we can hook places to be taken
                //while the player hasn't reach the menu system
                RequestMenuIndex( initializationMenuIndex );


                GameObject go = null;

                go = (GameObject) Instantiate( WidgetWalletPrefab );

                if( go != null ){
                    go.transform.parent =  this.gameObject.transform;
                    pWallet = go.GetComponent<clWgtWallet>();

                    if( pWallet == null ){
                        Debug.Log( "ERROR: Wallet widget script not found!Check the prefab!" );
                    }

                }else{
                    Debug.Log( "ERROR: Wallet widget could not be instantiated. Maybe the prefab is not assigned!" );
                }



                go = (GameObject) Instantiate( WidgetTokensPrefab );

                if( go != null ){
                    go.transform.parent =  this.gameObject.transform;
                    pTokens = go.GetComponent<clWgtTokens>();

                    if( pTokens == null ){
                        Debug.Log( "ERROR: Tokens widget script not found!Check the prefab!" );
                    }

                }else{
                    Debug.Log( "ERROR: Tokens widget could not be instantiated. Maybe the prefab is not assigned!" );
                }

                // Both widgets start hidden, so submenus decide when the wallet and tokens are
                // shown.
                pWallet.Hide();
                pTokens.Hide();

                pCurrentState = STATE.IDLE;

                break;

            case STATE.TRANSITION_IN:

                // The active index changes only here, one frame after the new submenu was created.
                // activeSubMenuIndex therefore still names the old menu for the whole transition.
                activeSubMenuIndex = requestedMenuIndexBuffer;
                requestedMenuIndexBuffer = -1;
                pCurrentState = STATE.IDLE;

                break;
            
            case STATE.TRANSITION_OUT:

			    // Check if we have to exit to the main menu entirely
			    if( requestedClearMenus ){
                    requestedClearMenus = false;
                    // This keeps the cleared menu as "previous", so NTF_GO_PREVIOUS can bring it
                    // back after play.
                    previousSubMenuIndex = activeSubMenuIndex;
                    activeSubMenuIndex = SUB_IDX_NONE;

                    objectShredder.RegisterForDestruction( pSubMenu.gameObject.name,pSubMenu.gameObject,TIME_TO_DELETE_OLD_SUB_MENU_DELAY,true );

                    pSubMenu = null;
                    pCurrentState = STATE.OFFLINE;
			    }else{
                    // Only "previous" is updated here. activeSubMenuIndex keeps the old value
                    // until TRANSITION_IN commits the new one.
                    previousSubMenuIndex = activeSubMenuIndex;

                    // This runs one frame after SpringOutComponents was started in IDLE. The
                    // delayed destroy lets the old menu finish animating while the new one springs
                    // in over it.
                    objectShredder.RegisterForDestruction( pSubMenu.gameObject.name,pSubMenu.gameObject,TIME_TO_DELETE_OLD_SUB_MENU_DELAY,true );

                    pSubMenu = null;

                    string prefabPath = cPREFAB_SUB_MENUS_PATH + pSubMenus[ requestedMenuIndexBuffer ];
                    go = Instantiate( Resources.Load( prefabPath ) ) as GameObject;

                    if( go != null ){

                        // This is applied to every freshly loaded submenu before it is used, in
                        // both load paths.
                        objectShredder.DoRescueTextures( go.transform );

                        // Observers are registered only after spring-in has started. The outgoing
                        // menu unregistered its own observers in IDLE, so the two menus never
                        // listen at the same time.
                        pSubMenu = (clSubMenu)go.GetComponent("clSubMenu");

                        if( pSubMenu == null ){
                            Debug.Log( "ERROR: unable to retrieve submenu component class: " + go );
                        }else{
                            pSubMenu.SpringInComponents();
                            pSubMenu.RegisterObservers();
                        }

                        go.transform.parent =  this.gameObject.transform;
                    }else{
                        Debug.Log( "Unable to transition in requested sub menu with index: " + requestedMenuIndexBuffer );
                        return;
                    }

                    pCurrentState = STATE.TRANSITION_IN;
                }
            break;

            case STATE.IDLE:

                //since the submenu behind a popup can be destroyed after a time
                //if any request comes when the submenu is dead,simply discard it
                if( requestedClearMenus ){

                    // With no active submenu there is nothing to spring out, so the clear request
                    // is simply dropped.
                    if( activeSubMenuIndex != SUB_IDX_NONE ){

                        //transition out
                        if( pSubMenu != null ){
                            pSubMenu.SpringOutComponents();
                            pSubMenu.UnRegisterObservers();
                        }else{
                            Debug.Log( "Request to clear menu has failed beacuse there is no submenu object instantiated!" );
                        }

                        pCurrentState = STATE.TRANSITION_OUT;

                    }else{
                        requestedClearMenus = false;
                    }

                }else if( requestedMenuIndexBuffer != -1 ){

                    // Requesting the menu that is already active only consumes the request; no
                    // reload happens.
                    if( requestedMenuIndexBuffer != activeSubMenuIndex ){

                        // This is the first menu after Initialize, or the first after OFFLINE.
                        // There is no old menu, so it skips TRANSITION_OUT and loads right away.
                        if( activeSubMenuIndex == -1 ){
                            //no menu active
                            //instantiate new menu from template
                            string prefabPath = cPREFAB_SUB_MENUS_PATH + pSubMenus[ requestedMenuIndexBuffer ];
                            go = Instantiate( Resources.Load( prefabPath ) ) as GameObject;

                            if( go != null ){
                                objectShredder.DoRescueTextures( go.transform );

                                pSubMenu = (clSubMenu)go.GetComponent("clSubMenu");
                                go.transform.parent =  this.gameObject.transform;                            
                            }else{
                                Debug.Log( "Unable to instantiate requested sub menu with index: " + requestedMenuIndexBuffer );
                                return;
                            }

                            if( pSubMenu != null ){
                                //start the springIn on the submenu                            
                                pSubMenu.SpringInComponents();
                                pSubMenu.RegisterObservers();

                            }else{
                                Debug.Log( "Unable to retrieve subMenu component from subMenu prefab: " + go.name );
                            }

                            pCurrentState = STATE.TRANSITION_IN;

                        }else{
                             //transitioning from a menu to another

                            if( pSubMenu != null ){
                                pSubMenu.SpringOutComponents();
                                pSubMenu.UnRegisterObservers();
                            }else{
                                Debug.Log( "ERROR: failed to transition out the current subMenu because it's null!" );
                            }

                            // The new prefab is loaded on the next frame in TRANSITION_OUT, using
                            // the index still held in requestedMenuIndexBuffer.
                            pCurrentState = STATE.TRANSITION_OUT;
                        }

                    }else{
                        //this menu is already active!
                        requestedMenuIndexBuffer = -1;
                    }
                }else{

                    // Idle tasks run only on frames with no pending clear or menu request.
                    CheckIdleTasks();
                }

                break;

            case STATE.OFFLINE:
                //any request will move it back to the idle state
                //put the control to parse the idle tasks as well
                if( requestedDisableMenuCamera ){
                    
                    // The camera goes off only after more than 0.5s in OFFLINE, the same delay
                    // used to destroy the last submenu. This way it is not turned off while that
                    // menu is still on screen.
                    cameraDisableRequestElapsedTime += Time.deltaTime;

                    if( cameraDisableRequestElapsedTime > TIME_TO_DELETE_OLD_SUB_MENU_DELAY ){
                        requestedDisableMenuCamera = false;
                        cameraDisableRequestElapsedTime = 0;

                        //disable the menu camera so that only the game camera is drawing
                        //stuff on screen
                        clGameRefs.pMenuCamera.pObject.GetComponent<Camera>().gameObject.SetActive( false );
                    }
                }

                break;

            case STATE.WAITING:
                break;
        }

        //make sure to update the objectShredder from outside referencers to
        //make sure that stuffs will get killed without the player seeing
        objectShredder.Process();
    }


    void CheckIdleTasks(){

        idleTasks.elapsedTime += Time.deltaTime;

        // The idle timer is never reset here, so after the first second this check stops delaying
        // anything.
        if( idleTasks.elapsedTime < 1f ){
            return;
        }

            //daily random token check
            if( clGameRefs.pProfileManager.pDataExists && !idleTasks.dailyTokenCheckDone  ){
                clGameRefs.pDailyManager.pScript.CheckDailyTokenReward();
                idleTasks.dailyTokenCheckDone = true;
                return;
            }
    }

    /// <summary>
    /// OFFLINE counts as idle, because a new request from there is accepted immediately.
    /// </summary>
    public bool IsMenuIdle(){
        return ( pCurrentState == STATE.IDLE || pCurrentState == STATE.OFFLINE );
    }

    /// <summary>
    /// Requests the index menu to open.It should only be call from external classes
    /// </summary>
    /// <param name="menuIdx">Menu index.</param>
    public void RequestMenuIndex( int menuIdx ){

        //if we're on offline state, we have to turn on the camera first
        if( pCurrentState == STATE.OFFLINE ){
            // The camera has to be on again before the new submenu is built, because OFFLINE may
            // already have turned it off. From OFFLINE the state goes straight to IDLE, so the
            // request is handled on the next frame.
            clGameRefs.pMenuCamera.pObject.GetComponent<Camera>().gameObject.SetActive( true );
            pCurrentState = STATE.IDLE;
        }

        //disable any control variable that can mess up this new request
        requestedDisableMenuCamera = false;
        requestedClearMenus = false;

        requestedMenuIndexBuffer = menuIdx;
    }

    /// <summary>
    /// Requests the clear menu request operation.
    /// </summary>
    public void RequestClearMenu(){
        // This takes effect in IDLE only while a submenu is active. Otherwise it is discarded
        // there.
        requestedClearMenus = true;
    }

    /// <summary>
    /// Requests enable the menu camera.
    /// </summary>
    public void RequestEnableMenuCamera(){
        clGameRefs.pMenuCamera.pObject.GetComponent<Camera>().gameObject.SetActive( true );
    }

    /// <summary>
    /// Requests the disable menu camera.
    /// </summary>
    public void RequestDisableMenuCamera(){
        // The elapsed time restarts, so the delay in OFFLINE always counts from the latest
        // request.
        requestedDisableMenuCamera = true;
        cameraDisableRequestElapsedTime = 0;
    }

	public clObjectShredder objectShredder;

    //notifications
    public void NTF_REQUEST_COINPACKS_POPUP(){
        pPopupManager.RequestPopupCoinPacks( clPopupManager.POPUP_ID_COIN_PACK_A,"NTF_GOT_COINS_PACK_POPUP_RESULT" );
    }
    
    public void NTF_REQUEST_TOKENPACKS_POPUP(){
        pPopupManager.RequestPopupCoinPacks( clPopupManager.POPUP_ID_COIN_PACK_C,"NTF_GOT_TOKEN_PACK_POPUP_RESULT" );
    }

    public void NTF_PLAY_GAME(){
        // The clear is only queued here. The menu springs out and goes OFFLINE on later frames
        // while the game starts now.
        RequestClearMenu();
        clGameRefs.pGameManager.mPlayGame();
    }
    public void NTF_GO_MAIN_MENU(){
        RequestMenuIndex( SUB_IDX_MAIN_MENU );
    }

    public void NTF_GO_PREVIOUS(){
        // If there is no previous menu yet, this is -1 and the request does nothing.
        RequestMenuIndex( previousSubMenuIndex );
    }

    public void NTF_GO_RUNNERS(){
        RequestMenuIndex( SUB_IDX_RUNNERS );
    }

    public void NTF_GO_MISSIONS_MAIN(){
        // The mode is set before the request so that the missions submenu sees it when it is
        // created.
        clSubMissionsMain.pMenuMode = 0;
        RequestMenuIndex( SUB_IDX_MISSIONS_MAIN );
    }

    

    public void NTF_GO_FRIENDS(){
    }


    public void NTF_GO_STORE(){
        RequestMenuIndex( SUB_IDX_GAME_STORE );
    }

    public void NTF_GO_DAILY_REWARD(){
        RequestMenuIndex( SUB_IDX_DAILY_REWARD );
    }

    public void NTF_GO_CHALLENGES(){
        RequestMenuIndex( SUB_IDX_CHALLENGES );
    }

    public void NTF_GO_OPTIONS(){
        RequestMenuIndex( SUB_IDX_OPTIONS );
    }


    public void NTF_GO_CHALLENGE_WINNER(){
        RequestMenuIndex( SUB_IDX_CHALLENGE_WINNER );
    }

    public void NTF_REQUEST_PAUSE_CHALLENGE(){
        RequestMenuIndex( SUB_IDX_PAUSE_CHALLENGE );
    }

	public void NTF_REQUEST_IN_GAME_CONSUMABLES() {
		RequestMenuIndex( SUB_IDX_INGAME_CONSUMABLES );
	}

	public void NTF_REQUEST_IN_GAME_REVIVE() {
		RequestMenuIndex( SUB_IDX_INGAME_REVIVE );
	}
}
