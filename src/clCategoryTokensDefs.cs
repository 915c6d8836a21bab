using UnityEngine;

/// <summary>
/// Token packs (category clShopDefs.cSHOP_CATEGORY_TOKENS), sold for money: IDs 0 to 3 are
/// clIAPManager's SKU_TOKENS_A to D and the buttons A to D of clPopupTokenPacks.
/// </summary>
public class clCategoryTokensDefs
{
	#region Product IDs
	public const int cSHOP_PRODUCT_TOKENS_A	= 0;
	public const int cSHOP_PRODUCT_TOKENS_B	= 1;
	public const int cSHOP_PRODUCT_TOKENS_C	= 2;
	public const int cSHOP_PRODUCT_TOKENS_D	= 3;
	#endregion

	#region Definitions
	private const int cCAT = clShopDefs.cSHOP_CATEGORY_TOKENS;
	private const int cMONEY = clShopDefs.cSHOP_PRODUCT_MONETIZE_MONEY;

	//	category; id; name; full description; short description; tip; ability; image; quantity; levels; monetize; price
	public static clShopDefs.stProduct cSHOP_PRODUCT_TOKENS_A_DEF = new clShopDefs.stProduct(cCAT, cSHOP_PRODUCT_TOKENS_A, "3 tokens", "a pack of 3 tokens.", "", "get more tokens!", "", "MM_ICO_TokenPackA", 3, 0, cMONEY, 0);
	public static clShopDefs.stProduct cSHOP_PRODUCT_TOKENS_B_DEF = new clShopDefs.stProduct(cCAT, cSHOP_PRODUCT_TOKENS_B, "6 tokens", "a pack of 6 tokens.", "", "get more tokens!", "", "MM_ICO_TokenPackB", 6, 0, cMONEY, 0);
	public static clShopDefs.stProduct cSHOP_PRODUCT_TOKENS_C_DEF = new clShopDefs.stProduct(cCAT, cSHOP_PRODUCT_TOKENS_C, "12 tokens", "a pack of 12 tokens.", "", "get more tokens!", "", "MM_ICO_TokenPackC", 12, 0, cMONEY, 0);
	public static clShopDefs.stProduct cSHOP_PRODUCT_TOKENS_D_DEF = new clShopDefs.stProduct(cCAT, cSHOP_PRODUCT_TOKENS_D, "24 tokens", "a pack of 24 tokens.", "", "get more tokens!", "", "MM_ICO_TokenPackD", 24, 0, cMONEY, 0);

	public static clShopDefs.stProduct[] cSHOP_CATEGORY_TOKENS_PRODUCTS_DEF = new clShopDefs.stProduct[]
	{
		cSHOP_PRODUCT_TOKENS_A_DEF, cSHOP_PRODUCT_TOKENS_B_DEF, cSHOP_PRODUCT_TOKENS_C_DEF, cSHOP_PRODUCT_TOKENS_D_DEF
	};

	public static clShopDefs.stCategory cSHOP_CATEGORY_TOKENS_DEF = new clShopDefs.stCategory(cCAT, "tokens", "token packs.", "MM_ICO_CategoryTokens", ref cSHOP_CATEGORY_TOKENS_PRODUCTS_DEF);
	#endregion
} // clCategoryTokensDefs
