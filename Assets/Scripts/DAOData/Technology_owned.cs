/*
 * Maps one row of the SQLite table technology_owned onto an abstract record whose eleven columns
 * sit in private fields, each with a null flag in _nullDictionary and a column name in
 * _internalNameDictionary. A subclass starts empty through the parameterless constructor or is
 * loaded from a DataRow through Fill, which makes the object read-only when the row lacks any
 * mapped column. Setters mark the object dirty and clear the field's null flag. Save then runs an
 * INSERT or an UPDATE depending on _isUpdate, sending 0 for fields still flagged null.
 * GetBySqlStatement runs a caller's query on the shared connection and returns the first result
 * table.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Technology_owned.Fields;
[System.Serializable]
abstract public class Technology_owned
{
    #region Private Fields and Initialization
    /// <summary>
    /// _id is assigned in two ways: Save reads it back from last_insert_rowid after an insert, or
    /// Fill copies it from a loaded row. Its setter is protected, so outside code cannot renumber a
    /// record.
    /// </summary>
    private long _id;
    private long _active;
    private long _day_bought;
    private long _has_mom;
    private long _health;
    private long _id_group;
    private long _id_savegame;
    private long _id_technology;
    private long _last_config_selected;
    private long _purchasestate;
    /// <summary>
    /// _remaining_lifetime is the only floating column. Fill reads it through Convert.ToSingle and
    /// Save binds it as DbType.Single, while the other ten columns travel as Int64.
    /// </summary>
    private float _remaining_lifetime;
    /// <summary>
    /// _isDirty gates Save. It turns true in every setter and in SetNull. It is cleared after a
    /// successful insert or update, and at the end of the DataRow constructor.
    /// </summary>
    private bool _isDirty;
    /// <summary>
    /// Fixed at construction from ConnectionString; Save passes it to
    /// DAO.SingletonConnection.getConnection for both the insert and the update branch.
    /// </summary>
    private readonly string _connectionString;
    /// <summary>
    /// Field initializers run before any constructor body, so this already holds
    /// Universal.GetConnectionString() when the constructors copy it into _connectionString.
    /// </summary>
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// _isUpdate picks the branch in Save: false issues INSERT, true issues UPDATE. The DataRow
    /// constructor starts it true, and a successful insert flips it to true.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Set by Fill when the DataRow's table lacks any mapped column. Save then throws
    /// DAO.ReadOnlyException rather than writing a row whose unloaded columns are unknown.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Every field starts flagged null. The flag is cleared by a setter or by Fill finding a
    /// non-DBNull value, and Save turns a still-flagged field into the value 0.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Active,true },
        {Fields.Day_bought,true },
        {Fields.Has_mom,true },
        {Fields.Health,true },
        {Fields.Id_group,true },
        {Fields.Id_savegame,true },
        {Fields.Id_technology,true },
        {Fields.Last_config_selected,true },
        {Fields.Purchasestate,true },
        {Fields.Remaining_lifetime,true }
    };
    /// <summary>
    /// Maps each Fields member to its SQLite column name. Fill uses the name for both the HasField
    /// check and the row indexer, so the two lookups always agree on the column.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Active,"active" },
        {Fields.Day_bought,"day_bought" },
        {Fields.Has_mom,"has_mom" },
        {Fields.Health,"health" },
        {Fields.Id_group,"id_group" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Id_technology,"id_technology" },
        {Fields.Last_config_selected,"last_config_selected" },
        {Fields.Purchasestate,"purchasestate" },
        {Fields.Remaining_lifetime,"remaining_lifetime" }
    };
    /// <summary>
    /// The id the stored row is known by. The UPDATE in Save matches on it, and it is refreshed
    /// after every insert and update.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Creates an unsaved record that is not dirty, not in update mode and has every field flagged
    /// null. Save does nothing on it until at least one setter runs.
    /// </summary>
    protected Technology_owned()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Loads a record from a query result. _isDirty is cleared after Fill because the setters and
    /// SetNull calls inside Fill mark the object dirty; without the reset, the first Save would
    /// rewrite an unchanged row.
    /// </summary>
    protected Technology_owned(System.Data.DataRow dr)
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
    /// The setter marks the object dirty but leaves the null flag alone, so Fill clears Fields.Id's
    /// flag itself after assigning.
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
    /// <summary>
    /// Each public setter below stores the value, marks the object dirty and clears the column's
    /// null flag. Assigning 0 therefore makes IsNull false, even though Save would also send 0 for
    /// a null field.
    /// </summary>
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
    public virtual long Day_bought
    {
        get
        {
            return _day_bought;
        }
        set
        {
            _day_bought=value;
            _isDirty=true;
            UnsetNull(Fields.Day_bought);
        }
    }
    public virtual long Has_mom
    {
        get
        {
            return _has_mom;
        }
        set
        {
            _has_mom=value;
            _isDirty=true;
            UnsetNull(Fields.Has_mom);
        }
    }
    public virtual long Health
    {
        get
        {
            return _health;
        }
        set
        {
            _health=value;
            _isDirty=true;
            UnsetNull(Fields.Health);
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
    public virtual long Id_technology
    {
        get
        {
            return _id_technology;
        }
        set
        {
            _id_technology=value;
            _isDirty=true;
            UnsetNull(Fields.Id_technology);
        }
    }
    public virtual long Last_config_selected
    {
        get
        {
            return _last_config_selected;
        }
        set
        {
            _last_config_selected=value;
            _isDirty=true;
            UnsetNull(Fields.Last_config_selected);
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
    /// <summary>
    /// Float field. On both insert and update it is bound as DbType.Single, and a null flag sends
    /// (float?)0.
    /// </summary>
    public virtual float Remaining_lifetime
    {
        get
        {
            return _remaining_lifetime;
        }
        set
        {
            _remaining_lifetime=value;
            _isDirty=true;
            UnsetNull(Fields.Remaining_lifetime);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Copies each mapped column from the row. Each column has one of three outcomes. If the column
    /// is absent from the row's table, the whole object becomes read-only and the field is flagged
    /// null. If the value is DBNull, the field is flagged null. Otherwise the value goes through
    /// the property setter. Example: a row from SELECT id, health leaves nine columns absent, so
    /// IsNull(Fields.Active) is true and Save throws.
    /// </summary>
    protected void Fill(System.Data.DataRow dr)
    {
        if(HasField(_internalNameDictionary[Fields.Id],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id]] == System.DBNull.Value) SetNull(Fields.Id);
            else
            {
                // The cast unboxes directly, so the row must hold a boxed Int64 here, or
                // InvalidCastException is thrown; the same holds for the other long columns below.
                Id = ((long)dr[_internalNameDictionary[Fields.Id]]);
                UnsetNull(Fields.Id);
            }
        }
        else
        {
            // Like any absent column, a missing id makes the object read-only, so such a partial
            // row can never be written back.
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
        if(HasField(_internalNameDictionary[Fields.Day_bought],dr))
        {
            if(dr[_internalNameDictionary[Fields.Day_bought]] == System.DBNull.Value) SetNull(Fields.Day_bought);
            else
            {
                Day_bought = ((long)dr[_internalNameDictionary[Fields.Day_bought]]);
                UnsetNull(Fields.Day_bought);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Day_bought);
        }
        if(HasField(_internalNameDictionary[Fields.Has_mom],dr))
        {
            if(dr[_internalNameDictionary[Fields.Has_mom]] == System.DBNull.Value) SetNull(Fields.Has_mom);
            else
            {
                Has_mom = ((long)dr[_internalNameDictionary[Fields.Has_mom]]);
                UnsetNull(Fields.Has_mom);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Has_mom);
        }
        if(HasField(_internalNameDictionary[Fields.Health],dr))
        {
            if(dr[_internalNameDictionary[Fields.Health]] == System.DBNull.Value) SetNull(Fields.Health);
            else
            {
                Health = ((long)dr[_internalNameDictionary[Fields.Health]]);
                UnsetNull(Fields.Health);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Health);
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
        if(HasField(_internalNameDictionary[Fields.Id_technology],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_technology]] == System.DBNull.Value) SetNull(Fields.Id_technology);
            else
            {
                Id_technology = ((long)dr[_internalNameDictionary[Fields.Id_technology]]);
                UnsetNull(Fields.Id_technology);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_technology);
        }
        if(HasField(_internalNameDictionary[Fields.Last_config_selected],dr))
        {
            if(dr[_internalNameDictionary[Fields.Last_config_selected]] == System.DBNull.Value) SetNull(Fields.Last_config_selected);
            else
            {
                Last_config_selected = ((long)dr[_internalNameDictionary[Fields.Last_config_selected]]);
                UnsetNull(Fields.Last_config_selected);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Last_config_selected);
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
        if(HasField(_internalNameDictionary[Fields.Remaining_lifetime],dr))
        {
            if(dr[_internalNameDictionary[Fields.Remaining_lifetime]] == System.DBNull.Value) SetNull(Fields.Remaining_lifetime);
            else
            {
                // Convert.ToSingle accepts a boxed double or any other IConvertible and narrows it
                // to float, unlike the direct long casts above.
                Remaining_lifetime = Convert.ToSingle(dr[_internalNameDictionary[Fields.Remaining_lifetime]]);
                UnsetNull(Fields.Remaining_lifetime);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Remaining_lifetime);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Column test used by Fill. It asks the row's owning table, so every row from one query gets
    /// the same answer.
    /// </summary>
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }
    /// <summary>
    /// Only clears the flag and leaves _isDirty untouched; setters set dirtiness themselves.
    /// </summary>
    void UnsetNull(Fields field)
    {
        _nullDictionary[field] = false;
    }
    /// <summary>
    /// Also marks the object dirty, so a DBNull met by Fill dirties the object; the DataRow
    /// constructor resets _isDirty after Fill for this reason.
    /// </summary>
    void SetNull(Fields field)
    {
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// Reports the flag, not the value: right after construction every field reads as null even
    /// though its backing long is 0.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Save Logic
    /// <summary>
    /// Writes pending changes. A clean object returns at once with no database call, and a
    /// read-only one throws before any SQL is built.
    /// </summary>
    public void Save()
    {
        if (!_isDirty) return;
        if(_isReadOnly) throw new DAO.ReadOnlyException("technology_owned is in a read-only state because only partial fields have been loaded!");
        // The ten parameters follow the column order of the INSERT, and a field still flagged null
        // is sent as 0, not as SQL NULL. Example: new object, Health = 5, Save gives a row with
        // health 5 and the other nine columns 0.
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [technology_owned] ([active],[day_bought],[has_mom],[health],[id_group],[id_savegame],[id_technology],[last_config_selected],[purchasestate],[remaining_lifetime]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9,@val10); SELECT last_insert_rowid();";
            // The command is disposed by the using block, but the shared connection from
            // getConnection is not closed here.
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Active)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_active});
                cmd.Parameters.Add(IsNull(Fields.Day_bought)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_day_bought});
                cmd.Parameters.Add(IsNull(Fields.Has_mom)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_has_mom});
                cmd.Parameters.Add(IsNull(Fields.Health)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_health});
                cmd.Parameters.Add(IsNull(Fields.Id_group)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_id_group});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Id_technology)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_id_technology});
                cmd.Parameters.Add(IsNull(Fields.Last_config_selected)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=_last_config_selected});
                cmd.Parameters.Add(IsNull(Fields.Purchasestate)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=_purchasestate});
                cmd.Parameters.Add(IsNull(Fields.Remaining_lifetime)?new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=_remaining_lifetime});
                // The statement batches the INSERT with SELECT last_insert_rowid(), so
                // ExecuteScalar returns the new row's id, and the unboxing cast expects it as a
                // long.
                object temp = cmd.ExecuteScalar();
                _id = (long)temp;
                // From here on the object refers to the stored row, and the next Save takes the
                // UPDATE branch keyed on this id.
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
            }
        }
        else
        {
            // Update
            const string strSQL = "UPDATE [technology_owned] SET [active]=@val1,[day_bought]=@val2,[has_mom]=@val3,[health]=@val4,[id_group]=@val5,[id_savegame]=@val6,[id_technology]=@val7,[last_config_selected]=@val8,[purchasestate]=@val9,[remaining_lifetime]=@val10 WHERE id=@val11";
            // The update sends all ten columns, not only the changed ones, with the same null-to-0
            // rule as the insert.
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Active)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_active});
                cmd.Parameters.Add(IsNull(Fields.Day_bought)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_day_bought});
                cmd.Parameters.Add(IsNull(Fields.Has_mom)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_has_mom});
                cmd.Parameters.Add(IsNull(Fields.Health)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_health});
                cmd.Parameters.Add(IsNull(Fields.Id_group)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_id_group});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Id_technology)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_id_technology});
                cmd.Parameters.Add(IsNull(Fields.Last_config_selected)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=_last_config_selected});
                cmd.Parameters.Add(IsNull(Fields.Purchasestate)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=_purchasestate});
                cmd.Parameters.Add(IsNull(Fields.Remaining_lifetime)?new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=_remaining_lifetime});
                // @val11 is the key the row was loaded or inserted with, not the current _id; the
                // id column itself is never in the SET list.
                cmd.Parameters.AddWithValue("@val11", _oldPrimaryKeyValue);
                cmd.ExecuteNonQuery();
                // Realigns the stored key with _id so the next update targets the same row.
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
                // The quoted form is replaced first, so '{0}' becomes @val1 rather than '@val1',
                // which SQLite would read as a literal string.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // Invariant culture keeps a float such as 1.5 written as 1.5 on systems whose
                // culture uses a decimal comma.
                sql = sql.Replace("{" + i + "}", Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture));
            }
            i++;
        }
        // Static, so it takes the connection string from Universal.GetConnectionString() directly
        // rather than from an instance.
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
                    // Returns the first result table, or null when the command produced no result
                    // set.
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
