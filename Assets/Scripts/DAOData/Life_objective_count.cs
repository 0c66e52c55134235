/*
 * Maps one row of the SQLite table life_objective_count onto an abstract object. Subclasses either
 * create it empty or build it from a DataRow. Fill copies each column through the property setters
 * and records each field's null state in _nullDictionary; if the row's table lacks any mapped
 * column, the object becomes read-only. Setters raise _isDirty, and Save combines that flag with
 * _isUpdate to do one of three things: nothing, an INSERT that captures the new rowid, or an
 * UPDATE keyed on _oldPrimaryKeyValue. GetBySqlStatement is a static helper that turns a query
 * with {n} placeholders into a command and returns the first result table.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Life_objective_count.Fields;
[System.Serializable]
abstract public class Life_objective_count
{
    #region Private Fields and Initialization
    private long _id;
    private long _complete;
    private long _id_objetivo;
    private long _id_savegame;
    private float _progress;
    private long _tier;
    /// <summary>
    /// Set by every property setter and by SetNull. Save skips all database work while it is false.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    /// <summary>
    /// This is a field initializer, so it runs before any constructor body. The constructors copy
    /// it into _connectionString, which Save passes to DAO.SingletonConnection.getConnection.
    /// </summary>
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// False means the next Save inserts; true means it updates the row whose id is
    /// _oldPrimaryKeyValue. The DataRow constructor sets it, and so does a successful insert.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Becomes true when Fill meets a DataRow whose table lacks any mapped column. Save then throws
    /// instead of writing a row built from partial data.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Every field starts out flagged null, and a setter or Fill clears the entry. Save writes 0
    /// for any field still flagged.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Complete,true },
        {Fields.Id_objetivo,true },
        {Fields.Id_savegame,true },
        {Fields.Progress,true },
        {Fields.Tier,true }
    };
    /// <summary>
    /// Maps each Fields value to its SQLite column name. Fill uses these names for its DataRow
    /// lookups.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Complete,"complete" },
        {Fields.Id_objetivo,"id_objetivo" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Progress,"progress" },
        {Fields.Tier,"tier" }
    };
    /// <summary>
    /// The primary key as it was when the row was loaded or inserted. The UPDATE's WHERE clause
    /// uses it.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Empty object for a new row. Nothing is dirty, so Save does nothing until a property is set.
    /// _oldPrimaryKeyValue is 0 because _id has not been assigned yet.
    /// </summary>
    protected Life_objective_count()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Wraps an existing row, so Save will update. _isDirty is cleared after Fill because Fill
    /// assigns through setters that mark the object dirty; clearing it before Fill would leave
    /// every loaded object looking modified.
    /// </summary>
    protected Life_objective_count(System.Data.DataRow dr)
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
    /// <summary>
    /// The setter is protected and, unlike the other setters, does not clear the null flag. Fill
    /// clears it explicitly after assigning.
    /// </summary>
    public virtual long Id
    {
        get
        {
            return _id;
        }
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    public virtual long Complete
    {
        get
        {
            return _complete;
        }
        set
        {
            _complete=value;
            _isDirty=true;
            UnsetNull(Fields.Complete);
        }
    }
    public virtual long Id_objetivo
    {
        get
        {
            return _id_objetivo;
        }
        set
        {
            _id_objetivo=value;
            _isDirty=true;
            UnsetNull(Fields.Id_objetivo);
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
    public virtual float Progress
    {
        get
        {
            return _progress;
        }
        set
        {
            _progress=value;
            _isDirty=true;
            UnsetNull(Fields.Progress);
        }
    }
    public virtual long Tier
    {
        get
        {
            return _tier;
        }
        set
        {
            _tier=value;
            _isDirty=true;
            UnsetNull(Fields.Tier);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Every column goes through the same three cases. If the column is absent from the table, the
    /// object becomes read-only and the field null. A DBNull makes the field null. Otherwise the
    /// value is assigned. Integer columns are unboxed with (long), so the DataRow must hold Int64
    /// values or the cast throws InvalidCastException. Progress goes through Convert.ToSingle and
    /// accepts any convertible numeric value.
    /// </summary>
    protected void Fill(System.Data.DataRow dr)
    {
        if(HasField(_internalNameDictionary[Fields.Id],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id]] == System.DBNull.Value) SetNull(Fields.Id);
            else
            {
                Id = ((long)dr[_internalNameDictionary[Fields.Id]]);
                UnsetNull(Fields.Id);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id);
        }
        if(HasField(_internalNameDictionary[Fields.Complete],dr))
        {
            if(dr[_internalNameDictionary[Fields.Complete]] == System.DBNull.Value) SetNull(Fields.Complete);
            else
            {
                Complete = ((long)dr[_internalNameDictionary[Fields.Complete]]);
                UnsetNull(Fields.Complete);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Complete);
        }
        if(HasField(_internalNameDictionary[Fields.Id_objetivo],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_objetivo]] == System.DBNull.Value) SetNull(Fields.Id_objetivo);
            else
            {
                Id_objetivo = ((long)dr[_internalNameDictionary[Fields.Id_objetivo]]);
                UnsetNull(Fields.Id_objetivo);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_objetivo);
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
        if(HasField(_internalNameDictionary[Fields.Progress],dr))
        {
            if(dr[_internalNameDictionary[Fields.Progress]] == System.DBNull.Value) SetNull(Fields.Progress);
            else
            {
                Progress = Convert.ToSingle(dr[_internalNameDictionary[Fields.Progress]]);
                UnsetNull(Fields.Progress);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Progress);
        }
        if(HasField(_internalNameDictionary[Fields.Tier],dr))
        {
            if(dr[_internalNameDictionary[Fields.Tier]] == System.DBNull.Value) SetNull(Fields.Tier);
            else
            {
                Tier = ((long)dr[_internalNameDictionary[Fields.Tier]]);
                UnsetNull(Fields.Tier);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Tier);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Checks whether the column exists in the row's table schema; the row's value in that column
    /// plays no part.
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
    /// Also marks the object dirty, so loading a DBNull leaves _isDirty true until the constructor
    /// clears it.
    /// </summary>
    void SetNull(Fields field)
    {
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Save Logic
    /// <summary>
    /// The order of checks matters: a clean object returns before the read-only check, so a
    /// partially loaded object only throws after something has changed it. Fields flagged null are
    /// written as 0 (0.0 for progress), not as SQL NULL.
    /// </summary>
    public void Save()
    {
        if (!_isDirty) return;
        if(_isReadOnly) throw new DAO.ReadOnlyException("life_objective_count is in a read-only state because only partial fields have been loaded!");
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [life_objective_count] ([complete],[id_objetivo],[id_savegame],[progress],[tier]) VALUES (@val1,@val2,@val3,@val4,@val5); SELECT last_insert_rowid();";
            // The connection comes from DAO.SingletonConnection.getConnection and is not disposed
            // here; only the command is.
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Complete)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_complete});
                cmd.Parameters.Add(IsNull(Fields.Id_objetivo)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_id_objetivo});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Progress)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=_progress});
                cmd.Parameters.Add(IsNull(Fields.Tier)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_tier});
                // The batch ends with SELECT last_insert_rowid(), so ExecuteScalar returns the new
                // row's id as a boxed long. That id becomes both _id and the key for later
                // updates, and setting _isUpdate makes the next Save issue an UPDATE.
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
            const string strSQL = "UPDATE [life_objective_count] SET [complete]=@val1,[id_objetivo]=@val2,[id_savegame]=@val3,[progress]=@val4,[tier]=@val5 WHERE id=@val6";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Complete)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_complete});
                cmd.Parameters.Add(IsNull(Fields.Id_objetivo)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_id_objetivo});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Progress)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=_progress});
                cmd.Parameters.Add(IsNull(Fields.Tier)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_tier});
                // Matches on the key captured at load or insert time, not on the current _id.
                cmd.Parameters.AddWithValue("@val6", _oldPrimaryKeyValue);
                cmd.ExecuteNonQuery();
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
                // The quoted form is replaced first so the quotes disappear along with the
                // placeholder. Otherwise the next Replace would leave '@val1' inside quotes as a
                // literal string.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // j is not advanced here, so parameter numbers count only string arguments. With
                // (5, "x"), the string becomes @val1 even though its position i is 1.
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
