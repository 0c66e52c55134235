/*
 * Record type over DAOData.Decoration_owned. Decoration_owneds builds instances through the
 * DataRow constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Decoration_owned : DAOData.Decoration_owned
	{
		public Decoration_owned() : base() { }
		protected internal Decoration_owned(DataRow dr) : base(dr) { }

		/// <summary>
		/// Ordinals run from 0 to 3.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Id_decoration = 1,
			Id_savegame = 2,
			Purchasestate = 3
		}
	}
}
