using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using Fields = DAO.Gaming_name_generation.Fields;
using ConcurrencyOptions = DAO.Gaming_name_generation.ConcurrencyOptions;

namespace DAOData
{
    /// <summary>
    /// Holds the state and SQL for one row; the null flags in _nullDictionary, not the field
    /// values, decide what a field means, because a long field cannot hold null itself.
    /// </summary>
    [System.Serializable]
    public abstract class Gaming_name_generation
    {
        #region Data Stuff

        #region Constants
        /// <summary>
        /// Allows LayerGen to have access to the table name
        /// </summary>
        protected const string LayerGenTableName = "gaming_name_generation";

        /// <summary>
        /// Allows LayerGen to have access to the delimited table name
        /// </summary>
        protected const string LayerGenTableNameDelimited = "[gaming_name_generation]";

        /// <summary>
        /// Allows LayerGen to have access to all of the field names for the database table
        /// </summary>
        private const string LayerGenFieldNames = "[genre],[name],[position]";

        /// <summary>
        /// Allows LayerGen to have access to all of the value names for the database table
        /// </summary>
        private const string LayerGenValueNames = "@val1,@val2,@val3";

        /// <summary>
        /// Allows LayerGen to have access to the single primary key name (if it exists)
        /// </summary>
        protected const string LayerGenPrimaryKey = "id";
        #endregion

        #region Variables
        /// <summary>
        /// This is the private field that stores any changes for the Id field
        /// </summary>
        private long _id;

        /// <summary>
        /// This is the private field that stores any changes for the Name field
        /// </summary>
        private string _name;

        /// <summary>
        /// This is the private field that stores any changes for the Position field
        /// </summary>
        private long _position;

        /// <summary>
        /// This is the private field that stores any changes for the Genre field
        /// </summary>
        private long _genre;

        /// <summary>
        /// This boolean determines whether the data is changed
        /// </summary>
        private bool _isDirty;

        /// <summary>
        /// This is the connections string from the singleton
        /// </summary>
        private readonly string ConnectionString = Universal.GetConnectionString();

        /// <summary>
        /// This stores the connection string for the instance of the object (it should be the same as the one in the singleton but, just in case)
        /// </summary>
        private readonly string _connectionString;

        /// <summary>
        /// This Boolean stores whether the object has been filled with any data yet
        /// </summary>
        protected bool _isUpdate;

        /// <summary>
        /// This Boolean determines whether the object is in a readonly state because some fields have been loaded explicitly, but not all fields have been loaded
        /// </summary>
        private bool _isReadOnly;

        /// <summary>
        /// This byte array stores the serialized copy of the object (if concurrency if being used).
        /// </summary>
        private byte[] _concurrencyArray;

        /// <summary>
        /// This variable determines the concurrency option for this instance of the object. 
        /// The two options are Ignore and Strict.
        /// Ignore means that concurrency will not be handled. 
        /// Strict means that when changing or deleting a row in the database, serialization checking will take place to assure that no other user has 
        /// modified the row since the row was read into the object.
        /// </summary>
        private readonly ConcurrencyOptions _concurrency;

        /// <summary>
        /// This dictionary determines to the level of the instance of any of the fields either are null or are not null
        /// </summary>
        private readonly Dictionary<Fields, bool> _nullDictionary;

        /// <summary>
        /// This dictionary stores the internal name associated with an enum Fields value
        /// </summary>
        private readonly Dictionary<Fields, string> _internalNameDictionary;

        /// <summary>
        /// This private property is used to store the primary key value so that when the row is updated, the WHERE clause will find it (if primary key doesn't exist, object knows how to use all of the previous fields to find the proper row)
        /// </summary>
        private long _oldPrimaryKeyValue;
        #endregion

