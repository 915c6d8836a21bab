using UnityEngine;

/// <summary>
/// Upgrades table (category clShopDefs.cSHOP_CATEGORY_UPGRADES), at the IDs clShop.mApplyUpgrades
/// and mApplyCoinMagnet read. Each has 4 levels: level 0 to 4 index the five-entry per-level arrays
/// of clRunnerDefs (magnet ranges, trip times) and clShop.mIsProductAvailable's cap of 4.
/// </summary>
public class clCategoryUpgradesDefs
{
	#region Definitions
	private const int cCAT = clShopDefs.cSHOP_CATEGORY_UPGRADES;
	private const int cCOINS = clShopDefs.cSHOP_PRODUCT_MONETIZE_COINS;

	//	category; id; name; full description; short description; tip; ability; image; quantity; levels; monetize; price
	public static clShopDefs.stProduct[] cSHOP_CATEGORY_UPGRADES_PRODUCTS_DEF = new clShopDefs.stProduct[]
	{
		new clShopDefs.stProduct(cCAT, 0, "coin magnet", "the coin magnet reaches farther.", "", "upgrade your coin magnet!", "", "MM_ICO_UpgradeCoinMagnet", 1, 4, cCOINS, 1000),
		new clShopDefs.stProduct(cCAT, 1, "trip recover", "get up faster after a trip.", "", "recover faster from trips!", "", "MM_ICO_UpgradeTripRecover", 1, 4, cCOINS, 1000),
		new clShopDefs.stProduct(cCAT, 2, "health", "your car takes more hits.", "", "make your car stronger!", "", "MM_ICO_UpgradeHealth", 1, 4, cCOINS, 1500),
		new clShopDefs.stProduct(cCAT, 3, "fire power", "your shots hit harder.", "", "hit the hunter harder!", "", "MM_ICO_UpgradeFirePower", 1, 4, cCOINS, 1500),
		new clShopDefs.stProduct(cCAT, 4, "fire rate", "you shoot faster.", "", "shoot faster!", "", "MM_ICO_UpgradeFireRate", 1, 4, cCOINS, 1500)
	};

	public static clShopDefs.stCategory cSHOP_CATEGORY_UPGRADES_DEF = new clShopDefs.stCategory(cCAT, "level up", "upgrades that last.", "MM_ICO_CategoryUpgrades", ref cSHOP_CATEGORY_UPGRADES_PRODUCTS_DEF);
	#endregion
} // clCategoryUpgradesDefs
