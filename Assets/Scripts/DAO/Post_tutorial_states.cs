/*
 * List of Post_tutorial_state that loads only through an SQL statement. The sql text and its
 * parameters go to DAOData.Post_tutorial_state.GetBySqlStatement, and after the list is cleared
 * each returned row becomes one entry.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Post_tutorial_states : List<Post_tutorial_state>
	{
		protected void Load(DataRowCollection dataRows)
		{
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Post_tutorial_state(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Post_tutorial_state.GetBySqlStatement(sql, sqlParams);
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
