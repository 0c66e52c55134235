// Stand-in for the UnityEngine engine (not available here): the UI's event system. The start
// sends the player's pointer actions with Click (and the handler interfaces' methods); the
// selected object and the pointed-at object (Input.PointAt) are kept.
using System.Linq;

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }

	public abstract class UIBehaviour : MonoBehaviour { }

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public enum InputButton { Left, Right, Middle }
		public InputButton button;
		public Vector2 position;
		public GameObject pointerPress;
		public GameObject pointerEnter;
		public Camera pressEventCamera;
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
	}

	public class EventSystem : UIBehaviour
	{
		static EventSystem _current;
		// The scene's event system; a scene with UI holds one, so one is made when none is there.
		public static EventSystem current
		{
			get
			{
				if (_current == null) _current = new GameObject("EventSystem").AddComponent<EventSystem>();
				return _current;
			}
			set { _current = value; }
		}
		void OnEnable() { _current = this; }

		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }

		// Whether the mouse is over a UI object (what Input.PointAt names holds a RectTransform).
		public bool IsPointerOverGameObject()
		{
			GameObject go = Input.pointedAt;
			return go != null && go.activeInHierarchy && go.transform is RectTransform;
		}

		// Stand-in for the player's drag and drop, as the engine's input module does it: the
		// nearest object up from "from" that can be dragged gets OnBeginDrag and OnDrag, the
		// nearest one up from "to" that takes drops gets OnDrop, then the dragged one OnEndDrag;
		// the pointer is at the mouse, over "to".
		public static void Drag(GameObject from, GameObject to)
		{
			Transform dragged = from.transform;
			while (dragged != null && dragged.GetComponents<IBeginDragHandler>().Length == 0) dragged = dragged.parent;
			if (dragged == null || !from.activeInHierarchy) return;
			PointerEventData data = new PointerEventData(current) { button = PointerEventData.InputButton.Left, pointerPress = dragged.gameObject, pointerEnter = to, position = Input.mousePosition };
			foreach (IBeginDragHandler h in dragged.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(data);
			foreach (IDragHandler h in dragged.GetComponents<IDragHandler>()) h.OnDrag(data);
			for (Transform t = to.transform; t != null; t = t.parent)
			{
				IDropHandler[] drops = t.GetComponents<IDropHandler>();
				if (drops.Length == 0) continue;
				foreach (IDropHandler h in drops) h.OnDrop(data);
				break;
			}
			foreach (IEndDragHandler h in dragged.GetComponents<IEndDragHandler>()) h.OnEndDrag(data);
		}

		// Stand-in for the player's click on a UI object, as the engine's input module does it:
		// unless a canvas group above lets rays through, the click goes to the nearest object up
		// from the target that handles clicks, which is selected and gets OnPointerClick.
		public static void Click(GameObject target)
		{
			if (target == null || !target.activeInHierarchy) return;
			if (target.transform.GetComponentsInParent<CanvasGroup>().Any(g => !g.blocksRaycasts)) return;
			for (Transform t = target.transform; t != null; t = t.parent)
			{
				IPointerClickHandler[] handlers = t.GetComponents<IPointerClickHandler>().Where(h => !(h is Behaviour b) || b.isActiveAndEnabled).ToArray();
				if (handlers.Length == 0) continue;
				current.SetSelectedGameObject(t.gameObject);
				PointerEventData data = new PointerEventData(current) { button = PointerEventData.InputButton.Left, pointerPress = t.gameObject, position = Input.mousePosition };
				foreach (IPointerClickHandler h in handlers) h.OnPointerClick(data);
				return;
			}
		}
	}
}
