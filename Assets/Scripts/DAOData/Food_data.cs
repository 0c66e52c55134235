/*
 * Maps one row of the SQLite table food_data onto an in-memory object and writes it back.
 * Constructors start a new unsaved record, load a row by primary key through Get (optionally only
 * some columns), or copy values from a DataRow through Fill. Save then runs an INSERT or an UPDATE
 * depending on whether the object came from the database, and Delete removes the row. Each column
 * has a null flag in a shared dictionary, property setters mark the object dirty, and a partial
 * load leaves it read-only so Save refuses to write unless forced. With a concurrency option other
 * than Ignore, a byte snapshot of all values is taken after each load or save and compared with a
 * fresh read before an UPDATE, while static helpers return whole result sets as DataTables.
 */
namespace DAOData {
    using System;
    using System.Data;
    using System.Collections.Generic;
    using Mono.Data.Sqlite;

    using UnityEngine;
    using System.IO;

    using DAO;
    using Fields = DAO.Food_data.Fields;
    using ConcurrencyOptions = DAO.Food_data.ConcurrencyOptions;


    /// <summary>
    /// Abstract, so rows are handled through a derived type; IsDataEqual builds a DAO.Food_data for
    /// its comparison read.
    /// </summary>
    [System.Serializable]
    public abstract class Food_data
    {
        /// <summary>
        /// Table name without and with bracket quoting; the SQL in Get, Delete, Save and GetAll
        /// spells the bracketed name out literally, so renaming the table means changing those
        /// strings as well.
        /// </summary>
        protected const string LayerGenTableName = "food_data";
        protected const string LayerGenTableNameDelimited = "[food_data]";
        /// <summary>
        /// A field initializer, so it runs before every constructor body; each constructor copies
        /// it into _connectionString, which Get, Delete and Save use.
        /// </summary>
        readonly string ConnectionString = Universal.GetConnectionString();

        private const string LayerGenFieldNames = "[endless],[house],[hunger_reward],[level],[motivation],[name],[price],[solid],[type]";
        private const string LayerGenValueNames = "@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9";
        /// <summary>
        /// Primary key column name; Get reads the key from the reader under this name, and the name
        /// dictionary maps Fields.Id to it.
        /// </summary>
        protected const string LayerGenPrimaryKey = "id";

        /// <summary>
        /// Backing values for the ten columns. Whether a value counts as database NULL is tracked
        /// separately in _nullDictionary, so a zero here may mean either zero or null.
        /// </summary>
        private long _id;
        private long _type;
        private float _price;
        private float _hunger_reward;
        private long _level;
        private long _house;
        private long _motivation;
        private string _name;
        private long _endless;
        private long _solid;

        /// <summary>
        /// Set by every public setter and by SetNull, cleared after a load or a successful Save;
        /// Save returns at once while it is false.
        /// </summary>
        private bool _isDirty;
        private readonly string _connectionString;

        /// <summary>
        /// False for a record never stored, so Save inserts; true once loaded or inserted, so Save
        /// updates. Delete sets it back to false.
        /// </summary>
        protected bool _isUpdate;
        /// <summary>
        /// True after a load that did not cover every column; Save then throws unless called with
        /// forceSave.
        /// </summary>
        private bool _isReadOnly;

        /// <summary>
        /// Snapshot from GetSerializedObject, taken after a load or save only when _concurrency is
        /// not Ignore; IsDataEqual compares it with a fresh read of the row.
        /// </summary>
        private byte[] _concurrencyArray;
        private readonly ConcurrencyOptions _concurrency;

        /// <summary>
        /// Per-column null flag. Every constructor fills all ten keys with true, so IsNull and
        /// SetNull always find their key, and loading or setting a value flips a flag to false.
        /// </summary>
        private readonly Dictionary<Fields, bool> _nullDictionary;
        /// <summary>
        /// Maps each column's Fields value to its column name; Fill uses it to look up DataRow
        /// columns and Get uses it to build the SELECT list.
        /// </summary>
        private readonly Dictionary<Fields, string> _internalNameDictionary;

        /// <summary>
        /// Key the row had when it was loaded or inserted; the UPDATE in Save targets this value in
        /// its WHERE clause, and it is refreshed after every successful write.
        /// </summary>
        private long _oldPrimaryKeyValue;

        /// <summary>
        /// Creates a new instance of the Food_data class.
        /// </summary>
        protected Food_data()
        {
            // New, unsaved record: all columns start flagged null, _isUpdate is false so the first
            // Save inserts, and concurrency checks are off.
            _concurrency = ConcurrencyOptions.Ignore;
            _isUpdate = false;
            _isDirty = false;
            _isReadOnly = false;
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<Fields, bool>
            {
		        { Fields.Id, true },
		        { Fields.Type, true },
		        { Fields.Price, true },
		        { Fields.Hunger_reward, true },
		        { Fields.Level, true },
		        { Fields.House, true },
		        { Fields.Motivation, true },
		        { Fields.Name, true },
		        { Fields.Endless, true },
		        { Fields.Solid, true },
            };
            _internalNameDictionary = new Dictionary<Fields, string>
            {
		        { Fields.Id, LayerGenPrimaryKey },
		        { Fields.Type, "type" },
		        { Fields.Price, "price" },
		        { Fields.Hunger_reward, "hunger_reward" },
		        { Fields.Level, "level" },
		        { Fields.House, "house" },
		        { Fields.Motivation, "motivation" },
		        { Fields.Name, "name" },
		        { Fields.Endless, "endless" },
		        { Fields.Solid, "solid" },
            };

            // _id is still 0 here, so the remembered key is 0 until Save inserts and reads back
            // the new rowid.
            _oldPrimaryKeyValue = _id;
        }
        
