/*
 * Record type over DAOData.Decoration_item. It can be constructed from an id or, inside the
 * assembly, from a DataRow.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Decoration_item : DAOData.Decoration_item
	{
		public Decoration_item(long id) : base(id) { }
		protected internal Decoration_item(DataRow dr) : base(dr) { }

		/// <summary>
		/// Ordinals run from 0 to 5.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Buy_location = 1,
			Image_path = 2,
			Level = 3,
			Num_house = 4,
			Price = 5
		}
	}
}
