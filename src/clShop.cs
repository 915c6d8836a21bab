/*
 * Keeps the player's shop state as a grid of 12 categories by 64 products, each product holding a
 * level and a stock count, and answers questions about it by looking up the static per-category
 * definition tables. The constructor zeroes the grid and grants the first character. mLoadData and
 * mSaveData stream the grid in one fixed order, so they must stay mirror images. Buy and set
 * methods change stock or level, or the player's coins and tokens. The apply methods each take one
 * unit of a consumable from stock and switch on a matching flag in clGameData for the coming run.
 */
using System;
using System.IO;
using UnityEngine;

public class clShop
{
	/// <summary>
	/// Only indices 0 to 5 are named in clShopDefs, yet all 12 rows are allocated and saved; the
	/// save size is 12 x 64 x 2 Int32 values = 6144 bytes, so changing this or the product count
	/// breaks existing save data.
	/// </summary>
	public const int cSHOP_CATEGORY_COUNT = 12; // The count of categories
	/// <summary>
	/// Valid product indices run 0 to 63 here; the definition tables used by the lookup methods may
	/// hold fewer entries, and those lookups index them without this bound.
	/// </summary>
	public const int cSHOP_PRODUCT_COUNT = 64; // The product count per category

	// *****************************************************************
	// Structures
	// *****************************************************************
	public struct stCategory
	{
		/// <summary>
		/// Set from its array position in the constructor and never written to the save stream.
		/// </summary>
		public int			pID; // The category ID
		/// <summary>
		/// Always allocated with cSHOP_PRODUCT_COUNT entries by the constructor.
		/// </summary>
		public stProduct[]	pProducts; // The products
	} // stCategory()

	public struct stProduct
	{
		public int	pID; // The product ID
		/// <summary>
		/// Incremented by purchases only for the upgrades category; mApplyUpgrades and
		/// mApplyCoinMagnet read it.
		/// </summary>
		public int	pLevel; // The level
		/// <summary>
		/// A running count for consumables, or a 0/1 owned mark for lifetime and character products
		/// (mBuyProduct sets it to 1).
		/// </summary>
		public int	pStock; // The stock
	} // stProduct()

	public struct stShop
	{
		public stCategory[]	pCategories; // The categories
	} // stShop()

	// *****************************************************************
	// Variables
	// *****************************************************************
	private stShop pShop; // The shop

	/// <summary>
	/// Builds the full grid so that every product exists before loading; mLoadData overwrites
	/// levels and stocks but relies on these arrays already being allocated.
	/// </summary>
	public clShop() // Constructor
	{
		// *** Allocate Categories
		pShop.pCategories = new stCategory[cSHOP_CATEGORY_COUNT];

		// *** Loop Categories
		for (int nC = 0; nC < cSHOP_CATEGORY_COUNT; nC++)
		{
			// *** Set the CID
			pShop.pCategories [nC].pID = nC; 

			// *** Allocate Products
			pShop.pCategories [nC].pProducts = new stProduct[cSHOP_PRODUCT_COUNT];

			// *** Loop Products
			for (int nP = 0; nP < cSHOP_PRODUCT_COUNT; nP++)
			{
				// *** Set the PID
				pShop.pCategories [nC].pProducts [nP].pID = nP; 

				// *** Init
				pShop.pCategories [nC].pProducts [nP].pLevel = 0; // Initial level
				pShop.pCategories [nC].pProducts [nP].pStock = 0; // Initial stock
			}
		}

		// *** First Character
		pShop.pCategories [clShopDefs.cSHOP_CATEGORY_CHARACTERS].pProducts [0].pStock = 1;
	}

