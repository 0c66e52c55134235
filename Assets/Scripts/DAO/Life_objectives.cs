/*
 * List of Life_objective rows. It loads only through DAOData.Life_objective.GetAll and has no
 * SQL-statement loader.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Life_objectives : List<Life_objective>
	{
		protected void Load(DataRowCollection dataRows)
		{
			// Clears first, so repeated GetAll calls do not duplicate entries.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Life_objective(dr));
			}
		}

		public void GetAll()
		{
			DataTable dataTable = DAOData.Life_objective.GetAll();
			// A null table leaves the list as it was.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
