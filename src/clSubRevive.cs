/*
 * Runs the in-game revive widget, showing the player's stock of the revive consumable, read from
 * the shop under the CHARACTER_REVIVE category. Pressing revive with stock left spends one, saves
 * the profile and asks the game manager to revive. With no stock, it opens a yes/no popup offering
 * a pack for coins, and the answer comes back as NTF_SUB_REVIVE_GET_REVIVE_PACK. A yes with enough
 * coins deducts the price, sets the stock to the pack quantity, saves, and refreshes the counter
 * with purchase particles. With too few coins, an OK popup is shown instead, carrying
 * NTF_REQUEST_COINPACKS_POPUP.
 */
using UnityEngine;

public class clSubRevive : clSubMenu
{
    public clMenuPositionComponent pMainPivot;
    public clMenuTouchComponent btnRevive;
    public clMenuTouchComponent btnEnd;
    public TextMesh txtReviveCount;
    public GameObject revivePurchaseParticles;

    private void Start()
    {

        // Missing references are only logged; Start goes on to fill the counter either way.
        if (btnEnd == null || btnRevive == null)
        {
            Debug.Log("ERROR: In game revive widget is missing component assigment. Check the prefab.");
        }
        // No particles on first display; they are reserved for a completed pack purchase.
        UpdateReviveStockText(false);
    }
    public override void SpringInComponents()
    {
        pMainPivot.SpringToShowingPosition(0.0f);
        AttachShadow();
        // The shadow is set to fade between fully transparent and 40% opaque white.
        pShadowInstance.fader.fadedInColor = new Color(1.0f, 1.0f, 1.0f, 0.4f);
        pShadowInstance.fader.fadedOutColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
    }

    public override void SpringOutComponents()
    {
        pMainPivot.SpringToHiddenPosition(0.0f);
        RemoveShadow();
    }

    public override void RegisterObservers()
    {
        base.RegisterObservers();
        clNotificationCenter.AddObserver(this, "NTF_WGT_REV_REVIVE");
        clNotificationCenter.AddObserver(this, "NTF_WGT_REV_END");
        clNotificationCenter.AddObserver(this, "NTF_SUB_REVIVE_GET_REVIVE_PACK");
    }

    public override void UnRegisterObservers()
    {
        base.UnRegisterObservers();
        clNotificationCenter.RemoveObserver(this, "NTF_WGT_REV_REVIVE");
        clNotificationCenter.RemoveObserver(this, "NTF_WGT_REV_END");
        clNotificationCenter.RemoveObserver(this, "NTF_SUB_REVIVE_GET_REVIVE_PACK");
    }

    public void UpdateReviveStockText(bool doParticles)
    {
        // Stock is keyed by the CHARACTER_REVIVE category and the revive product ID from the
        // consumables defs; every shop call in this class uses this same pair.
        int amount = clGameRefs.pShop.mGetProductStock((int)clCategoryCharactersDefs.SHOP_CATEGORY_IDS.CHARACTER_REVIVE,
                                                       (int)clCategoryConsumablesDefs.cSHOP_PRODUCT_REVIVE);
        txtReviveCount.text = amount.ToString();

    	if(doParticles)
    	{
    		// The particle copy is parented under the playfield's particle folder, not under this
    		// widget.
    		GameObject partifacts = Instantiate(revivePurchaseParticles) as GameObject;
        	partifacts.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(clGameElementDefs.cGAME_ELEMENT_PARTICLE);
    	}

    }

