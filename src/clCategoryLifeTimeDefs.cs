using UnityEngine;

/// <summary>
/// Lifetime table (category clShopDefs.cSHOP_CATEGORY_LIFETIME), one-time purchases sold for money
/// through clIAPManager: the mega sale (the starter pack that halves coin prices in
/// clSWBStoreProduct) and the coins x2 forever that clShop.mApplyCoinsX2 reads.
/// </summary>
public class clCategoryLifeTimeDefs
{
	#region Product IDs
	public const int cSHOP_PRODUCT_MEGA_SALE	= 0;
	public const int cSHOP_PRODUCT_COINS_X2		= 1;
	#endregion

	#region Definitions
	private const int cCAT = clShopDefs.cSHOP_CATEGORY_LIFETIME;
	private const int cMONEY = clShopDefs.cSHOP_PRODUCT_MONETIZE_MONEY;

	//	category; id; name; full description; short description; tip; ability; image; quantity; levels; monetize; price
	public static clShopDefs.stProduct[] cSHOP_CATEGORY_LIFETIME_PRODUCTS_DEF = new clShopDefs.stProduct[]
	{
		new clShopDefs.stProduct(cCAT, cSHOP_PRODUCT_MEGA_SALE, "mega sale", "everything in the store at half price, and no more ads.", "", "half price on everything!", "", "MM_ICO_ExtraMegaSale", 1, 0, cMONEY, 0),
		new clShopDefs.stProduct(cCAT, cSHOP_PRODUCT_COINS_X2, "coins x2 forever", "doubles the coins of every run, forever.", "", "double your coins forever!", "", "MM_ICO_ExtraCoinsx2Forever", 1, 0, cMONEY, 0)
	};

	public static clShopDefs.stCategory cSHOP_CATEGORY_LIFETIME_DEF = new clShopDefs.stCategory(cCAT, "extras", "bought once, kept forever.", "MM_ICO_CategoryExtras", ref cSHOP_CATEGORY_LIFETIME_PRODUCTS_DEF);
	#endregion
} // clCategoryLifeTimeDefs
