using System;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The shooting range (training), the scene of level 0-0 (LevelResourceLoader.getLevelName(0, 0),
	/// "Stage_Range_Static_001"; it holds no LevelResourceLoader, whose tables stop at mode 6):
	/// the camera with the game control (TrainingGameControl and InputControl), the four target
	/// ranges (RangeTarget, one per kind of LevelData's range row), the game interface (weapon
	/// buttons, counters, aim, pause menu, options, result), the weapon choice (TrainingMain), and
	/// the target prefabs that LevelData.MODELLIST names.
	/// </summary>
	public static partial class Scenes
	{
		const string RangeIntroPath = "Stage_Range_Static_001/Intro";
		const string RangeItemTilePath = "Stage_Range_Static_001/ItemTile";
		const int GameUILayer = 5;

		static partial void RegisterTraining()
		{
			EngineLoop.RegisterScene(LevelResourceLoader.getLevelName(0, 0), Range);
			EngineLoop.RegisterPrefab(RangeIntroPath, RangeIntro);
			EngineLoop.RegisterPrefab(RangeItemTilePath, ShopItemTile);
			EngineLoop.RegisterPrefab("Prefab/npc/target_board", () => RangeBoard("target_board", false));
			EngineLoop.RegisterPrefab("Prefab/npc/target_moving", () => RangeBoard("target_moving", true));
			EngineLoop.RegisterPrefab("Prefab/npc/target_barrel", RangeJar);
			EngineLoop.RegisterPrefab("Prefab/npc/target_bottle", () => RangeBoard("target_bottle", false));
		}

		static void Range()
		{
			// ---- the camera, with the game control under it (the player model goes beside it) ----
			GameObject cam = Obj("Main Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			cam.transform.position = new Vector3(0f, 1f, 0f);
			GameObject ctl = Obj("GameControl", cam.transform);
			TrainingGameControl game = ctl.AddComponent<TrainingGameControl>();
			InputControl input = ctl.AddComponent<InputControl>();
			// The range is always level 0-0, also when the gun shop's "try" opens it.
			game.test_mainLevelIndex = 0;
			game.test_subLevelIndex = 0;
			input.fireLayerMask = (1 << LayerMask.NameToLayer("RangeTarget")) | (1 << LayerMask.NameToLayer("PlayerWeapon"))
				| (1 << LayerMask.NameToLayer("Floor"));
			input.aimCurserPos = new Vector2(Screen.width / 2, Screen.height / 2);

			LookAtControl look = Obj("LookAt", cam.transform).AddComponent<LookAtControl>();
			look.dummy = Obj("LookAtDummy", look.transform).transform;
			input.lookAtControl = look;
			game.lookAtDummyScript = look;

			GameObject sniper = Obj("SniperCamera", cam.transform);
			input.sniperCamera = sniper.AddComponent<Camera>();
			sniper.AddComponent<AdjustSniperCamera>();
			input.sniperDummy = Obj("SniperDummy", cam.transform);
			input.sniperDummy.transform.localPosition = new Vector3(0f, 0f, 20f);

			input.weaponMgrScript = Obj("WeaponsManager").AddComponent<WeaponsManager>();
			game.showStageLevelDummy = Obj("StageIntroDummy", cam.transform).transform;
			game.showStageLevelObject = new GameObject[] { (GameObject)Resources.Load(RangeIntroPath) };

			// ---- the ranges: 0 boards, 1 moving targets, 2 jars on a table, 3 bottles ----
			game.rangeTargetScript = new RangeTarget[]
			{
				TargetRange("Range0", new float[] { 0f, -4f, 4f, -8f, 8f }),
				TargetRange("Range1", new float[] { -10f, 10f }),
				TargetRange("Range2", new float[] { 0f, -3f, 3f, -6f, 6f }),
				TargetRange("Range3", new float[] { 0f, -2f, 2f, -4f, 4f }),
			};
			RangeTarget moving = game.rangeTargetScript[1];
			moving.isMoveTarget = true;
			moving.parentToDummy = false;
			moving.moveDirection = new MoveDirection[] { MoveDirection.Left, MoveDirection.Right };
			RangeZone(moving.transform, "EndLeft", new Vector3(-14f, 1f, 20f), new Vector3(1f, 4f, 4f), RANGE_TARGET_KIND.MOVE_TARGET);
			RangeZone(moving.transform, "EndRight", new Vector3(14f, 1f, 20f), new Vector3(1f, 4f, 4f), RANGE_TARGET_KIND.MOVE_TARGET);
			RangeZone(game.rangeTargetScript[2].transform, "Table", new Vector3(0f, 1f, 20f), new Vector3(16f, 3f, 3f), RANGE_TARGET_KIND.JAR_TARGET);

			// ---- the game interface ----
			Transform root;
			UICamera gameCamera = UIRoot("GameUI", out root);
			gameCamera.GetComponent<Camera>().cullingMask = 1 << GameUILayer;
			input.uiCamera = gameCamera;

			GameObject panel = Obj("Game", root);
			game.gamePanel = panel.AddComponent<UIPanel>();
			game.gui_leftCount = Label(panel.transform, "Left");
			game.gui_waveCount = Label(panel.transform, "Wave");
			game.gui_totalEnemy = Label(panel.transform, "TotalEnemy");
			game.gui_totalShot = Label(panel.transform, "TotalShot", "TS:0");
			game.gui_totalHit = Label(panel.transform, "TotalHit", "TH:0");
			game.gui_hitRate = Label(panel.transform, "HitRate", "HR:0%");
			game.gui_headShot = Label(panel.transform, "HeadShot", "HS:0");
			TestHUD testHud = Obj("TestHUD", panel.transform).AddComponent<TestHUD>();
			testHud.fpsLabel = Label(testHud.transform, "FPS");
			game.testHUDScript = testHud;

			// Weapon buttons: a held touch sets the button, its release clears it (InputControl
			// knows them by name).
			string[] names = { "WeaponFire", "WeaponReload", "WeaponA", "WeaponB", "WeaponC", "Grenade", "Skill", "WeaponSelect" };
			input.weaponButton = new UIButton[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				GameObject b = Button(panel.transform, names[i], ctl, null);
				UIButtonMessage down = Message(b, ctl, "onButtonPress");
				down.trigger = UIButtonMessage.Trigger.OnPress;
				UIButtonMessage up = Message(b, ctl, "onButtonRelease");
				up.trigger = UIButtonMessage.Trigger.OnRelease;
				UIButton button = b.GetComponent<UIButton>();
				button.tweenTarget = b;
				input.weaponButton[i] = button;
			}
			for (int i = InputControl.WEAPON_BUTTON_A; i <= InputControl.WEAPON_BUTTON_C; i++)
			{
				input.weaponButton[i].tweenTarget = Obj("Picture", input.weaponButton[i].transform);
				input.weaponButton[i].tweenTarget.AddComponent<UITexture>();
			}
			input.weaponButton[InputControl.SKILL].tweenTarget = Sprite(input.weaponButton[InputControl.SKILL].transform, "Icon").gameObject;
			input.skillMask = Sprite(input.weaponButton[InputControl.SKILL].transform, "Mask");
			input.bulletText = new UILabel[]
			{
				Label(panel.transform, "BulletA"), Label(panel.transform, "BulletB"),
				Label(panel.transform, "BulletC"), Label(panel.transform, "GunGrenade"),
			};
			input.reloadAnimation = Obj("Reload", panel.transform);
			input.reloadAnimation.AddComponent<Renderer>().sharedMaterial = Placeholder<Material>("reload_bar");
			input.reloadAnimation.AddComponent<AnimatedTextureUV>();
			input.weaponTips = Label(panel.transform, "WeaponTips");
			input.weaponTipsTexture = Sprite(panel.transform, "WeaponTipsTexture");
			input.guiJoystick = Sprite(panel.transform, "TouchPad", "touch_pad");
			input.sniperTexture = new string[] { "sniper_a", "sniper_b" };
			input.sniperAimCurser = Sprite(panel.transform, "SniperAim", "sniper_a");
			input.sniperAimCurser_In = Sprite(input.sniperAimCurser.transform, "In", "sniper_a");
			input.sniperAimCurser_In.enabled = false;

			GameObject aim = Obj("Aim", panel.transform);
			AimControl aimControl = aim.AddComponent<AimControl>();
			aimControl.aimNguiUp = Sprite(aim.transform, "Up", "aim");
			aimControl.aimNguiDown = Sprite(aim.transform, "Down", "aim");
			aimControl.aimNguiRight = Sprite(aim.transform, "Right", "aim");
			aimControl.aimNguiLeft = Sprite(aim.transform, "Left", "aim");
			input.aimCtrScript = aimControl;
			input.accuracyCtrScript = aim.AddComponent<AccuracyControl>();

			// The pause menu: its handler stays on, the panel of its buttons comes and goes.
			GameObject pauseObj = Obj("PauseMenu", root);
			TrainingGamePauseHandler pause = pauseObj.AddComponent<TrainingGamePauseHandler>();
			pause.gameControl = game;
			pause.gamePanel = panel;
			pause.pausePanel = Obj("Panel", pauseObj.transform);
			Button(pause.pausePanel.transform, "Resume", pauseObj, "OnButtonResume");
			Button(pause.pausePanel.transform, "Option", pauseObj, "OnButtonOption");
			Button(pause.pausePanel.transform, "Exit", pauseObj, "OnButtonExit");
			pause.pausePanel.SetActive(false);
			Button(panel.transform, "Pause", pauseObj, "OnButtonPause");
			pause.optionHandler = OptionPage(root, pauseObj);
			game.gamePauseHandler = pause;

			GameObject result = Obj("Result", root);
			GameResultHandler resultHandler = result.AddComponent<GameResultHandler>();
			resultHandler.resultPanel = result.AddComponent<UIPanel>();
			resultHandler.gamePauseHandler = pause;
			game.gameResultHandler = resultHandler;
			RangeLayer(root, GameUILayer);

			// ---- the weapon choice (its own interface camera; the game's is off while it shows) ----
			Transform chooseRoot;
			UICamera chooseCamera = UIRoot("WeaponSelectUI", out chooseRoot);
			chooseCamera.GetComponent<Camera>().cullingMask = 1 << 0;
			GameObject choose = Obj("WeaponSelect", chooseRoot);
			GunShopItemHandler items = choose.AddComponent<GunShopItemHandler>();
			TrainingMain trainingMain = choose.AddComponent<TrainingMain>();
			trainingMain.gunShopItemHandler = items;
			trainingMain.gameUICamera = gameCamera;
			game.trainingMainScript = trainingMain;
			string[] tabs = { "Primary", "Pistol" };
			items.Tabs = new GameObject[tabs.Length];
			items.TabFocusSpriteName = new string[tabs.Length];
			items.TabNormalSpriteName = new string[tabs.Length];
			for (int i = 0; i < tabs.Length; i++)
			{
				items.Tabs[i] = Button(choose.transform, "Tab" + tabs[i], choose, "OnClick");
				items.TabFocusSpriteName[i] = "tab_" + tabs[i].ToLowerInvariant() + "_on";
				items.TabNormalSpriteName[i] = "tab_" + tabs[i].ToLowerInvariant() + "_off";
			}
			items.isShowItemName = true;
			items.itemRoot = Obj("Items", choose.transform);
			items.itemPrefab = (GameObject)Resources.Load(RangeItemTilePath);
			items.itemFocus = Sprite(choose.transform, "Focus", "item_focus");
			items.itemAtlas = Obj("ItemAtlas", choose.transform).AddComponent<UIAtlas>();
			Button(choose.transform, "Back", choose, "OnButtonBack");
			choose.SetActive(false);
		}

		static void RangeLayer(Transform t, int layer)
		{
			t.gameObject.layer = layer;
			for (int i = 0; i < t.childCount; i++) RangeLayer(t.GetChild(i), layer);
		}

		/// <summary>A range: its spots in a row 20 ahead of the camera, at the camera's height.</summary>
		static RangeTarget TargetRange(string name, float[] spotsX)
		{
			GameObject go = Obj(name);
			RangeTarget range = go.AddComponent<RangeTarget>();
			range.allDummy = new GameObject[spotsX.Length];
			for (int i = 0; i < spotsX.Length; i++)
			{
				range.allDummy[i] = Obj("Spot" + i, go.transform);
				range.allDummy[i].transform.position = new Vector3(spotsX[i], 1f, 20f);
			}
			return range;
		}

		/// <summary>A zone of the range that a CollisionRange watches (its trigger).</summary>
		static void RangeZone(Transform parent, string name, Vector3 position, Vector3 size, RANGE_TARGET_KIND kind)
		{
			GameObject go = Obj(name, parent);
			go.transform.position = position;
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.size = size;
			box.isTrigger = true;
			go.AddComponent<CollisionRange>().targetKind = kind;
		}

		/// <summary>
		/// A shooting target (board, moving board, bottle): one collider on the RangeTarget layer, its
		/// HP, and the "TargetDead" clip that a hit plays; a moving one walks (kinematic body).
		/// </summary>
		static GameObject RangeBoard(string name, bool moves)
		{
			GameObject go = Obj(name);
			go.layer = LayerMask.NameToLayer("RangeTarget");
			go.AddComponent<BoxCollider>().size = new Vector3(1.5f, 2f, 0.2f);
			ModelHP hp = go.AddComponent<ModelHP>();
			hp.hitPointTF = new Transform[0];
			hp.helmetPointTF = new Transform[0];
			hp.assignObj = new GameObject[0];
			go.AddComponent<Animation>().AddClip(Placeholder<AnimationClip>("TargetDead"), "TargetDead");
			if (moves)
			{
				go.AddComponent<Rigidbody>().isKinematic = true;
				go.AddComponent<MoveTargetAI>();
			}
			return go;
		}

		/// <summary>A jar on the table: a loose body on the PlayerWeapon layer that the table zone watches.</summary>
		static GameObject RangeJar()
		{
			GameObject go = Obj("target_barrel");
			go.layer = LayerMask.NameToLayer("PlayerWeapon");
			go.AddComponent<BoxCollider>().size = new Vector3(0.6f, 1f, 0.6f);
			go.AddComponent<Rigidbody>();
			go.AddComponent<JarTargetAI>();
			return go;
		}

		/// <summary>The stage title shown at each start: it plays once and then removes itself.</summary>
		static GameObject RangeIntro()
		{
			GameObject go = Obj("StageIntro");
			Animation anim = go.AddComponent<Animation>();
			anim.clip = Placeholder<AnimationClip>("StageIntro");
			go.AddComponent<AnimationCloseDelMySelf>();
			return go;
		}
	}
}