        /// <summary>
        /// Creates a new instance of the Food_data class.
        /// </summary>
        /// <param name="id">Primary Key according to the schema</param>
        protected Food_data(long id)
        {
            _concurrency = ConcurrencyOptions.Ignore;
            // Marked as existing before loading, so a Save after changes issues an UPDATE; Get
            // throws RowNotFoundException if the id is absent, and then no object is produced.
            _isUpdate = true;
            _isDirty = false;
            _isReadOnly = false;
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<Fields, bool>
            {
		        { Fields.Id, true },
		        { Fields.Type, true },
		        { Fields.Price, true },
		        { Fields.Hunger_reward, true },
		        { Fields.Level, true },
		        { Fields.House, true },
		        { Fields.Motivation, true },
		        { Fields.Name, true },
		        { Fields.Endless, true },
		        { Fields.Solid, true },
            };
            _internalNameDictionary = new Dictionary<Fields, string>
            {
		        { Fields.Id, LayerGenPrimaryKey },
		        { Fields.Type, "type" },
		        { Fields.Price, "price" },
		        { Fields.Hunger_reward, "hunger_reward" },
		        { Fields.Level, "level" },
		        { Fields.House, "house" },
		        { Fields.Motivation, "motivation" },
		        { Fields.Name, "name" },
		        { Fields.Endless, "endless" },
		        { Fields.Solid, "solid" },
            };

            // Full load of every column; the loaded object ends with _isDirty false.
            Get (id);
            _oldPrimaryKeyValue = _id;
        }
        
        /// <summary>
        /// Loads only the listed columns plus id. Any non-empty list makes the object read-only,
        /// even one naming all nine data columns, because here the list itself sets the flag; a
        /// null or empty list behaves like the id-only constructor.
        /// </summary>
        protected Food_data(long id, List<Fields> fields)
        {
            _concurrency = ConcurrencyOptions.Ignore;
            _isUpdate = true;
            _isDirty = false;
            _isReadOnly = ((fields != null) && (fields.Count > 0));
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<Fields, bool>
            {
		        { Fields.Id, true },
		        { Fields.Type, true },
		        { Fields.Price, true },
		        { Fields.Hunger_reward, true },
		        { Fields.Level, true },
		        { Fields.House, true },
		        { Fields.Motivation, true },
		        { Fields.Name, true },
		        { Fields.Endless, true },
		        { Fields.Solid, true },
            };
            _internalNameDictionary = new Dictionary<Fields, string>
            {
		        { Fields.Id, LayerGenPrimaryKey },
		        { Fields.Type, "type" },
		        { Fields.Price, "price" },
		        { Fields.Hunger_reward, "hunger_reward" },
		        { Fields.Level, "level" },
		        { Fields.House, "house" },
		        { Fields.Motivation, "motivation" },
		        { Fields.Name, "name" },
		        { Fields.Endless, "endless" },
		        { Fields.Solid, "solid" },
            };

            Get (id, fields);
            _oldPrimaryKeyValue = _id;
        }
        
        /// <summary>
        /// Creates a new instance of the Food_data class.
        /// </summary>
        protected Food_data(DataRow dr)
        {
            // Copies values from an existing DataRow and treats the record as stored, so Save will
            // UPDATE the row whose id Fill reads.
            _concurrency = ConcurrencyOptions.Ignore;
            _isUpdate = true;
            _isReadOnly = false;
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<Fields, bool>
            {
		        { Fields.Id, true },
		        { Fields.Type, true },
		        { Fields.Price, true },
		        { Fields.Hunger_reward, true },
		        { Fields.Level, true },
		        { Fields.House, true },
		        { Fields.Motivation, true },
		        { Fields.Name, true },
		        { Fields.Endless, true },
		        { Fields.Solid, true },
            };
            _internalNameDictionary = new Dictionary<Fields, string>
            {
		        { Fields.Id, LayerGenPrimaryKey },
		        { Fields.Type, "type" },
		        { Fields.Price, "price" },
		        { Fields.Hunger_reward, "hunger_reward" },
		        { Fields.Level, "level" },
		        { Fields.House, "house" },
		        { Fields.Motivation, "motivation" },
		        { Fields.Name, "name" },
		        { Fields.Endless, "endless" },
		        { Fields.Solid, "solid" },
            };

            // Fill assigns through the property setters, which mark the object dirty, so the flag
            // is cleared right after to make a freshly copied row count as unchanged.
            Fill(dr);
            _isDirty = false;

            _oldPrimaryKeyValue = _id;
        }
        
        /// <summary>
        /// Creates a new instance of the Food_data class.
        /// </summary>
       /// <param name="concurrency">Parameter used to determine if save or delete operations should check for concurrency violations</param>
        protected Food_data(ConcurrencyOptions concurrency)
	    {
            // New record like the parameterless constructor but with the caller's concurrency
            // option; when it is not Ignore, the first Save inserts and takes the snapshot that
            // later UPDATEs are checked against.
            _concurrency = concurrency;
            _isUpdate = false;
            _isDirty = false;
            _isReadOnly = false;
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<Fields, bool>
            {
		        { Fields.Id, true },
		        { Fields.Type, true },
		        { Fields.Price, true },
		        { Fields.Hunger_reward, true },
		        { Fields.Level, true },
		        { Fields.House, true },
		        { Fields.Motivation, true },
		        { Fields.Name, true },
		        { Fields.Endless, true },
		        { Fields.Solid, true },
            };
            _internalNameDictionary = new Dictionary<Fields, string>
            {
		        { Fields.Id, LayerGenPrimaryKey },
		        { Fields.Type, "type" },
		        { Fields.Price, "price" },
		        { Fields.Hunger_reward, "hunger_reward" },
		        { Fields.Level, "level" },
		        { Fields.House, "house" },
		        { Fields.Motivation, "motivation" },
		        { Fields.Name, "name" },
		        { Fields.Endless, "endless" },
		        { Fields.Solid, "solid" },
            };

            _oldPrimaryKeyValue = _id;
	    }
        
