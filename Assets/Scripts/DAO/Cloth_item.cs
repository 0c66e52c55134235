/*
 * Record type over DAOData.Cloth_item. It offers constructors by id, by id plus a list of Fields,
 * and from a DataRow, and each has a twin that also takes ConcurrencyOptions. Every argument is
 * forwarded unchanged to the base.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Cloth_item : DAOData.Cloth_item
	{
		public Cloth_item() : base() { }
		public Cloth_item(long id) : base(id) { }
		/// <summary>
		/// The fields list is typed with this class's own Fields enum and is passed to the base as
		/// given.
		/// </summary>
		public Cloth_item(long id, List<Fields> fields) : base(id, fields) { }
		protected internal Cloth_item(DataRow dr) : base(dr) { }
		
		public Cloth_item(ConcurrencyOptions concurrency) : base(concurrency) { }
		public Cloth_item(long id, ConcurrencyOptions concurrency) : base(id, concurrency) { }
		public Cloth_item(long id, List<Fields> fields, ConcurrencyOptions concurrency) : base(id, fields, concurrency) { }
		/// <summary>
		/// Cloth_items uses this overload so that every loaded row carries the list's concurrency
		/// option.
		/// </summary>
		protected internal Cloth_item(DataRow dr, ConcurrencyOptions concurrency) : base(dr, concurrency) { }

		/// <summary>
		/// Ignore = 0 and Strict = 1; Cloth_items falls back to Ignore when it is given no option.
		/// </summary>
		public enum ConcurrencyOptions
		{
			Ignore = 0,
			Strict = 1
		}

		/// <summary>
		/// Unlike most Fields enums here, the members are not alphabetical. Values follow
		/// declaration order from 0 to 22, so inserting a member renumbers every later one.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Price = 1,
			Level = 2,
			Reward_motivation = 3,
			Reward_social = 4,
			Reward_script = 5,
			Reward_interpret = 6,
			Reward_audio = 7,
			Reward_edition = 8,
			Reward_effects = 9,
			Type = 10,
			Model = 11,
			Variation = 12,
			Color = 13,
			Num_house = 14,
			Sex = 15,
			Title = 16,
			Is_in_character_creation = 17,
			Store_icon_path = 18,
			Dresscode = 19,
			Dresscode_color = 20,
			Key = 21,
			Buy_location = 22
		}
	}
}
