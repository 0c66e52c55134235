/*
 * Course catalogue held as a list, rebuilt from every row by GetAll.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Courses : List<Course>
	{
		protected void Load(DataRowCollection dataRows)
		{
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Course(dr));
			}
		}

		public void GetAll()
		{
			DataTable dataTable = DAOData.Course.GetAll();
			// A null table skips Load, so the earlier list stays as it was.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
