/*
 * Maps rows of the narrativa_pasos table onto an abstract record and writes changes back. An
 * instance is either new, built empty with _isUpdate false, or copied from a DataRow through Fill,
 * which runs the setters and then clears the dirty flag. Save reads the dirty, read-only and
 * update flags together with the per-field null map. From them it chooses to do nothing, throw,
 * insert a row and read back its generated id, or update the row found by the stored key.
 * GetBySqlStatement returns query results as a DataTable.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Narrativa_pasos.Fields;
[System.Serializable]
abstract public class Narrativa_pasos
{
    #region Private Fields and Initialization
    private long _id;
    private long _completado;
    private long _id_savegame;
    private long _paso;
    private float _time;
    private bool _isDirty;
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    protected bool _isUpdate;
    bool _isReadOnly;
    /// <summary>
    /// Every field starts marked null. Save sends 0 in place of any field still marked null.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Completado,true },
        {Fields.Id_savegame,true },
        {Fields.Paso,true },
        {Fields.Time,true }
    };
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Completado,"completado" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Paso,"paso" },
        {Fields.Time,"time" }
    };
    /// <summary>
    /// Key used in the UPDATE's WHERE clause; set at load time and refreshed after each save.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// New record that Save will insert, but only once a setter has marked it dirty; saving an
    /// untouched new object does nothing.
    /// </summary>
    protected Narrativa_pasos()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Fill marks the object dirty through the setters, so the flag is cleared afterwards. Setting
    /// _isUpdate to true makes Save issue an UPDATE.
    /// </summary>
    protected Narrativa_pasos(System.Data.DataRow dr)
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
        // Does not clear the null flag; Fill calls UnsetNull for Id itself.
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    public virtual long Completado
    {
        get
        {
            return _completado;
        }
        set
        {
            _completado=value;
            _isDirty=true;
            UnsetNull(Fields.Completado);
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
    public virtual long Paso
    {
        get
        {
            return _paso;
        }
        set
        {
            _paso=value;
            _isDirty=true;
            UnsetNull(Fields.Paso);
        }
    }
    public virtual float Time
    {
        get
        {
            return _time;
        }
        set
        {
            _time=value;
            _isDirty=true;
            UnsetNull(Fields.Time);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Copies each column in turn. A column absent from the row's table marks the field null and
    /// makes a later Save of a changed object throw. A DBNull cell marks the field null and leaves
    /// its backing field unchanged. The (long) casts unbox, so they throw InvalidCastException
    /// unless the cell holds an Int64.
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
        if(HasField(_internalNameDictionary[Fields.Completado],dr))
        {
            if(dr[_internalNameDictionary[Fields.Completado]] == System.DBNull.Value) SetNull(Fields.Completado);
            else
            {
                Completado = ((long)dr[_internalNameDictionary[Fields.Completado]]);
                UnsetNull(Fields.Completado);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Completado);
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
        if(HasField(_internalNameDictionary[Fields.Paso],dr))
        {
            if(dr[_internalNameDictionary[Fields.Paso]] == System.DBNull.Value) SetNull(Fields.Paso);
            else
            {
                Paso = ((long)dr[_internalNameDictionary[Fields.Paso]]);
                UnsetNull(Fields.Paso);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Paso);
        }
        if(HasField(_internalNameDictionary[Fields.Time],dr))
        {
            if(dr[_internalNameDictionary[Fields.Time]] == System.DBNull.Value) SetNull(Fields.Time);
            else
            {
                // Convert.ToSingle accepts any numeric type the column holds, such as a double. A
                // direct (float) cast would require the boxed value to be a float already.
                Time = Convert.ToSingle(dr[_internalNameDictionary[Fields.Time]]);
                UnsetNull(Fields.Time);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Time);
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
    /// <summary>
    /// Marking a field null also marks the object dirty, so after Fill meets a DBNull cell the
    /// constructor must clear the flag again.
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
    /// The dirty check comes first, so a partially loaded object that was never modified returns
    /// here without reaching the read-only exception.
    /// </summary>
    public void Save()
    {
        if (!_isDirty) return;
        if(_isReadOnly) throw new DAO.ReadOnlyException("narrativa_pasos is in a read-only state because only partial fields have been loaded!");
        // Insert path: id is left to the database, and fields still marked null are sent as 0.
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [narrativa_pasos] ([completado],[id_savegame],[paso],[time]) VALUES (@val1,@val2,@val3,@val4); SELECT last_insert_rowid();";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Completado)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_completado});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Paso)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_paso});
                cmd.Parameters.Add(IsNull(Fields.Time)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=_time});
                // The batch ends with SELECT last_insert_rowid(), so ExecuteScalar yields the new
                // row's id as a long.
                object temp = cmd.ExecuteScalar();
                // Assigned to the field rather than the Id property, so the object is not marked
                // dirty again.
                _id = (long)temp;
                _oldPrimaryKeyValue = _id;
                // Later saves take the UPDATE branch.
                _isUpdate = true;
                _isDirty = false;
            }
        }
        else
        {
            // Update
            const string strSQL = "UPDATE [narrativa_pasos] SET [completado]=@val1,[id_savegame]=@val2,[paso]=@val3,[time]=@val4 WHERE id=@val5";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Completado)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_completado});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Paso)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_paso});
                cmd.Parameters.Add(IsNull(Fields.Time)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=_time});
                // The row is located by the key kept from the load or insert; id itself is not in
                // the SET list.
                cmd.Parameters.AddWithValue("@val5", _oldPrimaryKeyValue);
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
                    // Returns the first result table, or null when no result set came back.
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