        #region ctors
        /// <summary>
        /// Constructor that instantiates object but doesn't set any values.
        /// </summary>
        protected Gaming_name_generation()
        {
            _concurrency = ConcurrencyOptions.Ignore;
            _isUpdate = false;
            _isDirty = false;
            _isReadOnly = false;
            // Each constructor copies the connection string once, so an instance keeps using the
            // one it was built with.
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<Fields, bool>
            {
                {Fields.Id, true},
                {Fields.Name, true},
                {Fields.Position, true},
                {Fields.Genre, true}
            };
            _internalNameDictionary = new Dictionary<Fields, string>
            {
                {Fields.Id, "id"},
                {Fields.Name, "name"},
                {Fields.Position, "position"},
                {Fields.Genre, "genre"}
            };
            // Here _id is still 0, so the remembered key is 0 until Save inserts and replaces it.
            _oldPrimaryKeyValue = _id;
        }

        /// <summary>
        /// This constructor instantiates object based on a primary key value only.
        /// </summary>
        /// <param name="id">This id is the single primary key value</param>
        protected Gaming_name_generation(long id)
        {
            _concurrency = ConcurrencyOptions.Ignore;
            _isUpdate = true;
            _isDirty = false;
            _isReadOnly = false;
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<Fields, bool>
            {
                {Fields.Id, true},
                {Fields.Name, true},
                {Fields.Position, true},
                {Fields.Genre, true}
            };
            _internalNameDictionary = new Dictionary<Fields, string>
            {
                {Fields.Id, "id"},
                {Fields.Name, "name"},
                {Fields.Position, "position"},
                {Fields.Genre, "genre"}
            };
            // Throws RowNotFoundException when the id has no row, so this constructor never
            // returns an empty object.
            Get(id);
            // Set only after Get, so an UPDATE targets the id that was loaded even if Id changes
            // later.
            _oldPrimaryKeyValue = _id;
        }

        /// <summary>
        /// This constructor instantiates object based on a primary key value only.
        /// </summary>
        /// <param name="id">This id is the single primary key value</param>
        /// <param name="fields">This List determines which fields to load into this object from the database (optimization)</param>
        protected Gaming_name_generation(long id, List<Fields> fields)
        {
            _concurrency = ConcurrencyOptions.Ignore;
            _isUpdate = true;
            _isDirty = false;
            // Loading only some columns makes the object read-only, so Save refuses to write the
            // other, unloaded columns as 0 or empty without forceSave.
            _isReadOnly = (fields != null && fields.Count > 0);
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<Fields, bool>
            {
                {Fields.Id, true},
                {Fields.Name, true},
                {Fields.Position, true},
                {Fields.Genre, true}
            };
            _internalNameDictionary = new Dictionary<Fields, string>
            {
                {Fields.Id, "id"},
                {Fields.Name, "name"},
                {Fields.Position, "position"},
                {Fields.Genre, "genre"}
            };
            Get(id, fields);
            _oldPrimaryKeyValue = _id;
        }

        /// <summary>
        /// This contructor instantiates the object using a DataRow
        /// </summary>
        /// <param name="dr">This DataRow must be filled out prior to calling this constructor</param>
        protected Gaming_name_generation(DataRow dr)
        {
            _concurrency = ConcurrencyOptions.Ignore;
            _isUpdate = true;
            _isReadOnly = false;
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<Fields, bool>
            {
                {Fields.Id, true},
                {Fields.Name, true},
                {Fields.Position, true},
                {Fields.Genre, true}
            };
            _internalNameDictionary = new Dictionary<Fields, string>
            {
                {Fields.Id, "id"},
                {Fields.Name, "name"},
                {Fields.Position, "position"},
                {Fields.Genre, "genre"}
            };
            Fill(dr);
            // Reset after Fill because the property setters used by Fill set _isDirty; a freshly
            // loaded row must count as unchanged.
            _isDirty = false;
            _oldPrimaryKeyValue = _id;
        }

