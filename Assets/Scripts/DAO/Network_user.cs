/*
 * Record type over DAOData.Network_user, built from rows by Network_users.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Network_user : DAOData.Network_user
	{
		public Network_user() : base() { }
		protected internal Network_user(DataRow dr) : base(dr) { }

		/// <summary>
		/// Numbered from 0 to 12, Id first and the rest alphabetical, so inserting a member shifts
		/// the later values.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Banned = 1,
			Date_banned = 2,
			Id_channel = 3,
			Id_network = 4,
			Id_savegame = 5,
			Id_youtuber = 6,
			Month_encargos = 7,
			Month_events = 8,
			Month_money = 9,
			Month_subs = 10,
			Month_videos = 11,
			Month_views = 12
		}
	}
}
