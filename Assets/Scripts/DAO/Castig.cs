/*
 * Record type over DAOData.Castig, built from rows by Castigs.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Castig : DAOData.Castig
	{
		public Castig() : base() { }
		protected internal Castig(DataRow dr) : base(dr) { }

		/// <summary>
		/// Ordinals run from 0 to 3 in declaration order.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			End_date = 1,
			Enum_type = 2,
			Id_savegame = 3
		}
	}
}
