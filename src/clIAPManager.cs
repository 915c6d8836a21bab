/*
 * Runs in-app purchases through the OpenIAB plugin and credits bought products to the shop and the
 * saved profile. Start calls mInitiate, which fills the SKU strings and initialises the store.
 * Once billing is reported as supported, the inventory is queried, prices become readable and
 * owned purchases are consumed or applied. A purchase or restore request stores the caller's
 * callback in pTransaction and sets pPrgCtrl so Update shows a waiting popup. The OpenIAB event
 * handlers later record the result, invoke the callback with the result code, category and product
 * ID, and switch pPrgCtrl so Update dismisses the popup.
 */
using UnityEngine;
using System.Collections.Generic;

using OnePF;

public class clIAPManager : MonoBehaviour 
{
    /// <summary>
    /// Result codes passed as the first argument of the transaction callback.
    /// </summary>
    public const int cRESULT_OK      = 1;
    public const int cRESULT_FAILED  = 2;

    //////////////////////////////////////////////////////
    // Base
    //////////////////////////////////////////////////////
    #region Base
    private string SKU_COINS_A;
    /// <summary>
    /// Store SKUs are null until mInitiate runs in Start, so SKU lookups made before then return
    /// null.
    /// </summary>
    private string SKU_COINS_B;
    private string SKU_COINS_C;
    private string SKU_COINS_D;
    private string SKU_TOKENS_A;
    private string SKU_TOKENS_B;
    private string SKU_TOKENS_C;
    private string SKU_TOKENS_D;
    private string SKU_MEGASALE;
    private string SKU_COINS_X2;

    /// <summary>
    /// Status texts stored in pTransaction.pMsg as a transaction moves through its states.
    /// </summary>
    private readonly string cSTATUS_MSG_PURCHASING = "Product purchasing...";
    private readonly string cSTATUS_MSG_PURCHASED  = "Product purchased!";
    private readonly string cSTATUS_MSG_FAILED     = "Transaction failed!";
    private readonly string cSTATUS_MSG_RESTORE    = "Products restored!";
    #endregion

    //////////////////////////////////////////////////////
    // Definitions
    //////////////////////////////////////////////////////
    #region Definitions
    public enum enPrgCtrl : int
    {
        /// <summary>
        /// Steps of the popup state machine in Update: FadeIn opens the popup, PopUp waits, FadeOut
        /// closes it, and Null is idle.
        /// </summary>
        Null = 0,
        FadeIn,
        PopUp,
        FadeOut
    }

    /// <summary>
    /// Transaction states stored in pTransaction.pStatus.
    /// </summary>
    public enum enTransaction : int
    {
        None = 0,
        Purchasing,
        Purchased,
        Failed,
        Restoring,
        Restored
    }

    /// <summary>
    /// The product of the latest purchase request; its category and ID are handed back to the
    /// callback.
    /// </summary>
    public struct stProduct
    {
        public int  pCategory;
        public int  pID;
        public string pSKU;
    }

    /// <summary>
    /// State of the running transaction; pCallback receives the result code, the product category
    /// and the product ID.
    /// </summary>
    public struct stTransaction
    {
        public  System.Action<int, int, int> pCallback;
        public enTransaction pStatus;
        public string pMsg;
    }
    #endregion

    //////////////////////////////////////////////////////
    // Members
    //////////////////////////////////////////////////////
    #region Members
    public string pLabel = string.Empty;
    /// <summary>
    /// Shared with Update: transaction methods set FadeIn or FadeOut, and Update makes the popup
    /// change on the next frame.
    /// </summary>
    private enPrgCtrl pPrgCtrl;
    private stTransaction pTransaction;
    private stProduct pProduct;
    /// <summary>
    /// Handle returned when Update opens the wait popup, kept so FadeOut dismisses that same popup.
    /// </summary>
    private int pPopUpID;
    /// <summary>
    /// Inventory from the last successful query; it is null until then, which makes
    /// mGetProductPrice return an empty string.
    /// </summary>
    private Inventory pInventory;
    #endregion

