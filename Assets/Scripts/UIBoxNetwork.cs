/*
 * Renders one network offer card with its CPM, strike protection, perks, monthly conditions and
 * minimum subscribers, then decides whether the join button can be used. Fill has to run before
 * OnJoinButton, because it stores the network, channel and callback that the button handler reads.
 * Joining goes through NetworkDAO and then calls the caller's callback.
 */
using UnityEngine;
using UnityEngine.UI;
using DAO;

public class UIBoxNetwork : MonoBehaviour {

    public Image icon;
    public Text title;

    public Text cpm;
    public Text strike_protection;

    public GameObject events;
    public GameObject encargos;

    public Text req_subs;

    public GameObject cond_views;
    public Text cond_views_num;

    public GameObject cond_subs;
    public Text cond_subs_num;

    public GameObject cond_events;
    public Text cond_events_num;

    public GameObject cond_encargos;
    public Text cond_encargos_num;

    public Button buttonJoin;

    Network net;
    Channel channel;
    Network_user netuser;

    OnNetworkJoined callback;

    public delegate void OnNetworkJoined();
	
    public void Fill(Network _net, Channel _channel, Network_user _netuser, OnNetworkJoined _callback) {
        net = _net;
        channel = _channel;

        callback = _callback;

        title.text = net.Name;
        icon.sprite = NetworkDAO.GetNetworkSprite(_net);

        cpm.text = LocaleManager.formatMoney(net.Cpm);
        strike_protection.text = net.Strike_protection + "%";

        // The event and encargo badges appear only when the network offers at least one.
        events.SetActive(net.Events > 0);
        encargos.SetActive(net.Encargos > 0);

        // Each monthly condition row is hidden when its value is zero or negative. For example,
        // Cond_views_month 0 hides cond_views, and 25000 shows it with the short-formatted count.
        if (net.Cond_views_month > 0) {
            cond_views.SetActive(true);
            cond_views_num.text = LocaleManager.formatNumberShort((float)net.Cond_views_month, 0);
        } else {
            cond_views.SetActive(false);
        }

        if (net.Cond_subs_month > 0) {
            cond_subs.SetActive(true);
            cond_subs_num.text = LocaleManager.formatNumberShort((float)net.Cond_subs_month, 0);
        } else {
            cond_subs.SetActive(false);
        }

        if (net.Cond_events_month > 0) {
            cond_events.SetActive(true);
            cond_events_num.text = LocaleManager.formatNumberShort((float)net.Cond_events_month, 0);
        } else {
            cond_events.SetActive(false);
        }

        if (net.Cond_encargos_month > 0) {
            cond_encargos.SetActive(true);
            cond_encargos_num.text = LocaleManager.formatNumberShort((float)net.Cond_encargos_month, 0);
        } else {
            cond_encargos.SetActive(false);
        }

        req_subs.text = LocaleManager.formatNumberShort(net.Req_min_subs, 0);
        buttonJoin.transform.FindChild("Text").GetComponent<Text>().text = LocaleManager.getLiteral("_button_join");

        bool available = false;

        // Banned memberships are included so that a ban can relabel the button. Any non-null
        // netuser, banned or not, also keeps the button disabled below.
        netuser = NetworkDAO.GetNetworkChannelEvenIfBanned(net.Id, channel.Id);
        if(netuser != null && netuser.Banned > 0) {
            buttonJoin.transform.FindChild("Text").GetComponent<Text>().text = LocaleManager.getLiteral("_button_banned");
        }

        // Joining needs all three conditions: no existing membership, enough subscribers, and
        // current_house of at least 3.
        if(netuser == null && channel.Subscribers >= net.Req_min_subs && Engine.Get().current_house >=3) {
            available = true;
        }
        buttonJoin.interactable = available;
    }

    public void OnJoinButton() {
        
        // Only the subscriber requirement is checked again at click time. The membership and house
        // checks depend on the button's interactable state set in Fill.
        if( channel.Subscribers >= net.Req_min_subs) {
            NetworkDAO.JoinNetwork(channel.Id_youtuber, channel.Id, net.Id);
            if( callback != null) {
                callback();
            }
        }

    }


}
