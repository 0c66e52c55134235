/*
 * Maps one row of the SQLite table [social_network] onto an abstract object for subclasses to
 * extend, in the same pattern as the savegame class. An instance is either new, so its first Save
 * inserts, or filled from a DataRow, so Save updates; no constructor loads by id. Setters mark the
 * object dirty and clear per-column null flags, Fill marks it read-only when the row lacks a
 * column, and Save writes all five data columns at once. GetBySqlStatement returns DataTables
 * whose rows feed the DataRow constructor.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Social_network.Fields;
[System.Serializable]
abstract public class Social_network
{
    #region Private Fields and Initialization
    private long _id;
    private float _date;
    private long _id_savegame;
    private string _message;
    private string _photo_id;
    private long _youtuber_id;
    /// <summary>
    /// Raised by setters and SetNull; Save returns without writing while it is false.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    protected bool _isUpdate;
    /// <summary>
    /// Set by Fill when the DataRow lacks a column; Save then throws instead of writing.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Every column starts flagged null until set or loaded; Save sends 0 or an empty string for
    /// flagged columns.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Date,true },
        {Fields.Id_savegame,true },
        {Fields.Message,true },
        {Fields.Photo_id,true },
        {Fields.Youtuber_id,true }
    };
    /// <summary>
    /// Column names in [social_network] that Fill uses to look up values in a DataRow.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Date,"date" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Message,"message" },
        {Fields.Photo_id,"photo_id" },
        {Fields.Youtuber_id,"youtuber_id" }
    };
    /// <summary>
    /// Key used in the UPDATE's WHERE clause, refreshed after each Fill and each Save.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// New, unsaved object: the first Save inserts, and _oldPrimaryKeyValue is 0 until the insert
    /// assigns a key.
    /// </summary>
    protected Social_network()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Builds from a fetched row, such as one from a table returned by GetBySqlStatement.
    /// </summary>
    protected Social_network(System.Data.DataRow dr)
    {
        _isUpdate=true;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Fill(dr);
        // Reset after Fill because Fill assigns through the setters, which mark the object dirty.
        _isDirty=false;
        _oldPrimaryKeyValue = _id;
    }
    #endregion
    #region Public Properties
    /// <summary>
    /// Protected, and leaves the null flag alone, so Fill clears Fields.Id itself after assigning.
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
    public virtual float Date
    {
        get
        {
            return _date;
        }
        // Value-type setters always clear the null flag; only a load finding DBNull or a missing
        // column sets it again.
        set
        {
            _date=value;
            _isDirty=true;
            UnsetNull(Fields.Date);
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
    public virtual string Message
    {
        get
        {
            return _message;
        }
        // Null puts the column in the null state, stored by Save as an empty string; any other
        // value, even empty, clears the flag.
        set
        {
            _message=value;
            _isDirty=true;
            if(value == null)
            {
                SetNull(Fields.Message);
            }
            else
            {
                UnsetNull(Fields.Message);
            }
        }
    }
    public virtual string Photo_id
    {
        get
        {
            return _photo_id;
        }
        set
        {
            _photo_id=value;
            _isDirty=true;
            if(value == null)
            {
                SetNull(Fields.Photo_id);
            }
            else
            {
                UnsetNull(Fields.Photo_id);
            }
        }
    }
    public virtual long Youtuber_id
    {
        get
        {
            return _youtuber_id;
        }
        set
        {
            _youtuber_id=value;
            _isDirty=true;
            UnsetNull(Fields.Youtuber_id);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Copies each column of dr into its property: a column absent from the table makes the object
    /// read-only and the field null, DBNull makes the field null, otherwise the value is converted
    /// and assigned. Integer columns are unboxed with (long) and must hold Int64 values.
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
            // Read-only keeps Save from writing defaults over a column that was never loaded.
            _isReadOnly = true;
            SetNull(Fields.Id);
        }
        if(HasField(_internalNameDictionary[Fields.Date],dr))
        {
            if(dr[_internalNameDictionary[Fields.Date]] == System.DBNull.Value) SetNull(Fields.Date);
            else
            {
                // Convert.ToSingle accepts any convertible numeric type, unlike the direct (long)
                // unboxing used for the integer columns.
                Date = Convert.ToSingle(dr[_internalNameDictionary[Fields.Date]]);
                UnsetNull(Fields.Date);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Date);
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
        if(HasField(_internalNameDictionary[Fields.Message],dr))
        {
            if(dr[_internalNameDictionary[Fields.Message]] == System.DBNull.Value) SetNull(Fields.Message);
            else
            {
                Message = (string)dr[_internalNameDictionary[Fields.Message]];
                // Trailing whitespace is removed on every load.
                Message = Message.TrimEnd();
                UnsetNull(Fields.Message);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Message);
        }
        if(HasField(_internalNameDictionary[Fields.Photo_id],dr))
        {
            if(dr[_internalNameDictionary[Fields.Photo_id]] == System.DBNull.Value) SetNull(Fields.Photo_id);
            else
            {
                Photo_id = (string)dr[_internalNameDictionary[Fields.Photo_id]];
                Photo_id = Photo_id.TrimEnd();
                UnsetNull(Fields.Photo_id);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Photo_id);
        }
        if(HasField(_internalNameDictionary[Fields.Youtuber_id],dr))
        {
            if(dr[_internalNameDictionary[Fields.Youtuber_id]] == System.DBNull.Value) SetNull(Fields.Youtuber_id);
            else
            {
                Youtuber_id = ((long)dr[_internalNameDictionary[Fields.Youtuber_id]]);
                UnsetNull(Fields.Youtuber_id);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Youtuber_id);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Asks the row's owning table whether the column exists; this is how Fill detects rows from
    /// partial queries.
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
    /// Also marks the object dirty, which is why the DataRow constructor resets _isDirty after
    /// Fill.
    /// </summary>
    void SetNull(Fields field)
    {
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// True while the column has no value; an enum value outside the six listed would throw
    /// KeyNotFoundException.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Save Logic
    /// <summary>
    /// Returns when nothing changed, throws DAO.ReadOnlyException after a partial Fill, and
    /// otherwise inserts new objects or updates stored ones. Null-flagged columns are written as 0
    /// or an empty string, not SQL NULL.
    /// </summary>
    public void Save()
    {
        if (!_isDirty) return;
        if(_isReadOnly) throw new DAO.ReadOnlyException("social_network is in a read-only state because only partial fields have been loaded!");
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [social_network] ([date],[id_savegame],[message],[photo_id],[youtuber_id]) VALUES (@val1,@val2,@val3,@val4,@val5); SELECT last_insert_rowid();";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Date)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=_date});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Message)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.String){Value=_message});
                cmd.Parameters.Add(IsNull(Fields.Photo_id)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.String){Value=_photo_id});
                cmd.Parameters.Add(IsNull(Fields.Youtuber_id)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_youtuber_id});
                // last_insert_rowid() makes ExecuteScalar return the new key as an Int64, which
                // the (long) unbox below requires.
                object temp = cmd.ExecuteScalar();
                // Written to the field directly, so the object is not marked dirty again and the
                // Fields.Id flag is unchanged.
                _id = (long)temp;
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
            }
        }
        else
        {
            // Update
            const string strSQL = "UPDATE [social_network] SET [date]=@val1,[id_savegame]=@val2,[message]=@val3,[photo_id]=@val4,[youtuber_id]=@val5 WHERE id=@val6";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Date)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=_date});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Message)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.String){Value=_message});
                cmd.Parameters.Add(IsNull(Fields.Photo_id)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.String){Value=_photo_id});
                cmd.Parameters.Add(IsNull(Fields.Youtuber_id)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_youtuber_id});
                // Matches the key captured at load or last save; [id] is not in the SET list.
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
                // Quoted placeholders are replaced first so no quotes remain around @valN, which
                // would otherwise turn the parameter into a literal string.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // Invariant culture keeps a period as the decimal separator on every device
                // locale.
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
                    // Only the first result table is returned; null when the query produced none.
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
