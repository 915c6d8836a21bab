// The run's flow jobs through the host (jobs.md §4): pause (J10), consumables and head start (J11), revive (J12),
// the game-over tally (J13), the free gift and video (J14), missions (J15), the tutorial (J23) and ads (J25).
using System.IO;
using UnityEngine;
using Xunit;

public class FlowJobTests
{
	/// <summary>A profile whose first run started (the tutorial flag is cleared and saved then), booted again to its menu.</summary>
	static string AfterTutorial()
	{
		string save = Scene.Boot();
		Boot.Do("wait 240");
		Boot.Do("tap NTF_PLAY_GAME");
		Scene.Boot(save);
		Boot.Do("wait 240");
		return save;
	}

	/// <summary>Frames until the status line holds the text (at most max frames).</summary>
	static string Until(string text, int max = 3000)
	{
		for (int i = 0; i < max && !Boot.Status().Contains(text); i += 10) Boot.Do("wait 10");
		return Boot.Status();
	}

	static float RunnerX() { return clGameRefs.pRunner.pObject.transform.position.x; }
	static string Errors() { return string.Join("\n", Engine.Exceptions.ConvertAll(e => e.ToString())); }
	static int Stock(int product) { return clGameRefs.pShop.mGetProductStock(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, product); }

	[Fact]
	public void J10_PauseStopsTimeContinueResumesRetryAndHomeDiscardTheRun()
	{
		AfterTutorial();
		clGameRefs.pShop.mSetProductStock(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 4, 1);
		Boot.Do("tap NTF_PLAY_GAME");
		Boot.Do("wait 30");
		Boot.Do("tap NTF_IGC_ACTIVATE_CONSUMABLE 4 0");
		Boot.Do("tap NTF_IGC_GO");
		Until("state=Game");
		Boot.Do("tap NTF_BTN_PAUSE");
		Boot.Do("wait 30");
		float x = RunnerX();
		Boot.Do("wait 60");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(x, RunnerX());
		Assert.Contains("menu=1", Boot.Status());
		Assert.Equal(clSubMissionsMain.MODE_PAUSE, clSubMissionsMain.pMenuMode);
		// While time stands, the pause panel has sprung onto the screen, to its pause-mode place.
		clMenuPositionComponent panel = Object.FindObjectOfType<clSubMissionsMain>().pMainPivot;
		Assert.True(panel.IsIdle());
		Assert.Equal(0f, panel.transform.localPosition.x, 3);
		Assert.Equal(0.5f, panel.transform.localPosition.y, 3);

		Boot.Do("tap NTF_MISSION_CONTINUE_BUTTON");
		Boot.Do("wait 60");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(RunnerX() > x);
		Assert.Contains("state=Game", Boot.Status());

		// Retry: the run's coins (the magnet's) are dropped and a new run starts from 0 m; home: the main menu, wallet untouched.
		int wallet = clGameRefs.pPlayer.mGetCoins();
		for (int i = 0; i < 100 && clGameData.pCoins.pAmount == 0; i++) Boot.Do("wait 10");
		Assert.True(clGameData.pCoins.pAmount > 0, Boot.Status());
		Boot.Do("tap NTF_BTN_PAUSE");
		Boot.Do("wait 10");
		Boot.Do("tap NTF_MISSION_RETRY_BUTTON");
		Until("state=Start");
		Assert.Equal(0, clGameData.pCoins.pAmount);
		Assert.Equal(0, clGameData.pDistance.pCurrent);
		Assert.Contains("state=Game", Until("state=Game"));
		Boot.Do("tap NTF_BTN_PAUSE");
		Boot.Do("wait 10");
		Boot.Do("tap NTF_MISSION_HOME_BUTTON");
		Assert.Contains("menu=0 state=MainMenu", Until("state=MainMenu"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(wallet, clGameRefs.pPlayer.mGetCoins());
		Assert.True(Engine.Exceptions.Count == 0, Errors());
	}

	[Fact]
	public void J11_ConsumablesMenuUsesTheStockAndTheHeadStartDropsTheRunnerAhead()
	{
		string save = AfterTutorial();
		clGameRefs.pShop.mSetProductStock(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 1, 1);
		clGameRefs.pShop.mSetProductStock(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 4, 2);
		Boot.Do("tap NTF_PLAY_GAME");
		Boot.Do("wait 60");
		Assert.Contains("menu=12", Boot.Status());
		Assert.Equal(2, Object.FindObjectsOfType<clWgtInGameConsumable>().Length);

		Boot.Do("tap NTF_IGC_ACTIVATE_CONSUMABLE 1 0");
		Boot.Do("tap NTF_IGC_ACTIVATE_CONSUMABLE 4 0");
		Assert.Equal(0, Stock(1));
		Assert.Equal(1, Stock(4));
		Assert.True(clGameData.pGame.pHeadStart.pEnabled);
		Assert.True(clGameData.pGadgets.pMagnet.pEnabled);

		Boot.Do("tap NTF_IGC_GO");
		Until("state=Game");
		// The UFO carries the runner off, counting up to 500 m for head start 1, and drops it that far ahead.
		for (int i = 0; i < 300 && (clGameData.pDistance.pHeadStart == 0 || clMissionSystem.ignoreMissionNotifications); i++) Boot.Do("wait 10");
		Assert.InRange(clGameData.pDistance.pHeadStart, 100, 500);
		Boot.Do("wait 60");
		Assert.True(clGameData.pDistance.pCurrent > clGameData.pDistance.pHeadStart, Boot.Status());
		Assert.True(Engine.Exceptions.Count == 0, Errors());

		// The used stock was saved before the run.
		Scene.Boot(save);
		Boot.Do("wait 240");
		Assert.Equal(0, Stock(1));
		Assert.Equal(1, Stock(4));
	}

	[Fact]
	public void J12_ADeathOffersTheReviveWhichWithStockRevivesTheRunAndWithoutOffersThePack()
	{
		// No stock, no coins: the death opens the revive submenu; the pack is offered, then "not enough coins".
		AfterTutorial();
		Boot.Do("tap NTF_PLAY_GAME");
		Until("state=GameOver");
		Assert.Contains("menu=13", Until("menu=13", 60));
		Boot.Do("tap NTF_WGT_REV_REVIVE");
		Assert.Contains(" popup=no revives left | ", Boot.Status());
		Boot.Do("tap NTF_POPUP_BTN_PRESSED_A");
		Boot.Do("wait 5");
		Assert.Equal(0, Stock(clCategoryConsumablesDefs.cSHOP_PRODUCT_REVIVE));
		Assert.Contains(" popup=not enough coins | ", Boot.Status());
		// OK leads to the coin packs, closed here; left alone, the game-over flow goes on to the results.
		Boot.Do("tap NTF_POPUP_BTN_PRESSED_A");
		Boot.Do("wait 5");
		Assert.Single(Object.FindObjectsOfType<clPopupCoinPacks>());
		Boot.Do("tap NTF_POPUP_BTN_PRESSED_SELF_CANCEL");
		Assert.Contains("menu=5", Until("menu=5"));

		// With 500 coins the pack of 3 is bought at the next death; a revive uses one and the same run goes on.
		clGameRefs.pPlayer.mAddCoins(500 - clGameRefs.pPlayer.mGetCoins() - clGameData.pCoins.pAmount);
		Boot.Do("tap NTF_HOME_PRESSED");
		Until("state=MainMenu");
		Boot.Do("tap NTF_PLAY_GAME");
		Until("state=GameOver");
		Assert.Contains("menu=13", Until("menu=13", 60));
		Boot.Do("tap NTF_WGT_REV_REVIVE");
		Boot.Do("tap NTF_POPUP_BTN_PRESSED_A");
		Assert.Equal(0, clGameRefs.pPlayer.mGetCoins());
		Assert.Equal(3, Stock(clCategoryConsumablesDefs.cSHOP_PRODUCT_REVIVE));
		int distance = clGameData.pDistance.pCurrent;
		Boot.Do("tap NTF_WGT_REV_REVIVE");
		Assert.Equal(2, Stock(clCategoryConsumablesDefs.cSHOP_PRODUCT_REVIVE));
		// The revive rebuilds the runner and the run goes on (the game manager stays in its Revive state).
		Boot.Do("wait 120");
		float x = RunnerX();
		Boot.Do("wait 60");
		string status = Boot.Status();
		Assert.True(RunnerX() > x + 3f, status);
		Assert.True(clGameData.pDistance.pCurrent > distance, status);
		Assert.DoesNotContain("menu=5", status);
		// The status line steers the revived run as any other, and tells a death only at the next one.
		Assert.Matches(@"state=Revive .* lane=\d char=\w+ ahead=", status);
		Assert.DoesNotContain("death=", status);
		Assert.Contains(" death=", Until("state=GameOver"));
		Assert.True(Engine.Exceptions.Count == 0, Errors());
	}

	/// <summary>Jumps about every second while the run lasts (this reaches past 200 m on a new profile).</summary>
	static void JumpUntilDeath()
	{
		for (int i = 0; i < 200 && !Boot.Status().Contains("state=GameOver"); i++) { Boot.Do("right"); Boot.Do("wait 60"); }
	}

	[Fact]
	public void J13_AButtonOnTheResultsSkipsTheCountAndBanksTheRunsCoinsWhichTheSaveKeeps()
	{
		string save = AfterTutorial();
		clGameRefs.pShop.mSetProductStock(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 4, 1);
		Boot.Do("tap NTF_PLAY_GAME");
		Boot.Do("wait 30");
		Boot.Do("tap NTF_IGC_ACTIVATE_CONSUMABLE 4 0");
		Boot.Do("tap NTF_IGC_GO");
		Until("menu=5");
		int runCoins = clGameData.pCoins.pAmount;
		Assert.True(runCoins > 0, Boot.Status());
		Assert.Equal(0, clGameRefs.pPlayer.mGetCoins());
		Boot.Do("tap NTF_HOME_PRESSED");
		Assert.Equal(runCoins, clGameRefs.pPlayer.mGetCoins());
		Assert.Contains("menu=0 state=MainMenu", Until("state=MainMenu"));
		Assert.True(Engine.Exceptions.Count == 0, Errors());

		Scene.Boot(save);
		Boot.Do("wait 240");
		Assert.Equal(runCoins, clGameRefs.pPlayer.mGetCoins());
	}

	[Fact]
	public void J14_NoFillShowsNoVideoButtonAndTheGiftComesAfterItsTime()
	{
		AfterTutorial();
		Boot.Do("tap NTF_PLAY_GAME");
		Until("menu=5");
		clSubGameOver results = Object.FindObjectOfType<clSubGameOver>();
		Assert.False(results.pFreeCoinsPivot.activeSelf);
		Assert.False(results.pGiftPivot.activeSelf);

		// Five minutes on the main menu: the next results offer the gift, which pays 300 coins.
		Boot.Do("tap NTF_HOME_PRESSED");
		Until("state=MainMenu");
		Scene.Frames((int)((clSubGameOver.nextGiftTime - Time.time) * 60f) + 60);
		Boot.Do("tap NTF_PLAY_GAME");
		Until("menu=5");
		results = Object.FindObjectOfType<clSubGameOver>();
		Assert.False(results.pFreeCoinsPivot.activeSelf);
		Assert.True(results.pGiftPivot.activeSelf);
		int coins = clGameRefs.pPlayer.mGetCoins() + clGameData.pCoins.pAmount;
		Boot.Do("tap NTF_GIFT_BTN");
		Assert.Equal(coins + 300, clGameRefs.pPlayer.mGetCoins());
		Assert.True(Engine.Exceptions.Count == 0, Errors());
	}

	[Fact]
	public void J15_MissionProgressesInTheRunItsSequencerFollowsAndTheTallyPaysItsReward()
	{
		AfterTutorial();
		Assert.Equal("run 200m in one game", clMissionDefs.missionDefinitions[clMissionSystem.missionSlots[1].missionID].missionDesc);
		clGameRefs.pShop.mSetProductStock(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 4, 1);
		Boot.Do("tap NTF_PLAY_GAME");
		Boot.Do("wait 30");
		Boot.Do("tap NTF_IGC_ACTIVATE_CONSUMABLE 4 0");
		Boot.Do("tap NTF_IGC_GO");
		JumpUntilDeath();
		Assert.True(clGameData.pDistance.pCurrent >= 200, Boot.Status());
		// The coin mission counted the run's coins; the 200 m one is done.
		Assert.True(clGameData.pCoins.pAmount > 0);
		Assert.Equal(clGameData.pCoins.pAmount, clMissionSystem.missionSlots[0].executedAmount);
		Assert.Equal(1, clMissionSystem.missionSlots[1].missionDone);
		Assert.Contains("menu=8", Until("menu=8"));
		int runCoins = clGameData.pCoins.pAmount;
		for (int i = 0; i < 20 && !Boot.Status().Contains("menu=1"); i++) { Boot.Do("wait 60"); Boot.Do("tap NTF_MISSION_SEQ_NEXT_BUTTON"); }
		Assert.Contains("menu=1", Boot.Status());
		Assert.Equal(clSubMissionsMain.MODE_REWARD, clSubMissionsMain.pMenuMode);
		int reward = clMissionSystem.rewardAmmountForLastRun;
		Assert.True(reward > 0);
		Boot.Do("wait 120");
		Boot.Do("tap NTF_MISSION_OK_BUTTON");
		Assert.Contains("menu=5", Until("menu=5"));
		Boot.Do("tap NTF_HOME_PRESSED");
		Assert.Equal(runCoins + reward, clGameRefs.pPlayer.mGetCoins());
		Assert.True(Engine.Exceptions.Count == 0, Errors());
	}

	[Fact]
	public void J23_FirstRunPlaysTheTutorialItsTriggersAdvanceItAndDyingRestartsIt()
	{
		Scene.Boot();
		string[] lines = File.ReadAllLines(Path.Combine("host", "example.txt"));
		for (int i = 0; i < 3; i++) Boot.Do(lines[i]);
		Assert.False(clGameRefs.pProfileManager.mGetTutorial());
		Assert.Equal(clGameData.enGameStart.Tutorial, clGameData.pGame.pStartWith);
		Assert.NotNull(clGameRefs.pTutorial);
		string first = clGameRefs.pTutorial.pScript.text.text;
		Boot.Do(lines[3]);
		Boot.Do(lines[4]);
		Assert.NotEqual(first, clGameRefs.pTutorial.pScript.text.text);

		// No jump at the gap: the runner dies and the tutorial starts again.
		Until("state=GameOver");
		Until("state=Start");
		Assert.Equal(clGameData.enGameStart.Tutorial, clGameData.pGame.pStartWith);
		for (int i = 0; i < 60 && clGameRefs.pTutorial == null; i++) Boot.Do("wait 10");
		Assert.Single(Object.FindObjectsOfType<clTutorial3D>());
		for (int i = 0; i < 30 && clGameRefs.pTutorial.pScript.text.text == ""; i++) Boot.Do("wait 10");
		Assert.Equal(first, clGameRefs.pTutorial.pScript.text.text);
		Assert.True(Engine.Exceptions.Count == 0, Errors());
	}

	/// <summary>A run to its results, noting whether the interstitial's wait (Idle) and the "requesting ad" popup were seen.</summary>
	static (bool idle, bool popup) RunToResults()
	{
		Boot.Do("tap NTF_PLAY_GAME");
		Until("state=GameOver");
		bool idle = false, popup = false;
		for (int i = 0; i < 1200 && !Boot.Status().Contains("menu=5"); i++)
		{
			Boot.Do("wait 1");
			idle |= Boot.Status().Contains("state=Idle");
			popup |= Object.FindObjectOfType<clPopupNoButtons>() != null;
		}
		Assert.Contains("menu=5", Boot.Status());
		return (idle, popup);
	}

	[Fact]
	public void J25_NoFillNoInterstitialATestFillShowsItBeforeTheResultsANoAdsPlayerGetsNone()
	{
		AfterTutorial();
		Assert.Equal((false, true), RunToResults());
		try
		{
			Ads.AdNetwork.TestFill = true;
			Boot.Do("tap NTF_HOME_PRESSED");
			Until("state=MainMenu");
			Assert.Equal((true, false), RunToResults());
			Assert.False(Ads.AdNetwork.IsLoaded(Ads.AdType.Interstitial));

			clGameRefs.pProfileManager.mSetNoAds(true);
			Boot.Do("tap NTF_HOME_PRESSED");
			Until("state=MainMenu");
			Assert.Equal((false, false), RunToResults());
		}
		finally { Ads.AdNetwork.TestFill = false; }
		Assert.True(Engine.Exceptions.Count == 0, Errors());
	}
}
