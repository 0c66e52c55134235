/*
 * Wraps DAOData.Action_card as a record type with a public parameterless constructor, a DataRow
 * constructor and a Fields enum. Action_cards builds instances through the DataRow constructor,
 * which is reachable only inside the assembly or from subclasses.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Action_card : DAOData.Action_card
	{
		public Action_card() : base() { }
		protected internal Action_card(DataRow dr) : base(dr) { }

		/// <summary>
		/// Numbered consecutively from 0, with Id first and the other members in alphabetical
		/// order.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Channel_type = 1,
			Copyright = 2,
			Energy_cost = 3,
			Min_level = 4,
			Section = 5,
			Skill = 6,
			Skill2 = 7,
			Skill2_points = 8,
			Skill_points = 9,
			Target_age = 10,
			Target_gender = 11,
			Target_style = 12,
			Target_tone = 13,
			Title = 14
		}
	}
}
