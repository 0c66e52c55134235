/*
 * Food record that forwards each constructor to DAOData.Food_data, adding the concurrency and
 * field enums those constructors use.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Food_data : DAOData.Food_data
	{
		public Food_data() : base() { }
		public Food_data(long id) : base(id) { }
		public Food_data(long id, List<Fields> fields) : base(id, fields) { }
		/// <summary>
		/// The DataRow constructors are protected internal, so only subclasses and code in this
		/// assembly can wrap an already fetched row.
		/// </summary>
		protected internal Food_data(DataRow dr) : base(dr) { }
		
		public Food_data(ConcurrencyOptions concurrency) : base(concurrency) { }
		public Food_data(long id, ConcurrencyOptions concurrency) : base(id, concurrency) { }
		public Food_data(long id, List<Fields> fields, ConcurrencyOptions concurrency) : base(id, fields, concurrency) { }
		protected internal Food_data(DataRow dr, ConcurrencyOptions concurrency) : base(dr, concurrency) { }

		public enum ConcurrencyOptions
		{
			Ignore = 0,
			Strict = 1
		}

		/// <summary>
		/// Fields values pick columns for the partial-load constructors.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Type = 1,
			Price = 2,
			Hunger_reward = 3,
			Level = 4,
			House = 5,
			Motivation = 6,
			Name = 7,
			Endless = 8,
			Solid = 9
		}
	}
}
