/*
 * Thin subclass of DAOData.Technology_item with id and row constructors but no parameterless one.
 * Its Fields enum lists fourteen identifiers, including the six Reward_ entries, at fixed indices
 * 0 to 13.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Technology_item : DAOData.Technology_item
	{
		public Technology_item(long id) : base(id) { }
		protected internal Technology_item(DataRow dr) : base(dr) { }

		public enum Fields
		{
			Id = 0,
			Image_path = 1,
			Model = 2,
			Model_level = 3,
			Num_house = 4,
			Price = 5,
			Reward_audio = 6,
			Reward_edition = 7,
			Reward_effects = 8,
			Reward_interpret = 9,
			Reward_rendering = 10,
			Reward_script = 11,
			Special_feature_1 = 12,
			Special_feature_2 = 13
		}
	}
}
