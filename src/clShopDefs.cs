using UnityEngine;

public class clShopDefs
{
	// *****************************************************************
	// Constantes
	// *****************************************************************
	public const int cSHOP_CATEGORY_NULL				= -1;
	/// <summary>
	/// Category IDs double as indices into clShop's category array, so each must stay below
	/// clShop.cSHOP_CATEGORY_COUNT.
	/// </summary>
	public const int cSHOP_CATEGORY_CONSUMABLES			= 0;
	public const int cSHOP_CATEGORY_LIFETIME			= 1;
	public const int cSHOP_CATEGORY_UPGRADES			= 2;
	public const int cSHOP_CATEGORY_CHARACTERS			= 3;
	public const int cSHOP_CATEGORY_COINS				= 4;
	public const int cSHOP_CATEGORY_TOKENS				= 5;

	/// <summary>
	/// Values for stProduct.pMonetize, marking whether the price is paid in coins or real money.
	/// </summary>
	public const int cSHOP_PRODUCT_MONETIZE_COINS		= 0;
	public const int cSHOP_PRODUCT_MONETIZE_MONEY		= 1;

	// *****************************************************************
	// Structures
	// *****************************************************************
	public struct stCategory
	{
		public int			pID; // The category ID
		public string		pName; // The name of the category
		public string		pDescription; // The description
		public string		pImage; // The image name of the category
		public stProduct[]	pProducts; // The products

		public stCategory(int aID, string aName, string aDescription, string aImage, ref stProduct[] aProducts)
		{
			pID = aID;
			pName = aName;
			pDescription = aDescription;
			pImage = aImage;
			pProducts = aProducts;
		} // stCategory()
	} // stCategory()

	public struct stProduct
	{
		public int		pCategory; // The category
		public int		pID; // The product ID
		public string	pName; // The name
		public string	pFDescription; // The full description
		public string	pSDescription; // The short description
		public string	pTip; // The tip description
		public string	pAbility; // The ability description
		public string	pImage; // The image name
		public int		pQuantity; // The quantity
		/// <summary>
		/// Upgrade level cap used by clShop; zero means the product cannot level up.
		/// </summary>
		public int		pLevels; // The levels
		public int		pMonetize; // The monetize type (Coins or Money)
		public int		pPrice; // The price

		// *** Constructor for the normal product
		public stProduct(int aCategory, int aID, string aName, string aFDescription, string aSDescription, string aTip, string aAbility, string aImage, int aQuantity, int aLevels, int aMonetize, int aPrice)
		{
			pCategory = aCategory;
			pID = aID;
			pName = aName;
			pFDescription = aFDescription;
			pSDescription = aSDescription;
			pTip = aTip;
			pAbility = aAbility;
			pImage = aImage;
			pQuantity = aQuantity;
			pLevels = aLevels;
			pMonetize = aMonetize;
			pPrice = aPrice;
		} // stProduct();

		// *** Constructor
		public stProduct(ref stProduct aProduct)
		{
			// Copies every field of the given product, since a struct assignment copies by value.
			this = aProduct;
		} // stProduct()
	} // stProduct()

	public struct stShop
	{
		public stCategory pConsumables; // Category consumables
		public stCategory pLifeTime; // Category life time
		public stCategory pUpgrades; // Category upgrades
		public stCategory pCharacters; // Category characters
		public stCategory pCoins; // Category coins
		public stCategory pTokens; // Category tokens

		public stShop(ref stCategory aConsumables, ref stCategory aLifeTime, ref stCategory aUpgrades, 
		              ref stCategory aCharacters, ref stCategory aCoins, ref stCategory aTokens)
		{
			// The categories are copied by value, but their pProducts arrays are shared with the
			// category tables, so editing a product through one reaches the other.
			pConsumables = aConsumables;
			pLifeTime = aLifeTime;
			pUpgrades = aUpgrades;
			pCharacters = aCharacters;
			pCoins = aCoins;
			pTokens = aTokens;
		} // stShop()
	} // stShop()

	// *****************************************************************
	// Definitions
	// *****************************************************************
	//	id; name; description; image; pid0; pid1; pidN; ...
	public static stShop cSHOP_DEF = new stShop (ref clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_DEF,
	                                                       ref clCategoryLifeTimeDefs.cSHOP_CATEGORY_LIFETIME_DEF,
	                                                       ref clCategoryUpgradesDefs.cSHOP_CATEGORY_UPGRADES_DEF,
	                                                  ref clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_DEF,
	                                                       ref clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_DEF,
	                                                       ref clCategoryTokensDefs.cSHOP_CATEGORY_TOKENS_DEF);
} // clShopDefs()
