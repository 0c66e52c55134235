/*
 * Maps rows of the SQLite table action_card_owned onto an abstract record: three data columns
 * exposed as properties, plus the id that keys the row. A row is loaded by passing a DataRow to
 * the protected constructor, which runs Fill. Any property setter marks the record dirty and
 * clears that field's null flag. Save writes only when the record is dirty. It either inserts a
 * new row and takes the generated id, or updates the row found by the id it was loaded with.
 * GetBySqlStatement is the static query path that returns the DataTable whose rows feed the
 * constructor.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Action_card_owned.Fields;
[System.Serializable]
abstract public class Action_card_owned
{
    #region Private Fields and Initialization
    private long _id;
    private long _card_read;
    private long _id_card;
    private long _id_savegame;
    private bool _isDirty;
    /// <summary>
    /// Copied from ConnectionString in each constructor; field initializers run before constructor
    /// bodies, so the value is already set when it is copied.
    /// </summary>
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// Chooses Save's branch: false means the next Save inserts a new row, true means it updates
    /// the row keyed by _oldPrimaryKeyValue.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Set by Fill when the source row lacks any mapped column; Save then throws instead of writing
    /// a row built from partial data.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Every field starts out null, so a newly built record reports IsNull true for a field until
    /// its setter or Fill gives it a value.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Card_read,true },
        {Fields.Id_card,true },
        {Fields.Id_savegame,true }
    };
    /// <summary>
    /// Maps each field to its column name, which Fill uses to look up values in a DataRow.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Card_read,"card_read" },
        {Fields.Id_card,"id_card" },
        {Fields.Id_savegame,"id_savegame" }
    };
    /// <summary>
    /// Key used in the UPDATE's WHERE clause; it holds the id the row had when it was loaded or
    /// last saved.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Builds a new, unsaved record that is not dirty, so Save does nothing until a property is
    /// set; _oldPrimaryKeyValue starts at the default id 0.
    /// </summary>
    protected Action_card_owned()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Fill assigns through the property setters, which mark the record dirty, so _isDirty is reset
    /// afterwards to leave a freshly loaded record clean.
    /// </summary>
    protected Action_card_owned(System.Data.DataRow dr)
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
        // Only Fill and derived types can set the id; the setter marks the record dirty but leaves
        // the null flag for Fill to manage.
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    public virtual long Card_read
    {
        get
        {
            return _card_read;
        }
        set
        {
            _card_read=value;
            _isDirty=true;
            UnsetNull(Fields.Card_read);
        }
    }
    public virtual long Id_card
    {
        get
        {
            return _id_card;
        }
        set
        {
            _id_card=value;
            _isDirty=true;
            UnsetNull(Fields.Id_card);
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
    #endregion
    #region Public Methods
    /// <summary>
    /// Handles each mapped column the same way. A missing column marks the record read-only and the
    /// field null. A DBNull value marks the field null. Any other value is unboxed as long and
    /// assigned through the property, so the column must come back boxed as Int64.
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
        if(HasField(_internalNameDictionary[Fields.Card_read],dr))
        {
            if(dr[_internalNameDictionary[Fields.Card_read]] == System.DBNull.Value) SetNull(Fields.Card_read);
            else
            {
                Card_read = ((long)dr[_internalNameDictionary[Fields.Card_read]]);
                UnsetNull(Fields.Card_read);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Card_read);
        }
        if(HasField(_internalNameDictionary[Fields.Id_card],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_card]] == System.DBNull.Value) SetNull(Fields.Id_card);
            else
            {
                Id_card = ((long)dr[_internalNameDictionary[Fields.Id_card]]);
                UnsetNull(Fields.Id_card);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_card);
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
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// True when the row's table has a column with exactly this name; Fill uses it to tell a
    /// partial select from a full one.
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
    /// Also marks the record dirty, which is why the DataRow constructor clears the flag after
    /// Fill.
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
    /// Returns without touching the database when nothing changed, and throws ReadOnlyException for
    /// partially loaded records. A field flagged null is sent as 0 rather than as a database null.
    /// </summary>
    public void Save()
    {
        if (!_isDirty) return;
        if(_isReadOnly) throw new DAO.ReadOnlyException("action_card_owned is in a read-only state because only partial fields have been loaded!");
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [action_card_owned] ([card_read],[id_card],[id_savegame]) VALUES (@val1,@val2,@val3); SELECT last_insert_rowid();";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Card_read)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_card_read});
                cmd.Parameters.Add(IsNull(Fields.Id_card)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_id_card});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_savegame});
                // ExecuteScalar returns the result of the trailing SELECT last_insert_rowid(),
                // which is the id SQLite assigned because the INSERT leaves the id column out;
                // that id becomes both _id and the update key.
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
            const string strSQL = "UPDATE [action_card_owned] SET [card_read]=@val1,[id_card]=@val2,[id_savegame]=@val3 WHERE id=@val4";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Card_read)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_card_read});
                cmd.Parameters.Add(IsNull(Fields.Id_card)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_id_card});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_savegame});
                // @val4 is the id from the last load or save, so the WHERE clause matches the
                // stored row; the key is refreshed from _id afterwards.
                cmd.Parameters.AddWithValue("@val4", _oldPrimaryKeyValue);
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
