/*
 * Runs the runner selection screen. Start fills a swipe control with one block per character store
 * ID and snaps to the player's current character. Each frame, Update compares the swipe's active
 * index with lastCharacterIndex; on a change it resets animation and particles, resolves the
 * block's store ID and purchase state, and redraws the texts, price and material for that
 * character. The same store ID also drives a per-character sound once the swipe is idle, a small
 * animation state machine, and particles for two characters. The buy/select button either starts
 * the game with the shown character or spends coins to unlock it, then sets lastCharacterIndex to
 * -1 so the next Update refreshes the screen.
 */
using UnityEngine;

public class clSubRunners : clSubMenu
{
    public clMenuPositionComponent pMainPivot;
    public TextMesh pRunnerName;
    public TextMesh pRunnerDesc;
    public TextMesh pRunnerAbilityDesc;
    public TextMesh pRunnerCost;
    public TextMesh pSelectButtonText;
    public clMenuTouchComponent pSelectButton;
    public SpriteRenderer pIconGoldCoin;
    public GameObject pShowcaseCharacter;
    public GameObject pShowcaseCharacterShadow;
    public clSwipeControl pSwipeControl;
    public GameObject pRunnerBlockPrefab;
    public GameObject pParCharUnlock;
    /// <summary>
    /// -1 matches no block index, so the first Update always runs the refresh;
    /// NTF_BUY_OR_SELECT_RUNNER sets it back to -1 to force another refresh.
    /// </summary>
    private int lastCharacterIndex = -1;
    /// <summary>
    /// Indexed by character store ID, so the entry order must follow the store IDs; it holds
    /// thirteen entries for the thirteen characters added in Start.
    /// </summary>
    private int[] CHAR_SOUND_TABLE = { 
            (int)clSoundManager.SFX_IDS.SFX_RUNNER_INSTALLATION_WORLD_EXPLORER,
            (int)clSoundManager.SFX_IDS.SFX_RUNNER_FUSION_AXE_INFORMANT,
            (int)clSoundManager.SFX_IDS.SFX_RUNNER_NANOSUIT_INFILTRATOR,
            (int)clSoundManager.SFX_IDS.SFX_RUNNER_HOVERBOARD_SCOUT,
            (int)clSoundManager.SFX_IDS.SFX_RUNNER_MATRIX_COERENT_ANOMALY,
            (int)clSoundManager.SFX_IDS.SFX_RUNNER_AZHANTI_GUARD_BLADE_HOLDER,
            (int)clSoundManager.SFX_IDS.SFX_RUNNER_ARC_REINFORCED_TITAN_SLICER,
            (int)clSoundManager.SFX_IDS.SFX_RUNNER_CYBORG_ASSASSIN_ORGANIC_STEALTH_UNIT,
            (int)clSoundManager.SFX_IDS.SFX_RUNNER_MECH_ASSASSIN_QUANTUM_STEALTH_UNIT,
            (int)clSoundManager.SFX_IDS.SFX_RUNNER_C5_AGENT_TRANSVERSE_MATERIALIZATION_PROTOTYPE,
            (int)clSoundManager.SFX_IDS.SFX_RUNNER_BUG_HUNTER_MARK_ONE_THREAT_ELIMINATOR,
            (int)clSoundManager.SFX_IDS.SFX_RUNNER_POST_DEATH_WARRIOR_ARCHETYPE_PROTOTYPE_NINJA_IMMOLATOR,
            (int)clSoundManager.SFX_IDS.SFX_RUNNER_DOOM_PATROL_AGENT_MASTER_THRESHOLD_TECHNICIAN
	    };
    /// <summary>
    /// Cached by Update for the shown character; it decides whether the button buys or selects.
    /// </summary>
    private bool currentCharacterAlreadyPurchased;
    private int currentCharacterStoreID;
    /// <summary>
    /// Cleared on each character change and set once the sound step has run, so the sound step runs
    /// once per resting character.
    /// </summary>
    private bool hasplayedCharSound;
    /// <summary>
    /// True only from Start until the first idle sound step, which it skips, so the character shown
    /// on opening stays silent.
    /// </summary>
    private bool supressDefaultCharSound;
    /// <summary>
    /// Held as a value-type field and changed in place through its members.
    /// </summary>
    private stRunner pRunner;

