/*
 * Builds the main menu scenes and registers them with EngineLoop. MainMenu creates looping menu
 * music and hands it to a LoadMainButtonScene component. MainMenuButton builds the NGUI menu panel
 * with MainMenuHandler and its buttons, the option, help and achievement pages, and a push-message
 * dialog. Each page is wired back to the menu and then deactivated. Group and Tabs build the tab
 * rows these pages share.
 */
using System;
using UnityEngine;

namespace Host
{
	/// <summary>The main menu (MainMenu, with MainMenuButton loaded on top): menu, options, help, achievements.</summary>
	public static partial class Scenes
	{
		static void RegisterMenus()
		{
			// Scene names map to the builder methods below. MainMenuButton builds the menu on top
			// of MainMenu's music and loader.
			EngineLoop.RegisterScene("MainMenu", MainMenu);
			EngineLoop.RegisterScene("MainMenuButton", MainMenuButton);
		}

		static void MainMenu()
		{
			MusicObject music = Obj("Music").AddComponent<MusicObject>();
			music.Clips = new AudioClip[] { Placeholder<AudioClip>("Sound/menu_music") };
			music.Loop = true;
			// The loader gets the music component directly rather than searching the scene for it.
			LoadMainButtonScene loader = Obj("MainMenu").AddComponent<LoadMainButtonScene>();
			loader.musicScript = music;
		}

		static void MainMenuButton()
		{
			Transform root;
			UICamera uiCamera = UIRoot("MenuRoot", out root);

			GameObject panel = Obj("MainPanel", root);
			panel.AddComponent<UIPanel>();
			MainMenuHandler menu = panel.AddComponent<MainMenuHandler>();
			// The panel's UIPanel was just added, so MainMenuHandler gets the same panel object it
			// sits on.
			menu.mainMenuPanel = panel.GetComponent<UIPanel>();
			menu.uiCamera = uiCamera;
			// Every menu button uses the panel (m) as its target, so each named method must exist
			// on a component of the panel, where MainMenuHandler sits.
			GameObject m = panel;
			Button(panel.transform, "Play", m, "OnButtonPlayGame");
			Button(panel.transform, "Challenge", m, "OnButtonChallenge");
			Button(panel.transform, "GameCenter", m, "OnButtonGameCenter");
			menu.iapStore = Button(panel.transform, "IAPStore", m, "OnButtonIAPStore").GetComponent<UIButton>();
			Button(panel.transform, "Option", m, "OnButtonOption");
			Button(panel.transform, "Help", m, "OnButtonHelp");
			menu.moreGame = Button(panel.transform, "MoreGame", m, "OnButtonMoreGame").GetComponent<UIButton>();
			menu.moreCash = Button(panel.transform, "MoreCash", m, "OnButtonMoreCash").GetComponent<UIButton>();
			menu.gunstrike1 = Button(panel.transform, "FirstGame", m, "OnButtonGunStrike").GetComponent<UIButton>();
			Button(panel.transform, "Facebook", m, "OnButtonFacebook");
			menu.twitter = Button(panel.transform, "Twitter", m, "OnButtonTwitter").GetComponent<UIButton>();
			// Weibo calls the same OnButtonTwitter method as Twitter. The two buttons are stored
			// in separate fields so the handler can tell them apart.
			menu.weibo = Button(panel.transform, "Weibo", m, "OnButtonTwitter").GetComponent<UIButton>();
			Button(panel.transform, "Mail", m, "OnButtonMail");
			Button(panel.transform, "Quit", m, "OnButtonQuitGame");
			menu.loadingObject = Obj("Loading", root);
			Label(menu.loadingObject.transform, "Text", "Loading...");

			// The option page returns to the panel itself as its previous page. The help and
			// achievement pages are given the handler instead.
			menu.optionHandler = OptionPage(root, panel);
			menu.helpHandler = HelpPage(root, menu);
			menu.achievementHandler = AchievementPage(root, menu);

			// The push-message dialog (screen GUI textures and texts), hidden until a GCM message comes.
			MessageHandler message = Obj("MessageDialog").AddComponent<MessageHandler>();
			message.gui_bg = Obj("Background", message.transform).AddComponent<GUITexture>();
			message.gui_title = Obj("Title", message.transform).AddComponent<GUIText>();
			message.gui_body = Obj("Body", message.transform).AddComponent<GUIText>();
			message.gui_value = Obj("Value", message.transform).AddComponent<GUIText>();
			// Button i is placed at x = 210 + i * 190: OK at 210, Open at 400, Cancel at 590. Each
			// is 160 wide, leaving a 30-pixel gap, and all sit at y 100 and are 64 high. menuItems
			// must have room for three entries.
			string[] items = { "OK", "Open", "Cancel" };
			for (int i = 0; i < items.Length; i++)
			{
				message.menuItems[i] = Obj(items[i], message.transform).AddComponent<GUITexture>();
				message.menuItems[i].pixelInset = new Rect(210 + i * 190, 100, 160, 64);
			}
		}

