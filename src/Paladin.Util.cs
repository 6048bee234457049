using System;
using System.Text;
using UnityEngine;

namespace Paladin.Util
{
	/// <summary>
	/// Scale factors between the screen and the layout size the interface was made for
	/// (BASE_WIDTH x BASE_HEIGHT pixels).
	/// </summary>
	public static class ScreenParameter
	{
		public static float BASE_WIDTH = 960f;
		public static float BASE_HEIGHT = 640f;

		/// <summary>Screen pixels per layout pixel across, e.g. 1.5 on a 1440 wide screen.</summary>
		public static float getCurrentScaleX()
		{
			return Screen.width / BASE_WIDTH;
		}

		/// <summary>Screen pixels per layout pixel down.</summary>
		public static float getRealScaleY()
		{
			return Screen.height / BASE_HEIGHT;
		}

		/// <summary>Layout pixels per screen pixel across (screen pixels to NGUI units).</summary>
		public static float getReverseScaleX()
		{
			return BASE_WIDTH / Screen.width;
		}

		/// <summary>Layout pixels per screen pixel down (screen pixels to NGUI units).</summary>
		public static float getReverseScaleY()
		{
			return BASE_HEIGHT / Screen.height;
		}
	}

	/// <summary>
	/// Colours of a CustomButton's three states.
	/// </summary>
	public static class ConstParameter
	{
		public static Color COLOR_NORMAL = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public static Color COLOR_FOCUSED = new Color(0.75f, 0.75f, 0.75f, 0.5f);
		public static Color COLOR_CLICKED = new Color(1f, 1f, 1f, 0.5f);
	}

	/// <summary>
	/// Small shared helpers: device keys, the GUITexture buttons, shuffling and text wrapping.
	/// </summary>
	public static class Utility
	{
		/// <summary>The device back key (Escape) went down this frame.</summary>
		public static bool onBack_check()
		{
			return Input.GetKeyDown(KeyCode.Escape);
		}

		/// <summary>
		/// The exit key in a game scene: the same back key, which opens the pause menu there.
		/// </summary>
		public static bool onExitDown_check()
		{
			return Input.GetKeyDown(KeyCode.Escape);
		}

		/// <summary>
		/// A touch of any phase lies on the button: it takes the focused colour and true is
		/// returned; otherwise it takes the normal colour.
		/// </summary>
		public static bool onButtonFocused_check(Paladin.GUI.CustomButton button, Color normal, Color focused)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (button.Contains(Input.GetTouch(i).position))
				{
					button.setColor(focused);
					return true;
				}
			}
			button.setColor(normal);
			return false;
		}

		/// <summary>
		/// A touch was lifted on the button this frame: it takes the clicked colour and true is
		/// returned; otherwise it keeps the focused colour.
		/// </summary>
		public static bool onButtonClicked_check(Paladin.GUI.CustomButton button, Color focused, Color clicked)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Ended && button.Contains(touch.position))
				{
					button.setColor(clicked);
					return true;
				}
			}
			button.setColor(focused);
			return false;
		}

		/// <summary>
		/// Returns the same array with its values in random order (Fisher-Yates).
		/// </summary>
		public static int[] Shuffle(int[] array)
		{
			for (int i = array.Length - 1; i > 0; i--)
			{
				int j = UnityEngine.Random.Range(0, i + 1);
				int tmp = array[i];
				array[i] = array[j];
				array[j] = tmp;
			}
			return array;
		}

		/// <summary>
		/// Breaks text into lines of at most charsPerLine characters. With keepWords a line is
		/// broken at its last space when it has one (the space is dropped); otherwise, and for
		/// text without spaces such as Chinese, it is cut at the limit. Line breaks already in the
		/// text are kept.
		/// </summary>
		public static string lineWrap(string text, int charsPerLine, bool keepWords)
		{
			if (string.IsNullOrEmpty(text) || charsPerLine <= 0)
			{
				return text;
			}
			StringBuilder result = new StringBuilder();
			string[] paragraphs = text.Split('\n');
			for (int p = 0; p < paragraphs.Length; p++)
			{
				if (p > 0)
				{
					result.Append('\n');
				}
				string rest = paragraphs[p];
				while (rest.Length > charsPerLine)
				{
					int cut = charsPerLine;
					int skip = 0;
					if (keepWords)
					{
						int space = rest.LastIndexOf(' ', charsPerLine);
						if (space > 0)
						{
							cut = space;
							skip = 1;
						}
					}
					result.Append(rest.Substring(0, cut)).Append('\n');
					rest = rest.Substring(cut + skip);
				}
				result.Append(rest);
			}
			return result.ToString();
		}
	}
}
