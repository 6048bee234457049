using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The start: does the engine's part and no more. It registers the scenes and prefabs (Scenes.cs),
	/// loads the first scene and reads typed commands, one a line, from the files named on the
	/// command line or from standard input. `--data DIR` names the save folder (default ./save).
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string data = "save";
			List<string> files = new List<string>();
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
				else files.Add(args[i]);
			}
			Start(data);

			if (files.Count == 0) Run(Console.In);
			foreach (string f in files)
			{
				using (StreamReader r = new StreamReader(f))
				{
					if (Run(r) != 0 || EngineLoop.QuitRequested) break;
				}
			}
			EngineLoop.Shutdown();
			return 0;
		}

		/// <summary>A fresh start on the save folder: the scenes registered and the first one loaded.</summary>
		public static void Start(string data)
		{
			EngineLoop.Reset();
			Directory.CreateDirectory(data);
			EngineLoop.DataFolder = Path.GetFullPath(data);
			Scenes.RegisterAll();
			EngineLoop.LoadScene(Scenes.First);
			EngineLoop.Step(1);
		}

		/// <summary>Reads commands until the input ends (0), `quit` (1), or the game quits (0).</summary>
		public static int Run(TextReader input)
		{
			string line;
			while (!EngineLoop.QuitRequested && (line = input.ReadLine()) != null)
			{
				string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (w.Length == 0 || w[0].StartsWith("#")) continue;
				try
				{
					if (w[0] == "quit") return 1;
					Command(w);
				}
				catch (Exception e)
				{
					Console.WriteLine("error: " + e.Message);
				}
			}
			if (EngineLoop.QuitRequested) Console.WriteLine("quit");
			return 0;
		}

		static float F(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		/// <summary>The commands that reach the game as input: only after the Starts that are due.</summary>
		static readonly string[] InputCommands = { "click", "press", "lift", "slide", "touch", "drag", "key" };

		static void Command(string[] w)
		{
			if (Array.IndexOf(InputCommands, w[0]) >= 0) EngineLoop.RunDueStarts();
			switch (w[0])
			{
				case "frames": EngineLoop.Step(int.Parse(w[1])); break;
				case "wait": EngineLoop.RunSeconds(F(w[1])); break;
				case "click":
					{
						GameObject go = Find(w[1]);
						Console.WriteLine(go != null && UICamera.Click(go) ? "clicked " + w[1] : "not clickable: " + w[1]);
						EngineLoop.Step(1);
						break;
					}
				case "press":
				case "lift":
					{
						// A touch held on an interface object (press), then taken off it (lift).
						GameObject go = Find(w[1]);
						bool down = w[0] == "press";
						Console.WriteLine(go != null && UICamera.Press(go, down) ? (down ? "pressed " : "lifted ") + w[1] : "not pressable: " + w[1]);
						EngineLoop.Step(1);
						break;
					}
				case "slide":
					{
						GameObject go = Find(w[1]);
						UISlider slider = go == null ? null : go.GetComponent<UISlider>();
						if (slider == null) { Console.WriteLine("no slider: " + w[1]); break; }
						slider.sliderValue = F(w[2]);
						EngineLoop.Step(1);
						break;
					}
				case "touch":
					EngineLoop.TouchDown(F(w[1]), F(w[2]));
					EngineLoop.Step(1);
					break;
				case "drag":
					EngineLoop.TouchDown(F(w[1]), F(w[2]));
					EngineLoop.Step(1);
					for (int i = 1; i <= 5; i++)
					{
						EngineLoop.TouchMove(F(w[1]) + (F(w[3]) - F(w[1])) * i / 5f, F(w[2]) + (F(w[4]) - F(w[2])) * i / 5f);
						EngineLoop.Step(1);
					}
					break;
				case "release":
					EngineLoop.TouchUp();
					EngineLoop.Step(1);
					break;
				case "key":
					EngineLoop.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
					EngineLoop.Step(1);
					break;
				case "home":
					// The game sent to the background (the home key), then brought back.
					EngineLoop.ApplicationPause(true);
					EngineLoop.Step(1);
					EngineLoop.ApplicationPause(false);
					EngineLoop.Step(1);
					break;
				case "show": Show(); break;
				case "prefs": Prefs(); break;
				case "log": EngineLoop.LogEnabled = w.Length > 1 && w[1] == "on"; break;
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
		}

		/// <summary>An active object by its path from a scene root ("Root/Child/Button").</summary>
		static GameObject Find(string path)
		{
			string[] parts = path.Split('/');
			foreach (GameObject root in EngineLoop.Roots)
			{
				if (root == null || root.name != parts[0] || !root.activeInHierarchy) continue;
				Transform t = root.transform;
				for (int i = 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
				if (t != null) return t.gameObject;
			}
			return null;
		}

		static string PathOf(Transform t)
		{
			return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
		}

		/// <summary>What the screen would show: each active label, sprite and button in hierarchy order.</summary>
		static void Show()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("scene: ").Append(Application.loadedLevelName).Append('\n');
			foreach (GameObject root in new List<GameObject>(EngineLoop.Roots))
			{
				if (root != null && root.activeInHierarchy) ShowTree(root.transform, sb);
			}
			Console.Write(sb.ToString());
		}

		static void ShowTree(Transform t, StringBuilder sb)
		{
			UILabel label = t.GetComponent<UILabel>();
			if (label != null && label.enabled) sb.Append("label ").Append(PathOf(t)).Append(": ").Append(label.text).Append('\n');
			UISprite sprite = t.GetComponent<UISprite>();
			UIButton button = t.GetComponent<UIButton>();
			if (button != null)
			{
				sb.Append("button ").Append(PathOf(t));
				if (sprite != null) sb.Append(" [").Append(sprite.spriteName).Append(']');
				if (sprite != null && sprite.color != Color.white) sb.Append(" color ").Append(sprite.color);
				sb.Append(button.isEnabled ? "" : " (disabled)").Append('\n');
			}
			else if (sprite != null && sprite.enabled) sb.Append("sprite ").Append(PathOf(t)).Append(": ").Append(sprite.spriteName).Append('\n');
			UISlider slider = t.GetComponent<UISlider>();
			if (slider != null) sb.Append("slider ").Append(PathOf(t)).Append(": ").Append(slider.sliderValue.ToString("0.00", CultureInfo.InvariantCulture)).Append('\n');
			for (int i = 0; i < t.childCount; i++)
			{
				Transform c = t.GetChild(i);
				if (c.gameObject.activeSelf) ShowTree(c, sb);
			}
		}

		static void Prefs()
		{
			PlayerPrefs.Save();
			string file = Path.Combine(EngineLoop.DataFolder, "prefs.txt");
			if (File.Exists(file)) Console.Write(File.ReadAllText(file));
		}
	}
}
