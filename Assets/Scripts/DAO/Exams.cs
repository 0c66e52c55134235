/*
 * List of Exam rows, one per row returned by DAOData.Exam.GetBySqlStatement.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Exams : List<Exam>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Replaces rather than appends.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Exam(dr));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Exam.GetBySqlStatement(sql, sqlParams);
			// On a null result Load is skipped and the earlier rows stay.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