        /// <summary>
        /// Creates a new instance of the Food_data class.
        /// </summary>
        /// <param name="id">Primary Key according to the schema</param>
        /// <param name="concurrency">Parameter used to determine if save or delete operations should check for concurrency violations</param>
        protected Food_data(long id, ConcurrencyOptions concurrency)
	    {
            // Same as the id constructor with a chosen concurrency option; Get takes the snapshot
            // at the end of the load when the option is not Ignore.
            _concurrency = concurrency;
            _isUpdate = true;
            _isDirty = false;
            _isReadOnly = false;
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<Fields, bool>
            {
		        { Fields.Id, true },
		        { Fields.Type, true },
		        { Fields.Price, true },
		        { Fields.Hunger_reward, true },
		        { Fields.Level, true },
		        { Fields.House, true },
		        { Fields.Motivation, true },
		        { Fields.Name, true },
		        { Fields.Endless, true },
		        { Fields.Solid, true },
            };
            _internalNameDictionary = new Dictionary<Fields, string>
            {
		        { Fields.Id, LayerGenPrimaryKey },
		        { Fields.Type, "type" },
		        { Fields.Price, "price" },
		        { Fields.Hunger_reward, "hunger_reward" },
		        { Fields.Level, "level" },
		        { Fields.House, "house" },
		        { Fields.Motivation, "motivation" },
		        { Fields.Name, "name" },
		        { Fields.Endless, "endless" },
		        { Fields.Solid, "solid" },
            };

            Get (id);
            _oldPrimaryKeyValue = _id;
	    }
        
        /// <summary>
        /// Partial load with a concurrency option. The snapshot taken after the load serializes
        /// every property, so columns that were not loaded contribute their default values (0, 0f
        /// or a null name).
        /// </summary>
        protected Food_data(long id, List<Fields> fields, ConcurrencyOptions concurrency)
        {
            _concurrency = concurrency;
            _isUpdate = true;
            _isDirty = false;
            _isReadOnly = ((fields != null) && (fields.Count > 0));
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<Fields, bool>
            {
		        { Fields.Id, true },
		        { Fields.Type, true },
		        { Fields.Price, true },
		        { Fields.Hunger_reward, true },
		        { Fields.Level, true },
		        { Fields.House, true },
		        { Fields.Motivation, true },
		        { Fields.Name, true },
		        { Fields.Endless, true },
		        { Fields.Solid, true },
            };
            _internalNameDictionary = new Dictionary<Fields, string>
            {
		        { Fields.Id, LayerGenPrimaryKey },
		        { Fields.Type, "type" },
		        { Fields.Price, "price" },
		        { Fields.Hunger_reward, "hunger_reward" },
		        { Fields.Level, "level" },
		        { Fields.House, "house" },
		        { Fields.Motivation, "motivation" },
		        { Fields.Name, "name" },
		        { Fields.Endless, "endless" },
		        { Fields.Solid, "solid" },
            };

            Get (id, fields);
            _oldPrimaryKeyValue = _id;
        }
        
        /// <summary>
        /// Creates a new instance of the Food_data class.
        /// </summary>
        /// <param name="concurrency">Parameter used to determine if save or delete operations should check for concurrency violations</param>
        protected Food_data(DataRow dr, ConcurrencyOptions concurrency)
	    {
            // DataRow copy with a chosen concurrency option; Fill takes the snapshot itself at its
            // end, before _isDirty is cleared below.
            _concurrency = concurrency;
            _isUpdate = true;
            _isReadOnly = false;
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<Fields, bool>
            {
		        { Fields.Id, true },
		        { Fields.Type, true },
		        { Fields.Price, true },
		        { Fields.Hunger_reward, true },
		        { Fields.Level, true },
		        { Fields.House, true },
		        { Fields.Motivation, true },
		        { Fields.Name, true },
		        { Fields.Endless, true },
		        { Fields.Solid, true },
            };
            _internalNameDictionary = new Dictionary<Fields, string>
            {
		        { Fields.Id, LayerGenPrimaryKey },
		        { Fields.Type, "type" },
		        { Fields.Price, "price" },
		        { Fields.Hunger_reward, "hunger_reward" },
		        { Fields.Level, "level" },
		        { Fields.House, "house" },
		        { Fields.Motivation, "motivation" },
		        { Fields.Name, "name" },
		        { Fields.Endless, "endless" },
		        { Fields.Solid, "solid" },
            };

            Fill(dr);
            _isDirty = false;

            _oldPrimaryKeyValue = _id;
        }
        
        /// <summary>
        /// Gets/Sets the database's primary key value according to the schema
        /// </summary>
        public virtual long Id
        {
            get { return _id; }
            // Protected, so only loading code sets the key; after an insert Save writes _id
            // directly instead, so the new key does not mark the object dirty.
            protected set { _id = value; _isDirty = true; }
        }
        
        /// <summary>
        /// Gets/Sets a value according to the schema
        /// </summary>
        
        public virtual long Type
        {
        	get { return _type; }
            // Assigning any value, even 0, clears the null flag, so Save writes that value instead
            // of the null default.
            set { _type =  value; _isDirty = true; UnsetNull(Fields.Type); }
        }
        
        /// <summary>
        /// Gets/Sets a value according to the schema
        /// </summary>
        
        public virtual float Price
        {
        	get { return _price; }
            set { _price =  value; _isDirty = true; UnsetNull(Fields.Price); }
        }
        
        /// <summary>
        /// Gets/Sets a value according to the schema
        /// </summary>
        
        public virtual float Hunger_reward
        {
        	get { return _hunger_reward; }
            set { _hunger_reward =  value; _isDirty = true; UnsetNull(Fields.Hunger_reward); }
        }
        
        /// <summary>
        /// Gets/Sets a value according to the schema
        /// </summary>
        
        public virtual long Level
        {
        	get { return _level; }
            set { _level =  value; _isDirty = true; UnsetNull(Fields.Level); }
        }
        
        /// <summary>
        /// Gets/Sets a value according to the schema
        /// </summary>
        
        public virtual long House
        {
        	get { return _house; }
            set { _house =  value; _isDirty = true; UnsetNull(Fields.House); }
        }
        
        /// <summary>
        /// Gets/Sets a value according to the schema
        /// </summary>
        
