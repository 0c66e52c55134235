/*
 * Makes a UI item draggable between a home container and drop targets. OnBeginDrag records the
 * start position, parent and sibling index, moves the item under floatingParent and stops it
 * blocking raycasts so targets beneath receive the drop. OnDrag keeps it under the pointer, and
 * OnEndDrag decides where it lands. If the item is still floating or the manager holds 8 or more
 * clips, it is sent back and resetClip flags VideoEditManager to recalculate. The static fields
 * share the current drag with other scripts such as Slot.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragHandler : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public UnityEngine.UI.Image video_preview;
	/// <summary>
	/// Static, so shared by every handler. itemBeingDragged is what Slot inspects, and
	/// disableOnEndDrag is cleared at drag start and, if set meanwhile, hides the item when the
	/// drag ends.
	/// </summary>
	public static bool disableOnEndDrag;
	public static GameObject itemBeingDragged = null;

	private Vector3 startPosition;
	private Vector3 offsetPosition;
	private Transform startParent;
	public Transform floatingParent;
	public Transform originalParent;


	public static RectTransform m_DraggingPlane;
	private UIVideoEditorEffectsItem effItem;

	/// <summary>
	/// Sibling index when the drag starts outside originalParent, otherwise −1; resetClip passes it
	/// to VideoEditManager.removed_index.
	/// </summary>
	private int original_index;

	public bool dragging = false;

	void Start()
	{
		originalParent = this.transform.parent;
		effItem = GetComponent<UIVideoEditorEffectsItem> ();
	}

	/// <summary>
	/// These forward generic event callbacks by casting to PointerEventData, which throws if the
	/// event is of another type.
	/// </summary>
	public void ImitateOnBeginDrag (BaseEventData eventData){
		OnBeginDrag((PointerEventData)eventData);
	}

	public void ImitateOnDrag (BaseEventData eventData){
		OnDrag((PointerEventData)eventData);
	}

	public void ImitateOnEndDrag (BaseEventData eventData){
		OnEndDrag((PointerEventData)eventData);
	}

	public void resetOriginalParent()
	{
		originalParent = this.transform.parent;
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		SoundManager.playSound("editor_pick_clip");

		// Recorded before reparenting, since SetParent below changes the sibling index.
		if ( this.transform.parent != originalParent) {
			original_index = this.transform.GetSiblingIndex();
		}else
		{
			original_index = -1;
		}

		disableOnEndDrag = false; 
		itemBeingDragged = this.gameObject;
		startPosition = this.transform.position;
		startParent = this.transform.parent;
		this.transform.SetParent(floatingParent);
		// Without this the dragged item would sit under the pointer and catch the raycast meant
		// for the drop target.
		GetComponent<CanvasGroup>().blocksRaycasts = false;
		
		Vector3 mousePos = new Vector3(eventData.position.x, eventData.position.y, 0.0f);
		offsetPosition = mousePos - this.transform.position;
		GameCursor.instance.SetCursor(GameCursor.CursorType.GRAB);


		// Image
		ClipMaker clip = (this.transform as RectTransform).GetComponent<ClipMaker>();
		if(clip != null && this.video_preview != null){
			video_preview.sprite = clip.video_preview.sprite;
			video_preview.gameObject.SetActive(true);
		}

		dragging = true;

	}

	public void OnDrag(PointerEventData eventData)
	{
		SetDraggedPosition (eventData);
	}
	
	private void SetDraggedPosition (PointerEventData data) {
		// The plane follows whatever RectTransform is under the pointer. Being static, it keeps
		// the last one when the pointer is over nothing, and the item only moves when the
		// projection succeeds.
		if (data.pointerEnter != null && data.pointerEnter.transform as RectTransform != null) {
			m_DraggingPlane = data.pointerEnter.transform as RectTransform;
		}
		
		var rt = GetComponent<RectTransform>();
		Vector3 globalMousePos;
		if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_DraggingPlane, data.position, data.pressEventCamera, out globalMousePos)) {
			rt.position = globalMousePos;
			rt.localRotation = Quaternion.identity;
		}
	}
	
	public void OnEndDrag(PointerEventData eventData)
	{
		SoundManager.playSound("editor_drop_clip");

		itemBeingDragged = null;

		dragging = false;
		GetComponent<CanvasGroup>().blocksRaycasts = true;
		GameCursor.instance.SetCursor(GameCursor.CursorType.NORMAL);

		ClipMaker clip = (this.transform as RectTransform).GetComponent<ClipMaker>();
		// With 8 or more clips, the item goes back to the front of its home container at its start
		// position, whatever target it was dropped on.
		if (clip != null && clip.videoManager.GetClipCount() >= 8)
		{
			this.transform.SetParent(originalParent);
			this.transform.SetAsFirstSibling();
			this.transform.position = startPosition;
			// The slot may already have counted the clip: it is reset and the points recalculated.
			resetClip();
			if (disableOnEndDrag) {
				this.gameObject.SetActive(false);
				disableOnEndDrag = false;
			}

		}else{

		// Still under floatingParent means no drop target moved it. Items taken from elsewhere go
		// home and are reset, and items taken from home return to their start spot.
		if (this.transform.parent == floatingParent) {
			if ( startParent != originalParent) {

				this.transform.SetParent(originalParent);
				this.transform.SetAsFirstSibling();

				resetClip();

				UIVideoEditorEffectsItem effectsBar = (this.transform).GetComponent<UIVideoEditorEffectsItem>();
				if(effectsBar != null ) {
					effectsBar.active = false;
				}


				// Lose clipmaker
			}else{
					this.transform.SetParent(startParent, false); 
					this.transform.SetAsFirstSibling();
					this.transform.position = startPosition;
			}
		} else {
				// A drop target reparented the item, so it is centred in its new parent.
				this.transform.localPosition = Vector3.zero;
		}

		if (disableOnEndDrag) {
			this.gameObject.SetActive(false);
			disableOnEndDrag = false;
		}
		}
	}

	void resetClip()
	{
		// Set even without a ClipMaker, so the manager recalculates either way.
		VideoEditManager.force_recalculate = true;
		ClipMaker clip = (this.transform as RectTransform).GetComponent<ClipMaker>();
		
		if( clip != null ){
			VideoEditManager.removed_index = original_index;
			
			clip.resetColors();
		}

		dragging = false;
	}
}
