/*
 * Tab panels for the channel screen, each overriding a virtual FillData that receives the selected
 * channel. The info tab reads money totals, a ranking window around the player, strikes, the best
 * video and network terms. The network tab switches between a list of joinable networks and the
 * joined network's terms, members and stats. The ranking and stats tabs rebuild only when the game
 * day changes or force_update is set, then clear the flag. Portraits, covers and list rows are
 * filled by callbacks and coroutines after FillData returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DAO;
using UnityEngine.Events;

public class UIChannelScreenSection : MonoBehaviour
{
	/// <summary>
	/// Set by the owning screen after a rename; the ranking and stats tabs use it to skip their
	/// once-per-day check, then reset it to false.
	/// </summary>
	public bool force_update = false;
	
	public virtual void FillData(Channel channel)
	{
	}
}

public class UIChannelScreenSectionInfo : UIChannelScreenSection
{	
	// stats
	public Text subs;
	public Text views;
	public Text money;
	public Image subs_status;
	public Sprite[] status_icons;

	// top
	public Text[] rankingAlias;
	public Text[] rankingChannel;
	public Text[] rankingNumber;
	public Image[] rankingAvatar;

	// strikes
	public Text[] strikeResolveVideoTitles;
	public GameObject[] strikeResolveButtons;
	long[] video_ids_strike;
	public GameObject no_penalties;
	
	Channel channel;

	public Image best_video_image;
	public Text best_video_title;
	public Text best_video_type;
	public Text best_video_views;
	public Text best_video_subs;
	public Text best_video_money;

	[Header("Network data")]
	public GameObject has_network;
	public GameObject do_not_has_network;
	public Sprite[] network_icons;
	public Image icon;
	public Text title;
	public Text default_cpm;
	public Text cpm;
	public Text strike_protection;
	public GameObject events;
	public GameObject encargos;
	
	public GameObject cond_views;
	public Text cond_views_num;
	public GameObject cond_subs;
	public Text cond_subs_num;
	public GameObject cond_events;
	public Text cond_events_num;
	public GameObject cond_encargos;
	public Text cond_encargos_num;
	
	public override void FillData(Channel _channel)
	{
		channel = _channel;

		Videos vids = new Videos();
		// Sums the money of all the channel's videos into a single row, read back as vids[0].Money
		// below.
		vids.GetBySqlStatement ("select sum(money) as money from video where id_channel={0}" , channel.Id );


		subs.text = LocaleManager.formatNumberShort (channel.Subscribers, 2);
		views.text = LocaleManager.formatNumberShort (channel.Views, 2);
		money.text = LocaleManager.formatMoneyShort (vids [0].Money);

		// Treats Status as a 0-100 percentage over the icon array: with 5 icons and Status 63,
		// floor(0.63*5)=3; Status 100 gives 5, clamped to 4. A channel with no subscribers gets
		// the last icon.
		int i = Mathf.Clamp( (int)Mathf.Floor(channel.Status/100.0f * status_icons.Length) , 0, status_icons.Length-1); 
		if (channel.Subscribers == 0) {
			i = status_icons.Length - 1;
		}

		subs_status.sprite = status_icons [i];

		// Clamping the rank to 2..49 keeps the offset ranking-2 at zero or above, so three
		// channels are fetched starting just above the player. Rank 10 asks for offset 8 and
		// labels the rows 9, 10 and 11, and rank 1 becomes 2 and labels them 1, 2 and 3.
		int ranking = YoutuberDAO.GetRanking (Engine.Get ().youtuber.data);
		if (ranking > 49) {
			ranking = 49;
		}
		if (ranking <= 1) {
			ranking = 2;
		}

		Channels mm = ChannelDAO.GetBestChannelsList( ranking-2, 3);
		for (int j = 0; j < rankingAlias.Length; ++j) {
			// GetBestChannelsList may return fewer than rankingAlias.Length entries; a missing
			// entry leaves its row blank.
			Channel ch = (j < mm.Count) ? mm [j] : null;
			if (ch == null) {
				rankingChannel [j].text = string.Empty;
				rankingAlias [j].text = string.Empty;
				continue;
			}
			Youtuber y = new Youtuber (ch.Id_youtuber);
			rankingNumber [j].text = (j + ranking - 1).ToString();
			rankingChannel [j].text = ((ch == null) ? string.Empty : ch.Name);
			rankingAlias[j].text = y.Name;

			YoutuberController yc = new YoutuberController ();
			yc.Init (y);

			// Copies j into a per-iteration local so the photo callback, which can run later,
			// writes to the row it was requested for.
			int newindex = j;
			Game.instance.youtubeGen.GetPhoto (yc, 
			                                 delegate(Sprite s, UnityEngine.Object d) {
				rankingAvatar [newindex].sprite = s;
			},
				null
			);
		}

		// These helpers read the channel field assigned at the top, so they have to run after it.
		FillPenalties ();
		FillBestVideo ();
		FillNetwork ();
	}

	void FillBestVideo()
	{
		Videos vids = new Videos();
		// Descending views make vids[0] the most-viewed video; with no videos, the best-video
		// widgets keep their previous contents.
		vids.GetBySqlStatement ("select * from video where id_channel={0} order by views desc",
			                         channel.Id );
		if (vids.Count > 0) {
			best_video_title.text = vids [0].Title;
			best_video_type.text = LocaleManager.getLiteral (VideoMaker.GetVideoTypeName (vids [0].Video_type));
			best_video_subs.text = LocaleManager.formatNumberShort (vids [0].Subscribers, 0);
			best_video_views.text = LocaleManager.formatNumberShort (vids [0].Views, 0);
			best_video_money.text = LocaleManager.formatMoneyShort (vids [0].Money);

			Video_type v_type = VideoMaker.getVideoType ((VideoMaker.VideoType) (int)vids [0].Video_type);
			YoutuberController y_ctrl = YoutuberDAO.GetYoutuberController ((int)vids [0].Id_youtuber);
			// Only a video whose type has Channel_type 0 gets a cover, built from the game looked
			// up by Extra_id. For other types best_video_image keeps its previous sprite.
			if (v_type.Channel_type == 0) {
				Gaming_game just_the_game = GamingGameLibraryDAO.GetGameForID (vids [0].Extra_id);
				VideoCaratulaGenerator.Instance.GetCaratulaForVideo (y_ctrl, just_the_game, this,
			    	delegate(Texture tex, System.Object data) {
						// Wraps the whole returned texture in a sprite pivoted at its centre.
						Sprite s =  Sprite.Create( (Texture2D)tex, new Rect(0.0f,0.0f, tex.width, tex.height), new Vector2(0.5f,0.5f));
						best_video_image.sprite = s;
					}
				);

			}
		}
	}
		
	private void FillPenalties()
	{
		Videos result = ChannelDAO.GetStrikedVideos(channel.Id);
		// Stores the strike ids indexed like strikeResolveButtons, so ButtonResolveClicked can map
		// a button index to a video id.
		video_ids_strike = new long[result.Count];
		// Buttons past the strike count are hidden; strikes past the number of buttons are not
		// shown.
		for(int i=0; i<strikeResolveButtons.Length; i++)
		{
			if(i>=result.Count)
			{
				strikeResolveButtons[i].SetActive(false);
			}
			else
			{
				strikeResolveButtons[i].SetActive(true);
				video_ids_strike[i] = result[i].Id;
				strikeResolveVideoTitles[i].text = result[i].Title;
			}
		}
		if(result.Count > 0)
		{
			no_penalties.SetActive(false); 
		}
		else
		{
			no_penalties.SetActive(true); 
		}
	}
	private void FillNetwork()
	{
		Network_user  net_user = NetworkDAO.GetNetworkChannel (channel.Id);
		has_network.SetActive ( net_user != null );
		do_not_has_network.SetActive ( net_user == null );

		// The default CPM label is set to the fixed amount 1.0 whether or not the channel belongs
		// to a network.
		default_cpm.text = LocaleManager.formatMoney (1.0f);

		if (net_user != null) {
			Network net = NetworkDAO.GetNetwork (net_user.Id_network);
			title.text = net.Name;
			// Network ids are used as 1-based indexes into network_icons: id 1 uses icon 0.
			icon.sprite = network_icons [net.Id-1];

			cpm.text = LocaleManager.formatMoney (net.Cpm);
			strike_protection.text = net.Strike_protection+"%";
			events.SetActive (net.Events > 0);
			encargos.SetActive (net.Encargos > 0);
			
			// Each monthly condition row appears only when the network sets a positive threshold,
			// showing the member's value for the month over that threshold.
			if( net.Cond_views_month >0 )
			{
				cond_views.SetActive(true);
				cond_views_num.text = LocaleManager.formatNumberShort(net_user.Month_views,0) +" / "+ LocaleManager.formatNumberShort(net.Cond_views_month,0);
			}
			else
			{
				cond_views.SetActive(false);
			}
			if( net.Cond_subs_month >0 )
			{
				cond_subs.SetActive(true);
				cond_subs_num.text = LocaleManager.formatNumberShort(net_user.Month_subs,0) +" / "+ LocaleManager.formatNumberShort(net.Cond_subs_month,0);
			}
			else
			{
				cond_subs.SetActive(false);
			}
			if( net.Cond_events_month >0 )
			{
				cond_events.SetActive(true);
				cond_events_num.text = LocaleManager.formatNumberShort(net_user.Month_events,0) +" / "+ LocaleManager.formatNumberShort(net.Cond_events_month,0);
			}
			else
			{
				cond_events.SetActive(false);
			}
			if( net.Cond_encargos_month >0 )
			{
				cond_encargos.SetActive(true);
				cond_encargos_num.text = LocaleManager.formatNumberShort(net_user.Month_encargos,0) +" / "+ LocaleManager.formatNumberShort(net.Cond_encargos_month,0);
			}
			else
			{
				cond_encargos.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Opens the resolve popup for the strike behind that button; when the popup calls back, the
	/// strike list is rebuilt whatever the result.
	/// </summary>
	public void ButtonResolveClicked (int index) {
		UIController.instance.popup_resolve.Fill (video_ids_strike[index], index, delegate (Boolean is_fixed) {
			FillPenalties();
		} );
	}
}

public class UIChannelScreenSectionNetwork : UIChannelScreenSection
{	
	public GameObject panelListBackground;
	public GameObject panelNetworkBackground;
	public GameObject panelList;
	public GameObject panelNetwork;		
	public Button panelListButton, panelNetworkButton;

	public GameObject boxNetworkPrefab;
	public Transform networksContainer;
	
	Channel channel;
	Network_user netuser;

	public GameObject boxMemberPrefab;
	public Transform membersContainer;
	
	[Header("Network data")]
	public Image icon;
	public Text title;
	public Sprite[] network_icons;
	public Text cpm;

	public Text strike_protection;
	public GameObject events;
	public GameObject encargos;
	
	public GameObject cond_views;
	public Text cond_views_num;
	public GameObject cond_subs;
	public Text cond_subs_num;
	public GameObject cond_events;
	public Text cond_events_num;
	public GameObject cond_encargos;
	public Text cond_encargos_num;
	
	[Header("Network stats")]
	public Text stats_views;
	public Text stats_subs;
	public Text stats_videos;
	public Text stats_money;

    /// <summary>
    /// Collects the children before destroying any, and destroys only the active ones; inactive
    /// children stay in the container.
    /// </summary>
    void DeleteChildren(Transform t)
    {
        List<GameObject> children = new List<GameObject>();
        foreach (Transform child in t) children.Add(child.gameObject);
        children.ForEach( delegate (GameObject child ) { if (child.activeSelf) Destroy(child); } );
    }

	public override void FillData(Channel _channel)
	{
		channel = _channel;

		netuser = NetworkDAO.GetNetworkChannel (channel.Id);

		// Opens the network list when the channel has no membership, otherwise the joined
		// network's panel.
		FillPanel (netuser == null);
	} 

	public void FillPanel(bool list_panel) {
		// Re-reads the membership on each call because joining or leaving changes it; asking for
		// the network panel without a membership falls back to the list.
		netuser = NetworkDAO.GetNetworkChannel (channel.Id);
		if (list_panel == false && netuser == null) {
			list_panel = true;
		}

		if (list_panel) {
			FillListPanel ();
		} else {
			FillNetworkPanel();
		}
	}

	private void FillListPanel()
	{
		panelListBackground.SetActive (true);
		panelNetworkBackground.SetActive (false);
		panelList.SetActive (true);
		panelNetwork.SetActive (false);
		
		// With a membership both toggle buttons show and only the network one is clickable;
		// without one both are hidden, leaving just the list.
		if (netuser != null) {
			panelListButton.interactable = false;
			panelNetworkButton.interactable = true;
			panelListButton.gameObject.SetActive (true);
			panelNetworkButton.gameObject.SetActive (true);			
		} else {
			panelListButton.interactable = false;
			panelNetworkButton.interactable = false;				
			panelListButton.gameObject.SetActive (false);				
			panelNetworkButton.gameObject.SetActive (false);						
		}
		
		// Rebuilds the list from scratch, one box per network, each given networkJoined to call
		// after a join.
		DeleteChildren (networksContainer);
		
		Networks networks = NetworkDAO.GetNetworks ();
		for (int i = 0; i < networks.Count; ++i) {				
			createNetwork (networks [i], i);
		}
	}
	private void FillNetworkPanel()
	{
		panelListBackground.SetActive (false);
		panelNetworkBackground.SetActive (true);
		panelList.SetActive (false);
		panelNetwork.SetActive (true);
		
		panelListButton.interactable = true;
		panelNetworkButton.interactable = false;
		panelListButton.gameObject.SetActive (true);
		panelNetworkButton.gameObject.SetActive (true);		

		DeleteChildren (membersContainer);
		
		// One coroutine per member fills its row, so the rows finish after this method returns;
		// each row's position is shown as i+1.
		Network_users member_list = NetworkDAO.GetNetworkMembers (netuser.Id_network);

		for(int i =0; i < member_list.Count; ++i)
		{
			StartCoroutine ( cFillMemberItem( member_list[i] , i ));
		}

		Network network = NetworkDAO.GetNetwork (netuser.Id_network);
		title.text = network.Name;
		icon.sprite = network_icons [network.Id-1];
		
		cpm.text = LocaleManager.formatMoney (network.Cpm);
		strike_protection.text = network.Strike_protection+"%";
		events.SetActive (network.Events > 0);
		encargos.SetActive (network.Encargos > 0);
		
		if( network.Cond_views_month >0 )
		{
			cond_views.SetActive(true);
			cond_views_num.text = LocaleManager.formatNumberShort(netuser.Month_views,0) +" / "+ LocaleManager.formatNumberShort(network.Cond_views_month,0);
		}
		else
		{
			cond_views.SetActive(false);
		}
		if( network.Cond_subs_month >0 )
		{
			cond_subs.SetActive(true);
			cond_subs_num.text = LocaleManager.formatNumberShort(netuser.Month_subs,0) +" / "+ LocaleManager.formatNumberShort(network.Cond_subs_month,0);
		}
		else
		{
			cond_subs.SetActive(false);
		}
		if( network.Cond_events_month >0 )
		{
			cond_events.SetActive(true);
			cond_events_num.text = LocaleManager.formatNumberShort(netuser.Month_events,0) +" / "+ LocaleManager.formatNumberShort(network.Cond_events_month,0);
		}
		else
		{
			cond_events.SetActive(false);
		}
		if( network.Cond_encargos_month >0 )
		{
			cond_encargos.SetActive(true);
			cond_encargos_num.text = LocaleManager.formatNumberShort(netuser.Month_encargos,0) +" / "+ LocaleManager.formatNumberShort(network.Cond_encargos_month,0);
		}
		else
		{
			cond_encargos.SetActive(false);
		}


		// Network-wide monthly totals, returned in the shape of a member row.
		Network_user stats = NetworkDAO.GetNetworkStats (network.Id);

		stats_views.text = LocaleManager.formatNumberShort (stats.Month_views, 0);
		stats_subs.text = LocaleManager.formatNumberShort(stats.Month_subs, 0);
		stats_videos.text = LocaleManager.formatNumberShort(stats.Month_videos, 0);
		stats_money.text = LocaleManager.formatMoneyShort (stats.Month_money);


	}

	private IEnumerator cFillMemberItem( Network_user user , int i )
	{
		UIBoxMember box = GetMemberBoxItem (i);	
		yield return StartCoroutine (box.Fill (i+1, user ));
	}

	private UIBoxMember GetMemberBoxItem(int i) 
	{
		GameObject instance = Instantiate(boxMemberPrefab, Vector3.zero, Quaternion.identity);
		instance.transform.SetParent(membersContainer, false);
		instance.SetActive(true);
		return instance.GetComponent<UIBoxMember>();
	}

	private void createNetwork(Network net, int i)
	{
		GameObject instance = Instantiate(boxNetworkPrefab, Vector3.zero, Quaternion.identity);
		instance.transform.SetParent(networksContainer, false);
		instance.SetActive(true);
		UIBoxNetwork box = instance.GetComponent<UIBoxNetwork>();
		box.Fill (net, channel, netuser, networkJoined);
	}

	private void networkJoined()
	{
		// After a join, asks for the network panel; FillPanel re-reads the membership first.
		FillPanel (false);
	}

	public void ButtonAbandonarNetwork()
	{
		// Removes the membership row, then reloads the tab on the network list.
		netuser.Delete ();
		FillPanel (true);
	}
}

public class UIChannelScreenSectionRanking : UIChannelScreenSection {

	public GameObject boxRankingPrefab;
	public Transform rankingContainer;
	
	Channel channel;
	
	/// <summary>
	/// Boxes cached by youtuber id and reused across refreshes instead of being destroyed and
	/// recreated.
	/// </summary>
	Dictionary<long, UIBoxRanking> rankingBoxes;
	public long last_day_update = -1;

	/// <summary>
	/// Hides every cached box rather than destroying it; the transform argument is not used.
	/// </summary>
	void DeleteChildren(Transform t)
	{
		foreach( UIBoxRanking go in rankingBoxes.Values )
		{
			if( go.gameObject.activeSelf ) go.gameObject.SetActive (false);
		}
	}
	
	public override void FillData(Channel _channel)
	{
		long current_day = (long)Engine.Get ().current_day;
		// Rebuilds at most once per game day unless force_update is set; on other calls the panel
		// keeps its contents and the channel argument is ignored.
		if (current_day != last_day_update || force_update) {
			if( rankingBoxes == null ) rankingBoxes = new Dictionary<long, UIBoxRanking>();


			channel = _channel;

			DeleteChildren (rankingContainer);
			Channels ranking = ChannelDAO.getRankingChannels ();
			for (int i = 0; i < ranking.Count; ++i) {
				YoutuberController yc = YoutuberDAO.GetYoutuberController (ranking [i].Id_youtuber);
				if (yc != null) {
					StartCoroutine (cFillRankingItem (yc, ranking [i], i));
				} else {
					// A channel without a controller gets no box, but later rows keep their list
					// index, so their shown rank still counts it.
					UnityEngine.Debug.Log ("falta="+ranking[i].Id_youtuber                               );
				}
			}
			force_update = false;
			last_day_update = current_day;
		}
	}
	
	private IEnumerator cFillRankingItem( YoutuberController yc, Channel ch , int i ) 
	{
		if (yc != null && ch != null) {
			UIBoxRanking box = GetRankingBoxItem (yc.GetID ());
			box.gameObject.SetActive (true);
			// The sibling index moves a reused box to its ranking position, and the rank shown is
			// i+1.
			box.transform.SetSiblingIndex (i);
			yield return StartCoroutine (box.Init ( i + 1, yc, ch ));
		}
	}
	
	private UIBoxRanking GetRankingBoxItem(long youtuberID) 
	{
		// Returns the cached box for this youtuber or creates, parents and caches a new one; the
		// caller activates it.
		if( rankingBoxes.ContainsKey(youtuberID))
		{
			return rankingBoxes[youtuberID];
		}
		else
		{
			GameObject instance = Instantiate(boxRankingPrefab, Vector3.zero, Quaternion.identity);
			instance.transform.SetParent(rankingContainer, false);
			UIBoxRanking box = instance.GetComponent<UIBoxRanking>();
			rankingBoxes.Add (youtuberID, box);
			return box;
		}
	}
}


public class UIChannelScreenSectionStats : UIChannelScreenSection
{	
	// stats
	public GameObject prefabGraphicBar;
	public Transform graphicContainer;
		
	public Image bar_humor;
	public Image bar_funny;
	public Image bar_old;
	public Image bar_female;

	Channel channel;
	public long last_day_update = -1;

	public override void FillData(Channel _channel)
	{		
		long current_day = (long)Engine.Get ().current_day;
		if (current_day != last_day_update || force_update) {
			channel = _channel;

			// Redraws the graph with views (type 0) whenever the tab rebuilds.
			SelectStatsType (0);
			float [] tipoH = { 0f , 0f }; 
			float [] tipoK = { 0f , 0f }; 
			float [] tipoA = { 0f , 0f };
			float [] tipoS = { 0f , 0f };		
			// For each level 0..4, weights the audience count toward the low end by (4-i)/4 and
			// toward the high end by i/4. For example, 10 at level 0 and 30 at level 4 give low 10
			// and high 30, and level 2 splits half to each.
			for (int i = 0; i < 5; ++i) {
				tipoH [0] += (float)ChannelDAO.getChannelSerious (channel, i) * ( 4f - (float) i ) / 4f;
				tipoH [1] += (float)ChannelDAO.getChannelSerious (channel, i) * (float)i / 4f;
				
				tipoK [0] += (float)ChannelDAO.getChannelKnow (channel, i) * ( 4f - (float) i ) / 4f;
				tipoK [1] += (float)ChannelDAO.getChannelKnow (channel, i) * (float)i / 4f;
				
				tipoA [0] += (float)ChannelDAO.getChannelAge (channel, i) * ( 4f - (float) i ) / 4f;
				tipoA [1] += (float)ChannelDAO.getChannelAge (channel, i) * (float)i / 4f;
				
				tipoS [0] += (float)ChannelDAO.getChannelSex (channel, i) * ( 4f - (float) i ) / 4f;
				tipoS [1] += (float)ChannelDAO.getChannelSex (channel, i) * (float)i / 4f;
			}

			// Each bar starts at the midpoint and moves by half the normalised difference: low 10
			// and high 30 give 0.5 + 0.5*20/40 = 0.75. A zero total leaves the bar at 0.5 and
			// avoids dividing by zero.
			bar_humor.fillAmount = 0.5f;
			bar_funny.fillAmount = 0.5f;
			bar_old.fillAmount = 0.5f;
			bar_female.fillAmount = 0.5f;

			if ((tipoH [0]+tipoH [1]) != 0) {
				bar_humor.fillAmount = bar_humor.fillAmount + 0.5f * (tipoH [1] - tipoH [0]) / (tipoH [0] + tipoH [1]);
			}
			if ((tipoK [0] + tipoK [1]) != 0) {
				bar_funny.fillAmount = bar_funny.fillAmount + 0.5f * (tipoK [1] - tipoK [0]) / (tipoK [0] + tipoK [1]);
			}
			if ((tipoA [0]+tipoA [1]) != 0) {
				bar_old.fillAmount = bar_old.fillAmount + 0.5f * (tipoA [1] - tipoA [0]) / (tipoA [0] + tipoA [1]);
			}
			if ((tipoS [0]+tipoS [1]) != 0) {
				bar_female.fillAmount = bar_female.fillAmount + 0.5f * (tipoS [1] - tipoS [0]) / (tipoS [0] + tipoS [1]);
			}
			force_update = false;
			last_day_update = current_day;
		}
	}

	void FillGraf(List<float> progress_values, Videos videos , int type)
	{		 
        DeleteChildren(graphicContainer);

        float maxValue = 0f;
        foreach(float value in progress_values)
        {
            if (value > maxValue)
            {
                maxValue = value;
            }
        }

		// Each bar is given a scale of at least 10, so small values don't reach the full height:
		// with a largest value of 4, the scale is still 10.
		if (maxValue < 10f) {
			maxValue = 10.0f;
		}

		// Views and subscribers both map to bar type 1, money to 2 and interest to 3; any other
		// type leaves 0.
		int stats_type = 0;
		if (type == 0) {
			stats_type = 1;
		} else if (type == 1) {
			stats_type = 1;
		} else if (type == 2) {
			stats_type = 2;
		} else if (type == 3) {
			stats_type = 3;
		}

        for (int i = 0;  i < progress_values.Count; i++)
        {
			float progress = progress_values[i] / maxValue;
			
			// Create a bar.
			GameObject instance = Instantiate<GameObject>(prefabGraphicBar);
			UIGraphicBar bar = instance.GetComponent<UIGraphicBar>();
			// progress_values and videos share indexes because both come from the same ordered
			// query.
			bar.FillBar(progress_values[i], maxValue, videos[i] , stats_type);
			
			// Add to grid.
			instance.transform.SetParent(graphicContainer);
			instance.gameObject.SetActive(true);
			instance.transform.localRotation = Quaternion.identity;
			instance.transform.localScale = Vector3.one;
			instance.transform.localPosition = Vector3.zero;
		}
    }




	/// <summary>
	/// Keeps the child named DetailBottom and every inactive child; the other children are
	/// destroyed.
	/// </summary>
	void DeleteChildren(Transform t)
	{
		List<GameObject> children = new List<GameObject>();
		foreach (Transform child in t)
		{
			if( child.name != "DetailBottom" )
				children.Add(child.gameObject);
		}
		children.ForEach( delegate (GameObject child ) { if (child.activeSelf) Destroy(child); } );
	}


	public void SelectStatsType(int type)
	{
		SelectStatsTypeVideo (type);
	}

	void SelectStatsTypeVideo(int type)
	{
		Videos vid = new Videos ();
		// Only videos with a positive publish date, oldest first, so the bars run in publishing
		// order.
		vid.GetBySqlStatement( "select * from video where id_channel={0} and publish_date>0 order by publish_date", channel.Id );

		List<float> progress_values = new List<float> ();
		foreach (Video v in vid) {
			// An unknown type adds no values, which leaves the graph empty.
			if (type == 0) { // views
				progress_values.Add (v.Views);
			} else if (type == 1) { // subs
				progress_values.Add (v.Subscribers);
			} else if (type == 2) { // money
				progress_values.Add (v.Money);
			} else if (type == 3) { // interest
				progress_values.Add (v.Interest);
			}
		}

		FillGraf (progress_values, vid, type);
	}	
}
