/*
 * Moves a horizontal container of child screens toward a target x position. Init records the local
 * x of each child that can start a visible page, keeping only the first childCount minus
 * visibleElements children; for example, 6 children with 2 visible keep children 0 to 3, and none
 * are kept when there are no more children than visible. Update eases the container's x toward
 * _lerp_target while _lerp is set. FindClosestFrom returns the recorded position nearest a given x
 * and stores its index in targetIndex.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollRectSnapGeneric : MonoBehaviour
{

	public RectTransform ScreensContainer;

	public int visibleElements;

	private int targetIndex;

	private float _lerp_target = 0;

	private bool _lerp;

	private List<float> _positions = new List<float>();

	UnityEngine.Vector3 vAux = Vector3.zero;
	
	private void Start()
	{
		

	}

	public void Init()
	{
		_lerp = false;
		
		_positions = new List<float>();
		int index = 0;
		
		// Position are 0.0f to 1.0f, 0.0 = far left, 1.0f = far right
		foreach (Transform child in ScreensContainer.transform)
		{
			if (ScreensContainer.childCount > visibleElements && index < ScreensContainer.childCount - visibleElements )
			{
				_positions.Add (child.localPosition.x);
			}
			index++;
		}
	}

	public void DragEnd(BaseEventData basedata)
	{
	}

	private void Update()
	{
		if(_lerp == true)
		{
			vAux = ScreensContainer.localPosition;
			// A factor of 10 * deltaTime closes about a sixth of the remaining gap per frame at 60
			// fps, so the motion slows as it nears the target.
			vAux.x = Mathf.Lerp (ScreensContainer.localPosition.x, _lerp_target, 10.0f * Time.deltaTime);
			
			ScreensContainer.localPosition = vAux;
			if(Mathf.Abs(ScreensContainer.localPosition.x - _lerp_target) < 0.001f)
			{
				Debug.Log("PENEEEE!!!!!");
				_lerp = false;
			}
		}
	}

	private float FindClosestFrom(float start)
	{
		float closest = 0f;
		float target = float.PositiveInfinity;
		targetIndex = 0;
		int i = 0;
		foreach (float position in _positions)
		{
			if (Mathf.Abs(start - position) < target  && i < ScreensContainer.childCount - visibleElements)
			{
				target = Mathf.Abs(start - position);
				closest = position;
				targetIndex = i;
			}
			i++;
		}
		return closest;
	}
}
