/*
 * Shows one of the player's channels, with a row of section buttons and one tab panel visible at a
 * time. FillData loads the channel list, takes the entry at current_section, rebuilds the section
 * buttons and fills only the tab at current_tab. Tab and section clicks update those statics and
 * call FillData again. Name edits save on every change, and finishing an edit with a new name
 * forces every tab to refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DAO;
using UnityEngine.Events;

public class UIChannelScreen : UIGenericScreen, IScrollable
{
	public InputField channelName;

	public UIChannelScreenSection[] tabs;
	public GameObject[] tabsBackgrounds;
	/// <summary>
	/// Being static, the chosen tab and section are shared by all instances and survive the screen
	/// closing and reopening.
	/// </summary>
	public static int current_tab = 0;
	public GameObject[] ButtonsTabs;
	public GameObject[] channelSections;
	public static int current_section = 0;
	public GameObject backMyOwn;

	private Channel channel;
	public string old_name;

	/// <summary>
	/// Saves only when the text differs from the stored name, so a repeated event with the same
	/// text causes no extra save.
	/// </summary>
	public void ChannelNameChanged()
	{
		if (channelName.text != channel.Name) {
			channel.Name = channelName.text;
			channel.Save ();
		}
	}

	/// <summary>
	/// old_name is captured by FillData, so the tabs are forced to rebuild once per finished edit
	/// rather than on every keystroke.
	/// </summary>
	public void ChannelNameChangedEnd()
	{
		UnityEngine.Debug.Log ("ChannelNameChangedEnd "+ old_name + " " + channel.Name);
		if (channel.Name != old_name) {			
			for (int i = 0; i < tabs.Length; ++i) {
				tabs[i].force_update = true;
			}
			FillData ();
		}
	}

	protected override void FillData()
	{
		if (Game.instance.loading == true) {
			return;
		}

		List<Channel> channels = ChannelDAO.getChannelsList ();
		this.channel = channels [current_section];

		channelName.text = channel.Name;
		this.old_name = channel.Name;

		for (int i = 0; i < channelSections.Length; ++i) {
			channelSections[i].SetActive(false);
		}
		int num = 0;
		foreach (Channel c in channels)
		{
			channelSections [num].SetActive (true);
			channelSections [num].transform.FindChild ("Text").GetComponent<Text> ().text = c.Name;
			if (num == current_section) {
				channelSections [num].transform.FindChild ("Selected").gameObject.SetActive (true);
			} else {
				channelSections [num].transform.FindChild ("Selected").gameObject.SetActive (false);
			}

			num++;
		}
		backMyOwn.SetActive (false);

		for (int i = 0; i < tabs.Length; ++i) {
			if (current_tab == i) {
				tabs[i].gameObject.SetActive(true);
				tabs[i].FillData(channel);
				tabsBackgrounds [i].SetActive (true);
				ButtonsTabs [i].SetActive (true);

			} else {
				tabsBackgrounds [i].SetActive (false);
				tabs[i].gameObject.SetActive(false);
				ButtonsTabs [i].SetActive (false);
			}
		}
	}

	public void OnButtonTabClicked(int i)
	{
		if (i == current_tab) {
			return;
		}
		current_tab = i;

		FillData ();
	}
	public void OnButtonSectionClicked(int i)
	{
		if (i == current_section) {
			return;
		}
		current_section = i;
		FillData ();
	}

	
	public void OnButtonClose() {
		if(UIController.instance.lastPopup == this) {
			Out();
		} else {
			UIController.instance.HideAndActiveLastScreen();
		}
	}

	public void ScrollDown() {
		
	}
	public void ScrollUp() {
			
	}

	public override void In(delegate_InFinished callback = null)
	{		
		base.In();

		FillData ();
		
		if(callback != null) callback();
	}
	
	public override void Out(delegate_OutFinished callback = null) {
		base.Out();
		if(callback != null) callback();
	}

	public void ButtonOpenHelp()
	{
	}
}
