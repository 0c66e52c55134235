/*
 * Maps one row of the story_data table (id, can_repeat, two condition minimums, duration, name,
 * param1, param2) to an object that keeps a null flag for each field and a dirty flag. An instance
 * is built either from a primary key, which runs a SELECT through Get and reads the result with a
 * data reader, or from an already fetched DataRow through Fill. Both paths assign through the
 * property setters, which mark the object dirty, so each loading path clears the dirty flag when
 * it finishes. GetBySqlStatement is the static helper for arbitrary queries and returns the first
 * result table.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using System.Linq;
using Fields = DAO.Story_data.Fields;
[System.Serializable]
abstract public class Story_data
{
    #region Private Constants
    /// <summary>
    /// Get reads the key from this reader column, and Get always includes it in the SELECT.
    /// </summary>
    protected const string LayerGenPrimaryKey = "id";
    #endregion
    #region Private Fields and Initialization
    private long _id;
    private long _can_repeat;
    private long _condition1_min_val;
    private long _condition2_min_val;
    private long _duration;
    private string _name;
    private long _param1;
    private long _param2;
    private bool _isDirty;
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    protected bool _isUpdate;
    bool _isReadOnly;
    /// <summary>
    /// All fields begin flagged null, and loading or assigning a value clears each flag. Only these
    /// eight keys exist, so IsNull with any other Fields value throws KeyNotFoundException.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Can_repeat,true },
        {Fields.Condition1_min_val,true },
        {Fields.Condition2_min_val,true },
        {Fields.Duration,true },
        {Fields.Name,true },
        {Fields.Param1,true },
        {Fields.Param2,true }
    };
    /// <summary>
    /// Maps each field to its column name; Fill uses it for DataRow lookups and Get uses it to
    /// build its column list.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Can_repeat,"can_repeat" },
        {Fields.Condition1_min_val,"condition1_min_val" },
        {Fields.Condition2_min_val,"condition2_min_val" },
        {Fields.Duration,"duration" },
        {Fields.Name,"name" },
        {Fields.Param1,"param1" },
        {Fields.Param2,"param2" }
    };
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Loads every column for the given key and throws DAO.RowNotFoundException when no row
    /// matches. _oldPrimaryKeyValue is set after Get, so it holds the loaded key.
    /// </summary>
    protected Story_data(long id)
    {
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Get(id);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Fill runs the setters, which raise the dirty flag, so _isDirty is cleared only afterwards;
    /// any missing column leaves the object read-only.
    /// </summary>
    protected Story_data(System.Data.DataRow dr)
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
        // Protected, so only subclasses and the loaders change the key; this setter leaves the
        // null flag to the caller, and Fill and Get clear it explicitly.
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    public virtual long Can_repeat
    {
        get
        {
            return _can_repeat;
        }
        set
        {
            _can_repeat=value;
            _isDirty=true;
            UnsetNull(Fields.Can_repeat);
        }
    }
    public virtual long Condition1_min_val
    {
        get
        {
            return _condition1_min_val;
        }
        set
        {
            _condition1_min_val=value;
            _isDirty=true;
            UnsetNull(Fields.Condition1_min_val);
        }
    }
    public virtual long Condition2_min_val
    {
        get
        {
            return _condition2_min_val;
        }
        set
        {
            _condition2_min_val=value;
            _isDirty=true;
            UnsetNull(Fields.Condition2_min_val);
        }
    }
    public virtual long Duration
    {
        get
        {
            return _duration;
        }
        set
        {
            _duration=value;
            _isDirty=true;
            UnsetNull(Fields.Duration);
        }
    }
    public virtual string Name
    {
        get
        {
            return _name;
        }
        set
        {
            _name=value;
            _isDirty=true;
            // Assigning null flags the field null, and any non-null string clears the flag.
            if(value == null)
            {
                SetNull(Fields.Name);
            }
            else
            {
                UnsetNull(Fields.Name);
            }
        }
    }
    public virtual long Param1
    {
        get
        {
            return _param1;
        }
        set
        {
            _param1=value;
            _isDirty=true;
            UnsetNull(Fields.Param1);
        }
    }
    public virtual long Param2
    {
        get
        {
            return _param2;
        }
        set
        {
            _param2=value;
            _isDirty=true;
            UnsetNull(Fields.Param2);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// For each column: if it is present and non-null, the value is loaded through the setter; if
    /// it is DBNull, the field is flagged null; if it is absent, the field is flagged null and the
    /// object is marked read-only. Numeric columns must arrive as boxed longs, otherwise the
    /// unboxing cast throws InvalidCastException.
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
        if(HasField(_internalNameDictionary[Fields.Can_repeat],dr))
        {
            if(dr[_internalNameDictionary[Fields.Can_repeat]] == System.DBNull.Value) SetNull(Fields.Can_repeat);
            else
            {
                Can_repeat = ((long)dr[_internalNameDictionary[Fields.Can_repeat]]);
                UnsetNull(Fields.Can_repeat);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Can_repeat);
        }
        if(HasField(_internalNameDictionary[Fields.Condition1_min_val],dr))
        {
            if(dr[_internalNameDictionary[Fields.Condition1_min_val]] == System.DBNull.Value) SetNull(Fields.Condition1_min_val);
            else
            {
                Condition1_min_val = ((long)dr[_internalNameDictionary[Fields.Condition1_min_val]]);
                UnsetNull(Fields.Condition1_min_val);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Condition1_min_val);
        }
        if(HasField(_internalNameDictionary[Fields.Condition2_min_val],dr))
        {
            if(dr[_internalNameDictionary[Fields.Condition2_min_val]] == System.DBNull.Value) SetNull(Fields.Condition2_min_val);
            else
            {
                Condition2_min_val = ((long)dr[_internalNameDictionary[Fields.Condition2_min_val]]);
                UnsetNull(Fields.Condition2_min_val);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Condition2_min_val);
        }
        if(HasField(_internalNameDictionary[Fields.Duration],dr))
        {
            if(dr[_internalNameDictionary[Fields.Duration]] == System.DBNull.Value) SetNull(Fields.Duration);
            else
            {
                Duration = ((long)dr[_internalNameDictionary[Fields.Duration]]);
                UnsetNull(Fields.Duration);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Duration);
        }
        if(HasField(_internalNameDictionary[Fields.Name],dr))
        {
            if(dr[_internalNameDictionary[Fields.Name]] == System.DBNull.Value) SetNull(Fields.Name);
            else
            {
                Name = (string)dr[_internalNameDictionary[Fields.Name]];
                // Trailing whitespace is trimmed after the first assignment; the second assignment
                // goes through the setter again and leaves the field non-null.
                Name = Name.TrimEnd();
                UnsetNull(Fields.Name);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Name);
        }
        if(HasField(_internalNameDictionary[Fields.Param1],dr))
        {
            if(dr[_internalNameDictionary[Fields.Param1]] == System.DBNull.Value) SetNull(Fields.Param1);
            else
            {
                Param1 = ((long)dr[_internalNameDictionary[Fields.Param1]]);
                UnsetNull(Fields.Param1);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Param1);
        }
        if(HasField(_internalNameDictionary[Fields.Param2],dr))
        {
            if(dr[_internalNameDictionary[Fields.Param2]] == System.DBNull.Value) SetNull(Fields.Param2);
            else
            {
                Param2 = ((long)dr[_internalNameDictionary[Fields.Param2]]);
                UnsetNull(Fields.Param2);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Param2);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Scans the reader's column names one by one; the comparison is exact and case-sensitive.
    /// </summary>
    protected bool HasField(string fieldName, Mono.Data.Sqlite.SqliteDataReader reader)
    {
        for(int i=0;i<reader.FieldCount;i++)
            if(reader.GetName(i)==fieldName) return true;
        return false;
    }
    /// <summary>
    /// Checks the table's schema, not the row's value, so a present column that holds DBNull still
    /// returns true.
    /// </summary>
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }
    /// <summary>
    /// With fields null or empty, the method selects *; otherwise it selects [id] followed by each
    /// requested column. Example: {Name, Duration} gives "[id],[name],[duration]" once the trailing
    /// comma is trimmed. The key is a long and is formatted straight into the SQL text.
    /// </summary>
    protected void Get(long id, List<Fields> fields)
    {
        string fieldString = "[id],";
        fieldString = fields == null || fields.Count == 0
            ? "*"
            : fields.Aggregate(fieldString, (current, f) => current + "[" + _internalNameDictionary[f] + "],").TrimEnd(new[] {','});

        string strSQL = string.Format("SELECT {0} FROM [story_data] WHERE id={1}", fieldString, id);
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            cmd.Connection = cn;
            using(Mono.Data.Sqlite.SqliteDataReader reader = cmd.ExecuteReader())
            {
                // HasRows is checked before reading, so a missing key raises RowNotFoundException
                // instead of leaving every field in its starting state.
                if(!reader.HasRows) throw new DAO.RowNotFoundException("story_data: Could not find row with id of " + id);
                // The WHERE clause matches on id, so normally one row comes back; if several did,
                // the values of the last one would remain.
                while (reader.Read())
                {
                     // The key is read without a presence check because every column list built
                     // above includes [id] or *.
                     Id = (long)(reader[LayerGenPrimaryKey]);
                     UnsetNull(Fields.Id);
                    // A column left out of a partial SELECT is only flagged null here; unlike
                    // Fill, this path never makes the object read-only.
                    if(!HasField("can_repeat",reader) || reader.IsDBNull(reader.GetOrdinal("can_repeat"))) SetNull(Fields.Can_repeat);
                    else
                    {
                         Can_repeat = (long)(reader["can_repeat"]);
                         UnsetNull(Fields.Can_repeat);
                    }
                    if(!HasField("condition1_min_val",reader) || reader.IsDBNull(reader.GetOrdinal("condition1_min_val"))) SetNull(Fields.Condition1_min_val);
                    else
                    {
                         Condition1_min_val = (long)(reader["condition1_min_val"]);
                         UnsetNull(Fields.Condition1_min_val);
                    }
                    if(!HasField("condition2_min_val",reader) || reader.IsDBNull(reader.GetOrdinal("condition2_min_val"))) SetNull(Fields.Condition2_min_val);
                    else
                    {
                         Condition2_min_val = (long)(reader["condition2_min_val"]);
                         UnsetNull(Fields.Condition2_min_val);
                    }
                    if(!HasField("duration",reader) || reader.IsDBNull(reader.GetOrdinal("duration"))) SetNull(Fields.Duration);
                    else
                    {
                         Duration = (long)(reader["duration"]);
                         UnsetNull(Fields.Duration);
                    }
                    if(!HasField("name",reader) || reader.IsDBNull(reader.GetOrdinal("name"))) SetNull(Fields.Name);
                    else
                    {
                         Name = (string)(reader["name"]);
                         // Trailing whitespace is removed, as in Fill.
                         Name = Name.TrimEnd();
                         UnsetNull(Fields.Name);
                    }
                    if(!HasField("param1",reader) || reader.IsDBNull(reader.GetOrdinal("param1"))) SetNull(Fields.Param1);
                    else
                    {
                         Param1 = (long)(reader["param1"]);
                         UnsetNull(Fields.Param1);
                    }
                    if(!HasField("param2",reader) || reader.IsDBNull(reader.GetOrdinal("param2"))) SetNull(Fields.Param2);
                    else
                    {
                         Param2 = (long)(reader["param2"]);
                         UnsetNull(Fields.Param2);
                    }
                }
                // The setters and SetNull both raised the dirty flag during the loop; clearing it
                // here makes a freshly loaded object count as unchanged.
                _isDirty = false;
            }
        }
    }
    /// <summary>
    /// Full load that selects every column.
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
         // Flagging a field null counts as a change; the loaders reset the flag when they finish.
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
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
                    // Null comes back when the statement produced no result table.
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
