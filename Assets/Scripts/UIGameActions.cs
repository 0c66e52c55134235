/*
 * Drives the on-screen list of order boxes for the first player and keeps it in step with that
 * player's action queue. Player events feed two queues: new orders wait in orderToEnqueue and
 * cancelled ids wait in indextoCancel. The cStep coroutine drains at most one of each per frame,
 * and adds boxes only while no box animates or moves. LateUpdate sorts the active boxes, active
 * orders above paused ones, and sends each to a slot height. After a drop, pause or resume,
 * ConnectToPlayer rewrites the player's queue in box order. SelectNewPlayer must run first, since
 * it sets activePlayer and the initialized flag.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIGameActions : MonoBehaviour
{
	/// <summary>
	/// Target anchored y of each of the four list slots, top to bottom; slot 0 is the order shown
	/// first.
	/// </summary>
	float[] desiredYs = new float[4]{0, -117, -217, -317};
	const float BOX_HEIGHT = 120;
	public List<UIGameBoxAction> boxAction;
	
	/// <summary>
	/// Rebuilt every LateUpdate: boxes of active orders sorted top to bottom, then boxes of paused
	/// orders sorted the same way.
	/// </summary>
	private List<UIGameBoxAction> boxVisibles;
	/// <summary>
	/// Snapshot of boxVisibles that ConnectToPlayer compares against to tell whether the top box
	/// changed.
	/// </summary>
	private List<UIGameBoxAction> boxVisiblesLastFrame;

	/// <summary>
	/// Order ids whose boxes still have to play their out animation; OnOrderCancelled keeps each id
	/// at most once.
	/// </summary>
	private Queue<int> indextoCancel = new Queue<int>();
	/// <summary>
	/// Orders that have no box yet; cStep turns the front one into a box when a box is free.
	/// </summary>
	private Queue<OrderQueue> orderToEnqueue = new Queue<OrderQueue>();
	private List<OrderQueue> totalOrders = new List<OrderQueue>();

	private bool initialized;

	private PlayerStateManager activePlayer;

	/// <summary>
	/// Set by pause, resume and a box release; LateUpdate clears it and calls ConnectToPlayer once
	/// the boxes have settled.
	/// </summary>
	public bool nextFrameConnectToPlayer;
	/// <summary>
	/// Set by a box when it is released; ConnectToPlayer uses it in place of the dragged box found
	/// in LateUpdate.
	/// </summary>
	public UIGameBoxAction boxDraggedNextFrame;

	void Awake ()
	{
		// Boxes start hidden and get their back reference here, before any order can arrive.
		foreach (UIGameBoxAction box in boxAction) {
			box.actionsReference = this;
			box.gameObject.SetActive(false);
		}
		boxVisiblesLastFrame = new List<UIGameBoxAction>();
		boxVisibles = new List<UIGameBoxAction>();
		TutorialManager.OnTutorialLoaded += OnTutorialReady;
		TutorialManager.OnTutorialChange += OnTutorialChange;
		Game.eventLoadingCompleted += Game_eventLoadingCompleted;
		initialized = false;
	}

	void OnDestroy()
	{
		TutorialManager.OnTutorialLoaded -= OnTutorialReady;
		TutorialManager.OnTutorialChange -= OnTutorialChange;
		Game.eventLoadingCompleted -= Game_eventLoadingCompleted;
	}
	void Game_eventLoadingCompleted()
	{
		// No box list is built after loading the Boda scene.
		if (Loader.ActualScene == Loader.Escenario.Boda)
			return;
		if (this.gameObject != null) {
			SelectNewPlayer ();
		}
	}
	/// <summary>
	/// Resets the list for player 0: every non-null box is disabled, null entries are dropped from
	/// boxAction, the player's order events are subscribed, and cStep is restarted. initialized
	/// stays false until the end, so cStep does not hand out boxes while the video orders below are
	/// being added.
	/// </summary>
	public void SelectNewPlayer ()
	{
		activePlayer = Game.instance.player [0];
		initialized = false;
		List<UIGameBoxAction> boxToClose = new List<UIGameBoxAction> ();
		foreach (UIGameBoxAction box in boxAction) {
			
			if (box != null) {
				box.Disable ();
				boxToClose.Add (box);
			}
		}
		
		boxAction = boxToClose;
		if (activePlayer != null) {
			
			activePlayer.event_OrdererQueued += OnOrderQueued;
			activePlayer.event_OrdererEnded += OnOrderEnded;
			activePlayer.event_OrderCancelled += OnOrderCancelled;
			activePlayer.event_OrderPaused += OnOrderPaused;
			activePlayer.event_OrderResumed += OnOrderResumed;
		}
		
		StopAllCoroutines ();
		
		StartCoroutine (cStep ());
		
		
		//if we have the gaming channel
		if (ChannelDAO.getChannel (ChannelDAO.ChannelType.Gaming) != null && Loader.IsInHouse ()) {
			// With the gaming channel, inside the house, a video still in progress gets a paused
			// CreateVideo order if it belongs to this youtuber and none is queued yet. A pending
			// video owned by another youtuber and not automatic gets a WaitVideo order carrying
			// that youtuber's id.
			VideoMaker workingVideo = Engine.Get ().GetMyYoutuberWorkingVideo ();
			//and My videomaker is on part 2 or 3 
			if (workingVideo != null && workingVideo.data.Id_youtuber == Engine.Get ().youtuber.GetID () && !VideoMaker.CanCreateNewVideo (workingVideo.status) && activePlayer.IsOrderEnqueued (EOrderActions.OA_CreateVideo) == false) {
				//then I add to the query the CreateVideo Order (I can resume the video)
				OrderQueue ov2 = new OrderQueue (EOrderActions.OA_CreateVideo, activePlayer);
				ov2.isActive = false;
				activePlayer.EnqueueAction (ov2);
			} else if (Engine.Get ().pendingWorkingVideoMaker != null && (VideoMaker.CanCreateNewVideo (Engine.Get ().pendingWorkingVideoMaker.status) == false)) {
				if(Engine.Get ().pendingWorkingVideoMaker.data.Id_youtuber == Engine.Get ().youtuber.GetID() && activePlayer.IsOrderEnqueued(EOrderActions.OA_CreateVideo) == false)
				{
					OrderQueue ovt = new OrderQueue (EOrderActions.OA_CreateVideo, activePlayer);
					ovt.isActive = false;
					activePlayer.EnqueueAction (ovt);
				}else if(Engine.Get ().pendingWorkingVideoMaker.data.Automatic == 0)
				{
					Game.instance.player [0].EnqueueAction (new OrderQueue (EOrderActions.OA_WaitVideo, Game.instance.player [0], (int)Engine.Get ().pendingWorkingVideoMaker.data.Id_youtuber));
				}
			}
		}

		initialized = true;
	}

	void OnTutorialReady ()
	{
		if (!Game.instance.GetEngine ().tutorial.IsCompleted<TutorialStateVideo> ()) {
			
		}
	}

	void OnTutorialChange (TutorialState.EObjective objCompleted)
	{
		if (!Game.instance.GetEngine ().tutorial.IsCompleted<TutorialStateVideo> () && objCompleted == TutorialState.EObjective.EscogeJuego) {
			
		} 
	}

	void OnOrderEnded (OrderQueue order)
	{
		// Only an active box with the order's id is sent out; an order with no box on screen is
		// ignored here.
		UIGameBoxAction foundBox = boxAction.Find (b => b.gameObject.activeSelf && b.index == order.id);
		if (foundBox != null) {
			foundBox.animBox.SetTrigger("out");
			foundBox.readyToAppear = false;
		}
	}

	void OnOrderCancelled (int index)
	{
		// A repeated cancel of the same id is ignored. An order still waiting for a box is removed
		// from orderToEnqueue, so it never gets one.
		if (indextoCancel.Contains (index))
			return;
		indextoCancel.Enqueue (index);
		List<OrderQueue> toRemove = new List<OrderQueue> (orderToEnqueue.ToArray());
		toRemove.RemoveAll (o => o.id == index);
		orderToEnqueue = new Queue<OrderQueue> (toRemove.ToArray());
	}

	void OnOrderPaused ()
	{
		nextFrameConnectToPlayer = true;		
	}
	void OnOrderResumed ()
	{
		nextFrameConnectToPlayer = true;		
	}

	void OnOrderQueued (OrderQueue newOrderEnqueued)
	{
		// Walk orders never get a box, and an order already waiting is not added twice.
		if (orderToEnqueue.Contains (newOrderEnqueued) == true || newOrderEnqueued.order == EOrderActions.OA_WalkTo)
			return;
		orderToEnqueue.Enqueue (newOrderEnqueued);
	}

	/// <summary>
	/// Runs as long as the component is enabled and does one step per frame. It waits for
	/// initialized. When orders are pending, it also waits until no box is animating in, out or
	/// moving, then waits one more frame. It shows at most one new box and starts at most one
	/// cancellation per pass.
	/// </summary>
	IEnumerator cStep ()
	{
		int index;
		while (true) {
			while (!initialized)
				yield return null;
			//espero a que todos estén quietos
			
			if (orderToEnqueue.Count > 0) {
				while (boxAction.Find(b => (b.isAnimatingIn || b.isAnimatingOut || b.isMoving) == true) != null)
					yield return null;
				yield return null;
				//para cada uno que haga falta añado una nueva box
				UIGameBoxAction boxDisabled = boxAction.Find(b => (b.isAnimatingIn == false && b.gameObject.activeSelf == false && b.isAnimatingOut == false));
				//si no he agotado el número de box para la cola...
				if (boxDisabled != null && orderToEnqueue != null && orderToEnqueue.Count > 0) {
					// An order whose id is waiting to be cancelled is peeked but not dequeued, so
					// it gets no box.
					OrderQueue order = orderToEnqueue.Peek ();
					if (order != null && indextoCancel.Contains (order.id) == false) {
						order = orderToEnqueue.Dequeue ();
						//cambiar aquí el texto.
						boxDisabled.text.text = LocaleManager.getLiteral(order.order.ToString());
						//caso especial del trabajo
						if (order.jobData != null && order.jobData.work != null) {
							// Job orders show only the first word of their localized work name.
							// For example, "Clean kitchen" becomes "Clean". If there is no space,
							// or the space is the first character, the whole string is kept.
							var myDuty = LocaleManager.getLiteral (order.jobData.work.literal);
							int limit = myDuty.IndexOf (" ");
							if (limit <= 0)
								limit = myDuty.Length;
							myDuty = myDuty.Substring (0, limit);
							
							boxDisabled.text.text = myDuty;
						}
						// Party orders show the localized, lower-cased type of the youtuber's
						// upcoming event instead of the order name.
						if(order.order == EOrderActions.OA_GoParty || order.order == EOrderActions.OA_PartyInvite)
						{
							var t = Game.instance.GetEngine ();
							DAO.Event partySelected = t.youtuber.GetFutureParty ();
							DAO.Event_data eventData = EventDAO.GetEventData ((int)partySelected.Id_event);
							EventDAO.EType eventType = (EventDAO.EType)(int)eventData.Type;
							boxDisabled.text.text = LocaleManager.getLiteral(eventType.ToString().ToLower());
						}
						
						boxDisabled.index = order.id;
						boxDisabled.AssignOrder ();
						boxDisabled.readyToAppear = true;
						boxDisabled.isAnimatingIn = true;
						// A new box starts in the bottom slot and is reset to the "hidden" state
						// before the "in" trigger, so it animates in even if the box was used
						// before.
						boxDisabled.gameObject.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0, desiredYs [desiredYs.Length - 1], 0);
						boxDisabled.gameObject.SetActive (true);
						boxDisabled.animBox.ResetTrigger ("out");
						boxDisabled.animBox.Play ("hidden", 0, 0);
						boxDisabled.animBox.SetTrigger("in");
					}
				}
			}
			
			if (indextoCancel.Count > 0) {
			
				index = indextoCancel.Dequeue ();
				// The box is looked up by order id; a box that is already hidden is left as it is.
				UIGameBoxAction box = boxAction.Find (b => b.index == index);
				if(box != null && box.gameObject.activeSelf)
				{
					box.animBox.ResetTrigger("in");
					box.animBox.SetTrigger("out");
					box.readyToAppear = false;
					box.e_order = EOrderActions.OA_None;
				}
			}
			yield return null;
		}
	}

	/// <summary>
	/// Copies the snapshot only when the number of visible boxes changed. Then a box appearing or
	/// leaving is not later read by ConnectToPlayer as a change of the top box.
	/// </summary>
	void UpdateLastBoxIfNecessary ()
	{
		if (boxVisibles.Count != boxVisiblesLastFrame.Count) {
			boxVisiblesLastFrame.Clear ();
			boxVisiblesLastFrame.AddRange (boxVisibles);
		}		
	}
	/// <summary>
	/// Skipped during loading. Nothing is laid out while any visible box is moving or animating, so
	/// each layout pass works from settled positions.
	/// </summary>
	void LateUpdate ()
	{
		if (Game.instance.loading)
			return;
		boxVisibles.Clear ();
		
		boxVisibles.AddRange (boxAction.FindAll (b => b.gameObject.activeSelf && b.theOrder != null && b.theOrder.isActive == true));
		boxVisibles.Sort (delegate(UIGameBoxAction x, UIGameBoxAction y) {
			return y.rectTransform.anchoredPosition3D.y.CompareTo (x.rectTransform.anchoredPosition3D.y);
		});

		List<UIGameBoxAction> pausedBoxes = boxAction.FindAll (b => b.gameObject.activeSelf && b.theOrder != null && b.theOrder.isActive == false);
		pausedBoxes.Sort (delegate(UIGameBoxAction x, UIGameBoxAction y) {
			return y.rectTransform.anchoredPosition3D.y.CompareTo(x.rectTransform.anchoredPosition3D.y);
		});
		
		boxVisibles.AddRange (pausedBoxes);
		
		
		// The dragged box takes no slot and is scaled to 1.1. The first box is scaled to 1 and the
		// others to 0.8, each eased at rate deltaTime*20.
		UIGameBoxAction boxBeingDragged = boxVisibles.Find (b => b.isBeingDragged);
		if (boxVisibles.Find (b => ((b.isMoving || b.isAnimatingIn || b.isAnimatingOut) && b.gameObject.activeSelf)) != null)
			return;
		int places = 0;
		for (int i = 0; i < boxVisibles.Count; i++) {
			if (boxVisibles [i].isBeingDragged) {
				boxVisibles [i].transform.localScale = Vector3.Lerp (boxVisibles [i].transform.localScale, Vector3.one * 1.1f, Time.deltaTime * 20);
			} else {
				if (i == 0)
					boxVisibles [i].transform.localScale = Vector3.Lerp (boxVisibles [i].transform.localScale, Vector3.one, Time.deltaTime * 20);
				else
					boxVisibles [i].transform.localScale = Vector3.Lerp (boxVisibles [i].transform.localScale, Vector3.one * 0.8f, Time.deltaTime * 20);
				float offsetd = 0.0f;
				float placesOccupied = 0.0f;
				if (boxBeingDragged != null) {
					// Boxes below the dragged one are moved down by 70. Boxes at or above it are
					// moved up by 10. For example, slot 1 (-117) under a dragged box goes to -187.
					if (boxBeingDragged.rectTransform.anchoredPosition3D.y > boxVisibles [i].rectTransform.anchoredPosition3D.y) {
						offsetd = -1 * (120 - 50);
					} else if (boxBeingDragged.rectTransform.anchoredPosition3D.y <= boxVisibles [i].rectTransform.anchoredPosition3D.y) {
						placesOccupied += 10.0f;
					}
				}
				// places counts only boxes that are not dragged, so the rest close up into
				// consecutive slots 0 to 3.
				boxVisibles [i].SetWantedY (desiredYs [places] + offsetd + placesOccupied);
				places++;
			}
		}
		if (nextFrameConnectToPlayer) {
			nextFrameConnectToPlayer = false;
			ConnectToPlayer (boxBeingDragged);	
		}
		UpdateLastBoxIfNecessary ();
	}

	public int GetVisibleCount ()
	{
		return boxVisibles.Count;
	}
	/// <summary>
	/// Rebuilds the player's queue from the current box order and stores that order as the new
	/// snapshot. If a box was dragged and the top box changed, or there was no snapshot, the
	/// player's current order and action are also reset to none and the youtuber is set idle. The
	/// order-type test leads to the same steps in both branches.
	/// </summary>
	public void ConnectToPlayer (UIGameBoxAction boxDragged)
	{
		// This is the same list as boxVisibles, so it reflects the order from the latest
		// LateUpdate.
		List<UIGameBoxAction> newOrder = boxVisibles;
		if (newOrder.Count == 0)
			return;
		Debug.Log ("Connect to player");

		var newOrderQueue = new List<OrderQueue> ();
		var currentOrderQueue = activePlayer.actionQueue;
		if (boxDraggedNextFrame != null)
			boxDragged = boxDraggedNextFrame;
		//Si se ha cambiado el último 
		if ((boxVisiblesLastFrame.Count == 0 || newOrder [0].index != boxVisiblesLastFrame [0].index) && boxDragged != null) {
			Debug.Log ("Top changed");
			if (boxDragged.index == newOrder [0].index) {
				if (boxDragged.theOrder.order == EOrderActions.OA_CreateVideo || boxDragged.theOrder.order == EOrderActions.OA_WaitVideo || boxDragged.theOrder.order == EOrderActions.OA_Course) {
					ReDoQueue (newOrder, newOrderQueue, currentOrderQueue);
					activePlayer.currentOrder = EOrderActions.OA_None;
					activePlayer.currentAction = EPlayerActions.PA_None;
					activePlayer.youtuber.action = YoutuberController.YoutuberAction.Idle;
					activePlayer.youtuber.nextAction = YoutuberController.YoutuberAction.Idle;
				} else {
					ReDoQueue (newOrder, newOrderQueue, currentOrderQueue);
					activePlayer.currentOrder = EOrderActions.OA_None;
					activePlayer.currentAction = EPlayerActions.PA_None;
					activePlayer.youtuber.action = YoutuberController.YoutuberAction.Idle;
					activePlayer.youtuber.nextAction = YoutuberController.YoutuberAction.Idle;
				}
			} else if (boxDragged.index != newOrder [0].index) {
				
				if (boxDragged.theOrder != null && (boxDragged.theOrder.order == EOrderActions.OA_CreateVideo || boxDragged.theOrder.order == EOrderActions.OA_WaitVideo || boxDragged.theOrder.order == EOrderActions.OA_Course)) {
					ReDoQueue (newOrder, newOrderQueue, currentOrderQueue);
					activePlayer.currentOrder = EOrderActions.OA_None;
					activePlayer.currentAction = EPlayerActions.PA_None;
					activePlayer.youtuber.action = YoutuberController.YoutuberAction.Idle;
					activePlayer.youtuber.nextAction = YoutuberController.YoutuberAction.Idle;
				} else {
					ReDoQueue (newOrder, newOrderQueue, currentOrderQueue);
					activePlayer.currentOrder = EOrderActions.OA_None;
					activePlayer.currentAction = EPlayerActions.PA_None;
					activePlayer.youtuber.action = YoutuberController.YoutuberAction.Idle;					
					activePlayer.youtuber.nextAction = YoutuberController.YoutuberAction.Idle;					
				}
			} 
		} else {
			ReDoQueue (newOrder, newOrderQueue, currentOrderQueue);
		}
		boxDraggedNextFrame = null;
		boxVisiblesLastFrame.Clear ();
		boxVisiblesLastFrame.AddRange (newOrder);
		return;
	}

	/// <summary>
	/// Rebuilds the player's queue in box order. Orders with no visible box keep their place, and with a
	/// null current queue the result is empty.
	/// </summary>
	void ReDoQueue (List<UIGameBoxAction> newQueue, List<OrderQueue> newOrderQueue, List<OrderQueue> currentQueue, OrderQueue ignore = null)
	{
		// The first pass collects the queued orders in box order. The second pass walks the
		// current queue and fills each boxed position with the next order from that pass, so
		// orders without a box keep their position. Example: queue [A,B,C], boxes ordered C then A
		// with B unboxed, gives [C,B,A].
		for (int i = 0; i < newQueue.Count; i++) {
			if (currentQueue == null)
				continue;
			OrderQueue newOq = currentQueue.Find (q => q != null && q.id == newQueue [i].index);
			if (ignore != null && newOq.id == ignore.id)
				continue;
			if (newOq != null)
				newOrderQueue.Add (newOq);
		}
		if (currentQueue != null) {
			List<OrderQueue> boxedOrders = new List<OrderQueue> (newOrderQueue);
			newOrderQueue.Clear ();
			int next = 0;
			foreach (OrderQueue q in currentQueue) {
				if (q == null || (ignore != null && q.id == ignore.id))
					continue;
				if (newQueue.Find (b => b.index == q.id) == null)
					newOrderQueue.Add (q);
				else if (next < boxedOrders.Count)
					newOrderQueue.Add (boxedOrders [next++]);
			}
		}
		activePlayer.actionQueue = newOrderQueue;

	}

}
