/*
 * Thin subclass of DAOData.Technology_owned that forwards empty and row constructors. Its Fields
 * enum gives eleven identifiers, from Id to Remaining_lifetime, fixed indices.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Technology_owned : DAOData.Technology_owned
	{
		public Technology_owned() : base() { }
		protected internal Technology_owned(DataRow dr) : base(dr) { }

		public enum Fields
		{
			Id = 0,
			Active = 1,
			Day_bought = 2,
			Has_mom = 3,
			Health = 4,
			Id_group = 5,
			Id_savegame = 6,
			Id_technology = 7,
			Last_config_selected = 8,
			Purchasestate = 9,
			Remaining_lifetime = 10
		}
	}
}
