using UnityEngine;
using DAO;
using System.Linq;

/// <summary>
/// NetworkDAO
/// A classe NetworkDAO abstrais le algúns métodos que soen facerse sobre as táboas de network.
/// Esta implementado con métodos estáticos, xa que entra a ser unha libraría que o Game e outras clases fan uso dela.
/// Sempre que teñan un obxeto de DAO.Network podemos o sacar toda a información deste e gardar o podemos actualizar.
/// </summary>
public class NetworkDAO
{

    /// <summary>
    /// Cached for the whole session: loaded once on first use and never reloaded, so rows added to
    /// the network table later are not seen here.
    /// </summary>
    static private DAO.Networks _staticNetworks = null;

    public NetworkDAO()
    {
    }
    
    public static DAO.Networks GetNetworks()
    {
        if (_staticNetworks == null)
        {
            _staticNetworks = new DAO.Networks();
            _staticNetworks.GetAll();
        }
        return _staticNetworks;
    }

    public static DAO.Network GetNetwork(long idn)
    {
        // Returns null when no network has that id; callers such as ResetMonthlyStats use the
        // result without checking.
        var selected = GetNetworks().Find(n=>n.Id == idn);

        if (selected != null)
            return selected;

        return null;
    }

    public static DAO.Network GetNetwork(DAO.Channel channel)
    {
        // Goes through GetNetworkChannel, so a channel whose only membership is banned gets null
        // here, as if it had no network.
        DAO.Network_user netuser = NetworkDAO.GetNetworkChannel(channel.Id);
        if (netuser != null)
        {
            var selected = GetNetworks().Find(n=>n.Id == netuser.Id_network);

            if (selected != null)
                return selected;
        }

        return null;
    }

    public static Sprite GetNetworkSprite(DAO.Network network)
    {
        Sprite[] sprites = Resources.LoadAll<Sprite>("Networks/icons_networks");
        // Network ids are 1-based indexes into the sprite sheet: id 3 uses sprites[2]. An id of 0
        // or below still reaches the indexer and throws.
        if(network.Id > sprites.Length)
            return null;

        return sprites[network.Id-1];
    }

