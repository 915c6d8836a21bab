/*
 * Fills one row of a store list, either a product or a section splitter. SetParameters must run
 * before Unity calls Start, because Start reads the fields it stores, two of which are private and
 * set nowhere else. For products, Start picks the display from availability and from the monetize
 * mode, coins or in-app purchase. The Update methods later refresh level, coin price and stock
 * from the shop, and UpdateAllProductData runs all three and then switches to sold out when
 * needed.
 */
using UnityEngine;

public class clSWBStoreProduct : clSwipeControlBlock {

    /// <summary>
    /// Category and product of the starter pack; its remaining stock decides the coin discount in
    /// mGetProductPrice.
    /// </summary>
    private const int cCategoryStarterPack = 1;
    private const int cProductStarterPack = 0;
    private const int cCategoryRunner = 2;
    /// <summary>
    /// Values returned by mGetProductMonetize. Any other value matches neither switch case, which
    /// leaves the cost, stock and IAP labels as they were.
    /// </summary>
    private const int cProductMonetizeGACoins = 0;
    private const int cProductMonetizeIAP = 1;

    public int productID;
    public int productCategory;

    // PRODUCT
    public bool isProduct = false;
    public GameObject productPivot;
    public GameObject splitterPivot;
    public SpriteRenderer topSplit;
    public SpriteRenderer bottomSplit;
    public TextMesh productName;
    public TextMesh productDesc;
    public TextMesh productCost;
    public TextMesh productStock;
    public TextMesh productIapValue;
    public TextMesh buttonDescription;
    public TextMesh productSoldOut;
    public clMenuTouchComponent button;
    public SpriteRenderer productIcon;


    // LEVEL
    public GameObject productLevelPivot;
    public SpriteRenderer[] productLevelSprites;
    public Color productLevelActiveColor;

    // COST
    public GameObject productCostPivot;

    // STOCK
    public GameObject productStockPivot;

    // SPLITTER
    private bool isLastProduct;
    public TextMesh splitterDesc;
    private string splitterDescString;

    /// <summary>
    /// Returns the coin price as a formatted string, halved with integer division while the starter
    /// pack has stock, so 75 becomes 37 and 1 becomes 0.
    /// </summary>
    private string mGetProductPrice(int aCategory, int aProduct)
    {
        int productPrice = clGameRefs.pShop.mGetProductPrice(aCategory, aProduct);
        // While the starter pack is still in stock, prices are halved
        if (clGameRefs.pShop.mGetProductStock(cCategoryStarterPack, cProductStarterPack) > 0)
        {
            productPrice /= 2;
        }

        return clAuxFunctions.mFormatValue(productPrice);
    }

    // Use this for initialization
    public void Start ()
    {
        if (isProduct)
        {
            isProduct = true;

            // Turn off components
            splitterPivot.SetActive(false);
            productSoldOut.gameObject.SetActive(false);
            productIapValue.text = string.Empty;

            // Fill data
            // Product Icon
            string productIconFilename = clGameRefs.pShop.mGetProductImage(productCategory, productID);
            // The icon file name comes from the shop; a missing file makes Resources.Load return
            // null and the icon shows nothing.
            productIcon.sprite = Resources.Load<Sprite>("MenuSystem/Sprites/StoreIcons/" + productIconFilename);

            productName.text = clGameRefs.pShop.mGetProductName(productCategory, productID);
            productDesc.text = clAuxFunctions.mBoxStringAtCharCount(40, clGameRefs.pShop.mGetProductDescription(productCategory, productID));

            bool isAvailable = clGameRefs.pShop.mIsProductAvailable(productCategory, productID);

            if (!isAvailable)
            {
                // Cant be bought, so just show sold out
                SetCannotBuyState();
            }
            else if (isAvailable == true)
            {
                // Monetization
                int productMonetize = clGameRefs.pShop.mGetProductMonetize(productCategory, productID);
                switch (productMonetize)
                {
                    // IAP products show the store's price string, so the coin cost and stock
                    // groups are hidden.
                    case cProductMonetizeIAP:
                        productCostPivot.SetActive(false);
                        productStockPivot.SetActive(false);
                        productIapValue.text = clGameRefs.pIAPManager.mGetProductPrice(productCategory, productID);
                        break;
                    case cProductMonetizeGACoins:
                        productCost.text = mGetProductPrice(productCategory, productID);
                        productIapValue.gameObject.SetActive(false);

                        // Stock
                        bool hasStock = clGameRefs.pShop.mProductHaveStock(productCategory);
                        if (hasStock)
                        {
                            productStock.text = clGameRefs.pShop.mGetProductStock(productCategory, productID).ToString();
                        }
                        else
                        {
                            productCostPivot.transform.position = productStockPivot.transform.position;
                            productStockPivot.SetActive(false);
                        }
                        break;
                }

                // Only category 2 labels the button upgrade. The two hash fields carry product ID
                // and category, so both values travel with the button.
                buttonDescription.text = productCategory == cCategoryRunner ? "upgrade" : "buy";

                button.touchNotificationHash = productID.ToString();
                button.touchNotificationHash2 = productCategory.ToString();
            }

            // Level
            bool haveLevelUp = clGameRefs.pShop.mIsProductLevelUp(productCategory, productID);
            if (!haveLevelUp)
            {
                productLevelPivot.SetActive(false);
            }
            else if (haveLevelUp == true)
            {
                UpdateProductLevel();
            }
        }
        else
        {
            isProduct = false;
            productPivot.SetActive(false);
            splitterDesc.text = splitterDescString;
            productSoldOut.gameObject.SetActive(false);
        }

        // Set bottom splitter off if not the last product
        if (!isLastProduct)
        {
            bottomSplit.enabled = false;
        }
	
	}

