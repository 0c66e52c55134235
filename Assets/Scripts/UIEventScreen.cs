/*
 * Lists the player's upcoming events in a scroll view and lets the player invite friends into an
 * event's numbered slots. fillDataNumerator filters incoming events by the active tutorial and
 * fills one reused event box per event, one after another. openFriendsPopup takes an event id and
 * a slot index, stores both, and lists eligible friends through UIEventFriendBox rows. A row's add
 * button calls back into buttonAddFriendClicked, which writes the chosen youtuber into that slot
 * of the event's underscore-separated Friends_ids, saves and resyncs. friendsList is only created
 * while filling events, so the popup depends on that fill having run first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using DAO;

public class UIEventFriendBox : MonoBehaviour
{
	public Image imageFace;
	public Text textName;
	public Image friendBar;
	public Image[] relationImages;
	public UIEventScreen uievent;
	/// <summary>
	/// Youtuber index this row was last filled with.
	/// </summary>
	int id;
	/// <summary>
	/// Kept so the add button can pass the same youtuber back to the event screen.
	/// </summary>
	YoutuberController youtuber;
	bool firstLoad = true;

	public IEnumerator Fill(int youIndex)
	{
		id = youIndex;

		youtuber = YoutuberDAO.GetYoutuberController(id);
		textName.text = youtuber.name;
		Friend_data fd = FriendData.GetByYoutuber(youIndex);

		// A relation above zero gets a progress bar and an icon; any other value leaves an empty
		// bar.
		if (fd.Relation > 0)
		{
			double relation_percent =  fd.Level / FriendData.GetNextLevel(fd);
			friendBar.fillAmount = (float)relation_percent;
			
			string key_rel = fd.Relation.ToString();
			if( fd.Relation == 3 )
			{
				key_rel = key_rel + "_" + YoutuberDAO.GetYoutuberController((int)fd.Youtuber).avatar.sex.ToString();
			}
			
			foreach( Image img in relationImages )
			{
				img.gameObject.SetActive(false);
			}
			// Only the icon at the relation's index stays visible, so relationImages needs an
			// entry for every relation value that can occur.
			relationImages[(int)fd.Relation].gameObject.SetActive(true);
		}
		else
		{
			friendBar.fillAmount = 0;
		}

		// The face arrives through a callback, and the coroutine ends at once without waiting for
		// it, so the sprite can be set after Fill has returned.
		Game.instance.youtubeGen.GetPhoto(youtuber,(Sprite s,UnityEngine.Object d)=>
		{
			imageFace.sprite = s;
		},null);

		yield break;
	}

	public void OnclickButtonAdd()
	{
		uievent.buttonAddFriendClicked(youtuber);
	}
}

public class UIEventScreen : UIGenericScreen {
	public GameObject prefabBoxFiesta;

	public GameObject contentScroll;
	public List<GameObject> prefabBoxes;
	
	public GameObject prefabFriends;
	public GameObject friendsBox;
	public Transform friendsParent;
	List<GameObject> friendsList;
	
	public GameObject textNoFriends;
	long friendsIdOpened;
	int buttonFriend;
	long idEventFriends;
	
	
	protected override void FillData()
	{
		if (Game.instance.loading)
		{
			return;
		}

		StartCoroutine(fillDataNumerator());
	}
	
	public IEnumerator fillDataNumerator()
	{
		DAO.Events eventsToCome = EventDAO.GetAllIncomingEvents();
		
		// With no incoming events nothing is changed, and boxes from an earlier fill keep their
		// state.
		if (eventsToCome.Count>0){
			foreach(GameObject prefBox in prefabBoxes){
				prefBox.SetActive(false);
			}
			
			for (int i = 0; i < eventsToCome.Count; i++) {
				DAO.Event eve = eventsToCome [i];
				DAO.Event_data eData = EventDAO.GetEventData((int)eve.Id_event);

				// During the cine tutorial only type 1 events are shown, and during the fiesta
				// tutorial only type 0. A skipped event still uses up its index, so the box at
				// that position stays hidden.
				if (Game.instance.GetEngine().tutorial.istutorialActive && Game.instance.GetEngine().tutorial.actualTutorial is TutorialStateCine && eData.Type != 1)
				{
					continue;
				}
				if (Game.instance.GetEngine().tutorial.istutorialActive && Game.instance.GetEngine().tutorial.actualTutorial is TutorialStateFiesta && eData.Type != 0)
				{
					continue;
				}
				// Any event that has already been paid completes the buy-event tutorial objective.
				if (eve.Payed > 0)
				{
					Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.ComprarEvento);
				}
				
				GameObject prefabBox;
				// Boxes are reused by index, and the pool grows only when there are more events
				// than boxes.
				if (prefabBoxes.Count>i){
					prefabBox = prefabBoxes[i];	
				}else{
					prefabBox= Instantiate(prefabBoxFiesta,Vector3.zero,Quaternion.identity);
					prefabBoxes.Add(prefabBox);				
				}
				
				prefabBox.transform.SetParent(contentScroll.transform);
				prefabBox.transform.localPosition = Vector3.zero;
				prefabBox.transform.localScale = Vector3.one;
				prefabBox.transform.localRotation = Quaternion.identity;
				prefabBox.SetActive(true);
				
				// Waits for this box to finish filling before moving on to the next event.
				yield return StartCoroutine(prefabBox.GetComponent<UIEventBox>().FillData(eve));
				if (friendsList==null){
					// The template row itself becomes the first pooled friend row.
					friendsList=new List<GameObject>{prefabFriends};
				}
				friendsBox.SetActive(false);
				
			}
		}
		
	}
	
	public IEnumerator openFriendsPopup(long idEvent, int posButton)
	{
		prefabFriends.SetActive(true);
		friendsIdOpened = idEvent;
		// Clicking the same slot while the popup is open closes it instead of rebuilding it.
		if (friendsBox.activeSelf && posButton==buttonFriend){
			friendsBox.SetActive(false);

			yield break;
		}
		
		if (posButton != buttonFriend)
		{
			buttonFriend = posButton;
		}
		
		idEventFriends=idEvent;
		// Hides every pooled row so that rows left from a longer earlier list do not show.
		foreach(GameObject g in friendsList){
			g.SetActive(false);
		}
		
		DAO.Event eventToDo = new DAO.Event(idEvent);
		
		string invFriends=eventToDo.Friends_ids;
		string[] invFriendsArr = invFriends.Split('_');
		
		friendsBox.SetActive(true);
		DAO.Event_data edata = new DAO.Event_data(eventToDo.Id_event);

		List<DAO.Friend_data> friendis = new  List<DAO.Friend_data>();
		if (invFriendsArr.Length > 0)
		{
			// Keeps friends whose relation is at least the event's minimum and who are not already
			// invited. For example, with Friends_ids "4_9", youtubers 4 and 9 are left out.
			friendis = FriendData.GetAll().FindAll(f=>f.Relation>=edata.Min_relation && Array.IndexOf(invFriendsArr, f.Youtuber.ToString())<0);
		}
		// The no-friends text is hidden as soon as one eligible friend gets a row.
		textNoFriends.SetActive(true);
		for(int i=0;i< friendis.Count;i++){
			textNoFriends.SetActive(false);
			GameObject friendPrefab;
			if (friendsList.Count>i){
				friendPrefab = friendsList[i];
			}else{
				friendPrefab = Instantiate(prefabFriends,Vector3.zero,Quaternion.identity);
				friendsList.Add(friendPrefab);
			}
			
			friendPrefab.transform.SetParent(friendsParent);
			friendPrefab.transform.localPosition = Vector3.zero;
			friendPrefab.transform.localScale = Vector3.one;
			friendPrefab.transform.localRotation = Quaternion.identity;
			friendPrefab.SetActive(true);
			yield return StartCoroutine(friendPrefab.GetComponent<UIEventFriendBox>().Fill((int)friendis[i].Youtuber));
		}
		
	}
	
	public void buttonAddFriendClicked(YoutuberController youtuber)
	{
		UIEventBox evboxComp=new UIEventBox();
		// Looks for the event box whose event id matches the event the popup was opened for.
		foreach(GameObject box in prefabBoxes){
			evboxComp=box.GetComponent<UIEventBox>();
			if (evboxComp.eventReference.Id==idEventFriends){
				break;
			}
		}
		
		// Updates the slot's avatar and hides its plus icon once the photo loads.
		Game.instance.youtubeGen.GetPhoto(youtuber,(Sprite s,UnityEngine.Object d)=>
		{
			evboxComp.avatarFriend[buttonFriend].sprite = s;
			evboxComp.plusFriends[buttonFriend].gameObject.SetActive(false);
		},null);


		DAO.Event e = new DAO.Event(idEventFriends);
		
		string idFriends=e.Friends_ids;
		string[] idsArr=idFriends.Split('_');
		// Replaces only the chosen slot. For example, "3_5_8" with slot 1 and youtuber 12 becomes
		// "3_12_8". The slot index must be less than the number of segments.
		idsArr[buttonFriend]=youtuber.GetID().ToString();
		idFriends=string.Join("_",idsArr);
		e.Friends_ids=idFriends;
		e.Save();
		// Saves first and then resyncs, so the engine reads the new invite list.
		Game.instance.GetEngine().events.SyncEvents();
		
		friendsBox.SetActive(false);
	}

	/// <summary>
	/// Runs the base transition, refills, then calls the callback right away.
	/// </summary>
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
	
	public void OnButtonClose ()
	{
		// Returns to the screen that was active before this one.
		UIController.instance.HideAndActiveLastScreen();
	}
	
	public void ScrollDown()
	{

	}
	
	public void ScrollUp()
	{
	}
	
	public void ButtonOpenHelp()
	{
		UIController.instance.ShowGenericPopupInfo(UIGenericPopupInfo.InfoKeyPoint.Events);
	}
}
