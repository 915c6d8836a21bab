/*
 * Defines the power-up shop category: fourteen coin-priced products, numbered so that each product
 * ID equals its index in the products array. The mission-skips product is built as its own field
 * and then placed last in that array, at index 13. The category def is built from the array after
 * both are set up.
 */
using UnityEngine;

/// <summary>
/// Consumables table (category clShopDefs.cSHOP_CATEGORY_CONSUMABLES), indexed by product ID: the
/// IDs are the ones clShop's mApply* methods and clSubInGameConsumables use. Revive (6) and the
/// mission skips (13) are bought from their own screens and left out of clShop.mGetConsumablesStock.
/// </summary>
public class clCategoryConsumablesDefs
{
	#region Product IDs
	/// <summary>
	/// Its row sells a pack, so a purchase adds the quantity of 3 rather than 1; the head starts
	/// and single-run boosts have a quantity of 1.
	/// </summary>
	public const int cSHOP_PRODUCT_REVIVE			= 6;
	/// <summary>
	/// This must stay one past the last regular row (12), because the array lookup by ID relies on
	/// the skips entry sitting at index 13.
	/// </summary>
	public const int cSHOP_PRODUCT_MISSION_SKIPS	= 13;
	#endregion

	#region Definitions
	/// <summary>
	/// This is passed as the category of every product and of the category def, so the rows and the
	/// category always agree.
	/// </summary>
	private const int cCAT = clShopDefs.cSHOP_CATEGORY_CONSUMABLES;
	/// <summary>
	/// Every row uses this, so all consumables are priced in coins; the final field is the coin
	/// cost, for example 250 for the first head start.
	/// </summary>
	private const int cCOINS = clShopDefs.cSHOP_PRODUCT_MONETIZE_COINS;

	//	category; id; name; full description; short description; tip; ability; image; quantity; levels; monetize; price
	public static clShopDefs.stProduct cSHOP_PRODUCT_MISSION_SKIPS_DEF = new clShopDefs.stProduct(cCAT, cSHOP_PRODUCT_MISSION_SKIPS, "mission skips", "a pack of 3 mission skips.", "", "skip a mission you don't like!", "", "MM_ICO_ConsumableMissionSkipPackA", 3, 0, cCOINS, 1000);

	/// <summary>
	/// Static initializers run in the order they are written, so the skips field above must stay
	/// declared before this array, or the array would copy its unset value.
	/// </summary>
	public static clShopDefs.stProduct[] cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF = new clShopDefs.stProduct[]
	{
		new clShopDefs.stProduct(cCAT, 0, "head start 250m", "start your run 250 meters ahead.", "", "start 250 meters ahead!", "", "MM_ICO_HeadstartLv1", 1, 0, cCOINS, 250),
		new clShopDefs.stProduct(cCAT, 1, "head start 500m", "start your run 500 meters ahead.", "", "start 500 meters ahead!", "", "MM_ICO_HeadstartLv2", 1, 0, cCOINS, 500),
		new clShopDefs.stProduct(cCAT, 2, "head start 1000m", "start your run 1000 meters ahead.", "", "start 1000 meters ahead!", "", "MM_ICO_HeadstartLv3", 1, 0, cCOINS, 1000),
		new clShopDefs.stProduct(cCAT, 3, "head start 1500m", "start your run 1500 meters ahead.", "", "start 1500 meters ahead!", "", "MM_ICO_HeadstartLv4", 1, 0, cCOINS, 1500),
		new clShopDefs.stProduct(cCAT, 4, "coin magnet", "pulls the coins to you for one run.", "", "pull every coin to you!", "", "MM_ICO_ConsumableCoinMagnet", 1, 0, cCOINS, 500),
		new clShopDefs.stProduct(cCAT, 5, "coins x2", "doubles the coins of one run.", "", "double your coins!", "", "MM_ICO_ConsumableCoinsX2", 1, 0, cCOINS, 750),
		new clShopDefs.stProduct(cCAT, cSHOP_PRODUCT_REVIVE, "revives", "a pack of 3 revives.", "", "keep running after a fall!", "", "MM_ICO_ConsumableRevive", 3, 0, cCOINS, 500),
		new clShopDefs.stProduct(cCAT, 7, "fire immunity", "fire can't hurt you for one run.", "", "run through fire!", "", "MM_ICO_ConsumableImmuneFire", 1, 0, cCOINS, 400),
		new clShopDefs.stProduct(cCAT, 8, "water immunity", "water can't stop you for one run.", "", "run through water!", "", "MM_ICO_ConsumableImmuneWater", 1, 0, cCOINS, 400),
		new clShopDefs.stProduct(cCAT, 9, "trip immunity", "you don't trip for one run.", "", "never trip again!", "", "MM_ICO_ConsumableImmuneTrip", 1, 0, cCOINS, 400),
		new clShopDefs.stProduct(cCAT, 10, "bee repellent", "bees leave you alone for one run.", "", "keep the bees away!", "", "MM_ICO_ConsumableRepellent", 1, 0, cCOINS, 400),
		new clShopDefs.stProduct(cCAT, 11, "hunter shield", "the hunter can't eat you for one run.", "", "don't get eaten!", "", "MM_ICO_ConsumableNoEat", 1, 0, cCOINS, 600),
		new clShopDefs.stProduct(cCAT, 12, "indestructible car", "your car can't break for one run.", "", "drive through anything!", "", "MM_ICO_ConsumableIndestructibleCar", 1, 0, cCOINS, 600),
		cSHOP_PRODUCT_MISSION_SKIPS_DEF
	};

	/// <summary>
	/// This must stay below the array it receives by reference; if it ran first, it would be handed
	/// an array that is not yet set.
	/// </summary>
	public static clShopDefs.stCategory cSHOP_CATEGORY_CONSUMABLES_DEF = new clShopDefs.stCategory(cCAT, "powerups", "power ups for your next run.", "MM_ICO_CategoryPowerups", ref cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF);
	#endregion
} // clCategoryConsumablesDefs