    /// <summary>
    /// isSplitter is inverted into isProduct. aSplitterDesc is shown only for splitters, and the
    /// category and ID matter only for products.
    /// </summary>
    public void SetParameters(bool isSplitter, int aProductCategory, int aProductID, string aSplitterDesc, bool aIsLastProduct)
    {
        productID = aProductID;
        productCategory = aProductCategory;
        isProduct = !isSplitter;
        isLastProduct = aIsLastProduct;
        splitterDescString = aSplitterDesc;
    }

    /// <summary>
    /// Hides the price, stock, button and IAP label and shows sold out; no method here reverses
    /// this state.
    /// </summary>
    public void SetCannotBuyState()
    {
        if (!isProduct) return;

        productCostPivot.SetActive(false);
        productStockPivot.SetActive(false);
        button.gameObject.SetActive(false);
        productIapValue.gameObject.SetActive(false);
        productSoldOut.gameObject.SetActive(true);
    }

    // Updates the Product Level coloring
    public void UpdateProductLevel()
    {
        if (!isProduct) return;

        bool haveLevel = clGameRefs.pShop.mIsProductLevelUp(productCategory, productID);
        if (haveLevel)
        {
            int level = clGameRefs.pShop.mGetProductLevel(productCategory, productID);
            // Colors sprites 0 to level-1, so level 3 colors the first three. The level must not
            // exceed productLevelSprites.Length, and sprites from index level onward are not
            // reset.
            for (int i = 0; i < level; ++i)
            {
                productLevelSprites[i].color = productLevelActiveColor;
            }
        }
    }

    // Updates the product cost tag shown for coin-priced products
    public void UpdateProductPriceTag()
    {
        // Refreshes only coin prices, whose starter-pack discount can change after Start, and
        // skips a cost label that is inactive in the hierarchy.
        if (!isProduct) return;

        bool isAvailable = clGameRefs.pShop.mIsProductAvailable(productCategory, productID);
        if (isAvailable)
        {
            int productMonetize = clGameRefs.pShop.mGetProductMonetize(productCategory, productID);
            switch (productMonetize)
            {
                case cProductMonetizeIAP:
                    // No cost tag to update
                    break;
                case cProductMonetizeGACoins:
                    if (productCost.gameObject.activeInHierarchy)
                    {
                        productCost.text = mGetProductPrice(productCategory, productID);
                    }
                    break;
            }

        }
    }

    // Call this when product is bought
    // Used to update the stock
    public void UpdateProductStock()
    {
        // Only the stock number changes here; switching to sold out is left to
        // UpdateAllProductData.
        if (!isProduct) return;

        bool hasStock = clGameRefs.pShop.mProductHaveStock(productCategory);
        if (hasStock)
        {
            productStock.text = clGameRefs.pShop.mGetProductStock(productCategory, productID).ToString();
        }
    }

    public void UpdateAllProductData()
    {
        if (!isProduct) return;

        UpdateProductLevel();
        UpdateProductPriceTag();
        UpdateProductStock();

        // Call this last, so the state transition can be done
        bool isAvailable = clGameRefs.pShop.mIsProductAvailable(productCategory, productID);
        // SetCannotBuyState hides the cost and stock groups that were just refreshed above.
        if (!isAvailable)
        {
            // Cant be bought, so just show sold out
            SetCannotBuyState();
        }
    }
}
