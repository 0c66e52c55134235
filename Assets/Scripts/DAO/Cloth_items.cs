/*
 * List of Cloth_item rows, filled from a SQL statement or from GetAll. It stamps every row it
 * creates with one concurrency option chosen when the list is constructed.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Cloth_items : List<Cloth_item>
	{
		/// <summary>
		/// Readonly, so all loads through this list use the same option.
		/// </summary>
		private readonly Cloth_item.ConcurrencyOptions _concurrency; 

		public Cloth_items(Cloth_item.ConcurrencyOptions concurrency)
		{
			_concurrency = concurrency; 
		}
		
		public Cloth_items()
		{
			// With no option given, rows get Ignore.
			_concurrency = Cloth_item.ConcurrencyOptions.Ignore; 
		}

		protected void Load(DataRowCollection dataRows)
		{
			// Clears first, so each load replaces the contents.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Cloth_item(dr, _concurrency));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Cloth_item.GetBySqlStatement(sql, sqlParams);
			// A null table skips Load and keeps the previous rows.
			if (dataTable != null)
				Load(dataTable.Rows);
		}

		public void GetAll()
		{
			// Same null handling as GetBySqlStatement.
			DataTable dataTable = DAOData.Cloth_item.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