    /// <summary>
    /// Showcase state: the spawned particle, the single showcase Animation, the current step of the
    /// animation routine in pAnimCtrl, and a timer in seconds.
    /// </summary>
    public struct stRunner
    {
        public GameObject pParticle;
        public Animation pAnimation;
        public int pAnimCtrl;
        public float pAnimTime;
    }

    private void Start()
    {
        //for each runner this game has in store add a block to the swipe control
        AddCharacter((int)clConstDefs.CHARACTER_DEFAULT_IDS.DEFAULT_CHARACTER);
        AddCharacter((int)clConstDefs.CHARACTER_NFAC_IDS.NFAC_CHARACTER);
        AddCharacter((int)clConstDefs.CHARACTER_NANO_IDS.NANO_CHARACTER);
        AddCharacter((int)clConstDefs.CHARACTER_HOVER_IDS.HOVER_CHARACTER);
        AddCharacter((int)clConstDefs.CHARACTER_MATRIX_IDS.MATRIX_CHARACTER);
        AddCharacter((int)clConstDefs.CHARACTER_AZHANTI_IDS.AZHANTHI_CHARACTER);
        AddCharacter((int)clConstDefs.CHARACTER_ARC_IDS.ARC_CHARACTER);
        AddCharacter((int)clConstDefs.CHARACTER_ASSASSIN_IDS.ASSASIN_CHARACTER);
        AddCharacter((int)clConstDefs.CHARACTER_MECH_IDS.MECH_CHARACTER);
        AddCharacter((int)clConstDefs.CHARACTER_SEC_IDS.SEC_CHARACTER);
        AddCharacter((int)clConstDefs.CHARACTER_BUG_IDS.BUG_CHARACTER);
        AddCharacter((int)clConstDefs.CHARACTER_DEP_IDS.DEP_CHARACTER);
        AddCharacter((int)clConstDefs.CHARACTER_DOOM_IDS.DOOM_CHARACTER);
        // Each block records its store ID, so the selected store ID is mapped back to a block
        // index rather than used as one.
        int selectedCharacterStoreID = clGameRefs.pPlayer.mGetCharacterID();

        // -1 when no block holds that ID.
        int blockToSnap = GetStoreIDCharacterSwipeBloxIndex(selectedCharacterStoreID);

        pSwipeControl.SnapToBlockIndex(blockToSnap);

        // Every character shares this one Animation; only the clips played and the material change
        // between characters.
        pRunner.pAnimation = pShowcaseCharacter.GetComponent<Animation>();
        hasplayedCharSound = false;
        supressDefaultCharSound = true;
    }

