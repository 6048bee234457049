using System;
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The mission scenes ("Stage_" + map, as LevelResourceLoader names them): the camera with the
	/// game controller and input, the map, the HUD, the pause, options, mission tips, result and
	/// store pages; plus the prefabs that a mission loads by path: the waypoints of each map and
	/// mode ("Prefab/Scenes/GameLevel/EnemyPoints_*"), the camera's attack range
	/// ("…/CameraPrefabs"), the enemies ("Prefab/npc/"), their guns ("prefab/weapons/npc_*") and
	/// the items that enemies drop ("Prefab/Item/").
	/// </summary>
	public static partial class Scenes
	{
		/// <summary>The camera's place; the enemies' spots lie SpotDepth ahead of it.</summary>
		public static readonly Vector3 CameraPosition = new Vector3(0f, 1.6f, 0f);
		public const float SpotDepth = 12f;
		/// <summary>The x of the spots where enemies stand (one path each, step 0).</summary>
		public static readonly float[] SpotX = { -6f, -2f, 2f, 6f };

		static partial void RegisterMission()
		{
			HashSet<string> maps = new HashSet<string>();
			for (int m = 1; m < LevelResourceLoader.level_name.Length; m++)
			{
				foreach (string[] level in LevelResourceLoader.level_name[m])
				{
					string map = level[0];
					string points = "Prefab/Scenes/GameLevel/EnemyPoints_" + map + level[1];
					EngineLoop.RegisterPrefab(points, () => EnemyPoints(points));
					if (maps.Add(map)) EngineLoop.RegisterScene(LevelResourceLoader.level_name_prefix + map, () => Mission(map));
				}
			}
			EngineLoop.RegisterPrefab("Prefab/Scenes/GameLevel/CameraPrefabs", CameraPrefabs);
			foreach (object[] model in LevelData.MODELLIST)
			{
				string name = (string)model[0];
				if (name.StartsWith("enemy")) EngineLoop.RegisterPrefab("Prefab/npc/" + name, () => Enemy(name));
				if (name.StartsWith("hostage")) EngineLoop.RegisterPrefab("Prefab/npc/" + name, () => Hostage(name));
			}
			foreach (string name in LevelData.EQUIPLIST)
			{
				string weapon = name;
				EngineLoop.RegisterPrefab("prefab/weapons/" + weapon, () => EnemyWeapon(weapon));
			}
			List<string> items = new List<string>(LevelData.Drop_Item_Prefab);
			items.AddRange(LevelData.Drop_Item_Grenade_Prefab);
			foreach (string name in items)
			{
				string item = name;
				EngineLoop.RegisterPrefab(LevelData.Drop_Item_Path + item, () => Item(item));
			}
			EngineLoop.RegisterPrefab(LevelData.BigBomb_Prefab, BigBomb);
			string[] banners = { "Start", "Failed", "Complete" };
			foreach (string name in banners)
			{
				string banner = name;
				EngineLoop.RegisterPrefab("Mission/Banner" + banner, () => Banner(banner));
			}
			RegisterEnemies();
		}

		/// <summary>A renderer with its (placeholder) material, as a saved object has.</summary>
		static Renderer Rend(GameObject go, string material)
		{
			Renderer r = go.AddComponent<Renderer>();
			r.sharedMaterial = Placeholder<Material>(material);
			return r;
		}

		static int Layers(params string[] names)
		{
			int mask = 0;
			foreach (string n in names) mask |= 1 << LayerMask.NameToLayer(n);
			return mask;
		}

		// ---- the scene ------------------------------------------------------------------------

		static void Mission(string map)
		{
			MusicObject music = Obj("Music").AddComponent<MusicObject>();
			music.Clips = new AudioClip[] { Placeholder<AudioClip>("Sound/mission_music") };
			music.playOnAwake = false;

			// The map: ground and walls (Floor stops a shot), and the points where enemy shots land.
			GameObject mapObj = Obj("Map_" + map);
			GameObject ground = Obj("Ground", mapObj.transform);
			ground.layer = LayerMask.NameToLayer("Floor");
			ground.tag = "Tag_Dust";
			BoxCollider groundBox = ground.AddComponent<BoxCollider>();
			groundBox.center = new Vector3(0f, -0.5f, 25f);
			groundBox.size = new Vector3(60f, 1f, 60f);
			GameObject wall = Obj("Wall", mapObj.transform);
			wall.layer = LayerMask.NameToLayer("Floor");
			wall.tag = "Tag_Concrete";
			BoxCollider wallBox = wall.AddComponent<BoxCollider>();
			wallBox.center = new Vector3(0f, 5f, 30f);
			wallBox.size = new Vector3(60f, 10f, 1f);
			StageHitPoint stageHits = Obj("StageHitPoint", mapObj.transform).AddComponent<StageHitPoint>();
			Transform hitDummy = Obj("Dummy_Concrete_1", stageHits.transform).transform;
			hitDummy.position = new Vector3(0f, 1f, 8f);
			stageHits.hitPoint = new HitPoint[] { new HitPoint { dummy = hitDummy, effectKind = EFFECTKIND.Concrete } };

			// Loads the level's waypoints and the camera's attack range.
			Obj("LevelResourceLoader").AddComponent<LevelResourceLoader>();

			// ---- the interface -----------------------------------------------------------------
			Transform root;
			UICamera uiCamera = UIRoot("GameUI", out root);
			Camera nguiCamera = uiCamera.GetComponent<Camera>();

			// The camera, with the game controller under it: the player's model is placed beside
			// the controller, and the enemies aim at the controller (tagged Player).
			GameObject cam = Obj("Main Camera");
			cam.tag = "MainCamera";
			cam.transform.position = CameraPosition;
			cam.AddComponent<Camera>();
			cam.AddComponent<GameObjectMove>();
			GameObject gc = Obj("GameControl", cam.transform);
			gc.tag = "Player";
			GameControl game = gc.AddComponent<GameControl>();
			InputControl input = gc.AddComponent<InputControl>();
			WeaponsManager weapons = gc.AddComponent<WeaponsManager>();
			weapons.GenerateStuffObject = new GameObject[1];
			input.weaponMgrScript = weapons;
			input.uiCamera = uiCamera;
			input.fireLayerMask = Layers("Enemy", "Hostage", "Item", "Floor", "StageWeapon", "DeadObject", "RangeTarget");
			input.aimCurserPos = new Vector2(Screen.width / 2f, Screen.height / 2f);
			// The scope (a weapon with a sniper scope aims and shoots through it).
			GameObject scope = Obj("SniperCamera", cam.transform);
			scope.AddComponent<Camera>().fieldOfView = 20f;
			scope.AddComponent<AdjustSniperCamera>();
			input.sniperCamera = scope.GetComponent<Camera>();
			input.sniperDummy = Obj("SniperDummy", cam.transform);
			input.sniperDummy.transform.localPosition = new Vector3(0f, 0f, SpotDepth);
			input.sniperTexture = new string[] { "scope_primary", "scope_pistol" };
			LookAtControl lookAt = Obj("LookAt", cam.transform).AddComponent<LookAtControl>();
			lookAt.dummy = Obj("Dummy", lookAt.transform).transform;
			input.lookAtControl = lookAt;
			game.lookAtDummyScript = lookAt;
			game.showStageLevelDummy = Obj("BannerDummy", cam.transform).transform;
			game.showStageLevelDummy.localPosition = new Vector3(0f, 0f, 5f);
			game.showStageLevelObject = new GameObject[]
			{
				(GameObject)Resources.Load("Mission/BannerStart"),
				(GameObject)Resources.Load("Mission/BannerFailed"),
				(GameObject)Resources.Load("Mission/BannerComplete"),
			};

			// The HUD (game panel).
			GameObject hud = Obj("Game", root);
			hud.AddComponent<UIPanel>();
			game.gamePanel = hud.GetComponent<UIPanel>();
			TestHUD testHud = Obj("TestHUD", hud.transform).AddComponent<TestHUD>();
			testHud.fpsLabel = Label(testHud.transform, "FPS");
			game.testHUDScript = testHud;
			GameObject hp = Obj("HP", hud.transform);
			Sprite(hp.transform, "Icon", "icon_hp");
			game.gui_playerHP = Label(hp.transform, "Value");
			string[] modes = Enum.GetNames(typeof(GameMode));
			GameObject modeRow = Obj("Mode", hud.transform);
			for (int i = 0; i < modes.Length; i++)
			{
				game.gui_gameModeTexture1[i] = Sprite(modeRow.transform, "Icon" + modes[i], "icon_mode_" + modes[i].ToLowerInvariant());
				game.gui_gameModeText1[i] = Label(modeRow.transform, modes[i]);
				game.gui_gameModeTexture2[i] = Sprite(modeRow.transform, "Icon2" + modes[i], "icon_mode2_" + modes[i].ToLowerInvariant());
				game.gui_gameModeText2[i] = Label(modeRow.transform, modes[i] + "2");
			}
			GameObject stats = Obj("Stats", hud.transform);
			game.gui_waveCount = Label(stats.transform, "Wave");
			game.gui_leftCount = Label(stats.transform, "Enemies");
			game.gui_totalEnemy = Label(stats.transform, "Total");
			game.gui_totalShot = Label(stats.transform, "Shots");
			game.gui_totalHit = Label(stats.transform, "Hits");
			game.gui_hitRate = Label(stats.transform, "HitRate");
			game.gui_headShot = Label(stats.transform, "HeadShots");

			// The weapon buttons: a press and a release each reach InputControl (by the button's name).
			string[] buttons = { "WeaponFire", "WeaponReload", "WeaponA", "WeaponB", "WeaponC", "Grenade", "Skill", "WeaponSelect" };
			input.weaponButton = new UIButton[buttons.Length];
			for (int i = 0; i < buttons.Length; i++)
			{
				GameObject b = Button(hud.transform, buttons[i], gc, "onButtonPress");
				b.GetComponent<UIButtonMessage>().trigger = UIButtonMessage.Trigger.OnPress;
				Message(b, gc, "onButtonRelease").trigger = UIButtonMessage.Trigger.OnRelease;
				UIButton button = b.GetComponent<UIButton>();
				GameObject face = Obj("Face", b.transform);
				if (i == InputControl.SKILL) face.AddComponent<UISprite>();
				else face.AddComponent<UITexture>();
				button.tweenTarget = face;
				input.weaponButton[i] = button;
			}
			string[] ammo = { "AmmoA", "AmmoB", "AmmoC", "AmmoLauncher" };
			input.bulletText = new UILabel[ammo.Length];
			for (int i = 0; i < ammo.Length; i++) input.bulletText[i] = Label(hud.transform, ammo[i]);
			input.skillMask = Sprite(input.weaponButton[InputControl.SKILL].transform, "Mask");
			GameObject reload = Obj("Reloading", hud.transform);
			Rend(reload, "reload_bar");
			reload.AddComponent<AnimatedTextureUV>();
			Label(reload.transform, "Text", "Reloading");
			input.reloadAnimation = reload;
			input.weaponTips = Label(hud.transform, "WeaponTips");
			input.weaponTipsTexture = Sprite(hud.transform, "WeaponTipsIcon");
			input.guiJoystick = Sprite(hud.transform, "TouchPad", "touch_pad");
			GameObject aim = Obj("Aim", hud.transform);
			AimControl aimControl = aim.AddComponent<AimControl>();
			aimControl.aimNguiUp = Sprite(aim.transform, "Up", "aim");
			aimControl.aimNguiDown = Sprite(aim.transform, "Down", "aim");
			aimControl.aimNguiRight = Sprite(aim.transform, "Right", "aim");
			aimControl.aimNguiLeft = Sprite(aim.transform, "Left", "aim");
			input.aimCtrScript = aimControl;
			input.accuracyCtrScript = aim.AddComponent<AccuracyControl>();
			input.sniperAimCurser = Sprite(aim.transform, "Scope", "scope");
			input.sniperAimCurser_In = Sprite(aim.transform, "ScopeIn", "scope_in");
			game.gui_hitScore = HitLabel(hud.transform, "HitScore", nguiCamera);
			game.gui_hitMoney = HitLabel(hud.transform, "HitMoney", nguiCamera);
			game.gui_hitTexture_icon = Sprite(hud.transform, "HitIcon", "icon_cash_s");
			game.gui_hitTexture_icon.gameObject.AddComponent<AnimatedNGUIObject>().nguiCamera = nguiCamera;

			// Pause: the pause button, and the page with resume, options and exit.
			GameObject pauseControl = Obj("Pause", root);
			GamePauseHandler pause = pauseControl.AddComponent<GamePauseHandler>();
			pause.gameControl = game;
			pause.gamePanel = hud;
			pause.pausePanel = Obj("PausePanel", pauseControl.transform);
			pause.pausePanel.AddComponent<UIPanel>();
			Button(pause.pausePanel.transform, "Resume", pauseControl, "OnButtonResume");
			Button(pause.pausePanel.transform, "Option", pauseControl, "OnButtonOption");
			Button(pause.pausePanel.transform, "Exit", pauseControl, "OnButtonExit");
			pause.pausePanel.SetActive(false);
			Button(hud.transform, "PauseButton", pauseControl, "OnButtonPause");
			pause.optionHandler = OptionPage(root, pauseControl);
			game.gamePauseHandler = pause;

			// The mission's briefing, closed by a touch.
			GameObject tipsObj = Obj("MissionTips", root);
			MissionTipsHandler tips = tipsObj.AddComponent<MissionTipsHandler>();
			tips.hexConverter = tipsObj.AddComponent<HexConverter>();
			tips.hightlightColor = new Color(1f, 0.8f, 0f, 1f);
			tips.gameControl = game;
			GameObject tipsPanel = Obj("Panel", tipsObj.transform);
			tips.uiPanel = tipsPanel.AddComponent<UIPanel>();
			tips.StageText = Label(tipsPanel.transform, "Stage");
			tips.gameModeText = Label(tipsPanel.transform, "Mode");
			tips.successFailText = Label(tipsPanel.transform, "Conditions");
			tips.tipsText = Label(tipsPanel.transform, "Tip");
			tips.continueSprite = Sprite(tipsPanel.transform, "Continue", "font_touch_continue");
			tipsPanel.SetActive(false);
			game.missionTipsHandler = tips;

			// The result, and the store that it opens for ammo.
			game.gameResultHandler = ResultPage(root, game, pause);
			game.gameResultHandler.gameStoreHandler = StorePage(root, game, game.gameResultHandler);
		}

		static UILabel HitLabel(Transform parent, string name, Camera nguiCamera)
		{
			UILabel label = Label(parent, name);
			label.gameObject.AddComponent<AnimatedNGUIObject>().nguiCamera = nguiCamera;
			return label;
		}

		static GameResultHandler ResultPage(Transform root, GameControl game, GamePauseHandler pause)
		{
			// The handler sits on the page that it shows and hides: hidden, it runs no Start or Update.
			GameObject panel = Obj("Panel", Obj("Result", root).transform);
			GameResultHandler result = panel.AddComponent<GameResultHandler>();
			result.gameControl = game;
			result.gamePauseHandler = pause;
			result.resultPanel = panel.AddComponent<UIPanel>();
			result.StageNameText = Label(panel.transform, "Stage");
			result.GameResultText = Label(panel.transform, "Title", "Result");
			// One row per figure: its caption, its value (Value2Text) and the score it earns (Value1Text).
			string[] rows = { "Cash", "Kills", "Accuracy", "Shots", "Hurt", "Casualties", "BestScore", "Score" };
			for (int i = 0; i < rows.Length; i++)
			{
				GameObject row = Obj(rows[i], panel.transform);
				result.ArgText[i] = Sprite(row.transform, "Caption", "result_font_" + rows[i].ToLowerInvariant());
				if (i < result.Value2Text.Length) result.Value2Text[i] = Label(row.transform, "Value");
				result.Value1Text[i] = Label(row.transform, i == 0 ? "Total" : "Score");
				if (i == 0) result.Value3Text[0] = Label(row.transform, "Bonus");
			}
			GameObject stars = Obj("Stars", panel.transform);
			for (int i = 0; i < 3; i++) result.Stars[i] = Sprite(stars.transform, "Star" + (i + 1));
			result.Alerts[0] = Sprite(panel.transform, "AmmoAlert", "icon_alert");
			result.Alerts[1] = Sprite(panel.transform, "GunAlert", "icon_alert");
			Button(panel.transform, "Retry", panel, "OnClickRetry");
			result.PlayNextButton = Button(panel.transform, "Next", panel, "OnClickPlay").GetComponent<UIButton>();
			Button(panel.transform, "LevelSelect", panel, "openLevelSelect");
			Button(panel.transform, "Store", panel, "openStore");
			result.BuyAmmoButton = Button(panel.transform, "BuyAmmo", panel, "OnClickBuy").GetComponent<UIButton>();
			panel.SetActive(false);
			return result;
		}

		static GameStoreHandler StorePage(Transform root, GameControl game, GameResultHandler result)
		{
			GameObject panel = Obj("Panel", Obj("Store", root).transform);
			GameStoreHandler store = panel.AddComponent<GameStoreHandler>();
			store.gameControl = game;
			store.gameResultHandler = result;
			store.storePanel = panel.AddComponent<UIPanel>();
			store.board_Cash = Label(panel.transform, "Cash");
			for (int i = 0; i < store.GameStoreScripts.Length; i++)
			{
				GameObject row = Obj("Supply" + (i + 1), panel.transform);
				GunShopSubInfo sub = row.AddComponent<GunShopSubInfo>();
				sub.AmmoSprite = Sprite(row.transform, "AmmoIcon");
				sub.AmmoText = Label(row.transform, "Ammo");
				sub.BuyButton = Button(row.transform, "BuyAmmo", panel, "OnClickBuyAmmo").GetComponent<UIButton>();
				sub.BuyText = Label(sub.BuyButton.transform, "Price");
				store.GameStoreScripts[i] = sub;
			}
			store.nextButton = Button(panel.transform, "Play", panel, "OnClickPlay").GetComponent<UIButton>();
			Button(panel.transform, "Back", panel, "OnClikBack");
			store.freeAmmoButton = Button(panel.transform, "FreeAmmo", panel, "OnClickFreeAmmo").GetComponent<UIButton>();
			panel.SetActive(false);
			return store;
		}

		// ---- the prefabs ----------------------------------------------------------------------

		/// <summary>
		/// A stage banner: shown at the start and at the end (failed, complete), it removes itself
		/// when its (placeholder) animation is over.
		/// </summary>
		static GameObject Banner(string name)
		{
			GameObject go = Obj("Banner" + name);
			go.AddComponent<Animation>();
			go.AddComponent<AnimationCloseDelMySelf>().waitTimeToDestroy = 1.5f;
			Label(go.transform, "Text", "Mission " + name);
			return go;
		}

		/// <summary>
		/// The waypoints of a map and mode, one path per spot. In the jungle campaigns an enemy
		/// rises from cover (step 0, below the ground) to its spot (step 1) and fights there (LIFT);
		/// elsewhere it stands up at its spot (step 0) and fights (AWAKE), or a hostage walks out
		/// from there to the path's end (step 1, off to the side).
		/// </summary>
		static GameObject EnemyPoints(string name)
		{
			GameObject go = Obj(name.Substring(name.LastIndexOf('/') + 1));
			if (MorePoints(go)) return go;
			bool lift = name.Contains("_Jungle_") && name.EndsWith("_Campaign");
			for (int i = 0; i < SpotX.Length; i++)
			{
				Vector3 spot = new Vector3(SpotX[i], 0f, SpotDepth);
				EnemyWayPoint start = WayPoint(go.transform, i + 1, 0, lift ? spot + Vector3.down * 2.5f : spot);
				start.flags_NpcType = (int)NPC_TYPE.ENEMY;
				start.flags_AI_Type = (int)(lift ? EnemyAI_Type.LIFT : EnemyAI_Type.AWAKE);
				start.flags_AI_Type_Shield = (int)(lift ? EnemyAI_Type_Shield.LIFT : EnemyAI_Type_Shield.AWAKE);
				if (lift) WayPoint(go.transform, i + 1, 1, spot);
				else WayPoint(go.transform, i + 1, 1, new Vector3(SpotX[i] < 0 ? -20f : 20f, 0f, SpotDepth)).Exit_Point = true;
			}
			return go;
		}

		static EnemyWayPoint WayPoint(Transform parent, int pointID, int stepID, Vector3 position)
		{
			GameObject p = Obj(string.Format("{0:0000}-{1}", pointID, stepID), parent);
			p.transform.position = position;
			p.AddComponent<FollowCamera>();
			EnemyWayPoint point = p.AddComponent<EnemyWayPoint>();
			point.pointID = pointID;
			point.stepID = stepID;
			point.randomRange = 0f;
			point.randomRangeY = 0f;
			return point;
		}

		/// <summary>
		/// Common to every level: the camera's attack range. An enemy whose NPC collider enters it
		/// starts to attack (AttackColliderDetect), and stops when it leaves.
		/// </summary>
		static GameObject CameraPrefabs()
		{
			GameObject go = Obj("CameraPrefabs");
			GameObject range = Obj("AttackRange", go.transform);
			range.transform.position = new Vector3(0f, 3f, SpotDepth);
			BoxCollider box = range.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(24f, 8f, 6f);
			range.AddComponent<Rigidbody>().isKinematic = true;
			range.AddComponent<AttackColliderDetect>();
			range.AddComponent<FollowCamera>();
			return go;
		}

		/// <summary>
		/// An enemy: body collider (Bip001 Spine) and head (Bip001 Head_, a head shot), the NPC
		/// trigger that the attack range sees, hand dummies for its gun, the animator and HP.
		/// </summary>
		static GameObject Enemy(string name)
		{
			GameObject go = Obj(name);
			go.tag = "Tag_Blood";
			go.layer = LayerMask.NameToLayer("Enemy");
			go.AddComponent<Animator>();
			ModelBodyAnimator body = go.AddComponent<ModelBodyAnimator>();
			body.modelObj = new MyModels[0];
			GameObject spine = Obj("Bip001 Spine", go.transform);
			BoxCollider box = spine.AddComponent<BoxCollider>();
			box.center = new Vector3(0f, 1f, 0f);
			box.size = new Vector3(2.4f, 2f, 0.6f);
			body.hitCollider = box;
			spine.layer = go.layer;
			Obj("Bip001 Spine1", spine.transform).transform.localPosition = new Vector3(0f, 1.4f, 0f);
			body.headObj = Obj("Bip001 Head_01", go.transform);
			body.headObj.transform.localPosition = new Vector3(0f, 3f, 0f);
			body.headObj.layer = go.layer;
			body.headObj.AddComponent<BoxCollider>().size = new Vector3(2.4f, 2f, 0.6f);
			Rend(body.headObj, "head");
			GameObject npc = Obj("NpcCollider", go.transform);
			npc.tag = "NPC";
			BoxCollider npcBox = npc.AddComponent<BoxCollider>();
			npcBox.isTrigger = true;
			npcBox.center = new Vector3(0f, 1f, 0f);
			body.npcCollider = npcBox;
			body.rHandObj = new MyHandWeapon();
			body.rHandObj.weaponObj.dummy = Obj("Bip001 R Hand", go.transform).transform;
			body.lHandObj = new MyHandWeapon();
			body.lHandObj.weaponObj.dummy = Obj("Bip001 L Hand", go.transform).transform;
			body.weaponsDataLv = new int[0];
			body.ragdollRigidbody = new Rigidbody[0];
			body.ragdollCollider = new Collider[0];
			go.AddComponent<ModelAnimator>().myAnimationList = new MyAnimatorListSet[0];
			ModelHP hp = go.AddComponent<ModelHP>();
			hp.hitPointTF = new Transform[0];
			hp.helmetPointTF = new Transform[0];
			hp.assignObj = new GameObject[0];
			go.AddComponent<AudioDynamicObject>().Clips = new AudioClip[0];
			// Walking on the ground (a lift rider drops it).
			go.AddComponent<CharacterController>().center = new Vector3(0f, 1f, 0f);
			return go;
		}

		/// <summary>
		/// A hostage: shaped as an enemy, but on the Hostage layer (a shot costs instead of
		/// counting), unarmed, and walking with a character controller.
		/// </summary>
		static GameObject Hostage(string name)
		{
			GameObject go = Enemy(name);
			int layer = LayerMask.NameToLayer("Hostage");
			go.layer = layer;
			ModelBodyAnimator body = go.GetComponent<ModelBodyAnimator>();
			body.hitCollider.gameObject.layer = layer;
			body.headObj.layer = layer;
			body.npcCollider.tag = "Hostage";
			return go;
		}

		static GameObject EnemyWeapon(string name)
		{
			GameObject go = Obj(name);
			ModelWeapon weapon = go.AddComponent<ModelWeapon>();
			weapon.allCollider = new Collider[0];
			weapon.fireClips = new AudioClip[0];
			weapon.reloadClips = new AudioClip[0];
			weapon.loadClips = new AudioClip[0];
			weapon.readyClips = new AudioClip[0];
			weapon.goModScope = new GameObject[0];
			weapon.goModMuffier = new GameObject[0];
			weapon.goModGrenade = new GameObject[0];
			weapon.goModMagazine = new GameObject[0];
			return go;
		}

		/// <summary>A dropped item: shot (Item layer) or caught in a blast, it gives its effect.</summary>
		static GameObject Item(string name)
		{
			GameObject go = Obj(name);
			go.layer = LayerMask.NameToLayer("Item");
			Rend(go, name);
			go.AddComponent<SphereCollider>().radius = 0.6f;
			go.AddComponent<AudioDynamicObject>().Clips = new AudioClip[0];
			return go;
		}

		/// <summary>The air strike of the radio item: a bomb that explodes over the field.</summary>
		static GameObject BigBomb()
		{
			GameObject go = Obj("BigBomb");
			go.AddComponent<Rigidbody>();
			go.AddComponent<SphereCollider>().radius = 0.5f;
			Grenade_Remover remover = go.AddComponent<Grenade_Remover>();
			remover.boomKind = BOOMKIND.BigBomb;
			remover.assignObj = new GameObject[0];
			return go;
		}
	}
}
