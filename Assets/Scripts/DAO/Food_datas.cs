/*
 * List of Food_data rows loaded from a SQL statement or from DAOData.Food_data.GetAll. Every row
 * it creates receives the concurrency option fixed when the list was constructed.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Food_datas : List<Food_data>
	{
		/// <summary>
		/// Readonly, so one list can never mix options across loads.
		/// </summary>
		private readonly Food_data.ConcurrencyOptions _concurrency; 

		public Food_datas(Food_data.ConcurrencyOptions concurrency)
		{
			_concurrency = concurrency; 
		}
		
		public Food_datas()
		{
			// The parameterless constructor picks Ignore.
			_concurrency = Food_data.ConcurrencyOptions.Ignore; 
		}

		protected void Load(DataRowCollection dataRows)
		{
			// Clears first, so each load is a full replace.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				// Passes the list's option into each row.
				this.Add(new Food_data(dr, _concurrency));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Food_data.GetBySqlStatement(sql, sqlParams);
			// A null table keeps the previous rows.
			if (dataTable != null)
				Load(dataTable.Rows);
		}

		public void GetAll()
		{
			// Same null handling as the SQL overload.
			DataTable dataTable = DAOData.Food_data.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
