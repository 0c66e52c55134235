/*
 * Fills one member row from a network membership record. It builds a Youtuber and a Channel from
 * the record's ids, then shows the name, channel name, position and monthly subscriber and view
 * counts, and requests the avatar. The YoutuberController created in Fill is kept so that
 * ButtonVerPerfil can open the stats popup for that person.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DAO;

public class UIBoxMember : MonoBehaviour {

    public Text number;
    public Text nombre;
    public Text channelName;
    public Image avatar;

    public Text numViews;
    public Text numSubs;

    YoutuberController youtuber;
    Friend_data friendship;
    Channel channel;

    public IEnumerator Fill( int num, Network_user user) {
        Youtuber y = new Youtuber(user.Id_youtuber);

        Channel ch = new Channel(user.Id_channel);

        youtuber = new YoutuberController();
        youtuber.Init(y);

        nombre.text = y.Name;
        channelName.text = ch.Name;
        number.text = LocaleManager.formatNumberShort(num, 0);

        numSubs.text = LocaleManager.formatNumberShort(user.Month_subs, 0);
        numViews.text = LocaleManager.formatNumberShort(user.Month_views, 0);

        // The sprite is delivered through the callback, so the avatar can change after the texts
        // have been set.
        Game.instance.youtubeGen.GetPhoto(youtuber, delegate (Sprite s, Object o) {
            avatar.sprite = s;
        });
        yield break;
    }

    public void ButtonVerPerfil()
    {
        ((UIMyInfoScreen)UIController.instance.popups[(int)UIController.EPopup.Stats]).SetYoutuber(youtuber);
        UIController.instance.ShowScreen(UIController.EPopup.Stats);
    }
}
