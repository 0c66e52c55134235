/*
 * Maps one row of the delivery_data SQLite table to an object that tracks which columns are null
 * and whether anything has changed since it was loaded or saved. A subclass either starts empty
 * through the parameterless constructor or is filled from a DataRow by Fill, which copies each
 * column through the property setters and flags any missing columns. Setters mark the object dirty
 * and clear that field's null flag. Save then inserts a new row, or updates the row keyed by the
 * primary key captured at load time. The static GetAll and GetBySqlStatement return DataTables
 * whose rows can be fed back to the DataRow constructor.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Delivery_data.Fields;
[System.Serializable]
abstract public class Delivery_data
{
    #region Private Fields and Initialization
    /// <summary>
    /// Primary key; 0 until Fill reads it or an insert in Save assigns the row id returned by the
    /// database.
    /// </summary>
    private long _id;
    private long _delivered;
    private float _delivery_day;
    private long _id_savegame;
    private long _reference_id1;
    private long _reference_id2;
    private long _type;
    /// <summary>
    /// Set by every setter and by SetNull; Save does nothing while it is false, so an unchanged
    /// object runs no query.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    /// <summary>
    /// Field initializers run before constructor bodies, so this value is already read when the
    /// constructors copy it into _connectionString.
    /// </summary>
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// False means the next Save inserts and true means it updates; the DataRow constructor and a
    /// successful insert set it true.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Set by Fill when any column is absent from the row's table; Save then throws instead of
    /// writing 0 over the columns that were never loaded.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Every field starts flagged null and stays so until a setter or a loaded non-null value
    /// clears it; IsNull reads these flags.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Delivered,true },
        {Fields.Delivery_day,true },
        {Fields.Id_savegame,true },
        {Fields.Reference_id1,true },
        {Fields.Reference_id2,true },
        {Fields.Type,true }
    };
    /// <summary>
    /// Maps each field to its column name; Fill looks columns up through it, while Save's SQL text
    /// spells the names out separately.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Delivered,"delivered" },
        {Fields.Delivery_day,"delivery_day" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Reference_id1,"reference_id1" },
        {Fields.Reference_id2,"reference_id2" },
        {Fields.Type,"type" }
    };
    /// <summary>
    /// Key used in the WHERE clause of an update, so a Save after the protected Id setter changes
    /// _id still targets the row that was loaded.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// New, unsaved record: all fields are null and nothing is dirty, so Save does nothing until at
    /// least one setter runs; _oldPrimaryKeyValue is 0 here.
    /// </summary>
    protected Delivery_data()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Loads an existing row; _isDirty is cleared only after Fill because the setter calls inside
    /// Fill mark the object dirty.
    /// </summary>
    protected Delivery_data(System.Data.DataRow dr)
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
        // Unlike the other setters this one does not clear the null flag, so Fill calls
        // UnsetNull(Fields.Id) itself.
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    public virtual long Delivered
    {
        get
        {
            return _delivered;
        }
        set
        {
            _delivered=value;
            _isDirty=true;
            UnsetNull(Fields.Delivered);
        }
    }
    public virtual float Delivery_day
    {
        get
        {
            return _delivery_day;
        }
        set
        {
            _delivery_day=value;
            _isDirty=true;
            UnsetNull(Fields.Delivery_day);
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
    public virtual long Reference_id1
    {
        get
        {
            return _reference_id1;
        }
        set
        {
            _reference_id1=value;
            _isDirty=true;
            UnsetNull(Fields.Reference_id1);
        }
    }
    public virtual long Reference_id2
    {
        get
        {
            return _reference_id2;
        }
        set
        {
            _reference_id2=value;
            _isDirty=true;
            UnsetNull(Fields.Reference_id2);
        }
    }
    public virtual long Type
    {
        get
        {
            return _type;
        }
        set
        {
            _type=value;
            _isDirty=true;
            UnsetNull(Fields.Type);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Copies the seven columns one after another. A DBNull value sets the field's null flag, a
    /// present value goes through the setter, and a column missing from the row's table sets both
    /// the null flag and _isReadOnly. Example: a row from SELECT id, type FROM delivery_data loads
    /// Id and Type but leaves the object read-only, so Save on it throws.
    /// </summary>
    protected void Fill(System.Data.DataRow dr)
    {
        if(HasField(_internalNameDictionary[Fields.Id],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id]] == System.DBNull.Value) SetNull(Fields.Id);
            else
            {
                // The cast unboxes, so the column value must be a boxed Int64; any other boxed
                // type throws InvalidCastException, and the other long columns below follow the
                // same rule.
                Id = ((long)dr[_internalNameDictionary[Fields.Id]]);
                UnsetNull(Fields.Id);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id);
        }
        if(HasField(_internalNameDictionary[Fields.Delivered],dr))
        {
            if(dr[_internalNameDictionary[Fields.Delivered]] == System.DBNull.Value) SetNull(Fields.Delivered);
            else
            {
                Delivered = ((long)dr[_internalNameDictionary[Fields.Delivered]]);
                UnsetNull(Fields.Delivered);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Delivered);
        }
        if(HasField(_internalNameDictionary[Fields.Delivery_day],dr))
        {
            if(dr[_internalNameDictionary[Fields.Delivery_day]] == System.DBNull.Value) SetNull(Fields.Delivery_day);
            else
            {
                // Convert.ToSingle accepts the double in which a stored real can come back and
                // narrows it to float, where a plain cast would need a boxed Single.
                Delivery_day = Convert.ToSingle(dr[_internalNameDictionary[Fields.Delivery_day]]);
                UnsetNull(Fields.Delivery_day);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Delivery_day);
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
        if(HasField(_internalNameDictionary[Fields.Reference_id1],dr))
        {
            if(dr[_internalNameDictionary[Fields.Reference_id1]] == System.DBNull.Value) SetNull(Fields.Reference_id1);
            else
            {
                Reference_id1 = ((long)dr[_internalNameDictionary[Fields.Reference_id1]]);
                UnsetNull(Fields.Reference_id1);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Reference_id1);
        }
        if(HasField(_internalNameDictionary[Fields.Reference_id2],dr))
        {
            if(dr[_internalNameDictionary[Fields.Reference_id2]] == System.DBNull.Value) SetNull(Fields.Reference_id2);
            else
            {
                Reference_id2 = ((long)dr[_internalNameDictionary[Fields.Reference_id2]]);
                UnsetNull(Fields.Reference_id2);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Reference_id2);
        }
        if(HasField(_internalNameDictionary[Fields.Type],dr))
        {
            if(dr[_internalNameDictionary[Fields.Type]] == System.DBNull.Value) SetNull(Fields.Type);
            else
            {
                Type = ((long)dr[_internalNameDictionary[Fields.Type]]);
                UnsetNull(Fields.Type);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Type);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// True when the row's table has a column of this name, whether or not this row's value is
    /// DBNull.
    /// </summary>
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }
    void UnsetNull(Fields field)
    {
        _nullDictionary[field] = false;
    }
    void SetNull(Fields field)
    {
         // Marking a field null counts as a change, so it also makes the object dirty.
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// A new object answers true for every field until that field's setter runs.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Save Logic
    /// <summary>
    /// Returns at once when nothing changed, throws DAO.ReadOnlyException for a partially loaded
    /// row, and otherwise inserts or updates depending on _isUpdate.
    /// </summary>
    public void Save()
    {
        if (!_isDirty) return;
        if(_isReadOnly) throw new DAO.ReadOnlyException("delivery_data is in a read-only state because only partial fields have been loaded!");
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [delivery_data] ([delivered],[delivery_day],[id_savegame],[reference_id1],[reference_id2],[type]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6); SELECT last_insert_rowid();";
            // The connection comes from DAO.SingletonConnection and is not disposed here; only the
            // command is.
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                // A field still flagged null is sent as 0 rather than DBNull, so Save stores 0 for
                // every unset column; the same rule holds for @val2 to @val6.
                cmd.Parameters.Add(IsNull(Fields.Delivered)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_delivered});
                cmd.Parameters.Add(IsNull(Fields.Delivery_day)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=_delivery_day});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Reference_id1)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_reference_id1});
                cmd.Parameters.Add(IsNull(Fields.Reference_id2)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_reference_id2});
                cmd.Parameters.Add(IsNull(Fields.Type)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_type});
                // The batch ends with SELECT last_insert_rowid(), so the scalar is the id SQLite
                // assigned to the new row, unboxed as long.
                object temp = cmd.ExecuteScalar();
                _id = (long)temp;
                // After the insert the object behaves as if it had been loaded: the next Save
                // updates this id.
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
            }
        }
        else
        {
            // Update
            const string strSQL = "UPDATE [delivery_data] SET [delivered]=@val1,[delivery_day]=@val2,[id_savegame]=@val3,[reference_id1]=@val4,[reference_id2]=@val5,[type]=@val6 WHERE id=@val7";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Delivered)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_delivered});
                cmd.Parameters.Add(IsNull(Fields.Delivery_day)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=_delivery_day});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Reference_id1)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_reference_id1});
                cmd.Parameters.Add(IsNull(Fields.Reference_id2)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_reference_id2});
                cmd.Parameters.Add(IsNull(Fields.Type)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_type});
                // Matches on the key captured at load or insert, not on the current _id.
                cmd.Parameters.AddWithValue("@val7", _oldPrimaryKeyValue);
                cmd.ExecuteNonQuery();
                // Moves the stored key to the current _id so later updates match the row as it now
                // stands.
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
            }
        }
    }
    #endregion
    #region Static Methods
    /// <summary>
    /// Returns every delivery_data row as a DataTable by going through GetBySqlStatement with no
    /// arguments.
    /// </summary>
    static internal System.Data.DataTable GetAll()
    {
        return GetBySqlStatement("SELECT * FROM [delivery_data]");
    }
    static internal System.Data.DataTable GetBySqlStatement(string sql, params object[] sqlParams)
    {
        // i counts every argument for the {n} index, and j counts only strings, so parameter names
        // stay consecutive: for ("a", 2, "b") the names are @val1 and @val2.
        int i=0;
        int j=1;
        Dictionary<string,string> hashTable = new Dictionary<string,string>();
        foreach(object o in sqlParams)
        {
            if(o is string)
            {
                // The quoted form is replaced first; replacing a bare {0} first would leave quotes
                // around @val1 and turn it into a string literal.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // Invariant formatting writes 1.5 as "1.5" whatever the current culture is.
                sql = sql.Replace("{" + i + "}", Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture));
            }
            i++;
        }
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
                    // adapter.Fill runs the query; the first result table is returned, or null
                    // when the statement produced none.
                    adapter.Fill(ds);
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
