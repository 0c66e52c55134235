/*
 * List of Gaming_genre rows filled from DAOData.Gaming_genre.GetBySqlStatement.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Gaming_genres : List<Gaming_genre>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Each load starts from an empty list.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Gaming_genre(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Gaming_genre.GetBySqlStatement(sql, sqlParams);
			// A null table leaves the old rows in place.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
