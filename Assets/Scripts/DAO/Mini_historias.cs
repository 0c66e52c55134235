/*
 * List of Mini_historia rows filled from a SQL statement or from DAOData.Mini_historia.GetAll.
 * Every row it creates carries the concurrency option captured by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Mini_historias : List<Mini_historia>
	{
		/// <summary>
		/// Readonly and set once, so all loads share one option.
		/// </summary>
		private readonly Mini_historia.ConcurrencyOptions _concurrency; 

		public Mini_historias(Mini_historia.ConcurrencyOptions concurrency)
		{
			_concurrency = concurrency; 
		}
		
		public Mini_historias()
		{
			// The default is Ignore.
			_concurrency = Mini_historia.ConcurrencyOptions.Ignore; 
		}

		protected void Load(DataRowCollection dataRows)
		{
			// Each load clears first and replaces the contents.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				// The list's option is passed to each row constructor.
				this.Add(new Mini_historia(dr, _concurrency));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Mini_historia.GetBySqlStatement(sql, sqlParams);
			// A null table leaves the earlier rows.
			if (dataTable != null)
				Load(dataTable.Rows);
		}

		public void GetAll()
		{
			// Same null handling, without caller SQL.
			DataTable dataTable = DAOData.Mini_historia.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
