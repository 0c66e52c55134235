/*
 * Record type over DAOData.Network. Its only constructor takes a DataRow and is reachable inside
 * the assembly, where Networks uses it.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Network : DAOData.Network
	{
		protected internal Network(DataRow dr) : base(dr) { }

		/// <summary>
		/// Ordinals run from 0 to 10 in declaration order.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Cond_encargos_month = 1,
			Cond_events_month = 2,
			Cond_subs_month = 3,
			Cond_views_month = 4,
			Cpm = 5,
			Encargos = 6,
			Events = 7,
			Name = 8,
			Req_min_subs = 9,
			Strike_protection = 10
		}
	}
}
