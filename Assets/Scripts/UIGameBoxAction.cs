/*
 * Controls one box in the order list: its animator state, its buttons, dragging by pointer, and
 * tweening to the slot height chosen by UIGameActions. UIGameActions sets index and calls
 * AssignOrder to bind the box to an order, and reads isAnimatingIn, isAnimatingOut and isMoving to
 * decide when to lay out. Releasing a dragged box makes the owning list rewrite the player's queue
 * on its next LateUpdate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIGameBoxAction : MonoBehaviour {
	public Animator animBox;
	public Text text;
	public GameObject goActiveBG, goDisabledBG;
	public Button buttonClose, buttonPlay, buttonPause;
	
	public Image bar;
	public GameObject barHolder;
	public EOrderActions e_order;

	[HideInInspector]
	public OrderQueue theOrder;
	
	[HideInInspector]
	public UIGameActions actionsReference;

	[HideInInspector]
	public RectTransform rectTransform;

	public int index;

	public bool isAnimatingIn, isAnimatingOut, readyToAppear;
	public bool isBeingDragged;
	private float wantedY;
	public bool isMoving;
	private bool shouldFollowWantedY;
	private Vector2 offset;
	/// <summary>
	/// Caches the RectTransform and the UI canvas used to convert pointer positions while dragging.
	/// </summary>
	void Awake()
	{
		rectTransform = this.gameObject.GetComponent<RectTransform>();
		wantedY = rectTransform.anchoredPosition3D.y;
		shouldFollowWantedY = false;
		isMoving = false;
		coroutineFired = false;
		isBeingDragged = false;
		myCanvas = UIController.instance.gameObject.GetComponent<Canvas>();
		barHolder.SetActive(false);
	}

	void OnEnable()
	{
		SoundManager.playSound("nueva_tarea");
	}
       
	/// <summary>
	/// Finds the order with this box's id in player 0's current order, or else in its action queue.
	/// If none matches, the box cancels its own id through the cancel handler.
	/// </summary>
	public void AssignOrder()
	{
		e_order = EOrderActions.OA_None;
		if (Game.instance.player[0].currentOrderQueue != null && Game.instance.player[0].currentOrderQueue.id == index)
		{
			e_order = Game.instance.player[0].currentOrderQueue.order;
			theOrder = Game.instance.player[0].currentOrderQueue;
		}
		else
		{
			var found = new List<OrderQueue>(Game.instance.player[0].actionQueue.ToArray()).Find(o=> o.id == index);
			if (found != null)
				e_order = found.order;
			theOrder = found;
		}
		if (e_order == EOrderActions.OA_None)
			OnButtonCancelOrderClicked ();
	}
	/// <summary>
	/// If a tween is already running, a target within 0.01 of the current one is ignored; a
	/// different target stops the "moving" tween and starts a new one. The tween moves at 800 units
	/// per second, so going from -317 to 0 takes about 0.4 seconds.
	/// </summary>
	public void SetWantedY(float value)
	{
		if (Mathf.Abs (value - wantedY) <= 0.01f && isMoving)
			return;
		if (isMoving)
		{
			iTween.StopByName(this.gameObject, "moving");
			coroutineFired = false;
		}
		if (coroutineFired)
			return;
		coroutineFired = true;
		StartCoroutine (cSetWantedY (value));
	}

	private bool coroutineFired = false;
	IEnumerator cSetWantedY(float value)
	{
		wantedY = value;
		shouldFollowWantedY = true;
		coroutineFired = false;
		isMoving = true;
		iTween.ValueTo(this.gameObject, iTween.Hash("name", "moving", "from", rectTransform.anchoredPosition3D.y,"to", wantedY, "easetype", iTween.EaseType.linear, "speed", 800, "onupdatetarget", gameObject, "onupdate", "OnUpdateValueTo", "oncompletetarget", gameObject, "oncomplete", "OnCompleteValueTo"));
		yield break;
	}
    /// <summary>
    /// Puts the box back to an unassigned, hidden state, ready for cStep to use again.
    /// </summary>
    public void Disable()
    {
        readyToAppear = false;
        isAnimatingIn = false; isAnimatingOut = false;
        isBeingDragged = false;
        shouldFollowWantedY = false;
        isMoving = false;
        coroutineFired = false;
        index=-1;
        e_order = EOrderActions.OA_None;
        theOrder = null; 
        wantedY = -10000;
        if (this.gameObject != null)
            this.gameObject.SetActive(false);
    }
	void OnDisable()
	{
		e_order = EOrderActions.OA_None;
	}
	private Canvas myCanvas;
	/// <summary>
	/// Dragging is refused while animating, when one box or fewer is visible, and for exam, party,
	/// pre-party clothing and outside-video orders. The grab point is kept in box-local space, so
	/// the box does not jump under the pointer.
	/// </summary>
	public void OnPointerDown()
	{
		if (isAnimatingIn || isAnimatingOut || actionsReference.GetVisibleCount () <= 1 
		    || e_order == EOrderActions.OA_GoExam || e_order == EOrderActions.OA_GoParty || e_order == EOrderActions.OA_PartyInvite
		    || e_order == EOrderActions.OA_ClothingPreparty || e_order == EOrderActions.OA_VideoOutside)
			return;

		RectTransformUtility.ScreenPointToLocalPointInRectangle(this.rectTransform, Input.mousePosition, myCanvas.worldCamera, out offset);
		
		isBeingDragged = true;
	}
	
	/// <summary>
	/// Slides the box back to x 0 at speed 8000. Its y position is left for the next layout pass.
	/// </summary>
	public void OnPointerUp()
	{
		if (isAnimatingIn || isAnimatingOut || !isBeingDragged)
			return;
		
		isBeingDragged = false;
		
		iTween.ValueTo(this.gameObject, iTween.Hash("from", rectTransform.anchoredPosition3D.x,"to", 0f, "easetype", iTween.EaseType.linear, "speed", 8000, "onupdatetarget", gameObject, "onupdate", "OnUpdateValueXTo"));
		actionsReference.boxDraggedNextFrame = this;
		actionsReference.nextFrameConnectToPlayer = true;
	}
	
	public void OnButtonPauseClicked()
	{
		if (Game.instance.GetEngine().tutorial.istutorialActive)
			return;
		// Outside the six house scenes, pausing a vlog or interview video cancels the working
		// video and this order. The pause request below still runs.
		if(e_order == EOrderActions.OA_CreateVideo 
		&& Loader.ActualScene!= Loader.Escenario.Casa1 && Loader.ActualScene!= Loader.Escenario.Casa2 && Loader.ActualScene!= Loader.Escenario.Casa3 
		&& Loader.ActualScene!= Loader.Escenario.Casa4 && Loader.ActualScene!= Loader.Escenario.Casa5 && Loader.ActualScene!= Loader.Escenario.Casa6) {
			if (Engine.Get ().pendingWorkingVideoMaker.videoType == VideoMaker.VideoType.Vlog
			   || Engine.Get ().pendingWorkingVideoMaker.videoType == VideoMaker.VideoType.Interview) {
				Engine.Get ().CancelCurrentWorkingVideo (Engine.Get ().youtuber.GetID ());
				OnButtonCancelOrderClicked ();
			}
		}
		Game.instance.player [0].PauseCurrentAction (index);
	}
	
	public void OnButtonResumClicked()
	{
		Game.instance.player [0].ResumAction (index);
	}
	
	/// <summary>
	/// Ignored while the tutorial is active. The buttons are hidden first, so they cannot be
	/// pressed again before the box leaves.
	/// </summary>
	public void OnButtonCancelOrderClicked()
	{
		if (Game.instance.GetEngine().tutorial.istutorialActive)
			return;
		if(buttonClose.gameObject.activeSelf)
			buttonClose.gameObject.SetActive(false);
		if(buttonPause.gameObject.activeSelf)
		   buttonPause.gameObject.SetActive(false);
		if(buttonPlay.gameObject.activeSelf)
		   buttonPlay.gameObject.SetActive(false);

		Game.instance.player[0].CancelCurrentAction (index);
		SoundManager.playSound("cancelar_tarea");
	}


	void Update()
	{
		var info = animBox.GetCurrentAnimatorStateInfo (0);
		// isAnimatingIn ends the first time the animator reaches "visible". isAnimatingOut is true
		// during any transition, including the one in.
		if (readyToAppear && info.IsName ("visible")) {
			readyToAppear = false;
			isAnimatingIn = false;
		}
		isAnimatingOut = animBox.IsInTransition (0) || info.IsName ("BoxActionOut");
		bool appeared =  !animBox.IsInTransition (0) && info.IsName ("visible");
		// All buttons are hidden every frame and shown again only while the box rests in
		// "visible". Video orders get pause or play by the order's active flag, with the matching
		// background. Fixed orders get no close button, and all others get close.
		if(buttonClose.gameObject.activeSelf)
			buttonClose.gameObject.SetActive(false);
		if(buttonPause.gameObject.activeSelf)
			buttonPause.gameObject.SetActive(false);
		if(buttonPlay.gameObject.activeSelf)
			buttonPlay.gameObject.SetActive(false);
		if (appeared) {
			if (e_order == EOrderActions.OA_CreateVideo || e_order == EOrderActions.OA_WaitVideo) {
				if (theOrder.isActive) {
					if (!buttonPause.gameObject.activeSelf)
						buttonPause.gameObject.SetActive (true);				
				} else {
					if (!buttonPlay.gameObject.activeSelf)
						buttonPlay.gameObject.SetActive (true);
				}
				if (buttonPlay.gameObject.activeSelf) {
					if (!goDisabledBG.activeSelf)
						goDisabledBG.SetActive (true);
					if (goActiveBG.activeSelf)
						goActiveBG.SetActive (false);
				}
				if (buttonPause.gameObject.activeSelf) {
					if (goDisabledBG.activeSelf)
						goDisabledBG.SetActive (false);
					if (!goActiveBG.activeSelf)
						goActiveBG.SetActive (true);
				}
				
				
			} else if (e_order == EOrderActions.OA_GoParty ||
			           e_order == EOrderActions.OA_PartyInvite ||
			           e_order == EOrderActions.OA_GoExam ||
			           e_order == EOrderActions.OA_ClothingPreparty ||
			           e_order == EOrderActions.OA_VideoOutside) {
				if (buttonClose.gameObject.activeSelf)
					buttonClose.gameObject.SetActive (false);
				if (!goActiveBG.activeSelf)
					goActiveBG.SetActive (true);
				if (goDisabledBG.activeSelf)
					goDisabledBG.SetActive (false);
			} else {
				if (!buttonClose.gameObject.activeSelf)
					buttonClose.gameObject.SetActive (true);
				if (!goActiveBG.activeSelf)
					goActiveBG.SetActive (true);
				if (goDisabledBG.activeSelf)
					goDisabledBG.SetActive (false);
			}
		}
		if (isBeingDragged) {
			Vector2 localPointerPosition;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out localPointerPosition);
			// Moves the box so that the stored grab point stays under the pointer, using world
			// positions from the canvas.
			Vector3 offsetToCenter = myCanvas.transform.TransformPoint(localPointerPosition) - this.rectTransform.TransformPoint(offset) + rectTransform.transform.position;
			
			this.transform.position =  offsetToCenter;
		} 

	}
	
	/// <summary>
	/// iTween calls this and the two methods below by name, so renaming them stops the tweens from
	/// updating the box.
	/// </summary>
	void OnCompleteValueTo()
	{
		isMoving = false;
		shouldFollowWantedY = false;
	}
	
	void OnUpdateValueXTo(float value)
	{
		Vector3 newPos = rectTransform.anchoredPosition3D;
		newPos.x = value;
		rectTransform.anchoredPosition3D = newPos;
	}
	void OnUpdateValueTo(float value)
	{
		Vector3 newPos = rectTransform.anchoredPosition3D;
		newPos.y = value;
		rectTransform.anchoredPosition3D = newPos;
	}


}
