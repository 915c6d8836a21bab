// Jobs J4-J9, J24 played through the host in normal runs: each test boots a fresh profile and sets its tutorial
// flag off through the game's own clProfileManager.mSetTutorial(false) (the options' reset, in reverse), then taps Play.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayJobTests
{
	static object F(object o, string name)
	{
		for (Type t = o.GetType(); t != null; t = t.BaseType)
			if (t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) is FieldInfo f) return f.GetValue(o);
		return null;
	}
	static string Char() { return F(clGameRefs.pRunner.pScript, "pCharState").ToString(); }
	static Vector3 R() { return clGameRefs.pRunner.pTransform.position; }
	static string Errors() { return string.Join("\n", Engine.Exceptions.ConvertAll(e => e.ToString())); }

	/// <summary>A normal run: new profile, tutorial off, Play, then frames until the runner runs.</summary>
	static void StartRun(Action beforePlay = null)
	{
		Scene.Boot();
		UnityEngine.Random.seed = 7;	// the layout mixer's order, so each run is the same
		Boot.Do("wait 240");
		clGameRefs.pProfileManager.mSetTutorial(false);
		beforePlay?.Invoke();
		Boot.Do("tap NTF_PLAY_GAME");
		if (beforePlay == null) Boot.Do("wait 200");
	}

	/// <summary>Plays as a player would, reading each status line: a double jump at a gap 1 ahead and, when avoiding, what
	/// its ahead= field asks for within 4.5: jump with boost, slide, or lane change. A lane-0 slide bar is passed by lane change:
	/// its collider (host/Prefabs.cs, raised for lane 1's bar, 1 higher) still meets the sliding runner there.</summary>
	static void Pilot(int frames, bool avoid, Func<bool> until)
	{
		string status = Boot.Status();
		for (int i = 0; i < frames && !until(); i += 2)
		{
			Match m = Regex.Match(status, @" lane=(\d) char=Run ahead=(\w+)@([\d.]+)");
			string a = m.Groups[2].Value, lane = m.Groups[1].Value;
			float d = m.Success ? float.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture) : 99f;
			if (a == "GAP" && d <= 1f) { Boot.Do("right"); Boot.Do("wait 20"); Boot.Do("right"); }
			else if (!avoid || d > 4.5f) { }
			else if (a == "JUMP" || a == "JUMPX2") { Boot.Do("right"); Boot.Do("wait 12"); Boot.Do("right"); }
			else if (a == "TRACK" || (a == "SLIDE" && lane == "0")) { Boot.Do("left"); Boot.Do("wait 30"); }
			else if (a == "SLIDE") Boot.Do("right");
			status = Boot.Do("wait 2");
		}
	}

	[Fact]
	public void J4_LeftChangesLaneRightJumpsAndASecondRightBoosts()
	{
		StartRun();
		Assert.Equal("Run", Char());
		Boot.Do("left");
		Boot.Do("wait 40");
		Assert.Equal(1, clGameData.pRunner.pTrackNum);
		Assert.Equal(clGameDefs.cTRACK_TOP_ZORDER, R().z);
		Assert.Equal(0.34f, clGameRefs.pRunner.pTransform.Find("Character").localPosition.y, 3);	// the top lane's body height
		Assert.Equal(1, clGameData.pRunner.pCount.pTrack);
		float ground = R().y;
		Boot.Do("right");
		Assert.Equal("Jump", Char());
		Boot.Do("wait 10");
		Assert.True(R().y > ground + 0.5f, "no jump: y " + R().y);
		Boot.Do("right");
		Assert.Equal("JumpBoost", Char());
		float boosted = R().y;
		Boot.Do("wait 10");
		Assert.True(R().y > boosted + 0.5f, "no boost: y " + boosted + " then " + R().y);
		Boot.Do("wait 120");
		Assert.Equal("Run", Char());
		Assert.True(Engine.Exceptions.Count == 0, Errors());
	}

	static string Game() { return F(clGameRefs.pGameManager, "pPrgCtrl").ToString(); }

	[Fact]
	public void J5_CoinsPassedAreCountedAndTheCoinsX2ConsumableDoublesThem()
	{
		// The first layout (Monkey Start) always lays 4 coins on lane 0 before 60 m.
		StartRun();
		Pilot(900, true, () => clGameData.pDistance.pCurrent >= 60);
		Assert.Equal(4, clGameData.pCoins.pAmount);

		// A coins x2 bottle in stock, as a purchase leaves it: the in-game consumables menu opens and its button applies it.
		StartRun(() => clGameRefs.pShop.mSetProductStock(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 5, 1));
		Boot.Do("wait 60");
		Assert.Contains("menu=" + clMenuManager.SUB_IDX_INGAME_CONSUMABLES + " ", Boot.Status());
		Boot.Do("tap NTF_IGC_ACTIVATE_CONSUMABLE 5 0");
		Boot.Do("tap NTF_IGC_GO");
		Boot.Do("wait 200");
		Assert.True(clGameData.pCoins.pDouble);
		Assert.Equal(0, clGameRefs.pShop.mGetProductStock(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 5));
		Pilot(900, true, () => clGameData.pDistance.pCurrent >= 60);
		Assert.Equal(8, clGameData.pCoins.pAmount);
		Assert.True(Engine.Exceptions.Count == 0, Errors());
	}

	[Fact]
	public void J6_TripBarTripsTheRunnerAndBringsTheHunterCloserADeadlyHazardEndsTheRun()
	{
		// Only gaps are jumped: the second layout (Monkey Jump) has the trip bar HAZ_014 on lane 0, and every Easy
		// layout a deadly one on lane 0 (HAZ_021 or HAZ_009).
		StartRun();
		float gap = R().x - clGameRefs.pHunter.pTransform.position.x;
		Pilot(1500, false, () => clGameData.pRunner.pCount.pTrip > 0);
		Assert.Equal("Trip", Char());
		Assert.Equal(1, clGameData.pHunter.pStepNum);
		Boot.Do("wait 120");
		Assert.True(R().x - clGameRefs.pHunter.pTransform.position.x < gap - 1f, "hunter not closer than " + gap);
		Pilot(1500, false, () => Game() == "GameOver");
		Assert.Contains(" death=Collision", Boot.Status());
		Assert.Equal(1, clGameData.pRunner.pCount.pTrip);
		Assert.True(Engine.Exceptions.Count == 0, Errors());
	}

	[Fact]
	public void J7_ASecondTripLetsTheHunterGrabAndEatTheRunner()
	{
		// Trip on Monkey Jump's lane-0 bar, then change to lane 1 where its second bar stands.
		StartRun();
		Pilot(1500, false, () => clGameData.pRunner.pCount.pTrip > 0);
		Pilot(200, false, () => Char() == "Run");
		Boot.Do("left");
		Pilot(1500, false, () => Game() == "GameOver");
		Assert.Equal(2, clGameData.pRunner.pCount.pTrip);
		Assert.Contains(" death=Eaten", Boot.Status());
		Assert.True(Engine.Exceptions.Count == 0, Errors());
	}

	[Fact]
	public void J8_ThrowItemsFlyToTheHunterWhoEatsThem()
	{
		// The robot (ITM_E) is laid only while the hunter is close: trip first on Monkey Jump's lane-0 bar (as J6). Each
		// Easy layout lays the robot, then the mine (ITM_F), on lane 0 past its deadly lane-0 hazard: lane 0 is taken back there.
		StartRun();
		Pilot(1500, false, () => clGameData.pRunner.pCount.pTrip > 0);
		clItem robot = null;
		Pilot(1500, true, () => (robot = UnityEngine.Object.FindObjectOfType<clItem_E>()) != null && R().x > robot.transform.position.x - 14f);
		if (clGameData.pRunner.pTrackNum == 1) Boot.Do("left");
		Assert.Equal("Med", F(clGameRefs.pCamera.pScript, "pZoom").ToString());
		clThrowableItem thrown = null;
		Pilot(300, true, () => (thrown = UnityEngine.Object.FindObjectOfType<clThrowableItem>()) != null);
		Assert.Same(clGameRefs.pRunner.pTransform, thrown.transform.parent);
		// Past half a second it leaves the runner for the playfield, flies on and stops in the hunter's way; the hunter eats
		// it and is pushed back to its farthest step.
		Boot.Do("wait 40");
		Assert.Same(clGameRefs.pPlayfield.pScript.mGetParentFolder(2), thrown.transform.parent);
		Pilot(300, true, () => clGameData.pBonus.pItems > 0);
		Assert.Equal(1, clGameData.pBonus.pItems);
		Assert.Equal(0, clGameData.pHunter.pStepNum);
		Assert.Equal("Min", F(clGameRefs.pCamera.pScript, "pZoom").ToString());
		// The mine: the hunter eats it in a rage and jumps to its closest step; the camera zooms out.
		Pilot(600, true, () => clGameData.pBonus.pItems > 1);
		Assert.Equal(2, clGameData.pBonus.pItems);
		Assert.Equal(2, clGameData.pHunter.pStepNum);
		Assert.Equal("Max", F(clGameRefs.pCamera.pScript, "pZoom").ToString());
		Assert.True(Engine.Exceptions.Count == 0, Errors());
	}

	[Fact]
	public void J9_AttackRoadPutsTheRunnerInTheCarWhoseShotsDefeatTheHunterWhoComesBackAndIsAvoided()
	{
		// The distance is taken to 500 m through the game's own head-start field (as the head-start consumable sets it).
		StartRun();
		clGameData.pDistance.mSetHeadStart(500);
		Pilot(2000, true, () => Char() == "Drive");
		Assert.Contains(" char=Drive ahead=", Boot.Status());
		Assert.Contains(" mode=Attack", Boot.Status());
		for (int i = 0; i < 10; i++) { Boot.Do("right"); Boot.Do("wait 28"); }
		Assert.True(clGameData.pHunter.pEnergy < 100, "hunter energy " + clGameData.pHunter.pEnergy);
		Assert.True(clGameRefs.pGameGUI.pScript.hunterGauge.value < 1f);
		// Shots to the road's end defeat the hunter; a hunter layout brings a new one ahead, which the runner, its controls
		// taken (mode=Hunter), avoids by itself until it has growled; then the controls come back.
		for (int i = 0; i < 60 && Boot.Status().Contains(" char=Drive "); i++) { Boot.Do("right"); Boot.Do("wait 28"); }
		Assert.Equal(0, clGameData.pHunter.pEnergy);
		Pilot(3000, true, () => Boot.Status().Contains(" mode=Hunter"));
		Pilot(1500, false, () => !Boot.Status().Contains(" mode=Hunter"));
		Assert.Matches(@"state=Game .* char=Run ahead=\S+$", Boot.Status());
		Assert.Contains(" char=Jump ", Boot.Do("right"));
		Assert.True(Engine.Exceptions.Count == 0, Errors());
	}

	/// <summary>A hazard or enemy made as the scene manager makes one, 12 ahead of the runner on its lane, this far above the
	/// ground's top.</summary>
	static GameObject Ahead(int type, int id, float y)
	{
		clAssetManager assets = clGameRefs.pAssetManager.pScript;
		GameObject go = assets.mCreateAsset(type, id);
		// A running runner stands 0.25 above its box's bottom, which rests on the ground's top.
		assets.mSetAssetProperties(type, id, R() + new Vector3(12f, y - 0.25f, 0f), Vector3.one, 0f);
		assets.mSetAssetDefaults(type, id, 0, 0);
		return go;
	}

	/// <summary>Gives a mission slot the mission with this text, nothing done yet, as the mission sequencer gives one.</summary>
	static int Mission(int slot, string text)
	{
		clMissionSystem.missionSlots[slot].missionID = Array.FindIndex(clMissionDefs.missionDefinitions, m => m.missionDesc == text);
		clMissionSystem.missionSlots[slot].executedAmount = 0;
		return slot;
	}

	[Fact]
	public void ARunnerWhoJumpsOverAFireTrapUntouchedCountsOneNearMiss()
	{
		StartRun();
		int slot = Mission(1, "near miss fire hazards 5x over time");
		GameObject trap = Ahead(clGameElementDefs.cGAME_ELEMENT_HAZARD, clHazardDefs.cHAZARD_043, -0.75f);
		Pilot(300, true, () => R().x > trap.transform.position.x + 4f);
		Assert.Equal(1, clMissionSystem.missionSlots[slot].executedAmount);
		Assert.Equal("Game", Game());
		Assert.True(Engine.Exceptions.Count == 0, Errors());
	}

	[Fact]
	public void TheBouldersTouchCrushesTheRunner()
	{
		StartRun();
		Ahead(clGameElementDefs.cGAME_ELEMENT_HAZARD, clHazardDefs.cHAZARD_025, 1f);
		Boot.Do("wait 120");
		Assert.Contains(" death=Crush", Boot.Status());
		Assert.True(Engine.Exceptions.Count == 0, Errors());
	}

	[Fact]
	public void ARunnerWhoJumpsAPlantsBiteCountsANearMissAndOneWhoRunsIntoAPlantIsEaten()
	{
		StartRun();
		int nearMiss = Mission(1, "near miss a junior plant bite"), eaten = Mission(2, "be eaten by a plant");
		GameObject junior = Ahead(clGameElementDefs.cGAME_ELEMENT_ENEMY, clEnemyDefs.cENEMY_D, -0.45f);
		Pilot(300, true, () => R().x > junior.transform.position.x + 4f);
		Assert.Equal(1, clMissionSystem.missionSlots[nearMiss].executedAmount);
		Ahead(clGameElementDefs.cGAME_ELEMENT_ENEMY, clEnemyDefs.cENEMY_C, -0.45f);
		Boot.Do("wait 120");
		Assert.Contains(" death=Eaten", Boot.Status());
		Assert.Equal(1, clMissionSystem.missionSlots[eaten].executedAmount);
		Assert.True(Engine.Exceptions.Count == 0, Errors());
	}

	[Fact]
	public void RunnerGWhomPlantsCantStopRunsPastAPlant()
	{
		// Bought with coins in the runner list, as J20 buys one; selecting it then starts the run.
		Scene.Boot();
		Boot.Do("wait 240");
		clGameRefs.pProfileManager.mSetTutorial(false);
		clGameRefs.pPlayer.mAddCoins(clGameRefs.pShop.mGetProductPrice(clShopDefs.cSHOP_CATEGORY_CHARACTERS, clRunnerDefs.cRUNNER_G));
		Boot.Do("tap NTF_GO_RUNNERS");
		for (int i = 0; i < 12 && !Boot.Do("wait 120").TrimEnd().EndsWith(" runner=" + clRunnerDefs.cRUNNER_G); i++) Boot.Do("swipe -140");
		Boot.Do("tap NTF_BUY_OR_SELECT_RUNNER");
		Boot.Do("wait 5");
		Boot.Do("tap NTF_BUY_OR_SELECT_RUNNER");
		Boot.Do("wait 200");
		Assert.Equal(clRunnerDefs.cRUNNER_G, clGameData.pRunner.pID);
		GameObject plant = Ahead(clGameElementDefs.cGAME_ELEMENT_ENEMY, clEnemyDefs.cENEMY_E, -0.45f);
		Boot.Do("wait 120");
		Assert.True(R().x > plant.transform.position.x + 4f);
		Assert.Equal("Game", Game());
		Assert.True(Engine.Exceptions.Count == 0, Errors());
	}

	[Fact]
	public void J24_PlatformsKeepComingAheadAndDifficultyRisesWithDistance()
	{
		StartRun();
		int ground = LayerMask.NameToLayer("Ground");
		var seen = new System.Collections.Generic.List<int>();
		var at = new System.Collections.Generic.List<int>();
		string ahead = "";
		bool enemy = false;
		Pilot(2600, true, () =>
		{
			float x = R().x;
			enemy |= UnityEngine.Object.FindObjectsOfType<clEnemy>().Any(e => e.transform.position.x < x);
			float far = UnityEngine.Object.FindObjectsOfType<Collider>().Where(c => c.enabled && c.gameObject.layer == ground).Max(c => c.transform.position.x);
			if (far < x + 10f && ahead == "") ahead = "at " + x + " furthest platform " + far;
			int d = (int)clGameRefs.pPatternManager.pScript.pDifficulty;
			if (seen.Count == 0 || seen[seen.Count - 1] != d) { seen.Add(d); at.Add(clGameData.pDistance.pCurrent); }
			return d == 3 || clGameData.pDistance.pCurrent >= 400 || Game() != "Game";
		});
		Assert.True(ahead == "", ahead);
		Assert.Equal("Game", Game());
		// Monkey, Easy, Medium, Hard in turn, each past its 60 m step.
		Assert.Equal(new[] { 0, 1, 2, 3 }, seen);
		// Each Easy layout holds an enemy (a plant past its deadly lane-0 hazard): the run passes one.
		Assert.True(enemy, "no enemy passed");
		for (int d = 1; d < 4; d++) Assert.True(at[d] > 60 * d, "difficulty " + d + " at " + at[d]);
		Assert.True(Engine.Exceptions.Count == 0, Errors());
	}
}
