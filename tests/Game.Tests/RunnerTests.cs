// The runner's touch of enemies: clRunner_A driven by its own Update on the engine
// stand-in, in a run world built as clLoader and clGameManager build it, on a ground box.
using UnityEngine;
using Xunit;

public class RunnerTests
{
	const int cENEMY = clGameElementDefs.cGAME_ELEMENT_ENEMY;

	static GameObject Spawn(string path, string name)
	{
		GameObject go = Object.Instantiate(Resources.Load(path)) as GameObject;
		go.name = name;
		return go;
	}

	static clGenericHolder<T> Holder<T>(GameObject go) where T : MonoBehaviour
	{
		var holder = new clGenericHolder<T>();
		holder.mAssign(ref go);
		return holder;
	}

	/// <summary>An enemy prefab: the script on the root, its touch collider "ENY_X" tagged Enemy under Colliders/.</summary>
	static void EnemyPrefab(string letter, System.Type script)
	{
		Engine.AssetMode = true;
		var root = new GameObject("Enemy_" + letter);
		var colliders = new GameObject("Colliders");
		colliders.transform.SetParent(root.transform, false);
		var touch = new GameObject("ENY_" + letter);
		touch.transform.SetParent(colliders.transform, false);
		touch.tag = "Enemy";
		BoxCollider box = touch.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.center = new Vector3(0f, 1f, 0f);
		box.size = new Vector3(2f, 2f, 2f);
		var enemy = (clEnemy)root.AddComponent(script);
		if (enemy is clEnemy_I boar)
		{
			// The boar's solid body sits inside its touch box.
			boar.pSolidColl = root.AddComponent<BoxCollider>();
			boar.pSolidColl.center = new Vector3(0f, 1f, 0f);
		}
		Engine.AssetMode = false;
		Resources.Register(clEnemyDefs.cASSET_PATH + letter, root);
	}

	/// <summary>
	/// Managers, camera, HUD, playfield and a ground box as the loader and the game manager make them; a runner
	/// built as the Runners/Runner_A prefab is, asleep until the hunter comes near, then running on its own.
	/// </summary>
	static GameObject Run()
	{
		Scene.Reset();
		Prefabs.Register();
		EnemyPrefab("I", typeof(clEnemy_I));
		EnemyPrefab("L", typeof(clEnemy_L));
		clGameData.mReset();
		clGameData.pPaused = false;

		clGameRefs.pSoundManager = Spawn("Managers/SoundManager", "SoundManager").GetComponent<clSoundManager>();
		clGameRefs.pGameManager = Spawn("Managers/GameManager", "GameManager").GetComponent<clGameManager>();
		Application.persistentDataPath = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "runner-tests")).FullName;
		clGameRefs.pProfileManager = Spawn("Managers/ProfileManager", "ProfileManager").GetComponent<clProfileManager>();
		Spawn("Managers/MissionManager", "MissionManager");
		clMissionSystem.GetInstance().SetupMissionSystemForNewRun();   // as clGameManager.mPlayNormal does
		clGameRefs.pPlayfield = Holder<clPlayfield>(Spawn("Playfield/Playfield", "Playfield"));
		clGameRefs.pAssetManager = Holder<clAssetManager>(Spawn("Managers/AssetManager", "AssetManager"));
		var camera = new GameObject("Main Camera", typeof(Camera), typeof(clCamera));
		camera.tag = "MainCamera";
		camera.GetComponent<Camera>().orthographic = true;
		new GameObject("MenuCamera", typeof(Camera), typeof(clMenuCamera));
		clGameRefs.pGameGUI = Holder<clHud3D>(Spawn("Hud3d/Hud3d", "Hud3D"));

		var ground = new GameObject("Ground");
		ground.layer = LayerMask.NameToLayer("Ground");
		ground.transform.position = new Vector3(200f, -0.5f, 10f);
		ground.AddComponent<BoxCollider>().size = new Vector3(400f, 1f, 40f);

		// The sleeping runner wakes once the hunter is at x >= -1.
		var hunter = new GameObject("Hunter");
		clGameRefs.pHunter = Holder<clHunter>(hunter);

		var runner = new GameObject("Runner");
		runner.SetActive(false);
		foreach (string part in new[] { "Character", "Shadow", "Particles" })
			new GameObject(part).transform.SetParent(runner.transform, false);
		runner.transform.Find("Character").gameObject.AddComponent<Animation>();
		runner.transform.Find("Shadow").gameObject.AddComponent<MeshRenderer>();
		runner.transform.Find("Shadow").gameObject.AddComponent<Animation>();
		runner.AddComponent<CharacterController>();
		runner.AddComponent<clInputManager>();
		runner.AddComponent<clRunner_A>();
		runner.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(5);
		runner.GetComponent<clRunner>().mSetCharacter(clRunnerDefs.cRUNNER_A, false);
		clGameRefs.pRunner = Holder<clRunner>(runner);
		runner.SetActive(true);

		Scene.Frames(180);
		clGameRefs.pGameManager.mDestroyHunter();
		clGameRefs.pCamera.pScript.mModeFollow();   // clGameManager's RunnerRun step
		Scene.Frames(1);
		return runner;
	}

	static clEnemy Enemy(int id, Vector3 position)
	{
		clAssetManager assets = clGameRefs.pAssetManager.pScript;
		GameObject go = assets.mCreateAsset(cENEMY, id);
		assets.mSetAssetProperties(cENEMY, id, position, Vector3.one, 0f);
		assets.mSetAssetDefaults(cENEMY, id, 0, 0);
		return go.GetComponent<clEnemy>();
	}

	[Fact]
	public void HarmlessEnemyOnlySpendsItsColliderAndKillingEnemyEndsInDeath()
	{
		GameObject runner = Run();
		float x = runner.transform.position.x;
		clEnemy harmless = Enemy(clEnemyDefs.cENEMY_L, new Vector3(x + 3f, 0f, 0f));
		clEnemy_I boar = (clEnemy_I)Enemy(clEnemyDefs.cENEMY_I, new Vector3(x + 16f, 0f, 0f));
		Collider harmlessTouch = harmless.transform.Find("Colliders/ENY_L").GetComponent<Collider>();
		Collider boarTouch = boar.transform.Find("Colliders/ENY_I").GetComponent<Collider>();

		// The harmless one (cEVENT_NULL): its collider is spent, the run goes on.
		Scene.Frames(45);
		Assert.False(harmlessTouch.enabled);
		Assert.True(boarTouch.enabled);
		Assert.True(runner.transform.position.x > harmless.transform.position.x + 1f);
		Assert.False(clGameData.pGame.pDeathOver);

		// The boar charges on the ground at its defs height, then the touch kills (cEVENT_DEATH).
		Assert.True(boar.transform.position.x < x + 16f);
		Assert.Equal(clEnemyDefs.cTRACK_POSITION_Y[0][clEnemyDefs.cENEMY_I], boar.transform.position.y, 3);
		Scene.Frames(60);
		Assert.False(boarTouch.enabled);
		Assert.False(boar.pSolidColl.enabled);                // its impact
		Assert.True(runner.transform.Find("Shadow").GetComponent<Animation>().IsPlaying("Impact"));
		Assert.True(runner.transform.Find("Character").GetComponent<Animation>().IsPlaying("DeadIdle"));
		Assert.NotNull(runner.transform.Find("Runner_Stars"));
		Assert.True(clGameData.pGame.pDeathOver);
		Assert.False(clGameData.pGame.pRunning);
		Assert.Empty(Engine.Exceptions);
	}
}
