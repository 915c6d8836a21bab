using UnityEngine;

/// <summary>
/// Coin packs (category clShopDefs.cSHOP_CATEGORY_COINS), sold for money: IDs 0 to 3 are
/// clIAPManager's SKU_COINS_A to D and the buttons A to D of clPopupCoinPacks.
/// </summary>
public class clCategoryCoinsDefs
{
	#region Product IDs
	public const int cSHOP_PRODUCT_COINS_A	= 0;
	public const int cSHOP_PRODUCT_COINS_B	= 1;
	public const int cSHOP_PRODUCT_COINS_C	= 2;
	public const int cSHOP_PRODUCT_COINS_D	= 3;
	#endregion

	#region Definitions
	private const int cCAT = clShopDefs.cSHOP_CATEGORY_COINS;
	private const int cMONEY = clShopDefs.cSHOP_PRODUCT_MONETIZE_MONEY;

	//	category; id; name; full description; short description; tip; ability; image; quantity; levels; monetize; price
	public static clShopDefs.stProduct[] cSHOP_CATEGORY_COINS_PRODUCTS_DEF = new clShopDefs.stProduct[]
	{
		new clShopDefs.stProduct(cCAT, cSHOP_PRODUCT_COINS_A, "5,000 coins", "a pack of 5,000 coins.", "", "get more coins!", "", "MM_ICO_CoinPackA", 5000, 0, cMONEY, 0),
		new clShopDefs.stProduct(cCAT, cSHOP_PRODUCT_COINS_B, "12,500 coins", "a pack of 12,500 coins.", "", "get more coins!", "", "MM_ICO_CoinPackB", 12500, 0, cMONEY, 0),
		new clShopDefs.stProduct(cCAT, cSHOP_PRODUCT_COINS_C, "25,000 coins", "a pack of 25,000 coins.", "", "get more coins!", "", "MM_ICO_CoinPackC", 25000, 0, cMONEY, 0),
		new clShopDefs.stProduct(cCAT, cSHOP_PRODUCT_COINS_D, "75,000 coins", "a pack of 75,000 coins.", "", "get more coins!", "", "MM_ICO_CoinPackD", 75000, 0, cMONEY, 0)
	};

	public static clShopDefs.stCategory cSHOP_CATEGORY_COINS_DEF = new clShopDefs.stCategory(cCAT, "coins", "coin packs.", "MM_ICO_CategoryCoins", ref cSHOP_CATEGORY_COINS_PRODUCTS_DEF);
	#endregion
} // clCategoryCoinsDefs
