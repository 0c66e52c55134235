/*
 * Thin subclass of DAOData.Story_data with an id constructor and a row constructor but no
 * parameterless one, plus its Fields enum.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Story_data : DAOData.Story_data
	{
		public Story_data(long id) : base(id) { }
		protected internal Story_data(DataRow dr) : base(dr) { }

		public enum Fields
		{
			Id = 0,
			Can_repeat = 1,
			Condition1_min_val = 2,
			Condition2_min_val = 3,
			Duration = 4,
			Name = 5,
			Param1 = 6,
			Param2 = 7
		}
	}
}
