using System.Collections.Generic;
using System.Data;

namespace DAO
{
    /// <summary>
    /// Concrete type callers use; every constructor forwards to the DAOData base, which owns all
    /// state and database access.
    /// </summary>
    [System.Serializable]
    public class Gaming_name_generation : DAOData.Gaming_name_generation
    {
        public Gaming_name_generation() { }
        public Gaming_name_generation(long id) : base(id) { }
        public Gaming_name_generation(long id, List<Fields> fields) : base(id, fields) { }
        /// <summary>
        /// Used by the list loader so rows from a query become objects without a second database
        /// read per row.
        /// </summary>
        protected internal Gaming_name_generation(DataRow dr) : base(dr) { }

        public Gaming_name_generation(ConcurrencyOptions concurrency) : base(concurrency) { }
        public Gaming_name_generation(long id, ConcurrencyOptions concurrency) : base(id, concurrency) { }
        public Gaming_name_generation(long id, List<Fields> fields, ConcurrencyOptions concurrency) : base(id, fields, concurrency) { }
        /// <summary>
        /// Same as the DataRow constructor but keeps the list's concurrency option, so a Strict
        /// list yields Strict items.
        /// </summary>
        protected internal Gaming_name_generation(DataRow dr, ConcurrencyOptions concurrency): base(dr, concurrency) { }

        /// <summary>
        /// This static variable allows the user of the DAO Gaming_name_generation object to use of the table name without instancing an object of type Gaming_name_generation
        /// </summary>
        public new static string LgTableName
        {
            get
            {
                // Hides the base constant so callers can read the table name without creating an
                // instance, which would otherwise load or touch a row.
                return LayerGenTableName;
            }
        }

        /// <summary>
        /// This static variable allows the user of the DAO Gaming_name_generation object to use of the delimited table name without instancing an object of type Gaming_name_generation
        /// </summary>
        public new static string LgTableNameDelimited
        {
            get
            {
                return LayerGenTableNameDelimited;
            }
        }

        /// <summary>
        /// This method determines if the row for the DAO Gaming_name_generation object is already in the database
        /// </summary>
        /// <returns>True if row already exists in database</returns>
        protected internal new bool IsUpdate()
        {
            // True once the object holds a row from the database or has inserted one; Save uses it
            // to pick UPDATE over INSERT.
            return _isUpdate;
        }

        /// <summary>
        /// This static variable allows the user of the DAO Gaming_name_generation object to use of the constant primary key name for LayerGen generation (if it is set)
        /// </summary>
        public new static string LgPrimaryKeyName
        {
            get
            {
                return LayerGenPrimaryKey;
            }
        }

        /// <summary>
        /// This enum defines the "default" state of the concurrency setting for this object. 
        /// The two options are Ignore and Strict. 
        /// Ignore means that concurrency will not be handled. 
        /// Strict means that when changing or deleting a row in the database, serialization checking will take place to assure that no other user has 
        /// modified the row since the row was read into the object.
        /// </summary>
        public enum ConcurrencyOptions { Ignore, Strict }

        /// <summary>
        /// This enum can be used when getting a row to tell this object which fields to retrieve from the database. Assists in optimization.
        /// </summary>
        public enum Fields { Id, Name, Position, Genre }
    }
}