    //////////////////////////////////////////////////////
    // Private methods
    //////////////////////////////////////////////////////
    #region Private
    private void mInitiate()
    {
        // Product SKUs
        this.SKU_COINS_A   = "com.cyvivel.jurassicpanic.coins_a";
        this.SKU_COINS_B   = "com.cyvivel.jurassicpanic.coins_b";
        this.SKU_COINS_C   = "com.cyvivel.jurassicpanic.coins_c";
        this.SKU_COINS_D   = "com.cyvivel.jurassicpanic.coins_d";

        this.SKU_TOKENS_A = "com.cyvivel.jurassicpanic.tokens_a";
        this.SKU_TOKENS_B = "com.cyvivel.jurassicpanic.tokens_b";
        this.SKU_TOKENS_C = "com.cyvivel.jurassicpanic.tokens_c";
        this.SKU_TOKENS_D = "com.cyvivel.jurassicpanic.tokens_d";

        this.SKU_MEGASALE = "com.cyvivel.jurassicpanic.megasale";
        this.SKU_COINS_X2 = "com.cyvivel.jurassicpanic.coins_x2";

        // Set some options for OpenIAB.init
        string cGoogleKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
                   
        // Verifies every purchase against the store key and lets OpenIAB pick the best matching
        // store.
        Options cOptions = new Options() { verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING };
        cOptions.storeKeys = new Dictionary<string, string>() { { OpenIAB_Android.STORE_GOOGLE, cGoogleKey } };
        cOptions.storeSearchStrategy = SearchStrategy.BEST_FIT;

        // Starts the store; the handlers subscribed in Awake receive the billing events that
        // follow, and OnBillingSupportedEvent then queries the SKUs assigned above.
        OpenIAB.init(cOptions);
    }

    /// <summary>
    /// Maps a shop category and product constant to an SKU through nested switches; any pair not
    /// listed falls out of the switches and yields an empty string.
    /// </summary>
    private string mGetProductSKU(int aCategory, int aProduct)
    {
        switch (aCategory)
        {
            case (int)clShopDefs.cSHOP_CATEGORY_COINS:
                switch (aProduct)
                {
                    case (int)clCategoryCoinsDefs.cSHOP_PRODUCT_COINS_A:
                        return this.SKU_COINS_A;
                    case (int)clCategoryCoinsDefs.cSHOP_PRODUCT_COINS_B:
                        return this.SKU_COINS_B;
                    case (int)clCategoryCoinsDefs.cSHOP_PRODUCT_COINS_C:
                        return this.SKU_COINS_C;
                    case (int)clCategoryCoinsDefs.cSHOP_PRODUCT_COINS_D:
                        return this.SKU_COINS_D;
                }
                break;
            case (int)clShopDefs.cSHOP_CATEGORY_TOKENS:
                switch (aProduct)
                {
                    case (int)clCategoryTokensDefs.cSHOP_PRODUCT_TOKENS_A:
                        return this.SKU_TOKENS_A;
                    case (int)clCategoryTokensDefs.cSHOP_PRODUCT_TOKENS_B:
                        return this.SKU_TOKENS_B;
                    case (int)clCategoryTokensDefs.cSHOP_PRODUCT_TOKENS_C:
                        return this.SKU_TOKENS_C;
                    case (int)clCategoryTokensDefs.cSHOP_PRODUCT_TOKENS_D:
                        return this.SKU_TOKENS_D;
                }
                break;
            case (int)clShopDefs.cSHOP_CATEGORY_LIFETIME:
                switch (aProduct)
                {
                    case (int)clCategoryLifeTimeDefs.cSHOP_PRODUCT_MEGA_SALE:
                        return this.SKU_MEGASALE;
                    case (int)clCategoryLifeTimeDefs.cSHOP_PRODUCT_COINS_X2:
                        return this.SKU_COINS_X2;
                }
                break;

        }
        return string.Empty;
    }

    /// <summary>
    /// Records the requested product so later event handlers can report its category and ID; the
    /// SKU is empty when the pair is unknown.
    /// </summary>
    private void mSetProduct(int aCategory, int aProduct)
    {
        this.pProduct.pID = aProduct;
        this.pProduct.pCategory = aCategory;
        this.pProduct.pSKU = this.mGetProductSKU(aCategory, aProduct);
    }

