/*
 * Record type over DAOData.Cloth_owned, built from rows by Cloth_owneds.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Cloth_owned : DAOData.Cloth_owned
	{
		public Cloth_owned() : base() { }
		protected internal Cloth_owned(DataRow dr) : base(dr) { }

		/// <summary>
		/// Ordinals run from 0 to 2.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Id_cloth = 1,
			Id_savegame = 2
		}
	}
}
