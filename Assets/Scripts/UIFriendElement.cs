/*
 * Fills one row of the friends list for a single youtuber: its rank number, name, channel, level,
 * face and how the player relates to it. Fill is called each time the row is reused, so every
 * visual state is reset or overwritten there. The chat button reads back the id stored by the last
 * Fill.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

using DAO;

public class UIFriendElement : MonoBehaviour {
	public GameObject goButtonChat;
	public Text textNum;
	public Image imageFace;
	public Text textName;
	public Text textRol;
	public Text textLevel;
	public Image friendBar;
	public Text textRelation;
	public Image[] relationImages;

	/// <summary>
	/// Youtuber index from the last Fill, read again when the chat button is pressed.
	/// </summary>
	private int id;

	public void Fill(int youIndex,int pos)
	{
		id = youIndex;
		textNum.text = pos.ToString();

		YoutuberController contr = YoutuberDAO.GetYoutuberController(id);
        // An index of -1 hides the chat button, so no chat can be started from that row.
        if (youIndex == -1) goButtonChat.SetActive (false);
		else goButtonChat.SetActive (true);
       
		textName.text = contr.name;
		// A negative channel index means the youtuber has no channel, and the role text is hidden.
		if (contr.currentChannelIndex >= 0)
        {
            textRol.enabled = true;
            textRol.text = LocaleManager.getLiteral("channel_" + ((ChannelDAO.ChannelType)contr.currentChannelIndex).ToString().ToLower());
        } 
        else textRol.enabled = false;
        textLevel.text = contr.GetLevel().ToString();
        if (AssetsLoader.images.ContainsKey("youtuber_sprite_" + id))
            imageFace.sprite = AssetsLoader.images["youtuber_sprite_" + id].sprite;

        Friend_data friendingi = FriendData.GetByYoutuber(youIndex);
        // A reused row may still show the relation of the youtuber it was filled with before.
        foreach (Image relationImage in relationImages)
            relationImage.gameObject.SetActive(false);
		if(friendingi != null && friendingi.Relation > 0)
		{
			// The bar shows progress toward the next friendship level, as Level divided by
			// FriendData.GetNextLevel.
			double valorBarra = friendingi.Level/FriendData.GetNextLevel(friendingi);
			Debug.Log ("(" + youIndex + " Level:" + friendingi.Level + " Relation:" + friendingi.Relation + " factor:" + friendingi.Factor);
			friendBar.fillAmount = (float)valorBarra;
			string texto = ((FriendData.EFriendRelation)friendingi.Relation).ToString();
			// Relation 3 has a separate text for each avatar sex, so the sex is added to the
			// literal key.
			if(friendingi.Relation == 3)
				texto += "_"+YoutuberDAO.GetYoutuberController((int)friendingi.Youtuber).avatar.sex;
			textRelation.text = LocaleManager.getLiteral(texto);
			//image de las friend relation
			// Relation is used directly as an index into relationImages, so the array needs an
			// entry for every relation value.
			relationImages[friendingi.Relation].gameObject.SetActive(true);
		}
		else
		{
			// With no friend record or a relation of 0, the row shows an empty bar, the "Unknown"
			// text and relation image 0.
			friendBar.fillAmount = 0f;
			textRelation.text = LocaleManager.getLiteral("Unknown");
			relationImages[0].gameObject.SetActive(true);
		}
	}

	public void OnButtonChatPressed()
	{
		// A friend record is created on first chat, so the queued order always carries one.
		Friend_data fda = FriendData.GetByYoutuber (id);
		Debug.Log("YoutuberIndex:"+id);
		if(fda==null)
			fda = FriendData.NewFriendData(id);

		Game.instance.player[0].EnqueueAction (new OrderQueue(EOrderActions.OA_ChatWithFriend,Game.instance.player[0],null,fda));

		UIController.instance.HideAllScreens ();
	}
}
