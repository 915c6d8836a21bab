// Rules through the game's own classes: notifications, joined sound names, menu springs,
// a collected coin's flight and the counts that the missions' texts ask for.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RuleTests
{
	/// <summary>
	/// Listener keeps every notification it receives, with its argument, while PlainListener's
	/// NTF_RULE takes no argument and only counts, so the center must call both method shapes.
	/// </summary>
	public class Listener : MonoBehaviour { public List<clNotification> pGot = new List<clNotification>(); public void NTF_RULE(clNotification aN) { pGot.Add(aN); } }
	public class PlainListener : MonoBehaviour { public int pCount; public void NTF_RULE() { pCount++; } }

	[Fact]
	public void NotificationReachesEachObserverButNotARemovedOne()
	{
		Scene.Reset();
		Listener withArg = new GameObject("A").AddComponent<Listener>(), removed = new GameObject("Gone").AddComponent<Listener>();
		PlainListener plain = new GameObject("B").AddComponent<PlainListener>();
		// All three components register for the same name, and the last one is unregistered right
		// away, so it must end with nothing received.
		foreach (Component c in new Component[] { withArg, plain, removed }) clNotificationCenter.AddObserver(c, "NTF_RULE");
		clNotificationCenter.RemoveObserver(removed, "NTF_RULE");

		var data = new Hashtable { { clMenuTouchComponent.HASHTABLE_STR, "7" } };
		// The plain listener is both the sender and an observer, and the hashtable travels as the
		// notification's data; the second post uses a name nobody registered, so the counts below
		// stay at one.
		clNotificationCenter.PostNotification(plain, "NTF_RULE", data);
		clNotificationCenter.PostNotification(plain, "NTF_OTHER");

		Assert.Single(withArg.pGot);
		Assert.Same(plain, withArg.pGot[0].pSender);
		Assert.Equal("NTF_RULE", withArg.pGot[0].pName);
		Assert.Equal("7", withArg.pGot[0].pData[clMenuTouchComponent.HASHTABLE_STR]);
		Assert.Equal(1, plain.pCount);
		Assert.Empty(removed.pGot);
		foreach (Component c in new Component[] { withArg, plain }) clNotificationCenter.RemoveObserver(c, "NTF_RULE");
	}

	/// <summary>Loader steps 0 and 1: Managers/SoundManager instantiated, then mLoadAudio until done; one blank clip
	/// per cSOUND_*/cMUSIC_* id, named by its index.</summary>
	static List<AudioClip> LoadSoundManager()
	{
		// Each call gets its own new temporary folder for persistent data.
		Application.persistentDataPath = Directory.CreateTempSubdirectory("rules-").FullName;
		Engine.AssetMode = true;
		// The four AudioSources on the template become the manager's channels, which the tests
		// index in play order, with channel 0 kept for music.
		var template = new GameObject("SoundManager", typeof(clSoundManager));
		for (int i = 0; i < 4; i++) template.AddComponent<AudioSource>();
		Engine.AssetMode = false;
		Resources.Register("Managers/SoundManager", template);
		var sounds = new List<AudioClip>();
		// For each family, one blank clip is registered for every id from 0 to the largest
		// constant with that prefix, named with three digits: sound id 1 becomes "Sounds/001", so
		// sounds[id] is the clip for that id, and gaps in the ids still get a clip.
		foreach (string family in new[] { "Musics", "Sounds" })
			for (int i = 0; i <= MaxId(family == "Sounds" ? "cSOUND_" : "cMUSIC_"); i++)
			{
				var clip = new AudioClip();
				Resources.Register(family + "/" + i.ToString("000"), clip);
				if (family == "Sounds") sounds.Add(clip);
			}
		var manager = (GameObject)Object.Instantiate(Resources.Load("Managers/SoundManager"));
		clGameRefs.pSoundManager = manager.GetComponent<clSoundManager>();
		// mLoadAudio returns false until loading is finished, so it is called repeatedly, and then
		// one frame runs.
		while (!clGameRefs.pSoundManager.mLoadAudio()) { }
		Scene.Frames(1);
		return sounds;
	}

	/// <summary>
	/// Finds the largest value among clGameDefs' public int constants whose names start with the
	/// prefix, or 0 if there are none.
	/// </summary>
	static int MaxId(string prefix)
	{
		int max = 0;
		foreach (FieldInfo f in typeof(clGameDefs).GetFields())
			if (f.IsLiteral && f.Name.StartsWith(prefix) && f.FieldType == typeof(int)) max = System.Math.Max(max, (int)f.GetValue(null));
		return max;
	}

	[Fact]
	public void RunnerSoundsUnderJoinedNamesPlayTheClipsOfClGameDefs()
	{
		Scene.Reset();
		List<AudioClip> sounds = LoadSoundManager();
		Engine.AssetMode = true;
		var runner = new GameObject("Runner").AddComponent<clRunner_A>();
		Engine.AssetMode = false;

		// With runner B, the jump plays on channel 1 at pitch 1 plus B's entry in the pitch table;
		// the robot's jump then goes to channel 2.
		runner.pID = clRunnerDefs.cRUNNER_B;
		runner.mCharPlaySoundJump();
		runner.pID = clRunnerDefs.cRUNNER_J; // the robot has its own voice
		runner.mCharPlaySoundJump();

		AudioSource[] channels = clGameRefs.pSoundManager.GetComponents<AudioSource>();
		Assert.Null(channels[0].clip); // channel 0 is kept for music
		Assert.Same(sounds[clGameDefs.cSOUND_RUNNER_JUMP], channels[1].clip);
		Assert.Equal(1f + clRunner.cCHARACTER_PITCH_TABLE[clRunnerDefs.cRUNNER_B], channels[1].pitch, 4);
		Assert.Same(sounds[clGameDefs.cSOUND_ROBOT_JUMP], channels[2].clip);
		Assert.True(channels[1].isPlaying && channels[2].isPlaying);
		Assert.True(clGameRefs.pSoundManager.mIsSoundPlaying(clGameDefs.cSOUND_RUNNER_JUMP));
	}

	[Fact]
	public void MenuComponentSpringsFromHiddenToShowingPosition()
	{
		Scene.Reset();
		new GameObject("MenuCamera", typeof(Camera), typeof(clMenuCamera));
		var go = new GameObject("Pivot");
		// The fields are set while the object is inactive, so they are already in place when it is
		// activated.
		go.SetActive(false);
		var pivot = go.AddComponent<clMenuPositionComponent>();
		pivot.isHidding = true;
		pivot.useWorldPosition = true;
		pivot.hiddenPosition = new Vector3(-9f, 2f, 1f);
		pivot.showingPosition = new Vector3(3f, 1f, 1f);
		go.SetActive(true);
		Scene.Frames(1);
		float aspect = clGameRefs.pMenuCamera.pObject.GetComponent<Camera>().aspect;
		// Only x is scaled, by aspect / 1.333333: at an aspect of 16/9 the hidden x of -9 becomes
		// -12, while y stays as given.
		Assert.Equal(-9f * aspect / 1.333333f, go.transform.localPosition.x, 3);

		pivot.SpringToShowingPosition();
		Scene.Frames(1);
		Assert.False(pivot.IsNearEnough());
		Assert.True(go.transform.localPosition.x > -9f * aspect / 1.333333f);
		int frames = 1;
		// Up to 600 frames (10 s at 60 a second) are allowed to come near, and then 120 more
		// frames are run so the spring can settle to idle.
		while (!pivot.IsNearEnough() && frames < 600) { Scene.Frames(1); frames++; }
		Assert.True(pivot.IsNearEnough(), "never came near its showing position");
		Scene.Frames(120);
		Assert.True(pivot.IsIdle());
		Assert.Equal(3f * aspect / 1.333333f, go.transform.localPosition.x, 3);
		Assert.Equal(1f, go.transform.localPosition.y, 3);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void CollectedCoinFliesToTheCounterInItsTime()
	{
		Scene.Reset();
		clGameData.pPaused = false;
		LoadSoundManager();
		var camera = new GameObject("Main Camera", typeof(Camera));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0f, 0f, -10f);
		var coin = new GameObject("Coin");
		coin.SetActive(false);
		coin.transform.position = new Vector3(2f, 1f, 0f);
		coin.AddComponent<clDriveProjectile2D>();
		var item = coin.AddComponent<clItem_A>();
		item.pCollider = new GameObject("Collider").transform;
		item.pCollider.SetParent(coin.transform, false);
		item.coinShadow = new GameObject("Shadow");
		item.coinShadow.transform.SetParent(coin.transform, false);
		coin.SetActive(true);
		Scene.Frames(1);
		item.mDefaults(0, 0, 0, 0);

		item.mCharacterImpact();
		AudioSource[] channels = clGameRefs.pSoundManager.GetComponents<AudioSource>();
		Assert.Equal("001", channels[1].clip.name); // clGameDefs.cSOUND_GOT_COIN
		Assert.False(item.coinShadow.activeSelf);
		// This is the counter's screen point, 3.55% across and 85.5% up, at depth 10. With the
		// camera at z -10, that lands on z 0.
		Vector3 target = Camera.main.ScreenToWorldPoint(new Vector3(0.0355f * Screen.width, (0.945f - 0.09f) * Screen.height, 10f));

		// At 1/60 s a frame, 12 frames are 0.2 s, and 25 in all are about 0.417 s, just past the
		// 0.4 s flight.
		Scene.Frames(12); // half of the 0.4 s flight: on its way, not there
		Assert.True(coin.activeSelf);
		Assert.True(Vector3.Distance(coin.transform.position, target) > 0.5f);
		Scene.Frames(13);
		Assert.False(coin.activeSelf); // landed and put away
		Assert.True(Vector3.Distance(coin.transform.position, target) < 0.001f);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AMissionCountingMetersOrCoinsIsDoneAtTheNumberItsTextAsksFor()
	{
		// The first run of digits and dots in a meters or coins mission's text is read with the
		// dots dropped as thousands marks, so "1.000" gives 1000, which must equal targetAmount.
		foreach (clMissionDefs.stMissionDefinition m in clMissionDefs.missionDefinitions)
			if (m.missionEvent == clMissionDefs.MISSION_EVENT_RAN_1_METER || m.missionEvent == clMissionDefs.MISSION_EVENT_GOT_COIN)
				Assert.True(int.Parse(System.Text.RegularExpressions.Regex.Match(m.missionDesc, @"\d[\d.]*").Value.Replace(".", "")) == m.targetAmount, m.missionDesc);
	}
}
