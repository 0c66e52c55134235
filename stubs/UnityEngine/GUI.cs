// Stand-in for the UnityEngine engine (not available here): the immediate-mode GUI that the
// debug panels draw in OnGUI. Nothing is drawn and no button is ever pressed.
namespace UnityEngine
{
	public static class GUI
	{
		public static bool Button(Rect position, string text) { return false; }
	}
}
