/*
 * List of Course_state rows built from DAOData.Course_state.GetBySqlStatement.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Course_states : List<Course_state>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Each load replaces, never appends.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Course_state(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Course_state.GetBySqlStatement(sql, sqlParams);
			// Skipped on a null table, so the old contents remain.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