    /// <summary>
    /// Returns the price text from the cached inventory, or an empty string when no inventory is
    /// loaded yet or it holds no details for the SKU.
    /// </summary>
    public string mGetProductPrice(int aCategory, int aProduct)
    {
        string cSKU = this.mGetProductSKU(aCategory, aProduct);
        string cPrice = string.Empty;

        if (this.pInventory != null)
        {
            SkuDetails cSKUDetails = this.pInventory.GetSkuDetails(cSKU);
            if (cSKUDetails != null)
            {
                cPrice = cSKUDetails.Price;
            }
        }

        return cPrice;
    }

    /// <summary>
    /// Credits a product by SKU: each known SKU calls pShop.mBuyProduct with the matching category
    /// and product, turns on the no-ads flag and saves the profile at once; an unknown SKU only
    /// logs a warning.
    /// </summary>
    private void mApplyPurchase(string aSKU)
    {
        this.pLabel = "ApplyPurchase: " + aSKU;
        // Coins
        if (string.CompareOrdinal(aSKU, this.SKU_COINS_A) == 0)
        {
            clGameRefs.pShop.mBuyProduct((int)clShopDefs.cSHOP_CATEGORY_COINS, (int)clCategoryCoinsDefs.cSHOP_PRODUCT_COINS_A);
            clGameRefs.pProfileManager.mSetNoAds(true);
            clGameRefs.pProfileManager.mSaveData();
        }
        else if (string.CompareOrdinal(aSKU, this.SKU_COINS_B) == 0)
        {
            clGameRefs.pShop.mBuyProduct((int)clShopDefs.cSHOP_CATEGORY_COINS, (int)clCategoryCoinsDefs.cSHOP_PRODUCT_COINS_B);
            clGameRefs.pProfileManager.mSetNoAds(true);
            clGameRefs.pProfileManager.mSaveData();
        }
        else if (string.CompareOrdinal(aSKU, this.SKU_COINS_C) == 0)
        {
            clGameRefs.pShop.mBuyProduct((int)clShopDefs.cSHOP_CATEGORY_COINS, (int)clCategoryCoinsDefs.cSHOP_PRODUCT_COINS_C);
            clGameRefs.pProfileManager.mSetNoAds(true);
            clGameRefs.pProfileManager.mSaveData();
        }
        else if (string.CompareOrdinal(aSKU, this.SKU_COINS_D) == 0)
        {
            clGameRefs.pShop.mBuyProduct((int)clShopDefs.cSHOP_CATEGORY_COINS, (int)clCategoryCoinsDefs.cSHOP_PRODUCT_COINS_D);
            clGameRefs.pProfileManager.mSetNoAds(true);
            clGameRefs.pProfileManager.mSaveData();
        }
        // Premium currency
        else if (string.CompareOrdinal(aSKU, this.SKU_TOKENS_A) == 0)
        {
            clGameRefs.pShop.mBuyProduct((int)clShopDefs.cSHOP_CATEGORY_TOKENS, (int)clCategoryTokensDefs.cSHOP_PRODUCT_TOKENS_A);
            clGameRefs.pProfileManager.mSetNoAds(true);
            clGameRefs.pProfileManager.mSaveData();
        }
        else if (string.CompareOrdinal(aSKU, this.SKU_TOKENS_B) == 0)
        {
            clGameRefs.pShop.mBuyProduct((int)clShopDefs.cSHOP_CATEGORY_TOKENS, (int)clCategoryTokensDefs.cSHOP_PRODUCT_TOKENS_B);
            clGameRefs.pProfileManager.mSetNoAds(true);
            clGameRefs.pProfileManager.mSaveData();
        }
        else if (string.CompareOrdinal(aSKU, this.SKU_TOKENS_C) == 0)
        {
            clGameRefs.pShop.mBuyProduct((int)clShopDefs.cSHOP_CATEGORY_TOKENS, (int)clCategoryTokensDefs.cSHOP_PRODUCT_TOKENS_C);
            clGameRefs.pProfileManager.mSetNoAds(true);
            clGameRefs.pProfileManager.mSaveData();
        }
        else if (string.CompareOrdinal(aSKU, this.SKU_TOKENS_D) == 0)
        {
            clGameRefs.pShop.mBuyProduct((int)clShopDefs.cSHOP_CATEGORY_TOKENS, (int)clCategoryTokensDefs.cSHOP_PRODUCT_TOKENS_D);
            clGameRefs.pProfileManager.mSetNoAds(true);
            clGameRefs.pProfileManager.mSaveData();
        }
        // Power Ups
        else if (string.CompareOrdinal(aSKU, this.SKU_MEGASALE) == 0)
        {
            clGameRefs.pShop.mBuyProduct((int)clShopDefs.cSHOP_CATEGORY_LIFETIME, (int)clCategoryLifeTimeDefs.cSHOP_PRODUCT_MEGA_SALE);
            clGameRefs.pProfileManager.mSetNoAds(true);
            clGameRefs.pProfileManager.mSaveData();
        }
        else if (string.CompareOrdinal(aSKU, this.SKU_COINS_X2) == 0)
        {
            clGameRefs.pShop.mBuyProduct((int)clShopDefs.cSHOP_CATEGORY_LIFETIME, (int)clCategoryLifeTimeDefs.cSHOP_PRODUCT_COINS_X2);
            clGameRefs.pProfileManager.mSetNoAds(true);
            clGameRefs.pProfileManager.mSaveData();
        }
        // Invalid Product!
        else
        {
            Debug.LogWarning("Unknown SKU: " + aSKU);
        }
    }

