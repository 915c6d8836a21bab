// Jobs J16-J20 through the host: store, in-app packs, daily wheel, runners and mission skips, played from the
// menus by the notifications their prefab buttons post. Coins a player would earn in runs are added with the
// game's own clPlayer.mAddCoins.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test boots a new profile, drives the menus with Boot.Do commands and reads wallet, shop and
/// mission data through clGameRefs. It then checks that Engine.Exceptions stayed empty, and boots
/// again from the returned save to see that the same values were kept.
/// </summary>
public class EconomyJobTests
{
	/// <summary>
	/// cPOWERUPS is the consumables category of the shop; it holds the powerup timer of J17, the
	/// wheel's store prizes of J19 and the mission skips product cSKIPS of J16.
	/// </summary>
	const int cPOWERUPS = clShopDefs.cSHOP_CATEGORY_CONSUMABLES, cSKIPS = clCategoryConsumablesDefs.cSHOP_PRODUCT_MISSION_SKIPS;

	/// <summary>Starts the game (a new profile, or the one in save) and waits for the main menu.</summary>
	static string Start(string save = null) { save = Scene.Boot(save); Boot.Do("wait 240"); return save; }
	/// <summary>
	/// Reaches the menu now on screen, such as the store or the wheel, through the first live
	/// object of that type.
	/// </summary>
	static T Live<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
	/// <summary>
	/// Gives null when no popup of that type is open, so Assert.Null on it shows that a popup has
	/// closed.
	/// </summary>
	static clPopup Popup(int type) { return UnityEngine.Object.FindObjectsOfType<clPopup>().FirstOrDefault(p => p.popupType == type); }
	/// <summary>
	/// Parses the digits after " runner=" in the status line; when the field is absent the match is
	/// empty and int.Parse throws a FormatException.
	/// </summary>
	static int Runner() { return int.Parse(System.Text.RegularExpressions.Regex.Match(Boot.Status(), @" runner=(\d+)").Groups[1].Value); }
	/// <summary>
	/// Joins the recorded exceptions one per line, as the message of the final assertion.
	/// </summary>
	static string Clean() { return string.Join("\n", Engine.Exceptions.ConvertAll(e => e.ToString())); }

	[Fact]
	public void J17StoreBuysAPowerupWithCoinsAndSavesItOrSaysNotEnoughCoins()
	{
		// The save is kept so that the end of the test can boot it again and compare the persisted
		// values.
		string save = Start();
		Boot.Do("tap NTF_GO_STORE");
		Boot.Do("wait 120");
		Assert.Contains("menu=6", Boot.Status());
		// The timer's block is found among the swipe list's blocks; the tap command carries both
		// hashes of its button, so that the posted notification names this block.
		clSWBStoreProduct block = Live<clSubStore>().swipeControl.blocks.OfType<clSWBStoreProduct>()
			.First(b => b.isProduct && b.productCategory == clConstants.CATEGORY_POWERUPS && b.productID == clConstants.POWERUPS_TIMER);
		string buy = "tap NTF_STORE_PRODUCT_BUTTON_PRESSED " + block.button.touchNotificationHash + " " + block.button.touchNotificationHash2;
		// The price comes from the shop, so the arithmetic below holds whatever the timer costs.
		int price = clGameRefs.pShop.mGetProductPrice(cPOWERUPS, clConstants.POWERUPS_TIMER);

		// No coins: the not-enough popup, nothing bought.
		Boot.Do(buy);
		Assert.Equal("not enough coins", ((clPopupOk)Popup(clPopupManager.POPUP_ID_OK_A)).caption.text);
		Assert.Equal(0, clGameRefs.pShop.mGetProductStock(cPOWERUPS, clConstants.POWERUPS_TIMER));
		Boot.Do("tap NTF_POPUP_BTN_PRESSED_A");
		Assert.Null(Popup(clPopupManager.POPUP_ID_OK_A));

		// The wallet is 0, so adding price + 100 should leave exactly 100 after one purchase: with
		// a price of 500 it goes to 600, then back to 100.
		clGameRefs.pPlayer.mAddCoins(price + 100);
		Boot.Do(buy);
		Assert.Equal(100, clGameRefs.pPlayer.mGetCoins());
		Assert.Equal(1, clGameRefs.pShop.mGetProductStock(cPOWERUPS, clConstants.POWERUPS_TIMER));
		// The block's stock label must follow the shop data, not only the data itself.
		Assert.Equal("1", block.productStock.text);
		Assert.True(Engine.Exceptions.Count == 0, Clean());

		// Booting from the save must bring back both the 100 coins and the single timer.
		Start(save);
		Assert.Equal(100, clGameRefs.pPlayer.mGetCoins());
		Assert.Equal(1, clGameRefs.pShop.mGetProductStock(cPOWERUPS, clConstants.POWERUPS_TIMER));

		// An upgrade sells level by level up to its cap of 4; then its block is sold out, with no button.
		Boot.Do("tap NTF_GO_STORE");
		Boot.Do("wait 120");
		clSWBStoreProduct upgrade = Live<clSubStore>().swipeControl.blocks.OfType<clSWBStoreProduct>().First(b => b.isProduct && b.productCategory == clConstants.CATEGORY_UPGRADES);
		// 100000 coins is meant to keep the price from stopping any of the four level purchases.
		clGameRefs.pPlayer.mAddCoins(100000);
		// The button is checked before each of the four taps; after the fourth the level is 4 and
		// the button is hidden.
		for (int i = 0; i < 4; i++)
		{
			Assert.True(upgrade.button.gameObject.activeSelf);
			Boot.Do("tap NTF_STORE_PRODUCT_BUTTON_PRESSED " + upgrade.button.touchNotificationHash + " " + upgrade.button.touchNotificationHash2);
		}
		Assert.Equal(4, clGameRefs.pShop.mGetProductLevel(clConstants.CATEGORY_UPGRADES, upgrade.productID));
		Assert.False(upgrade.button.gameObject.activeSelf);
	}

