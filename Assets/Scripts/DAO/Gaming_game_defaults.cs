/*
 * List of Gaming_game_default rows loaded from a SQL statement or from
 * DAOData.Gaming_game_default.GetAll. Each row is built with the concurrency option stored when
 * the list was created, and that option defaults to Ignore.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Gaming_game_defaults : List<Gaming_game_default>
	{
		/// <summary>
		/// Readonly, so every load through this list applies the same option.
		/// </summary>
		private readonly Gaming_game_default.ConcurrencyOptions _concurrency; 

		public Gaming_game_defaults(Gaming_game_default.ConcurrencyOptions concurrency)
		{
			_concurrency = concurrency; 
		}
		
		public Gaming_game_defaults()
		{
			// No option given, so rows get Ignore.
			_concurrency = Gaming_game_default.ConcurrencyOptions.Ignore; 
		}

		protected void Load(DataRowCollection dataRows)
		{
			// Each load clears first, so no rows accumulate across calls.
			Clear();
			foreach (DataRow dr in dataRows)
			{
				// The stored option goes to every row constructor.
				this.Add(new Gaming_game_default(dr, _concurrency));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Gaming_game_default.GetBySqlStatement(sql, sqlParams);
			// A null table skips Load and the list keeps its old rows.
			if (dataTable != null)
				Load(dataTable.Rows);
		}

		public void GetAll()
		{
			// Same null handling, with no caller SQL.
			DataTable dataTable = DAOData.Gaming_game_default.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