    public static void JoinNetwork(long id_youtuber, long id_channel, long id_network) {

		Network_users network_users = new Network_users ();
		// A channel may have several rows in a savegame (for example a banned one and an active one); all are examined.
		network_users.GetBySqlStatement ("select * from network_user where id_savegame={0} and id_channel={1};", new object[]{Engine.GetSavegame(), id_channel});
		if (network_users.Count > 0) {
			foreach (Network_user nu in network_users) {
				if (nu.Id_network == id_network) {
					// The channel is already in this network, banned or not, so nothing is inserted
					// and the narrative step is not triggered.
					return;
				}
			}
			// Switching networks removes the old membership only if it is not banned. A banned row
			// is kept so the ban keeps counting until DeleteBanneds clears it.
			foreach (Network_user nu in network_users) {
				if (nu.Banned == 0) {
					nu.Delete ();
				}
			}
		}

		Network_user network_user = new Network_user ();
		network_user.Id_channel = id_channel;
		network_user.Id_network = id_network;
		network_user.Id_youtuber = id_youtuber;
		network_user.Banned = 0;
		network_user.Date_banned = 0;
		network_user.Month_money = 0;
		network_user.Month_subs = 0;
		network_user.Month_videos = 0;
		network_user.Month_views = 0;
		network_user.Month_events = 0;
		network_user.Month_encargos = 0;
		network_user.Id_savegame = Game.instance.GetEngine().savegameData.Id;
		network_user.Save ();
        // Joining any network counts as the Casa4_Cambiar narrative step.
        Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa4_Cambiar, true);

    }
		
    /// <summary>
    /// DeleteBanneds
    /// Si pasaron mas de 7 dias desde el baneo, entonces se considera que no lo quiere mas en la network borramos la row
    /// </summary>
    public static void DeleteBanneds() {
        // A ban is lifted by deleting the row once it is more than 7 days old: banned on day 10,
        // the row goes when current_day passes 17.
        DAO.SQL.ExecuteNonQuery("delete from network_user where banned>0 and date_banned<{0} and id_savegame={1};", new object[]{Engine.Get().current_day - 7.0f, Engine.GetSavegame()});
    }
		
		
    /// <summary>
    /// ResetMonthlyStats, reseteamos los stats del mes de cada network_user
    /// En este mismo timepo cada network_user check que cumple los requerimientos minimos, y sino se le banea
    /// </summary>
    public static void ResetMonthlyStats() {
        DAO.Network_users network_users = new DAO.Network_users ();
        network_users.GetBySqlStatement ("select * from network_user where id_youtuber={0} and id_savegame={1};", new object[]{Engine.Get().youtuber.GetID(), Engine.GetSavegame()});
        foreach(DAO.Network_user n in network_users) {
			DAO.Network net = NetworkDAO.GetNetwork (n.Id_network);
			// Any one target missed bans the member. Month_money and Month_videos are never
			// checked. Rows already banned are checked and re-stamped too, which moves their ban
			// date forward.
			if (net.Cond_encargos_month > n.Month_encargos || net.Cond_events_month > n.Month_events || net.Cond_subs_month > n.Month_subs || net.Cond_views_month > n.Month_views) {
                n.Banned = 1;
                // Date_banned is compared against current_day minus 7 in DeleteBanneds, so it must
                // be in the same day units.
                n.Date_banned = Game.instance.GetEngine().current_day;
                n.Save();
                Sprite spriteN_old = NetworkDAO.GetNetworkSprite(net);
                UIController.instance.ShowGenericPopupHomo(net.Name,
                LocaleManager.getLiteral("_banned_from_network"), spriteN_old, (bool ok) =>{;}, -1.0f);
            }
        }

		// resetemos las estadisticas ahora
        DAO.SQL.ExecuteNonQuery("update network_user set month_money = 0, month_subs = 0, month_videos = 0, month_views = 0, month_events = 0, month_encargos = 0 where id_savegame={0};", new object[]{Engine.GetSavegame()});
    }
		
		
    /// <summary>
    /// FindBestNetwork, encuentra la mejor network a la qual acceder y que no esté baneado de ella (retorna null si no encuentra nada)
    /// Usamos como númerico los subs del youtuber para ver esto
    /// </summary>
    public static DAO.Network FindBestNetwork(long subs) {
        DAO.Networks networks = new DAO.Networks ();
        // The comparison is strict, so a network needing exactly as many subs as given is skipped.
        // Ban status is not checked here, and there is no savegame filter.
        networks.GetBySqlStatement ("select * from network where req_min_subs<{0} order by req_min_subs desc limit 1;", new object[]{subs});
        if (networks.Count > 0)
            return networks[0];
        return null;
    }

    /// <summary>
    /// Usado por el code y el display, te devuelve la row del network_user para el id_channel (null sino encuentra)
    /// </summary>
    public static DAO.Network_user GetNetworkChannel(long id_channel) {
		Network_users network_users = new Network_users ();
		// Banned rows are excluded, so a banned channel counts as having no network for stats,
		// display and GetNetwork.
		network_users.GetBySqlStatement ("select * from network_user where id_savegame={0} and id_channel={1} and banned=0;", new object[]{Engine.GetSavegame(), id_channel});
        if (network_users.Count > 0)
            return network_users[0];
        return null;
    }

    /// <summary>
    /// Usado por el code y el display, te devuelve la row del network_user para el id_channel (null sino encuentra)
    /// </summary>
    public static DAO.Network_user GetNetworkChannelEvenIfBanned(long id_network, long id_channel) {
        DAO.Network_users network_users = new DAO.Network_users ();
        network_users.GetBySqlStatement ("select * from network_user where id_savegame={0} and id_channel={1} and id_network={2};", new object[]{Engine.GetSavegame(), id_channel, id_network});
        if (network_users.Count > 0)
            return network_users[0];
        return null;
    }
		
    /// <summary>
    /// Usado por el code y el display, te devuelve tots los network_users para el id_network
    /// </summary>
    public static DAO.Network_users GetNetworkMembers(long id_network) {
        DAO.Network_users network_users = new DAO.Network_users ();
        // Members are ranked by this month's views, best first, and the list includes banned rows.
        network_users.GetBySqlStatement ("select * from network_user where id_savegame={0} and id_network={1} order by month_views desc;", new object[]{Engine.GetSavegame(), id_network});
        return network_users;
    }
		
		
    /// <summary>
    /// Usado por el code y el display, te devuelve true si estas en la network 5, sino false
    /// </summary>
    public static bool ImInTheBestNetwork(long id_channel) {
		DAO.Network_user nu = GetNetworkChannel (id_channel);
		// Network 5 is treated as the top network.
		if (nu != null && nu.Id_network == 5)
			return true;
		return false;
    }

    /// <summary>
    /// Devuelve las estadisticas totales dela red segun el id de la misma i el savegame actual utilizado
    /// </summary>
    public static DAO.Network_user GetNetworkStats(long id_network) {
        DAO.Network_users network_users = new DAO.Network_users();
		// An aggregate query always returns one row, so [0] is safe to read. With no members the
		// sums come back as SQL NULL.
		network_users.GetBySqlStatement ("select sum(month_views) as month_views, sum(month_subs) as month_subs, sum(month_videos) as month_videos, sum(month_money) as month_money, sum(month_events) as month_events, sum(month_encargos) as month_encargos from network_user where id_savegame={0} and id_network={1} order by month_views desc;", new object[]{Engine.GetSavegame(), id_network});
        return network_users[0];
    }

		
    /// <summary>
    /// UpdateNetworkMemberStats, cuando se realiza un video en un canal, este metodo se llama para updatear las networks
    /// </summary>
    public static DAO.Network_user UpdateNetworkMemberStats(long id_channel, long views, long subs, float money) {
		// Only active, unbanned memberships accumulate stats; for anyone else this returns null
		// and saves nothing.
		DAO.Network_user nu = GetNetworkChannel (id_channel);
		if (nu != null) {
			nu.Month_views += views;
			nu.Month_subs += subs;
			nu.Month_videos ++;
			nu.Month_money += money;
			nu.Save();
		}
        return nu;
    }


    public static int CalcularMulta(DAO.Video video)
    {
        float precio_multa = 4 * video.Copyright * Game.instance.GetEngine().youtuber.mainLevel;

        return (int)precio_multa;

    }
}
