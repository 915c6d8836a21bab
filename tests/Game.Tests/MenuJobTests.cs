// Menu jobs through the host: navigation (J2), options (J21), leaderboard (J26), rate/like/share (J27), the boot
// promo (J28), popups (J29) and the wallet and token widgets (J31).
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class MenuJobTests
{
	/// <summary>
	/// Resolved through the game's references on every use, so after each Scene.Boot it reaches the
	/// menu manager of that boot.
	/// </summary>
	static clMenuManager Menu { get { return clGameRefs.pMenuManager.pScript; } }
	/// <summary>
	/// Joins the text of every recorded engine exception with newlines; it serves as the failure
	/// message when the exception count is not zero.
	/// </summary>
	static string Clean() { return string.Join("\n", Engine.Exceptions.ConvertAll(e => e.ToString())); }
	/// <summary>
	/// GetComponentsInChildren without includeInactive skips inactive objects, so only active
	/// popups of type T under the popup manager are returned.
	/// </summary>
	static T[] Popups<T>() where T : clPopup { return Menu.pPopupManager.GetComponentsInChildren<T>(); }

	/// <summary>Takes the result notification a popup's manager posts.</summary>
	public class ResultListener : MonoBehaviour
	{
		public object pResult;
		/// <summary>
		/// The method's name matches the notification registered for this listener; it keeps the
		/// value stored under HASH_RESULT in the notification's data.
		/// </summary>
		public void NTF_GOT_COINS_PACK_POPUP_RESULT(clNotification n) { pResult = n.pData[clPopupManager.HASH_RESULT]; }
	}

	[Fact]
	public void J2_EachMainMenuButtonOpensItsSubmenuAndItsBackButtonReturnsToTheMainMenu()
	{
		Scene.Boot();
		Boot.Do("wait 240");
		// Each tuple holds the notification that opens a submenu, its expected activeSubMenuIndex,
		// its script type, and the notification that leaves it; for example NTF_GO_OPTIONS opens
		// index 14 as clSubOptions.
		var go = new (string, int, Type, string)[] { ("NTF_GO_RUNNERS", 4, typeof(clSubRunners), "NTF_RUNNNER_BACK_BTN"),
			("NTF_GO_MISSIONS_MAIN", 1, typeof(clSubMissionsMain), "NTF_GO_MAIN_MENU"), ("NTF_GO_STORE", 6, typeof(clSubStore), "NTF_BACK_BTN_PRESSED"),
			("NTF_GO_DAILY_REWARD", 7, typeof(clSubDailyReward), "NTF_BACK_BTN_PRESSED"), ("NTF_GO_OPTIONS", 14, typeof(clSubOptions), "NTF_BACK_BTN_PRESSED") };
		foreach (var (open, index, script, back) in go)
		{
			Boot.Do("tap " + open);
			// The wait lets the submenu switch finish before the index and script are checked.
			Boot.Do("wait 40");
			Assert.Equal(index, Menu.activeSubMenuIndex);
			Assert.IsType(script, Menu.pSubMenu);
			Boot.Do("tap " + back);
			Boot.Do("wait 40");
			Assert.Equal(0, Menu.activeSubMenuIndex);
			// The old submenu is shredded after its spring-out: one submenu is left, the main menu.
			Assert.IsType<clSubMain>(Assert.Single(Object.FindObjectsOfType<clSubMenu>()));
		}
		// The loop's last visited submenu is Options, so NTF_GO_PREVIOUS is expected to return to
		// index 14.
		Boot.Do("tap NTF_GO_PREVIOUS");
		Boot.Do("wait 40");
		Assert.Equal(14, Menu.activeSubMenuIndex);
		Assert.True(Engine.Exceptions.Count == 0, Clean());
	}

	[Fact]
	public void J21_OptionsToggleAndSaveSoundResetTheTutorialRestoreNothingAndTenResetsOpenTheAdTestSuite()
	{
		// The returned save folder is passed back to Scene.Boot at the end, so the second start
		// reads what this one saved.
		string save = Scene.Boot();
		Boot.Do("wait 240");
		Boot.Do("tap NTF_GO_OPTIONS");
		Boot.Do("wait 40");
		var options = (clSubOptions)Menu.pSubMenu;
		clSoundManager sound = clGameRefs.pSoundManager;
		// The starting flags are recorded so the checks hold whichever way they start; each tap
		// below flips one of them.
		bool sfx = sound.mGetSoundCapabilities(), music = sound.mGetMusicCapabilities();
		Boot.Do("tap NTF_SOUND_BTN");
		Boot.Do("tap NTF_MUSIC_BTN");
		Assert.Equal((!sfx, !music), (sound.mGetSoundCapabilities(), sound.mGetMusicCapabilities()));
		// The labels show the new state: sound that started on reads "sfx off" after one tap.
		Assert.Equal((sfx ? "sfx off" : "sfx on", music ? "music off" : "music on"), (options.txtSfx.text, options.txtMusic.text));

		// A profile past its tutorial, saved, so the second start below tells the reset was saved.
		clGameRefs.pProfileManager.mSetTutorial(false);
		clGameRefs.pProfileManager.mSaveData();
		Boot.Do("tap NTF_RESET_TUTORIAL_BTN");
		// The reset sets the tutorial flag back to true right away, without waiting any frames.
		Assert.True(clGameRefs.pProfileManager.mGetTutorial());
		Assert.Equal("Tutorial has been reset", Assert.Single(Popups<clPopupOk>()).message.text);
		Boot.Do("tap NTF_POPUP_BTN_PRESSED_A");
		// Pressing button A closes the only popup, so none is left.
		Assert.Empty(Popups<clPopup>());

		// The store holds no purchase: the restore succeeds with nothing to restore and the game says so; nothing is granted.
		Boot.Do("tap NTF_RESTORE_PURCHASES_BTN");
		Boot.Do("wait 3");
		Assert.Equal("Transactions have been restored!", Assert.Single(Popups<clPopupOk>()).message.text);
		Assert.Equal(0, clGameRefs.pPlayer.mGetCoins());
		Assert.False(clGameRefs.pProfileManager.mGetNoAds());
		Boot.Do("tap NTF_POPUP_BTN_PRESSED_A");

		// Ten resets in a row: the tenth calls the ad network's test suite; each press left its popup.
		TextWriter console = Console.Out;
		// Console output is captured here; the finally block restores the original writer even if
		// an assertion inside fails.
		var ads = new StringWriter();
		Console.SetOut(ads);
		try
		{
			// Nine presses must not yet reach the test suite; the tenth, below, must.
			for (int i = 0; i < 9; i++) Boot.Do("tap NTF_RESET_TUTORIAL_BTN");
			Assert.DoesNotContain("test suite", ads.ToString());
			Boot.Do("tap NTF_RESET_TUTORIAL_BTN");
		}
		finally { Console.SetOut(console); }
		Assert.Contains("[Ads] test suite", ads.ToString());
		// No popup is dismissed during the ten presses, so each press's OK popup is still open.
		Assert.Equal(10, Popups<clPopupOk>().Length);
		Assert.True(Engine.Exceptions.Count == 0, Clean());

		// A second start reads sound.dat and the profile the options saved.
		Scene.Boot(save);
		Boot.Do("wait 240");
		Assert.Equal((!sfx, !music), (clGameRefs.pSoundManager.mGetSoundCapabilities(), clGameRefs.pSoundManager.mGetMusicCapabilities()));
		Assert.True(clGameRefs.pProfileManager.mGetTutorial());
	}

	[Fact]
	public void J26_LeaderboardWhenNotSignedInSignsInAndShowsNothing()
	{
		Scene.Boot();
		Boot.Do("wait 240");
		// The log of the tap and of the wait are joined, so a sign-in message logged in either
		// counts.
		string log = Boot.Do("tap NTF_LEADERBOARD_BTN") + Boot.Do("wait 3");
		Assert.Contains("PlayGames: sign-in unavailable", log);
		Assert.DoesNotContain("ShowLeaderboardUI", log);
		Assert.False(clGameCenterWrapper.pInstance.mIsUserAuthenticated());
		Assert.True(Engine.Exceptions.Count == 0, Clean());
	}

	[Fact]
	public void J27_RateOpensTheStoreLikeAndShareGoThroughTheAndroidBridge()
	{
		string save = Scene.Boot();
		// The file's first line is played before rate and like; the remaining lines are played
		// later to reach the results screen.
		string[] lines = File.ReadAllLines(Path.Combine("host", "example.txt"));
		Boot.Do(lines[0]);
		Assert.Contains("Application.OpenURL market://details?id=", Boot.Do("tap NTF_RATE_GAME"));
		Assert.Contains("AndroidTools.mCallFacebook", Boot.Do("tap NTF_TELBETOR_LIKE"));

		// Share is on the results screen: play the example run to it.
		foreach (string line in lines.Skip(1)) Boot.Do(line);
		// Index 5 is the submenu the example run is expected to end on.
		Assert.Equal(5, Menu.activeSubMenuIndex);
		string log = Boot.Do("tap NTF_SHARE_PRESSED");
		Assert.Contains("android.content.Intent.setAction", log);
		Assert.Contains("UnityPlayer.currentActivity", log);
		Assert.Contains("startActivity", log);
		// Sharing leaves exactly one PNG file in the save folder.
		Assert.Single(Directory.GetFiles(save, "*.png"));
		Assert.True(Engine.Exceptions.Count == 0, Clean());
	}

	[Fact]
	public void J28_ThePromoShowsAtBootUnlessThePlayerHasNoAds()
	{
		string save = Scene.Boot();
		Assert.Contains("Unity3dHelper.showPromotion", Boot.Do("wait 240"));
		// What a granted purchase does (clIAPManager.mApplyPurchase): no-ads set and saved.
		clGameRefs.pProfileManager.mSetNoAds(true);
		clGameRefs.pProfileManager.mSaveData();
		Scene.Boot(save);
		string log = Boot.Do("wait 240");
		// This line proves the second boot reached the main menu, so the missing promotion is not
		// just a boot that never finished.
		Assert.Contains("menu=0 state=MainMenu", log);
		Assert.DoesNotContain("showPromotion", log);
		Assert.True(Engine.Exceptions.Count == 0, Clean());
	}

	[Fact]
	public void J29_TheCoinPackPopupOpensUnderThePopupsAndItsCancelPostsTheResultAndClosesIt()
	{
		Scene.Boot();
		Boot.Do("wait 240");
		Boot.Do("tap NTF_GO_STORE");
		Boot.Do("wait 40");
		Boot.Do("tap NTF_REQUEST_COINPACKS_POPUP");
		clPopupCoinPacks popup = Assert.Single(Popups<clPopupCoinPacks>());
		Assert.Equal((5, -21f), (popup.popupType, popup.zOrder));
		// The cancel button posts the self-cancel notification, and its hash is the popup's ID as
		// a string, as is button D's.
		Assert.Equal(("NTF_POPUP_BTN_PRESSED_SELF_CANCEL", popup.popupID.ToString()), (popup.buttonCancel.touchUpNotification, popup.buttonCancel.touchNotificationHash));
		Assert.Equal(popup.popupID.ToString(), popup.buttonD.touchNotificationHash);

		// A fresh listener object is registered under the notification's name, so its method of
		// that name receives the posted result.
		var listener = new GameObject("Listener").AddComponent<ResultListener>();
		clNotificationCenter.AddObserver(listener, "NTF_GOT_COINS_PACK_POPUP_RESULT");
		Boot.Do("tap NTF_POPUP_BTN_PRESSED_SELF_CANCEL");
		Boot.Do("wait 2");
		Assert.Equal(clPopupManager.RESULT_BTN_SELF_CANCEL, listener.pResult);
		Assert.Empty(Popups<clPopup>());
		// No clPopupCoinPacks is left anywhere in the scene, not just under the popup manager.
		Assert.Empty(Object.FindObjectsOfType<clPopupCoinPacks>());
		Assert.True(Engine.Exceptions.Count == 0, Clean());
	}

	[Fact]
	public void J31_WalletAndTokenWidgetsShowTheBalanceAndRefreshOnTheirBangs()
	{
		Scene.Boot();
		Boot.Do("wait 240");
		Boot.Do("tap NTF_GO_STORE");
		Boot.Do("wait 40");
		clPlayer player = clGameRefs.pPlayer;
		// In the store, both widgets' visual roots must be active.
		Assert.True(Menu.pWallet.visualRoot.activeSelf && Menu.pTokens.visualRoot.activeSelf);
		Assert.Equal((clAuxFunctions.mFormatValue(player.mGetCoins()), clAuxFunctions.mFormatValue(player.mGetTokens())),
			(Menu.pWallet.playerMoney.text, Menu.pTokens.playerTokens.text));

		player.mAddCoins(1500);
		player.mAddTokens(2);
		// Adding to the balance does not change the label by itself; only the bang notifications
		// refresh it.
		Assert.NotEqual(clAuxFunctions.mFormatValue(player.mGetCoins()), Menu.pWallet.playerMoney.text);
		Boot.Do("tap NTF_UPDATE_PLAYER_WALLET_BANG");
		Boot.Do("tap NTF_UPDATE_PLAYER_TOKENS_BANG");
		Assert.Equal((clAuxFunctions.mFormatValue(player.mGetCoins()), clAuxFunctions.mFormatValue(player.mGetTokens())),
			(Menu.pWallet.playerMoney.text, Menu.pTokens.playerTokens.text));
		// Each bang adds its particle at the scene's root.
		Assert.Equal(2, Object.FindObjectsOfType<GameObject>().Count(g => g.name == "parBang(Clone)"));
		Assert.True(Engine.Exceptions.Count == 0, Clean());
	}
}
