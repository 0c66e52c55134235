/*
 * List of Narrativa_pasos rows built from DAOData.Narrativa_pasos.GetBySqlStatement.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Narrativa_pasoss : List<Narrativa_pasos>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Each load starts from empty.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Narrativa_pasos(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Narrativa_pasos.GetBySqlStatement(sql, sqlParams);
			// A null result skips Load, so the earlier rows remain.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
