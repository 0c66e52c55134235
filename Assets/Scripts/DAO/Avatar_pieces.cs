/*
 * List of Avatar_piece rows built from the result of DAOData.Avatar_piece.GetBySqlStatement.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Avatar_pieces : List<Avatar_piece>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Clearing makes every load a full replace.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Avatar_piece(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Avatar_piece.GetBySqlStatement(sql, sqlParams);
			// A null table leaves the earlier contents in place.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