		/// <summary>A row of tab buttons that a ButtonGroupHandler keeps, each also telling the page.</summary>
		static ButtonGroupHandler Group(Transform parent, string name, GameObject page, string function, params string[] tabs)
		{
			// Each tab sends two messages: OnClick to the group's own object, and function to
			// page. The group and the page therefore both learn of the click.
			GameObject go = Obj(name, parent);
			ButtonGroupHandler group = go.AddComponent<ButtonGroupHandler>();
			group.Tabs = new GameObject[tabs.Length];
			for (int i = 0; i < tabs.Length; i++)
			{
				group.Tabs[i] = Button(go.transform, tabs[i], go, "OnClick");
				Message(group.Tabs[i], page, function);
			}
			return group;
		}

		/// <summary>Page tabs (TabHandler) with the view group that each tab shows.</summary>
		static GameObject[] Tabs(Transform page, string[] names, out TabHandler tabHandler)
		{
			// TabHandler and ViewGroupHandler share one object, the tab row. The view handler
			// reaches the tabs through tabHandler.
			GameObject tabRow = Obj("Tabs", page);
			tabHandler = tabRow.AddComponent<TabHandler>();
			tabHandler.isGunShop = false;
			ViewGroupHandler views = tabRow.AddComponent<ViewGroupHandler>();
			views.tabHandler = tabHandler;
			// The four arrays are filled in parallel, so tab i, its two sprite names and view
			// group i always belong together.
			tabHandler.Tabs = new GameObject[names.Length];
			tabHandler.TabFocusSpriteName = new string[names.Length];
			tabHandler.TabNormalSpriteName = new string[names.Length];
			views.viewGroups = new GameObject[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				tabHandler.Tabs[i] = Button(tabRow.transform, "Tab" + names[i], tabRow, "OnClick");
				Message(tabHandler.Tabs[i], tabRow, "OnClickTab");
				// For "Control" this gives tab_control_on and tab_control_off. Both names use the
				// lower-cased tab name.
				tabHandler.TabFocusSpriteName[i] = "tab_" + names[i].ToLowerInvariant() + "_on";
				tabHandler.TabNormalSpriteName[i] = "tab_" + names[i].ToLowerInvariant() + "_off";
				// The view groups are children of the page, not of the tab row, so the tab row
				// only holds buttons.
				views.viewGroups[i] = Obj(names[i], page);
			}
			// Callers index the result with their tab enum, so the order of names has to match
			// that enum's order.
			return views.viewGroups;
		}

		static OptionHandler OptionPage(Transform root, GameObject menuPanel)
		{
			GameObject page = Obj("OptionPanel", root);
			OptionHandler option = page.AddComponent<OptionHandler>();
			option.optionPanel = page.AddComponent<UIPanel>();
			option.prePageObject = menuPanel;
			// The tabHandler field is filled through the out parameter before any control is built
			// into the views.
			GameObject[] views = Tabs(page.transform, new[] { "Control", "Effect", "Profile" }, out option.tabHandler);

			Transform control = views[(int)OptionTabType.CONTROL].transform;
			option.control_Mode = Group(control, "Mode", page, "OnButtonMode", "Relative", "Touch");
			// Sliders send their value to the page's OptionHandler methods, as the group tabs do.
			option.control_Sensitivity = Slider(control, "Sensitivity", page, "OnSliderSensitivity");
			option.control_AntiShake_Label = Sprite(control, "AntiShakeLabel");
			// Levels 0-3, as InputControl reads them (ConstInstance.getShakeLevel).
			option.control_AntiShake = Group(control, "AntiShake", page, "OnButtonAntiShake", "Off", "Low", "Middle", "High");

			Transform effect = views[(int)OptionTabType.EFFECT].transform;
			option.effect_Level = Group(effect, "Level", page, "OnButtonEffect", "Normal", "High", "Low");
			option.effect_Sound = Slider(effect, "Sound", page, "OnSliderSound");
			option.effect_Music = Slider(effect, "Music", page, "OnSliderMusic");

			Transform profile = views[(int)OptionTabType.PROFILE].transform;
			option.profile_Name = Obj("Name", profile).AddComponent<UIInput>();
			option.profile_Country = Group(profile, "Country", page, "OnButtonCountry", "Country0", "Country1", "Country2");
			option.profile_CloudSaveOBJ = Obj("CloudSave", profile);
			// The cloud-save switch sits under its own CloudSave object, so the handler can show
			// or hide it as a whole, as it can the Facebook object.
			option.profile_CloudSave = Group(option.profile_CloudSaveOBJ.transform, "Switch", page, "OnButtonCloudSave", "Off", "On");
			option.profile_FacebookOBJ = Obj("Facebook", profile);
			option.profile_FBLogin = Button(option.profile_FacebookOBJ.transform, "Login", page, null).GetComponent<UIButton>();

			Button(page.transform, "Accept", page, "OnButtonAccept");
			Button(page.transform, "Cancel", page, "OnButtonCancel");
			Button(page.transform, "Back", page, "OnButtonBack");
			option.testBG = Sprite(page.transform, "DebugBG");
			// The debug background is built but starts hidden.
			option.testBG.gameObject.SetActive(false);
			// The page starts inactive and stays that way until something shows it.
			page.SetActive(false);
			return option;
		}

