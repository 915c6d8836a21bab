// Level layouts (issue 9): Resources/Data/PatternDefs.bytes read by clPatternManager.Awake, the mixer's orders per
// difficulty and the change methods.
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
		using (Stream file = File.OpenRead(Application.dataPath + clPatternDefs.cPATH_FILE_SAVE))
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
		Assert.Empty(Engine.Exceptions);
	}
}
