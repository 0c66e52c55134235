/*
 * Fills a list of Gaming_platform objects from DataTables returned by DAOData.Gaming_platform, via
 * a caller-supplied SQL statement or all rows. Each item gets the concurrency option fixed at
 * construction, Ignore by default.
 */
using System;
using System.Collections.Generic;
using System.Data; 
using System.Data.SqlClient; 

namespace DAO
{	
	[Serializable]
	public class Gaming_platforms : List<Gaming_platform>
	{
		private readonly Gaming_platform.ConcurrencyOptions _concurrency; 

		public Gaming_platforms(Gaming_platform.ConcurrencyOptions concurrency)
		{
			_concurrency = concurrency; 
		}
		
		public Gaming_platforms()
		{
			_concurrency = Gaming_platform.ConcurrencyOptions.Ignore; 
		}

		/// <summary>
		/// Clears first, so after a query the list holds only that query's rows.
		/// </summary>
		protected void Load(DataRowCollection dataRows)
		{
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Gaming_platform(dr, _concurrency));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Gaming_platform.GetBySqlStatement(sql, sqlParams);
			// A null table skips Load, leaving earlier contents in place.
			if (dataTable != null)
				Load(dataTable.Rows);
		}

		public void GetAll()
		{
			DataTable dataTable = DAOData.Gaming_platform.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
