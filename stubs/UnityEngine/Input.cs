// Stand-in for the UnityEngine engine (not available here): keyboard, mouse and screen. The
// player is not a device here: the start sets the input through Press, Click, Scroll, Move and
// PointAt, and what it sets lasts one frame (the frame loop clears it after LateUpdate).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Tab = 9, Return = 13, Escape = 27, Space = 32, Plus = 43, Minus = 45, A = 97, D = 100, E = 101, F = 102, Q = 113, R = 114, S = 115, W = 119, KeypadMinus = 269, KeypadPlus = 270, KeypadEnter = 271 }

	public static class Input
	{
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly HashSet<int> buttons = new HashSet<int>();
		static float axisX, axisY;

		// The object the mouse is over (what a raycast from the mouse hits) and the point hit on
		// it (its position unless given), set by PointAt.
		internal static GameObject pointedAt;
		internal static Vector3? pointedPoint;

		public static Vector3 mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		public static Vector2 mouseScrollDelta { get; private set; }

		// A key pressed and released within the next frame: down, held and up in that frame.
		public static void Press(KeyCode key) { keys.Add(key); }
		// A mouse button (0 left, 1 right, 2 middle) clicked within the next frame; pressed over a
		// world object it takes the selection off the UI object selected before, as the input module does.
		public static void Click(int button)
		{
			buttons.Add(button);
			if (pointedAt != null && !(pointedAt.transform is RectTransform)) EventSystems.EventSystem.current.SetSelectedGameObject(null);
		}
		public static void Scroll(float delta) { mouseScrollDelta = new Vector2(0f, delta); }
		// Mouse movement for the next frame, as the "Mouse X"/"Mouse Y" axes read it.
		public static void Move(float x, float y) { axisX = x; axisY = y; }
		// Puts the mouse over an object: raycasts and the UI's pointer checks find it.
		public static void PointAt(GameObject target, Vector3? point = null) { pointedAt = target; pointedPoint = point; }

		internal static void EndFrame()
		{
			keys.Clear();
			buttons.Clear();
			mouseScrollDelta = Vector2.zero;
			axisX = axisY = 0f;
		}

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keys.Contains(key); }
		public static bool GetMouseButton(int button) { return buttons.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return buttons.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return buttons.Contains(button); }
		public static bool anyKey { get { return keys.Count > 0 || buttons.Count > 0; } }
		public static float GetAxis(string axisName) { return axisName == "Mouse X" ? axisX : axisName == "Mouse Y" ? axisY : 0f; }
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
		public static Resolution[] resolutions = { new Resolution { width = 1280, height = 720 }, new Resolution { width = 1920, height = 1080 } };
		public static bool fullScreen = true;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
	}

	public enum CursorMode { Auto, ForceSoftware }

	public static class Cursor
	{
		public static bool visible = true;
		// The cursor image is not drawn; the one set is kept.
		internal static Texture2D texture;
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { Cursor.texture = texture; }
	}
}
