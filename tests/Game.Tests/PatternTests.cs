// Level layouts: Resources/Data/PatternDefs.bytes read by clPatternManager.Awake, the mixer's orders per
// difficulty, the change methods, and every element kind the defs list placed by some layout and created by the
// scene manager.
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class PatternTests
{
	/// <summary>The folder holding Resources/, walking up from the test assembly (then from this source file).</summary>
	static string DataPath([CallerFilePath] string source = "")
	{
		foreach (string start in new[] { AppContext.BaseDirectory, Path.GetDirectoryName(source) })
			for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
				if (Directory.Exists(Path.Combine(dir.FullName, "Resources"))) return dir.FullName;
		throw new DirectoryNotFoundException("Resources");
	}

	/// <summary>Clean engine, game data and the camera the host builds; returns the layouts as stored, for the expectations.</summary>
	static clPatternDefs Setup()
	{
		Scene.Reset();
		clGameData.mReset();
		clGameData.pHunter.pAlive = true;
		Application.dataPath = DataPath();
		var camera = new GameObject("Main Camera", typeof(Camera), typeof(clCamera));
		camera.tag = "MainCamera";
		camera.GetComponent<Camera>().orthographic = true;
		return Stored();
	}

	static clPatternDefs Stored()
	{
		using (Stream file = File.OpenRead(DataPath() + clPatternDefs.cPATH_FILE_SAVE))
			return (clPatternDefs)new BinaryFormatter().Deserialize(file);
	}

	/// <summary>Instantiates a registered prefab and fills its holder, as clLoader does.</summary>
	static clGenericHolder<T> Create<T>(string path) where T : MonoBehaviour
	{
		GameObject go = UnityEngine.Object.Instantiate(Resources.Load(path)) as GameObject;
		go.name = path.Substring(path.LastIndexOf('/') + 1);
		var holder = new clGenericHolder<T>();
		holder.mAssign(ref go);
		return holder;
	}

	static int sMarker;

	/// <summary>Picks the next layout, then ends it at a platform marker further on, as the scene manager would.</summary>
	static void Next(clPatternManager pm)
	{
		pm.mProcess();
		Assert.True(pm.pEnabled);
		Assert.Same(pm.pPattern.pElement[0], pm.pElement);
		pm.mEnabled(false);
		pm.mSetMarkers(clPlatformDefs.cPLATFORM_JUNGLE_A, new Vector2(sMarker += 100, 0));
	}

	[Fact]
	public void LoadedLayoutsAreMixedPerDifficultyAndTheRunClimbsToAnAttack()
	{
		clPatternDefs defs = Setup();
		Resources.Register("Managers/PatternManager", Prefabs.Template("PatternManager", typeof(clPatternManager)));
		clGameRefs.pPatternManager = Create<clPatternManager>("Managers/PatternManager");
		clPatternManager pm = clGameRefs.pPatternManager.pScript;
		sMarker = 0;

		// Each difficulty step (past 60, 120, 180 run) plays every run layout of that difficulty once, in a mixed order;
		// the very first is always stored layout 0.
		for (int d = 0; d < 4; d++)
		{
			clGameData.pDistance.pCurrent = 60 * d + 1;
			var played = new System.Collections.Generic.List<string>();
			foreach (var unused in defs.pRun[d].pPattern)
			{
				Next(pm);
				Assert.Equal((clPatternBase.enPatternDifficulty)d, pm.pDifficulty);
				Assert.Equal(clPatternBase.enPatternAction.Run, pm.pAction.pCurrent);
				played.Add(pm.pPattern.pName);
			}
			Assert.NotEmpty(played);
			if (d == 0) Assert.Equal(defs.pRun[0].pPattern[0].pName, played[0]);
			Assert.Equal(defs.pRun[d].pPattern.Select(p => p.pName).OrderBy(n => n), played.OrderBy(n => n));
		}

		// Past 500 with the hunter alive an attack layout comes; its trigger skips to its last piece at its first
		// platform, and the attack gives way to the after-attack custom layout.
		clGameData.pDistance.pCurrent = 501;
		Next(pm);
		Assert.Equal(clPatternBase.enPatternAction.Attack, pm.pAction.pCurrent);
		Assert.Equal(defs.pAttack[1].pPattern[0].pName, pm.pPattern.pName);
		pm.mEnabled(true);
		pm.mChangePatternAttackIndex();
		Assert.True(pm.pOverride);
		Assert.Same(pm.pPattern.pElement.Last(), pm.pElement);
		pm.mEnabled(false);
		Next(pm);
		Assert.Equal(clPatternBase.enPatternAction.Custom, pm.pAction.pCurrent);
		Assert.Equal(defs.pCustom[0].pPattern[2].pName, pm.pPattern.pName);

		// Tutorial and head start begin at piece 3 with piece 2 as the last platform; revive plays custom layout 1.
		pm.mChangePatternRun2Tutorial();
		Assert.Equal(defs.pTutorial[0].pPattern[0].pName, pm.pPattern.pName);
		Assert.Same(pm.pPattern.pElement[3], pm.pElement);
		Assert.Equal(pm.pPattern.pElement[2].pPosition.pX, pm.pMarkers.pCurrent.x);
		pm.mChangePatternRun2HeadStart();
		Assert.Equal(clPatternBase.enPatternAction.Custom, pm.pAction.pCurrent);
		Assert.Equal(defs.pCustom[0].pPattern[0].pName, pm.pPattern.pName);
		Assert.Same(pm.pPattern.pElement[3], pm.pElement);
		pm.mRevive();
		Assert.Equal(defs.pCustom[0].pPattern[1].pName, pm.pPattern.pName);
		Assert.False(pm.pEnabled);
		// The revived run goes on from 501, and its next attack waits a full 500 more.
		for (int i = 0; i < 3; i++) Next(pm);
		Assert.Equal(clPatternBase.enPatternAction.Run, pm.pAction.pCurrent);
		Assert.Empty(Engine.Exceptions);
	}

	/// <summary>Kinds the code creates rather than a layout (README, Data).</summary>
	static readonly string[] cCODE_CREATED = { "ENY_H", "HAZ_038", "HAZ_039" };

	[Fact]
	public void EveryKindIsPlacedAndEachLayoutIsCreatedInTheGame()
	{
		clPatternDefs defs = Setup();
		var layouts = new[] { defs.pTutorial, defs.pRun, defs.pAttack, defs.pHunter, defs.pSpecial, defs.pCustom }
			.SelectMany(kind => kind.SelectMany(d => d.pPattern)).ToList();
		var placed = layouts.SelectMany(p => p.pElement).Select(e => e.pType + "/" + e.pID).ToHashSet();
		foreach (var (type, kinds) in new[] { (clGameElementDefs.cGAME_ELEMENT_HAZARD, clHazardDefs.cTYPES_DEF),
			(clGameElementDefs.cGAME_ELEMENT_ENEMY, clEnemyDefs.cTYPES_DEF), (clGameElementDefs.cGAME_ELEMENT_ITEM, clItemDefs.cTYPES_DEF) })
			foreach (var kind in kinds)
				Assert.True(placed.Contains(type + "/" + kind.pID) != cCODE_CREATED.Contains(kind.pName), kind.pName + " placed: " + placed.Contains(type + "/" + kind.pID));

		// Each option of the rows that a layout chooses from is placed somewhere (the crate's Cargo is its flyer's to set):
		// the flyer that drops its crate, the rolling crate, the gun, the crater laser and the turning missile.
		var options = layouts.SelectMany(p => p.pElement).Select(e => e.pType + "/" + e.pID + "/" + e.pBehavior).ToHashSet();
		foreach (var (type, id) in new[] { (clGameElementDefs.cGAME_ELEMENT_ENEMY, clEnemyDefs.cENEMY_K), (clGameElementDefs.cGAME_ELEMENT_ENEMY, clEnemyDefs.cENEMY_N),
			(clGameElementDefs.cGAME_ELEMENT_ENEMY, clEnemyDefs.cENEMY_R), (clGameElementDefs.cGAME_ELEMENT_HAZARD, clHazardDefs.cHAZARD_003),
			(clGameElementDefs.cGAME_ELEMENT_HAZARD, clHazardDefs.cHAZARD_007) })
		{
			bool hazard = type == clGameElementDefs.cGAME_ELEMENT_HAZARD;
			clHazardDefs.stBehavior[] row = (hazard ? clHazardDefs.cBEHAVIOUR_DEF : clEnemyDefs.cBEHAVIOUR_DEF)[id];
			for (int option = 0; option < row.Length; option++)
				if (!hazard || row[option].pID != clHazardDefs.cBEHAVIOUR_CARGO)
					Assert.True(options.Contains(type + "/" + id + "/" + option), type + "/" + id + " option " + row[option].pName);
		}

		// The host's start up to the main menu; then each layout in turn is the one the pattern manager picked next,
		// built by the scene manager as the camera moves on.
		Scene.Boot();
		Boot.Do("wait 240");
		clPatternManager pm = clGameRefs.pPatternManager.pScript;
		Transform camera = clGameRefs.pCamera.pTransform;
		clGameRefs.pSceneManager.pScript.mModeBuilding();
		// The robot is laid only while the hunter is close (as after a trip), the mine while it lives.
		clGameData.pHunter.pIsCloseToRunner = clGameData.pHunter.pAlive = true;
		var created = new System.Collections.Generic.HashSet<string>();
		float x = camera.position.x;
		int next = 0;
		for (int frames = 0; frames < 5000 && (pm.pEnabled || next < layouts.Count); frames++)
		{
			if (!pm.pEnabled)
			{
				pm.mProcess();
				pm.pPattern = layouts[next++];
				pm.pElement = pm.pPattern.pElement[0];
			}
			camera.position = new Vector3(x += 2f, camera.position.y, camera.position.z);
			Scene.Frames(1);
			created.UnionWith(UnityEngine.Object.FindObjectsOfType<clMonoBase>().Select(m => m.gameObject.name));
		}
		Assert.True(next == layouts.Count && !pm.pEnabled, "layouts built: " + next);
		Assert.True(Engine.Exceptions.Count == 0, string.Join("\n", Engine.Exceptions));
		foreach (var element in layouts.SelectMany(p => p.pElement).Where(e => e.pType >= 1 && e.pType <= 3))
			Assert.Contains(element.pType == 1 ? clHazardDefs.cTYPES_DEF[element.pID].pName : element.pType == 2
				? clItemDefs.cTYPES_DEF[element.pID].pName : clEnemyDefs.cTYPES_DEF[element.pID].pName, created);
	}

	/// <summary>After the host's start, the first run layout placing these elements with this option of their behaviour row is the one
	/// the pattern manager picked next, built by the scene manager as the camera moves on 0.15 a frame with the runner 6 behind its middle.</summary>
	static void Build(int frames, Action each, int option, params (int type, int id)[] elements)
	{
		Scene.Boot();
		Boot.Do("wait 240");
		clPatternManager pm = clGameRefs.pPatternManager.pScript;
		Transform camera = clGameRefs.pCamera.pTransform;
		clGameRefs.pSceneManager.pScript.mModeBuilding();
		pm.mEnabled(false);
		pm.mProcess();
		pm.pPattern = Stored().pRun.SelectMany(d => d.pPattern).First(p => elements.All(t => p.pElement.Any(e => e.pType == t.type && e.pID == t.id && e.pBehavior == option)));
		pm.pElement = pm.pPattern.pElement[0];
		float x = camera.position.x;
		for (int frame = 0; frame < frames; frame++)
		{
			camera.position = new Vector3(x += 0.15f, camera.position.y, camera.position.z);
			clGameData.pRunner.pPosition = new Vector2(x - 6f, 0f);
			Scene.Frames(1);
			each();
		}
		Assert.True(Engine.Exceptions.Count == 0, string.Join("\n", Engine.Exceptions));
	}

	[Fact]
	public void TheCargoFlyerCarriesItsCrateAndDropsItWhenTheRunnerComesNearOntoItsLanesGround()
	{
		Transform flyer = null, crate = null;
		float runnerBehind = 0f, stoppedAt = float.NaN;
		int carried = 0, still = 0, lane = 0;
		Build(900, () =>
		{
			flyer = flyer ?? UnityEngine.Object.FindObjectOfType<clEnemy_K>()?.transform;
			crate = crate ?? flyer?.Find("HAZ_007");
			lane = flyer != null && flyer.position.z > 2.5f ? clGameDefs.cTRACK_TOP : clGameDefs.cTRACK_BOTTOM;
			if (crate == null) return;
			float behind = flyer.position.x - clGameData.pRunner.pPosition.x;
			if (crate.parent == flyer)
			{
				// The crate hangs 3 under the flyer until the runner is less than 10 behind it.
				Assert.Equal(flyer.position.y - 3f, crate.position.y, 3);
				carried++;
				runnerBehind = behind;
				return;
			}
			Assert.InRange(runnerBehind, 10f, 10.3f);
			// Dropped: it falls at its flyer's lane's depth and stops on the ground, at its height on that lane.
			Assert.Equal(clHazardDefs.cTRACK_POSITION_Z[lane][clHazardDefs.cHAZARD_007], crate.position.z);
			if (crate.position.x == stoppedAt) still++; else still = 0;
			stoppedAt = crate.position.x;
		}, 1, (clGameElementDefs.cGAME_ELEMENT_ENEMY, clEnemyDefs.cENEMY_K));
		Assert.True(carried > 60, "carried for " + carried + " frames");
		Assert.True(still > 60, "still for " + still + " frames");
		Assert.True(Physics.Raycast(new Ray(new Vector3(stoppedAt, 10f, crate.position.z), -Vector3.up), out RaycastHit ground, 30f, 1 << LayerMask.NameToLayer("Ground")));
		Assert.Equal(ground.point.y + clHazardDefs.cTRACK_POSITION_Y[lane][clHazardDefs.cHAZARD_007], crate.position.y, 3);
	}

	[Fact]
	public void TheGunFiresOnceTheCraterLaserMakesThreeCratersAndTheMissileTurnsDownOntoItsCrater()
	{
		var shots = new System.Collections.Generic.HashSet<clProjectile_C>();
		var craters = new System.Collections.Generic.HashSet<Vector3>();
		Vector3 missile = Vector3.zero;
		Build(1500, () =>
		{
			shots.UnionWith(UnityEngine.Object.FindObjectsOfType<clProjectile_C>());
			craters.UnionWith(UnityEngine.Object.FindObjectsOfType<clHazard_038>().Select(c => c.transform.position));
			clEnemy_R flying = UnityEngine.Object.FindObjectOfType<clEnemy_R>();
			if (flying != null) missile = flying.transform.position;
		}, 1, (clGameElementDefs.cGAME_ELEMENT_HAZARD, clHazardDefs.cHAZARD_003), (clGameElementDefs.cGAME_ELEMENT_ENEMY, clEnemyDefs.cENEMY_N),
			(clGameElementDefs.cGAME_ELEMENT_ENEMY, clEnemyDefs.cENEMY_R));
		Assert.Single(shots);
		// Three from the robot head's crater attack, and the turning missile's where it came down (it flies without colliders).
		Assert.Equal(4, craters.Count);
		Assert.Contains(craters, c => c.x == missile.x && c.z == clHazardDefs.cTRACK_POSITION_Z[clGameDefs.cTRACK_TOP][clHazardDefs.cHAZARD_038]);
	}

	[Fact]
	public void TheRobotHeadsLaserScanSweepsItsBoxAcrossTheRunnerOnTheAttackedLaneTwiceAndTheHeadLeaves()
	{
		clEnemy_N head = null;
		int scans = 0, crossings = 0;
		float ahead = float.NaN;
		Build(1400, () =>
		{
			head = head ?? UnityEngine.Object.FindObjectOfType<clEnemy_N>();
			// The laser's box, which the runner's trigger knows by its name.
			Transform beam = head?.transform.Find("Colliders/ENY_N");
			if (beam == null) return;
			if (!beam.gameObject.activeInHierarchy) { ahead = float.NaN; return; }
			if (float.IsNaN(ahead)) scans++;
			int lane = (int)typeof(clEnemy_N).GetField("pAttackTrack", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(head);
			float d = beam.position.x - clGameData.pRunner.pPosition.x, z = beam.position.z;
			// It passes the runner's x at the depth of a runner on the attacked lane, not of one on the other.
			if (ahead > 0f && d <= 0f && (z > (clGameDefs.cTRACK_BOTTOM_ZORDER + clGameDefs.cTRACK_TOP_ZORDER) / 2f ? 1 : 0) == lane) crossings++;
			ahead = d;
		}, 0, (clGameElementDefs.cGAME_ELEMENT_ENEMY, clEnemyDefs.cENEMY_N));
		Assert.Equal(2, scans);
		Assert.Equal(2, crossings);
		// Gone before the 35 s watchdog (1400 frames are 23 s).
		Assert.True(head.pCurrentState >= clEnemy_N.STATE_GO_AWAY, "state " + head.pCurrentState);
	}
}
