/*
 * Record type over DAOData.Gaming_game_owned, built from rows by Gaming_game_owneds.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Gaming_game_owned : DAOData.Gaming_game_owned
	{
		public Gaming_game_owned() : base() { }
		protected internal Gaming_game_owned(DataRow dr) : base(dr) { }

		/// <summary>
		/// Ordinals run from 0 to 3.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Id_game = 1,
			Id_savegame = 2,
			Purchasestate = 3
		}
	}
}