	[Fact]
	public void J18CoinPackFailsUnpaidAndIsGrantedWithNoAdsWhenTheStorePays()
	{
		string save = Start();
		// The wallet's "+" button posts NTF_REQUEST_COINPACKS_POPUP; button A buys the first pack.
		Boot.Do("tap NTF_REQUEST_COINPACKS_POPUP");
		Assert.NotNull(Popup(clPopupManager.POPUP_ID_COIN_PACK_A));
		// Without a granted SKU the purchase fails: the pack popup closes, an OK popup captioned
		// ERROR opens and the wallet and the no-ads flag stay unchanged.
		Boot.Do("tap NTF_POPUP_BTN_PRESSED_A");
		Boot.Do("wait 5");
		Assert.Null(Popup(clPopupManager.POPUP_ID_COIN_PACK_A));
		Assert.Equal("ERROR", ((clPopupOk)Popup(clPopupManager.POPUP_ID_OK_A)).caption.text);
		Assert.Equal(0, clGameRefs.pPlayer.mGetCoins());
		Assert.False(clGameRefs.pProfileManager.mGetNoAds());
		Boot.Do("tap NTF_POPUP_BTN_PRESSED_A");

		// The store grants the first pack's SKU, as the game's IAP manager names it.
		OnePF.OpenIAB.TestGrantSku = (string)typeof(clIAPManager).GetField("SKU_COINS_A", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(clGameRefs.pIAPManager);
		Boot.Do("tap NTF_REQUEST_COINPACKS_POPUP");
		Boot.Do("tap NTF_POPUP_BTN_PRESSED_A");
		Boot.Do("wait 5");
		// Coin product 0 is the first pack; since the wallet was 0, it must now hold exactly that
		// quantity, and the purchase also sets the no-ads flag.
		int pack = clGameRefs.pShop.mGetProductQuantity(clShopDefs.cSHOP_CATEGORY_COINS, 0);
		Assert.Equal(pack, clGameRefs.pPlayer.mGetCoins());
		Assert.True(clGameRefs.pProfileManager.mGetNoAds());
		Assert.Null(Popup(clPopupManager.POPUP_ID_OK_A));
		Assert.True(Engine.Exceptions.Count == 0, Clean());

		Start(save);
		Assert.Equal(pack, clGameRefs.pPlayer.mGetCoins());
		Assert.True(clGameRefs.pProfileManager.mGetNoAds());
	}

	[Fact]
	public void J19WheelSpinTakesATokenCollectGivesThePrizeAndNoTokenAsksForTokenPacks()
	{
		string save = Start();
		Boot.Do("tap NTF_GO_DAILY_REWARD");
		Boot.Do("wait 60");
		Assert.Contains("menu=7", Boot.Status());
		clSubDailyReward wheel = Live<clSubDailyReward>();
		// The stock of consumables products 0 to 13 is recorded before the spin, so that the whole
		// array can be compared once the prize is collected.
		int[] stock = Enumerable.Range(0, 14).Select(i => clGameRefs.pShop.mGetProductStock(cPOWERUPS, i)).ToArray();

		// A new profile starts with one token, which the Go button spends.
		Assert.Equal(1, clGameRefs.pPlayer.mGetTokens());
		Boot.Do("tap NTF_GO_BTN_PRESSED");
		Assert.Equal(0, clGameRefs.pPlayer.mGetTokens());
		Assert.Equal(clSubDailyReward.STATE_SPINNING, wheel.currentState);
		// 600 frames give the wheel time to stop and wait for the collect button.
		Boot.Do("wait 600");
		Assert.Equal(clSubDailyReward.STATE_WAIT_USER_COLLECT, wheel.currentState);
		// The prize is the cPrizeArray entry that prizeListIndexes maps the wheel's prizeIndex to.
		clSubDailyReward.stPrizesList prize = clSubDailyReward.cPrizeArray[clSubDailyReward.prizeListIndexes[wheel.prizeIndex]];
		Boot.Do("tap NTF_COLLECCT_BTN_PRESSED");
		// Only a gold prize moves coins off 0 and only a token prize moves tokens; a store prize
		// with productID 3 and amount 2 adds 2 to stock[3] and leaves every other entry as
		// recorded.
		int coins = prize.prizeType == clSubDailyReward.PRIZE_TYPE_GOLD ? prize.amount : 0;
		Assert.Equal(coins, clGameRefs.pPlayer.mGetCoins());
		Assert.Equal(prize.prizeType == clSubDailyReward.PRIZE_TYPE_TOKEN ? prize.amount : 0, clGameRefs.pPlayer.mGetTokens());
		if (prize.prizeType == clSubDailyReward.PRIZE_TYPE_STORE) stock[prize.productID] += prize.amount;
		Assert.Equal(stock, Enumerable.Range(0, 14).Select(i => clGameRefs.pShop.mGetProductStock(cPOWERUPS, i)).ToArray());

		// Back to idle with no token left: the token packs popup.
		Boot.Do("wait 120");
		// Taking away the current count leaves zero tokens, whatever the prize gave.
		clGameRefs.pPlayer.mDecTokens(clGameRefs.pPlayer.mGetTokens());
		Boot.Do("tap NTF_GO_BTN_PRESSED");
		// With no token, the Go button opens coin pack popup C and the wheel stays idle instead of
		// spinning.
		Assert.NotNull(Popup(clPopupManager.POPUP_ID_COIN_PACK_C));
		Assert.Equal(clSubDailyReward.STATE_IDLE, wheel.currentState);
		Assert.True(Engine.Exceptions.Count == 0, Clean());

		Start(save);
		Assert.Equal(coins, clGameRefs.pPlayer.mGetCoins());
		Assert.Equal(stock, Enumerable.Range(0, 14).Select(i => clGameRefs.pShop.mGetProductStock(cPOWERUPS, i)).ToArray());
	}

	[Fact]
	public void J20RunnerIsBoughtWithCoinsOrRefusedThenSelectedAndPlayed()
	{
		string save = Start();
		Boot.Do("tap NTF_GO_RUNNERS");
		Boot.Do("wait 60");
		Assert.Contains("menu=4", Boot.Status());
		clSubRunners runners = Live<clSubRunners>();
		// The player's swipe leftwards brings another runner to the middle: on a new profile, one not owned yet.
		Assert.Equal(0, Runner());
		// A leftward swipe followed by a wait lets the list settle on another runner, whose id
		// must not be 0.
		Boot.Do("swipe -200");
		Boot.Do("wait 120");
		int id = Runner();
		Assert.NotEqual(0, id);
		// A brief tap after the swipe flings the list no further.
		Boot.Do("left");
		Boot.Do("wait 120");
		Assert.Equal(id, Runner());
		int price = clGameRefs.pShop.mGetProductPrice(clShopDefs.cSHOP_CATEGORY_CHARACTERS, id);

		// The first press comes with an empty wallet: the not-enough popup opens and no stock of
		// the runner is given.
		Boot.Do("tap NTF_BUY_OR_SELECT_RUNNER");
		Assert.Equal("not enough coins", ((clPopupOk)Popup(clPopupManager.POPUP_ID_OK_A)).caption.text);
		Assert.Equal(0, clGameRefs.pShop.mGetProductStock(clShopDefs.cSHOP_CATEGORY_CHARACTERS, id));
		Boot.Do("tap NTF_POPUP_BTN_PRESSED_A");

		// Exactly the price is added, so the purchase must bring the wallet back to 0.
		clGameRefs.pPlayer.mAddCoins(price);
		Boot.Do("tap NTF_BUY_OR_SELECT_RUNNER");
		Boot.Do("wait 5");
		Assert.Equal(0, clGameRefs.pPlayer.mGetCoins());
		Assert.Equal(1, clGameRefs.pShop.mGetProductStock(clShopDefs.cSHOP_CATEGORY_CHARACTERS, id));
		Assert.Equal("select", runners.pSelectButtonText.text);
		// Once owned, the runner is no longer offered for sale and the button reads "select".
		Assert.False(clGameRefs.pShop.mIsProductAvailable(clShopDefs.cSHOP_CATEGORY_CHARACTERS, id));

		// Owned now: the same button selects it and starts the run with that character.
		Boot.Do("tap NTF_BUY_OR_SELECT_RUNNER");
		Boot.Do("wait 120");
		// The chosen id must reach the player profile, the run's game data and the live runner's
		// script.
		Assert.Equal(id, clGameRefs.pPlayer.mGetCharacterID());
		Assert.Equal(id, clGameData.pRunner.pID);
		Assert.Equal(id, clGameRefs.pRunner.pScript.pID);
		Assert.Contains("state=Game", Boot.Status());
		Assert.True(Engine.Exceptions.Count == 0, Clean());

		// The selection and ownership must survive a reboot from the save.
		Start(save);
		Assert.Equal(id, clGameRefs.pPlayer.mGetCharacterID());
		Assert.Equal(1, clGameRefs.pShop.mGetProductStock(clShopDefs.cSHOP_CATEGORY_CHARACTERS, id));
	}

	[Fact]
	public void J16MissionSkipBuysSkipsForCoinsThenSkipsAMission()
	{
		string save = Start();
		Boot.Do("tap NTF_GO_MISSIONS_MAIN");
		Boot.Do("wait 120");
		Assert.Contains("menu=1", Boot.Status());

		// No skips and no coins: buy offer, then not enough coins, then the coin packs.
		Boot.Do("tap NTF_MISSION_SKIP_1");
		// Each yes/no popup is told apart by its resultNotificationName: first the offer of skips,
		// then the offer of coins, which leads to coin pack A; that pack is cancelled.
		Assert.Equal("NTF_MISSION_POPUP_GET_SKIPS", Popup(clPopupManager.POPUP_ID_YES_NO_A).resultNotificationName);
		Boot.Do("tap NTF_POPUP_BTN_PRESSED_A");
		Assert.Equal("NTF_MISSION_POPUP_DO_GET_COINS", Popup(clPopupManager.POPUP_ID_YES_NO_A).resultNotificationName);
		Boot.Do("tap NTF_POPUP_BTN_PRESSED_A");
		Assert.NotNull(Popup(clPopupManager.POPUP_ID_COIN_PACK_A));
		Boot.Do("tap NTF_POPUP_BTN_PRESSED_SELF_CANCEL");

		// Exactly the price is added, so buying skips empties the wallet and sets the stock to the
		// product's pQuantity.
		int price = clGameRefs.pShop.mGetProductPrice(cPOWERUPS, cSKIPS);
		clGameRefs.pPlayer.mAddCoins(price);
		Boot.Do("tap NTF_MISSION_SKIP_1");
		Boot.Do("tap NTF_POPUP_BTN_PRESSED_A");
		Assert.Equal(0, clGameRefs.pPlayer.mGetCoins());
		Assert.Equal(clCategoryConsumablesDefs.cSHOP_PRODUCT_MISSION_SKIPS_DEF.pQuantity, clGameRefs.pShop.mGetProductStock(cPOWERUPS, cSKIPS));

		// With skips: confirm, the mission is completed, one skip spent and a new mission comes in.
		int mission = clMissionSystem.missionSlots[0].missionID;
		Boot.Do("tap NTF_MISSION_SKIP_1");
		Assert.Equal("NTF_MISSION_POPUP_DO_SKIP_MISSION", Popup(clPopupManager.POPUP_ID_YES_NO_A).resultNotificationName);
		Boot.Do("tap NTF_POPUP_BTN_PRESSED_A");
		// The skip marks the mission completed in the profile's data and spends one skip, leaving
		// pQuantity - 1.
		Assert.Equal(1, clMissionSystem.pProfilesMissionData.pStatus[mission].pCompleted);
		Assert.Equal(clCategoryConsumablesDefs.cSHOP_PRODUCT_MISSION_SKIPS_DEF.pQuantity - 1, clGameRefs.pShop.mGetProductStock(cPOWERUPS, cSKIPS));
		// After 240 frames a new mission must have taken slot 0.
		Boot.Do("wait 240");
		Assert.NotEqual(mission, clMissionSystem.missionSlots[0].missionID);
		Assert.True(Engine.Exceptions.Count == 0, Clean());

		// The completion and the remaining skips must both come back from the save.
		Start(save);
		Assert.Equal(1, clMissionSystem.pProfilesMissionData.pStatus[mission].pCompleted);
		Assert.Equal(clCategoryConsumablesDefs.cSHOP_PRODUCT_MISSION_SKIPS_DEF.pQuantity - 1, clGameRefs.pShop.mGetProductStock(cPOWERUPS, cSKIPS));
	}
}