        /// <summary>
        /// Constructor that instantiates object but doesn't set any values (factors in strictness of concurrency).
        /// </summary>
        /// concurrency
        protected Gaming_name_generation(ConcurrencyOptions concurrency)
        {
            _concurrency = concurrency;
            _isUpdate = false;
            _isDirty = false;
            _isReadOnly = false;
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<Fields, bool>
            {
                {Fields.Id, true},
                {Fields.Name, true},
                {Fields.Position, true},
                {Fields.Genre, true}
            };
            _internalNameDictionary = new Dictionary<Fields, string>
            {
                {Fields.Id, "id"},
                {Fields.Name, "name"},
                {Fields.Position, "position"},
                {Fields.Genre, "genre"}
            };
            _oldPrimaryKeyValue = _id;
        }

        /// <summary>
        /// This constructor instantiates the an object based on a primary key (factoring in concurrency strictness).
        /// </summary>
        /// <param name="id">This id is the single primary key value</param>
        /// <param name="concurrency">This is the concurrency setting upon instantiation</param>
        protected Gaming_name_generation(long id, ConcurrencyOptions concurrency)
        {
            _concurrency = concurrency;
            _isUpdate = true;
            _isDirty = false;
            _isReadOnly = false;
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<Fields, bool>
            {
                {Fields.Id, true},
                {Fields.Name, true},
                {Fields.Position, true},
                {Fields.Genre, true}
            };
            _internalNameDictionary = new Dictionary<Fields, string>
            {
                {Fields.Id, "id"},
                {Fields.Name, "name"},
                {Fields.Position, "position"},
                {Fields.Genre, "genre"}
            };
            Get(id);
            _oldPrimaryKeyValue = _id;
        }

        /// <summary>
        /// This constructor instantiates the an object based on a primary key (factoring in concurrency strictness).
        /// </summary>
        /// <param name="id">This id is the single primary key value</param>
        /// <param name="fields">This List determines which fields to load into this object from the database (optimization)</param>
        /// <param name="concurrency">This is the concurrency setting upon instantiation</param>
        protected Gaming_name_generation(long id, List<Fields> fields, ConcurrencyOptions concurrency)
        {
            _concurrency = concurrency;
            _isUpdate = true;
            _isDirty = false;
            _isReadOnly = (fields != null && fields.Count > 0);
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<Fields, bool>
            {
                {Fields.Id, true},
                {Fields.Name, true},
                {Fields.Position, true},
                {Fields.Genre, true}
            };
            _internalNameDictionary = new Dictionary<Fields, string>
            {
                {Fields.Id, "id"},
                {Fields.Name, "name"},
                {Fields.Position, "position"},
                {Fields.Genre, "genre"}
            };
            Get(id, fields);
            _oldPrimaryKeyValue = _id;
        }

        /// <summary>
        /// This constructor instantiates the an object using a DataRow (factoring in concurrency strictness)
        /// </summary>
        /// <param name="dr">This DataRow needs to be filled prior to calling the constructor</param>
        /// <param name="concurrency">This is the concurrency setting upon instantiation</param>
        protected Gaming_name_generation(DataRow dr, ConcurrencyOptions concurrency)
        {
            _concurrency = concurrency;
            _isUpdate = true;
            _isReadOnly = false;
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<Fields, bool>
            {
                {Fields.Id, true},
                {Fields.Name, true},
                {Fields.Position, true},
                {Fields.Genre, true}
            };
            _internalNameDictionary = new Dictionary<Fields, string>
            {
                {Fields.Id, "id"},
                {Fields.Name, "name"},
                {Fields.Position, "position"},
                {Fields.Genre, "genre"}
            };
            Fill(dr);
            _isDirty = false;
            _oldPrimaryKeyValue = _id;
        }
        #endregion
        #endregion

        #region Public Properties

        /// <summary>
        /// This property defines the getter/setter for Id which is the single primary key
        /// </summary>
        public virtual long Id
        {
            get { return _id; }
            // Setting marks the object dirty, so a Fill also marks it dirty until a
            // constructor or Save resets the flag.
            protected set
            {
                _id = value;
                _isDirty = true;
            }
        }

