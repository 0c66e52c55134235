/*
 * Record type over DAOData.Food_owned, built from rows by Food_owneds.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Food_owned : DAOData.Food_owned
	{
		public Food_owned() : base() { }
		protected internal Food_owned(DataRow dr) : base(dr) { }

		/// <summary>
		/// Ordinals run from 0 to 3.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Id_food = 1,
			Id_savegame = 2,
			Quantity = 3
		}
	}
}
