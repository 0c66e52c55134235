/*
 * Fills one ranking row and can be refreshed repeatedly. The parts tied to identity (name, avatar,
 * channel type icon, highlight of the player's own row, friendship lookup) are set only on the
 * first Init. Rank, movement arrows, network badge and counts are updated on every call. The
 * previous rank is read from the youtuber's data before it is overwritten and saved, so the arrows
 * compare against the last stored position.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DAO;

public class UIBoxRanking : MonoBehaviour {

    public Text number;
    public Text nombre;
    public Text nombreCanal;
    public Image avatar;
    public GameObject[] relations;

    public Text realtionName;
    public GameObject addFriendButton;
    public GameObject alreadyFriends;
    public Text numViews;
    public Image imgViews;
    public Text numSubs;
    public Image imgSubs;
    public GameObject seeChannel;

    public HoverRelations hoverRelations;

    public Image networkIcon;
    public Text networkName;
    public Sprite[] network_icons;

    public GameObject arrowUp;
    public GameObject arrowDown;

    public Image channelTypeIcon;
    public Sprite[] channelTypeSprites;
    YoutuberController youtuber;
    Friend_data friendship;
    public Color highlightedColor;
    
    Channel channel;
    /// <summary>
    /// Guards the one-time setup block in Init and is set to true at the end of that block.
    /// </summary>
    bool initialized = false;

    public IEnumerator Init(int num, YoutuberController y, Channel ch) {

        // Read before the rank is updated below, so the arrow comparison uses the previously
        // stored rank.
        long last_ranking = y.data.Last_ranking_calculed;

        if (!initialized) {
            channel = ch;
            youtuber = y;
            friendship = FriendData.GetByYoutuber(youtuber.GetID());

            nombre.text = y.name;
            seeChannel.SetActive(false);

            Game.instance.youtubeGen.GetPhoto(youtuber, delegate (Sprite s, Object o) {
                // The row may be destroyed before the photo arrives, so the sprite is assigned
                // only while avatar still exists.
                if (avatar != null) {
                    avatar.sprite = s;
                }
            });

            // ch.Type is used directly as an index, so it must lie within channelTypeSprites.
            channelTypeIcon.sprite = channelTypeSprites[ch.Type];

            if (youtuber.GetID() == Engine.Get().youtuber.GetID()) {
                GetComponent<Image>().color = highlightedColor;
            } else {
                GetComponent<Image>().color = Color.white;
            }

            initialized = true;
        }

        nombreCanal.text = ch.Name;
        int rank = num;
        number.text = LocaleManager.formatNumberShort(rank, 0);
        // Saves only when the rank has changed, which avoids a write on every refresh.
        if (y.data.Last_ranking_calculed != rank) {
            y.data.Last_ranking_calculed = rank;
            y.Save();
        }

        // A stored rank of 0 means there is no earlier rank, so no arrow is shown. Lower numbers
        // rank higher: last 7 and now 3 shows the up arrow, last 3 and now 7 shows the down arrow,
        // and equal ranks show neither.
        if (last_ranking == 0) {
            arrowUp.SetActive(false);
            arrowDown.SetActive(false);
        } else if (last_ranking > rank) {
            arrowUp.SetActive(true);
            arrowDown.SetActive(false);
        } else if (last_ranking < rank) {
            arrowUp.SetActive(false);
            arrowDown.SetActive(true);
        } else {
            arrowUp.SetActive(false);
            arrowDown.SetActive(false);
        }

        Network_user netuser = NetworkDAO.GetNetworkChannel(ch.Id);

        Network net;

        if (netuser != null) {
            net = NetworkDAO.GetNetwork(netuser.Id_network);
            networkIcon.gameObject.SetActive(true);
            // Network ids map to icons offset by one, so id 1 uses network_icons[0].
            networkIcon.sprite = network_icons[net.Id - 1];

            networkName.gameObject.SetActive(true);
            networkName.text = net.Name;
        } else {
            networkIcon.gameObject.SetActive(false);
            networkName.gameObject.SetActive(false);
        }

        numSubs.text = LocaleManager.formatNumberShortDigits(ch.Subscribers, 0, 4);
        numViews.text = LocaleManager.formatNumberShortDigits(ch.Views, 0, 5);
        yield break;
    }

    public void ButtonAddSocial()
    {
        // Sends the FollowFB action for the friendship loaded in Init, then swaps the add button
        // for the already-friends marker without waiting for a result.
        Game.instance.GetEngine().npc.PerformAction(null, null, FriendData.EFriendActions.FollowFB, null, friendship);
        addFriendButton.SetActive(false);
        alreadyFriends.SetActive(true);
    }


    public void ButtonVerCanal()
    {

    }

    public void ButtonVerPerfil()
    {
        ((UIMyInfoScreen)UIController.instance.popups[(int)UIController.EPopup.Stats]).SetYoutuber(youtuber);
        UIController.instance.ShowScreen(UIController.EPopup.Stats);
    }

   
}