        public virtual long Motivation
        {
        	get { return _motivation; }
            set { _motivation =  value; _isDirty = true; UnsetNull(Fields.Motivation); }
        }
        
        /// <summary>
        /// Gets/Sets a value according to the schema
        /// </summary>
        
        public virtual string Name
        {
        	get { return _name; }
        	// The only public setter that can set a null flag: assigning null marks Name as null,
        	// which Save writes as an empty string.
        	set { _name =  value; _isDirty = true; if (value == null) { SetNull(Fields.Name); } else { UnsetNull(Fields.Name); } }
        }
        
        /// <summary>
        /// Gets/Sets a value according to the schema
        /// </summary>
        
        public virtual long Endless
        {
        	get { return _endless; }
            set { _endless =  value; _isDirty = true; UnsetNull(Fields.Endless); }
        }
        
        /// <summary>
        /// Gets/Sets a value according to the schema
        /// </summary>
        
        public virtual long Solid
        {
        	get { return _solid; }
            set { _solid =  value; _isDirty = true; UnsetNull(Fields.Solid); }
        }

        /// <summary>
        /// Copies one DataRow into the object column by column. A present column holding DBNull
        /// sets the null flag, a present value goes through the property setter, and a column
        /// absent from the row's table sets the null flag and makes the object read-only, so a row
        /// from a narrowed SELECT such as one returning only id and name cannot be saved without
        /// forceSave.
        /// </summary>
        protected void Fill(DataRow dr)
        {
            if (HasField(_internalNameDictionary[Fields.Id], dr))
            {
                if (dr[_internalNameDictionary[Fields.Id]] == DBNull.Value)
                    SetNull(Fields.Id);
                else
                {
					// Unboxing cast: the cell must hold a boxed long, otherwise it throws
					// InvalidCastException. The same holds for every (long) cast below.
					Id = (long)dr[_internalNameDictionary[Fields.Id]];
					UnsetNull(Fields.Id);
                }
			}
            else
            {
                _isReadOnly = true;
                SetNull(Fields.Id);
            }
            if (HasField(_internalNameDictionary[Fields.Type], dr))
            {
                if (dr[_internalNameDictionary[Fields.Type]] == DBNull.Value)
                    SetNull(Fields.Type);
                else
                {
					Type = (long)dr[_internalNameDictionary[Fields.Type]];
					UnsetNull(Fields.Type);
                }
			}
            else
            {
                _isReadOnly = true;
                SetNull(Fields.Type);
            }
            if (HasField(_internalNameDictionary[Fields.Price], dr))
            {
                if (dr[_internalNameDictionary[Fields.Price]] == DBNull.Value)
                    SetNull(Fields.Price);
                else
                {
					// Converted rather than cast, so a price stored as a double or an integer
					// still reads as a float; values finer than float precision are rounded.
					Price = Convert.ToSingle(dr[_internalNameDictionary[Fields.Price]]);
					UnsetNull(Fields.Price);
                }
			}
            else
            {
                _isReadOnly = true;
                SetNull(Fields.Price);
            }
            if (HasField(_internalNameDictionary[Fields.Hunger_reward], dr))
            {
                if (dr[_internalNameDictionary[Fields.Hunger_reward]] == DBNull.Value)
                    SetNull(Fields.Hunger_reward);
                else
                {
					Hunger_reward = Convert.ToSingle(dr[_internalNameDictionary[Fields.Hunger_reward]]);
					UnsetNull(Fields.Hunger_reward);
                }
			}
            else
            {
                _isReadOnly = true;
                SetNull(Fields.Hunger_reward);
            }
            if (HasField(_internalNameDictionary[Fields.Level], dr))
            {
                if (dr[_internalNameDictionary[Fields.Level]] == DBNull.Value)
                    SetNull(Fields.Level);
                else
                {
					Level = (long)dr[_internalNameDictionary[Fields.Level]];
					UnsetNull(Fields.Level);
                }
			}
            else
            {
                _isReadOnly = true;
                SetNull(Fields.Level);
            }
            if (HasField(_internalNameDictionary[Fields.House], dr))
            {
                if (dr[_internalNameDictionary[Fields.House]] == DBNull.Value)
                    SetNull(Fields.House);
                else
                {
					House = (long)dr[_internalNameDictionary[Fields.House]];
					UnsetNull(Fields.House);
                }
			}
            else
            {
                _isReadOnly = true;
                SetNull(Fields.House);
            }
            if (HasField(_internalNameDictionary[Fields.Motivation], dr))
            {
                if (dr[_internalNameDictionary[Fields.Motivation]] == DBNull.Value)
                    SetNull(Fields.Motivation);
                else
                {
					Motivation = (long)dr[_internalNameDictionary[Fields.Motivation]];
					UnsetNull(Fields.Motivation);
                }
			}
            else
            {
                _isReadOnly = true;
                SetNull(Fields.Motivation);
            }
            if (HasField(_internalNameDictionary[Fields.Name], dr))
            {
                if (dr[_internalNameDictionary[Fields.Name]] == DBNull.Value)
                    SetNull(Fields.Name);
                else
                {
					Name = (string)dr[_internalNameDictionary[Fields.Name]];
					// TrimEnd(null) strips trailing white space, so "Bread  " loads as "Bread";
					// Get trims the same way.
					Name = Name.TrimEnd(null);
					UnsetNull(Fields.Name);
                }
			}
            else
            {
                _isReadOnly = true;
                SetNull(Fields.Name);
            }
            if (HasField(_internalNameDictionary[Fields.Endless], dr))
            {
                if (dr[_internalNameDictionary[Fields.Endless]] == DBNull.Value)
                    SetNull(Fields.Endless);
                else
                {
					Endless = (long)dr[_internalNameDictionary[Fields.Endless]];
					UnsetNull(Fields.Endless);
                }
			}
            else
            {
                _isReadOnly = true;
                SetNull(Fields.Endless);
            }
            if (HasField(_internalNameDictionary[Fields.Solid], dr))
            {
                if (dr[_internalNameDictionary[Fields.Solid]] == DBNull.Value)
                    SetNull(Fields.Solid);
                else
                {
					Solid = (long)dr[_internalNameDictionary[Fields.Solid]];
					UnsetNull(Fields.Solid);
                }
			}
            else
            {
                _isReadOnly = true;
                SetNull(Fields.Solid);
            }

	        // Taken after all columns are assigned, so the snapshot reflects the row exactly as
	        // loaded.
	        if (_concurrency != ConcurrencyOptions.Ignore)
		        _concurrencyArray = GetSerializedObject(this);
        }

