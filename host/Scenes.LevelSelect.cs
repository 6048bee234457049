/*
 * Builds the level select screen when its scene loads, and registers the two item prefabs that the
 * screen clones. GameLevelSelect wires a LevelTabHandler and a SubLevelHandler to each other and
 * to GameLevelSelectMain. It hands each handler its prefab, loaded from the same path it was
 * registered under. The handlers then instantiate the tabs under the List object and the sub-level
 * items into a UITable.
 */
using System;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Level select (GameLevelSelect): the main level tabs (LevelTabHandler), the sub-levels of the
	/// chosen tab (SubLevelHandler in a UITable), Play, the store and back (GameLevelSelectMain).
	/// The tab and sub-level items are prefabs that the handlers instantiate.
	/// </summary>
	public static partial class Scenes
	{
		/// <summary>
		/// Keeping each prefab path in one constant ties the registration to the Resources.Load in
		/// GameLevelSelect; a mismatch would leave the handler's prefab null through the as cast.
		/// </summary>
		const string LevelTabPath = "GameLevelSelect/LevelTab";
		const string SubLevelPath = "GameLevelSelect/SubLevel";

		static partial void RegisterLevelSelect()
		{
			EngineLoop.RegisterScene("GameLevelSelect", GameLevelSelect);
			EngineLoop.RegisterPrefab(LevelTabPath, LevelTabPrefab);
			EngineLoop.RegisterPrefab(SubLevelPath, SubLevelPrefab);
		}

		static void GameLevelSelect()
		{
			Transform root;
			UICamera uiCamera = UIRoot("LevelSelectRoot", out root);

			GameObject mainObj = Obj("Main", root);
			GameLevelSelectMain main = mainObj.AddComponent<GameLevelSelectMain>();
			main.totalStar = Label(mainObj.transform, "TotalStar");
			Button(mainObj.transform, "Back", mainObj, "openMainMenu");
			Button(mainObj.transform, "Store", mainObj, "openStore");

			// The tab list is seen through a camera of its own, and LevelTabHandler gets it as its
			// draggable view camera.
			GameObject tabCamera = Obj("TabCamera", root);
			tabCamera.AddComponent<Camera>();
			UIDraggableCamera draggable = tabCamera.AddComponent<UIDraggableCamera>();

			GameObject tabsObj = Obj("Tabs", root);
			LevelTabHandler tabs = tabsObj.AddComponent<LevelTabHandler>();
			tabs.viewCamera = draggable;
			tabs.LevelTabPrefab = Resources.Load(LevelTabPath) as GameObject;
			tabs.LevelTabRoot = Obj("List", tabsObj.transform);
			tabs.arrowLeft = Button(tabsObj.transform, "ArrowLeft", null, null).GetComponent<UIButton>();
			tabs.arrowRight = Button(tabsObj.transform, "ArrowRight", null, null).GetComponent<UIButton>();
			tabs.playButton = Button(tabsObj.transform, "Play", tabsObj, "OnClickPlay").GetComponent<UIButton>();
			tabs.levelLockTip = Obj("LockTip", tabsObj.transform);
			tabs.levelLockText = Sprite(tabs.levelLockTip.transform, "Text");
			tabs.gameLevelSelectMain = main;

			GameObject subObj = Obj("SubLevels", root);
			SubLevelHandler subLevels = subObj.AddComponent<SubLevelHandler>();
			subLevels.subLevelPrefab = Resources.Load(SubLevelPath) as GameObject;
			subLevels.levelTabHandler = tabs;
			subLevels.uiTable = subObj.AddComponent<UITable>();
			subLevels.sourceCamera = uiCamera.GetComponent<Camera>();
			// The table's corners relative to the root run from (-480, 200) to (480, -260). That
			// is a box 960 wide and 460 high, with its centre 30 below the root's.
			subLevels.topLeft = Obj("TableTopLeft", root).transform;
			subLevels.topLeft.localPosition = new Vector3(-480f, 200f, 0f);
			subLevels.bottomRight = Obj("TableBottomRight", root).transform;
			subLevels.bottomRight.localPosition = new Vector3(480f, -260f, 0f);
			// This is set last, so that each handler now points at the other;
			// subLevels.levelTabHandler was set above.
			tabs.subLevelHandler = subLevels;
		}

		/// <summary>A main level tab: its sprite, the lock over it, the messages and the drag parts.</summary>
		static GameObject LevelTabPrefab()
		{
			// It is built with no parent and no message target, as the root of a prefab.
			GameObject go = Button(null, "LevelTab", null, "OnClickTab");
			go.AddComponent<UIDragCamera>();
			go.AddComponent<TabArrowHandler>();
			LevelTab tab = go.AddComponent<LevelTab>();
			tab.tabSprite = go.GetComponent<UISprite>();
			tab.tabLocked = Sprite(go.transform, "Locked", "level_locked");
			return go;
		}

		/// <summary>A sub-level item: map thumbnail, mission text, mask, lock and three stars.</summary>
		static GameObject SubLevelPrefab()
		{
			GameObject go = Button(null, "SubLevel", null, "OnClickItem");
			SubLevel sub = go.AddComponent<SubLevel>();
			sub.levelmap = go.GetComponent<UISprite>();
			sub.levelText = Label(go.transform, "Text");
			sub.maskSprite = Sprite(go.transform, "Mask", "level_mask");
			sub.lockSprite = Sprite(go.transform, "Lock", "level_lock");
			// The star count follows the starSprite array that SubLevel itself creates, and each
			// slot gets a child named Star1, Star2 and so on.
			for (int i = 0; i < sub.starSprite.Length; i++) sub.starSprite[i] = Sprite(go.transform, "Star" + (i + 1), "level_star");
			return go;
		}
	}
}