    private void Update()
    {
        int currentCharacterIndex = pSwipeControl.GetActiveIndex();

        // A change of swipe index, or the -1 written after a purchase attempt, triggers the full
        // refresh below.
        if (lastCharacterIndex != currentCharacterIndex)
        {
            clGameRefs.pSoundManager.mStopSound();
            pRunner.pAnimCtrl = 0;
            pRunner.pAnimTime = 0.0f;

            // The previous character's particle is removed; mRunnerParticles creates a new one
            // only for characters that have one.
            Destroy(pRunner.pParticle);
            // Must be set before GetStoreIDFromSwipeBlockIndex, which reads the block at
            // lastCharacterIndex.
            lastCharacterIndex = currentCharacterIndex;
            currentCharacterStoreID = GetStoreIDFromSwipeBlockIndex();
            // Depends on the currentCharacterStoreID assigned on the line above.
            currentCharacterAlreadyPurchased = GetCharacterStoreIsPurchased();
            SetCanBuyCharacter(!currentCharacterAlreadyPurchased);
            UpdateShowcaseCharacterToStoreID(currentCharacterStoreID);
            hasplayedCharSound = false;
        }

        // Waits for the swipe to be idle, so characters passed during a swipe stay silent and only
        // the one it stops on is heard.
        if (!hasplayedCharSound && pSwipeControl.isIdle)
        {
            // An ID outside the table is only logged, and hasplayedCharSound is still set, so the
            // log appears once per stop.
            if (currentCharacterStoreID >= 0 && currentCharacterStoreID < CHAR_SOUND_TABLE.Length)
            {
                if (!supressDefaultCharSound)
                {
                    clGameRefs.pSoundManager.mPlaySound(CHAR_SOUND_TABLE[currentCharacterStoreID]);
                }
                else
                {
                    supressDefaultCharSound = false;
                }
            }
            else
            {
                Debug.Log("ERROR: Add an entry to the character select sound array!");
            }
            hasplayedCharSound = true;
        }

        // Both run every frame after the refresh, so they see the current store ID.
        mRunnerAnimation();
        mRunnerParticles();
    }

    /// <summary>
    /// This will produce particles depending on the current character
    /// </summary>
    private void mRunnerParticles()
    {
        // Particles are spawned only once the menu pivot has stopped moving.
        if (pMainPivot.IsIdle())
        {
            switch (currentCharacterStoreID)
            {
                case (int)clConstDefs.CHARACTER_HOVER_IDS.HOVER_CHARACTER:
                    // Creating only while the slot is empty gives at most one effect per
                    // character; Update destroys it when the character changes.
                    if (pRunner.pParticle == null)
                    {
                        string _mName = "Particles/PAR_HoverBoard";
                        Vector3 spawnPos = new Vector3(pShowcaseCharacter.gameObject.transform.position.x,
                                                       pShowcaseCharacter.gameObject.transform.position.y,
                                                       pShowcaseCharacter.gameObject.transform.position.z);

                        pRunner.pParticle = Instantiate(Resources.Load(_mName), spawnPos, Quaternion.identity) as GameObject;
                        pRunner.pParticle.transform.localScale = new Vector3(1.6f, 1.5f, 1.0f);
                        pRunner.pParticle.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(clGameElementDefs.cGAME_ELEMENT_PARTICLE);
                        // The effect sits under the playfield's particle folder but is put on the
                        // MainMenu layer together with its children.
                        clAuxFunctions.mSetLayerRecursively(ref pRunner.pParticle, "MainMenu");
                    }
                	break;

                case (int)clConstDefs.CHARACTER_MATRIX_IDS.MATRIX_CHARACTER:
                	if (pRunner.pParticle == null)
                    {
                        string _mName = "Particles/PAR_RunnerMatrix";
                        // Offset 0.25 right and 1.2 up from the character, whereas the hover-board
                        // effect spawns at the character's position itself.
                        Vector3 spawnPos = new Vector3(pShowcaseCharacter.gameObject.transform.position.x + 0.25f,
                                                       pShowcaseCharacter.gameObject.transform.position.y + 1.2f,
                                                       pShowcaseCharacter.gameObject.transform.position.z);

                        pRunner.pParticle = Instantiate(Resources.Load(_mName), spawnPos, Quaternion.identity) as GameObject;
                        pRunner.pParticle.transform.localScale = new Vector3(1.6f, 1.5f, 1.0f);
                        pRunner.pParticle.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(clGameElementDefs.cGAME_ELEMENT_PARTICLE);
                        clAuxFunctions.mSetLayerRecursively(ref pRunner.pParticle, "MainMenu");
                    }
                	break;
            }
        }
    }

