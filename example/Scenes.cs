// Builds the game's scenes in code, as Unity would load them from its scene files: the objects,
// their components and the fields that the scene sets. Art is left out; sizes are in world units.
using System;
using System.Reflection;
using MiniGame;
using PathologicalGames;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// BuildShop fills ShopItems[i] and ItemImages[i] in one pass, so both arrays take this length
	/// and share indices.
	/// </summary>
	public const int ItemCount = 4;

	/// <summary>
	/// Builds nothing itself: each builder is handed to EngineHost as a delegate, keyed by scene
	/// name.
	/// </summary>
	public static void Register()
	{
		EngineHost.RegisterScene("Title", BuildTitle);
		EngineHost.RegisterScene("GameStart", BuildGameStart);
		EngineHost.RegisterScene("Main", BuildMain);
	}

	static void BuildTitle()
	{
		GameObject settings = new GameObject("Settings");
		settings.AddComponent<AppSwitch>().AppID = "1";
		StaticSet set = settings.AddComponent<StaticSet>();
		set.IsLog = true;
		set.OpenURLStore = "https://store.example/apps/sugarcup";
		set.OpenURLStoreForShare = "https://store.example/apps/sugarcup?share=1";
		set.AppName = "Sugar Cup";
		new GameObject("Title").AddComponent<Title>();
	}

	static void BuildGameStart()
	{
		new GameObject("GameStart").AddComponent<GameStart>();
		FillAll(new GameObject("MGSceneManager").AddComponent<MGSceneManager>());
		GameVersionChecker checker = new GameObject("GameVersionChecker").AddComponent<GameVersionChecker>();
		// Both update panels are children of VersionCheck, so deactivating that one object hides
		// both.
		checker.VersionCheck = Child(checker.transform, "VersionCheck");
		checker.Main_NewUpdateAvailable_Panel = Add<Main_NewUpdateAvailable_Panel>(checker.VersionCheck.transform).gameObject;
		checker.Main_NewUpdate_Panel = Add<Main_NewUpdate_Panel>(checker.VersionCheck.transform).gameObject;
	}

	static void BuildMain()
	{
		// Parts set by hand come first because FillAll(main) skips fields that are already set, so
		// those parts are kept and only the fields still empty get filled.
		Main main = new GameObject("Main").AddComponent<Main>();
		main.Main_Panel = Add<Main_Panel>(main.transform);
		Transform menu = main.Main_Panel.transform;
		main.text_Best = Add<Text_Best>(menu);
		// Kept so that GameScoreManager, built later, gets this same Text as Var_BestScore.
		Text bestText = main.text_Best.gameObject.AddComponent<Text>();
		main.text_Gold = Add<Text_Gold>(menu);
		main.text_Gold.gameObject.AddComponent<Text>();
		main.text_Diamond = Add<Text_Diamond>(menu);
		main.button_Rank = Add<Button_Rank>(menu);
		main.button_Start_Online = Add<Button_Start_Online>(menu);
		foreach (Type button in new[] { typeof(Button_Start_Offline), typeof(Button_Shop), typeof(Button_FreeGold), typeof(Button_Help), typeof(Button_Rate), typeof(Button_Share) })
			Child(menu, button.Name).AddComponent(button);
		main.main_Settings_Panel = Add<Main_Settings_Panel>(main.transform);
		main.main_Settings_Panel.inputField_SetNickName = Add<InputField_SetNickName>(main.main_Settings_Panel.transform);
		main.main_Settings_Panel.inputField_SetNickName.gameObject.AddComponent<InputField>();
		// Fill skips array fields, so the shop arrays are filled only inside BuildShop.
		main.main_Shop_Panel = BuildShop(main.transform);
		// The character select is a part of the shop panel that Button_Shop opens.
		main.main_Character_Panel = Add<Main_Character_Panel>(main.main_Shop_Panel.transform);
		Add<CharacterItem>(main.main_Character_Panel.transform, "CharacterItem_1");
		Add<CharacterItem>(main.main_Character_Panel.transform, "CharacterItem_2");
		// result_Panel and the other panels used below are not set by hand, so the lines that use
		// or hide them must follow this call.
		FillAll(main);
		main.result_Panel.text_Best.gameObject.AddComponent<LocalizationItem>();
		main.result_Panel.ButtonReplay = main.result_Panel.Button_Retry.transform;
		// Moving both comment panels under result_Panel makes them hidden whenever it is inactive.
		main.result_Comment_1_Panel.transform.SetParent(main.result_Panel.transform);
		main.result_Comment_2_Panel.transform.SetParent(main.result_Panel.transform);
		foreach (Component panel in new Component[] { main.result_Panel, main.main_Rank_Panel, main.game_Pause, main.main_Shop_Panel, main.result_Comment_1_Panel, main.result_Comment_2_Panel, main.share_PanelPopUp, main.screenShot, main.main_RewardGold, main.main_FreeGold, main.main_Help_Panel, main.result_SetNickName_Panel })
			panel.gameObject.SetActive(false);
		main.Main_Tutorial_Panel.SetActive(false);

		GameObject ui = new GameObject("GamePlay_UI");
		// GamePlay is its own root, but the HUD built with it goes under GamePlay_UI, so hiding ui
		// leaves GamePlay active.
		GamePlay gamePlay = BuildGamePlay(main, ui.transform);
		ui.SetActive(false);

		GameScoreManager score = new GameObject("GameScoreManager").AddComponent<GameScoreManager>();
		score.Var_BestScore = bestText;
		// With ui as under, the manager's new GameObject and Transform fields and its new
		// components go under GamePlay_UI, while Above still searches from the manager.
		Fill(score, ui.transform);

		GameStartManager starter = new GameObject("GameStartManager").AddComponent<GameStartManager>();
		// Set by hand because these must be the existing Main objects, which Fill would replace
		// with new empty children.
		starter.main = main.gameObject;
		starter.main_Panel = main.Main_Panel.gameObject;
		starter.gamePlay_UI = ui;
		FillAll(starter, gamePlay, ui.transform);
		// These are not set by hand, so they can be hidden only after the FillAll above has made
		// them.
		foreach (Component unused in new Component[] { gamePlay.inGameLvUp, gamePlay.ballArrowView, starter.WaitPlayerText })
			unused.gameObject.SetActive(false);

		IRVManager irv = new GameObject("IRVManager").AddComponent<IRVManager>();
		irv.irv = irv.gameObject.AddComponent<InternetReachabilityVerifier>();
	}

	static Main_Shop_Panel BuildShop(Transform parent)
	{
		Main_Shop_Panel shop = Add<Main_Shop_Panel>(parent);
		shop.ShopItems = new ShopItem[ItemCount];
		shop.ItemImages = new GameObject[ItemCount];
		for (int i = 0; i < ItemCount; i++)
		{
			shop.ShopItems[i] = Add<ShopItem>(shop.transform, "ShopItem_" + i);
			shop.ItemImages[i] = Child(shop.transform, "ItemImage_" + i, false);
		}
		Add<Item_Dove>(shop.transform, "Item_Dove_1");
		Add<Item_Tree>(shop.transform, "Item_Tree_2");
		Add<Item_Symbol>(shop.transform, "Item_Symbol_1");
		return shop;
	}

	static GamePlay BuildGamePlay(Main main, Transform ui)
	{
		GamePlay gamePlay = new GameObject("GamePlay").AddComponent<GamePlay>();
		Transform root = gamePlay.transform;

		GamePlayManager manager = gamePlay.gamePlayManager = Add<GamePlayManager>(root);
		manager.SugarPos = Child(root, "SugarPos").transform;
		manager.SugarRefreshPos = Child(root, "SugarRefreshPos", true, -2, 2.5f).transform;
		manager.conveyorBelt = Add<ConveyorBelt>(root);
		// The cups' mover rests at local x 0 (CoffeCupPos.EndMove), so its holder sets the line. Cups
		// are made at x 0: those made at the mover's right turn travel left past LeftAnchor, those
		// made at its left turn shuttle right of x 0. The dispenser sits between x -3 and -1, where
		// only the first pass under the sugar.
		manager.coffeCupPos = Add<CoffeCupPos>(Child(root, "CupLine", true, -4.5f, 0).transform);
		// CoffeCupPos is made at CupLine's origin, x -4.5 in the GamePlay root, so LeftAnchor at
		// local x 1 starts at x -3.5 there.
		manager.coffeCupPos.LeftAnchor = Child(manager.coffeCupPos.transform, "LeftAnchor", true, 1, 0).transform;

		gamePlay.touchManager = Add<TouchManager>(root);
		gamePlay.coffeMachine = Add<CoffeMachine>(gamePlay.touchManager.transform);
		gamePlay.coffeMachine.gameObject.AddComponent<TouchDrag>();
		gamePlay.coffeMachine.transform.localPosition = new Vector3(-2, 2, 0);
		// The solid gate, centred at (-2, 1.5) and 2.4 wide, spans x -3.2 to -0.8, half a unit
		// below the machine's starting point.
		gamePlay.coffeMachine.Gate = Box(root, "Gate", -2, 1.5f, 2.4f, 0.2f, false).gameObject;
		// Trigger spans in the root: DestroyArea x -10 to 10 at y -3.5 to -2.5; RefreshBallArea x
		// -4.6 to -3.1; RefreshCupArea a thin strip from y -0.7 to 1.3 at x -4.3.
		Box(root, "DestroyArea", 0, -3, 20, 1, true).gameObject.AddComponent<DestroyArea>();
		Box(root, "RefreshBallArea", -3.85f, -1, 1.5f, 0.5f, true).gameObject.AddComponent<RefreshBallArea>();
		Box(root, "RefreshCupArea", -4.3f, 0.3f, 0.2f, 2, true).gameObject.AddComponent<RefreshCupArea>();

		gamePlay.sugarStartPos = Add<SugarStartPos>(root);
		gamePlay.sugarStartPos.StartLine = Child(root, "StartLine", true, -2.9f, 3).transform;
		gamePlay.sugarStartPos.LeftLine = Child(root, "LeftLine", true, -2.9f, 3.5f).transform;
		gamePlay.sugarStartPos.RightLine = Child(root, "RightLine", true, -2.15f, 3.5f).transform;
		gamePlay.HoneyPos = Child(root, "HoneyPos", true, 2, 4).transform;

		gamePlay.gameClearManager = Add<GameClearManager>(root);
		// Set by hand for the same reason as the starter's fields.
		gamePlay.gameClearManager.main = main.gameObject;
		gamePlay.gameClearManager.main_Panel = main.Main_Panel.gameObject;
		gamePlay.gameClearManager.result_Panel = main.result_Panel;

		Add<ButtonPause>(ui);
		gamePlay.gamePauseUI = Add<GamePauseUI>(ui);
		gamePlay.gamePauseUI.gameObject.SetActive(false);
		Add<Button_GamePause>(ui).gamePauseUI = gamePlay.gamePauseUI;
		gamePlay.button_SpeedUp = Add<Button_SpeedUp>(ui);

		// SpawnPool.Spawn finds a prefab by its name, so these names are the spawn keys: Sugar
		// from Add's default, Cup_0 to Cup_3, and the Plain names.
		BuildPool(root, "GamePlayPoolManager", BuildSugar, BuildCup(0), BuildCup(1), BuildCup(2), BuildCup(3), Plain("fx_Box_Crash"), Plain("Coffee_CouPon"), Plain("GuideBall"));
		BuildPool(root, "PoolManager", Plain("Fx_Hit"));
		BuildPool(root, "PoolManager_Game", Plain("ArrowHit"));
		return gamePlay;
	}

	static void BuildPool(Transform parent, string name, params Func<Transform, GameObject>[] prefabs)
	{
		SpawnPool pool = Add<SpawnPool>(parent, name);
		pool.poolName = name;
		foreach (Func<Transform, GameObject> build in prefabs)
		{
			// Each prefab is made as a child of the pool and deactivated, so it never acts in the
			// scene; Spawn copies it.
			GameObject prefab = build(pool.transform);
			prefab.SetActive(false);
			pool.prefabs.Add(prefab.transform);
		}
	}

	/// <summary>
	/// Returns a builder, so the child is made only when BuildPool passes the pool's transform.
	/// </summary>
	static Func<Transform, GameObject> Plain(string name) { return pool => Child(pool, name); }

	static GameObject BuildSugar(Transform pool)
	{
		Sugar sugar = Add<Sugar>(pool);
		sugar.image = sugar.gameObject.AddComponent<SpriteRenderer>();
		sugar.rigidbody2D = sugar.gameObject.AddComponent<Rigidbody2D>();
		sugar.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
		return sugar.gameObject;
	}

	/// <summary>A cup: a trigger inside that scores the sugar, and a solid bottom that carries it.</summary>
	static Func<Transform, GameObject> BuildCup(int id)
	{
		return pool =>
		{
			Cup cup = Add<Cup>(pool, "Cup_" + id);
			cup.Images_Cup = cup.gameObject.AddComponent<SpriteRenderer>();
			// Kinematic, so the cup is moved by code and not pulled by gravity.
			cup.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
			cup.cup_Inner = Add<Cup_Inner>(cup.transform);
			BoxCollider2D inner = cup.cup_Inner.gameObject.AddComponent<BoxCollider2D>();
			inner.isTrigger = true;
			// With offset 0.3 the trigger spans y 0 to 0.6 above the cup's origin, and the
			// 0.1-thick bottom spans y -0.05 to 0.05, so sugar resting on the bottom lies inside
			// the trigger.
			inner.size = new Vector2(1, 0.6f);
			inner.offset = new Vector2(0, 0.3f);
			Box(cup.transform, "Cup_Bottom", 0, 0, 1, 0.1f, false);
			cup.CoffeeCouPon = Child(cup.transform, "CoffeeCouPon", false, 0, 0.8f);
			return cup.gameObject;
		};
	}

	static BoxCollider2D Box(Transform parent, string name, float x, float y, float width, float height, bool trigger)
	{
		// x and y are the centre, so the box spans x ± width/2 and y ± height/2.
		BoxCollider2D box = Child(parent, name, true, x, y).AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	static GameObject Child(Transform parent, string name, bool active = true, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		// false keeps the local values, so the position set next is relative to the parent.
		go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(Transform parent, string name = null) where T : Component
	{
		return Child(parent, name ?? typeof(T).Name).AddComponent<T>();
	}

	/// <summary>Fills what the build left unset in every component of these objects and their children.</summary>
	static void FillAll(params Component[] roots)
	{
		// Each list is taken before filling, so components that Fill creates are not in it and are
		// left to Fill's own recursion.
		foreach (Component root in roots)
			foreach (MonoBehaviour c in root.GetComponentsInChildren<MonoBehaviour>(true)) Fill(c);
	}

	static Component Above(Transform t, Type type)
	{
		// Starts at t's own object and returns the nearest match, subclasses included; gives null
		// once the root is passed.
		for (; t != null; t = t.parent)
			if (t.gameObject.GetComponent(type) != null) return t.gameObject.GetComponent(type);
		return null;
	}

	/// <summary>
	/// Fills the component's unset object fields: with the component of that type on the object or
	/// above it, else with a new child object, named after its type for a game component and after
	/// the field for anything else.
	/// </summary>
	public static void Fill(Component c, Transform under = null)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType;
			// Only fields typed as a UnityEngine.Object count, so arrays and plain values are left
			// alone; the cast makes Unity's equality apply, so a destroyed object counts as unset.
			if (!typeof(UnityEngine.Object).IsAssignableFrom(t) || (UnityEngine.Object)f.GetValue(c) != null) continue;
			// GameObject and Transform fields always get a new child named after the field; other
			// component types are first taken from the object itself or a parent, so children
			// share one instance rather than getting copies.
			if (t == typeof(GameObject)) f.SetValue(c, Child(under ?? c.transform, f.Name));
			else if (t == typeof(Transform)) f.SetValue(c, Child(under ?? c.transform, f.Name).transform);
			else if (Above(c.transform, t) != null) f.SetValue(c, Above(c.transform, t));
			else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
			{
				// Types in MiniGame or the global namespace name the child after the type; others,
				// such as UnityEngine.UI's Text, name it after the field.
				bool game = t.Namespace == null || t.Namespace == "MiniGame";
				Component part = Child(under ?? c.transform, game ? t.Name : f.Name).AddComponent(t);
				f.SetValue(c, part);
				// The part is filled in turn, without under; a field pointing back to a type above
				// it finds that component through Above, so two-way links do not recurse.
				Fill(part);
			}
		}
	}
}
