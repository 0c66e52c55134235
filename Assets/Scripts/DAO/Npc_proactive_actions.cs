/*
 * Thin subclass of DAOData.Npc_proactive_actions that forwards an empty constructor and a row
 * constructor. It also gives each identifier in Fields a fixed index.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Npc_proactive_actions : DAOData.Npc_proactive_actions
	{
		public Npc_proactive_actions() : base() { }
		protected internal Npc_proactive_actions(DataRow dr) : base(dr) { }

		public enum Fields
		{
			Id = 0,
			Affinity_max = 1,
			Affinity_min = 2,
			Npc_action = 3,
			Only_not_engaged = 4,
			Probablility = 5,
			Relation = 6
		}
	}
}
