/*
 * Thin subclass of DAOData.Npc_response_action that exposes its parameterless and row
 * constructors, with a Fields enum giving each identifier a fixed index from 0 to 7.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Npc_response_action : DAOData.Npc_response_action
	{
		public Npc_response_action() : base() { }
		protected internal Npc_response_action(DataRow dr) : base(dr) { }

		public enum Fields
		{
			Id = 0,
			Dispersion_affinity = 1,
			Inc_affinity_constant = 2,
			Inc_affinity_per_day = 3,
			Inc_relation = 4,
			Inc_social_life = 5,
			Min_affinity = 6,
			Name = 7
		}
	}
}
