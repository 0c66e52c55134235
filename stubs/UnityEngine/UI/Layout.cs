// Stand-in for the UnityEngine engine's UI (not available here): layout components and the
// raycaster keep the values the code sets; nothing is laid out.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class LayoutElement : UIBehaviour
	{
		public bool ignoreLayout;
		public float preferredHeight = -1f;
	}

	[RequireComponent(typeof(RectTransform))]
	public abstract class LayoutGroup : UIBehaviour
	{
		public RectOffset padding = new RectOffset();
	}
	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
	}
	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

	public class GraphicRaycaster : UIBehaviour { }
}

namespace UnityEngine
{
	[System.Serializable]
	public class RectOffset
	{
		public int left, right, top, bottom;
	}
}