    /// <summary>
    /// Begins a transaction: stores the callback, marks it Purchasing and sets FadeIn so the next
    /// Update opens the wait popup.
    /// </summary>
    private void mTransactionStart(System.Action<int, int, int> aCallback)
    {
        this.pTransaction.pCallback = aCallback;
        this.pTransaction.pStatus = enTransaction.Purchasing;
        this.pTransaction.pMsg = this.cSTATUS_MSG_PURCHASING;
        this.pPrgCtrl = enPrgCtrl.FadeIn;
    }

    private void mTransactionStatus(enTransaction aStatus, string aMsg)
    {
        this.pTransaction.pStatus = aStatus;
        this.pTransaction.pMsg = aMsg;
    }

    /// <summary>
    /// Invokes the stored callback, if any, with the result code and the category and ID from the
    /// last mSetProduct call, which are zero if no purchase was ever requested.
    /// </summary>
    private void mTransactionCallback(int aResult)
    {
        if (this.pTransaction.pCallback != null)
        {
            this.pTransaction.pCallback(aResult, this.pProduct.pCategory, this.pProduct.pID);
        }
    }

    /// <summary>
    /// Clears the callback so a later event cannot call it again, and sets FadeOut so Update closes
    /// the popup.
    /// </summary>
    private void mTransactionEnd()
    {
        this.pTransaction.pCallback = null;
        this.pTransaction.pStatus = enTransaction.None;
        this.pTransaction.pMsg = string.Empty;
        this.pPrgCtrl = enPrgCtrl.FadeOut;
    }
    #endregion

    //////////////////////////////////////////////////////
    // Methods
    //////////////////////////////////////////////////////
    #region Methods
    public void mTransactionTest(string aSKU)
    {
        // Buys a raw SKU without recording a transaction, so no popup opens and no callback runs.
        OpenIAB.purchaseProduct(aSKU);
    }

    /// <summary>
    /// Resolves the SKU first; when the category and product pair has none, nothing is started and
    /// the callback is never invoked.
    /// </summary>
    public void mPurchaseProduct(int aCategory, int aProduct, System.Action<int, int, int> aCallback)
    {
        this.mSetProduct(aCategory, aProduct);

        if(string.IsNullOrEmpty(this.pProduct.pSKU).Equals(false))
        {
            this.mTransactionStart(aCallback);
            OpenIAB.purchaseProduct(this.pProduct.pSKU);
        }
    }

    /// <summary>
    /// Restores with the wait popup and a callback; each restored SKU is credited in
    /// OnTransactionRestored, and the callback fires from OnRestoreSucceeded or OnRestoreFailed.
    /// </summary>
    public void mRestoreTransactions(System.Action<int, int, int> aCallback)
    {
        this.mTransactionStart(aCallback);
        OpenIAB.restoreTransactions();
    }

