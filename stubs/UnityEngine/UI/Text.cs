// Stand-in for the UnityEngine engine's UI (not available here): what a UI text shows.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public bool raycastTarget = true;
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		string _text = "";
		public virtual string text { get { return _text; } set { _text = value ?? ""; } }
		public int fontSize = 14;
		public bool supportRichText = true;
	}
}
