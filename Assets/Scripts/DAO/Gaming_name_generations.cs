using System.Collections.Generic;
using System.Data;

namespace DAO
{
    [System.Serializable]
    public class Gaming_name_generations : List<Gaming_name_generation>
    {
        private readonly Gaming_name_generation.ConcurrencyOptions _concurrency;

        /// <summary>
        /// This List type of object utilizes the Concurrency Options passed in
        /// </summary>
        /// <param name="concurrency">Determines if concurrency is ignored (normal) or strictly handled</param>
        public Gaming_name_generations(Gaming_name_generation.ConcurrencyOptions concurrency)
        {
            // Every item later built by Load receives this option, so all items in one list share
            // the same concurrency mode.
            _concurrency = concurrency;
        }

        /// <summary>
        /// This method instantiates a List object ignoring any concurrency constraints.
        /// </summary>
        public Gaming_name_generations()
        {
            // Default is Ignore, so items loaded through this list never take a snapshot and Save
            // never checks for changes by others.
            _concurrency = Gaming_name_generation.ConcurrencyOptions.Ignore;
        }

        #region Data Access Methods
        /// <summary>
        /// This method loads the List of Gaming_name_generations using a DataRowCollection
        /// </summary>
        /// <param name="dataRows">The DataRowCollection object that must be defined before calling</param>
        protected void Load(DataRowCollection dataRows)
        {
            // Clearing first makes each Get call replace the list contents rather than append to
            // them.
            this.Clear();
            foreach (DataRow dr in dataRows)
                this.Add(new Gaming_name_generation(dr, _concurrency));
        }

        /// <summary>
        /// This method gets a list of Gaming_name_generations using a sql statement
        /// </summary>
        /// <param name="sql">A sql statement (Example: SELECT * FROM Table WHERE id = @val1 and type = @val2 and number_of_tables > @val3)</param>
        /// <param name="sqlParams">The sql parameters that go along with the sql statements (Example: sqlParams = long, string, double @val1, @val2, @val3; Note: When using @val magic strings, must be in order sent into object)</param>
        public void GetBySqlStatement(string sql, params object[] sqlParams)
        {
            // Placeholders {0}, {1}, or '{0}' in sql are rewritten to @val1, @val2 and bound in
            // order, so parameter order must match placeholder numbers.
            DataTable dTable = Gaming_name_generation.GetBySqlStatement(sql, sqlParams);
            // A null table, when the statement yields no result set, leaves the list as it was
            // instead of clearing it.
            if (dTable != null)
                this.Load(dTable.Rows);
        }

        /// <summary>
        /// This method gets a list of Gaming_name_generations filling in all of the fields of objects in the list
        /// </summary>
        public void GetAll()
        {
            // Items built here hold every column, so they are not read-only and can be saved
            // without forceSave.
            DataTable dt = Gaming_name_generation.GetAll();
            if (dt != null)
                this.Load(dt.Rows);
        }
        #endregion
    }
}
