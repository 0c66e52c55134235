/*
 * Promotion list screen. Each fill hides the template item box and destroys every box in
 * shownItems, so the list starts empty. GetBoxItem makes an active copy of the template under
 * trContent with its position reset and scale set to one, and shownItems holds the copies to
 * destroy on the next fill.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPromoteScreen : UIGenericScreen, IScrollable {

	public UIGenericItemBox origianlBoxItem;
	public Transform trContent;

	public static VideoMaker promoted_video;

	List<UIGenericItemBox> shownItems = new List<UIGenericItemBox>();
	
	protected override void FillData()
	{
		if (Game.instance.loading)
		{
			return;
		}

		origianlBoxItem.gameObject.SetActive(false);

		// Copies are destroyed rather than pooled, so each fill starts with no visible items.
		foreach (UIGenericItemBox item in shownItems)
		{
			GameObject.Destroy(item.gameObject);
		}

		shownItems.Clear();

	}

	public void OnButtonClose()
	{
		Out();
	}

	public void ScrollDown()
	{
		
	}
	
	public void ScrollUp()
	{
		
	}

	public override void In(delegate_InFinished callback = null)
	{
		base.In();
		
		FillData();
		
		if (callback != null)
			callback();
	}
	
	public override void Out(delegate_OutFinished callback = null)
	{
		base.Out();
		
		if (callback != null)
			callback();
	}

	private UIGenericItemBox GetBoxItem()
	{
		GameObject boxGo = Instantiate(origianlBoxItem.gameObject, Vector3.zero, Quaternion.identity);
		boxGo.transform.SetParent(trContent);
		boxGo.transform.localPosition = Vector3.zero;
		boxGo.transform.localScale = Vector3.one;
		boxGo.SetActive(true);
		
		return boxGo.GetComponent<UIGenericItemBox>();
	}
}