        /// <summary>
        /// Linear, case-sensitive scan of the result's column names. With SELECT * every column is
        /// present; with a narrowed SELECT the missing ones return false here, so Get flags them
        /// null.
        /// </summary>
        protected bool HasField(string fieldName, SqliteDataReader reader)
	    {
		    for (int i = 0; i < reader.FieldCount; i++)
		    {
			    if (reader.GetName(i) == fieldName)
				    return true;
		    }

		    return false;
	    }

        /// <summary>
        /// DataRow variant: it checks the table schema, not the row's values, so a column holding
        /// DBNull still counts as present.
        /// </summary>
        protected bool HasField(string fieldName, DataRow row)
        {
            return row.Table.Columns.Contains(fieldName);
        }

        /// <summary>
        /// Fills this instance with data from the database by primary key
        /// </summary>
        /// <param name="id">Primary Key according to the schema</param>
        protected void Get(long id, List<Fields> fields)
        {
            // Builds the column list with id always first so the key can be read back, then each
            // requested field. For fields {Name, Price} it becomes [id],[name],[price] after the
            // trailing comma is trimmed; a null or empty list selects *.
            string fieldNames = "[id],";

            if (fields != null && fields.Count != 0)
            {
                foreach (Fields field in fields)
                    fieldNames += "[" + _internalNameDictionary[field] + "],";

                // Remove trailing ,
                fieldNames = fieldNames.TrimEnd(new char[] { ',' });
            }
            else
                fieldNames = "*";

            // The id is a long, so concatenating it yields only digits.
            string sql = "SELECT " + fieldNames + " FROM [food_data] WHERE id=" + id;
	        // The connection comes from SingletonConnection and is not disposed here; only the
	        // command and the reader are, through their using blocks.
	        SqliteConnection cn = SingletonConnection.getConnection(_connectionString);
		    using (SqliteCommand cmd = new SqliteCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                cmd.Connection = cn;

			    using (SqliteDataReader dr = cmd.ExecuteReader())
			    {
			        // HasRows is checked before reading so an absent id fails with
			        // RowNotFoundException instead of leaving the object with default values.
			        if (!dr.HasRows)
                        throw new RowNotFoundException("food_data: Could not find row with id of " + id);

                    // The filter is on the primary key, so at most one row is expected; if several
                    // came back, the last one read would win.
                    while (dr.Read())
                    {
			            // Read without a HasField check because the SELECT always includes id.
			            Id = ((long)(dr[LayerGenPrimaryKey]));
				        UnsetNull(Fields.Id);

                        // A column left out of a partial SELECT is treated like a stored NULL: its
                        // flag is set and its backing value keeps whatever it held.
                        if (!HasField("type", dr) || dr.IsDBNull(dr.GetOrdinal("type")))
                            SetNull(Fields.Type);
                        else
                        {
                            Type = ((long)(dr["type"]));
				            UnsetNull(Fields.Type);
			            }

                        if (!HasField("price", dr) || dr.IsDBNull(dr.GetOrdinal("price")))
                            SetNull(Fields.Price);
                        else
                        {
                            // Convert.ToSingle accepts any numeric type the reader returns,
                            // including double.
                            Price = Convert.ToSingle(dr["price"]);
				            UnsetNull(Fields.Price);
			            }

                        if (!HasField("hunger_reward", dr) || dr.IsDBNull(dr.GetOrdinal("hunger_reward")))
                            SetNull(Fields.Hunger_reward);
                        else
                        {
                            Hunger_reward = Convert.ToSingle(dr["hunger_reward"]);
				            UnsetNull(Fields.Hunger_reward);
			            }

                        if (!HasField("level", dr) || dr.IsDBNull(dr.GetOrdinal("level")))
                            SetNull(Fields.Level);
                        else
                        {
                            Level = ((long)(dr["level"]));
				            UnsetNull(Fields.Level);
			            }

                        if (!HasField("house", dr) || dr.IsDBNull(dr.GetOrdinal("house")))
                            SetNull(Fields.House);
                        else
                        {
                            House = ((long)(dr["house"]));
				            UnsetNull(Fields.House);
			            }

                        if (!HasField("motivation", dr) || dr.IsDBNull(dr.GetOrdinal("motivation")))
                            SetNull(Fields.Motivation);
                        else
                        {
                            Motivation = ((long)(dr["motivation"]));
				            UnsetNull(Fields.Motivation);
			            }

                        if (!HasField("name", dr) || dr.IsDBNull(dr.GetOrdinal("name")))
                            SetNull(Fields.Name);
                        else
                        {
                            // Trailing white space is trimmed, as in Fill.
                            Name = ((string)(dr["name"])).TrimEnd(null);
				            UnsetNull(Fields.Name);
			            }

                        if (!HasField("endless", dr) || dr.IsDBNull(dr.GetOrdinal("endless")))
                            SetNull(Fields.Endless);
                        else
                        {
                            Endless = ((long)(dr["endless"]));
				            UnsetNull(Fields.Endless);
			            }

                        if (!HasField("solid", dr) || dr.IsDBNull(dr.GetOrdinal("solid")))
                            SetNull(Fields.Solid);
                        else
                        {
                            Solid = ((long)(dr["solid"]));
				            UnsetNull(Fields.Solid);
			            }

				    }

				    // The setters above marked the object dirty; clearing the flag makes a loaded
				    // object count as unchanged, so a Save right after a load does nothing.
				    _isDirty = false;
				    // Cache off this byte array to determine if there are any changes later
				    if (_concurrency != ConcurrencyOptions.Ignore)
					    this._concurrencyArray = GetSerializedObject(this);
			    }
            }
        }
        /// <summary>
        /// Full load of every column, since a null field list selects *.
        /// </summary>
        private void Get(long id)
        {
            Get(id, null);
        }