		static HelpHandler HelpPage(Transform root, MainMenuHandler menu)
		{
			GameObject page = Obj("HelpPanel", root);
			HelpHandler help = page.AddComponent<HelpHandler>();
			help.helpPanel = page.AddComponent<UIPanel>();
			help.mainMenuHandler = menu;
			// Help uses the same Tabs layout, indexed by HelpTabType in the order Control, Items,
			// Credits.
			GameObject[] views = Tabs(page.transform, new[] { "Control", "Items", "Credits" }, out help.tabHandler);
			Label(views[(int)HelpTabType.CONTROL].transform, "Text", "Drag to aim, press fire to shoot, reload when the clip is empty.");
			Label(views[(int)HelpTabType.ITEMS].transform, "Text", "Pick up dropped items: medic, ammo, grenades, power-ups.");
			Label(views[(int)HelpTabType.CREDITS].transform, "Text", "Credits");
			Button(page.transform, "Back", page, "OnButtonBack");
			Button(page.transform, "Mail", page, "OnButtonMail");
			page.SetActive(false);
			return help;
		}

		static AchievementHandler AchievementPage(Transform root, MainMenuHandler menu)
		{
			GameObject page = Obj("AchievementPanel", root);
			AchievementHandler achievements = page.AddComponent<AchievementHandler>();
			achievements.achievementPanel = page.AddComponent<UIPanel>();
			achievements.mainMenuHandler = menu;
			achievements.cashText = Label(page.transform, "Cash");
			achievements.coinText = Label(page.transform, "Coin");
			UITable table = Obj("Table", page.transform).AddComponent<UITable>();
			// One column puts each achievement item on its own row.
			table.columns = 1;
			achievements.uiTable = table;
			Button(page.transform, "Back", page, "OnButtonBack");
			Button(page.transform, "Leaderboards", page, "OnButtonLeaderboards");
			Button(page.transform, "Achievements", page, "OnButtonAchievements");

			// The item that the page clones once for each achievement; kept hidden.
			GameObject item = Obj("ItemTemplate", page.transform);
			AchievementItem a = item.AddComponent<AchievementItem>();
			a.achievementName = Label(item.transform, "Name");
			a.description = Label(item.transform, "Description");
			a.icon = Sprite(item.transform, "Icon");
			a.progressbar_bg = Sprite(item.transform, "ProgressBG", "achievement_bar_bg");
			a.progressbar_base = Sprite(item.transform, "Progress", "achievement_bar");
			a.value = Label(item.transform, "Value");
			a.awardName = Label(item.transform, "AwardName");
			a.awardIcon = Sprite(item.transform, "AwardIcon", "icon_coin");
			a.awardValue = Label(item.transform, "AwardValue");
			// The page lies outside the template's hierarchy. When Unity clones the template, each
			// clone's Receive button therefore still targets this page.
			a.button = Button(item.transform, "Receive", page, "OnButtonAwardReceived").GetComponent<UIButton>();
			a.complete = Label(item.transform, "Complete");
			// The template is deactivated before it is stored, so it is never shown itself and
			// clones start inactive.
			item.SetActive(false);
			achievements.achievementItemPrefab = item;
			// Like the other pages, it starts hidden until the menu opens it.
			page.SetActive(false);
			return achievements;
		}
	}
}
