/*
 * Situation card record forwarding all eight constructors to DAOData.Situation_card; it adds the
 * concurrency choice and the column names used for partial loads.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Situation_card : DAOData.Situation_card
	{
		public Situation_card() : base() { }
		public Situation_card(long id) : base(id) { }
		public Situation_card(long id, List<Fields> fields) : base(id, fields) { }
		/// <summary>
		/// Wraps a row that has already been fetched, as a list loader would pass it.
		/// </summary>
		protected internal Situation_card(DataRow dr) : base(dr) { }
		
		public Situation_card(ConcurrencyOptions concurrency) : base(concurrency) { }
		public Situation_card(long id, ConcurrencyOptions concurrency) : base(id, concurrency) { }
		public Situation_card(long id, List<Fields> fields, ConcurrencyOptions concurrency) : base(id, fields, concurrency) { }
		protected internal Situation_card(DataRow dr, ConcurrencyOptions concurrency) : base(dr, concurrency) { }

		public enum ConcurrencyOptions
		{
			Ignore = 0,
			Strict = 1
		}

		/// <summary>
		/// Min_user_level, Skill_improve and Skill_value are among the columns a Fields list can
		/// select alone.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Video_type = 1,
			Title = 2,
			Section = 3,
			Channel = 4,
			Channel_type_filter = 5,
			Min_user_level = 6,
			Skill_improve = 7,
			Skill_value = 8
		}
	}
}
