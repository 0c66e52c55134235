using DAOData;
using System.Data;
using System.Collections.Generic;
namespace DAO
{
	/// <summary>
	/// Custom List based class to handle a collection of Agenda objects.
	/// </summary>
	[System.Serializable]
	public class Agendas : List<Agenda>
	{
		
		/// <summary>
		/// Every Agenda built by Load receives this setting, so it applies to the whole list.
		/// </summary>
		private readonly Agenda.ConcurrencyOptions _concurrency;

		public Agendas(Agenda.ConcurrencyOptions concurrency)
		{
			_concurrency = concurrency;
		}

		public Agendas()
		{
			// Without an explicit option, concurrent edits are ignored.
			_concurrency = Agenda.ConcurrencyOptions.Ignore;
		}

		#region Common load methods

		/// <summary>
		/// Clears the list and loads it's items by populating it with collection of Agenda items based on
		/// the rows found within the given DataRowCollection
		///
		/// This method can be used to create list from DataTable.Rows or from DataView.ToTable().Rows
		/// </summary>
		/// <param name="dataRows">The rows of a datatable to use as the source of data</param>
		protected void Load(DataRowCollection dataRows)
		{
			// Clearing first makes each load a full replacement, so repeated loads never
			// accumulate duplicates.
			Clear();

			foreach (DataRow dr in dataRows)
				Add(new Agenda(dr, _concurrency));
		}

		/// <summary>
		/// Clears the list and loads it's items by populating it with a collection of Agenda items based on the 
		/// supplied query, used to populate a dataset internally of this method.
		/// </summary>
		/// <param name="sql">a sql query that returns rows for a set of Agenda objects</param>
		/// <param name="sqlParams">an array of values for parameterized queries</param>
		public void GetBySqlStatement(string sql, params object[] sqlParams)
		{
			// The values in sqlParams fill the query's parameters; the rows are fetched into a
			// table before any item is built.
			DataTable dataTable = DAOData.Agenda.GetBySqlStatement(sql, sqlParams);

			// A null table leaves the list unchanged rather than cleared, so earlier items survive
			// a failed or empty lookup.
			if (dataTable != null)
				Load(dataTable.Rows);
		}
		#endregion

		#region To be used directly instead of the direct methods

		public void GetAll()
		{
			DataTable dataTable = DAOData.Agenda.GetAll();

			if (dataTable != null)
				Load(dataTable.Rows);
		}
		#endregion
	}
}
