/*
 * Maps one row of the course_state table to an object and writes it back through SQLite. A loaded
 * object comes from the DataRow constructor, which runs Fill to copy each column through the
 * property setters. A new object comes from the parameterless constructor and gets its id from the
 * database on its first Save. Every setter marks the object dirty and clears that field's null
 * flag. Save reads those flags to write either the value or 0, and inserts or updates according to
 * _isUpdate. GetBySqlStatement returns a DataTable whose rows can have the columns Fill reads.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Course_state.Fields;
[System.Serializable]
abstract public class Course_state
{
    #region Private Fields and Initialization
    private long _id;
    private long _course_type;
    private long _done;
    private long _id_savegame;
    private long _id_youtuber;
    private float _progress;
    /// <summary>
    /// Set by every property setter and by SetNull. Save returns at once while this is false, so
    /// the constructors clear it after loading.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// False only for an object built by the parameterless constructor until its first Save. It
    /// makes Save choose INSERT over UPDATE.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Becomes true when the DataRow given to Fill lacks any of the six columns. After that, Save
    /// throws whenever the object is dirty.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Every field starts as null. A field leaves that state only through its setter or UnsetNull,
    /// and Save writes 0 for any field still marked null.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Course_type,true },
        {Fields.Done,true },
        {Fields.Id_savegame,true },
        {Fields.Id_youtuber,true },
        {Fields.Progress,true }
    };
    /// <summary>
    /// Column names in the table, which Fill uses to look up each value in a DataRow.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Course_type,"course_type" },
        {Fields.Done,"done" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Id_youtuber,"id_youtuber" },
        {Fields.Progress,"progress" }
    };
    /// <summary>
    /// Key of the row as last loaded or saved. The UPDATE uses this value in its WHERE clause.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Builds a new, unsaved object with every field null and _id at 0. Because _isUpdate is false,
    /// the first Save inserts.
    /// </summary>
    protected Course_state()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Treats the row as one that already exists in the table, so Save will issue an UPDATE against
    /// its id.
    /// </summary>
    protected Course_state(System.Data.DataRow dr)
    {
        _isUpdate=true;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Fill(dr);
        // Fill works through the setters, which set _isDirty. Clearing it here means a freshly
        // loaded object is not written back until something changes.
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
        // Protected, so outside code cannot change the key. Unlike the other setters it leaves the
        // null flag alone, which is why Fill calls UnsetNull(Fields.Id) itself.
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    public virtual long Course_type
    {
        get
        {
            return _course_type;
        }
        set
        {
            _course_type=value;
            _isDirty=true;
            UnsetNull(Fields.Course_type);
        }
    }
    public virtual long Done
    {
        get
        {
            return _done;
        }
        set
        {
            _done=value;
            _isDirty=true;
            UnsetNull(Fields.Done);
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
    public virtual long Id_youtuber
    {
        get
        {
            return _id_youtuber;
        }
        set
        {
            _id_youtuber=value;
            _isDirty=true;
            UnsetNull(Fields.Id_youtuber);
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
    #endregion
    #region Public Methods
    /// <summary>
    /// Copies the six columns from the row, one block per column. A DBNull value sets the field's
    /// null flag, and a present value goes through the setter. A column missing from the row's
    /// table marks the field null and makes the object read-only. Example: a row from "SELECT id,
    /// progress FROM course_state" loads Id and Progress, but a later Save after any change throws.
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
        if(HasField(_internalNameDictionary[Fields.Course_type],dr))
        {
            if(dr[_internalNameDictionary[Fields.Course_type]] == System.DBNull.Value) SetNull(Fields.Course_type);
            else
            {
                Course_type = ((long)dr[_internalNameDictionary[Fields.Course_type]]);
                UnsetNull(Fields.Course_type);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Course_type);
        }
        if(HasField(_internalNameDictionary[Fields.Done],dr))
        {
            if(dr[_internalNameDictionary[Fields.Done]] == System.DBNull.Value) SetNull(Fields.Done);
            else
            {
                Done = ((long)dr[_internalNameDictionary[Fields.Done]]);
                UnsetNull(Fields.Done);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Done);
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
        if(HasField(_internalNameDictionary[Fields.Id_youtuber],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_youtuber]] == System.DBNull.Value) SetNull(Fields.Id_youtuber);
            else
            {
                Id_youtuber = ((long)dr[_internalNameDictionary[Fields.Id_youtuber]]);
                UnsetNull(Fields.Id_youtuber);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_youtuber);
        }
        if(HasField(_internalNameDictionary[Fields.Progress],dr))
        {
            if(dr[_internalNameDictionary[Fields.Progress]] == System.DBNull.Value) SetNull(Fields.Progress);
            else
            {
                // Progress goes through Convert.ToSingle rather than a cast, so a column value of
                // another numeric type, such as a double, is accepted.
                Progress = Convert.ToSingle(dr[_internalNameDictionary[Fields.Progress]]);
                UnsetNull(Fields.Progress);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Progress);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Checks the table's schema, not the row's values. A column that is present but holds DBNull
    /// still counts as present.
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
    /// Marking a field null also sets _isDirty, so loading a DBNull column dirties the object until
    /// the constructor clears it.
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
    /// Writes the object only when it has changes. A new object is inserted and takes its id from
    /// the database; a loaded or already saved one is updated by its stored key. All five non-key
    /// columns are always written.
    /// </summary>
    public void Save()
    {
        if (!_isDirty) return;
        // This check comes after the dirty test, so an unchanged, partially loaded object can call
        // Save without an error.
        if(_isReadOnly) throw new DAO.ReadOnlyException("course_state is in a read-only state because only partial fields have been loaded!");
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [course_state] ([course_type],[done],[id_savegame],[id_youtuber],[progress]) VALUES (@val1,@val2,@val3,@val4,@val5); SELECT last_insert_rowid();";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                // A field whose null flag is set is sent as 0 rather than DBNull. For example, a
                // done column read as DBNull holds 0 after the next Save.
                cmd.Parameters.Add(IsNull(Fields.Course_type)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_course_type});
                cmd.Parameters.Add(IsNull(Fields.Done)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_done});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Id_youtuber)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_id_youtuber});
                cmd.Parameters.Add(IsNull(Fields.Progress)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Single){Value=_progress});
                // The batch ends with SELECT last_insert_rowid(), so ExecuteScalar returns the new
                // row's id. From then on the object takes the update path.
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
            const string strSQL = "UPDATE [course_state] SET [course_type]=@val1,[done]=@val2,[id_savegame]=@val3,[id_youtuber]=@val4,[progress]=@val5 WHERE id=@val6";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Course_type)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_course_type});
                cmd.Parameters.Add(IsNull(Fields.Done)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_done});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Id_youtuber)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_id_youtuber});
                cmd.Parameters.Add(IsNull(Fields.Progress)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Single){Value=_progress});
                // The key is bound from _oldPrimaryKeyValue, and id is not in the SET list, so
                // Save never changes the row's id column.
                cmd.Parameters.AddWithValue("@val6", _oldPrimaryKeyValue);
                cmd.ExecuteNonQuery();
                // Syncs the stored key with _id so the next UPDATE targets the same row.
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
                // The quoted form is replaced first so its quotes are dropped along with the
                // placeholder. Otherwise the parameter name would sit inside a string literal.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // Invariant culture writes a value such as 0.5 with a dot, whatever the device's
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
                    // Returns the first result table. The method returns null only when the
                    // command produced no table.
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
