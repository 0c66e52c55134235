/*
 * Overlay listing friends who can join an agenda event. FillData shows the panel, copies in the
 * event header, hides all pooled rows, then loads friends whose relation meets the event's minimum
 * and fills one row per friend, waiting for each row to finish. Rows are pooled by position and
 * reused on later calls. OnCloseFriends only hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class UIMobileEventFriends : MonoBehaviour
{
	public GameObject 	prefabFriends;
	public Transform 	friendsParent;

	List<GameObject> friendsList;

	public GameObject textNoFriends;

	int buttonFriend;
	long idEventFriends;

	public Text day_text, title_text, subtitle_text;
	public Image iconImage, backgroundDay;

	/// <summary>
	/// Kept across calls, so stripes continue from the previous fill.
	/// </summary>
	private bool isPairRow = true;

	public Color pijamaGray = new Color(216,216,216,255);

	/// <summary>
	/// The same event data object is loaded through two records: the event row gives the friend id
	/// string and event id, and its event data gives the minimum relation.
	/// </summary>
	public IEnumerator FillData(long idEvent, int posButton, Sprite icon, string title, string subtitle, string day, Color col, UIMobileAgendaBox eventFriendsScreen)
	{
		if(friendsList == null)
		{
			friendsList = new List<GameObject>();
		}
		
		gameObject.SetActive(true);

		day_text.text = day;
		title_text.text = title;
		subtitle_text.text = subtitle;
		iconImage.sprite = icon;
		backgroundDay.color = col;


		buttonFriend = posButton;
		idEventFriends = idEvent;
		foreach(GameObject g in friendsList)
		{
			g.SetActive(false);
		}
		
		DAO.Event eventToDo = new DAO.Event (idEvent);
		
		string invFriends = eventToDo.Friends_ids;
		string[] invFriendsArr = invFriends.Split ('_');
		
		DAO.Event_data edata = new DAO.Event_data (eventToDo.Id_event);
		
		List<DAO.Friend_data> friendis = new List<DAO.Friend_data>();
		if(invFriendsArr.Length > 0)
		{
			friendis = FriendData.FindEqualOrBetterThan((FriendData.EFriendRelation) edata.Min_relation);
		}
		
		// Shown by default and hidden once the first friend row is filled, so it stays visible
		// only when no friends qualify.
		textNoFriends.SetActive(true);
		
		for(int i = 0; i < friendis.Count; i++)
		{
			textNoFriends.SetActive(false);
			GameObject friendPrefab = GetFriendBox(i);
			Color colorRow = Color.white;
			if(!isPairRow)
			{
				colorRow = pijamaGray;
			}
			isPairRow = !isPairRow;
			yield return StartCoroutine(friendPrefab.GetComponent<UIMobileFriendBox>().Fill((int)friendis[i].Youtuber, colorRow, true, eventFriendsScreen));
		}
	}
	
	/// <summary>
	/// Reuses a row by position or instantiates a new one, then re-parents it and resets its local
	/// transform each time. Callers request 0, 1, 2… in order.
	/// </summary>
	private GameObject GetFriendBox(int idf)
	{
		GameObject g;
		if(idf < friendsList.Count)
		{
			g = friendsList[idf];
		}
		else
		{
			g = Instantiate(prefabFriends, Vector3.zero, Quaternion.identity);
			friendsList.Add(g);
		}
		
		g.transform.SetParent(friendsParent);
		g.transform.localPosition = Vector3.zero;
		g.transform.localScale = Vector3.one;
		g.transform.localRotation = Quaternion.identity;
		
		g.SetActive(true);
		return g;
	}

	public void OnCloseFriends()
	{
		gameObject.SetActive(false);
	}
}