	// *****************************************************************
	// Load and Save
	// *****************************************************************
	public void mLoadData(ref BinaryReader aBR)
	{
		// A null reader leaves the constructor defaults in place. Values are read category by
		// category, product by product, level before stock, the exact order mSaveData writes; a
		// stream shorter than 6144 bytes makes ReadInt32 throw EndOfStreamException partway,
		// leaving earlier products already overwritten.
		if (aBR != null)
		{
			for (int nC = 0; nC < cSHOP_CATEGORY_COUNT; nC++)
			{
				for (int nP = 0; nP < cSHOP_PRODUCT_COUNT; nP++)
				{
					pShop.pCategories [nC].pProducts [nP].pLevel	= aBR.ReadInt32();
					pShop.pCategories [nC].pProducts [nP].pStock	= aBR.ReadInt32();
				}
			}
		}
	}
	
	public void mSaveData(ref BinaryWriter aBW)
	{
		// Writes 768 level/stock pairs of 8 bytes each; IDs are not written because they are
		// rebuilt from array positions.
		if (aBW != null)
		{
			for (int nC = 0; nC < cSHOP_CATEGORY_COUNT; nC++)
			{
				for (int nP = 0; nP < cSHOP_PRODUCT_COUNT; nP++)
				{
					aBW.Write (pShop.pCategories [nC].pProducts [nP].pLevel);
					aBW.Write (pShop.pCategories [nC].pProducts [nP].pStock);
				}
			}
		}
	}

	// *****************************************************************
	// Get, Set, Dec, Update methods
	// *****************************************************************
	public int mGetProductLevel(int aCategory, int aProduct) // Get the product level (-1 if the product doesn't exist)
	{
		// Only the upper bounds are tested, so (2, 64) returns -1 while a negative index reaches
		// the array access.
		if (aCategory < cSHOP_CATEGORY_COUNT && aProduct < cSHOP_PRODUCT_COUNT) // Right category 
		{
			return pShop.pCategories [aCategory].pProducts [aProduct].pLevel;
		}
		else
		{
			// -1 cannot be a stored level reached by purchases, so callers can tell it apart from
			// level 0.
			return -1;
		}
	} // mGetProductLevel()

	public int mGetProductStock(int aCategory, int aProduct) // Get the product stock (-1 if the product doesn't exist)
	{
		if (aCategory < cSHOP_CATEGORY_COUNT && aProduct < cSHOP_PRODUCT_COUNT) // Right category 
		{
			// Stock values are returned as stored; the apply methods test this result with > 0, so
			// the -1 from the other branch counts as no stock.
			return pShop.pCategories [aCategory].pProducts [aProduct].pStock;
		}
		else
		{
			return -1;
		}
	} // mGetProductStock()

	/// <summary>
	/// When the indices are out of range the ref arguments keep whatever values the caller passed
	/// in, so they should be preset.
	/// </summary>
	public void mGetProduct(int aCategory, int aProduct, ref int aLevel, ref int aStock) // Get the product level & stock
	{
		if (aCategory < cSHOP_CATEGORY_COUNT && aProduct < cSHOP_PRODUCT_COUNT) // Right category 
		{
			aLevel = pShop.pCategories [aCategory].pProducts [aProduct].pLevel;
			aStock = pShop.pCategories [aCategory].pProducts [aProduct].pStock;
		}
	} // mGetProduct()

	public void mSetProductLevel(int aCategory, int aProduct, int aLevel) // Set product level
	{
		// A level of 0 resets the product; any other value is added, and only for the upgrades
		// category, every other category ignoring it.
		if (aCategory < cSHOP_CATEGORY_COUNT && aProduct < cSHOP_PRODUCT_COUNT) // If the Product exists
		{
			// *** Override
			if (aLevel == 0)
			{
				pShop.pCategories [aCategory].pProducts [aProduct].pLevel = aLevel;
			}
			else
			{
				switch (aCategory)
				{
				case clShopDefs.cSHOP_CATEGORY_UPGRADES:
					// The limit check uses the current level, not the result: with pLevels 4 and
					// current level 3, adding 2 gives 5. aProduct must also be a valid index into
					// the upgrades definition table.
					if (pShop.pCategories [aCategory].pProducts [aProduct].pLevel < clCategoryUpgradesDefs.cSHOP_CATEGORY_UPGRADES_PRODUCTS_DEF [aProduct].pLevels)
					{
						pShop.pCategories [aCategory].pProducts [aProduct].pLevel += aLevel;
					}
					break;
				}// switch()
			}
		}
	} // mSetProductLevel()

