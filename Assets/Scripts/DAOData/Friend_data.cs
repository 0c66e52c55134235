/*
 * Represents one row of the SQLite friend_data table, with three float columns and the rest stored
 * as 64-bit integers, and persists changes through Save. Objects come either from the
 * parameterless constructor, which leaves every field flagged null and clean, or from a DataRow
 * that Fill copies column by column before the dirty flag is reset. Property setters mark the
 * object dirty and clear the field's null flag. Save then inserts a new row and captures its
 * rowid, or updates the row whose id was loaded. GetBySqlStatement turns a formatted query into a
 * DataTable whose rows can be passed to the DataRow constructor of a subclass.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Friend_data.Fields;
[System.Serializable]
abstract public class Friend_data
{
    #region Private Fields and Initialization
    private long _id;
    /// <summary>
    /// Affinity, factor and level are held as float; the other columns are long. Fill and Save
    /// treat the two groups differently.
    /// </summary>
    private float _affinity;
    private float _factor;
    private long _id_savegame;
    private float _level;
    private long _orders_failed;
    private long _relation;
    private long _youtuber;
    /// <summary>
    /// Raised by every setter and by SetNull and lowered only by the DataRow constructor and a
    /// successful Save; while false, Save is a no-op.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    /// <summary>
    /// Initialized per instance before either constructor body runs, which is why both constructors
    /// can copy it into _connectionString.
    /// </summary>
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// Decides between INSERT (false) and UPDATE (true) in Save. The DataRow constructor starts
    /// with true, the parameterless one with false, and a first successful insert switches it to
    /// true.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Becomes true when the DataRow passed to Fill lacks any of the eight columns, for example a
    /// query that selected only some of them. A dirty object in that state makes Save throw.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// All eight fields start flagged null. A field that is never set keeps the flag, and Save
    /// writes 0 for it.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Affinity,true },
        {Fields.Factor,true },
        {Fields.Id_savegame,true },
        {Fields.Level,true },
        {Fields.Orders_failed,true },
        {Fields.Relation,true },
        {Fields.Youtuber,true }
    };
    /// <summary>
    /// Column names looked up in the source DataRow and its table schema; each must equal the name
    /// of a column in the query result for Fill to read it.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Affinity,"affinity" },
        {Fields.Factor,"factor" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Level,"level" },
        {Fields.Orders_failed,"orders_failed" },
        {Fields.Relation,"relation" },
        {Fields.Youtuber,"youtuber" }
    };
    /// <summary>
    /// Id that the UPDATE targets. It is captured after Fill or after the insert, so it is 0 for a
    /// new object until its first Save.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// New, unsaved object. It is clean, so calling Save before setting any property writes
    /// nothing.
    /// </summary>
    protected Friend_data()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Fill assigns through the setters and so marks the object dirty; resetting _isDirty
    /// afterwards means only later changes make Save write.
    /// </summary>
    protected Friend_data(System.Data.DataRow dr)
    {
        _isUpdate=true;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Fill(dr);
        _isDirty=false;
        _oldPrimaryKeyValue = _id;
    }
    #endregion
    #region Public Properties
    public virtual long Id
    {
        get
        {
            return _id;
        }
        // Only derived code can assign the key. This setter does not clear the null flag, so Fill
        // clears it explicitly after assigning.
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    /// <summary>
    /// Each public setter stores the value, marks the object dirty and clears the field's null
    /// flag, so a set value is written instead of 0.
    /// </summary>
    public virtual float Affinity
    {
        get
        {
            return _affinity;
        }
        set
        {
            _affinity=value;
            _isDirty=true;
            UnsetNull(Fields.Affinity);
        }
    }
    public virtual float Factor
    {
        get
        {
            return _factor;
        }
        set
        {
            _factor=value;
            _isDirty=true;
            UnsetNull(Fields.Factor);
        }
    }
    public virtual long Id_savegame
    {
        get
        {
            return _id_savegame;
        }
        set
        {
            _id_savegame=value;
            _isDirty=true;
            UnsetNull(Fields.Id_savegame);
        }
    }
    public virtual float Level
    {
        get
        {
            return _level;
        }
        set
        {
            _level=value;
            _isDirty=true;
            UnsetNull(Fields.Level);
        }
    }
    public virtual long Orders_failed
    {
        get
        {
            return _orders_failed;
        }
        set
        {
            _orders_failed=value;
            _isDirty=true;
            UnsetNull(Fields.Orders_failed);
        }
    }
    public virtual long Relation
    {
        get
        {
            return _relation;
        }
        set
        {
            _relation=value;
            _isDirty=true;
            UnsetNull(Fields.Relation);
        }
    }
    public virtual long Youtuber
    {
        get
        {
            return _youtuber;
        }
        set
        {
            _youtuber=value;
            _isDirty=true;
            UnsetNull(Fields.Youtuber);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Processes the eight columns in turn. A value is assigned through its setter, DBNull flags
    /// the field null, and a missing column flags it null and makes the object read-only. One
    /// missing column is enough to block Save, even if all the others load.
    /// </summary>
    protected void Fill(System.Data.DataRow dr)
    {
        if(HasField(_internalNameDictionary[Fields.Id],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id]] == System.DBNull.Value) SetNull(Fields.Id);
            else
            {
                // The (long) cast unboxes, so it throws InvalidCastException unless the cell holds
                // exactly a boxed long.
                Id = ((long)dr[_internalNameDictionary[Fields.Id]]);
                UnsetNull(Fields.Id);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id);
        }
        if(HasField(_internalNameDictionary[Fields.Affinity],dr))
        {
            if(dr[_internalNameDictionary[Fields.Affinity]] == System.DBNull.Value) SetNull(Fields.Affinity);
            else
            {
                // Convert.ToSingle accepts any convertible numeric type in the cell, such as a
                // double or an integer, and narrows it to float.
                Affinity = Convert.ToSingle(dr[_internalNameDictionary[Fields.Affinity]]);
                UnsetNull(Fields.Affinity);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Affinity);
        }
        if(HasField(_internalNameDictionary[Fields.Factor],dr))
        {
            if(dr[_internalNameDictionary[Fields.Factor]] == System.DBNull.Value) SetNull(Fields.Factor);
            else
            {
                Factor = Convert.ToSingle(dr[_internalNameDictionary[Fields.Factor]]);
                UnsetNull(Fields.Factor);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Factor);
        }
        if(HasField(_internalNameDictionary[Fields.Id_savegame],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_savegame]] == System.DBNull.Value) SetNull(Fields.Id_savegame);
            else
            {
                Id_savegame = ((long)dr[_internalNameDictionary[Fields.Id_savegame]]);
                UnsetNull(Fields.Id_savegame);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_savegame);
        }
        if(HasField(_internalNameDictionary[Fields.Level],dr))
        {
            if(dr[_internalNameDictionary[Fields.Level]] == System.DBNull.Value) SetNull(Fields.Level);
            else
            {
                Level = Convert.ToSingle(dr[_internalNameDictionary[Fields.Level]]);
                UnsetNull(Fields.Level);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Level);
        }
        if(HasField(_internalNameDictionary[Fields.Orders_failed],dr))
        {
            if(dr[_internalNameDictionary[Fields.Orders_failed]] == System.DBNull.Value) SetNull(Fields.Orders_failed);
            else
            {
                Orders_failed = ((long)dr[_internalNameDictionary[Fields.Orders_failed]]);
                UnsetNull(Fields.Orders_failed);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Orders_failed);
        }
        if(HasField(_internalNameDictionary[Fields.Relation],dr))
        {
            if(dr[_internalNameDictionary[Fields.Relation]] == System.DBNull.Value) SetNull(Fields.Relation);
            else
            {
                Relation = ((long)dr[_internalNameDictionary[Fields.Relation]]);
                UnsetNull(Fields.Relation);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Relation);
        }
        if(HasField(_internalNameDictionary[Fields.Youtuber],dr))
        {
            if(dr[_internalNameDictionary[Fields.Youtuber]] == System.DBNull.Value) SetNull(Fields.Youtuber);
            else
            {
                Youtuber = ((long)dr[_internalNameDictionary[Fields.Youtuber]]);
                UnsetNull(Fields.Youtuber);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Youtuber);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Checks the columns of the row's table, so a column present with a DBNull value counts as
    /// present.
    /// </summary>
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }
    void UnsetNull(Fields field)
    {
        _nullDictionary[field] = false;
    }
    /// <summary>
    /// Flags the field null and marks the object dirty. A DBNull read during construction sets the
    /// dirty flag, and the constructor then clears it.
    /// </summary>
    void SetNull(Fields field)
    {
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// Lets callers tell a real 0 from an unset or NULL column, since the property getters return 0
    /// in both cases.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Save Logic
    /// <summary>
    /// Returns if clean, throws if only some columns were loaded, and otherwise inserts or updates
    /// according to _isUpdate. Each parameter is typed Single or Int64 to match its column, and a
    /// field flagged null is sent as 0.
    /// </summary>
    public void Save()
    {
        if (!_isDirty) return;
        if(_isReadOnly) throw new DAO.ReadOnlyException("friend_data is in a read-only state because only partial fields have been loaded!");
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [friend_data] ([affinity],[factor],[id_savegame],[level],[orders_failed],[relation],[youtuber]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7); SELECT last_insert_rowid();";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                // Example: with only Affinity = 0.5 and Youtuber = 1 set, the insert writes (0.5,
                // 0, 0, 0, 0, 0, 1).
                cmd.Parameters.Add(IsNull(Fields.Affinity)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=_affinity});
                cmd.Parameters.Add(IsNull(Fields.Factor)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=_factor});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Level)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=_level});
                cmd.Parameters.Add(IsNull(Fields.Orders_failed)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_orders_failed});
                cmd.Parameters.Add(IsNull(Fields.Relation)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_relation});
                cmd.Parameters.Add(IsNull(Fields.Youtuber)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_youtuber});
                // SELECT last_insert_rowid() runs in the same batch, so ExecuteScalar yields the
                // id of the row just inserted; the cast expects a boxed long.
                object temp = cmd.ExecuteScalar();
                _id = (long)temp;
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
            }
        }
        else
        {
            // Update
            const string strSQL = "UPDATE [friend_data] SET [affinity]=@val1,[factor]=@val2,[id_savegame]=@val3,[level]=@val4,[orders_failed]=@val5,[relation]=@val6,[youtuber]=@val7 WHERE id=@val8";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                // Same seven parameters in the same order as the insert, so @val1 to @val7 line up
                // with the SET list.
                cmd.Parameters.Add(IsNull(Fields.Affinity)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=_affinity});
                cmd.Parameters.Add(IsNull(Fields.Factor)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=_factor});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Level)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=_level});
                cmd.Parameters.Add(IsNull(Fields.Orders_failed)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_orders_failed});
                cmd.Parameters.Add(IsNull(Fields.Relation)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_relation});
                cmd.Parameters.Add(IsNull(Fields.Youtuber)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_youtuber});
                // The WHERE value is the stored key, not the current _id, so it matches the row
                // loaded or inserted earlier.
                cmd.Parameters.AddWithValue("@val8", _oldPrimaryKeyValue);
                cmd.ExecuteNonQuery();
                // Re-captures the key after the update so that the next Save targets the same id.
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
            }
        }
    }
    #endregion
    #region Static Methods
    static internal System.Data.DataTable GetBySqlStatement(string sql, params object[] sqlParams)
    {
        int i=0;
        int j=1;
        Dictionary<string,string> hashTable = new Dictionary<string,string>();
        foreach(object o in sqlParams)
        {
            if(o is string)
            {
                // The quoted form is replaced first so that '{i}' loses its quotes; otherwise
                // @valj would stay inside a string literal. Replace changes every occurrence, so
                // an index used twice maps to one parameter.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                // Example: ("... id_savegame={0} AND x='{1}' AND y='{2}'", 7, "a", "b") yields
                // id_savegame=7, x=@val1 and y=@val2, with the dictionary holding @val1 -> "a" and
                // @val2 -> "b".
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // Numbers are formatted with invariant culture, so 2.5 becomes "2.5" regardless of
                // locale.
                sql = sql.Replace("{" + i + "}", Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture));
            }
            i++;
        }
        // Uses the shared connection for the current connection string; there is no instance here
        // to supply one.
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(Universal.GetConnectionString());
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.Connection=cn;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText=sql;
            foreach(KeyValuePair<string, string> pair in hashTable)
            {
                cmd.Parameters.AddWithValue(pair.Key,pair.Value);
            }
            using(Mono.Data.Sqlite.SqliteDataAdapter adapter = new Mono.Data.Sqlite.SqliteDataAdapter())
            {
                using(System.Data.DataSet ds = new System.Data.DataSet())
                {
                    adapter.SelectCommand=cmd;
                    adapter.Fill(ds);
                    // A query that produces no result table makes the method fall through and
                    // return null, so callers must handle null.
                    if(ds.Tables.Count>0)
                    {
                        return ds.Tables[0];
                    }
                }
            }  
        }
        return null;
    }
    #endregion
}
}
