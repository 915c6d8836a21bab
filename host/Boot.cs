// The host's start: the phone (platform, screen, folders, 60 fps), the game's first scene, and the frame loop
// driven by typed lines (tap NAME [HASH [HASH2]], left, right, swipe DX, wait N, quit).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Boot
{
	const float cFRAME = 1f / 60f;
	static readonly StringWriter sLog = new StringWriter();
	static clMenuManager sMenu;
	static string sLabel;
	static readonly HashSet<GameObject> sRoots = new HashSet<GameObject>();
	const BindingFlags cHIDDEN = BindingFlags.Instance | BindingFlags.NonPublic;
	static readonly FieldInfo sPrgCtrl = typeof(clGameManager).GetField("pPrgCtrl", cHIDDEN), sDeath = typeof(clGameManager).GetField("pDeathReason", cHIDDEN);
	static readonly FieldInfo sCharState = typeof(clRunner).GetField("pCharState", cHIDDEN);
	static readonly FieldInfo sPopups = typeof(clPopupManager).GetField("popupList", cHIDDEN);

	/// <summary>Sets up the phone, registers the prefabs and builds the first scene; no frame runs yet.</summary>
	public static void Start(string saveFolder)
	{
		Debug.Out = sLog;
		Application.platform = RuntimePlatform.Android;
		Screen.SetResolution(1280, 720, false);
		Application.dataPath = FindDataPath();
		Application.persistentDataPath = Path.GetFullPath(saveFolder);
		Directory.CreateDirectory(Application.persistentDataPath);
		Application.targetFrameRate = 60;
		Prefabs.Register();

		// Each object is built inactive and wired, then activated, so Awake sees its fields set.
		GameObject camera = Inactive("Main Camera", typeof(Camera), typeof(clCamera));
		camera.tag = "MainCamera";
		camera.GetComponent<Camera>().orthographic = true;
		// The runner dies by falling when it touches the MainCamera's trigger, below the view.
		var fall = camera.AddComponent<BoxCollider>();
		fall.isTrigger = true;
		fall.center = new Vector3(0f, -12f, 2f);
		fall.size = new Vector3(60f, 4f, 12f);
		GameObject menuCamera = Inactive("MenuCamera", typeof(Camera), typeof(clMenuCamera));
		menuCamera.GetComponent<Camera>().orthographic = true;

		GameObject menu = Inactive("MenuManager", typeof(clMenuManager));
		sMenu = menu.GetComponent<clMenuManager>();
		sMenu.pSubMenus = Prefabs.cSUB_MENUS;
		sMenu.SubMenuShadowPrefab = Prefabs.Template("SubMenuShadow", typeof(clFadeShadow));
		sMenu.WidgetWalletPrefab = Prefabs.Template("WidgetWallet", typeof(clWgtWallet));
		sMenu.WidgetTokensPrefab = Prefabs.Template("WidgetTokens", typeof(clWgtTokens));
		sMenu.initializationMenuIndex = 0;
		GameObject popups = new GameObject("PopupManager", typeof(clPopupManager));
		popups.transform.SetParent(menu.transform, false);
		sMenu.pPopupManager = popups.GetComponent<clPopupManager>();
		sMenu.pPopupManager.pPopupDefinitions = Prefabs.cPOPUPS;
		sMenu.pPopupManager.pShadowPrefab = Prefabs.Template("PopupShadow", typeof(clFadeShadow)).GetComponent<clFadeShadow>();

		GameObject loader = Inactive("Loader", typeof(clLoader));
		Prefabs.Fill(loader.GetComponent<clLoader>(), loader, 0);

		foreach (GameObject go in new[] { camera, menuCamera, menu, loader }) go.SetActive(true);
	}

	/// <summary>Runs one command line and returns what the game logged and the status line.</summary>
	public static string Do(string line)
	{
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (w.Length > 0 ? w[0] : "")
			{
				case "tap": Tap(w[1], w.Length > 2 ? w[2] : null, w.Length > 3 ? w[3] : null); Frames(1); break;
				case "left": case "right": Touch(w[0] == "left" ? 0.25f : 0.75f); break;
				case "swipe": Swipe(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
				case "wait": Frames(w.Length > 1 ? int.Parse(w[1]) : 1); break;
				case "quit": case "": break;
				default: Debug.Log("host: unknown command " + w[0]); break;
			}
		}
		catch (Exception e) { Debug.Log("host: " + e.Message); }
		string text = sLog.ToString() + Status() + Environment.NewLine;
		sLog.GetStringBuilder().Clear();
		return text;
	}

	/// <summary>The submenu shown, the game manager's state, distance, run coins, wallet coins and tokens; in the runner list
	/// the runner in the middle; the texts of the top popup; in a run (a revived one too, until its next death) the
	/// runner's lane, character state, what comes ahead and the game mode when not the normal one; after it, the death reason.</summary>
	public static string Status()
	{
		string menu = sMenu == null || sMenu.pCurrentState <= clMenuManager.STATE.INITIALIZE ? "-" : sMenu.activeSubMenuIndex.ToString();
		clGameManager game = clGameRefs.pGameManager;
		object state = game == null ? "-" : sPrgCtrl.GetValue(game);
		clPlayer player = clGameRefs.pPlayer;
		string text = "[frame " + Time.frameCount + "] menu=" + menu + " state=" + state + " distance=" + clGameData.pDistance.pCurrent
			+ " runCoins=" + clGameData.pCoins.pAmount + " coins=" + (player == null ? "-" : player.mGetCoins().ToString())
			+ " tokens=" + (player == null ? "-" : player.mGetTokens().ToString());
		clSwipeControl list = menu == "4" ? UnityEngine.Object.FindObjectOfType<clSubRunners>()?.pSwipeControl : null;
		if (list != null && list.blocks.Count > 0) text += " runner=" + ((clSWBRunner)list.blocks[list.GetActiveIndex()]).characterID;
		var popups = sMenu == null ? null : (List<clPopup>)sPopups.GetValue(sMenu.pPopupManager);
		if (popups != null && popups.Count > 0) text += " popup=" + string.Join(" | ", popups.Last().GetComponentsInChildren<TextMesh>().Select(t => t.text.Replace("\n", " ")));
		// A revive leaves the game manager in Revive and pRunning false; clGameData.mRevive's new pGame has pDeathOver false till the next death.
		bool revive = state.ToString() == "Revive";
		if (clGameData.pGame.pRunning || (revive && !clGameData.pGame.pDeathOver && clGameRefs.pRunner != null))
			return text + " lane=" + clGameData.pRunner.pTrackNum + " char=" + sCharState.GetValue(clGameRefs.pRunner.pScript) + " ahead=" + Ahead()
				+ (clGameData.pGame.pMode > clGameData.enGameMode.Run ? " mode=" + clGameData.pGame.pMode : "");
		object death = game == null ? null : sDeath.GetValue(game);
		return text + (death == null || (int)death == 0 || revive ? "" : " death=" + death);
	}

	/// <summary>What comes next on the runner's lane within the camera's view, and how far: the action the game expects for
	/// the nearest hazard or enemy (clAssetManager.mGetAssetAction, its distance narrowed by halves), or the edge of a gap in
	/// the ground (a ray down against the Ground layer each unit ahead); "-" for nothing.</summary>
	static string Ahead()
	{
		Vector3 at = clGameRefs.pRunner.pTransform.position;
		int lane = clGameData.pRunner.pTrackNum;
		clAssetManager assets = clGameRefs.pAssetManager.pScript;
		float near = 0f, far = clGameRefs.pCamera.pTransform.position.x + clGameRefs.pCamera.pScript.pViewSize.pCurrent.pWidth / 2f - at.x;
		int action = assets.mGetAssetAction(at.x, far, lane);
		if (action != clGameElementDefs.cACTION_NULL)
			for (int i = 0; i < 8; i++)
				if (assets.mGetAssetAction(at.x, (near + far) / 2f, lane) == clGameElementDefs.cACTION_NULL) near = (near + far) / 2f; else far = (near + far) / 2f;
		bool ground = Ground(at, 0f);
		for (int d = 1; d < far; d++)
		{
			bool next = Ground(at, d);
			if (ground && !next) return "GAP@" + d;
			ground = next;
		}
		if (action == clGameElementDefs.cACTION_NULL) return "-";
		string name = typeof(clGameElementDefs).GetFields().First(f => f.Name.StartsWith("cACTION_") && (int)f.GetValue(null) == action).Name;
		return name.Substring(8) + "@" + far.ToString("0.0", CultureInfo.InvariantCulture);
	}

	static bool Ground(Vector3 at, float ahead)
	{
		return Physics.Raycast(new Ray(new Vector3(at.x + ahead, 10f, at.z), -Vector3.up), 30f, 1 << LayerMask.NameToLayer("Ground"));
	}

	/// <summary>Runs frames; prints the loader's label when it changes and each object that appears at the scene's root.</summary>
	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.RunFrame(cFRAME);
			string label = clGameRefs.pLoader ? clGameRefs.pLoader.pText.text : null;
			if (label != null && label != sLabel) Debug.Log("loader: " + label);
			sLabel = label;
			foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
				if (go.transform.parent == null && sRoots.Add(go)) Debug.Log("scene: + " + go.name);
		}
	}

	/// <summary>Posts NAME as its button does: with the given hashes, or with those of the live button that posts it.</summary>
	static void Tap(string name, string hash, string hash2)
	{
		clMenuTouchComponent button = Array.Find(UnityEngine.Object.FindObjectsOfType<clMenuTouchComponent>(), b => b.touchUpNotification == name);
		if (hash == null && button != null) { hash = button.touchNotificationHash; hash2 = button.touchNotificationHash2; }
		if (string.IsNullOrEmpty(hash)) { clNotificationCenter.PostNotification(button, name); return; }
		var data = new Hashtable();
		data.Add(clMenuTouchComponent.HASHTABLE_STR, hash);
		data.Add(clMenuTouchComponent.HASHTABLE_STR2, hash2);
		clNotificationCenter.PostNotification(button, name, data);
	}

	/// <summary>One finger on that part of the screen: down for a frame, up the next.</summary>
	static void Touch(float x)
	{
		var position = new Vector2(Screen.width * x, Screen.height * 0.4f);
		Finger(position, position);
	}

	/// <summary>One finger pressed above the screen's middle, moved DX pixels across it over 6 frames, and lifted.</summary>
	static void Swipe(float dx)
	{
		Finger(Enumerable.Range(0, 8).Select(i => new Vector2(Screen.width / 2f + dx * (Math.Min(i, 6) / 6f - 0.5f), Screen.height * 0.6f)).ToArray());
	}

	/// <summary>One finger: down at the first point, moved through the next ones, up at the last, a frame each.</summary>
	static void Finger(params Vector2[] points)
	{
		for (int i = 0; i < points.Length; i++)
		{
			TouchPhase phase = i == 0 ? TouchPhase.Began : i == points.Length - 1 ? TouchPhase.Ended : TouchPhase.Moved;
			Input.touches = new[] { new UnityEngine.Touch { fingerId = 0, position = points[i], phase = phase, tapCount = 1 } };
			Frames(1);
		}
		Input.touches = new UnityEngine.Touch[0];
	}

	static GameObject Inactive(string name, params Type[] components)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>The folder holding Resources/, searched upward from the program and from the working folder.</summary>
	static string FindDataPath()
	{
		foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
			for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
				if (Directory.Exists(Path.Combine(dir.FullName, "Resources"))) return dir.FullName;
		foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
			for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
				if (File.Exists(Path.Combine(dir.FullName, "Game.csproj"))) return dir.FullName;
		return Directory.GetCurrentDirectory();
	}
}
