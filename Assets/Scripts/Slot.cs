/*
 * Drop target for the video editor. While the pointer is inside and a ClipMaker is being dragged,
 * Update reports the hover to videoManager.onEnter every frame. OnDrop hands over an available
 * clip through SlotDrop or an available effects item through EffectDrop, and pointer exit calls
 * onExit.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Slot : MonoBehaviour, IEventSystemHandler, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
	public VideoEditManager videoManager;
	public int offset_slot; // 0 or 1 ..
	public bool has_parent;
	/// <summary>
	/// Captured on pointer enter and used for every later conversion of the mouse position.
	/// </summary>
	private Camera event_cam;
	private bool mouse_inside;

	// Use this for initialization
	void Start ()
	{
		mouse_inside = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (mouse_inside && videoManager != null && DragHandler.itemBeingDragged != null && DragHandler.itemBeingDragged.GetComponent<ClipMaker>() != null) {
			// has_parent makes the parent's transform the target; the position is the mouse in
			// videoManager's local rect space.
			videoManager.onEnter( has_parent ? this.transform.parent : this.transform, 
				                  DragHandler.itemBeingDragged.GetComponent<ClipMaker>(),
				                  offset_slot,
				                  GetDropPosition());

		}
	}

	Vector2 GetDropPosition ()
	{
		return GetDropPosition(videoManager.GetComponent<RectTransform>());
	}

	Vector2 GetDropPosition (RectTransform rt)
	{
		
		Vector2 local_point = Vector2.zero;
		if ( 
		    RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, Input.mousePosition, event_cam, out local_point) ) {
		}
		// Returned whether or not ScreenPointToLocalPointInRectangle reported success.
		return local_point;
	}

	public void OnDrop(PointerEventData eventData)
	{
		if(videoManager != null && DragHandler.itemBeingDragged != null ){
			if( DragHandler.itemBeingDragged.GetComponent<ClipMaker>() != null ){
				ClipMaker clip = DragHandler.itemBeingDragged.GetComponent<ClipMaker>();
				
				// Clips failing isAvailable (cost or clip-count limit) are dropped without any
				// call.
				if(clip.isAvailable()){
					videoManager.SlotDrop(clip, GetDropPosition());
				}else{
					//Not enough render points
				}
				
			}else if( DragHandler.itemBeingDragged.GetComponent<UIVideoEditorEffectsItem>() != null ){
				UIVideoEditorEffectsItem effItem = DragHandler.itemBeingDragged.GetComponent<UIVideoEditorEffectsItem>();
				
				if(effItem.isAvailable()){
					videoManager.EffectDrop(effItem);
				}else{
					//Not enough signal
				}
			}
		}
	}
	
	public void OnPointerEnter(PointerEventData eventData)
	{
		event_cam = eventData.pressEventCamera;
		mouse_inside = true;
	}
	
	public void OnPointerExit(PointerEventData eventData)
	{
		mouse_inside = false;
		videoManager.onExit();
	}
}
