/*
 * Lists the day's jobs. FillData destroys every child of the container, asks the engine for the
 * daily jobs, and gets a box for each job from GetBoxItem. GetBoxItem clones the prefab under the
 * container unless workboxes already holds a box with that name, and each box is then initialized
 * with its job.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIWork : UIGenericScreen {

	public Dictionary<string, UIWorkBox> workboxes;

	public GameObject workboxPrefab;
	public Transform workContainer;

	/// <summary>
	/// Static so that UIWorkBox can read it when a job is accepted; it is the door sent with the
	/// job order.
	/// </summary>
	public static TDoor lastSelectedDoor;

	// Use this for initialization
	void Start () {
		workboxes = new Dictionary<string, UIWorkBox>();
	}

	// Update is called once per frame
	void Update () {

	}

	void DeleteChildren(Transform t)
	{
		List<GameObject> childs = new List<GameObject>();

		// Children are collected first and destroyed afterwards, so the transform is not changed
		// while it is being iterated.
		foreach(Transform trans in t)
		{
			childs.Add(trans.gameObject);
		}

		childs.ForEach(delegate(GameObject child) {
			Destroy(child);
		});
	}

	protected override void FillData()
	{
		if(Game.instance.loading)
		{
			return;
		}

		DeleteChildren(workContainer);

		WorkData.Work[] works = Game.instance.GetEngine().jobs.GetDailyJobs();
		foreach(WorkData.Work w in works)
		{
			UIWorkBox wBox = GetBoxItem(w.literal);
			wBox.Init(w);
		}
	}

	UIWorkBox GetBoxItem(string workName)
	{
		if(workboxes.ContainsKey(workName))
		{
			return workboxes[workName];
		}

		GameObject box = Instantiate(workboxPrefab, Vector3.zero, Quaternion.identity);
		box.transform.SetParent(workContainer, false);
		box.SetActive(true);
		return box.GetComponent<UIWorkBox>();
	}

	public override void In(delegate_InFinished callback = null)
	{
		base.In();
		FillData();
		if(callback != null)
		{
			callback();
		}
	}

	public override void Out(delegate_OutFinished callback = null)
	{
		base.Out();
		if(callback != null)
		{
			callback();
		}
	}

	public void ButtonClose()
	{
		Out();
	}

	public void ButtonOpenHelp()
	{
		UIController.instance.ShowGenericPopupInfo(UIGenericPopupInfo.InfoKeyPoint.Work);
	}


}