    /// <summary>
    /// Check which character is being shown and controls its animation
    /// </summary>
    private void mRunnerAnimation()
    {
        // The store ID picks one of three routines; Update resets pAnimCtrl to 0 on each character
        // change, so the chosen routine starts from its first step.
        switch (currentCharacterStoreID)
        {
            case (int)clConstDefs.CHARACTER_NFAC_IDS.NFAC_CHARACTER:
                //jump thruster
                switch (pRunner.pAnimCtrl)
                {
                    //play run, wait  a bit
                    case 0:
                        pRunner.pAnimation.Play("Run");
                        // Starts at 0.2, so with the per-frame add below the jet fires after about
                        // 0.6 s of running.
                        pRunner.pAnimTime = 0.2f;
                        pRunner.pAnimCtrl = 1;
                        break;

                    //if we are more thatn "x" seconds
                    case 1:
                        // For example, starting at 0.2 and adding about 0.016 per frame, the timer
                        // passes 0.8 after roughly 38 frames.
                        if (pRunner.pAnimTime > 0.8f)
                        {
                            pRunner.pAnimation.CrossFade("JetActive", 0.2f);
                            pRunner.pAnimTime = 0.0f;
                            pRunner.pAnimCtrl = 2;
                        }
                        break;

                    //if jet active is played 
                    case 2:
                        //fast forward thrusters
                        if (pRunner.pAnimation.IsPlaying("JetActive") &&
                                             pRunner.pAnimTime > (pRunner.pAnimation["JetActive"].length / 2.0f))
                        {
                            pRunner.pAnimation.CrossFade("Run", 0.2f);
                            pRunner.pAnimCtrl = 3;
                        }
                        break;

                    //if run is called wait until run is finished to re-start animation routine
                    case 3:
                        // Once Run is playing again, the timer and step go back to the waiting
                        // step, so the jet cycle repeats for as long as this character is shown.
                        if (pRunner.pAnimation.IsPlaying("Run"))
                        {
                            pRunner.pAnimTime = 0.0f;
                            pRunner.pAnimCtrl = 1;
                        }
                        break;
                }
                // Only this routine advances the timer; the other routines never read it.
                pRunner.pAnimTime += Time.deltaTime;
                break;

            case (int)clConstDefs.CHARACTER_HOVER_IDS.HOVER_CHARACTER:
                // maintain airskate animation
                switch (pRunner.pAnimCtrl)
                {
                    case 0:
                        // Played once; the routine then stays at step 1 until the character
                        // changes.
                        pRunner.pAnimation.Play("AirSkate");
                        pRunner.pAnimCtrl = 1;
                        break;
                }
                break;

            default:
                //just cycle run animation
                switch (pRunner.pAnimCtrl)
                {
                    case 0:
                        // The same single Play of Run is used for every other character.
                        pRunner.pAnimation.Play("Run");
                        pRunner.pAnimCtrl = 1;
                        break;
                }
                break;
        }

    }

