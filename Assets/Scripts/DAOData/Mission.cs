/*
 * Maps one row of the SQLite table mission onto an abstract object. Subclasses create it empty,
 * load it by id, or build it from a DataRow. Fill reads a DataRow and turns the object read-only
 * when a column is missing. Get instead runs its own SELECT and reads the columns through a data
 * reader. Setters mark the object dirty and clear that field's null flag. Save uses _isDirty and
 * _isUpdate to skip, to INSERT and capture the new rowid, or to UPDATE the row keyed by
 * _oldPrimaryKeyValue. GetBySqlStatement is a static query helper that returns the first result
 * table.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using System.Linq;
using Fields = DAO.Mission.Fields;
[System.Serializable]
abstract public class Mission
{
    #region Private Constants
    /// <summary>
    /// Get reads the primary key from the reader under this column name; it does not look it up in
    /// the name dictionary.
    /// </summary>
    protected const string LayerGenPrimaryKey = "id";
    #endregion
    #region Private Fields and Initialization
    private long _id;
    private long _claimed;
    private long _completed;
    private long _id_mission;
    private long _id_savegame;
    private long _progress;
    private long _progress_extra;
    /// <summary>
    /// Raised by setters and SetNull. Cleared by the loading constructors, by Get, and by a
    /// successful Save.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    /// <summary>
    /// Initialized before any constructor body runs. Each constructor copies it into
    /// _connectionString, which Get and Save use.
    /// </summary>
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// Save chooses INSERT when this is false and UPDATE when it is true. Both loading constructors
    /// start it as true.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Only Fill sets this, when the DataRow's table lacks a mapped column. Save then refuses to
    /// write.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// One flag per column, all starting true. Loading and setters clear them, and SetNull sets
    /// them. Save substitutes 0 for any field still flagged.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Claimed,true },
        {Fields.Completed,true },
        {Fields.Id_mission,true },
        {Fields.Id_savegame,true },
        {Fields.Progress,true },
        {Fields.Progress_extra,true }
    };
    /// <summary>
    /// Column name for each Fields value. Fill uses these names for DataRow lookups, and Get uses
    /// them to build its column list.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Claimed,"claimed" },
        {Fields.Completed,"completed" },
        {Fields.Id_mission,"id_mission" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Progress,"progress" },
        {Fields.Progress_extra,"progress_extra" }
    };
    /// <summary>
    /// Key used in the UPDATE's WHERE clause, captured after loading or inserting.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Fresh object for insertion. It starts clean, so Save does nothing until something is
    /// assigned.
    /// </summary>
    protected Mission()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Loads the row with this id by selecting every column. _isUpdate is set first so that a later
    /// Save updates that row. Get throws DAO.RowNotFoundException when no row matches, so
    /// construction fails rather than yielding an empty object.
    /// </summary>
    protected Mission(long id)
    {
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Get(id);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// _isDirty is reset after Fill because Fill assigns through setters that mark the object
    /// dirty.
    /// </summary>
    protected Mission(System.Data.DataRow dr)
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
    /// Protected setter that leaves the null flag alone. Fill and Get clear the flag themselves
    /// after assigning.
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
    public virtual long Claimed
    {
        get
        {
            return _claimed;
        }
        set
        {
            _claimed=value;
            _isDirty=true;
            UnsetNull(Fields.Claimed);
        }
    }
    public virtual long Completed
    {
        get
        {
            return _completed;
        }
        set
        {
            _completed=value;
            _isDirty=true;
            UnsetNull(Fields.Completed);
        }
    }
    public virtual long Id_mission
    {
        get
        {
            return _id_mission;
        }
        set
        {
            _id_mission=value;
            _isDirty=true;
            UnsetNull(Fields.Id_mission);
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
    public virtual long Progress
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
    public virtual long Progress_extra
    {
        get
        {
            return _progress_extra;
        }
        set
        {
            _progress_extra=value;
            _isDirty=true;
            UnsetNull(Fields.Progress_extra);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Every column is handled the same way. If the column is missing from the table, the object
    /// becomes read-only and the field null. A DBNull makes the field null. Otherwise the value is
    /// unboxed with (long), which requires the DataRow to hold Int64 and throws
    /// InvalidCastException for any other type.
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
        if(HasField(_internalNameDictionary[Fields.Claimed],dr))
        {
            if(dr[_internalNameDictionary[Fields.Claimed]] == System.DBNull.Value) SetNull(Fields.Claimed);
            else
            {
                Claimed = ((long)dr[_internalNameDictionary[Fields.Claimed]]);
                UnsetNull(Fields.Claimed);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Claimed);
        }
        if(HasField(_internalNameDictionary[Fields.Completed],dr))
        {
            if(dr[_internalNameDictionary[Fields.Completed]] == System.DBNull.Value) SetNull(Fields.Completed);
            else
            {
                Completed = ((long)dr[_internalNameDictionary[Fields.Completed]]);
                UnsetNull(Fields.Completed);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Completed);
        }
        if(HasField(_internalNameDictionary[Fields.Id_mission],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_mission]] == System.DBNull.Value) SetNull(Fields.Id_mission);
            else
            {
                Id_mission = ((long)dr[_internalNameDictionary[Fields.Id_mission]]);
                UnsetNull(Fields.Id_mission);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_mission);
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
                Progress = ((long)dr[_internalNameDictionary[Fields.Progress]]);
                UnsetNull(Fields.Progress);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Progress);
        }
        if(HasField(_internalNameDictionary[Fields.Progress_extra],dr))
        {
            if(dr[_internalNameDictionary[Fields.Progress_extra]] == System.DBNull.Value) SetNull(Fields.Progress_extra);
            else
            {
                Progress_extra = ((long)dr[_internalNameDictionary[Fields.Progress_extra]]);
                UnsetNull(Fields.Progress_extra);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Progress_extra);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Linear, case-sensitive scan of the reader's column names. Get needs it because a narrowed
    /// SELECT may leave columns out.
    /// </summary>
    protected bool HasField(string fieldName, Mono.Data.Sqlite.SqliteDataReader reader)
    {
        for(int i=0;i<reader.FieldCount;i++)
            if(reader.GetName(i)==fieldName) return true;
        return false;
    }
    /// <summary>
    /// Checks the DataRow's table schema for the column.
    /// </summary>
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }
    /// <summary>
    /// Builds the column list from fields. Null or empty selects *; otherwise the list is [id]
    /// followed by each requested column. Example: fields {Claimed, Progress} gives
    /// "[id],[claimed],[progress],", TrimEnd removes the trailing comma, and id 7 produces SELECT
    /// [id],[claimed],[progress] FROM [mission] WHERE id=7. Columns left out of the select are
    /// flagged null but, unlike in Fill, do not make the object read-only.
    /// </summary>
    protected void Get(long id, List<Fields> fields)
    {
        string fieldString = "[id],";
        fieldString = fields == null || fields.Count == 0
            ? "*"
            : fields.Aggregate(fieldString, (current, f) => current + "[" + _internalNameDictionary[f] + "],").TrimEnd(new[] {','});

        string strSQL = string.Format("SELECT {0} FROM [mission] WHERE id={1}", fieldString, id);
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            cmd.Connection = cn;
            using(Mono.Data.Sqlite.SqliteDataReader reader = cmd.ExecuteReader())
            {
                // HasRows is checked before reading, so a missing id throws
                // DAO.RowNotFoundException instead of leaving the fields at their defaults.
                if(!reader.HasRows) throw new DAO.RowNotFoundException("mission: Could not find row with id of " + id);
                // If more than one row came back, each pass overwrites the fields and the last row
                // wins.
                while (reader.Read())
                {
                     // The id is read without a DBNull check. It is always in the result, because
                     // both * and the narrowed list include it; a DBNull there would make the
                     // unboxing cast throw.
                     Id = (long)(reader[LayerGenPrimaryKey]);
                     UnsetNull(Fields.Id);
                    // HasField is checked first so that GetOrdinal is never asked for a column the
                    // SELECT left out.
                    if(!HasField("claimed",reader) || reader.IsDBNull(reader.GetOrdinal("claimed"))) SetNull(Fields.Claimed);
                    else
                    {
                         Claimed = (long)(reader["claimed"]);
                         UnsetNull(Fields.Claimed);
                    }
                    if(!HasField("completed",reader) || reader.IsDBNull(reader.GetOrdinal("completed"))) SetNull(Fields.Completed);
                    else
                    {
                         Completed = (long)(reader["completed"]);
                         UnsetNull(Fields.Completed);
                    }
                    if(!HasField("id_mission",reader) || reader.IsDBNull(reader.GetOrdinal("id_mission"))) SetNull(Fields.Id_mission);
                    else
                    {
                         Id_mission = (long)(reader["id_mission"]);
                         UnsetNull(Fields.Id_mission);
                    }
                    if(!HasField("id_savegame",reader) || reader.IsDBNull(reader.GetOrdinal("id_savegame"))) SetNull(Fields.Id_savegame);
                    else
                    {
                         Id_savegame = (long)(reader["id_savegame"]);
                         UnsetNull(Fields.Id_savegame);
                    }
                    if(!HasField("progress",reader) || reader.IsDBNull(reader.GetOrdinal("progress"))) SetNull(Fields.Progress);
                    else
                    {
                         Progress = (long)(reader["progress"]);
                         UnsetNull(Fields.Progress);
                    }
                    if(!HasField("progress_extra",reader) || reader.IsDBNull(reader.GetOrdinal("progress_extra"))) SetNull(Fields.Progress_extra);
                    else
                    {
                         Progress_extra = (long)(reader["progress_extra"]);
                         UnsetNull(Fields.Progress_extra);
                    }
                }
                // Clears the dirty flag raised by the setters and SetNull during loading, so a
                // freshly loaded object saves nothing.
                _isDirty = false;
            }
        }
    }
    /// <summary>
    /// Full load used by the id constructor; passing null selects all columns.
    /// </summary>
    void Get(long id)
    {
        Get(id, null);
    }
    void UnsetNull(Fields field)
    {
        _nullDictionary[field] = false;
    }
    /// <summary>
    /// Also marks the object dirty, so loading a DBNull dirties it until the loader clears the
    /// flag.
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
    /// A clean object returns before the read-only check, so a partially filled object throws only
    /// once it has been changed. In both branches, null-flagged fields are written as 0 rather than
    /// SQL NULL.
    /// </summary>
    public void Save()
    {
        if (!_isDirty) return;
        if(_isReadOnly) throw new DAO.ReadOnlyException("mission is in a read-only state because only partial fields have been loaded!");
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [mission] ([claimed],[completed],[id_mission],[id_savegame],[progress],[progress_extra]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6); SELECT last_insert_rowid();";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Claimed)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_claimed});
                cmd.Parameters.Add(IsNull(Fields.Completed)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_completed});
                cmd.Parameters.Add(IsNull(Fields.Id_mission)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_mission});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Progress)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_progress});
                cmd.Parameters.Add(IsNull(Fields.Progress_extra)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_progress_extra});
                // The trailing SELECT last_insert_rowid() makes ExecuteScalar return the new id.
                // Storing it in _id and _oldPrimaryKeyValue and setting _isUpdate means a second
                // Save updates this row instead of inserting another.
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
            const string strSQL = "UPDATE [mission] SET [claimed]=@val1,[completed]=@val2,[id_mission]=@val3,[id_savegame]=@val4,[progress]=@val5,[progress_extra]=@val6 WHERE id=@val7";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Claimed)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_claimed});
                cmd.Parameters.Add(IsNull(Fields.Completed)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_completed});
                cmd.Parameters.Add(IsNull(Fields.Id_mission)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_mission});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Progress)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_progress});
                cmd.Parameters.Add(IsNull(Fields.Progress_extra)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_progress_extra});
                // The WHERE clause uses the stored key, so the id the row was loaded or inserted
                // with decides which row changes.
                cmd.Parameters.AddWithValue("@val7", _oldPrimaryKeyValue);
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
                // The quoted placeholder is replaced before the bare one; doing it the other way
                // round would leave the parameter name inside quotes, where it would read as
                // literal text.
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
        // The method is static and has no instance _connectionString, so it reads the connection
        // string from Universal.GetConnectionString itself.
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
                    // The adapter runs the command and loads every result set into ds; only the
                    // first resulting table is returned.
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