    /// <summary>
    /// Restores without starting a transaction, so no popup opens and no callback is stored, though
    /// restored SKUs are still credited.
    /// </summary>
    public void mRestoreTransactions()
    {
        OpenIAB.restoreTransactions();
    }

    /// <summary>
    /// Queries the inventory without an SKU list; the result arrives in
    /// OnQueryInventorySucceededEvent or OnQueryInventoryFailedEvent.
    /// </summary>
    public void mQueryInventory()
    {
        OpenIAB.queryInventory();
    }
    #endregion

    //////////////////////////////////////////////////////
    // Unity augmethods
    //////////////////////////////////////////////////////
    #region Augmenteds
    // Use this for initialization
	private void Awake()
    {
        // Listen to all events for illustration purposes
        OpenIABEventManager.billingSupportedEvent += OnBillingSupportedEvent;
        // Handlers are subscribed here in Awake, before Start calls mInitiate, so they are in
        // place when initialisation raises its billing events.
        OpenIABEventManager.billingNotSupportedEvent += OnBillingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent += OnQueryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent += OnQueryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent += OnPurchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent += OnConsumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent += OnConsumePurchaseFailedEvent;
        OpenIABEventManager.transactionRestoredEvent += OnTransactionRestored;
        OpenIABEventManager.restoreSucceededEvent += OnRestoreSucceeded;
        OpenIABEventManager.restoreFailedEvent += OnRestoreFailed;        
    }

    /// <summary>
    /// Runs after Awake; it clears the cached inventory and initialises the store, which also fills
    /// the SKU strings every other method reads.
    /// </summary>
    private void Start()
    {   
        // Clear Listings
        this.pInventory = null;
        // Initiate transactions
        this.mInitiate();
    }
	
	// Update is called once per frame
	private void Update()
    {
        // FadeIn opens the popup once and moves to PopUp. PopUp waits until a handler ends the
        // transaction. FadeOut dismisses the popup and returns to Null.
        switch (this.pPrgCtrl)
        {
            case enPrgCtrl.FadeIn:
                // Opens the popup through the menu manager, so pMenuManager must be assigned
                // before a transaction starts; the returned ID is kept for dismissal.
                this.pPopUpID = clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupNoButtons(9, "please wait", "Connecting to the Store...", string.Empty, false, 0f);
                this.pPrgCtrl = enPrgCtrl.PopUp;
                break;
            case enPrgCtrl.PopUp:
                break;
            case enPrgCtrl.FadeOut:
                clGameRefs.pMenuManager.pScript.pPopupManager.RequestDismissPopUp(this.pPopUpID);
                this.pPrgCtrl = enPrgCtrl.Null;
                break;

        }
    }

    /// <summary>
    /// Unsubscribes every handler added in Awake; the OpenIAB events are static, so without this
    /// they would keep calling into a destroyed component.
    /// </summary>
    private void OnDestroy()
    {
        // Remove event handlers
        OpenIABEventManager.billingSupportedEvent -= OnBillingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent -= OnBillingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent -= OnQueryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent -= OnQueryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent -= OnPurchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent -= OnConsumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent -= OnConsumePurchaseFailedEvent;
        OpenIABEventManager.transactionRestoredEvent -= OnTransactionRestored;
        OpenIABEventManager.restoreSucceededEvent -= OnRestoreSucceeded;
        OpenIABEventManager.restoreFailedEvent -= OnRestoreFailed;        
    }
    #endregion

    //////////////////////////////////////////////////////
    // Events
    //////////////////////////////////////////////////////
    #region Events
    private void OnBillingSupportedEvent()
    {
        // Once billing is available, requests the inventory for all ten SKUs, so prices and owned
        // purchases become known.
        Debug.Log("OnBillingSupportedEvent");
        OpenIAB.queryInventory(new string[] { this.SKU_COINS_A, this.SKU_COINS_B, this.SKU_COINS_C, this.SKU_COINS_D,
                                              this.SKU_TOKENS_A, this.SKU_TOKENS_B, this.SKU_TOKENS_C, this.SKU_TOKENS_D, 
                                              this.SKU_MEGASALE, this.SKU_COINS_X2});
    }