        /// <summary>
        /// Clears a null flag without touching _isDirty; callers that change a value set the dirty
        /// flag themselves.
        /// </summary>
        private void UnsetNull(Fields field)
        {
            _nullDictionary[field] = false;
        }

        /// <summary>
        /// Public, so callers can null a column; it marks the object dirty so the next Save writes
        /// that column's default (0, 0f or empty string).
        /// </summary>
        public void SetNull(Fields field)
        {
            _isDirty = true;
            _nullDictionary[field] = true;
        }

        /// <summary>
        /// Reads the flag only; the backing value is not reset when a column is nulled, so check
        /// this before trusting a property's value.
        /// </summary>
        public bool IsNull(Fields field)
        {
            return _nullDictionary[field];
        }

        /// <summary>
        /// Flags every data column null, so a following Save without new assignments would write
        /// defaults. Id's flag and the backing values themselves are left unchanged.
        /// </summary>
        private void ResetToDefault()
        {
            _nullDictionary[Fields.Type] = true;
            _nullDictionary[Fields.Price] = true;
            _nullDictionary[Fields.Hunger_reward] = true;
            _nullDictionary[Fields.Level] = true;
            _nullDictionary[Fields.House] = true;
            _nullDictionary[Fields.Motivation] = true;
            _nullDictionary[Fields.Name] = true;
            _nullDictionary[Fields.Endless] = true;
            _nullDictionary[Fields.Solid] = true;
			
			// Keeps the remembered key in line with _id after the reset.
			_oldPrimaryKeyValue = _id;
        }

        /// <summary>
        /// Deletes the current instance of Food_data
        /// </summary>
        public void Delete()
        {
            // Deletes by the current _id, not _oldPrimaryKeyValue. No concurrency check is made
            // and the affected row count is not examined, so deleting an absent id is silent.
            string sql = "DELETE FROM [food_data] WHERE [id]=" + _id;

	        SqliteConnection cn = SingletonConnection.getConnection(_connectionString);
		    using (SqliteCommand cmd = new SqliteCommand())
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
			    cmd.ExecuteNonQuery();
            }

            // After deletion the object counts as new and clean: the next Save after a property
            // change inserts a fresh row and receives a new id from last_insert_rowid.
            ResetToDefault();
	        _isDirty = false;
	        _isUpdate = false;
        }

        /// <summary>
        /// Saves this instance to the database
        /// </summary>
        public void Save()
        {
            // Normal save, which throws for a read-only (partially loaded) object that has
            // changes.
            Save(false);
        }

