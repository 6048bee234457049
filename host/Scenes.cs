using System;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The scenes and prefabs that the game loads by name, built in code: only the objects and the
	/// inspector values that their scripts read or bind. Each scene group has a file of its own
	/// (Scenes.*.cs); this one holds the small builders they share and the start (logo) scene.
	/// </summary>
	public static partial class Scenes
	{
		public const string First = "Logo";

		public static void RegisterAll()
		{
			EngineLoop.RegisterScene("Logo", Logo);
			RegisterMenus();
			RegisterLevelSelect();
			RegisterGunShop();
			RegisterIAPStore();
			RegisterMission();
			RegisterTraining();
			RegisterPlayerPrefabs();
		}

		// Each scene group registers its scenes and prefabs in a file of its own.
		static partial void RegisterLevelSelect();
		static partial void RegisterGunShop();
		static partial void RegisterIAPStore();
		static partial void RegisterMission();
		static partial void RegisterTraining();

		// ---- builders ------------------------------------------------------------------------

		public static GameObject Obj(string name, Transform parent = null)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.parent = parent;
			return go;
		}

		public static UILabel Label(Transform parent, string name, string text = "")
		{
			UILabel label = Obj(name, parent).AddComponent<UILabel>();
			label.text = text;
			return label;
		}

		public static UISprite Sprite(Transform parent, string name, string sprite = "")
		{
			UISprite s = Obj(name, parent).AddComponent<UISprite>();
			s.spriteName = sprite;
			return s;
		}

		/// <summary>A clickable button: collider, UIButton, a background sprite and the message it sends.</summary>
		public static GameObject Button(Transform parent, string name, GameObject target, string function)
		{
			GameObject go = Obj(name, parent);
			go.AddComponent<BoxCollider>();
			go.AddComponent<UISprite>().spriteName = name;
			go.AddComponent<UIButton>();
			if (function != null) Message(go, target, function);
			return go;
		}

		/// <summary>One more message that a click on the button sends.</summary>
		public static UIButtonMessage Message(GameObject button, GameObject target, string function)
		{
			UIButtonMessage m = button.AddComponent<UIButtonMessage>();
			m.target = target;
			m.functionName = function;
			return m;
		}

		/// <summary>A UI root with its camera (Camera + UICamera); the widgets go under the root.</summary>
		public static UICamera UIRoot(string name, out Transform root)
		{
			root = Obj(name).transform;
			GameObject cam = Obj("Camera", root);
			cam.AddComponent<Camera>();
			return cam.AddComponent<UICamera>();
		}

		public static UISlider Slider(Transform parent, string name, GameObject receiver, string function)
		{
			GameObject go = Obj(name, parent);
			go.AddComponent<BoxCollider>();
			UISlider slider = go.AddComponent<UISlider>();
			slider.eventReceiver = receiver;
			slider.functionName = function;
			return slider;
		}

		public static T Placeholder<T>(string name) where T : UnityEngine.Object, new()
		{
			T t = new T();
			t.name = name;
			return t;
		}

		/// <summary>The plug-ins' listener objects, kept with the game state; each removes itself when its plug-in is off.</summary>
		static void Plugins(Transform kept)
		{
			Transform plugins = Obj("Plugins", kept).transform;
			Plugin<MyGoogleIABEventListener>(plugins, pluginType.GoogleIAB);
			Plugin<MyGPGSEventListener>(plugins, pluginType.GoogleGamePlay);
			Plugin<MyTapjoyAndroidEventHandler>(plugins, pluginType.TapJoy);
			// The plug-in's other (non-Android) listener removes its own object: not the Android one's.
			Obj("MyTapjoyEventHandler", plugins).AddComponent<MyTapjoyEventHandler>();
			Plugin<MyTNKAndroidEventHandler>(plugins, pluginType.TNKOfferWall);
			Plugin<MyDianJinAndroidEventHandler>(plugins, pluginType.DianJinOfferBanner);
			Plugin<MyYijifenAndroidEventHandler>(plugins, pluginType.YijifenOfferWall);
			Plugin<MyGCMAndroidEventHandler>(plugins, pluginType.GCM);
			Obj("Pushwoosh", plugins).AddComponent<PushwooshCheck>();
		}

		static GameObject Plugin<T>(Transform parent, pluginType type) where T : Component
		{
			GameObject go = Obj(typeof(T).Name, parent);
			go.AddComponent<CheckPlugin>().type = type;
			go.AddComponent<T>();
			return go;
		}

		// ---- the logo scene: the kept game state, the loading fade, billing, the logo page ---

		static void Logo()
		{
			GameObject constObj = Obj("ConstInstance");
			ConstInstance constInstance = constObj.AddComponent<ConstInstance>();
			constInstance.soundClips = new AudioClip[6];
			string[] sounds = { "button", "back", "refused", "buy", "equip", "ammo" };
			for (int i = 0; i < sounds.Length; i++) constInstance.soundClips[i] = Placeholder<AudioClip>("Sound/" + sounds[i]);

			GameObject fadeObj = Obj("LevelLoadFade", constObj.transform);
			LevelLoadFade fade = fadeObj.AddComponent<LevelLoadFade>();
			GameObject loading = Obj("Loading", fadeObj.transform);
			fade.loadObject = loading;
			fade.loadPanel = loading.AddComponent<UIPanel>();
			fade.loadTexture = Obj("LoadTexture", loading.transform).AddComponent<UITexture>();
			fade.loadProgress = Label(loading.transform, "Progress");
			loading.SetActive(false);
			constInstance.levelLoadFade = fade;

			Obj("IAPData").AddComponent<IAPData>();
			Plugins(constObj.transform);

			Transform root;
			UIRoot("UI Root", out root);
			MainLogoHandler logo = Obj("Logo", root).AddComponent<MainLogoHandler>();
			logo.versionText = Label(logo.transform, "Version");
			logo.policyText = Label(logo.transform, "Policy");
			logo.continueSprite = Sprite(logo.transform, "Continue", "logo_continue");
		}
	}
}