    private void OnBillingNotSupportedEvent(string error)
    {
        Debug.Log("OnBillingNotSupportedEvent: " + error);
    }

    /// <summary>
    /// Settles purchases found in the returned inventory and caches the inventory for price
    /// lookups.
    /// </summary>
    private void OnQueryInventorySucceededEvent(Inventory inventory)
    {
        Debug.Log("OnQueryInventorySucceededEvent: " + inventory);
        
        if (inventory != null)
        {
            // Consumables
            string[] cConsumables = new string[]
            {
                this.SKU_COINS_A, this.SKU_COINS_B, this.SKU_COINS_C, this.SKU_COINS_D,
                this.SKU_TOKENS_A, this.SKU_TOKENS_B, this.SKU_TOKENS_C, this.SKU_TOKENS_D
            };

            // This product can be re-purchased, it's a consumable
            for (int i = 0; i < cConsumables.Length; ++i)
            {
                // Each owned consumable is consumed here; the coins or tokens are credited later
                // in OnConsumePurchaseSucceededEvent, which also calls back and ends the
                // transaction.
                Purchase cPurchase = inventory.GetPurchase(cConsumables[i]);

                if (cPurchase != null)
                {
                    OpenIAB.consumeProduct(cPurchase);
                    Debug.Log("Consumable Purchased: " + cConsumables[i]);
                }
            }

            // Non-Consuambles
            string[] cNonConsumables = new string[]
            {
                this.SKU_MEGASALE, this.SKU_COINS_X2
            };

            for (int i = 0; i < cNonConsumables.Length; ++i)
            {
                // Lifetime products are never consumed, so each owned one is applied again through
                // mApplyPurchase on every successful query.
                Purchase cPurchase = inventory.GetPurchase(cNonConsumables[i]);

                if (cPurchase != null)
                {
                    this.mApplyPurchase(cNonConsumables[i]);
                    Debug.Log("NonConsumable Purchased: " + cNonConsumables[i]);
                }
            }
            this.pLabel = inventory.ToString();
            // From here on mGetProductPrice can return prices.
            this.pInventory = inventory;
        }
    }

    /// <summary>
    /// On failure the cached inventory stays as it was, and only the label shows the error.
    /// </summary>
    private void OnQueryInventoryFailedEvent(string error)
    {
        Debug.Log("OnQueryInventoryFailedEvent: " + error);
        this.pLabel = error;
    }


    /// <summary>
    /// Branches on SKU type: coins and tokens are consumed first and credited once the consume
    /// succeeds, while the two lifetime products are credited here and end the transaction with
    /// cRESULT_OK.
    /// </summary>
    private void OnPurchaseSucceededEvent(Purchase purchase)
    {
        // Tokens
        if (string.CompareOrdinal(purchase.Sku, this.SKU_TOKENS_A) == 0)
        {
            OpenIAB.consumeProduct(purchase);
        }
        else if (string.CompareOrdinal(purchase.Sku, this.SKU_TOKENS_B) == 0)
        {
            OpenIAB.consumeProduct(purchase);
        }
        else if (string.CompareOrdinal(purchase.Sku, this.SKU_TOKENS_C) == 0)
        {
            OpenIAB.consumeProduct(purchase);
        }
        else if (string.CompareOrdinal(purchase.Sku, this.SKU_TOKENS_D) == 0)
        {
            OpenIAB.consumeProduct(purchase);
        }
        // Coins
        else if (string.CompareOrdinal(purchase.Sku, this.SKU_COINS_A) == 0)
        {
            OpenIAB.consumeProduct(purchase);
        }
        else if (string.CompareOrdinal(purchase.Sku, this.SKU_COINS_B) == 0)
        {
            OpenIAB.consumeProduct(purchase);
        }
        else if (string.CompareOrdinal(purchase.Sku, this.SKU_COINS_C) == 0)
        {
            OpenIAB.consumeProduct(purchase);
        }
        else if (string.CompareOrdinal(purchase.Sku, this.SKU_COINS_D) == 0)
        {
            OpenIAB.consumeProduct(purchase);
        }
        // Powerups
        else if (string.CompareOrdinal(purchase.Sku, this.SKU_MEGASALE) == 0)
        {
            this.mTransactionStatus(enTransaction.Purchased, this.cSTATUS_MSG_PURCHASED);
            this.mApplyPurchase(this.SKU_MEGASALE);
            this.mTransactionCallback(cRESULT_OK);
            this.mTransactionEnd();
        }
        else if (string.CompareOrdinal(purchase.Sku, this.SKU_COINS_X2) == 0)
        {
            this.mTransactionStatus(enTransaction.Purchased, this.cSTATUS_MSG_PURCHASED);
            this.mApplyPurchase(this.SKU_COINS_X2);
            this.mTransactionCallback(cRESULT_OK);
            this.mTransactionEnd();
        }
        // Invalid Product!
        else
        {
            // An unknown SKU leaves the transaction open, so the popup stays until another event
            // ends it.
            Debug.LogWarning("Unknown SKU: " + purchase.Sku);
            Debug.Log("OnPurchaseSucceededEvent: " + purchase);
            this.pLabel = "PURCHASED:" + purchase.ToString();
        }
    }