	public void mSetProductStock(int aCategory, int aProduct, int aStock) // Set product stock
	{
		// Same reset-or-add rule as levels but for all categories: 0 clears the stock, a positive
		// value adds to it, a negative one subtracts with no floor.
		if (aCategory < cSHOP_CATEGORY_COUNT && aProduct < cSHOP_PRODUCT_COUNT) // If the Product exists
		{
			// *** Override
			if (aStock == 0)
			{
				pShop.pCategories [aCategory].pProducts [aProduct].pStock = aStock;
			}
			else
			{
				pShop.pCategories [aCategory].pProducts [aProduct].pStock += aStock;
			}
		}
	} // mSetProductStock()

	public void mDecProductStock(int aCategory, int aProduct) // Decrease product stock
	{
		if (aCategory < cSHOP_CATEGORY_COUNT && aProduct < cSHOP_PRODUCT_COUNT) // If the Product exists
		{
			// Stock never goes below zero through this method.
			if (pShop.pCategories [aCategory].pProducts [aProduct].pStock > 0)
			{
				pShop.pCategories [aCategory].pProducts [aProduct].pStock -= 1;
			}
		}
	} // mDecProductStock()

	public void mSetProduct(int aCategory, int aProduct, int aLevel, int aStock) // Set product level & stock
	{
		// Both calls use add semantics, so mSetProduct(c, p, 0, 0) clears a product while other
		// values accumulate on top of the current ones.
		mSetProductLevel (aCategory, aProduct, aLevel);
		mSetProductStock (aCategory, aProduct, aStock);
	} // mSetProduct()

	public int mGetConsumablesStock()
	{
		int nIntRes = 0;

		// Sums consumable stock over as many products as the consumables definition table holds,
		// excluding indices 6 and 13; for stocks of 2 at index 4 and 3 at index 6 the result is 2.
		for(int nI=0; nI < clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF.Length; nI++) // Check all the products
		{
			if(nI != 6 && nI != 13)
			{
				nIntRes += pShop.pCategories[clShopDefs.cSHOP_CATEGORY_CONSUMABLES].pProducts[nI].pStock;
			}
		}

		return nIntRes;
	} // mGetConsumablesStock()

	// *****************************************************************
	// Availability & Definitions methods
	// *****************************************************************
	public bool mIsProductAvailable(int aCategory, int aProduct)
	{
		// Consumables, coins and tokens are always offered; lifetime and character products only
		// while their stock is 0, that is not yet owned; upgrades while below level 4; any other
		// category returns false. Indices are not range-checked here.
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_CONSUMABLES:
			return true;
		case clShopDefs.cSHOP_CATEGORY_LIFETIME:
			if (pShop.pCategories [aCategory].pProducts [aProduct].pStock == 0)
			{
				return true;
			}
			break;
		case clShopDefs.cSHOP_CATEGORY_UPGRADES:
			// Uses the literal 4, independent of the pLevels value that mSetProductLevel compares
			// against.
			if (pShop.pCategories [aCategory].pProducts [aProduct].pLevel < 4)
			{
				return true;
			}
			break;
		case clShopDefs.cSHOP_CATEGORY_CHARACTERS:
			if (pShop.pCategories [aCategory].pProducts [aProduct].pStock == 0)
			{
				return true;
			}
			break;
		case clShopDefs.cSHOP_CATEGORY_COINS:
			return true;
		case clShopDefs.cSHOP_CATEGORY_TOKENS:
			return true;
		}