        /// <summary>
        /// This property defines the getter/setter for Name which is a System.String Type. null Value is possible.
        /// </summary>
        public virtual string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                _isDirty = true;
                // Assigning null records the field as null; Save then writes an empty string
                // rather than a database NULL.
                if (value == null)
                    SetNull(Fields.Name);
                else
                    UnsetNull(Fields.Name);
            }
        }

        /// <summary>
        /// This property defines the getter/setter for Position which is a System.Int64 Type.
        /// </summary>
        public virtual long Position
        {
            get { return _position; }
            set
            {
                _position = value;
                _isDirty = true;
                // Any assignment, including 0, marks Position as present; only SetNull makes it
                // null again.
                UnsetNull(Fields.Position);
            }
        }

        /// <summary>
        /// This property defines the getter/setter for Genre which is a System.Int64 Type.
        /// </summary>
        public virtual long Genre
        {
            get { return _genre; }
            set
            {
                _genre = value;
                _isDirty = true;
                UnsetNull(Fields.Genre);
            }
        }
        #endregion

        #region Other Methods
        /// <summary>
        /// This method fills the object with the contents of a DataRow.
        /// </summary>
        /// <param name="dr">This DataRow needs to be filled prior to calling the constructor</param>
        protected void Fill(DataRow dr)
        {
            if (HasField(_internalNameDictionary[Fields.Id], dr))
            {
                if (dr[_internalNameDictionary[Fields.Id]] == System.DBNull.Value)
                    SetNull(Fields.Id);
                else
                {
                    // The cast expects an Int64 value; a column of another storage type would make
                    // this cast fail.
                    Id = (long)dr[_internalNameDictionary[Fields.Id]];
                    UnsetNull(Fields.Id);
                }
            }
            else
            {
                // A missing column means a partial row, so the object turns read-only, matching
                // the partial-field Get.
                _isReadOnly = true;
                SetNull(Fields.Id);
            }
            if (HasField(_internalNameDictionary[Fields.Name], dr))
            {
                if (dr[_internalNameDictionary[Fields.Name]] == System.DBNull.Value)
                    SetNull(Fields.Name);
                else
                {
                    Name = (string)dr[_internalNameDictionary[Fields.Name]];
                    // Trailing whitespace is dropped on load, so a stored "abc  " is read as
                    // "abc"; a later Save writes it back trimmed.
                    Name = Name.TrimEnd();
                    UnsetNull(Fields.Name);
                }
            }
            else
            {
                _isReadOnly = true;
                SetNull(Fields.Name);
            }
            if (HasField(_internalNameDictionary[Fields.Position], dr))
            {
                if (dr[_internalNameDictionary[Fields.Position]] == System.DBNull.Value)
                    SetNull(Fields.Position);
                else
                {
                    Position = (long)dr[_internalNameDictionary[Fields.Position]];
                    UnsetNull(Fields.Position);
                }
            }
            else
            {
                _isReadOnly = true;
                SetNull(Fields.Position);
            }
            if (HasField(_internalNameDictionary[Fields.Genre], dr))
            {
                if (dr[_internalNameDictionary[Fields.Genre]] == System.DBNull.Value)
                    SetNull(Fields.Genre);
                else
                {
                    Genre = (long)dr[_internalNameDictionary[Fields.Genre]];
                    UnsetNull(Fields.Genre);
                }
            }
            else
            {
                _isReadOnly = true;
                SetNull(Fields.Genre);
            }
            // The snapshot is taken after all fields are set so it matches what IsDataEqual
            // rebuilds from a fresh read.
            if (_concurrency != ConcurrencyOptions.Ignore)
                _concurrencyArray = GetSerializedObject(this);
        }

        /// <summary>
        /// This method determines if the SqliteDataReader has a certain field.
        /// </summary>
        /// <param name="fieldName">The name of the field needed to find</param>
        /// <param name="reader">The SqliteDataReader object passed in to look through</param>
        /// <returns>True if field is in SqliteDataReader</returns>
        protected bool HasField(string fieldName, SqliteDataReader reader)
        {
            // Column names are compared by exact, case-sensitive string match.
            for (int i = 0; i < reader.FieldCount; i++)
                if (reader.GetName(i) == fieldName)
                    return true;
            return false;
        }

        /// <summary>
        /// This method determines if the DataRow has a certain field.
        /// </summary>
        /// <param name="fieldName">The name of the field needed to find</param>
        /// <param name="row">The DataRow object passed in to look through</param>
        /// <returns>True if the field is in the DataRow</returns>
        protected bool HasField(string fieldName, DataRow row)
        {
            // DataColumnCollection.Contains compares names without regard to case, unlike the
            // reader overload.
            return row.Table.Columns.Contains(fieldName);
        }

        /// <summary>
        /// This method will get a row and fill it in to this object using the single primary key and certain fields
        /// </summary>
        /// <param name="id">This single primary key is the lookup value</param>
        /// <param name="fields">This List determines which fields will be retrieved for the row based on Single Primary Key id</param>
        protected void Get(long id, List<Fields> fields)
        {
            // The id column is always requested so the Id can be read even when only other fields
            // are asked for.
            string fs = "[id]," ;
            if (fields == null || fields.Count == 0)
                fs = "*";
            else
            {
                foreach(Fields f in fields)
                    fs += "[" + _internalNameDictionary[f] + "],";
                fs = fs.TrimEnd(',');
            }
            // id is a long, so concatenating it cannot add SQL text beyond a number.
            string sql = "SELECT " + fs + " FROM [gaming_name_generation] WHERE id=" + id;
            var myConnection = DAO.SingletonConnection.getConnection(_connectionString);
            using (SqliteCommand command = new SqliteCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql;
                command.Connection = myConnection;
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    // Checked before reading so a missing id fails with a clear exception instead
                    // of leaving defaults.
                    if (!reader.HasRows)
                        throw new DAO.RowNotFoundException("gaming_name_generation: Could not find row with id of " + id);
                    while (reader.Read())
                    {
                        Id= (long)reader[LayerGenPrimaryKey];
                        UnsetNull(Fields.Id);
                        // A column left out of the select is marked null the same as a stored
                        // NULL.
                        if (!HasField("name", reader) || reader.IsDBNull(reader.GetOrdinal("name")))
                            SetNull(Fields.Name);
                        else
                        {
                            Name = (string)reader["name"];
                            Name = Name.TrimEnd();
                            UnsetNull(Fields.Name);
                        }
                        if (!HasField("position", reader) || reader.IsDBNull(reader.GetOrdinal("position")))
                            SetNull(Fields.Position);
                        else
                        {
                            Position = (long)reader["position"];
                            UnsetNull(Fields.Position);
                        }
                        if (!HasField("genre", reader) || reader.IsDBNull(reader.GetOrdinal("genre")))
                            SetNull(Fields.Genre);
                        else
                        {
                            Genre = (long)reader["genre"];
                            UnsetNull(Fields.Genre);
                        }
                    }
                    _isDirty = false;
                    // The snapshot is taken once, after the last row; with a primary-key lookup at
                    // most one row is returned.
                    if (_concurrency != ConcurrencyOptions.Ignore)
                        _concurrencyArray = GetSerializedObject(this);
                }
            }
        }

        /// <summary>
        /// This method will get a row and fill it in to this object using just the single primary key.
        /// </summary>
        /// <param name="id">This single primary key is the lookup value</param>
        private void Get(long id)
        {
            // A null field list selects all columns and leaves the read-only flag alone.
            Get(id, null);
        }

        /// <summary>
        /// This method sets a field back to an unset state (not null).
        /// </summary>
        /// <param name="field">The field is the enum field</param>
        private void UnsetNull(Fields field)
        {
            _nullDictionary[field] = false;
        }

        /// <summary>
        /// This method sets a field to be null.
        /// </summary>
        /// <param name="field">The field is the enum field</param>
        public void SetNull(Fields field)
        {
            // Marking null counts as a change, so Save will write the default value for this
            // field.
            _isDirty = true;
            _nullDictionary[field] = true;
        }

        /// <summary>
        /// This method returns a boolean as to whether the field is null or not
        /// </summary>
        /// <param name="field">The field is the enum field</param>
        /// <returns>True if the Field is null, false if it has a declared value</returns>
        public bool IsNull(Fields field)
        {
            return _nullDictionary[field];
        }

        /// <summary>
        /// This method resets the appropriate private fields to their default "after-constructor" state
        /// </summary>
        private void ResetToDefault()
        {
            // Id's null flag and value are kept, so after Delete the object still reports the
            // deleted id.
            _nullDictionary[Fields.Name] = true;
            _nullDictionary[Fields.Position] = true;
            _nullDictionary[Fields.Genre] = true;
            _oldPrimaryKeyValue = _id;
        }

        /// <summary>
        /// This method deletes the row in the database associated with the properly instantiated object.
        /// </summary>
        public void Delete()
        {
            // Deletes by the current _id, not _oldPrimaryKeyValue, and without the concurrency
            // check used by Save.
            string sql = "DELETE FROM [gaming_name_generation] WHERE [id]=" + _id;
            var myConnection = DAO.SingletonConnection.getConnection(_connectionString);
            using (SqliteCommand command = new SqliteCommand())
            {
                command.Connection = myConnection;
                command.CommandType = CommandType.Text;
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
            ResetToDefault();
            _isDirty = false;
            // After this a Save inserts a new row with a new id rather than updating the deleted
            // one.
            _isUpdate = false;
        }

        /// <summary>
        /// This method saves the object either with an insert or update (if IsUpdate is false - insert, if IsUpdate is true - update). Strictness determines whether the update will cause an error if row has changed since instantiation. Note that is IsUpdate is false, the Get method WILL change the value of IsUpdate to true.
        /// </summary>
        public void Save()
        {
            this.Save(false);
        }

        /// <summary>
        /// This method saves the object either with an insert or update (if IsUpdate is false - insert, if IsUpdate is true - update). Strictness determines whether the update will cause an error if row has changed since instantiation. Note that is IsUpdate is false, the Get method WILL change the value of IsUpdate to true.
        /// </summary>
        /// <param name="forceSave">This is a boolean to determine whether to force a save or not, if the object is in a read-only state</param>
        public void Save(bool forceSave)
        {
            // A clean object does no database work, so saving twice costs nothing.
            if (!_isDirty) return;
            if (_isReadOnly && !forceSave)
                throw new DAO.ReadOnlyException("gaming_name_generation is in a read-only state because only partial fields have been loaded!");

            if (!_isUpdate)
            {
                // Both statements run in one command; ExecuteScalar returns the new rowid from the
                // SELECT, which becomes the Id.
                string sql = "INSERT INTO [gaming_name_generation] ([genre],[name],[position]) VALUES (@val1,@val2,@val3); SELECT last_insert_rowid();";
                var myConnection = DAO.SingletonConnection.getConnection(_connectionString);
                using(SqliteCommand comm = new SqliteCommand())
                {
                    comm.Connection = myConnection;
                    comm.CommandType = CommandType.Text;
                    comm.CommandText = sql;
                    // Null fields are stored as 0 or an empty string, so the table never receives
                    // NULL from this class; a value of 0 after reload is indistinguishable from
                    // null.
                    comm.Parameters.Add(IsNull(Fields.Genre) ? new SqliteParameter("@val1", System.Data.DbType.Int64) { Value = 0 } : new SqliteParameter("@val1", System.Data.DbType.Int64) { Value = _genre });
                    comm.Parameters.Add(IsNull(Fields.Name) ? new SqliteParameter("@val2", System.Data.DbType.String) { Value = string.Empty } : new SqliteParameter("@val2", System.Data.DbType.String) { Value = _name });
                    comm.Parameters.Add(IsNull(Fields.Position) ? new SqliteParameter("@val3", System.Data.DbType.Int64) { Value = 0 } : new SqliteParameter("@val3", System.Data.DbType.Int64) { Value = _position });
                    var result = comm.ExecuteScalar();
                    // The scalar comes back as a long for last_insert_rowid, so the cast matches
                    // the column type.
                    _id = (long)result;
                    _oldPrimaryKeyValue = _id;
                    _isUpdate = true;
                    _isDirty = false;
                    if (_concurrency != ConcurrencyOptions.Ignore)
                        _concurrencyArray = GetSerializedObject(this);
                }
            }
            else
            {
                string sql = "UPDATE [gaming_name_generation] SET [genre]=@val1,[name]=@val2,[position]=@val3 WHERE id=@val4";
                var myConnection = DAO.SingletonConnection.getConnection(_connectionString);
                using (SqliteCommand comm = new SqliteCommand())
                {
                    comm.Connection = myConnection;
                    comm.CommandType = CommandType.Text;
                    comm.CommandText = sql;
                    comm.Parameters.Add(IsNull(Fields.Genre) ? new SqliteParameter("@val1", System.Data.DbType.Int64) { Value = 0 } : new SqliteParameter("@val1", System.Data.DbType.Int64) { Value = _genre });
                    comm.Parameters.Add(IsNull(Fields.Name) ? new SqliteParameter("@val2", System.Data.DbType.String) { Value = string.Empty } : new SqliteParameter("@val2", System.Data.DbType.String) { Value = _name });
                    comm.Parameters.Add(IsNull(Fields.Position) ? new SqliteParameter("@val3", System.Data.DbType.Int64) { Value = 0 } : new SqliteParameter("@val3", System.Data.DbType.Int64) { Value = _position });
                    // Uses the key read at load time, so an object whose Id was changed still
                    // updates its original row.
                    comm.Parameters.AddWithValue("@val4", _oldPrimaryKeyValue);
                    // The check reads the row again before writing; the read and the UPDATE are
                    // separate statements, so a change between them is not detected.
                    if (_concurrency != ConcurrencyOptions.Ignore && !IsDataEqual())
                        throw new DAO.OutOfSyncException("gaming_name_generation: Row is out of sync with database! Changes not written to database!");
                    comm.ExecuteNonQuery();
                    // After a successful write the current id becomes the key for the next update.
                    _oldPrimaryKeyValue = _id;
                    _isUpdate = true;
                    _isDirty = false;
                    if (_concurrency != ConcurrencyOptions.Ignore)
                        _concurrencyArray = GetSerializedObject(this);
                }
            }
        }
        #endregion

        #region Data Access Methods

        /// <summary>
        /// This method returns all of the rows within the database table
        /// </summary>
        /// <returns>DataTable that represents all of the rows from the database table</returns>
        internal static DataTable GetAll()
        {
            return GetBySqlStatement("SELECT * FROM [gaming_name_generation]");
        }

        /// <summary>
        /// This method gets all of the rows from a sql statement (select id or select *)
        /// </summary>
        /// <param name="sql">Sql statement to find rows</param>
        /// <param name="sqlParams">Sql parameters that may be necessary for the sql statement</param>
        /// <returns>DataTable with rows from the database according to the sql statement</returns>
        internal static DataTable GetBySqlStatement(string sql, params object[] sqlParams)
        {
            // Each argument n replaces '{n}' first and then {n}, so a quoted placeholder becomes a
            // bare parameter rather than a quoted literal.
            int x = 0; //This x and the next for loop assert magic replacement strings in the sql statements
            int j = 1;
            Dictionary<string, object> vals = new Dictionary<string, object>();
            foreach (object obj in sqlParams)
            {
                // With 11 or more arguments, replacing "{1}" does not alter "{10}", since the
                // braces must match exactly.
                sql = sql.Replace("'{" + x + "}'", "@val" + j);
                sql = sql.Replace("{" + x + "}", "@val" + j);
                vals.Add("@val" + j, obj);
                j++;
                x++;
            }
            // This static path reads the shared connection string, not any instance's copy.
            var myConnection = DAO.SingletonConnection.getConnection(Universal.GetConnectionString());
            using (SqliteCommand command = new SqliteCommand())
            {
                command.Connection = myConnection;
                command.CommandType = CommandType.Text;
                command.CommandText = sql;
                foreach(KeyValuePair<string, object> val in vals)
                {
                    command.Parameters.AddWithValue(val.Key, val.Value);
                }
                using (SqliteDataAdapter adapter = new SqliteDataAdapter())
                {
                    using (DataSet ds = new DataSet())
                    {
                        adapter.SelectCommand = command;
                        adapter.Fill(ds);
                        // A statement with no result set, such as an UPDATE, gives no tables and
                        // leads to a null return.
                        if (ds.Tables.Count > 0)
                            return ds.Tables[0];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// This method serializes the object into a byte array.
        /// </summary>
        /// <param name="cls">Type of object (need name) to serialize</param>
        /// <returns>Serialized object in byte array</returns>
        private byte[] GetSerializedObject(Gaming_name_generation cls)
        {
            byte[] serializedId = ObjectToByteArray(cls.Id);
            byte[] serializedName = ObjectToByteArray(cls.Name);
            byte[] serializedPosition = ObjectToByteArray(cls.Position);
            byte[] serializedGenre = ObjectToByteArray(cls.Genre);
            // Fields are concatenated in a fixed order Id, Name, Position, Genre; changing the
            // order breaks comparison with older snapshots.
            byte[] serializedComplete = new byte[serializedId.Length + serializedName.Length + serializedPosition.Length + serializedGenre.Length];
            System.Array.Copy(serializedId, 0, serializedComplete, 0, serializedId.Length);
            System.Array.Copy(serializedName, 0, serializedComplete, 0 + serializedId.Length, serializedName.Length);
            System.Array.Copy(serializedPosition, 0, serializedComplete, 0 + serializedId.Length + serializedName.Length, serializedPosition.Length);
            System.Array.Copy(serializedGenre,0, serializedComplete, 0 + serializedId.Length + serializedName.Length + serializedPosition.Length, serializedGenre.Length);
            return serializedComplete;
        }

        /// <summary>
        /// This method determines whether the object and the data row in the database are equal
        /// </summary>
        /// <returns>True if equal</returns>
        protected bool IsDataEqual()
        {
            // Builds a fresh object from the current row; if the row was deleted, this constructor
            // throws RowNotFoundException instead of returning false.
            DAO.Gaming_name_generation gamingNameGeneration = new DAO.Gaming_name_generation(Id);
            byte[] arr1 = _concurrencyArray;
            byte[] arr2 = GetSerializedObject(gamingNameGeneration);
            // Different lengths mean at least one field's text changed length, so the row cannot
            // match.
            if (arr1.Length != arr2.Length)
                return false;
            for (int x = 0; x < arr1.Length; x++)
                if (arr1[x] != arr2[x])
                    return false;
            return true;
        }

        /// <summary>
        /// This methods serializes an object to a byte array
        /// </summary>
        /// <param name="obj">Object to serialized</param>
        /// <returns>Serialized byte array</returns>
        private byte[] ObjectToByteArray(Object obj)
        {
            // A null Name adds no bytes, while an empty Name adds a 4-byte zero length, so the two
            // stay distinguishable.
            if (obj == null)
                return new byte[0];
            // Invariant culture makes numbers serialize the same regardless of the device's locale
            // settings.
            byte[] data = System.Text.Encoding.UTF8.GetBytes(Convert.ToString(obj, System.Globalization.CultureInfo.InvariantCulture));
            byte[] result = new byte[data.Length + 4];
            // Each value is stored as a 4-byte length prefix and then its UTF-8 text, so "ab"
            // gives 6 bytes; the prefix keeps "1","23" apart from "12","3".
            System.Array.Copy(BitConverter.GetBytes(data.Length), 0, result, 0, 4);
            System.Array.Copy(data, 0, result, 4, data.Length);
            return result;
        }
        #endregion
    }
}
