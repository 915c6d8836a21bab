/*
 * A coin pack store popup. Start shows the price and coin count for products 0 to 3 of category 4.
 * Each of the four buttons sends the manager a press tagged with this popup's ID. The handler for
 * NTF_GOT_COINS_PACK_POPUP_RESULT maps a result of 0 to 3 to a purchase of the same product
 * through the IAP manager. The purchase callback refreshes the wallet on success or opens an error
 * OK popup on failure.
 */
using UnityEngine;

public class clPopupCoinPacks: clPopup
{
	private const int COINS_CATEGORY = 4;
	private const int IAP_RESULT_SUCCESS = 1;
	private const int IAP_RESULT_FAIL = 2;
	
	public clMenuTouchComponent buttonA;
	public TextMesh buttonAText;
	public TextMesh tittleTextA;
	
	public clMenuTouchComponent buttonB;
	public TextMesh buttonBText;
	public TextMesh tittleTextB;
	
	public clMenuTouchComponent buttonC;
	public TextMesh buttonCText;
	public TextMesh tittleTextC;
	
	public clMenuTouchComponent buttonD;
	public TextMesh buttonDText;
	public TextMesh tittleTextD;
	
	public clMenuTouchComponent buttonCancel;
	
 	private void mBuyProduct(int aCategory, int aID)
    {		
		// The purchase completes later through mBuyProductCallback, which receives the result
		// code, category and product.
		clGameRefs.pIAPManager.mPurchaseProduct(aCategory, aID, mBuyProductCallback);
    }
	
	private void mBuyProductCallback(int aResult, int aCategory, int aProduct)    
	{   
    	// Codes other than 1 and 2 only reach the log line below.
    	switch (aResult)      
		{           
		case IAP_RESULT_SUCCESS:                 
			clNotificationCenter.PostNotification(this, "NTF_UPDATE_PLAYER_WALLET_BANG");                
			break;            
		case IAP_RESULT_FAIL:                
			clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(clPopupManager.POPUP_ID_OK_A, "ERROR", "Transaction failed!", "OK", string.Empty);              
			break;       	
		}        
		Debug.Log("Callback Result: " + aResult);  	
	}
	
	
	void Awake()
	{
		// Registered in Awake and removed in OnDestroy, so results are handled only while this
		// popup exists.
		clNotificationCenter.AddObserver( this, "NTF_GOT_COINS_PACK_POPUP_RESULT" );
	}
	
	// Use this for initialization
	void Start ()
	{
		if( 
			pivot == null ||  
			buttonA == null ||
			buttonAText == null ||
			tittleTextA == null ||	
			buttonB == null ||
			buttonBText == null ||
			tittleTextB == null ||
			buttonC == null ||
			buttonCText == null ||
			tittleTextC == null ||
			buttonD == null ||
			buttonDText == null ||
			tittleTextD == null ||
			buttonCancel == null )
		{
			Debug.Log( "ERROR: Null components found on popup: " + gameObject.name);
		}
		
        // The price comes from the IAP manager and the coin count from the shop, so both must know
        // products 0 to 3 in this category.
        buttonAText.text = clGameRefs.pIAPManager.mGetProductPrice(COINS_CATEGORY, 0);
		tittleTextA.text = clAuxFunctions.mFormatValue(clGameRefs.pShop.mGetProductQuantity(COINS_CATEGORY, 0)) + " coins";
		
		buttonBText.text = clGameRefs.pIAPManager.mGetProductPrice(COINS_CATEGORY, 1);
		tittleTextB.text = clAuxFunctions.mFormatValue(clGameRefs.pShop.mGetProductQuantity(COINS_CATEGORY, 1)) + " coins";

		buttonCText.text = clGameRefs.pIAPManager.mGetProductPrice(COINS_CATEGORY, 2);
		tittleTextC.text = clAuxFunctions.mFormatValue(clGameRefs.pShop.mGetProductQuantity(COINS_CATEGORY, 2)) + " coins";

		buttonDText.text = clGameRefs.pIAPManager.mGetProductPrice(COINS_CATEGORY, 3);
		tittleTextD.text = clAuxFunctions.mFormatValue(clGameRefs.pShop.mGetProductQuantity(COINS_CATEGORY, 3)) + " coins";
		 
	}
	
	void OnDestroy()
	{
			clNotificationCenter.RemoveObserver( this, "NTF_GOT_COINS_PACK_POPUP_RESULT" );
	
	}
	
	public override void SetButtonANotification( string notificationName )
	{
		buttonA.touchUpNotification = notificationName;
		// popupID must already be set, as the manager does before this call. The button posts it
		// as text, and the manager turns it back into the ID with Convert.ToInt32.
		buttonA.touchNotificationHash = popupID.ToString();
	}
	
	public override void  SetButtonBNotification( string notificationName )
	{
		buttonB.touchUpNotification = notificationName;
		buttonB.touchNotificationHash = popupID.ToString();
	}
	
	public override void  SetButtonCNotification( string notificationName )
	{
		buttonC.touchUpNotification = notificationName;	
		buttonC.touchNotificationHash = popupID.ToString();
	}
	
	public override void  SetButtonDNotification( string notificationName )
	{
		buttonD.touchUpNotification = notificationName;
		buttonD.touchNotificationHash = popupID.ToString();
	}
	
	public override void  SetButtonSelfCancelNotification( string notificationName )
	{
		buttonCancel.touchUpNotification = notificationName;
		// The manager wires this to its self-cancel notification, which reports result 333.
		buttonCancel.touchNotificationHash = popupID.ToString();
	}
	
	public void NTF_GOT_COINS_PACK_POPUP_RESULT ( clNotification n )
	{
		// The manager posts button results under the key "result", with A to D as 0 to 3, and
		// posts them before it destroys the popup. Button B therefore buys product 1, while the
		// cancel result 333 falls to default and buys nothing.
		int result = (int) n.pData[ "result" ];
		
		switch (result)
		{
		case 0:
			mBuyProduct(COINS_CATEGORY,0);
			break;
		case 1:
			mBuyProduct(COINS_CATEGORY,1);
			break;
		case 2:
			mBuyProduct(COINS_CATEGORY,2);
			break;
		case 3:
			mBuyProduct(COINS_CATEGORY,3);
			break;
		default:
			break;
		}
	}

}
