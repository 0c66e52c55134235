/*
 * Record type over DAOData.Channel_stats. It has only a parameterless constructor, so no DataRow
 * path is offered here.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Channel_stats : DAOData.Channel_stats
	{
		public Channel_stats() : base() { }

		/// <summary>
		/// Ordinals run from 0 to 8.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Day = 1,
			Dislikes = 2,
			Id_channel = 3,
			Likes = 4,
			Money = 5,
			Status = 6,
			Subs = 7,
			Views = 8
		}
	}
}
