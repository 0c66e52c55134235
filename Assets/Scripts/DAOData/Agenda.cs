/*
 * Maps rows of the SQLite table agenda onto an abstract record with seven data columns plus the id
 * key. A record loads either by id through Get or from a DataRow through Fill, and can optionally
 * use optimistic concurrency. Property setters mark the record dirty and keep per-field null
 * flags, and Save inserts or updates depending on whether the record came from the database. When
 * the concurrency option is not Ignore, every load and save snapshots all field values into a byte
 * array. An update then first rebuilds the row and compares snapshots, refusing to write if they
 * differ. GetAll and GetBySqlStatement return DataTables whose rows feed the DataRow constructors.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using System.Linq;
using Fields = DAO.Agenda.Fields;
using ConcurrencyOptions = DAO.Agenda.ConcurrencyOptions;
[System.Serializable]
abstract public class Agenda
{
    #region Private Constants
    /// <summary>
    /// Column that Get reads the key from; Get always selects it.
    /// </summary>
    protected const string LayerGenPrimaryKey = "id";
    #endregion
    #region Private Fields and Initialization
    private long _id;
    private long _appear_day;
    private float _day;
    private string _extra_data;
    private long _id_savegame;
    private string _literal;
    private long _notificado;
    private long _type;
    private bool _isDirty;
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    protected bool _isUpdate;
    bool _isReadOnly;
    /// <summary>
    /// Byte snapshot of the field values, taken after each load or save when concurrency is not
    /// Ignore; IsDataEqual compares it with a fresh snapshot.
    /// </summary>
    byte[] _concurrencyArray;
    /// <summary>
    /// Fixed per instance by the constructor; the constructors without a ConcurrencyOptions
    /// argument use Ignore, which turns off snapshots and the pre-update check.
    /// </summary>
    private readonly ConcurrencyOptions _concurrency;
    /// <summary>
    /// All fields start null, so a new record reports IsNull true until a setter, Fill or Get gives
    /// the field a value.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Appear_day,true },
        {Fields.Day,true },
        {Fields.Extra_data,true },
        {Fields.Id_savegame,true },
        {Fields.Literal,true },
        {Fields.Notificado,true },
        {Fields.Type,true }
    };
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Appear_day,"appear_day" },
        {Fields.Day,"day" },
        {Fields.Extra_data,"extra_data" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Literal,"literal" },
        {Fields.Notificado,"notificado" },
        {Fields.Type,"type" }
    };
    /// <summary>
    /// Id the row had at its last load or save; it is the key in the UPDATE's WHERE clause.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Builds a new unsaved record: the first Save inserts, and the update key starts at the
    /// default id 0.
    /// </summary>
    protected Agenda()
    {
        _concurrency = ConcurrencyOptions.Ignore;
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Marks the record as existing before Get runs, so a later Save updates rather than inserts;
    /// Get throws RowNotFoundException when no row has this id.
    /// </summary>
    protected Agenda(long id)
    {
        _concurrency = ConcurrencyOptions.Ignore;
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Get(id);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Fill assigns through the setters, which set the dirty flag, so it is cleared afterwards to
    /// leave a loaded record clean.
    /// </summary>
    protected Agenda(System.Data.DataRow dr)
    {
        _concurrency = ConcurrencyOptions.Ignore;
        _isUpdate=true;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Fill(dr);
        _isDirty=false;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Same as the parameterless constructor, but the caller chooses the concurrency mode, so a
    /// record can be created with snapshots enabled.
    /// </summary>
    protected Agenda(ConcurrencyOptions concurrency)
    {
        _concurrency = concurrency;
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    protected Agenda(long id, ConcurrencyOptions concurrency)
    {
        _concurrency = concurrency;
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Get(id);
        _oldPrimaryKeyValue = _id;
    }
    protected Agenda(System.Data.DataRow dr, ConcurrencyOptions concurrency)
    {
        _concurrency = concurrency;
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
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    public virtual long Appear_day
    {
        get
        {
            return _appear_day;
        }
        set
        {
            _appear_day=value;
            _isDirty=true;
            UnsetNull(Fields.Appear_day);
        }
    }
    public virtual float Day
    {
        get
        {
            return _day;
        }
        set
        {
            _day=value;
            _isDirty=true;
            UnsetNull(Fields.Day);
        }
    }
    /// <summary>
    /// A null string marks the field null; any other value, including an empty string, clears the
    /// null flag.
    /// </summary>
    public virtual string Extra_data
    {
        get
        {
            return _extra_data;
        }
        set
        {
            _extra_data=value;
            _isDirty=true;
            if(value == null)
            {
                SetNull(Fields.Extra_data);
            }
            else
            {
                UnsetNull(Fields.Extra_data);
            }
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
    public virtual string Literal
    {
        get
        {
            return _literal;
        }
        set
        {
            _literal=value;
            _isDirty=true;
            if(value == null)
            {
                SetNull(Fields.Literal);
            }
            else
            {
                UnsetNull(Fields.Literal);
            }
        }
    }
    public virtual long Notificado
    {
        get
        {
            return _notificado;
        }
        set
        {
            _notificado=value;
            _isDirty=true;
            UnsetNull(Fields.Notificado);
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
    /// Applies the same rules to every column. A column missing from the row's table makes the
    /// record read-only and the field null, and DBNull marks the field null. Otherwise the value is
    /// assigned through the property. Day goes through Convert.ToSingle, so any numeric column type
    /// is accepted, while the long columns are unboxed directly. Strings lose trailing whitespace.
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
        if(HasField(_internalNameDictionary[Fields.Appear_day],dr))
        {
            if(dr[_internalNameDictionary[Fields.Appear_day]] == System.DBNull.Value) SetNull(Fields.Appear_day);
            else
            {
                Appear_day = ((long)dr[_internalNameDictionary[Fields.Appear_day]]);
                UnsetNull(Fields.Appear_day);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Appear_day);
        }
        if(HasField(_internalNameDictionary[Fields.Day],dr))
        {
            if(dr[_internalNameDictionary[Fields.Day]] == System.DBNull.Value) SetNull(Fields.Day);
            else
            {
                Day = Convert.ToSingle(dr[_internalNameDictionary[Fields.Day]]);
                UnsetNull(Fields.Day);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Day);
        }
        if(HasField(_internalNameDictionary[Fields.Extra_data],dr))
        {
            if(dr[_internalNameDictionary[Fields.Extra_data]] == System.DBNull.Value) SetNull(Fields.Extra_data);
            else
            {
                Extra_data = (string)dr[_internalNameDictionary[Fields.Extra_data]];
                // The trimmed value is assigned through the setter a second time, so the stored
                // string never keeps trailing whitespace.
                Extra_data = Extra_data.TrimEnd();
                UnsetNull(Fields.Extra_data);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Extra_data);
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
        if(HasField(_internalNameDictionary[Fields.Literal],dr))
        {
            if(dr[_internalNameDictionary[Fields.Literal]] == System.DBNull.Value) SetNull(Fields.Literal);
            else
            {
                Literal = (string)dr[_internalNameDictionary[Fields.Literal]];
                Literal = Literal.TrimEnd();
                UnsetNull(Fields.Literal);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Literal);
        }
        if(HasField(_internalNameDictionary[Fields.Notificado],dr))
        {
            if(dr[_internalNameDictionary[Fields.Notificado]] == System.DBNull.Value) SetNull(Fields.Notificado);
            else
            {
                Notificado = ((long)dr[_internalNameDictionary[Fields.Notificado]]);
                UnsetNull(Fields.Notificado);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Notificado);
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
        // The snapshot is taken last so that it reflects every field Fill has just set.
        if(_concurrency != ConcurrencyOptions.Ignore)
            _concurrencyArray = GetSerializedObject(this);
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Scans the result's column names one by one because a data reader offers no lookup by name;
    /// the comparison is case-sensitive.
    /// </summary>
    protected bool HasField(string fieldName, Mono.Data.Sqlite.SqliteDataReader reader)
    {
        for(int i=0;i<reader.FieldCount;i++)
            if(reader.GetName(i)==fieldName) return true;
        return false;
    }
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }
    /// <summary>
    /// Builds the select list. A null or empty fields list selects *; otherwise id is always listed
    /// first, so [Literal, Type] gives "[id],[literal],[type]". The id is a long and is formatted
    /// straight into the SQL. Columns left out of the select are marked null by the HasField checks
    /// below; unlike Fill, this path does not set the read-only flag.
    /// </summary>
    protected void Get(long id, List<Fields> fields)
    {
        string fieldString = "[id],";
        fieldString = fields == null || fields.Count == 0
            ? "*"
            : fields.Aggregate(fieldString, (current, f) => current + "[" + _internalNameDictionary[f] + "],").TrimEnd(new[] {','});

        string strSQL = string.Format("SELECT {0} FROM [agenda] WHERE id={1}", fieldString, id);
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            cmd.Connection = cn;
            using(Mono.Data.Sqlite.SqliteDataReader reader = cmd.ExecuteReader())
            {
                // Throws before reading anything when the query matched no row.
                if(!reader.HasRows) throw new DAO.RowNotFoundException("agenda: Could not find row with id of " + id);
                while (reader.Read())
                {
                     // Read without a HasField check because the select list always contains id.
                     Id = (long)(reader[LayerGenPrimaryKey]);
                     UnsetNull(Fields.Id);
                    if(!HasField("appear_day",reader) || reader.IsDBNull(reader.GetOrdinal("appear_day"))) SetNull(Fields.Appear_day);
                    else
                    {
                         Appear_day = (long)(reader["appear_day"]);
                         UnsetNull(Fields.Appear_day);
                    }
                    if(!HasField("day",reader) || reader.IsDBNull(reader.GetOrdinal("day"))) SetNull(Fields.Day);
                    else
                    {
                         // Unboxes the value directly as float, unlike Fill, which converts it
                         // with Convert.ToSingle.
                         Day = (float)(reader["day"]);
                         UnsetNull(Fields.Day);
                    }
                    if(!HasField("extra_data",reader) || reader.IsDBNull(reader.GetOrdinal("extra_data"))) SetNull(Fields.Extra_data);
                    else
                    {
                         Extra_data = (string)(reader["extra_data"]);
                         Extra_data = Extra_data.TrimEnd();
                         UnsetNull(Fields.Extra_data);
                    }
                    if(!HasField("id_savegame",reader) || reader.IsDBNull(reader.GetOrdinal("id_savegame"))) SetNull(Fields.Id_savegame);
                    else
                    {
                         Id_savegame = (long)(reader["id_savegame"]);
                         UnsetNull(Fields.Id_savegame);
                    }
                    if(!HasField("literal",reader) || reader.IsDBNull(reader.GetOrdinal("literal"))) SetNull(Fields.Literal);
                    else
                    {
                         Literal = (string)(reader["literal"]);
                         Literal = Literal.TrimEnd();
                         UnsetNull(Fields.Literal);
                    }
                    if(!HasField("notificado",reader) || reader.IsDBNull(reader.GetOrdinal("notificado"))) SetNull(Fields.Notificado);
                    else
                    {
                         Notificado = (long)(reader["notificado"]);
                         UnsetNull(Fields.Notificado);
                    }
                    if(!HasField("type",reader) || reader.IsDBNull(reader.GetOrdinal("type"))) SetNull(Fields.Type);
                    else
                    {
                         Type = (long)(reader["type"]);
                         UnsetNull(Fields.Type);
                    }
                }
                // Cleared after the loop because the setters and SetNull calls above set it; a
                // record read from the database starts clean.
                _isDirty = false;
                if(_concurrency != ConcurrencyOptions.Ignore) 
                    _concurrencyArray = GetSerializedObject(this);
            }
        }
    }
    /// <summary>
    /// Loads every column by passing no field list.
    /// </summary>
    void Get(long id)
    {
        Get(id, null);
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
    #endregion
    #region Save Logic
    /// <summary>
    /// Does nothing when the record is clean, and throws for records loaded from partial rows.
    /// Fields flagged null are written as 0, 0.0 or an empty string rather than as a database null.
    /// </summary>
    public void Save()
    {
        if (!_isDirty) return;
        if(_isReadOnly) throw new DAO.ReadOnlyException("agenda is in a read-only state because only partial fields have been loaded!");
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [agenda] ([appear_day],[day],[extra_data],[id_savegame],[literal],[notificado],[type]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7); SELECT last_insert_rowid();";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Appear_day)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_appear_day});
                cmd.Parameters.Add(IsNull(Fields.Day)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=_day});
                cmd.Parameters.Add(IsNull(Fields.Extra_data)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.String){Value=_extra_data});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Literal)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.String){Value=_literal});
                cmd.Parameters.Add(IsNull(Fields.Notificado)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_notificado});
                cmd.Parameters.Add(IsNull(Fields.Type)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_type});
                // ExecuteScalar returns the id from the trailing SELECT last_insert_rowid(),
                // because the INSERT leaves id for SQLite to assign.
                object temp = cmd.ExecuteScalar();
                _id = (long)temp;
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
                // Takes a new snapshot so that a later update compares against the values just
                // written.
                if(_concurrency != ConcurrencyOptions.Ignore) 
                    _concurrencyArray = GetSerializedObject(this);
            }
        }
        else
        {
            // Update
            const string strSQL = "UPDATE [agenda] SET [appear_day]=@val1,[day]=@val2,[extra_data]=@val3,[id_savegame]=@val4,[literal]=@val5,[notificado]=@val6,[type]=@val7 WHERE id=@val8";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Appear_day)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_appear_day});
                cmd.Parameters.Add(IsNull(Fields.Day)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=_day});
                cmd.Parameters.Add(IsNull(Fields.Extra_data)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.String){Value=_extra_data});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Literal)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.String){Value=_literal});
                cmd.Parameters.Add(IsNull(Fields.Notificado)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_notificado});
                cmd.Parameters.Add(IsNull(Fields.Type)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_type});
                cmd.Parameters.AddWithValue("@val8", _oldPrimaryKeyValue);
                // Runs after the parameters are built but before anything is written; on a
                // mismatch the exception leaves the stored row, _isDirty and the snapshot
                // unchanged.
                if(_concurrency != ConcurrencyOptions.Ignore)
                {
                    if(!IsDataEqual()) throw new DAO.OutOfSyncException("agenda: Row is out of sync with database! Changes not written to database!");
                }
                cmd.ExecuteNonQuery();
                // The update key follows the current id, so the next update targets the same row.
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
                if(_concurrency != ConcurrencyOptions.Ignore) _concurrencyArray = GetSerializedObject(this);
            }
        }
    }
    #endregion
    #region Static Methods
    /// <summary>
    /// Returns the whole table with no filter, through the same path as any custom query.
    /// </summary>
    static internal System.Data.DataTable GetAll()
    {
        return GetBySqlStatement("SELECT * FROM [agenda]");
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
    #region Static Helper Methods
    /// <summary>
    /// Concatenates each property's bytes in a fixed order: Id, Appear_day, Day, Extra_data,
    /// Id_savegame, Literal, Notificado, Type. If the two strings take 2 and 3 UTF-8 bytes, the
    /// result is 8+8+4+(4+2)+8+(4+3)+8+8 = 57 bytes. It reads the properties of the instance passed
    /// in, so the same layout serves both this record and a rebuilt copy.
    /// </summary>
    byte[] GetSerializedObject(Agenda cls)
    {
        // we have to serialize each field
        byte[] temp_id = ObjectToByteArray(cls.Id);
        byte[] temp_appear_day = ObjectToByteArray(cls.Appear_day);
        byte[] temp_day = ObjectToByteArray(cls.Day);
        byte[] temp_extra_data = ObjectToByteArray(cls.Extra_data);
        byte[] temp_id_savegame = ObjectToByteArray(cls.Id_savegame);
        byte[] temp_literal = ObjectToByteArray(cls.Literal);
        byte[] temp_notificado = ObjectToByteArray(cls.Notificado);
        byte[] temp_type = ObjectToByteArray(cls.Type);

        // now, concat them all together
        byte[] finalObject = new byte[temp_id.Length+temp_appear_day.Length+temp_day.Length+temp_extra_data.Length+temp_id_savegame.Length+temp_literal.Length+temp_notificado.Length+temp_type.Length];
        int offset = 0;
        Array.Copy(temp_id,0,finalObject,offset,temp_id.Length);
        offset += temp_id.Length;
        Array.Copy(temp_appear_day,0,finalObject,offset,temp_appear_day.Length);
        offset += temp_appear_day.Length;
        Array.Copy(temp_day,0,finalObject,offset,temp_day.Length);
        offset += temp_day.Length;
        Array.Copy(temp_extra_data,0,finalObject,offset,temp_extra_data.Length);
        offset += temp_extra_data.Length;
        Array.Copy(temp_id_savegame,0,finalObject,offset,temp_id_savegame.Length);
        offset += temp_id_savegame.Length;
        Array.Copy(temp_literal,0,finalObject,offset,temp_literal.Length);
        offset += temp_literal.Length;
        Array.Copy(temp_notificado,0,finalObject,offset,temp_notificado.Length);
        offset += temp_notificado.Length;
        Array.Copy(temp_type,0,finalObject,offset,temp_type.Length);
        offset += temp_type.Length;

        return finalObject;
    }
    /// <summary>
    /// Builds a DAO.Agenda for the current Id and compares its snapshot with _concurrencyArray,
    /// first by length and then byte by byte; any difference makes Save throw OutOfSyncException.
    /// </summary>
    protected bool IsDataEqual()
    {
        DAO.Agenda cls = new DAO.Agenda(Id);
        
        byte[] temp1 = _concurrencyArray;
        byte[] temp2 = GetSerializedObject(cls);
        if (temp1.Length != temp2.Length) return false;
        for (int i = 0; i < temp1.Length; i++)
            if (temp1[i] != temp2[i]) return false;
        return true;
    }
    /// <summary>
    /// A long gives 8 bytes and a float 4 bytes through BitConverter. Anything else becomes a
    /// 4-byte length followed by its UTF-8 text, so "ab" takes 6 bytes. Null gives no bytes at all,
    /// which keeps a null string distinct from an empty one. The length prefix also keeps "ab"
    /// followed by "c" distinct from "a" followed by "bc".
    /// </summary>
    byte[] ObjectToByteArray(Object obj)
    {
        if(obj == null)
            return new byte[0];
        if(obj is long)
            return BitConverter.GetBytes((long)obj);
        if(obj is float)
            return BitConverter.GetBytes((float)obj);
        byte[] text = System.Text.Encoding.UTF8.GetBytes(obj.ToString());
        byte[] result = new byte[4 + text.Length];
        Array.Copy(BitConverter.GetBytes(text.Length), 0, result, 0, 4);
        Array.Copy(text, 0, result, 4, text.Length);
        return result;
    }
    #endregion
}
}
