/*
 * Drives the options submenu. Button notifications arrive through handlers named after them and
 * route to private actions that restore purchases, reset the tutorial, and change the sound and
 * music settings. After a change, the sound and music labels and button colors are redrawn from
 * what the sound manager reports, not from the button press itself. pCheatMode counts consecutive
 * tutorial resets, and every other action sets it back to zero. The tenth reset in a row opens the
 * ad manager's test suite. Observers are added and removed through the clSubMenu overrides, with
 * the same five names in both lists.
 */
using UnityEngine;

public class clSubOptions : clSubMenu
{
    /// <summary>
    /// Number of reset-tutorial presses in a row; restoring purchases or changing sound or music
    /// clears it to 0.
    /// </summary>
    private int pCheatMode;
    public clMenuPositionComponent pMainPivot;
    public SpriteRenderer btnMusic;
    public SpriteRenderer btnSfx;
    public TextMesh txtMusic;
    public TextMesh txtSfx;
    public Color soundColorOnState;
    public Color soundColorOffState;
    public Color soundTextColorOnState;
    public Color soundTextColorOffState;

    private void mRestorePurchases()  
    {
        // Breaks a run of tutorial resets, so the test suite needs ten resets with no other option
        // action in between.
        pCheatMode = 0;
        clGameRefs.pIAPManager.mRestoreTransactions(mRestorePurchasesCallback);
    }

    /// <summary>
    /// A result of 1 shows a success popup and 2 shows a failure popup; any other result shows
    /// nothing. The category and product arguments are not used here.
    /// </summary>
    private void mRestorePurchasesCallback(int aResult, int aCategory, int aProduct)
    {
        switch (aResult)
        {
            case 1:
                clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(clPopupManager.POPUP_ID_OK_A, "ALERT", "Transactions have been restored!", "OK", string.Empty); break;
            case 2:
                 clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(clPopupManager.POPUP_ID_OK_A, "ERROR", "Transaction failed!", "OK", string.Empty); break;
        }
    }

    private void mResetTutorial()
    {
        // For example, nine earlier resets leave it at 9; this press makes 10, which opens the
        // test suite and starts the count again at 0. The tutorial is still reset and saved on
        // that press.
        pCheatMode++;
        if (pCheatMode >= 10)
        {
            pCheatMode = 0;
            clGameRefs.pAdManager.mShowTestSuite();
        }

        clGameRefs.pProfileManager.mSetTutorial(true);
        clGameRefs.pProfileManager.mSaveData();

        clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(clPopupManager.POPUP_ID_OK_A, "ALERT", "Tutorial has been reset", "OK", string.Empty);
    }

    private void mChangeSoundSetting()
    {
        pCheatMode = 0;
        // The label is refreshed after this call, and the play-or-stop choice uses the state read
        // back afterwards, so the UI follows the manager rather than an assumed toggle.
        clGameRefs.pSoundManager.mSetSoundCapabilities(true);
        SetSfxState();

        if (clGameRefs.pSoundManager.mGetSoundCapabilities())
        {
            // When sound is on, a click plays at once; otherwise any playing sound is stopped.
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_CLICK_TAP);
        }
        else
        {
            clGameRefs.pSoundManager.mStopSound();
        }
    }

    private void mChangeMusicSetting()
    {
        pCheatMode = 0;
        clGameRefs.pSoundManager.mSetMusicCapabilities(true);
        SetMusicState();

        // Music being on restarts the menu track; music being off stops whatever is playing.
        if (clGameRefs.pSoundManager.mGetMusicCapabilities())
        {
            clGameRefs.pSoundManager.mPlayMusic(clGameDefs.cMUSIC_MENU, true, 0);
        }
        else
        {
            clGameRefs.pSoundManager.mStopMusic();
        }
    }

    private void Start()
    {
        // Labels start out matching the sound manager's current state before any button is
        // pressed.
        SetSfxState();
        SetMusicState();
    }

    private void Update()
    {

    }

    public override void SpringInComponents()
    {
        pMainPivot.SpringToShowingPosition(0.0f);
        AttachShadow();
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_WHOOSH_OUT);
    }

    public override void SpringOutComponents()
    {
        pMainPivot.SpringToHiddenPosition(0.0f);
        RemoveShadow();
    }

    public override void RegisterObservers()
    {
        base.RegisterObservers();

        // Each name equals a public handler method below; keep this list and the one in
        // UnRegisterObservers identical.
        clNotificationCenter.AddObserver(this, "NTF_RESTORE_PURCHASES_BTN");
        clNotificationCenter.AddObserver(this, "NTF_RESET_TUTORIAL_BTN");
        clNotificationCenter.AddObserver(this, "NTF_SOUND_BTN");
        clNotificationCenter.AddObserver(this, "NTF_MUSIC_BTN");
        clNotificationCenter.AddObserver(this, "NTF_BACK_BTN_PRESSED");
    }

    public override void UnRegisterObservers()
    {
        base.UnRegisterObservers();

        clNotificationCenter.RemoveObserver(this, "NTF_RESTORE_PURCHASES_BTN");
        clNotificationCenter.RemoveObserver(this, "NTF_RESET_TUTORIAL_BTN");
        clNotificationCenter.RemoveObserver(this, "NTF_SOUND_BTN");
        clNotificationCenter.RemoveObserver(this, "NTF_MUSIC_BTN");
        clNotificationCenter.RemoveObserver(this, "NTF_BACK_BTN_PRESSED");
    }

    public void SetSfxState()
    {
        // The sound row and the music row use the same four inspector colors for their on and off
        // looks.
        bool sfxState = clGameRefs.pSoundManager.mGetSoundCapabilities();
        if (sfxState)
        {
            txtSfx.text = "sfx on";
            txtSfx.color = soundTextColorOnState;
            btnSfx.color = soundColorOnState;
        }
        else
        {
            txtSfx.text = "sfx off";
            txtSfx.color = soundTextColorOffState;
            btnSfx.color = soundColorOffState;
        }
    }

    public void SetMusicState()
    {
        bool musicState = clGameRefs.pSoundManager.mGetMusicCapabilities();
        if (musicState)
        {
            txtMusic.text = "music on";
            txtMusic.color = soundTextColorOnState;
            btnMusic.color = soundColorOnState;
        }
        else
        {
            txtMusic.text = "music off";
            txtMusic.color = soundTextColorOffState;
            btnMusic.color = soundColorOffState;
        }
    }

    public void NTF_BACK_BTN_PRESSED()
    {                    
        clGameRefs.pMenuManager.pScript.RequestMenuIndex(clMenuManager.SUB_IDX_MAIN_MENU);
    }

    public void NTF_RESTORE_PURCHASES_BTN()
    {
        mRestorePurchases();
    }

    public void NTF_RESET_TUTORIAL_BTN()
    {
        mResetTutorial();
    }

    public void NTF_SOUND_BTN()
    {
        mChangeSoundSetting();
    }

    public void NTF_MUSIC_BTN()
    {
        mChangeMusicSetting();
    }
}
