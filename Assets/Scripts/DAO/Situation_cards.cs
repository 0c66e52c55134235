/*
 * List of Situation_card rows loaded by an SQL statement or a full-table query through
 * DAOData.Situation_card. Every entry is built with the concurrency option chosen when the list
 * was constructed.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAO
{	
	[Serializable]
	public class Situation_cards : List<Situation_card>
	{
		/// <summary>
		/// Fixed at construction and passed to every Situation_card that Load creates; the
		/// parameterless constructor uses Ignore.
		/// </summary>
		private readonly Situation_card.ConcurrencyOptions _concurrency; 

		public Situation_cards(Situation_card.ConcurrencyOptions concurrency)
		{
			_concurrency = concurrency; 
		}
		
		public Situation_cards()
		{
			_concurrency = Situation_card.ConcurrencyOptions.Ignore; 
		}

		protected void Load(DataRowCollection dataRows)
		{
			Clear();
			foreach (DataRow dr in dataRows)
			{
				this.Add(new Situation_card(dr, _concurrency));
			}
		}

		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			DataTable dataTable = DAOData.Situation_card.GetBySqlStatement(sql, sqlParams);
			if (dataTable != null)
				Load(dataTable.Rows);
		}

		public void GetAll()
		{
			DataTable dataTable = DAOData.Situation_card.GetAll();
			if (dataTable != null)
				Load(dataTable.Rows);
		}
	}
}