        /// <summary>
        /// Saves this instance to the database
        /// </summary>
        public void Save(bool forceSave)
        {
	        // Nothing is written when nothing changed since the last load or save; the read-only
	        // check is skipped too, so a clean read-only object returns silently.
	        if (!_isDirty)
		        return;

            // forceSave lets a partially loaded object be written, but columns that were not
            // loaded are flagged null and so go out as 0, 0f or empty string, replacing the stored
            // values on update.
            if (_isReadOnly && !forceSave)
                throw new ReadOnlyException("food_data is in a read-only state because only partial fields have been loaded!");

            if (!_isUpdate)
            {
			    SqliteConnection cn = SingletonConnection.getConnection(_connectionString);
			    using (SqliteCommand cmd = new SqliteCommand())
                {
                    cmd.Connection = cn;
                    cmd.CommandType = CommandType.Text;
                    // Both statements run in one command: the INSERT, then SELECT
                    // last_insert_rowid(), whose result ExecuteScalar returns as the new key.
                    cmd.CommandText = "INSERT INTO [food_data] ([endless],[house],[hunger_reward],[level],[motivation],[name],[price],[solid],[type]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9); SELECT last_insert_rowid();";

                    // A null-flagged column is sent as its type's default (0, 0f or empty string),
                    // not as SQL NULL, so after a reload it reads back as that value with its flag
                    // cleared.
                    cmd.Parameters.Add( IsNull(Fields.Endless) ? new SqliteParameter("@val1", DbType.Int64) { Value = 0 } : new SqliteParameter("@val1", DbType.Int64) { Value = _endless });
                    cmd.Parameters.Add( IsNull(Fields.House) ? new SqliteParameter("@val2", DbType.Int64) { Value = 0 } : new SqliteParameter("@val2", DbType.Int64) { Value = _house });
                    cmd.Parameters.Add( IsNull(Fields.Hunger_reward) ? new SqliteParameter("@val3", DbType.Single) { Value = 0f } : new SqliteParameter("@val3", DbType.Single) { Value = _hunger_reward });
                    cmd.Parameters.Add( IsNull(Fields.Level) ? new SqliteParameter("@val4", DbType.Int64) { Value = 0 } : new SqliteParameter("@val4", DbType.Int64) { Value = _level });
                    cmd.Parameters.Add( IsNull(Fields.Motivation) ? new SqliteParameter("@val5", DbType.Int64) { Value = 0 } : new SqliteParameter("@val5", DbType.Int64) { Value = _motivation });
                    cmd.Parameters.Add( IsNull(Fields.Name) ? new SqliteParameter("@val6", DbType.String) { Value = string.Empty } : new SqliteParameter("@val6", DbType.String) { Value = _name });
                    cmd.Parameters.Add( IsNull(Fields.Price) ? new SqliteParameter("@val7", DbType.Single) { Value = 0f } : new SqliteParameter("@val7", DbType.Single) { Value = _price });
                    cmd.Parameters.Add( IsNull(Fields.Solid) ? new SqliteParameter("@val8", DbType.Int64) { Value = 0 } : new SqliteParameter("@val8", DbType.Int64) { Value = _solid });
                    cmd.Parameters.Add( IsNull(Fields.Type) ? new SqliteParameter("@val9", DbType.Int64) { Value = 0 } : new SqliteParameter("@val9", DbType.Int64) { Value = _type });

				    object newID = cmd.ExecuteScalar();
		            // Assigned to the field, not the property, so the object is not marked dirty
		            // again.
		            _id = (long)newID;

                    _oldPrimaryKeyValue = _id;

			        // From here on Save updates this row instead of inserting.
			        _isUpdate = true;
			        _isDirty = false;

                    // Snapshot of what was just written, for the next UPDATE's comparison.
                    if (_concurrency != ConcurrencyOptions.Ignore)
                        _concurrencyArray = GetSerializedObject(this);
			    }
            }
            else
            {
			    SqliteConnection cn = SingletonConnection.getConnection(_connectionString);
			    using (SqliteCommand cmd = new SqliteCommand())
                {
                    cmd.Connection = cn;
                    cmd.CommandType = CommandType.Text;
                    // Every data column is rewritten, not only the changed ones; the row is found
                    // through @val10.
                    cmd.CommandText = "UPDATE [food_data] SET [endless]=@val1,[house]=@val2,[hunger_reward]=@val3,[level]=@val4,[motivation]=@val5,[name]=@val6,[price]=@val7,[solid]=@val8,[type]=@val9 WHERE id=@val10";

                    cmd.Parameters.Add( IsNull(Fields.Endless) ? new SqliteParameter("@val1", DbType.Int64) { Value = 0 } : new SqliteParameter("@val1", DbType.Int64) { Value = _endless });
                    cmd.Parameters.Add( IsNull(Fields.House) ? new SqliteParameter("@val2", DbType.Int64) { Value = 0 } : new SqliteParameter("@val2", DbType.Int64) { Value = _house });
                    cmd.Parameters.Add( IsNull(Fields.Hunger_reward) ? new SqliteParameter("@val3", DbType.Single) { Value = 0f } : new SqliteParameter("@val3", DbType.Single) { Value = _hunger_reward });
                    cmd.Parameters.Add( IsNull(Fields.Level) ? new SqliteParameter("@val4", DbType.Int64) { Value = 0 } : new SqliteParameter("@val4", DbType.Int64) { Value = _level });
                    cmd.Parameters.Add( IsNull(Fields.Motivation) ? new SqliteParameter("@val5", DbType.Int64) { Value = 0 } : new SqliteParameter("@val5", DbType.Int64) { Value = _motivation });
                    cmd.Parameters.Add( IsNull(Fields.Name) ? new SqliteParameter("@val6", DbType.String) { Value = string.Empty } : new SqliteParameter("@val6", DbType.String) { Value = _name });
                    cmd.Parameters.Add( IsNull(Fields.Price) ? new SqliteParameter("@val7", DbType.Single) { Value = 0f } : new SqliteParameter("@val7", DbType.Single) { Value = _price });
                    cmd.Parameters.Add( IsNull(Fields.Solid) ? new SqliteParameter("@val8", DbType.Int64) { Value = 0 } : new SqliteParameter("@val8", DbType.Int64) { Value = _solid });
                    cmd.Parameters.Add( IsNull(Fields.Type) ? new SqliteParameter("@val9", DbType.Int64) { Value = 0 } : new SqliteParameter("@val9", DbType.Int64) { Value = _type });
                    // The key the row had when it was loaded, so the WHERE clause finds the row
                    // recorded at load time.
                    cmd.Parameters.AddWithValue("@val10", _oldPrimaryKeyValue);

				    // Check for changes to row based on the concurrency option
                    if (_concurrency != ConcurrencyOptions.Ignore && !IsDataEqual())
                        throw new OutOfSyncException("food_data: Row is out of sync with database! Changes not written to database!");

                    // Reached only when the concurrency check above passed or is off; on an
                    // out-of-sync row nothing is written and the object stays dirty.
                    cmd.ExecuteNonQuery();

                    // The written key becomes the one that future updates target.
                    _oldPrimaryKeyValue = _id;

				    _isUpdate = true;
				    _isDirty = false;

                    // A new snapshot, so the next comparison is against this write rather than the
                    // original load.
                    if (_concurrency != ConcurrencyOptions.Ignore)
                        _concurrencyArray = GetSerializedObject(this);
                }
            }
        }

        /// <summary>
        /// Every row and column of the table as a DataTable, or null if the adapter produced no
        /// table.
        /// </summary>
        internal static DataTable GetAll()
        {
            return GetBySqlStatement("SELECT * FROM [food_data]");
        }

        internal static DataTable GetBySqlStatement(string sql, params object[] sqlParams)
        {
            // sqlParamCounter follows the placeholder index for every argument, while
            // valParamCounter advances only for strings, so with (3, "Bread") placeholder {1}
            // becomes @val1.
            int sqlParamCounter = 0;
            int valParamCounter = 1;

            Dictionary<string, string> sqlParamValues = new Dictionary<string, string>();

            foreach (object o in sqlParams)
            {
                if (o is string)
                {
                    // The quoted form is replaced first; replacing {n} first would leave quotes
                    // around the parameter name and turn it into a literal string.
                    sql = sql.Replace("'{" + sqlParamCounter + "}'", "@val" + valParamCounter);
                    sql = sql.Replace("{" + sqlParamCounter + "}", "@val" + valParamCounter);
                    sqlParamValues.Add("@val" + valParamCounter, (string)o);
                    valParamCounter++;
                }
                else
                {
                    // The invariant culture keeps a float such as 1.5 as 1.5 rather than a locale
                    // form such as 1,5 that would break the SQL. A null argument also takes this
                    // branch, since null is not a string.
                    sql = sql.Replace("{" + sqlParamCounter + "}", Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture));
                }

                sqlParamCounter++;
            }

			// Static method, so the connection string is fetched from Universal rather than from
			// the instance field.
			SqliteConnection cn = SingletonConnection.getConnection(Universal.GetConnectionString());

			using (SqliteCommand cmd = new SqliteCommand())
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;

