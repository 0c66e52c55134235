/*
 * Record type over DAOData.Action_card_owned. Action_card_owneds uses the DataRow constructor to
 * build one element per query row.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Action_card_owned : DAOData.Action_card_owned
	{
		public Action_card_owned() : base() { }
		protected internal Action_card_owned(DataRow dr) : base(dr) { }

		public enum Fields
		{
			Id = 0,
			Card_read = 1,
			Id_card = 2,
			Id_savegame = 3
		}
	}
}
