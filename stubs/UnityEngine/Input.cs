// Stand-in for UnityEngine.Input, own code. The host feeds one finger and key presses through
// EngineLoop (TouchDown/TouchMove/TouchUp/PressKey); each fed event shows in the next frame. The
// finger also reads as mouse button 0 ("Fire1").
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4,
	}

	public struct Touch
	{
		internal int m_FingerId;
		internal Vector2 m_Position;
		internal float m_TimeDelta;
		internal TouchPhase m_Phase;

		public int fingerId { get { return m_FingerId; } }
		public Vector2 position { get { return m_Position; } }
		public float deltaTime { get { return m_TimeDelta; } }
		public TouchPhase phase { get { return m_Phase; } }
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Home = 278,
		Menu = 319,
	}

	public static class Input
	{
		struct Fed
		{
			public TouchPhase phase;
			public Vector2 pos;
		}

		static readonly Queue<Fed> feeds = new Queue<Fed>();
		static readonly Queue<KeyCode> keyFeeds = new Queue<KeyCode>();
		static bool touching;
		static Touch touch;
		static Vector2 lastPos;
		static KeyCode keyDown = KeyCode.None;

		internal static void Feed(TouchPhase phase, float x, float y)
		{
			feeds.Enqueue(new Fed { phase = phase, pos = new Vector2(x, y) });
		}

		internal static void FeedKey(KeyCode key) { keyFeeds.Enqueue(key); }

		/// <summary>Takes the next fed event (one per frame) into this frame's state.</summary>
		internal static void BeginFrame()
		{
			if (touching && (touch.m_Phase == TouchPhase.Ended || touch.m_Phase == TouchPhase.Canceled)) touching = false;
			// Each frame sets the touch's deltaTime to the frame time, while in Unity it is the
			// time since the touch's values last changed.
			touch.m_TimeDelta = Time.deltaTime;
			if (feeds.Count > 0)
			{
				Fed f = feeds.Dequeue();
				if (f.phase == TouchPhase.Began)
				{
					touching = true;
					touch.m_Phase = TouchPhase.Began;
					touch.m_Position = f.pos;
				}
				else if (touching && f.phase == TouchPhase.Moved)
				{
					touch.m_Phase = TouchPhase.Moved;
					touch.m_Position = f.pos;
				}
				else if (touching && f.phase == TouchPhase.Ended)
				{
					touch.m_Phase = TouchPhase.Ended;
				}
			}
			else if (touching)
			{
				touch.m_Phase = TouchPhase.Stationary;
			}
			if (touching) lastPos = touch.m_Position;
			// At most one key goes down per frame here, so two keys fed together go down on
			// successive frames; Unity can report several keys going down in the same frame.
			keyDown = keyFeeds.Count > 0 ? keyFeeds.Dequeue() : KeyCode.None;
		}

		internal static void Reset()
		{
			feeds.Clear();
			keyFeeds.Clear();
			touching = false;
			touch = new Touch();
			lastPos = Vector2.zero;
			keyDown = KeyCode.None;
		}

		public static int touchCount { get { return touching ? 1 : 0; } }

		public static Touch[] touches { get { return touching ? new Touch[] { touch } : new Touch[0]; } }

		public static Touch GetTouch(int index)
		{
			if (!touching || index != 0) throw new System.ArgumentException("Index out of bounds.");
			return touch;
		}

		public static Vector3 mousePosition { get { return new Vector3(lastPos.x, lastPos.y, 0f); } }

		public static bool GetMouseButton(int button)
		{
			return button == 0 && touching && touch.m_Phase != TouchPhase.Ended && touch.m_Phase != TouchPhase.Canceled;
		}

		/// <summary>"Fire1" is the finger (mouse button 0); other buttons are never down.</summary>
		public static bool GetButton(string buttonName) { return buttonName == "Fire1" && GetMouseButton(0); }

		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && keyDown == key; }
	}
}
