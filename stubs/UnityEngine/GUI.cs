// Stand-in for the UnityEngine engine (not available here): the immediate-mode GUI that the
// debug panels draw in OnGUI. Nothing is drawn; a click on a button is given by its label
// (Press), and OnGUI of the next frame sees that button pressed.
namespace UnityEngine
{
	public static class GUI
	{
		static string pressed;
		public static void Press(string text) { pressed = text; }
		public static bool Button(Rect position, string text) { return text == pressed; }
		internal static void EndFrame() { pressed = null; }
	}
}
