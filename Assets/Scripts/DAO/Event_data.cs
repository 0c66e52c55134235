/*
 * Record type over DAOData.Event_data. It can be constructed by id, or from a DataRow inside the
 * assembly, and it has no parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Event_data : DAOData.Event_data
	{
		public Event_data(long id) : base(id) { }
		protected internal Event_data(DataRow dr) : base(dr) { }

		/// <summary>
		/// Numbered from 0 to 23, with Id first and the rest alphabetical. The value a member has
		/// depends on its position, so adding a member shifts the later values.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Cost_base = 1,
			Dresscode = 2,
			Dresscode_color = 3,
			Energy_per_hour = 4,
			Fame_max = 5,
			Fixed_day = 6,
			Goal_promotion = 7,
			Goal_relation = 8,
			Hunger_per_hour = 9,
			Level_req = 10,
			Min_relation = 11,
			Motivation_per_hour = 12,
			Name_literal = 13,
			Name_num_literals = 14,
			Num_friends = 15,
			Percent_professional = 16,
			Regenerate = 17,
			Social_per_hour = 18,
			Time = 19,
			Type = 20,
			Weight_dresscode = 21,
			Weight_promotion = 22,
			Weight_relation = 23
		}
	}
}
