/*
 * Builds and runs the in-game store menu: a swipe list of product blocks grouped under category
 * splitter blocks, plus a categories panel and a products panel that slide in and out.
 * StepLoadBlocks creates the blocks in one of two ways. If a display request was set earlier
 * through the static RequestStoreProductDisplayOnEnter, Start builds them all at once. Otherwise
 * Update builds one per frame, and ValidateStepLoadState finishes the rest before any category
 * jump. Registered notifications send category buttons to a splitter snap and product buttons to
 * mBuyProduct, whose coin and real-money paths both end in mBuyProductCallback. pStoreActiveZone
 * records which panel is showing, so the back button knows whether to leave the menu.
 */
using UnityEngine;
using System;

public class clSubStore : clSubMenu {

	/// <summary>
	/// Values of pStoreActiveZone. Start sets ZONE_NONE so the first ShowCategories or ShowProducts
	/// call is not skipped by its early return.
	/// </summary>
	public const int ZONE_NONE = -1;
	public const int ZONE_CATEGORIES = 0;
	public const int ZONE_PRODUCTS = 1;

	/// <summary>
	/// These match the productID given to each splitter block in StepLoadBlocks, from coins at 0 to
	/// runners at 5, which is what GetSwipeIndexForSplitterID compares against.
	/// </summary>
	public const int SPLITTER_ID_COINS = 0;
	public const int SPLITTER_ID_TOKENS = 1;
	public const int SPLITTER_ID_EXTRAS = 2;
	public const int SPLITTER_ID_UPGRADES = 3;
	public const int SPLITTER_ID_POWERUPS = 4;
	public const int SPLITTER_ID_RUNNERS = 5;

	/// <summary>
	/// A pending request to open the store at a given item. productID holds a product ID for
	/// TYPE_STORE_PRODUT and a splitter ID for TYPE_STORE_SPLITTER.
	/// </summary>
	public struct stProductRequest
	{
		public const int TYPE_STORE_PRODUT = 0;
		public const int TYPE_STORE_SPLITTER = 1;
		public const int TYPE_CUSTOM_PACK = 2;
		
		public bool requestProductOnEnter;
		public int productType;
		public int productCategory;
		public int productID;
	}

	public clMenuPositionComponent pMainPivot;
	public clMenuPositionComponent pCategoriesPivot;
	public clMenuPositionComponent pProductsPivot;
	public clSwipeControl swipeControl;
	public GameObject productPrefab;
	public GameObject parProductPurchase;

	/// <summary>
	/// Holds one of the ZONE_ constants. ShowCategories and ShowProducts set it and return early
	/// when it already matches.
	/// </summary>
	public int pStoreActiveZone;

  /// <summary>
  /// Static, so it can be set before a store instance exists and is read in Start. Start clears the
  /// flag after acting on it, so each request is honored once.
  /// </summary>
  private static stProductRequest requestProductOnEnter;
  
  // load state flags (not a boolean since we need to load the store over two frames when not loading at applix /fixes 'immediate black screen' problem
  private const int STORE_LOAD_STATE_DONE = 333; // set it greater than store blocks index
  /// <summary>
  /// The next block index for Update to build while step loading, from 0 to 47, or
  /// STORE_LOAD_STATE_DONE once every block exists.
  /// </summary>
  public int storeLoadState;

	/// <summary>
	/// Looks up how the product is paid for and its price. Monetize 1 hands off to the IAP manager,
	/// which reports back through mBuyProductCallback. Monetize 0 charges coins here. Any other
	/// value does nothing.
	/// </summary>
	private void mBuyProduct(int aCategory, int aID)
	{
		int monetize = clGameRefs.pShop.mGetProductMonetize(aCategory, aID);
		int price = clGameRefs.pShop.mGetProductPrice(aCategory, aID);
		switch(monetize)
		{
			case 1: //Real money
                clGameRefs.pIAPManager.mPurchaseProduct(aCategory, aID, mBuyProductCallback);
                //Call the purchase function in the iap manager with the callback
				
				break;
			case 0: //Coin purchase
				// Example: with 300 coins and a price of 400, the popup is shown and nothing is
				// bought, charged or saved.
				if(clGameRefs.pPlayer.pDefinition.pCoins >= price)
				{
					// The product is marked bought and the coins are deducted before saving, so
					// the saved profile holds both changes. The wallet is refreshed before the
					// callback is called with result 1 to play the purchase effect.
					clGameRefs.pShop.mBuyProduct(aCategory, aID);
					clGameRefs.pPlayer.mDecCoins(price);
					clGameRefs.pProfileManager.mSaveData();
					clNotificationCenter.PostNotification(this, "NTF_UPDATE_PLAYER_WALLET");
					mBuyProductCallback(1, aCategory, aID);
				}
				else
				{
					clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(clPopupManager.POPUP_ID_OK_A, "not enough coins", "you do not have enough coins!", "OK", "");
				}
				break;
		}
	}
	
