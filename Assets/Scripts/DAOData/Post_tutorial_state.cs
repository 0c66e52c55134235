/*
 * Holds one row of the post_tutorial_state table, a save-game id and a step number, and writes it
 * back to SQLite. Objects come either from the DataRow constructor, which runs Fill with null and
 * missing-column tracking, or from the parameterless constructor for a row not yet stored. Setters
 * mark the object dirty. Save then either inserts a new row and takes its generated id, or updates
 * the existing row by its stored key. It refuses to write when Fill found columns missing.
 * GetBySqlStatement returns a DataTable whose rows feed the DataRow constructor.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Post_tutorial_state.Fields;
[System.Serializable]
abstract public class Post_tutorial_state
{
    #region Private Fields and Initialization
    private long _id;
    private long _id_savegame;
    private long _step;
    /// <summary>
    /// Set by setters and SetNull; Save returns without writing while it is false, and clears it
    /// after a write.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    protected bool _isUpdate;
    /// <summary>
    /// Set by Fill when a column is missing; Save then throws rather than write values it never
    /// loaded.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// All fields start flagged null, and Save writes 0 for any field still flagged.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Id_savegame,true },
        {Fields.Step,true }
    };
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Step,"step" }
    };
    /// <summary>
    /// Key used in the WHERE clause of an update; Save refreshes it from _id after each write.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// A new object stays clean until a setter runs, so calling Save before any assignment writes
    /// nothing.
    /// </summary>
    protected Post_tutorial_state()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Fill runs before _isDirty is cleared, since the setters and SetNull it calls all mark the
    /// object dirty.
    /// </summary>
    protected Post_tutorial_state(System.Data.DataRow dr)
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
    /// Protected setter that leaves the null flag alone; Fill clears the Id flag separately.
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
    public virtual long Step
    {
        get
        {
            return _step;
        }
        set
        {
            _step=value;
            _isDirty=true;
            UnsetNull(Fields.Step);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Copies id, id_savegame and step. DBNull sets only the null flag, and a missing column also
    /// sets _isReadOnly. Values are unboxed with a direct (long) cast, so any other boxed type
    /// throws InvalidCastException.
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
        if(HasField(_internalNameDictionary[Fields.Step],dr))
        {
            if(dr[_internalNameDictionary[Fields.Step]] == System.DBNull.Value) SetNull(Fields.Step);
            else
            {
                Step = ((long)dr[_internalNameDictionary[Fields.Step]]);
                UnsetNull(Fields.Step);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Step);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Tests the table's columns rather than the value, so a partial SELECT is told apart from a
    /// stored NULL.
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
    /// Flagging a field as null marks the object dirty, so a later Save writes it.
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
    /// Skips clean objects, throws for read-only ones, then inserts or updates depending on
    /// _isUpdate.
    /// </summary>
    public void Save()
    {
        if (!_isDirty) return;
        if(_isReadOnly) throw new DAO.ReadOnlyException("post_tutorial_state is in a read-only state because only partial fields have been loaded!");
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [post_tutorial_state] ([id_savegame],[step]) VALUES (@val1,@val2); SELECT last_insert_rowid();";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                // A field still flagged null is written as 0, not SQL NULL; for example, a new
                // object with only Step = 3 set inserts id_savegame 0 and step 3.
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Step)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_step});
                // The trailing SELECT last_insert_rowid() makes ExecuteScalar return the new row's
                // id as a 64-bit integer. That id becomes both _id and the update key, so a second
                // Save updates this row instead of inserting again.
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
            const string strSQL = "UPDATE [post_tutorial_state] SET [id_savegame]=@val1,[step]=@val2 WHERE id=@val3";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Step)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_step});
                // The WHERE clause uses the key captured at load or at the last save, not the
                // current _id.
                cmd.Parameters.AddWithValue("@val3", _oldPrimaryKeyValue);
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
                // Quoted placeholders are replaced first so that no parameter name is left inside
                // quotes, where SQLite would read it as literal text.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                sql = sql.Replace("{" + i + "}", Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture));
            }
            i++;
        }
        // The shared connection from DAO.SingletonConnection stays open; only the command, adapter
        // and data set are disposed.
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
                    // Returns the first result table, or null when the statement produced none.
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
