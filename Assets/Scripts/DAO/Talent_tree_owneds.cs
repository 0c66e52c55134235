/*
 * List of Talent_tree_owned with two loading paths: a caller-supplied SQL statement or the whole
 * table. Both go through DAOData.Talent_tree_owned and then Load, which clears the list and
 * rebuilds one entry per row; a null table leaves the list as it was.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Talent_tree_owneds : List<Talent_tree_owned>
	{
		protected void Load(DataRowCollection dataRows)
		{
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Talent_tree_owned(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Talent_tree_owned.GetBySqlStatement(sql, sqlParams);
			if (dataTable != null)
				Load(dataTable.Rows);
		}

		public void GetAll()
		{
			DataTable dataTable = DAOData.Talent_tree_owned.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