	/// <summary>
	/// aResult 1 means success, 2 means failure, and other values are ignored. On success it finds
	/// the bought block by ID and category, spawns the purchase particle at the block's position,
	/// refreshes the block's data, and bangs the coin or token counter.
	/// </summary>
	private void mBuyProductCallback(int aResult, int aCategory, int aProduct)
	{
		switch(aResult)
		{
			case 1:
				int index = GetSwipeBlockIndexForProductID(aProduct, aCategory);
				clSWBStoreProduct block = swipeControl.blocks[index] as clSWBStoreProduct;
				
				var obj = UnityEngine.Object.Instantiate(parProductPurchase, block.gameObject.transform.position, Quaternion.identity) as GameObject;
				// The particle is parented under the playfield's particle folder, not under the
				// block.
				obj.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(clGameElementDefs.cGAME_ELEMENT_PARTICLE).transform;
				
				block.UpdateAllProductData();
				
				//update wallet
				switch(aCategory)
				{
					case clConstants.CATEGORY_COINS:
						clNotificationCenter.PostNotification(this, "NTF_UPDATE_PLAYER_WALLET_BANG");
						break;
					case clConstants.CATEGORY_TOKENS:
						clNotificationCenter.PostNotification(this, "NTF_UPDATE_PLAYER_TOKENS_BANG");
						break;
					case clConstants.CATEGORY_EXTRAS:
						// Extras product 0 affects the prices shown on other blocks, so every
						// product block refreshes its price tag, not only the bought one.
						if(aProduct == 0)
						{
							//force all products to update their price tag
							ForceUpdateAllProductsPriceTag();
						}
						break;
				}

				clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_MENU_QUICK_BANG);
				break;
				
			case 2:
				clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(clPopupManager.POPUP_ID_OK_A, "ERROR", "Transaction failed!", "OK", "");
				break;
		}
	}

	/// <summary>
	/// Creates swipe blocks by fixed index; each case adds one splitter or product, so the order of
	/// cases is the order of blocks in the list. With atOnce it builds indices 0 to 47, with
	/// doRemaining it builds blockID to 47, and otherwise it builds only blockID. It returns true
	/// only when index 47 is reached. Example: blockID 10 with neither flag adds the extras
	/// splitter and returns false.
	/// </summary>
	private bool StepLoadBlocks(int blockID, bool atOnce, bool doRemaining)
	{
		int firstBlock;
		int lastBlock;
		
		if(atOnce)
		{
			firstBlock = 0;
			// 47 is the highest case in the switch below, so adding a block means extending both
			// the switch and these bounds.
			lastBlock = 47; //store is static so there is no way a new product can be added
		}
		else if(doRemaining)
		{
			firstBlock = blockID;
			lastBlock = 47; //store is static so there is no way a new product can be added
		}
		else
		{
			firstBlock = blockID;
			lastBlock = blockID;
		}
		
		for(int i = firstBlock; i <= lastBlock; i++)
		{
			switch(i)
			{
				case 0:					// ###########
					// Splitter blocks pass true, category 0, a SPLITTER_ID_ value as the ID, and
					// the label text.
					AddProduct(true, 0, 0, "coins", false);
					break;
				case 1:					// 4_0 1000 coins 	$0.99
					AddProduct(false, clConstants.CATEGORY_COINS, 0, "", false);
					break;
				case 2:					// 4_1 2100 coins 	$2.99
					AddProduct(false, clConstants.CATEGORY_COINS, 1, "", false);
					break;
				case 3:					// 4_2 200 coins	$0.99
					AddProduct(false, clConstants.CATEGORY_COINS, 2, "", false);
					break;
				case 4:					// 4_3 400 coins	$1.99
					AddProduct(false, clConstants.CATEGORY_COINS, 3, "", false);
					break;
				case 5:					// ###########
					AddProduct(true, 0, 1, "tokens", false);
					break;
				case 6:					// 5_0 1 tokens	$0.99
					AddProduct(false, clConstants.CATEGORY_TOKENS, 0, "", false);
					break;
				case 7:					// 5_1 5 tokens	$0.99
					AddProduct(false, clConstants.CATEGORY_TOKENS, 1, "", false);
					break;
				case 8:
					AddProduct(false, clConstants.CATEGORY_TOKENS, 2, "", false);
					break;
				case 9:
					AddProduct(false, clConstants.CATEGORY_TOKENS, 3, "", false);
					break;
				case 10:
					AddProduct(true, 0, 2, "extras", false);
					break;
				case 11:					// 1_0 remove ads
					AddProduct(false, clConstants.CATEGORY_EXTRAS, clConstants.EXTRAS_REMOVE_ADS, "", false);
					break;
				case 12:
					AddProduct(false, clConstants.CATEGORY_EXTRAS, clConstants.EXTRAS_FULL_GAME, "", false);
					break;
				case 13:
					AddProduct(false, clConstants.CATEGORY_POWERUPS, 13, "", false);
					break;
				case 14:
					AddProduct(true, 0, 3, "level up", false);
					break;
				case 15:					// 2_0 equipment 		500
					AddProduct(false, clConstants.CATEGORY_UPGRADES, clConstants.UPGRADES_HARDWARE, "", false);
					break;
				case 16:					// 2_1 savings (+10%)	250
					AddProduct(false, clConstants.CATEGORY_UPGRADES, clConstants.UPGRADES_KEEP_POINTS, "", false);
					break;
				case 17:					// 2_2 my buddies 		250
					AddProduct(false, clConstants.CATEGORY_UPGRADES, clConstants.UPGRADES_MY_BUDDIES, "", false);
					break;
				case 18:					// 2_3 character upgrade 500
					AddProduct(false, clConstants.CATEGORY_UPGRADES, clConstants.UPGRADES_CHAR_UPGRADE, "", false);
					break;
				case 19:					// 2_4 collections +10% 500
					AddProduct(false, clConstants.CATEGORY_UPGRADES, clConstants.UPGRADES_COLLECTIONS, "", false);
					break;
				case 20:
					AddProduct(true, 0, 4, "powerups", false);
					break;
				case 21:					// 0_0 timer scale		400
					AddProduct(false, clConstants.CATEGORY_POWERUPS, clConstants.POWERUPS_TIMER, "", false);
					break;
				case 22:					// 0_1 ufo made
					AddProduct(false, clConstants.CATEGORY_POWERUPS, clConstants.POWERUPS_UFO_MADE, "", false);
					break;
				case 23:					// 0_2 velocity scale	400
					AddProduct(false, clConstants.CATEGORY_POWERUPS, clConstants.POWERUPS_VELOCITY, "", false);
					break;
				case 24:					// 0_3 magnet power 	150
					AddProduct(false, clConstants.CATEGORY_POWERUPS, clConstants.POWERUPS_MAGNET, "", false);
					break;
				case 25:					// 0_4 jetpack	120
					AddProduct(false, clConstants.CATEGORY_POWERUPS, clConstants.POWERUPS_JETPACK, "", false);
					break;
				case 26:					// 0_5 shield	150
					AddProduct(false, clConstants.CATEGORY_POWERUPS, clConstants.POWERUPS_SHIELD, "", false);
					break;
				// Index 27 adds no block, so from here on the swipe block index is one less than
				// the loop index.
				case 27:					// 0_6 clear 	50
					break;
				case 28:					// 0_7 explode 	270
					AddProduct(false, clConstants.CATEGORY_POWERUPS, clConstants.POWERUPS_EXPLODE, "", false);
					break;
				case 29:					// 0_8 zamboni 	350
					AddProduct(false, clConstants.CATEGORY_POWERUPS, clConstants.POWERUPS_ZAMBONI, "", false);
					break;
				case 30:					// 0_10 cone 	230
					AddProduct(false, clConstants.CATEGORY_POWERUPS, clConstants.POWERUPS_CONE, "", false);
					break;
				case 31:					// 0_11 plow 	400
					AddProduct(false, clConstants.CATEGORY_POWERUPS, clConstants.POWERUPS_PLOW, "", false);
					break;
				case 32:					// 0_9 no avalanche 430
					AddProduct(false, clConstants.CATEGORY_POWERUPS, clConstants.POWERUPS_NO_AVALANCHE, "", false);
					break;
				case 33:					// 0_12 motorhome 200
					AddProduct(false, clConstants.CATEGORY_POWERUPS, clConstants.POWERUPS_MOTORHOME, "", false);
					break;
				case 34:
					AddProduct(true, 0, 5, "runners", false);
					break;
				case 35:
					AddProduct(false, clConstants.CATEGORY_RUNNERS, clConstants.RUNNERS_BEAN, "", false);	
					break;
				case 36:
					AddProduct(false, clConstants.CATEGORY_RUNNERS, clConstants.RUNNERS_JEROME, "", false);	
					break;
				case 37:
					AddProduct(false, clConstants.CATEGORY_RUNNERS, clConstants.RUNNERS_MAHALIA, "", false);	
					break;
				case 38:
					AddProduct(false, clConstants.CATEGORY_RUNNERS, clConstants.RUNNERS_MATT, "", false);	
					break;
				case 39:
					AddProduct(false, clConstants.CATEGORY_RUNNERS, clConstants.RUNNERS_MELODY, "", false);	
					break;
				case 40:
					AddProduct(false, clConstants.CATEGORY_RUNNERS, clConstants.RUNNERS_NINA, "", false);	
					break;
				case 41:
					AddProduct(false, clConstants.CATEGORY_RUNNERS, clConstants.RUNNERS_PETEY, "", false);	
					break;
				case 42:
					AddProduct(false, clConstants.CATEGORY_RUNNERS, clConstants.RUNNERS_PIERRETTE, "", false);	
					break;
				case 43:
					AddProduct(false, clConstants.CATEGORY_RUNNERS, clConstants.RUNNERS_QUINCY, "", false);	
					break;
				case 44:
					AddProduct(false, clConstants.CATEGORY_RUNNERS, clConstants.RUNNERS_RYOKO, "", false);	
					break;
				case 45:
					AddProduct(false, clConstants.CATEGORY_RUNNERS, clConstants.RUNNERS_YUU, "", false);	
					break;
				case 46:
					AddProduct(false, clConstants.CATEGORY_RUNNERS, clConstants.RUNNERS_ZUZU, "", false);
					break;
				case 47:
					// Only this final block passes true for isLastProduct.
					AddProduct(false, clConstants.CATEGORY_RUNNERS, clConstants.RUNNERS_SADIE, "", true);
					return true; // no more blocks left
			}
		}
		return false; // more blocks left
	}

	/// <summary>
	/// Finishes step loading in the same frame, from the current storeLoadState through 47, so the
	/// splitter search that follows sees every block. Example: if Update has built blocks 0 to 9,
	/// storeLoadState is 10 and this call builds 10 to 47.
	/// </summary>
	private void ValidateStepLoadState()
	{
		//do nothing if the storeLoadState is done
		if(storeLoadState == STORE_LOAD_STATE_DONE) return;

		StepLoadBlocks(storeLoadState, false, true);
		// load all remaining blocks
		storeLoadState = STORE_LOAD_STATE_DONE;
	}

	void Start()
	{
		// With a pending request, all blocks are built in this frame because the snap target must
		// already exist. Otherwise step loading starts at index 0 on the next Update.
		if(requestProductOnEnter.requestProductOnEnter)
		{
			//do not step load when we are required to 'snap to block index' on enter
			// load all blocks
			storeLoadState = STORE_LOAD_STATE_DONE;
			StepLoadBlocks(0, true, false);
		}
		else
		{
			storeLoadState = 0;
		}

		// Reset before the Show calls so their early return cannot skip the first placement.
		pStoreActiveZone = ZONE_NONE;

		if(requestProductOnEnter.requestProductOnEnter == false)
		{
			ShowCategories(true);
		}
		else
		{
			// Cleared before it is acted on, so the next store opening without a new request
			// starts at the categories.
			requestProductOnEnter.requestProductOnEnter = false;
			ShowProducts(true);
			// Both handled types snap the swipe list to the block found by the search.
			switch(requestProductOnEnter.productType)
			{
			case stProductRequest.TYPE_STORE_PRODUT:
				int target = GetSwipeBlockIndexForProductID(requestProductOnEnter.productID, requestProductOnEnter.productCategory);
				swipeControl.SnapToBlockIndex(target);
				break;
			case stProductRequest.TYPE_STORE_SPLITTER:
				target = GetSwipeIndexForSplitterID(requestProductOnEnter.productID);
				swipeControl.SnapToBlockIndex(target);
				break;
			case stProductRequest.TYPE_CUSTOM_PACK:
				Debug.Log("Request type not yet implemented!");
				break;
			}
		}
	}

	/// <summary>
	/// Builds one block per frame while step loading. storeLoadState is incremented after each
	/// build so the next frame builds the next index, and it is set to done once StepLoadBlocks
	/// reports the last block.
	/// </summary>
	void Update()
	{
		// block creation load
		if(storeLoadState != STORE_LOAD_STATE_DONE)
		{
			bool mMustBreak = StepLoadBlocks(storeLoadState, false, false);
			storeLoadState++;
			
			if(mMustBreak)
			{
				storeLoadState = STORE_LOAD_STATE_DONE;
			}
		}
	}

	/// <summary>
	/// Slides the whole store in and shows the wallet with its plus button and the token counter.
	/// </summary>
	public override void SpringInComponents()
	{
		pMainPivot.SpringToShowingPosition();

		clGameRefs.pMenuManager.pScript.pWallet.ShowPlusButton();
		clGameRefs.pMenuManager.pScript.pWallet.Show(-3f);
		clGameRefs.pMenuManager.pScript.pTokens.Show(-3f);
		clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_CLICK_TAP);
	}

	/// <summary>
	/// The reverse of SpringInComponents, hiding the store pivot, the wallet and the tokens.
	/// </summary>
	public override void SpringOutComponents()
	{
		pMainPivot.SpringToHiddenPosition();
		clGameRefs.pMenuManager.pScript.pWallet.Hide();
		clGameRefs.pMenuManager.pScript.pTokens.Hide();
	}

	/// <summary>
	/// Each notification name matches a public method of the same name below. UnRegisterObservers
	/// removes exactly the same set.
	/// </summary>
	public override void RegisterObservers()
	{
		base.RegisterObservers();
		clNotificationCenter.AddObserver(this, "NTF_BACK_BTN_PRESSED");
		clNotificationCenter.AddObserver(this, "NTF_CAT_COINS_PRESSED");
		clNotificationCenter.AddObserver(this, "NTF_CAT_EXTRAS_PRESSED");
		clNotificationCenter.AddObserver(this, "NTF_CAT_POWER_PRESSED");
		clNotificationCenter.AddObserver(this, "NTF_CAT_RUNNERS_PRESSED");
		clNotificationCenter.AddObserver(this, "NTF_CAT_TOKENS_PRESSED");
		clNotificationCenter.AddObserver(this, "NTF_CAT_UPGRADES_PRESSED");
		clNotificationCenter.AddObserver(this, "NTF_STORE_PRODUCT_BUTTON_PRESSED");
	}

	public override void UnRegisterObservers()
	{
		base.UnRegisterObservers();
		clNotificationCenter.RemoveObserver(this, "NTF_BACK_BTN_PRESSED");
		clNotificationCenter.RemoveObserver(this, "NTF_CAT_COINS_PRESSED");
		clNotificationCenter.RemoveObserver(this, "NTF_CAT_EXTRAS_PRESSED");
		clNotificationCenter.RemoveObserver(this, "NTF_CAT_POWER_PRESSED");
		clNotificationCenter.RemoveObserver(this, "NTF_CAT_RUNNERS_PRESSED");
		clNotificationCenter.RemoveObserver(this, "NTF_CAT_TOKENS_PRESSED");
		clNotificationCenter.RemoveObserver(this, "NTF_CAT_UPGRADES_PRESSED");
		clNotificationCenter.RemoveObserver(this, "NTF_STORE_PRODUCT_BUTTON_PRESSED");
	}
	
	//Searches for a splitter in the swipe control, returns its index
	private int GetSwipeIndexForSplitterID(int splitterID)
	{
		// Skips product blocks and any block that is not a store block, then returns the swipe
		// index of the first splitter whose productID matches. If none matches, it logs and
		// returns -1.
		foreach(clSwipeControlBlock aBlockUnCast in swipeControl.blocks)
		{
			clSWBStoreProduct block = (aBlockUnCast) as clSWBStoreProduct;
			if((block != null) && (block.isProduct == false))
			{
				if(block.productID == splitterID)
					return block.index;
			}
		}
		
		Debug.Log("Something went wrong while searching for the splitter ID in the store products swipe control.");
		return -1;
	}
	
	/// <summary>
	/// Called after extras product 0 is bought. Only product blocks are refreshed; splitters are
	/// skipped.
	/// </summary>
	private void ForceUpdateAllProductsPriceTag()
	{
		Debug.Log("Forcing all products price tag update!");
		foreach(clSwipeControlBlock aBlockUnCast in swipeControl.blocks)
		{
			var block = (aBlockUnCast) as clSWBStoreProduct;
			
			if(block != null)
			{
				if(block.isProduct)
					block.UpdateProductPriceTag();
			}
		}
	}

	/// <summary>
	/// Must be called before the store's Start runs, since Start reads the request only there.
	/// productType takes one of the TYPE_ constants in stProductRequest.
	/// </summary>
	public static void RequestStoreProductDisplayOnEnter(int productType, int productCategory, int productID)
	{
		requestProductOnEnter.requestProductOnEnter = true;
		requestProductOnEnter.productType = productType;
		requestProductOnEnter.productCategory = productCategory;
		requestProductOnEnter.productID = productID;
	}

	public void ShowCategories(bool snap = false)
	{
		if(pStoreActiveZone == ZONE_CATEGORIES)
			return;

		// With snap set, the panels move instantly and silently, which Start uses on entry.
		// Otherwise they spring with a tap sound.
		if(!snap)
		{
			pProductsPivot.SpringToHiddenPosition();
			pCategoriesPivot.SpringToShowingPosition();
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_CLICK_TAP);
		}
		else
		{
			pProductsPivot.SnapToHiddenPosition();
			pCategoriesPivot.SnapToShowingPosition();
		}

		pStoreActiveZone = ZONE_CATEGORIES;
	}

	public void ShowProducts(bool snap = false)
	{
		if(pStoreActiveZone == ZONE_PRODUCTS)
			return;

		if(!snap)
		{
			pCategoriesPivot.SpringToHiddenPosition();
			pProductsPivot.SpringToShowingPosition();
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_CLICK_TAP);
		}
		else
		{
			pCategoriesPivot.SnapToHiddenPosition();
			pProductsPivot.SnapToShowingPosition();
		}

		pStoreActiveZone = ZONE_PRODUCTS;
	}

	/// <summary>
	/// Instantiates the prefab, appends it to the swipe control, and configures it as a splitter or
	/// a product. If the prefab is unset or lacks a block component, it logs and returns null
	/// before appending. If the cast to clSWBStoreProduct fails, the block has already been
	/// appended but is left unconfigured.
	/// </summary>
	public clSwipeControlBlock AddProduct(bool isSplitter, int productCategory, int productID, string splitterDesc, bool isLastProduct)
	{
		if(productPrefab == null)
		{
			Debug.Log("ERROR: product model prefab is null! maybe its not assigned.");
			return null;
		}

		GameObject newProduct = GameObject.Instantiate(productPrefab);
		clSwipeControlBlock scNewBlock = newProduct.GetComponent<clSwipeControlBlock>();

		if(scNewBlock == null)
		{
			Debug.Log("ERROR: Unable to get swipe control block script from provided product prefab");
			return null;
		}

		swipeControl.AppendCustomBlock(newProduct);

		clSWBStoreProduct scStoreNewBlock = scNewBlock as clSWBStoreProduct;

		if(scStoreNewBlock == null)
		{
			Debug.Log("ERROR: unable to typecast swipe control block to store product block");
			return null;
		}
		//set parameters(bool isProduct, int productCategory, int productID, string splitterDesc)

		scStoreNewBlock.SetParameters(isSplitter, productCategory, productID, splitterDesc, isLastProduct);

		return scNewBlock;
	}

	public int GetSwipeBlockIndexForProductID(int productID, int productCategory)
	{
		// Does a linear search over product blocks, skipping splitters. It matches both ID and
		// category because IDs repeat across categories, for example ID 0 exists in both coins and
		// tokens. If nothing matches, it logs and returns -1.
		foreach(clSWBStoreProduct iter in swipeControl.blocks)
		{
            if(iter.isProduct == false)
            {
                continue;
            }

			if(iter.productID == productID && iter.productCategory == productCategory)
				return iter.index;

		}
		Debug.Log("ERROR: Requested product with ID:" + productID + " and Category: " + productCategory + " was not found in the swipe control!");
		return -1;
	}

	public void NTF_BACK_BTN_PRESSED()
	{
		// From the categories panel, back leaves to the main menu. From the products panel, it
		// animates back to the categories.
		if(pStoreActiveZone == ZONE_CATEGORIES)
			clGameRefs.pMenuManager.pScript.RequestMenuIndex(clMenuManager.SUB_IDX_MAIN_MENU);
		else
			ShowCategories();
	}

	public void NTF_CAT_COINS_PRESSED()
	{
		// Each category handler follows the same order: finish loading, snap the list to that
		// category's splitter, then reveal the products panel.
		ValidateStepLoadState();
		int target = GetSwipeIndexForSplitterID(SPLITTER_ID_COINS);
		swipeControl.SnapToBlockIndex(target);
		ShowProducts();
	}

	public void NTF_CAT_EXTRAS_PRESSED()
	{
		ValidateStepLoadState();
		int target = GetSwipeIndexForSplitterID(SPLITTER_ID_EXTRAS);
		swipeControl.SnapToBlockIndex(target);
		ShowProducts();
	}

	public void NTF_CAT_POWER_PRESSED()
	{
		ValidateStepLoadState();
		int target = GetSwipeIndexForSplitterID(SPLITTER_ID_POWERUPS);
		swipeControl.SnapToBlockIndex(target);
		ShowProducts();
	}

	public void NTF_CAT_RUNNERS_PRESSED()
	{
		ValidateStepLoadState();
		int target = GetSwipeIndexForSplitterID(SPLITTER_ID_RUNNERS);
		swipeControl.SnapToBlockIndex(target);
		ShowProducts();
	}

	public void NTF_CAT_UPGRADES_PRESSED()
	{
		ValidateStepLoadState();
		int target = GetSwipeIndexForSplitterID(SPLITTER_ID_UPGRADES);
		swipeControl.SnapToBlockIndex(target);
		ShowProducts();
	}

	public void NTF_CAT_TOKENS_PRESSED()
	{
		ValidateStepLoadState();
		int target = GetSwipeIndexForSplitterID(SPLITTER_ID_TOKENS);
		swipeControl.SnapToBlockIndex(target);
		ShowProducts();
	}

	public void NTF_STORE_PRODUCT_BUTTON_PRESSED(clNotification aNotification)
	{
		// The pressed button's notification data carries two strings that are parsed as integers;
		// int.Parse throws if either is not a valid number.
		int productCategory = int.Parse((string) aNotification.pData[clMenuTouchComponent.HASHTABLE_STR]);
		int productID = int.Parse((string) aNotification.pData[clMenuTouchComponent.HASHTABLE_STR2]);
        mBuyProduct(productID, productCategory);
	}
}
