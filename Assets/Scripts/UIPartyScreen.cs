/*
 * Party screen built on UIGenericScreen. In refills the screen, and FillData does nothing beyond
 * returning early while the game is loading. Close calls Out when state is 0 and refills
 * otherwise. GetBoxItem makes an active copy of the template item box under trContent with its
 * position reset and scale set to one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class UIPartyScreen : UIGenericScreen {
	
	public UIGenericItemBox origianlBoxItem;
	public Transform trContent;


	
	public GameObject goButtonGo;
	public Text textLimit;
	public GameObject goYoucant;
	int state;
	int maxFriends;
	
	List<UIGenericItemBox> shownItems = new List<UIGenericItemBox>();

	protected override void FillData()
	{
		if (Game.instance.loading)
		{
			return;
		}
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

	void Update ()
	{
		
	}

	void NextState()
	{
	}
	
	public void OnButtonClose ()
	{
		if (state == 0)
		{
			Out();
		}
		else
		{
			FillData();
		}
	}
	
	public void ScrollDown()
	{
	}
	
	public void ScrollUp()
	{
	}
	
	public void OnButtonGoClicked ()
	{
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