    public void NTF_WGT_REV_REVIVE()
    {
        int amount = clGameRefs.pShop.mGetProductStock((int)clCategoryCharactersDefs.SHOP_CATEGORY_IDS.CHARACTER_REVIVE,
                                                       (int)clCategoryConsumablesDefs.cSHOP_PRODUCT_REVIVE);
        // Stock is checked first, so a revive is only spent when at least one remains.
        if (amount > 0)
        {
            clGameRefs.pShop.mDecProductStock((int)clCategoryCharactersDefs.SHOP_CATEGORY_IDS.CHARACTER_REVIVE,
                                              (int)clCategoryConsumablesDefs.cSHOP_PRODUCT_REVIVE);
            // The spent revive is saved before mProcessRevive runs.
            clGameRefs.pProfileManager.mSaveData();
            clGameRefs.pGameManager.mProcessRevive();

            UpdateReviveStockText(false);
        }
        else
        {
            int quantity = clGameRefs.pShop.mGetProductQuantity((int)clCategoryCharactersDefs.SHOP_CATEGORY_IDS.CHARACTER_REVIVE,
                                                     (int)clCategoryConsumablesDefs.cSHOP_PRODUCT_REVIVE);
			int price = clGameRefs.pShop.mGetProductPrice((int)clCategoryCharactersDefs.SHOP_CATEGORY_IDS.CHARACTER_REVIVE,
														  (int)clCategoryConsumablesDefs.cSHOP_PRODUCT_REVIVE);
            
			// For example, a quantity of 3 and a price of 1500 give "get 3 revives for " followed
			// by mFormatValue's form of 1500 and " coins?".
			string text = "get " + quantity.ToString() + " revives for " + clAuxFunctions.mFormatValue(price) + " coins?";

            // The last argument names the notification the popup answers with, handled by
            // NTF_SUB_REVIVE_GET_REVIVE_PACK below.
            clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupYesNo(clPopupManager.POPUP_ID_YES_NO_A, "no revives left", text, "yes", "no", "NTF_SUB_REVIVE_GET_REVIVE_PACK");
        }
    }

    public void NTF_WGT_REV_END()
    {
        // Both buttons are locked so neither can be pressed again; this handler changes nothing
        // else.
        btnRevive.SetInputEnabled(false);
        btnEnd.SetInputEnabled(false);
    }

    public void NTF_SUB_REVIVE_GET_REVIVE_PACK(clNotification n)
    {
        // The popup reports its choice under "result": 0 means yes, 1 means no, and anything else
        // is only logged.
        int result = (int)n.pData["result"];
        switch (result)
        {
            //player wants to buy revive pack
            case 0:

                int coins = clGameRefs.pPlayer.mGetCoins();
                int productPrice = clGameRefs.pShop.mGetProductPrice((int)clCategoryCharactersDefs.SHOP_CATEGORY_IDS.CHARACTER_REVIVE,
                                                                     (int)clCategoryConsumablesDefs.cSHOP_PRODUCT_REVIVE);
                int productQuantity = clGameRefs.pShop.mGetProductQuantity((int)clCategoryCharactersDefs.SHOP_CATEGORY_IDS.CHARACTER_REVIVE,
                                                                           (int)clCategoryConsumablesDefs.cSHOP_PRODUCT_REVIVE);

				if (coins >= productPrice)
				{
					clGameRefs.pPlayer.mDecCoins(productPrice);
					// Stock is set to the pack quantity, not increased by it; this path is reached
					// from the offer that is shown only when stock is zero or less.
					clGameRefs.pShop.mSetProductStock((int)clCategoryCharactersDefs.SHOP_CATEGORY_IDS.CHARACTER_REVIVE, (int)clCategoryConsumablesDefs.cSHOP_PRODUCT_REVIVE, productQuantity);
					clGameRefs.pProfileManager.mSaveData();

					UpdateReviveStockText(true);
					clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_GOT_COIN);

				}
                else
                {
                    // The OK button of this popup carries NTF_REQUEST_COINPACKS_POPUP as its
                    // notification.
                    clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(clPopupManager.POPUP_ID_OK_A, "not enough coins", "you do not have enough coins!", "OK", "NTF_REQUEST_COINPACKS_POPUP");
                }
                break;

            //player does not want to buy revive pack
            case 1:
                break;

            default: Debug.Log("Unexpected state!"); break;
        }
    }

}
