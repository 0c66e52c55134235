/*
 * Record type over DAOData.Npc_cross_actions, built from rows by Npc_cross_actionss.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Npc_cross_actions : DAOData.Npc_cross_actions
	{
		public Npc_cross_actions() : base() { }
		protected internal Npc_cross_actions(DataRow dr) : base(dr) { }

		/// <summary>
		/// Ordinals run from 0 to 4.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Action = 1,
			Available = 2,
			Relation = 3,
			Via = 4
		}
	}
}
