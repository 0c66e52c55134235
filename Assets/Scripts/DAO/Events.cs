/*
 * Event rows loaded by SQL or in full; each load empties the list and refills it, one Event per
 * row, with the concurrency mode given at construction.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Events : List<Event>
	{
		private readonly Event.ConcurrencyOptions _concurrency; 

		public Events(Event.ConcurrencyOptions concurrency)
		{
			_concurrency = concurrency; 
		}
		
		public Events()
		{
			// Without an argument, rows are built with Ignore.
			_concurrency = Event.ConcurrencyOptions.Ignore; 
		}

		protected void Load(DataRowCollection dataRows)
		{
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Event(dr, _concurrency));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Event.GetBySqlStatement(sql, sqlParams);
			// A null table skips Load, so the old rows stay.
			if (dataTable != null)
				Load(dataTable.Rows);
		}

		public void GetAll()
		{
			DataTable dataTable = DAOData.Event.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
