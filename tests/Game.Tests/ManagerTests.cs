// The managers that the loader creates: the camera, the playfield with the asset pool and the daily token,
// each through the game's own classes on the engine stand-in.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ManagerTests
{
	/// <summary>The main camera as the host builds it (clCamera.Awake registers clGameRefs.pCamera).</summary>
	static clCamera MainCamera()
	{
		Screen.SetResolution(1280, 720, false);
		var camera = new GameObject("Main Camera");
		camera.SetActive(false);
		camera.AddComponent<Camera>().orthographic = true;
		camera.AddComponent<clCamera>();
		camera.tag = "MainCamera";
		camera.SetActive(true);
		return clGameRefs.pCamera.pScript;
	}

	/// <summary>A runner held in clGameRefs.pRunner, assigned as clLoader.mCreateRunner does.</summary>
	static GameObject Runner()
	{
		var runner = new GameObject("Runner");
		clGameRefs.pRunner = new clGenericHolder<clRunner>();
		clGameRefs.pRunner.mAssign(ref runner);
		return runner;
	}

	/// <summary>Registers a prefab with one script and instantiates it, as clLoader does with Managers/* and Playfield.</summary>
	static GameObject Create(string path, Type script)
	{
		Engine.AssetMode = true;
		var template = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
		template.AddComponent(script);
		Engine.AssetMode = false;
		Resources.Register(path, template);
		return UnityEngine.Object.Instantiate(Resources.Load(path)) as GameObject;
	}

	[Fact]
	public void CameraFollowsRunnerAndZoomChangesViewSize()
	{
		Scene.Reset();
		clCamera camera = MainCamera();
		GameObject runner = Runner();
		Camera lens = camera.GetComponent<Camera>();

		// Medium zoom at start: 8 half-height, a 16 x 28.4 view on 16:9.
		Assert.Equal(8f, lens.orthographicSize);
		Assert.Equal(16f, camera.pViewSize.pCurrent.pHeight, 3);
		Assert.Equal(16f * 1280f / 720f, camera.pViewSize.pCurrent.pWidth, 3);

		// Not following yet (menu framing): the runner moving leaves the camera still.
		runner.transform.position = new Vector3(50f, 0f, 0f);
		Scene.Frames(2);
		Assert.Equal(0f, camera.transform.position.x, 3);

		// Following: the camera keeps 4 units ahead of the runner along x, and stays with it.
		camera.mModeFollow();
		Scene.Frames(1);
		Assert.Equal(54f, camera.transform.position.x, 3);
		runner.transform.position = new Vector3(120f, 3f, 0f);
		Scene.Frames(1);
		Assert.Equal(124f, camera.transform.position.x, 3);

		// Zoom: one level out (9), straight to the closest (7), straight to the farthest (9); the view follows.
		camera.mZoomOut();
		Scene.Frames(60);
		Assert.Equal(9f, lens.orthographicSize, 3);
		Assert.Equal(camera.pViewSize.pMax.pHeight, camera.pViewSize.pCurrent.pHeight, 3);
		Assert.Equal(18f, camera.pViewSize.pCurrent.pHeight, 3);
		camera.mZoomOut();
		Scene.Frames(10);
		Assert.Equal(9f, lens.orthographicSize, 3);
		camera.mZoomCloser();
		Scene.Frames(30);
		Assert.True(lens.orthographicSize > 7f && lens.orthographicSize < 9f, "the zoom moves gradually");
		Scene.Frames(90);
		Assert.Equal(7f, lens.orthographicSize, 3);
		Assert.Equal(14f, camera.pViewSize.pCurrent.pHeight, 3);
		Assert.Equal(14f * 1280f / 720f, camera.pViewSize.pCurrent.pWidth, 3);
		camera.mZoomFarther();
		Scene.Frames(120);
		Assert.Equal(18f, camera.pViewSize.pCurrent.pHeight, 3);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void HazardIsCreatedFromItsDefsPlacedAndRecycledBehindTheCamera()
	{
		Scene.Reset();
		clCamera camera = MainCamera();
		GameObject runner = Runner();

		// The hazard template under the asset path its defs give, with its own script.
		const int cHAZARD = clGameElementDefs.cGAME_ELEMENT_HAZARD;
		int id = clHazardDefs.cHAZARD_000;
		Engine.AssetMode = true;
		var template = new GameObject("Hazard_000");
		template.AddComponent<clHazard_000>();
		Engine.AssetMode = false;
		Resources.Register(clHazardDefs.cASSET_PATH + clHazardDefs.cTYPES_DEF[id].pAssetPath, template);

		// Playfield (step 5) and asset manager (step 6) as the loader creates them.
		GameObject playfield = Create("Playfield/Playfield", typeof(clPlayfield));
		clGameRefs.pPlayfield = new clGenericHolder<clPlayfield>();
		clGameRefs.pPlayfield.mAssign(ref playfield);
		GameObject assets = Create("Managers/AssetManager", typeof(clAssetManager));
		clGameRefs.pAssetManager = new clGenericHolder<clAssetManager>();
		clGameRefs.pAssetManager.mAssign(ref assets);
		clAssetManager manager = clGameRefs.pAssetManager.pScript;

		GameObject hazard = manager.mCreateAsset(cHAZARD, id);
		manager.mSetAssetProperties(cHAZARD, id, new Vector3(30f, 1f, 1f), new Vector3(2f, 2f, 2f), 0f);
		Assert.Equal(clHazardDefs.cTYPES_DEF[id].pName, hazard.name);
		Assert.NotNull(hazard.GetComponent<clHazard_000>());
		Assert.Same(clGameRefs.pPlayfield.pScript.mGetParentFolder(cHAZARD), hazard.transform.parent);
		Assert.Equal(new Vector3(30f, 1f, 1f), hazard.transform.position);
		Assert.Equal(new Vector3(2f, 2f, 2f), hazard.transform.localScale);

		// Ahead of the camera it stays in play.
		camera.mModeFollow();
		Scene.Frames(3);
		Assert.True(hazard.activeInHierarchy);

		// Once the camera has passed it by more than the widest view, it is taken back out of the playfield...
		runner.transform.position = new Vector3(100f, 0f, 0f);
		Scene.Frames(3);
		Assert.False(hazard.activeSelf);
		Assert.NotSame(clGameRefs.pPlayfield.pScript.mGetParentFolder(cHAZARD), hazard.transform.parent);

		// ...and the next hazard of that type reuses it rather than making another.
		GameObject again = manager.mCreateAsset(cHAZARD, id);
		manager.mSetAssetProperties(cHAZARD, id, new Vector3(150f, 1f, 1f), Vector3.one, 0f);
		Assert.Same(hazard, again);
		Assert.True(again.activeInHierarchy);
		Assert.Same(clGameRefs.pPlayfield.pScript.mGetParentFolder(cHAZARD), again.transform.parent);
		Scene.Frames(3);
		Assert.True(again.activeInHierarchy);
		Assert.Equal(1, clGameRefs.pPlayfield.pScript.mGetParentFolder(cHAZARD).childCount);
		Assert.Equal(0, assets.transform.childCount);

		// The look-ahead (the runner's slide check) names the nearest element on the lane that asks for an action: a cargo
		// flyer nearer, which asks for none, hides no hazard behind it.
		const int cENEMY = clGameElementDefs.cGAME_ELEMENT_ENEMY;
		Engine.AssetMode = true;
		var flyer = new GameObject("Enemy_K");
		Engine.AssetMode = false;
		Resources.Register(clEnemyDefs.cASSET_PATH + clEnemyDefs.cTYPES_DEF[clEnemyDefs.cENEMY_K].pAssetPath, flyer);
		manager.mCreateAsset(cENEMY, clEnemyDefs.cENEMY_K);
		manager.mSetAssetProperties(cENEMY, clEnemyDefs.cENEMY_K, new Vector3(149f, 6.5f, 1f), Vector3.one, 0f);
		Assert.Equal(clHazardDefs.cINFO_DEF[id].pAction, manager.mGetAssetAction(140f, 20f, clGameDefs.cTRACK_BOTTOM));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void DailyTokenIsGivenOnceADay()
	{
		Scene.Reset();
		Application.platform = RuntimePlatform.Android;
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Application.persistentDataPath);

		// As clLoader steps 0 and 2 create them.
		clGameRefs.pPlayer = new clPlayer();
		clGameRefs.pShop = new clShop();
		clDailyManager daily = DailyManager();
		GameObject missions = Create("Managers/MissionManager", typeof(clMissionSystem));
		clGameRefs.pMissionManager = new clGenericHolder<clMissionSystem>();
		clGameRefs.pMissionManager.mAssign(ref missions);
		clGameRefs.pProfileManager = Create("Managers/ProfileManager", typeof(clProfileManager)).GetComponent<clProfileManager>();
		int tokens = clGameRefs.pPlayer.mGetTokens();
		int posted = 0;
		var observer = new GameObject("Observer").AddComponent<TokenObserver>();
		observer.pOnPost = () => posted++;
		clNotificationCenter.AddObserver(observer, "NTF_UPDATE_PLAYER_TOKENS_BANG");

		// First check of the day gives one token, saved with the profile; a second check that day gives nothing.
		daily.CheckDailyTokenReward();
		Assert.Equal(tokens + 1, clGameRefs.pPlayer.mGetTokens());
		Assert.Equal(1, posted);
		daily.CheckDailyTokenReward();
		Scene.Frames(60);
		daily.CheckDailyTokenReward();
		Assert.Equal(tokens + 1, clGameRefs.pPlayer.mGetTokens());
		Assert.Equal(1, posted);

		// The profile on disk holds the token: a new start loads it.
		clGameRefs.pPlayer = new clPlayer();
		Assert.True(clGameRefs.pProfileManager.mLoadData());
		Assert.Equal(tokens + 1, clGameRefs.pPlayer.mGetTokens());

		// A new start the same day gives nothing either: the day is kept in the game's own file.
		DailyManager().CheckDailyTokenReward();
		Assert.Equal(tokens + 1, clGameRefs.pPlayer.mGetTokens());

		// With yesterday saved in that file, the next start gives it again.
		string file = clAuxFunctions.mGetApplicationSavePath() + "dailytoken.dat";
		Assert.True(File.Exists(file));
		using (var writer = new BinaryWriter(File.Create(file))) writer.Write(DateTime.Now.AddDays(-1).Ticks);
		DailyManager().CheckDailyTokenReward();
		Assert.Equal(tokens + 2, clGameRefs.pPlayer.mGetTokens());
		Assert.Equal(2, posted);
		Assert.Empty(Engine.Exceptions);
	}

	static clDailyManager DailyManager()
	{
		GameObject daily = Create("Managers/DailyManager", typeof(clDailyManager));
		clGameRefs.pDailyManager = new clGenericHolder<clDailyManager>();
		clGameRefs.pDailyManager.mAssign(ref daily);
		return clGameRefs.pDailyManager.pScript;
	}

	public class TokenObserver : MonoBehaviour
	{
		public Action pOnPost;
		public void NTF_UPDATE_PLAYER_TOKENS_BANG(clNotification aNotification) { pOnPost(); }
	}
}
