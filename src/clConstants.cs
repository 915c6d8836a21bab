/// <summary>
/// The store's names for its categories and products (clSubStore). Categories are clShopDefs'
/// category IDs; products are IDs into that category's table. Power-ups, extras and upgrades take
/// the IDs of clSubStore's "category_product" comments (0_0 timer ... 0_12 motorhome, 1_0 remove
/// ads, 2_0 equipment ...); runners take the IDs in the order the store lists them.
/// </summary>
public class clConstants
{
	#region Categories
	public const int CATEGORY_POWERUPS			= clShopDefs.cSHOP_CATEGORY_CONSUMABLES;
	public const int CATEGORY_EXTRAS			= clShopDefs.cSHOP_CATEGORY_LIFETIME;
	public const int CATEGORY_UPGRADES			= clShopDefs.cSHOP_CATEGORY_UPGRADES;
	public const int CATEGORY_RUNNERS			= clShopDefs.cSHOP_CATEGORY_CHARACTERS;
	public const int CATEGORY_COINS				= clShopDefs.cSHOP_CATEGORY_COINS;
	public const int CATEGORY_TOKENS			= clShopDefs.cSHOP_CATEGORY_TOKENS;
	#endregion

	#region Power ups (clCategoryConsumablesDefs)
	public const int POWERUPS_TIMER				= 0;
	public const int POWERUPS_UFO_MADE			= 1;
	public const int POWERUPS_VELOCITY			= 2;
	public const int POWERUPS_MAGNET			= 3;
	public const int POWERUPS_JETPACK			= 4;
	public const int POWERUPS_SHIELD			= 5;
	public const int POWERUPS_EXPLODE			= 7;
	public const int POWERUPS_ZAMBONI			= 8;
	public const int POWERUPS_NO_AVALANCHE		= 9;
	public const int POWERUPS_CONE				= 10;
	public const int POWERUPS_PLOW				= 11;
	public const int POWERUPS_MOTORHOME			= 12;
	#endregion

	#region Extras (clCategoryLifeTimeDefs)
	public const int EXTRAS_REMOVE_ADS			= 0;
	public const int EXTRAS_FULL_GAME			= 1;
	#endregion

	#region Upgrades (clCategoryUpgradesDefs)
	public const int UPGRADES_HARDWARE			= 0;
	public const int UPGRADES_KEEP_POINTS		= 1;
	public const int UPGRADES_MY_BUDDIES		= 2;
	public const int UPGRADES_CHAR_UPGRADE		= 3;
	public const int UPGRADES_COLLECTIONS		= 4;
	#endregion

	#region Runners (clCategoryCharactersDefs)
	public const int RUNNERS_BEAN				= 0;
	public const int RUNNERS_JEROME				= 1;
	public const int RUNNERS_MAHALIA			= 2;
	public const int RUNNERS_MATT				= 3;
	public const int RUNNERS_MELODY				= 4;
	public const int RUNNERS_NINA				= 5;
	public const int RUNNERS_PETEY				= 6;
	public const int RUNNERS_PIERRETTE			= 7;
	public const int RUNNERS_QUINCY				= 8;
	public const int RUNNERS_RYOKO				= 9;
	public const int RUNNERS_YUU				= 10;
	public const int RUNNERS_ZUZU				= 11;
	public const int RUNNERS_SADIE				= 12;
	#endregion
} // clConstants
