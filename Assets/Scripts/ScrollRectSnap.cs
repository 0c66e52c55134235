/*
 * Keeps a horizontal ScrollRect of cards snapped to one card at a time, and scales, orders and
 * fades each card by its distance from the current scroll position. Init must run first: it
 * samples the container x at which each active card is centred into _positions. UpdateContent then
 * collects the cards' Canvas and AlphaUIComponent lists in the same child order, so index i refers
 * to the same card in every list. Drag, click and arrow handlers set lastTargetIndex and
 * _lerp_target. Update then eases the container toward the target and rescales the cards every
 * frame until it arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollRectSnap : MonoBehaviour {

	[Tooltip("the container the screens or pages belong to")]
	public RectTransform ScreensContainer;
	[Tooltip("which screen or page to start on (starting at 1 for you designers)")]
	public int StartingScreen=1; //1 is default 1st screen

	public List<Canvas> lElements;
	/// <summary>
	/// Holds the container's local x for each active card, in child order, as filled by Init.
	/// </summary>
	public List<float> _positions;
	public List<AlphaUIComponent> alphaElements;
	
	private ScrollRect _scroll_rect;
	private RectTransform myRect;

	private float _lerp_target=0f; //when lerping, this is the target
	private bool _lerp=false;

	/// <summary>
	/// Set by Init to the number of active children; it is the divisor that turns a card index into
	/// a normalized scroll position.
	/// </summary>
	private int Screens=1;

	public float boxWidth = 300;

	/// <summary>
	/// Card scale is resizeBoxPercentage - resizeBoxDecrease * distance / resizeBoxDistance; with
	/// the defaults, distance 0 gives 1.8 and 550 gives 1.6.
	/// </summary>
	public float resizeBoxPercentage = 1.8f;
	public float resizeBoxDecrease = 0.2f;
	public float resizeBoxDistance = 550;

	Vector3 vAux = Vector3.zero;
	int lastTargetIndex=0;

	/// <summary>
	/// While true, UpdateElementsSize will not re-enable hidden canvases; EndFirstSeconds clears
	/// it.
	/// </summary>
	bool firstSeconds = false;

	void Start () 
	{
	}

	public void Init ()
	{
		myRect = gameObject.GetComponent<RectTransform>();
		_scroll_rect = gameObject.GetComponent<ScrollRect>();
		// With inertia off the container stops on release, so after a drag the lerp in Update is
		// the only thing moving it.
		_scroll_rect.inertia = false;
		_lerp=false;
		if(_scroll_rect.horizontal)
		{
			var horizontalLayout = ScreensContainer.GetComponent<HorizontalLayoutGroup>();
			if(horizontalLayout != null)
			{
				// Padding of half the viewport minus half a card lets the first and last cards
				// reach the centre; a 1000-wide view with 300-wide boxes gives 350 on each side.
				horizontalLayout.padding.left = (int)((myRect.rect.width/2f) - (boxWidth/2f));
				horizontalLayout.padding.right = (int)((myRect.rect.width/2f) - (boxWidth/2f));
			}
		}

		_positions = new List<float>();
		Screens = 0;
		foreach(RectTransform item in ScreensContainer)
			if(item.gameObject.activeSelf)
				Screens++;

		
		int loop = 0;
		foreach(RectTransform item in ScreensContainer)
		{
			if(item.gameObject.activeSelf)
			{
				// Each card's resting x is sampled by scrolling to it and reading the container
				// back. With one active card the divisor is held at 1, so it sits at 0.
				_scroll_rect.horizontalNormalizedPosition = (float)loop/Mathf.Max(Screens-1,1);
				_positions.Add(ScreensContainer.localPosition.x);
				loop++;
			}
		}

		// This overwrites the last sampled scroll position with StartingScreen's position.
		UpdateContent();
		Invoke("EndFirstSeconds",1.5f);
	}

	void EndFirstSeconds()
	{
		firstSeconds = false;
	}
	
	/// <summary>
	/// Returns early until Init has set _scroll_rect. List indices line up with _positions only if
	/// every active child has a Canvas.
	/// </summary>
	public void UpdateContent()
	{
		if(_scroll_rect == null)
			return;
		
		
		lElements = new List<Canvas>();
		alphaElements = new List<AlphaUIComponent>();
		foreach(RectTransform item in ScreensContainer)
		{
			if(item.gameObject.activeSelf)
			{
				Canvas auxcanvas = item.GetComponent<Canvas>();
				if(auxcanvas != null)
					lElements.Add(auxcanvas);

				AlphaUIComponent auxAlpha = item.GetComponent<AlphaUIComponent>();
				if(auxAlpha != null)
					alphaElements.Add(auxAlpha);
			}
		}

		// For example, StartingScreen 3 with 5 screens gives 2/4 = 0.5.
		_scroll_rect.horizontalNormalizedPosition = (float)(StartingScreen-1)/Mathf.Max(Screens-1,1);	

		lastTargetIndex = StartingScreen - 1;

		UpdateElementsSize();
		UpdateShowDownBoxes();
	}

	void Update()
	{
		if(_lerp)
		{
			vAux = ScreensContainer.localPosition;
			// Each frame covers a 10*deltaTime share of the remaining gap, about a sixth at 60
			// fps, so the motion slows as it nears the target.
			vAux.x = Mathf.Lerp(ScreensContainer.localPosition.x,_lerp_target,10f*Time.deltaTime);
			ScreensContainer.localPosition = vAux;

			if(Mathf.Abs(ScreensContainer.localPosition.x - _lerp_target) < 0.001f) 
			{
				_lerp = false;
			}

			UpdateElementsSize();
		}
	}

	public void UpdateElementsSize()
	{
		float currentPosition = ScreensContainer.localPosition.x;

		int count = 0;
		// Cards this far away or farther are hidden; with the defaults that is 1650.
		float distanceToCurrentPositionDivided = resizeBoxDistance*3;
		float newSize = 1;
		foreach(Canvas can in lElements)
		{
			if(can == null)
				continue;

			if(count >= _positions.Count)
				break;

			float itemPosition = _positions[count];

			float distanceTocurrentPosition = Mathf.Abs(itemPosition-currentPosition);
			if(distanceToCurrentPositionDivided <= distanceTocurrentPosition)
			{
				if(can.enabled)
				{
					can.enabled = false;
					can.transform.localScale = Vector3.one;
				}
			}
			else 
			{
				if(!can.enabled && !firstSeconds)
				{
					can.enabled = true;
				}

				Transform itemT = can.transform;
				Vector3 scale = can.transform.localScale;
				newSize = resizeBoxPercentage - resizeBoxDecrease*(distanceTocurrentPosition/resizeBoxDistance);
				scale.x = newSize;
				scale.y = newSize;
				itemT.localScale = scale ;

				// Nearer cards draw on top; with boxWidth 300, distance 0 gives order 5, 150 gives
				// 4 and 400 gives 3.
				can.sortingOrder = 5 - (int)(Mathf.Floor((distanceTocurrentPosition * 2)/boxWidth));
				
				if(alphaElements.Count > count)
				{
					AlphaUIComponent auxAlpha = alphaElements[count];
					// Alpha stays 1 up to three quarters of the cut-off (1237.5 by default) and
					// then falls linearly to 0 at the cut-off.
					auxAlpha.ApplyAlpha(Mathf.Clamp((4*(distanceToCurrentPositionDivided - distanceTocurrentPosition))/ distanceToCurrentPositionDivided,0,1));
				}
			}
			
			count ++;
		}
	}

	public void DragEnd(BaseEventData basedata)
	{
		if(lElements.Count >0 && _positions.Count >0)
		{
			// This must be read before FindClosestFrom, which overwrites lastTargetIndex.
			float start_target = _positions[lastTargetIndex];
			
			_lerp_target = FindClosestFrom(ScreensContainer.localPosition.x);

			// A release within 2 units of the card the drag started on is handled as a click.
			if(Mathf.Abs(ScreensContainer.localPosition.x - start_target) < 2.0f)
			{
				Onclick(basedata);
			}
			else
			{
				_lerp = true;
				UICollectionGameBox item = lElements[lastTargetIndex].GetComponent<UICollectionGameBox>();
				item.ShowDownBox();
			}
		}
	}

	/// <summary>
	/// Stops any running lerp so it does not fight the drag. Every child must carry a
	/// UICollectionGameBox.
	/// </summary>
	public void OnDrag()
	{
		foreach(Transform item in ScreensContainer)
		{
			UICollectionGameBox aux = item.GetComponent<UICollectionGameBox>();
			aux.HideDownBox();
			aux.CloseBox();
		}
		_lerp = false;
	}

	public void Onclick(BaseEventData basedata)
	{
		PointerEventData data = (PointerEventData)basedata;

		if(data.button != PointerEventData.InputButton.Left)
			return;
		
		// The click's offset from the screen centre is doubled and subtracted from the current
		// card's x. A click at 1260 on a 1920-wide screen gives 600, so the target is the card
		// nearest current - 600.
		float auxScreenPos = data.position.x - (Screen.width/2);
		auxScreenPos = auxScreenPos * 2.0f;
		
		auxScreenPos = _positions[lastTargetIndex] - auxScreenPos;
		float tempTarget =  FindClosestFrom(auxScreenPos);
			
		_lerp = true;
		_lerp_target = tempTarget;
		
		UpdateShowDownBoxes();
	}

	/// <summary>
	/// Linear scan that returns the nearest sampled x and, as a side effect, sets lastTargetIndex.
	/// Only indices below lElements.Count count, and the strict comparison makes the earlier card
	/// win a tie. An empty list returns 0 and index 0.
	/// </summary>
	float FindClosestFrom(float start)
	{
		float closest = 0;
		float distance = float.PositiveInfinity;
		lastTargetIndex = 0;
		int count = 0;
		foreach(float pos in _positions)
		{
			if(Mathf.Abs(start - pos) < distance && count < lElements.Count)
			{
				distance = Mathf.Abs(start - pos);
				closest = pos;
				lastTargetIndex = count;
			}

			count ++;
		}

		return closest;
	}

	public void ButtonArrowPrevious()
	{
		if(lastTargetIndex > 0)
			lastTargetIndex--;

		// Guards against an empty lElements, where index 0 is already out of range.
		if(lastTargetIndex >= lElements.Count)
			return;
		

		_lerp = true;
		_lerp_target = _positions[lastTargetIndex];

		UpdateShowDownBoxes();
	}
	
	public void ButtonArrowNext()
	{
		if(lastTargetIndex < lElements.Count-1)
			lastTargetIndex++;

		if(lastTargetIndex >= lElements.Count)
			return;

		_lerp = true;
		_lerp_target = _positions[lastTargetIndex];

		UpdateShowDownBoxes();
	}

	void UpdateShowDownBoxes()
	{
		//QUITAR SIEMPRE LA CAJA DE TODOS
		foreach(Transform item in ScreensContainer)
		{
			UICollectionGameBox aux = item.GetComponent<UICollectionGameBox>();
			aux.HideDownBox();
		}

		//MOSTRAR LA CAJA DEL ELEMENTO ACTUAL
		if(lElements.Count > lastTargetIndex && lElements[lastTargetIndex] != null && lElements[lastTargetIndex].gameObject)
		{
			UICollectionGameBox aux = lElements[lastTargetIndex].GetComponent<UICollectionGameBox>();
			aux.ShowDownBox();
		}
	}
}