    /// <summary>
    /// Reports cRESULT_FAILED to the callback and ends the transaction, which closes the popup.
    /// </summary>
    private void OnPurchaseFailedEvent(int errorCode, string errorMessage)
    {
        this.mTransactionStatus(enTransaction.Failed, this.cSTATUS_MSG_FAILED);
        this.mTransactionCallback(cRESULT_FAILED);
        this.mTransactionEnd();

        Debug.Log("OnPurchaseFailedEvent: " + errorMessage);
        this.pLabel = "Purchase Failed: " + errorMessage;
    }

    /// <summary>
    /// Crediting and saving happen before the callback runs, so the caller is notified after the
    /// profile is updated.
    /// </summary>
    private void OnConsumePurchaseSucceededEvent(Purchase purchase)
    {
        this.mApplyPurchase(purchase.Sku);
        this.mTransactionStatus(enTransaction.Purchased, this.cSTATUS_MSG_PURCHASED);
        this.mTransactionCallback(cRESULT_OK);
        this.mTransactionEnd();

        Debug.Log("OnConsumePurchaseSucceededEvent: " + purchase);

        this.pLabel = "Consumed: " + purchase.ToString();
    }

    /// <summary>
    /// A failed consume reports cRESULT_FAILED; nothing was credited, since crediting happens only
    /// after a successful consume.
    /// </summary>
    private void OnConsumePurchaseFailedEvent(string error)
    {
        this.mTransactionStatus(enTransaction.Failed, this.cSTATUS_MSG_FAILED);
        this.mTransactionCallback(cRESULT_FAILED);
        this.mTransactionEnd();

        Debug.Log("OnConsumePurchaseFailedEvent: " + error);
        this.pLabel = "Consume Failed: " + error;
    }
    #endregion

    //////////////////////////////////////////////////////
    // Event Restore
    //////////////////////////////////////////////////////
    #region Restore
    private void OnTransactionRestored(string sku)
    {
        // Called once per restored SKU; it credits the SKU but leaves the transaction and callback
        // untouched.
        this.mApplyPurchase(sku);
        Debug.Log("Transaction restored: " + sku);
    }

    /// <summary>
    /// Ends a restore with cRESULT_OK; the category and ID passed are those of the last purchase
    /// request, not of a restored product.
    /// </summary>
    private void OnRestoreSucceeded()
    {
        this.mTransactionStatus(enTransaction.Restored, this.cSTATUS_MSG_RESTORE);
        this.mTransactionCallback(cRESULT_OK);
        this.mTransactionEnd();

        Debug.Log("Transactions restored successfully");
    }

    /// <summary>
    /// Ends a restore with cRESULT_FAILED and closes the popup.
    /// </summary>
    private void OnRestoreFailed(string error)
    {
        this.mTransactionStatus(enTransaction.Failed, this.cSTATUS_MSG_FAILED);
        this.mTransactionCallback(cRESULT_FAILED);
        this.mTransactionEnd();

        Debug.Log("Transaction restore failed: " + error);
    }
    #endregion
}
