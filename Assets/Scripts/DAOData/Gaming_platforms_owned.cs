/*
 * Maps one row of the gaming_platforms_owned SQLite table onto an abstract record with an id and
 * five integer columns, and inserts, updates or deletes that row. A subclass creates it either
 * empty, so that Save inserts, or from a DataRow through Fill, so that Save updates. Setters mark
 * the record dirty and clear a per-field NULL flag. Save does nothing unless the record is dirty,
 * refuses when Fill found columns missing, and afterwards keeps the key for the next update.
 * Delete removes the row by id and resets the record so that a later Save inserts again.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Gaming_platforms_owned.Fields;
[System.Serializable]
abstract public class Gaming_platforms_owned
{
    #region Private Fields and Initialization
    private long _id;
    private long _active;
    private long _id_group;
    private long _id_platform;
    private long _id_savegame;
    private long _purchasestate;
    /// <summary>
    /// Gates Save. Every setter and SetNull set it, and it is cleared after loading, saving and
    /// deleting.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// False means the next Save runs an INSERT. True means it runs an UPDATE on the row identified
    /// by _oldPrimaryKeyValue.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Set by Fill when the DataRow lacks a column. Save then throws DAO.ReadOnlyException, because
    /// it always writes all five columns and would otherwise write 0 over ones it never read.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Every field starts NULL. Save writes 0 for any field still flagged NULL.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Active,true },
        {Fields.Id_group,true },
        {Fields.Id_platform,true },
        {Fields.Id_savegame,true },
        {Fields.Purchasestate,true }
    };
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Active,"active" },
        {Fields.Id_group,"id_group" },
        {Fields.Id_platform,"id_platform" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Purchasestate,"purchasestate" }
    };
    /// <summary>
    /// Used in the UPDATE's WHERE clause, so the row is found by the id it had when last loaded or
    /// saved.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// New, unsaved record. _isUpdate false routes the first Save to INSERT, and _id is still 0, so
    /// _oldPrimaryKeyValue starts at 0.
    /// </summary>
    protected Gaming_platforms_owned()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Loaded from an existing row, so Save will update. _isDirty is cleared after Fill because
    /// Fill's setter calls mark the record dirty.
    /// </summary>
    protected Gaming_platforms_owned(System.Data.DataRow dr)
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
        // This setter leaves the NULL flag alone, so Fill clears it explicitly after assigning the
        // key.
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    public virtual long Active
    {
        get
        {
            return _active;
        }
        set
        {
            _active=value;
            _isDirty=true;
            UnsetNull(Fields.Active);
        }
    }
    public virtual long Id_group
    {
        get
        {
            return _id_group;
        }
        set
        {
            _id_group=value;
            _isDirty=true;
            UnsetNull(Fields.Id_group);
        }
    }
    public virtual long Id_platform
    {
        get
        {
            return _id_platform;
        }
        set
        {
            _id_platform=value;
            _isDirty=true;
            UnsetNull(Fields.Id_platform);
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
    public virtual long Purchasestate
    {
        get
        {
            return _purchasestate;
        }
        set
        {
            _purchasestate=value;
            _isDirty=true;
            UnsetNull(Fields.Purchasestate);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Each column follows the same pattern. DBNull marks the field NULL, and a value is unboxed as
    /// long and goes through its setter. A column missing from the row's table marks the field NULL
    /// and the record read-only. Unboxing requires every present cell to hold an Int64.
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
            // Any missing column, including the key, makes Save throw for this instance.
            _isReadOnly = true;
            SetNull(Fields.Id);
        }
        if(HasField(_internalNameDictionary[Fields.Active],dr))
        {
            if(dr[_internalNameDictionary[Fields.Active]] == System.DBNull.Value) SetNull(Fields.Active);
            else
            {
                Active = ((long)dr[_internalNameDictionary[Fields.Active]]);
                UnsetNull(Fields.Active);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Active);
        }
        if(HasField(_internalNameDictionary[Fields.Id_group],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_group]] == System.DBNull.Value) SetNull(Fields.Id_group);
            else
            {
                Id_group = ((long)dr[_internalNameDictionary[Fields.Id_group]]);
                UnsetNull(Fields.Id_group);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_group);
        }
        if(HasField(_internalNameDictionary[Fields.Id_platform],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_platform]] == System.DBNull.Value) SetNull(Fields.Id_platform);
            else
            {
                Id_platform = ((long)dr[_internalNameDictionary[Fields.Id_platform]]);
                UnsetNull(Fields.Id_platform);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_platform);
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
        if(HasField(_internalNameDictionary[Fields.Purchasestate],dr))
        {
            if(dr[_internalNameDictionary[Fields.Purchasestate]] == System.DBNull.Value) SetNull(Fields.Purchasestate);
            else
            {
                Purchasestate = ((long)dr[_internalNameDictionary[Fields.Purchasestate]]);
                UnsetNull(Fields.Purchasestate);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Purchasestate);
        }
    }
    #endregion
    #region Nullable Fields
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
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    /// <summary>
    /// Flags every non-key field NULL without changing the stored values, and adopts the current id
    /// as the old key. The Id NULL flag is left as it was.
    /// </summary>
    void ResetToDefault()
    {
        _nullDictionary[Fields.Active] = true;
        _nullDictionary[Fields.Id_group] = true;
        _nullDictionary[Fields.Id_platform] = true;
        _nullDictionary[Fields.Id_savegame] = true;
        _nullDictionary[Fields.Purchasestate] = true;
        _oldPrimaryKeyValue = _id;
    }
    #endregion
    #region Delete Logic
    /// <summary>
    /// Deletes by the current _id, then resets the record so it reads as new. With _isUpdate and
    /// _isDirty both false, Save does nothing until a setter runs. If Active is then set to 1, Save
    /// inserts a row with active=1 and 0 in the other four columns, since those are still flagged
    /// NULL.
    /// </summary>
    public void Delete()
    {
        string strSQL = string.Format("DELETE FROM [gaming_platforms_owned] WHERE [id]={0}",_id);
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.Connection=cn;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            // No exception is raised when no row has that id, and the record is reset either way.
            cmd.ExecuteNonQuery();
        }
        ResetToDefault();
        _isDirty = false;
        _isUpdate = false;
    }
    #endregion
    #region Save Logic
    public void Save()
    {
        if (!_isDirty) return;
        if(_isReadOnly) throw new DAO.ReadOnlyException("gaming_platforms_owned is in a read-only state because only partial fields have been loaded!");
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [gaming_platforms_owned] ([active],[id_group],[id_platform],[id_savegame],[purchasestate]) VALUES (@val1,@val2,@val3,@val4,@val5); SELECT last_insert_rowid();";
            // The id column is left out of the INSERT. The trailing SELECT last_insert_rowid()
            // returns the id SQLite assigned to the new row.
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                // A field flagged NULL is sent as 0, not as a database NULL, so an unset column is
                // stored as 0.
                cmd.Parameters.Add(IsNull(Fields.Active)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_active});
                cmd.Parameters.Add(IsNull(Fields.Id_group)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_id_group});
                cmd.Parameters.Add(IsNull(Fields.Id_platform)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_platform});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Purchasestate)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_purchasestate});
                // ExecuteScalar returns the result of the trailing SELECT. It is unboxed as long
                // and becomes both _id and the key for later updates.
                object temp = cmd.ExecuteScalar();
                _id = (long)temp;
                _oldPrimaryKeyValue = _id;
                // After the first insert the record switches to update mode, so a second Save
                // updates the same row instead of adding another.
                _isUpdate = true;
                _isDirty = false;
            }
        }
        else
        {
            // Update
            const string strSQL = "UPDATE [gaming_platforms_owned] SET [active]=@val1,[id_group]=@val2,[id_platform]=@val3,[id_savegame]=@val4,[purchasestate]=@val5 WHERE id=@val6";
            // Every column is rewritten, not only the changed ones. NULL fields become 0 under the
            // same rule as the insert.
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Active)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_active});
                cmd.Parameters.Add(IsNull(Fields.Id_group)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_id_group});
                cmd.Parameters.Add(IsNull(Fields.Id_platform)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_platform});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Purchasestate)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_purchasestate});
                // The WHERE clause uses the key from the last load or save. The SET list leaves id
                // out, so this statement never changes the stored key.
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
    /// <summary>
    /// Unfiltered select of the whole table through the shared helper.
    /// </summary>
    static internal System.Data.DataTable GetAll()
    {
        return GetBySqlStatement("SELECT * FROM [gaming_platforms_owned]");
    }
    static internal System.Data.DataTable GetBySqlStatement(string sql, params object[] sqlParams)
    {
        int i=0;
        int j=1;
        Dictionary<string,string> hashTable = new Dictionary<string,string>();
        foreach(object o in sqlParams)
        {
            if(o is string)
            {
                // The quoted form is replaced first, so the quotes around a string placeholder
                // disappear along with it.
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
        // Static, so it reads the global connection string instead of an instance field. The
        // shared connection is not disposed here.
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
                    // Null is returned only when the query produced no result table.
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
