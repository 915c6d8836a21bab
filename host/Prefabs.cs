// The prefabs that the scripts load by path, as Unity would hold them: each a plain GameObject with the game
// script(s) the code takes from it. Fields that Unity serializes (public or [SerializeField]) are given what an
// edited prefab gives them: a blank child carrying the referenced component (arrays of them, [Serializable]
// nested data, "" for strings, empty lists); no values beyond that. Level assets get the collider, tag and layer
// the code tests, under "Colliders/", named after the element's def, as the scripts look them up.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Prefabs
{
	/// <summary>Submenu prefab names in clMenuManager.SUB_IDX_* order (MenuSystem/SubMenus/NAME).</summary>
	public static readonly string[] cSUB_MENUS = { "MainMenu", "MissionsMain", "FacebookLogin", "Friends", "Runners", "GameOver",
		"GameStore", "DailyReward", "MissionSequencer", "Challenges", "ChallengeWinner", "PauseChallenge", "InGameConsumables",
		"InGameRevive", "Options" };
	static readonly Type[] cSUB_MENU_SCRIPTS = { typeof(clSubMain), typeof(clSubMissionsMain), typeof(clSubMenu), typeof(clSubMenu),
		typeof(clSubRunners), typeof(clSubGameOver), typeof(clSubStore), typeof(clSubDailyReward), typeof(clSubMissionSequencer),
		typeof(clSubMenu), typeof(clSubMenu), typeof(clSubMenu), typeof(clSubInGameConsumables), typeof(clSubRevive), typeof(clSubOptions) };

	/// <summary>Popup prefab names in clPopupManager.POPUP_ID_* order (MenuSystem/Popups/NAME).</summary>
	public static readonly string[] cPOPUPS = { "PopupOK_A", "PopupYesNo_A", "PopupYesNoCancel_A", "PopupNoButtons", "PopupOK_B",
		"PopupCoinPack_A", "PopupCoinPack_B", "PopupCoinPack_C", "PopupOK_C", "PopupNoButtonsSpinner", "PopupJustSpinner", "PopupEarnedStars" };
	static readonly Type[] cPOPUP_SCRIPTS = { typeof(clPopupOk), typeof(clPopupYesNo), typeof(clPopupYesNoCancel), typeof(clPopupNoButtons),
		typeof(clPopupOk), typeof(clPopupCoinPacks), typeof(clPopupCoinPacks), typeof(clPopupTokenPacks), typeof(clPopupOk),
		typeof(clPopupNoButtons), typeof(clPopupNoButtons), typeof(clPopupEarnedStars) };

	/// <summary>Prefabs loaded by a fixed path: path, then the components of the root.</summary>
	static readonly (string, Type[])[] cPREFABS =
	{
		("Managers/SoundManager", new[] { typeof(clSoundManager) }.Concat(Enumerable.Repeat(typeof(AudioSource), 8)).ToArray()),
		("Managers/ProfileManager", new[] { typeof(clProfileManager) }),
		("Managers/IAPManager", new[] { typeof(clIAPManager) }),
		("Managers/GameManager", new[] { typeof(clGameManager) }),
		("Managers/AssetManager", new[] { typeof(clAssetManager) }),
		("Managers/AdManager", new[] { typeof(clAdManager) }),
		("Managers/BackgroundManager", new[] { typeof(clBckgrdManager) }),
		("Managers/PatternManager", new[] { typeof(clPatternManager) }),
		("Managers/SceneManager", new[] { typeof(clSceneManager) }),
		("Managers/DailyManager", new[] { typeof(clDailyManager) }),
		("Managers/MissionManager", new[] { typeof(clMissionSystem) }),
		("Playfield/Playfield", new[] { typeof(clPlayfield) }),
		("Runners/Runner_A", new[] { typeof(CharacterController), typeof(clInputManager), typeof(clRunner_A) }),
		("Hunters/Hunter_A", new[] { typeof(CharacterController), typeof(clHunter_A) }),
		("Runners/Runner_Stars", new[] { typeof(MeshRenderer) }),
		("Runners/Runner_ZZs", new[] { typeof(MeshRenderer) }),
		("Runners/Runner_Drops", new[] { typeof(MeshRenderer) }),
		("Runners/Exclamation", new[] { typeof(clExclamation) }),
		("Hud3d/Hud3d", new[] { typeof(clHud3D) }),
		("Hud3d/Tutorial3D", new[] { typeof(clTutorial3D) }),
	};

	/// <summary>Families of level assets: path prefix, script ("*" = the rest of the name), tag and layer of the collider,
	/// and its size as the code's tests need it (platform widths come from clPlatformDefs).</summary>
	static readonly (string, string, string, string, Vector3)[] cLEVEL =
	{
		("Platforms/Platform_", null, "Untagged", "Ground", new Vector3(0f, 1f, 40f)),
		("Hazards/Hazard_", "clHazard_*", "Hazard", "Track", new Vector3(1f, 2f, 2f)),
		("Enemies/Enemy_", "clEnemy_*", "Enemy", "Track", new Vector3(1f, 2f, 2f)),
		("Items/Item_", "clItem_*", "Item", "Runner Item Trigger", new Vector3(1f, 3f, 2f)),
		("Triggers/Trigger_", "clTrigger", "Trigger", "Default", new Vector3(1f, 43f, 6f)),
		("Palmtrees/Palmtree_", "clPalmtree", "Untagged", "Default", Vector3.one),
		("Vegetation/", null, "Untagged", "Default", Vector3.one),
		("Vehicles/Vehicle_", "clVehicleCar", "Untagged", "Track", new Vector3(2f, 2f, 2f)),
		("Projectiles/Projectile_", "clProjectile_*", "CProjectile", "Default", new Vector3(1f, 1f, 2f)),
		("Throwables/Throwable_", "clThrowableItem", "Throwable", "Default", Vector3.one),
		("Effects/Effect_", "clEffect_*", "Untagged", "Default", Vector3.one),
	};

	/// <summary>Fields that hold a prefab to instantiate rather than a child: the template the code takes a script from.</summary>
	static readonly Dictionary<string, Type> cFIELD_PREFABS = new Dictionary<string, Type>
	{
		{ "pProjectile", typeof(clHunterProjectile) }, { "feedbackPrefab", typeof(clMissionFeedback) },
		{ "consumablePrefab", typeof(clWgtInGameConsumable) }, { "productPrefab", typeof(clSWBStoreProduct) },
		{ "pRunnerBlockPrefab", typeof(clSWBRunner) },
	};

	/// <summary>Referenced objects the scripts take a further component from.</summary>
	static readonly Dictionary<string, Type[]> cFIELD_NEEDS = new Dictionary<string, Type[]>
	{
		{ "pShowcaseCharacter", new[] { typeof(Animation) } }, { "btnGo", new[] { typeof(clMenuScaler), typeof(clMenuTouchComponent) } },
		{ "prizeSprite", new[] { typeof(clMenuScaler), typeof(clMenuColorFader) } },
		{ "iconSprite", new[] { typeof(clMenuColorFader), typeof(clMenuTouchComponent) } },
	};
	static readonly string[] cSCALED = { "btnCollect", "btnOk", "pCheckMark", "pNextButton", "prizeDescriptor", "tokenCostPivot",
		"slotPivotA", "slotPivotB", "slotPivotC", "slotPivotDaily" };

	/// <summary>Serialized fields left empty on the prefab: the scripts fill them at run time, or fall back on their own object.</summary>
	static readonly HashSet<string> cEMPTY = new HashSet<string> { "pShadowInstance", "shadowInstance", "managerRef", "pWallet", "pTokens", "pSubMenu", "target" };

	/// <summary>Components a script reads from its own object without a RequireComponent.</summary>
	static readonly Dictionary<Type, Type> cNEEDS = new Dictionary<Type, Type> { { typeof(clMenuGauge), typeof(SpriteRenderer) },
		{ typeof(clItem_A), typeof(clDriveProjectile2D) }, { typeof(clItem_B), typeof(clDriveProjectile2D) }, { typeof(clItem_D), typeof(clDriveProjectile2D) } };

	const int cARRAY_SIZE = 16;
	const int cMAX_DEPTH = 4;

	public static void Register()
	{
		foreach (var (path, scripts) in cPREFABS) Resources.Register(path, Template(path.Substring(path.LastIndexOf('/') + 1), scripts));
		for (int i = 0; i < cSUB_MENUS.Length; i++) Resources.Register("MenuSystem/SubMenus/" + cSUB_MENUS[i], Template(cSUB_MENUS[i], cSUB_MENU_SCRIPTS[i]));
		for (int i = 0; i < cPOPUPS.Length; i++) Resources.Register("MenuSystem/Popups/" + cPOPUPS[i], Template(cPOPUPS[i], cPOPUP_SCRIPTS[i]));
		Engine.AssetMode = true;
		((GameObject)Resources.Load("Runners/Runner_A")).tag = clGameDefs.cTAG_RUNNER;
		GameObject hunter = (GameObject)Resources.Load("Hunters/Hunter_A"), hit = Child(hunter, "Hit");
		// The runner's look-ahead (clRunner.mFindHunterByRaycastForward) knows the hunter by its tag.
		hunter.tag = clGameDefs.cTAG_HUNTER;
		hit.AddComponent<BoxCollider>().isTrigger = true;
		hit.GetComponent<BoxCollider>().size = new Vector3(1f, 2f, 6f);
		// The jaws reach a runner at the closest pursuit step (5 behind), where the hunter bites, not at the next (5.9).
		hit.GetComponent<BoxCollider>().center = new Vector3(4.75f, 0f, 0f);
		hit.AddComponent<clHunterHit>().pParent = hunter.GetComponent<clHunter>();
		// The runner list spaces its blocks, so that a swipe ends on one runner; its touch box spans the screen's width, up to
		// 2 above the middle, where no button is.
		clSwipeControl runners = ((GameObject)Resources.Load("MenuSystem/SubMenus/Runners")).GetComponent<clSubRunners>().pSwipeControl;
		runners.blockSize = new Vector2(4f, 0f);
		runners.GetComponent<BoxCollider2D>().size = new Vector2(18f, 4f);
		Engine.AssetMode = false;
		foreach (var (prefix, script, tag, layer, size) in cLEVEL) Resources.RegisterFamily(prefix, path => Level(path, prefix, script, tag, layer, size));
		Resources.RegisterFamily("Particles/", path => Particle(Template(path.Substring(10), typeof(ParticleSystem), typeof(clAutoDestructParticleSystem))));
		Resources.RegisterFamily("Materials/", path => new Material());
		Resources.RegisterFamily("TitleScreen/", path => new Texture2D());
		Resources.RegisterFamily("SplashScreen/", path => new Texture2D());
		for (int i = 0; i <= MaxId("cMUSIC_"); i++) Resources.Register("Musics/" + i.ToString("000"), new AudioClip());
		for (int i = 0; i <= MaxId("cSOUND_"); i++) Resources.Register("Sounds/" + i.ToString("000"), new AudioClip());
	}

	static int MaxId(string prefix)
	{
		return typeof(clGameDefs).GetFields(BindingFlags.Public | BindingFlags.Static)
			.Where(f => f.IsLiteral && f.FieldType == typeof(int) && f.Name.StartsWith(prefix)).Max(f => (int)f.GetRawConstantValue());
	}

	/// <summary>A prefab template (outside the scene) with these components, its serialized fields filled.</summary>
	public static GameObject Template(string name, params Type[] components)
	{
		bool was = Engine.AssetMode;
		Engine.AssetMode = true;
		var go = new GameObject(name);
		if (components.Contains(typeof(CharacterController)))
		{
			Child(go, "Character/Dummy001/BONE_RUNNER_BODY_001");
			Child(go, "Particles");
			foreach (string part in new[] { "Character", "Shadow" }) { Child(go, part).AddComponent<Animation>(); Child(go, part).AddComponent<MeshRenderer>(); }
		}
		foreach (Type t in components) Add(go, t, 0);
		Engine.AssetMode = was;
		return go;
	}

	/// <summary>A level asset: its collider under "Colliders/" named after the element's def (the runner tells what it
	/// touched by that name); one on the Track layer also has a track box 20 deeper, where the runner's lane rays look.</summary>
	static GameObject Level(string path, string prefix, string script, string tag, string layer, Vector3 size)
	{
		string rest = path.Substring(prefix.Length);
		Type type = script == null ? null : GameType(script.Replace("*", rest)) ?? GameType(script.Replace("_*", ""));
		// The robot head's animator is on its root, where its scripts take it (pHeadAC, pEyesAC, pMouthAC) and its clips'
		// events call them: the crater attack's clip turns the lasers on, makes the crater and turns them off; the scan's
		// turns them on, sweeps them with the eyes' pLaserInterpolationValueX from 0 to 1 over 2.5 s (its box moves about 0.2 a
		// frame, less than a runner's box is wide) and turns them off.
		GameObject go = Template(path.Substring(path.LastIndexOf('/') + 1), type == null ? new Type[0] : type == typeof(clEnemy_N) ? new[] { typeof(Animator), type } : new[] { type });
		if (type == typeof(clEnemy_N))
		{
			AnimationClip Clip(float length, params (string, float)[] events) =>
				new AnimationClip { length = length, events = events.Select(e => new AnimationEvent { functionName = e.Item1, time = e.Item2 }).ToArray() };
			AnimationClip scan = Clip(3.5f, ("ActivateLasers", 0.5f), ("AttackIsOver", 3f));
			scan.SetCurve("pEyesScript", typeof(clEnemy_N_Eyes), "pLaserInterpolationValueX", AnimationCurve.Linear(0.5f, 0f, 3f, 1f));
			foreach (var (state, stateName, clip) in new[] { (clEnemy_N.EYE_STATE_ATTACK_CRATER, "Eyes_Crater", Clip(2f, ("ActivateCraterLasers", 0.4f), ("CraterSpawn", 0.8f),
				("CraterAttackIsOver", 1.6f))), (clEnemy_N.EYE_STATE_ATTACK, "Eyes_Attack", scan) })
				go.GetComponent<Animator>().controller.Add((Animator.StringToHash("pEyesState"), state, Animator.StringToHash(stateName), clip));
		}
		Child(go, prefix == "Vehicles/Vehicle_" ? "Meshes/Body/Body" : "Meshes/Body").AddComponent<MeshRenderer>();
		int platform = Array.FindIndex(clPlatformDefs.cTYPES_DEF, d => prefix == clPlatformDefs.cASSET_PATH && d.pAssetPath == rest);
		// A platform is laid out every cWIDTH_SIZE; its ground reaches a unit past each end, so the
		// 12-unit gaps of the patterns take a double jump, as in the tutorial.
		if (platform >= 0) size.x = clPlatformDefs.cWIDTH_SIZE[platform] + 2f;
		clGameElementDefs.stGameElementAssetDef? def = Def(path);
		string name = def?.pName ?? (prefix == "Projectiles/Projectile_" ? "PRO_" + rest : "Box");
		// The prefab holds its element's id, which a script that no mDefaults gives one reads (clItem_E and clItem_F report it to the missions).
		if (def != null && go.GetComponent<clMonoBase>() is clMonoBase element) element.pID = def.Value.pID;
		foreach (float z in layer == "Track" ? new[] { 0f, 20f } : new[] { 0f })
		{
			// A trigger's collider is its root: the runner turns off the object it touched, which sends the trigger back to the pool.
			var box = prefix == "Triggers/Trigger_" ? go : new GameObject(name);
			if (box != go) box.transform.SetParent(Child(go, "Colliders").transform, false);
			box.transform.localPosition = new Vector3(0f, 0f, z);
			box.tag = z == 0f ? tag : "Untagged";
			box.layer = LayerMask.NameToLayer(layer);
			var collider = box.AddComponent<BoxCollider>();
			collider.isTrigger = layer != "Ground";
			collider.size = size;
			// A hazard slid under has its bar above a sliding runner's box (1.7 high) and across a running one's (2.2).
			if (prefix == clHazardDefs.cASSET_PATH && clGameAux.mGetHazardActionTypeByName(name) == clGameElementDefs.cACTION_SLIDE) collider.center = new Vector3(0f, 2.1f + size.y / 2f, 0f);
		}
		// A script that handles a forwarder's call (clHazardTrigger, clHazardTriggerMission, clProjectileTriggerMission,
		// clEnemyTriggerMission) gets that forwarder on its own untagged trigger volume under Colliders/, which the runner's
		// dispatch passes by: the touch volume reaches half a unit past the element's box, so it is met first; the mission
		// volume stands over the element's back half and as far behind it, from its box's bottom to 8 above its top, so
		// that a runner passing the element, in the air or not, goes through it after it has met the element's box.
		if (type != null)
			foreach (string handler in new[] { "mEventTrigger", "mEventTriggerMission" })
			{
				MethodInfo method = type.GetMethod(handler);
				Type declared = method?.GetBaseDefinition().DeclaringType;
				Type forwarder = declared == null ? null : GameType(declared.Name + handler.Substring(6));
				if (forwarder == null || method.DeclaringType == declared) continue;
				bool touch = handler == "mEventTrigger";
				GameObject volume = Child(go, "Colliders/" + (touch ? "Touch" : "Mission"));
				volume.layer = LayerMask.NameToLayer("Ignore Raycast");
				var box = volume.AddComponent<BoxCollider>();
				box.isTrigger = true;
				box.size = touch ? size + Vector3.one : new Vector3(size.x, size.y + 8f, size.z);
				box.center = touch ? Vector3.zero : new Vector3(size.x / 2f, 4f, 0f);
				forwarder.GetField("pParent").SetValue(volume.AddComponent(forwarder), go.GetComponent(type));
			}
		// The cargo hazard also holds the box its script disables when the runner touches it.
		if (name == "HAZ_007") Child(go, "Colliders/Box").AddComponent<BoxCollider>();
		// The car's own trigger box takes the hunter's shots; the runner's shot (Projectile_A) is the one the hunter's hit box takes.
		if (prefix == "Vehicles/Vehicle_") { go.AddComponent<BoxCollider>().isTrigger = true; go.GetComponent<BoxCollider>().size = size; }
		if (name == "PRO_A") { Child(go, "Colliders/PRO_A").tag = "RProjectile"; go.AddComponent<Rigidbody>(); }
		return go;
	}

	/// <summary>The def of the element at this path, from the defs class whose *ASSET_PATH starts it.</summary>
	static clGameElementDefs.stGameElementAssetDef? Def(string path)
	{
		foreach (Type t in typeof(clLoader).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Static))
				if (f.Name.EndsWith("ASSET_PATH") && f.GetValue(null) is string p && path.StartsWith(p))
					foreach (FieldInfo d in t.GetFields(BindingFlags.Public | BindingFlags.Static))
						if (d.GetValue(null) is clGameElementDefs.stGameElementAssetDef[] defs)
							foreach (var def in defs) if (def.pAssetPath == path.Substring(p.Length)) return def;
		return null;
	}

	/// <summary>A particle prefab plays once, briefly, so pooled puffs come free again.</summary>
	static GameObject Particle(GameObject go)
	{
		ParticleSystem ps = go.GetComponent<ParticleSystem>();
		ps.loop = false;
		ps.duration = ps.startLifetime = 0.5f;
		return go;
	}

	static Type GameType(string name) { return typeof(clLoader).Assembly.GetType(name); }

	/// <summary>The child at this path under go, made when missing.</summary>
	static GameObject Child(GameObject go, string path)
	{
		Transform t = go.transform;
		foreach (string part in path.Split('/'))
		{
			Transform next = t.Find(part);
			if (next == null) { next = new GameObject(part).transform; next.SetParent(t, false); }
			t = next;
		}
		return t.gameObject;
	}

	static Component Add(GameObject go, Type type, int depth)
	{
		Component c = go.GetComponent(type) != null && type != typeof(AudioSource) ? go.GetComponent(type) : go.AddComponent(type);
		if (cNEEDS.TryGetValue(type, out Type need) && go.GetComponent(need) == null) go.AddComponent(need);
		Fill(c, go, depth);
		return c;
	}

	/// <summary>Gives the serialized fields of a script (or [Serializable] data) what an edited prefab gives them.</summary>
	public static void Fill(object target, GameObject owner, int depth)
	{
		for (Type t = target.GetType(); t != null && t.Assembly == typeof(clLoader).Assembly; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || cEMPTY.Contains(f.Name)) continue;
				Type ft = f.FieldType;
				object v = f.GetValue(target);
				if (ft == typeof(string)) { if (v == null) f.SetValue(target, ""); }
				else if (typeof(Object).IsAssignableFrom(ft)) { if (v == null) f.SetValue(target, Blank(ft, f.Name, owner, depth)); }
				else if (ft.IsArray && v == null)
				{
					Type e = ft.GetElementType();
					int n = typeof(Object).IsAssignableFrom(e) ? cARRAY_SIZE : Serialized(e) ? 1 : 0;
					Array a = Array.CreateInstance(e, n);
					for (int i = 0; i < n; i++) a.SetValue(typeof(Object).IsAssignableFrom(e) ? Blank(e, f.Name + i, owner, depth) : Data(e, owner, depth), i);
					f.SetValue(target, a);
				}
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) { if (v == null) f.SetValue(target, Activator.CreateInstance(ft)); }
				else if (Serialized(ft)) f.SetValue(target, Data(ft, owner, depth, v));
			}
	}

	static bool Serialized(Type t)
	{
		return t.Assembly == typeof(clLoader).Assembly && !t.IsEnum && t.IsSerializable && !t.IsGenericType
			&& (t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null);
	}

	static object Data(Type t, GameObject owner, int depth, object v = null)
	{
		object d = v ?? Activator.CreateInstance(t, true);
		if (depth < cMAX_DEPTH) Fill(d, owner, depth + 1);
		return d;
	}

	/// <summary>What a serialized reference points at: the owner's own component, a prefab, a blank child or a blank asset.</summary>
	static Object Blank(Type type, string name, GameObject owner, int depth)
	{
		if (cFIELD_PREFABS.TryGetValue(name, out Type script)) return Template(name, script);
		if (!(type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
			return type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null ? null : (Object)Activator.CreateInstance(type);
		if (typeof(Component).IsAssignableFrom(type) && type != typeof(Transform) && owner.GetComponent(type) != null) return owner.GetComponent(type);
		if (depth >= cMAX_DEPTH) return null;
		// A script's pColliders is the prefab's Colliders, which hold the element's boxes.
		GameObject child = Child(owner, name == "pColliders" ? "Colliders" : name);
		if (type == typeof(Renderer)) type = typeof(MeshRenderer);
		// The car holds its gun (clVehicleCar.pWeapon) as the car's own kind of weapon.
		if (name == "pWeapon" && type == typeof(clVehicleWeapon)) type = typeof(clVehicleWeaponCar);
		Component made = type == typeof(GameObject) || type == typeof(Transform) ? child.transform : Add(child, type, depth + 1);
		if (Array.IndexOf(cSCALED, name) >= 0) Add(child, typeof(clMenuScaler), depth + 1);
		if (cFIELD_NEEDS.TryGetValue(name, out Type[] needs)) foreach (Type t in needs) Add(child, t, depth + 1);
		return type == typeof(GameObject) ? child : (Object)made;
	}
}
