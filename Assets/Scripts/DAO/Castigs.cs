/*
 * List of Castig rows filled from DAOData.Castig.GetBySqlStatement, one element per row.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Castigs : List<Castig>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Replaces any earlier contents.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Castig(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Castig.GetBySqlStatement(sql, sqlParams);
			// On a null result the list is not touched.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