		return false;
	} // mIsProductAvailable()

	public bool mIsProductLevelUp(int aCategory, int aProduct)
	{
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_UPGRADES:
			// Only upgrade products whose definition has at least one level count as levelled;
			// every other category returns false.
			return clCategoryUpgradesDefs.cSHOP_CATEGORY_UPGRADES_PRODUCTS_DEF[aProduct].pLevels > 0;
		}

		return false;
	} // mIsProductLevelUp()

	public bool mProductHaveStock(int aCategory)
	{
		// Marks the categories whose purchases add a quantity (to shop stock or to the player's
		// coins and tokens) rather than an owned mark or a level.
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_CONSUMABLES:
			return true;
		case clShopDefs.cSHOP_CATEGORY_COINS:
			return true;
		case clShopDefs.cSHOP_CATEGORY_TOKENS:
			return true;
		}

		return false;
	} // mProductHaveStock()

	public string mGetProductName(int aCategory, int aProduct)
	{
		// Each category reads its own static definition table, indexed by aProduct without a
		// bounds check; an unknown category yields an empty string.
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_CONSUMABLES:
			return clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[aProduct].pName;
		case clShopDefs.cSHOP_CATEGORY_LIFETIME:
			return clCategoryLifeTimeDefs.cSHOP_CATEGORY_LIFETIME_PRODUCTS_DEF[aProduct].pName;
		case clShopDefs.cSHOP_CATEGORY_UPGRADES:
			return clCategoryUpgradesDefs.cSHOP_CATEGORY_UPGRADES_PRODUCTS_DEF[aProduct].pName;
		case clShopDefs.cSHOP_CATEGORY_CHARACTERS:
			return clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF[aProduct].pName;
		case clShopDefs.cSHOP_CATEGORY_COINS:
			return clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF[aProduct].pName;
		case clShopDefs.cSHOP_CATEGORY_TOKENS:
			return clCategoryTokensDefs.cSHOP_CATEGORY_TOKENS_PRODUCTS_DEF[aProduct].pName;
		}
		
		return string.Empty;
	} // mGetProductName()

	public string mGetProductDescription(int aCategory, int aProduct)
	{
		// Every branch applies the same rule to its own table: the short text if it is non-empty,
		// else the full text, so a product with short "Run" and full "Run faster" shows "Run".
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_CONSUMABLES:
			string pStrSDes0 = clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[aProduct].pSDescription;
			string pStrFDes0 = clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[aProduct].pFDescription;
			return string.IsNullOrEmpty(pStrSDes0) ? pStrFDes0: pStrSDes0; // If there is a short description use it otherwise the full one
		case clShopDefs.cSHOP_CATEGORY_LIFETIME:
			string pStrSDes1 = clCategoryLifeTimeDefs.cSHOP_CATEGORY_LIFETIME_PRODUCTS_DEF[aProduct].pSDescription;
			string pStrFDes1 = clCategoryLifeTimeDefs.cSHOP_CATEGORY_LIFETIME_PRODUCTS_DEF[aProduct].pFDescription;
			return string.IsNullOrEmpty(pStrSDes1) ? pStrFDes1: pStrSDes1; // If there is a short description use it otherwise the full one
		case clShopDefs.cSHOP_CATEGORY_UPGRADES:
			string pStrSDes2 = clCategoryUpgradesDefs.cSHOP_CATEGORY_UPGRADES_PRODUCTS_DEF[aProduct].pSDescription;
			string pStrFDes2 = clCategoryUpgradesDefs.cSHOP_CATEGORY_UPGRADES_PRODUCTS_DEF[aProduct].pFDescription;
			return string.IsNullOrEmpty(pStrSDes2) ? pStrFDes2: pStrSDes2; // If there is a short description use it otherwise the full one
		case clShopDefs.cSHOP_CATEGORY_CHARACTERS:
			string pStrSDes3 = clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF[aProduct].pSDescription;
			string pStrFDes3 = clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF[aProduct].pFDescription;
			return string.IsNullOrEmpty(pStrSDes3) ? pStrFDes3: pStrSDes3; // If there is a short description use it otherwise the full one
		case clShopDefs.cSHOP_CATEGORY_COINS:
			string pStrSDes4 = clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF[aProduct].pSDescription;
			string pStrFDes4 = clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF[aProduct].pFDescription;
			return string.IsNullOrEmpty(pStrSDes4) ? pStrFDes4: pStrSDes4; // If there is a short description use it otherwise the full one
		case clShopDefs.cSHOP_CATEGORY_TOKENS:
			string pStrSDes5 = clCategoryTokensDefs.cSHOP_CATEGORY_TOKENS_PRODUCTS_DEF[aProduct].pSDescription;
			string pStrFDes5 = clCategoryTokensDefs.cSHOP_CATEGORY_TOKENS_PRODUCTS_DEF[aProduct].pFDescription;
			return string.IsNullOrEmpty(pStrSDes5) ? pStrFDes5: pStrSDes5; // If there is a short description use it otherwise the full one
		}
		
		return string.Empty;
	} // mGetProductDescription()
	
	public string mGetProductTip(int aCategory, int aProduct)
	{
		// Same per-category dispatch as mGetProductName, returning the tip text or an empty string
		// for an unknown category.
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_CONSUMABLES:
			return clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[aProduct].pTip;
		case clShopDefs.cSHOP_CATEGORY_LIFETIME:
			return clCategoryLifeTimeDefs.cSHOP_CATEGORY_LIFETIME_PRODUCTS_DEF[aProduct].pTip;
		case clShopDefs.cSHOP_CATEGORY_UPGRADES:
			return clCategoryUpgradesDefs.cSHOP_CATEGORY_UPGRADES_PRODUCTS_DEF[aProduct].pTip;
		case clShopDefs.cSHOP_CATEGORY_CHARACTERS:
			return clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF[aProduct].pTip;
		case clShopDefs.cSHOP_CATEGORY_COINS:
			return clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF[aProduct].pTip;
		case clShopDefs.cSHOP_CATEGORY_TOKENS:
			return clCategoryTokensDefs.cSHOP_CATEGORY_TOKENS_PRODUCTS_DEF[aProduct].pTip;
		}
		
		return string.Empty;
	} // mGetProductTip()

	public int mGetProductMonetize(int aCategory, int aProduct)
	{
		// The result is compared with cSHOP_PRODUCT_MONETIZE_COINS (0) or
		// cSHOP_PRODUCT_MONETIZE_MONEY (1); -1 for an unknown category matches neither.
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_CONSUMABLES:
			return clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[aProduct].pMonetize;
		case clShopDefs.cSHOP_CATEGORY_LIFETIME:
			return clCategoryLifeTimeDefs.cSHOP_CATEGORY_LIFETIME_PRODUCTS_DEF[aProduct].pMonetize;
		case clShopDefs.cSHOP_CATEGORY_UPGRADES:
			return clCategoryUpgradesDefs.cSHOP_CATEGORY_UPGRADES_PRODUCTS_DEF[aProduct].pMonetize;
		case clShopDefs.cSHOP_CATEGORY_CHARACTERS:
			return clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF[aProduct].pMonetize;
		case clShopDefs.cSHOP_CATEGORY_COINS:
			return clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF[aProduct].pMonetize;
		case clShopDefs.cSHOP_CATEGORY_TOKENS:
			return clCategoryTokensDefs.cSHOP_CATEGORY_TOKENS_PRODUCTS_DEF[aProduct].pMonetize;
		}
		
		return -1;
	} // mGetProductMonetize()

	public int mGetProductPrice(int aCategory, int aProduct)
	{
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_CONSUMABLES:
			return clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[aProduct].pPrice;
		case clShopDefs.cSHOP_CATEGORY_LIFETIME:
			return clCategoryLifeTimeDefs.cSHOP_CATEGORY_LIFETIME_PRODUCTS_DEF[aProduct].pPrice;
		case clShopDefs.cSHOP_CATEGORY_UPGRADES:
			return clCategoryUpgradesDefs.cSHOP_CATEGORY_UPGRADES_PRODUCTS_DEF[aProduct].pPrice;
		case clShopDefs.cSHOP_CATEGORY_CHARACTERS:
			return clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF[aProduct].pPrice;
		case clShopDefs.cSHOP_CATEGORY_COINS:
			return clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF[aProduct].pPrice;
		case clShopDefs.cSHOP_CATEGORY_TOKENS:
			return clCategoryTokensDefs.cSHOP_CATEGORY_TOKENS_PRODUCTS_DEF[aProduct].pPrice;
		}
		
		// An unknown category prices at 0 instead of a sentinel.
		return 0;
	} // mGetProductPrice()

	public int mGetProductQuantity(int aCategory, int aProduct)
	{
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_CONSUMABLES:
			return clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[aProduct].pQuantity;
		case clShopDefs.cSHOP_CATEGORY_LIFETIME:
			return clCategoryLifeTimeDefs.cSHOP_CATEGORY_LIFETIME_PRODUCTS_DEF[aProduct].pQuantity;
		case clShopDefs.cSHOP_CATEGORY_UPGRADES:
			return clCategoryUpgradesDefs.cSHOP_CATEGORY_UPGRADES_PRODUCTS_DEF[aProduct].pQuantity;
		case clShopDefs.cSHOP_CATEGORY_CHARACTERS:
			return clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF[aProduct].pQuantity;
		case clShopDefs.cSHOP_CATEGORY_COINS:
			return clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF[aProduct].pQuantity;
		case clShopDefs.cSHOP_CATEGORY_TOKENS:
			return clCategoryTokensDefs.cSHOP_CATEGORY_TOKENS_PRODUCTS_DEF[aProduct].pQuantity;
		}
		
		// Quantity also drives mBuyProduct for consumables, coins and tokens, so this value is
		// what a purchase adds.
		return 0;
	} // mGetProductQuantity()

	public string mGetProductImage(int aCategory, int aProduct)
	{
		// Returns the definition's image name; an unknown category yields an empty string.
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_CONSUMABLES:
			return clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[aProduct].pImage;
		case clShopDefs.cSHOP_CATEGORY_LIFETIME:
			return clCategoryLifeTimeDefs.cSHOP_CATEGORY_LIFETIME_PRODUCTS_DEF[aProduct].pImage;
		case clShopDefs.cSHOP_CATEGORY_UPGRADES:
			return clCategoryUpgradesDefs.cSHOP_CATEGORY_UPGRADES_PRODUCTS_DEF[aProduct].pImage;
		case clShopDefs.cSHOP_CATEGORY_CHARACTERS:
			return clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF[aProduct].pImage;
		case clShopDefs.cSHOP_CATEGORY_COINS:
			return clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF[aProduct].pImage;
		case clShopDefs.cSHOP_CATEGORY_TOKENS:
			return clCategoryTokensDefs.cSHOP_CATEGORY_TOKENS_PRODUCTS_DEF[aProduct].pImage;
		}
		
		return string.Empty;
	} // mGetProductImage()
	// *****************************************************************
	// Buy methods
	// *****************************************************************
	public void mBuyProduct(int aCategory, int aProduct)
	{
		// Only applies the effect of a purchase: no price is deducted and availability is not
		// tested here.
		switch (aCategory)
		{
		case clShopDefs.cSHOP_CATEGORY_CONSUMABLES: // Increase quantity
			// Adds the definition's quantity, e.g. stock 2 with quantity 3 becomes 5.
			pShop.pCategories[aCategory].pProducts[aProduct].pStock += clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[aProduct].pQuantity;
			break;
		case clShopDefs.cSHOP_CATEGORY_LIFETIME: // Mark as purchase
			// Assigning 1 rather than adding keeps repeated purchases at 1, after which
			// mIsProductAvailable reports the product as unavailable.
			pShop.pCategories[aCategory].pProducts[aProduct].pStock = 1;
			break;
		case clShopDefs.cSHOP_CATEGORY_UPGRADES: // Increase level
			// No limit is tested here; the limit of 4 appears only in mIsProductAvailable.
			pShop.pCategories[aCategory].pProducts[aProduct].pLevel++;
			break;
		case clShopDefs.cSHOP_CATEGORY_CHARACTERS: // Mark as purchase
			pShop.pCategories[aCategory].pProducts[aProduct].pStock = 1;
			break;
		case clShopDefs.cSHOP_CATEGORY_COINS: // Increase quantity
			// Coins and tokens go to clGameRefs.pPlayer instead of the shop grid, so mSaveData
			// does not store them.
			clGameRefs.pPlayer.pDefinition.pCoins += clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF[aProduct].pQuantity;
			break;
		case clShopDefs.cSHOP_CATEGORY_TOKENS: // Increase quantity
			clGameRefs.pPlayer.pDefinition.pTokens += clCategoryTokensDefs.cSHOP_CATEGORY_TOKENS_PRODUCTS_DEF[aProduct].pQuantity;
			break;
		}// switch()
	} // mBuyProduct()

	// *****************************************************************
	// Add, Apply and Init methods
	// *****************************************************************
	public void mAddConsumables(int[] aConsumables)
	{
		// Adds one unit per array entry, so duplicates stack: [4, 4, 7] adds 2 to product 4 and 1
		// to product 7.
		int nCat = clShopDefs.cSHOP_CATEGORY_CONSUMABLES;

		for(int nI=0; nI < aConsumables.Length; nI++)
		{
			int nPID = aConsumables[nI]; // PID of the Powerup

			// Only indices at or above 64 are logged and skipped; the loop continues with the next
			// entry.
			if (nPID < pShop.pCategories[nCat].pProducts.Length) // If the PID is valid
			{
				pShop.pCategories[nCat].pProducts[nPID].pStock++; // Add the powerup to stock
			}
			else
			{
				Debug.LogError("clShop:mAddConsumables: Wrong Product ID"); // If the PID is not valid
			}
		}
	} // mAddConsumables()

	public void mApplyUpgrades()
	{
		// *** Apply Upgrades
		clGameData.pRunner.pUpgrades.pTripTime					= mGetProductLevel (clShopDefs.cSHOP_CATEGORY_UPGRADES, 1);
		clGameData.pRunner.pUpgrades.pWeapon.pFireRate			= mGetProductLevel (clShopDefs.cSHOP_CATEGORY_UPGRADES, 4);
		clGameData.pRunner.pUpgrades.pWeapon.pFirePower			= mGetProductLevel (clShopDefs.cSHOP_CATEGORY_UPGRADES, 3);
		clGameData.pRunner.pUpgrades.pHealthStrength			= mGetProductLevel (clShopDefs.cSHOP_CATEGORY_UPGRADES, 2);
	} // mApplyUpgrades ()

	public void mApplyHeadStart(int aProductID)
	{
		// Works for any consumable index passed in; out-of-range indices return -1 and fail the
		// stock test.
		int nStock = mGetProductStock (clShopDefs.cSHOP_CATEGORY_CONSUMABLES, aProductID);

		if (nStock > 0) // There are stock of Bottles for Head Start
		{
			mDecProductStock (clShopDefs.cSHOP_CATEGORY_CONSUMABLES, aProductID);

			// The flags are set only after one unit has been taken, so nothing is enabled without
			// a unit consumed.
			clGameData.pGame.pHeadStart.pEnabled	= true;
			clGameData.pGame.pHeadStart.pID			= aProductID;
		}
	} // mApplyHeadStart ()

	public void mApplyCoinMagnet()
	{
		// Product 4 supplies the consumable while upgrade product 0 supplies its level; the level
		// is read even when there is no stock.
		int nStock = mGetProductStock (clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 4);

		int nLevel = mGetProductLevel (clShopDefs.cSHOP_CATEGORY_UPGRADES, 0);

		if (nStock > 0)
		{
			mDecProductStock (clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 4);

			clGameData.pGadgets.pMagnet.pEnabled	= true;
			// The magnet level is the upgrade level at this moment, e.g. 2 if upgrade 0 was bought
			// twice.
			clGameData.pGadgets.pMagnet.pLevel		= nLevel;
		}
	} // mApplyCoinMagnet()

	public void mApplyCoinsX2(bool aConsumable)
	{
		// The lifetime branch can only switch pDouble on, while the consumable branch also
		// switches it off when no unit is left, so a consumable call after a lifetime call can
		// clear the doubling.
		if (!aConsumable) // Life Time
		{
			// Skips the lookup when doubling is already on; lifetime product 1 counts as owned
			// when its stock is above 0.
			if (!clGameData.pCoins.pDouble) // If the Double is not enabled
			{
				bool bAvailable = mGetProductStock (clShopDefs.cSHOP_CATEGORY_LIFETIME, 1) > 0;
				
				if (bAvailable) // There is a Lifetime offer
				{
					clGameData.pCoins.pDouble = true;
				}
			}
		}
		else // Consumable
		{
			// Consumable product 5 is one unit per call; the flag follows whether a unit was
			// available.
			bool bAvailable = mGetProductStock (clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 5) > 0;

			if (bAvailable) // If there is a bottle of Coins x 2
			{
				mDecProductStock (clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 5);

				clGameData.pCoins.pDouble = true;
			}
			else
			{
				clGameData.pCoins.pDouble = false;
			}
		}
	} // mApplyCoinsX2()

	public void mApplyImmunityWater()
	{
		// Each immunity method follows one pattern: check the stock of a fixed consumable index,
		// take one unit, set its flag; with no stock the flag is left unchanged, not cleared.
		int nStock = mGetProductStock (clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 8);
		
		if (nStock > 0)
		{
			mDecProductStock (clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 8);
			
			clGameData.pImmunity.pWater = true;
		}
	} // mApplyImmunityWater()

	public void mApplyImmunityFire()
	{
		// Same pattern with consumable product 7 and the fire flag.
		int nStock = mGetProductStock (clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 7);
		
		if (nStock > 0)
		{
			mDecProductStock (clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 7);
			
			clGameData.pImmunity.pFire = true;
		}
	} // mApplyImmunityFire()

	public void mApplyImmunityTrip()
	{
		// Same pattern with consumable product 9 and the trip flag.
		int nStock = mGetProductStock (clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 9);
		
		if (nStock > 0)
		{
			mDecProductStock (clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 9);
			
			clGameData.pImmunity.pTrip = true;
		}
	} // mApplyImmunityTrip()

	public void mApplyImmunityBees()
	{
		// Same pattern with consumable product 10 and the bees flag.
		int nStock = mGetProductStock (clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 10);
		
		if (nStock > 0)
		{
			mDecProductStock (clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 10);
			
			clGameData.pImmunity.pBees = true;
		}
	} // mApplyImmunityBees()

	public void mApplyImmunityHunter()
	{
		// Same pattern with consumable product 11 and the hunter flag.
		int nStock = mGetProductStock (clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 11);
		
		if (nStock > 0)
		{
			mDecProductStock (clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 11);
			
			clGameData.pImmunity.pHunter = true;
		}
	} // mApplyImmunityHunter()

	public void mApplyIndestructibleCar()
	{
		// Same pattern with consumable product 12, setting a flag in pSpecials instead of
		// pImmunity.
		int nStock = mGetProductStock (clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 12);
		
		if (nStock > 0)
		{
			mDecProductStock (clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 12);
			
			clGameData.pSpecials.pIndestructibleCar = true;
		}
	} // mApplyIndestructibleCar()
} // clShop ()
