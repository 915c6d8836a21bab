using UnityEngine;

/// <summary>
/// Characters table (category clShopDefs.cSHOP_CATEGORY_CHARACTERS): one product per runner of
/// clRunnerDefs, the product ID being the runner ID. Runner A is owned from the start (clShop sets
/// its stock), so it costs nothing.
/// </summary>
public class clCategoryCharactersDefs
{
	#region Category IDs
	/// <summary>
	/// Shop categories the runner menus address. The revive pack is kept in the consumables table.
	/// </summary>
	public enum SHOP_CATEGORY_IDS
	{
		CHARACTER_REVIVE	= clShopDefs.cSHOP_CATEGORY_CONSUMABLES,
		CHARACTERS			= clShopDefs.cSHOP_CATEGORY_CHARACTERS
	}
	#endregion

	#region Definitions
	private const int cCAT = clShopDefs.cSHOP_CATEGORY_CHARACTERS;
	private const int cCOINS = clShopDefs.cSHOP_PRODUCT_MONETIZE_COINS;

	//	category; id; name; full description; short description; tip; ability; image; quantity; levels; monetize; price
	public static clShopDefs.stProduct[] cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF = new clShopDefs.stProduct[]
	{
		new clShopDefs.stProduct(cCAT, clRunnerDefs.cRUNNER_A, "runner a", "the first runner.", "", "", "no special ability.", "MM_ICO_Runner_A", 1, 0, cCOINS, 0),
		new clShopDefs.stProduct(cCAT, clRunnerDefs.cRUNNER_B, "runner b", "a runner with a jetpack.", "", "", "glides with a jetpack.", "MM_ICO_Runner_B", 1, 0, cCOINS, 5000),
		new clShopDefs.stProduct(cCAT, clRunnerDefs.cRUNNER_C, "runner c", "a runner the hunter can't catch.", "", "", "immune to the hunter.", "MM_ICO_Runner_C", 1, 0, cCOINS, 5000),
		new clShopDefs.stProduct(cCAT, clRunnerDefs.cRUNNER_D, "runner d", "a runner at home in water.", "", "", "immune to water and trips.", "MM_ICO_Runner_D", 1, 0, cCOINS, 5000),
		new clShopDefs.stProduct(cCAT, clRunnerDefs.cRUNNER_E, "runner e", "a runner shots can't hurt.", "", "", "immune to projectiles.", "MM_ICO_Runner_E", 1, 0, cCOINS, 5000),
		new clShopDefs.stProduct(cCAT, clRunnerDefs.cRUNNER_F, "runner f", "a runner fire can't hurt.", "", "", "immune to fire.", "MM_ICO_Runner_F", 1, 0, cCOINS, 5000),
		new clShopDefs.stProduct(cCAT, clRunnerDefs.cRUNNER_G, "runner g", "a runner plants can't stop.", "", "", "immune to plants.", "MM_ICO_Runner_G", 1, 0, cCOINS, 5000),
		new clShopDefs.stProduct(cCAT, clRunnerDefs.cRUNNER_H, "runner h", "a plain runner.", "", "", "no special ability.", "MM_ICO_Runner_H", 1, 0, cCOINS, 5000),
		new clShopDefs.stProduct(cCAT, clRunnerDefs.cRUNNER_I, "runner i", "a runner with wings.", "", "", "jumps higher and glides with wings.", "MM_ICO_Runner_I", 1, 0, cCOINS, 5000),
		new clShopDefs.stProduct(cCAT, clRunnerDefs.cRUNNER_J, "runner j", "a heavy runner.", "", "", "pulls down fast from a jump.", "MM_ICO_Runner_J", 1, 0, cCOINS, 5000),
		new clShopDefs.stProduct(cCAT, clRunnerDefs.cRUNNER_K, "runner k", "a plain runner.", "", "", "no special ability.", "MM_ICO_Runner_K", 1, 0, cCOINS, 5000),
		new clShopDefs.stProduct(cCAT, clRunnerDefs.cRUNNER_L, "runner l", "a quick runner.", "", "", "changes track twice as fast.", "MM_ICO_Runner_L", 1, 0, cCOINS, 5000),
		new clShopDefs.stProduct(cCAT, clRunnerDefs.cRUNNER_M, "runner m", "a plain runner.", "", "", "no special ability.", "MM_ICO_Runner_M", 1, 0, cCOINS, 5000)
	};

	public static clShopDefs.stCategory cSHOP_CATEGORY_CHARACTERS_DEF = new clShopDefs.stCategory(cCAT, "runners", "new runners to play.", "MM_ICO_CategoryRunners", ref cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF);
	#endregion
} // clCategoryCharactersDefs
