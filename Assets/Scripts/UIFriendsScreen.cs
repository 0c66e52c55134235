/*
 * Shows every other youtuber plus the player's own in a list drawn from a pool of 100 row objects
 * made once in Start. FillData hands the layout group control, hides all rows, fills one free row
 * per youtuber, then waits a frame and passes control back to the scroll optimizer. Both filter
 * popups are filled from enums, and any pick in either one redraws the list.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

using DAO;

public class YoutuberSort : IComparer<Youtuber>
{
	private bool _desc;

	public YoutuberSort(bool desc = false)
	{
		//Lo dejamos preparado para ascendente y descendente
		_desc = desc;
	}

	#region IComparer<Youtuber>
	/// <summary>
	/// The sign of the result is flipped when the comparer was built for descending order.
	/// </summary>
	public int Compare (Youtuber a, Youtuber b)
	{
		int factor = 0;

		return _desc ? -1 * factor : factor;
	}
	#endregion
}

public class UIFriendsScreen : UIGenericScreen,IScrollable
{
	public GameObject prefab;
	public Transform content;

	private List<UIFriendElement> instances;

	public UIPopupList popuplist_friend_channel;
	public UIPopupList popuplist_friend_relation;

    public ScrollOptimizer scrollOpti;

    private List<Youtuber> ranking;

	private List<UIPopupItemData> dataPopupFriend_relation;
	private List<UIPopupItemData> dataPopupFriend_channel;

	private FriendRelationFilter friend_relation_filter;
	private YoutuberChannelFilter youtuber_channel_filter;


	private void Start()
	{
		ranking = new List<Youtuber>();

		instances = new List<UIFriendElement>();
		instances.Add(prefab.GetComponent<UIFriendElement>());
		// The prefab itself is pool entry 0 and 99 clones follow, giving 100 rows. Youtubers past
		// the hundredth get no row.
		for(int i=1;i<100;i++)
		{
			GameObject go = Instantiate(prefab,Vector3.zero,Quaternion.identity);
			instances.Add(go.GetComponent<UIFriendElement>());
			go.transform.SetParent(content,true);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			go.SetActive(false);
		}
		instances[0].gameObject.SetActive(false);

		dataPopupFriend_channel = new List<UIPopupItemData> ();
		foreach(ChannelDAO.ChannelType ct in Enum.GetValues(typeof(ChannelDAO.ChannelType)))
			dataPopupFriend_channel.Add (new UIPopupItemData (LocaleManager.getLiteral ("channel_" + ct.ToString ().ToLower ()), (int)ct));
		youtuber_channel_filter = new YoutuberChannelFilter ();

		dataPopupFriend_relation = new List<UIPopupItemData> ();
		foreach (FriendData.EFriendRelation fcr in Enum.GetValues(typeof(FriendData.EFriendRelation)))
			dataPopupFriend_relation.Add (new UIPopupItemData (LocaleManager.getLiteral (fcr.ToString ()), (int)fcr));
		friend_relation_filter = new FriendRelationFilter ();

		popuplist_friend_channel.SetData (dataPopupFriend_channel.ToArray ());
		popuplist_friend_relation.SetData (dataPopupFriend_relation.ToArray ());
	}

	// Fill data on the UI
	protected override void FillData ()
	{
        // Nothing is drawn while the game is loading.
        if (Game.instance.loading) return;

        //Parar la scroll optimizazion
        scrollOpti.run = false;

        //Down importance layout
        content.GetComponent<LayoutGroup>().enabled = true;

        //Hide items
        foreach (UIFriendElement item in instances)
            item.gameObject.SetActive(false);

        // The list holds the other youtubers followed by the player's own youtuber, so the player
        // gets ranked with them.
        ranking.Clear();
        ranking.AddRange(YoutuberDAO.GetOtherYoutubers().ToArray());

        ranking.Add (Game.instance.GetEngine().youtuber.data);

        Youtuber[] temp = ranking.ToArray();
        ranking.Clear();
        ranking.AddRange(temp);

        ranking.Sort(new YoutuberSort(true));
        for (int i = 0; i < ranking.Count; i++)
        {
            //Get a item
            UIFriendElement item = instances.Find(fr => fr.gameObject.activeSelf == false);
            //If no have available item skip else fill and active
            if(item == null) continue;
            Youtuber youter = ranking[i];
            // The shown position is one-based: the first entry gets 1.
            item.Fill((int)youter.Id,i+1);
            item.gameObject.SetActive(true);
        }

        // The layout is turned off only after it has placed the new rows.
        StartCoroutine(cOptimize());
    }

	/// <summary>
	/// Both popups call this, and it redraws the list by calling FillData again.
	/// </summary>
	private void ChanneltFilterChanged(int index)
	{
		FillData ();
	}

	private void OnEnable ()
	{
		popuplist_friend_channel.eventClickedItem += ChanneltFilterChanged;
		popuplist_friend_relation.eventClickedItem += ChanneltFilterChanged;
    }

	private void OnDisable ()
	{
		base.OnDisable ();
		popuplist_friend_channel.eventClickedItem -= ChanneltFilterChanged;
		popuplist_friend_relation.eventClickedItem -= ChanneltFilterChanged;
	}

    IEnumerator cOptimize()
    {
        // Waiting one frame lets the enabled LayoutGroup position the rows before it is disabled
        // and the optimizer takes over.
        yield return null;
        content.GetComponent<LayoutGroup>().enabled = false;
        scrollOpti.run = true;
    }


	#region Buttons
	public void OnButtonClose(){
		Out();
	}
	#endregion

	#region IScrollable
	public void ScrollDown(){}
	public void ScrollUp(){}
	#endregion

	#region UIGenericScreen
	public override void In(UIGenericScreen.delegate_InFinished callback = null)
	{
		base.In (null);
		FillData ();
		if (callback != null)
			callback ();
	}

	public override void Out (UIGenericScreen.delegate_OutFinished callback = null)
	{
		base.Out (null);
		if (callback != null)
			callback ();
	}
	#endregion
}