                // Only string arguments are bound here; non-strings are already written into the
                // SQL text.
                foreach (var p in sqlParamValues)
                    cmd.Parameters.AddWithValue(p.Key, p.Value);

                using (SqliteDataAdapter da = new SqliteDataAdapter())
                {
                    using (DataSet ds = new DataSet())
                    {
                        da.SelectCommand = cmd;
                        // Runs the SELECT and adds one table to the DataSet per result set.
                        da.Fill(ds);

                        // Only the first result table is returned; a batch with several SELECTs
                        // loses the rest.
                        if (ds.Tables.Count > 0)
                            return ds.Tables[0];
                    }
                }
            }

            return null;
                }

        /// <summary>
        /// Concatenates the serialized values of all ten properties in a fixed order: Id, Type,
        /// Price, Hunger_reward, Level, House, Motivation, Name, Endless, Solid. Longs take 8 bytes
        /// and floats 4, so the fixed part is 64 bytes; Name adds a length prefix plus its UTF-8
        /// bytes, for example 6 for "Bread" (70 in total), or nothing when null. Null flags are not
        /// included.
        /// </summary>
        private byte[] GetSerializedObject(Food_data cls)
        {
            // Read through the virtual properties, so a derived type's overrides shape the
            // snapshot.
            byte[] byteId = ObjectToByteArray(cls.Id);
            byte[] byteType = ObjectToByteArray(cls.Type);
            byte[] bytePrice = ObjectToByteArray(cls.Price);
            byte[] byteHunger_reward = ObjectToByteArray(cls.Hunger_reward);
            byte[] byteLevel = ObjectToByteArray(cls.Level);
            byte[] byteHouse = ObjectToByteArray(cls.House);
            byte[] byteMotivation = ObjectToByteArray(cls.Motivation);
            byte[] byteName = ObjectToByteArray(cls.Name);
            byte[] byteEndless = ObjectToByteArray(cls.Endless);
            byte[] byteSolid = ObjectToByteArray(cls.Solid);

            // Sized as the sum of the parts, so the copies below fill every byte.
            byte[] finalResult = new byte[byteId.Length + byteType.Length + bytePrice.Length + byteHunger_reward.Length + byteLevel.Length + byteHouse.Length + byteMotivation.Length + byteName.Length + byteEndless.Length + byteSolid.Length];

            // Each copy starts where the previous parts end; the offsets must follow the same
            // order as the sizes, or parts would overlap.
            Array.Copy(byteId, 0, finalResult, 0, byteId.Length);
            Array.Copy(byteType, 0, finalResult, 0 + byteId.Length, byteType.Length);
            Array.Copy(bytePrice, 0, finalResult, 0 + byteId.Length + byteType.Length, bytePrice.Length);
            Array.Copy(byteHunger_reward, 0, finalResult, 0 + byteId.Length + byteType.Length + bytePrice.Length, byteHunger_reward.Length);
            Array.Copy(byteLevel, 0, finalResult, 0 + byteId.Length + byteType.Length + bytePrice.Length + byteHunger_reward.Length, byteLevel.Length);
            Array.Copy(byteHouse, 0, finalResult, 0 + byteId.Length + byteType.Length + bytePrice.Length + byteHunger_reward.Length + byteLevel.Length, byteHouse.Length);
            Array.Copy(byteMotivation, 0, finalResult, 0 + byteId.Length + byteType.Length + bytePrice.Length + byteHunger_reward.Length + byteLevel.Length + byteHouse.Length, byteMotivation.Length);
            Array.Copy(byteName, 0, finalResult, 0 + byteId.Length + byteType.Length + bytePrice.Length + byteHunger_reward.Length + byteLevel.Length + byteHouse.Length + byteMotivation.Length, byteName.Length);
            Array.Copy(byteEndless, 0, finalResult, 0 + byteId.Length + byteType.Length + bytePrice.Length + byteHunger_reward.Length + byteLevel.Length + byteHouse.Length + byteMotivation.Length + byteName.Length, byteEndless.Length);
            Array.Copy(byteSolid, 0, finalResult, 0 + byteId.Length + byteType.Length + bytePrice.Length + byteHunger_reward.Length + byteLevel.Length + byteHouse.Length + byteMotivation.Length + byteName.Length + byteEndless.Length, byteSolid.Length);
            return finalResult;
        }

        /// <summary>
        /// Compares the stored snapshot byte for byte with one built from a DAO.Food_data created
        /// for the current Id. Lengths are compared first, so a name whose length changed is
        /// reported as different at once; the result is true only if every byte matches.
        /// </summary>
        protected bool IsDataEqual()
        {
            DAO.Food_data cls = new DAO.Food_data(this.Id);

            // Expects a snapshot to exist; Save calls this only when concurrency is not Ignore,
            // the same condition under which loads and inserts take one.
            byte[] byteArrayLeft = this._concurrencyArray;
            byte[] byteArrayRight = GetSerializedObject(cls);

            if (byteArrayLeft.Length != byteArrayRight.Length)
                return false;

            // Stops at the first differing byte.
            for (int i = 0; i < byteArrayLeft.Length; i++)
            {
                if (byteArrayLeft[i] != byteArrayRight[i])
                    return false;
            }

            return true;
        }

	    /// <summary>
	    /// Turns one property value into bytes: null gives an empty array, a boxed long 8
	    /// little-endian bytes, a boxed float 4 bytes, and anything else its ToString text written
	    /// with a length prefix.
	    /// </summary>
	    private byte[] ObjectToByteArray(object obj)
	    {
		    if (obj == null)
			    return new byte[0];

		    using (var ms = new MemoryStream())
		    using (var bw = new BinaryWriter(ms))
		    {
			    // The is checks test the exact boxed type; an int, for example, would fall through
			    // to the string branch.
			    if (obj is long)
				    bw.Write((long)obj);
			    else if (obj is float)
				    bw.Write((float)obj);
			    else
				    bw.Write(obj.ToString());
			    // Flushed before ToArray so every written byte is in the stream.
			    bw.Flush();
			    return ms.ToArray();
		    }
	    }
    }
}