    public override void SpringInComponents()
    {
        pMainPivot.SpringToShowingPosition(0.0f);
        // The wallet is shown with its plus button on this screen and hidden again in
        // SpringOutComponents.
        clGameRefs.pMenuManager.pScript.pWallet.ShowPlusButton();
        clGameRefs.pMenuManager.pScript.pWallet.Show(0.0f);
        AttachShadow();
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_WHOOSH_OUT);
    }

    public override void SpringOutComponents()
    {
        pMainPivot.SpringToHiddenPosition(0.0f);
        clGameRefs.pMenuManager.pScript.pWallet.Hide();
        RemoveShadow();
    }

    public override void RegisterObservers()
    {
        base.RegisterObservers();
        clNotificationCenter.AddObserver(this, "NTF_BUY_OR_SELECT_RUNNER");
        clNotificationCenter.AddObserver(this, "NTF_RUNNNER_BACK_BTN");
    }

    public override void UnRegisterObservers()
    {
        base.UnRegisterObservers();
        clNotificationCenter.RemoveObserver(this, "NTF_BUY_OR_SELECT_RUNNER");
        clNotificationCenter.RemoveObserver(this, "NTF_RUNNNER_BACK_BTN");
    }

    private void mSelectCharacterAndPlayGame()
    {
        // The showcase effect is destroyed before the menu is cleared, so it is not left in the
        // particle folder during play.
        Destroy(pRunner.pParticle);
        // The ID is saved to the profile before the game starts, and the same ID is handed to the
        // runner.
        clGameRefs.pPlayer.mSetCharacterID(currentCharacterStoreID);
        clGameRefs.pProfileManager.mSaveData();
        clGameRefs.pMenuManager.pScript.RequestClearMenu();
        clGameRefs.pRunner.pScript.mSetCharacter(currentCharacterStoreID, true);
        clGameRefs.pGameManager.mPlayGame();
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_WHOOSH_OUT);
    }

    public int GetStoreIDFromSwipeBlockIndex()
    {
        // Reads lastCharacterIndex, so callers must set it first; the as cast gives null for any
        // block that is not a clSWBRunner.
        clSWBRunner runnerBlock = pSwipeControl.blocks[lastCharacterIndex] as clSWBRunner;
        return runnerBlock.characterID;
    }

    public bool GetCharacterStoreIsPurchased()
    {
        // The default character counts as owned without a shop check; any other character needs a
        // stock of exactly 1 in the CHARACTERS category.
        return ((int)clConstDefs.CHARACTER_DEFAULT_IDS.DEFAULT_CHARACTER == currentCharacterStoreID ||
                                                            clGameRefs.pShop.mGetProductStock((int)clCategoryCharactersDefs.SHOP_CATEGORY_IDS.CHARACTERS,
                                                                                              currentCharacterStoreID) == 1);
    }

    public void SetCanBuyCharacter(bool canBuy)
    {
        if (canBuy)
        {
            pSelectButtonText.text = "buy";
            // The shown price comes from the product definitions table indexed by store ID, while
            // a purchase charges the price the shop reports.
            pRunnerCost.text = clAuxFunctions.mFormatValue(clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF[currentCharacterStoreID].pPrice);
            pIconGoldCoin.enabled = true;
        }
        else
        {
            pSelectButtonText.text = "select";
            pRunnerCost.text = string.Empty;
            pIconGoldCoin.enabled = false;
        }
    }

    public void UpdateShowcaseCharacterToStoreID(int aCharID)
    {
        //update text fields
        pRunnerName.text = clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF[aCharID].pName;
        pRunnerDesc.text = clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF[aCharID].pFDescription;
        pRunnerAbilityDesc.text = clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF[aCharID].pAbility;

        //update model material
        Material mat = Resources.Load("Materials/" + clRunnerDefs.cRUNNER_DEFS[aCharID].pCharacter.pMaterialName, typeof(Material)) as Material;

        //instance mesh renderer component
        Renderer[] characterRenderers = pShowcaseCharacter.transform.GetComponentsInChildren<Renderer>();

        //update mesh render instance coponent
        if (mat != null)
        {
            // Assigning sharedMaterial puts the loaded asset itself on each renderer; a failed
            // load leaves the previous character's material while the texts still change.
            foreach (Renderer r in characterRenderers)
            {
                r.sharedMaterial = mat;
            }
        }

        //update shadows mesh render instance coponent
        characterRenderers = pShowcaseCharacterShadow.transform.GetComponentsInChildren<Renderer>();
        // The shadow model gets the same material so it matches the shown character.
        if (mat != null)
        {
            foreach (Renderer r in characterRenderers)
            {
                r.sharedMaterial = mat;
            }
        }
    }

    /// <summary>
    /// Returns the new block, or logs and returns null when the prefab is unset, lacks a
    /// clSwipeControlBlock, or is not a clSWBRunner.
    /// </summary>
    public clSwipeControlBlock AddCharacter(int charID)
    {
        //check prefab assigment
        if (pRunnerBlockPrefab == null)
        {
            Debug.Log("ERROR: Runner model prefab is null! maybe its not assigned.");
            return null;
        }

        //instance prefab 
        GameObject pRBP = Instantiate(pRunnerBlockPrefab) as GameObject;
        clSwipeControlBlock blockComponent = pRBP.GetComponent<clSwipeControlBlock>();

        if (blockComponent == null)
        {
            Debug.Log("ERROR: Unable to get swipe control block script from provided runner prefab");
            return null;
        }

        //add prefab as custom block to swipe control
        pSwipeControl.AppendCustomBlock(pRBP);

        //cast block to its type
        clSWBRunner runnerBlockComponent = blockComponent as clSWBRunner;
        if (runnerBlockComponent == null)
        {
            Debug.Log("ERROR: unable to typecast swipe control block to runner block");
            return null;
        }

        //set block parameters
        runnerBlockComponent.SetParameters(charID);
        return blockComponent;
    }

    private int GetStoreIDCharacterSwipeBloxIndex(int characterStoreIndex)
    {
        // The foreach casts every block to clSWBRunner; the first block with a matching
        // characterID wins, and -1 is returned when none matches.
        foreach (clSWBRunner bloxs in pSwipeControl.blocks)
        {
            if (bloxs.characterID == characterStoreIndex)
            {
                return bloxs.index;
            }

        }
        return -1;
    }

    public void NTF_BUY_OR_SELECT_RUNNER()
    {
        if (currentCharacterAlreadyPurchased)
        {
            mSelectCharacterAndPlayGame();
        }
        else
        {
            // The price comes from the shop, the same value that is checked and then deducted.
            int price = clGameRefs.pShop.mGetProductPrice((int)clCategoryCharactersDefs.SHOP_CATEGORY_IDS.CHARACTERS, currentCharacterStoreID);

            // Equal coins are enough: 500 coins buys a character priced 500, leaving 0.
            if (clGameRefs.pPlayer.pDefinition.pCoins >= price)
            {
                // Stock is granted, coins are taken, the wallet is told to redraw and the profile
                // is saved, all before the unlock effect.
                clGameRefs.pShop.mBuyProduct((int)clCategoryCharactersDefs.SHOP_CATEGORY_IDS.CHARACTERS, currentCharacterStoreID);

                clGameRefs.pPlayer.mDecCoins(price);
                clNotificationCenter.PostNotification(this, "NTF_UPDATE_PLAYER_WALLET");
                clGameRefs.pProfileManager.mSaveData();

                Vector3 spawnPos = new Vector3(pShowcaseCharacter.gameObject.transform.position.x,
                                                       pShowcaseCharacter.gameObject.transform.position.y + 1.5f,
                                                       pShowcaseCharacter.gameObject.transform.position.z);
                // The unlock effect spawns 1.5 above the showcase character, under the playfield
                // particle folder.
                GameObject par = Instantiate(pParCharUnlock, spawnPos, Quaternion.identity) as GameObject;
                par.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(clGameElementDefs.cGAME_ELEMENT_PARTICLE);

                clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_MENU_QUICK_BANG);
            }
            else
            {
                clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(clPopupManager.POPUP_ID_OK_A, "not enough coins", "you do not have enough coins\nto purchase this character!", "OK", string.Empty);
            }

        	// Runs whether or not the purchase succeeded; the next Update sees a changed index and
        	// re-reads the purchase state, which switches the button to select after a purchase.
        	lastCharacterIndex = -1;
        }
    }

    public void NTF_RUNNNER_BACK_BTN()
    {
        // The showcase effect is destroyed before returning to the main menu, as in
        // mSelectCharacterAndPlayGame.
        Destroy(pRunner.pParticle);
        clGameRefs.pMenuManager.pScript.RequestMenuIndex(clMenuManager.SUB_IDX_MAIN_MENU);
    }

}
