/*
 * Shows four token packs, each with a quantity label and a store price, and turns a chosen pack
 * index into an in-app purchase. Awake subscribes to the pack-result notification and OnDestroy
 * unsubscribes, so the handler only runs while the popup exists. The handler maps results 0 to 3
 * onto product IDs in category 5. mBuyProduct hands that product to the IAP manager, and the
 * callback either broadcasts a token update or opens an error popup. The Set…Notification
 * overrides tag each button with this popup's ID.
 */
using UnityEngine;

public class clPopupTokenPacks : clPopup
{
    /// <summary>
    /// Shop category shared by all four packs; each pack's product ID is its index, 0 to 3.
    /// </summary>
    private const int cCategoryTokensPack = 5;
    /// <summary>
    /// Result codes the purchase callback compares against; any other code is only logged.
    /// </summary>
    private const int cPurchaseStatusSucceeded = 1;
    private const int cPurchaseStatusFailed = 2;

	public clMenuTouchComponent buttonA;
    public TextMesh buttonAText;
	public clMenuTouchComponent buttonB;
    public TextMesh buttonBText;
	public clMenuTouchComponent buttonC;
    public TextMesh buttonCText;
	public clMenuTouchComponent buttonD;
    public TextMesh buttonDText;
	public clMenuTouchComponent buttonCancel;

    /// <summary>
    /// Start writes indexes 0 to 3, so this array needs at least four entries, and it is not part
    /// of the null check in Start.
    /// </summary>
    public TextMesh[] tokenPackValues;

	private void mBuyProduct(int aCategory, int aID)
    {
        clGameRefs.pIAPManager.mPurchaseProduct(aCategory, aID, mBuyProductCallback);
    } 
    
    /// <summary>
    /// The IAP manager invokes this with the purchase result. On success it posts
    /// NTF_UPDATE_PLAYER_TOKENS_BANG instead of changing the token count itself.
    /// </summary>
    private void mBuyProductCallback(int aResult, int aCategory, int aProduct)
    {
        switch (aResult)
        {
            case cPurchaseStatusSucceeded:
                clNotificationCenter.PostNotification(this, "NTF_UPDATE_PLAYER_TOKENS_BANG");
                break;
            case cPurchaseStatusFailed:
                clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(clPopupManager.POPUP_ID_OK_A, "ERROR", "Transaction failed!", "OK", string.Empty);
                break;
            default:
                break;
        }

        Debug.Log("Callback Result: " + aResult);
    }

    void Awake()
    {
        clNotificationCenter.AddObserver(this, "NTF_GOT_TOKEN_PACK_POPUP_RESULT");
    }

	// Use this for initialization
	void Start () {
	    // Missing references are only logged and Start carries on, so a null used below still
	    // fails at its first access.
	    if (pivot == null || buttonA == null || buttonAText == null || buttonB == null || buttonBText == null
	        || buttonC == null || buttonCText == null || buttonD == null || buttonDText == null || buttonCancel == null)
	    {
	        Debug.Log("ERROR: Null components found on popup: " + gameObject.name);
        }

        // Row i pairs definition A to D with IAP product i. For example, row 2 shows the C
        // quantity and the price of product 2 in category 5, the same index the handler buys for
        // result 2.
        tokenPackValues[0].text = "pack of " + clCategoryTokensDefs.cSHOP_PRODUCT_TOKENS_A_DEF.pQuantity + " tokens";
        buttonAText.text = clGameRefs.pIAPManager.mGetProductPrice(cCategoryTokensPack, 0);

        tokenPackValues[1].text = "pack of " + clCategoryTokensDefs.cSHOP_PRODUCT_TOKENS_B_DEF.pQuantity + " tokens";
        buttonBText.text = clGameRefs.pIAPManager.mGetProductPrice(cCategoryTokensPack, 1);

        tokenPackValues[2].text = "pack of " + clCategoryTokensDefs.cSHOP_PRODUCT_TOKENS_C_DEF.pQuantity + " tokens";
        buttonCText.text = clGameRefs.pIAPManager.mGetProductPrice(cCategoryTokensPack, 2);

        tokenPackValues[3].text = "pack of " + clCategoryTokensDefs.cSHOP_PRODUCT_TOKENS_D_DEF.pQuantity + " tokens";
        buttonDText.text = clGameRefs.pIAPManager.mGetProductPrice(cCategoryTokensPack, 3);
    }

    void OnDestroy()
    {
        clNotificationCenter.RemoveObserver(this, "NTF_GOT_TOKEN_PACK_POPUP_RESULT");
    }

	public override void SetButtonANotification(string notificationName)
	{
		buttonA.touchUpNotification = notificationName;
		// The hash is set to this popup's ID as a string, so every button's notification carries
		// which popup it belongs to.
		buttonA.touchNotificationHash = popupID.ToString();
	}

	public override void SetButtonBNotification(string notificationName)
	{
		buttonB.touchUpNotification = notificationName;
		buttonB.touchNotificationHash = popupID.ToString();
	}

	public override void SetButtonCNotification(string notificationName)
	{
		buttonC.touchUpNotification = notificationName;
		buttonC.touchNotificationHash = popupID.ToString();
	}

    public override void SetButtonDNotification(string notificationName)
    {
        buttonD.touchUpNotification = notificationName;
        buttonD.touchNotificationHash = popupID.ToString();
    }

	public override void SetButtonSelfCancelNotification(string notificationName)
	{
		buttonCancel.touchUpNotification = notificationName;
		buttonCancel.touchNotificationHash = popupID.ToString();
	}

    public void NTF_GOT_TOKEN_PACK_POPUP_RESULT(clNotification n)
    {
        // The payload value under key result selects the pack: 0 to 3 buys that product, and any
        // other value does nothing.
        int result = (int)n.pData["result"];

        switch (result)
        {
            case 0:
                mBuyProduct(cCategoryTokensPack, 0);
                break;
            case 1:
                mBuyProduct(cCategoryTokensPack, 1);
                break;
            case 2:
                mBuyProduct(cCategoryTokensPack, 2);
                break;
            case 3:
                mBuyProduct(cCategoryTokensPack, 3);
                break;
            default:
                break;
        }
    }
}
