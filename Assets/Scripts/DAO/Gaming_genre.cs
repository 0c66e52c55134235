/*
 * Record type over DAOData.Gaming_genre. It can be constructed by id, or from a DataRow inside the
 * assembly.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Gaming_genre : DAOData.Gaming_genre
	{
		public Gaming_genre(long id) : base(id) { }
		protected internal Gaming_genre(DataRow dr) : base(dr) { }

		/// <summary>
		/// Ordinals run from 0 to 4.
		/// </summary>
		public enum Fields
		{
			Id = 0,
			Target_age = 1,
			Target_know_entertain = 2,
			Target_serious_humor = 3,
			Target_sex = 4
		}
	}
}
