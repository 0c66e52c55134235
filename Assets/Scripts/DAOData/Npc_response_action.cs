/*
 * Holds one row of the npc_response_action SQLite table, mapping each column to a typed field
 * whose null flag and column name are kept in dictionaries keyed by Fields. The DataRow
 * constructor runs Fill, which copies present columns through the property setters and flags
 * DBNull or missing columns as null. Fill also marks the object read-only when any column is
 * missing. Setters mark the object dirty and clear the field's null flag, except that a null
 * string sets it. GetAll and GetBySqlStatement query the shared SQLite connection and return the
 * first result table, whose rows feed the DataRow constructor.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Npc_response_action.Fields;
[System.Serializable]
abstract public class Npc_response_action
{
    #region Private Fields and Initialization
    private long _id;
    private long _dispersion_affinity;
    private long _inc_affinity_constant;
    private long _inc_affinity_per_day;
    /// <summary>
    /// The two float fields are read with Convert.ToSingle rather than a cast, so Fill accepts any
    /// numeric column type for them.
    /// </summary>
    private float _inc_relation;
    private float _inc_social_life;
    private long _min_affinity;
    private string _name;
    /// <summary>
    /// Raised by setters and SetNull, and cleared by the DataRow constructor once Fill has
    /// finished.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    protected bool _isUpdate;
    /// <summary>
    /// True once Fill has met a row lacking any column; in the shown code it then stays true for
    /// the life of the object.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// All fields start flagged null; only a setter or a non-null value read by Fill clears a flag.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Dispersion_affinity,true },
        {Fields.Inc_affinity_constant,true },
        {Fields.Inc_affinity_per_day,true },
        {Fields.Inc_relation,true },
        {Fields.Inc_social_life,true },
        {Fields.Min_affinity,true },
        {Fields.Name,true }
    };
    /// <summary>
    /// Column name for each field; Fill uses it both for the schema check and for reading the value
    /// from the row.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Dispersion_affinity,"dispersion_affinity" },
        {Fields.Inc_affinity_constant,"inc_affinity_constant" },
        {Fields.Inc_affinity_per_day,"inc_affinity_per_day" },
        {Fields.Inc_relation,"inc_relation" },
        {Fields.Inc_social_life,"inc_social_life" },
        {Fields.Min_affinity,"min_affinity" },
        {Fields.Name,"name" }
    };
    /// <summary>
    /// Key value as it stood at construction; with the parameterless constructor it is 0.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// For an object not yet stored: clean, not an update, every field flagged null.
    /// </summary>
    protected Npc_response_action()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Fill runs before _isDirty is cleared, because the setters and SetNull that Fill calls all
    /// mark the object dirty.
    /// </summary>
    protected Npc_response_action(System.Data.DataRow dr)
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
    /// Protected setter that does not touch the null flag; Fill clears the Id flag itself after
    /// assigning.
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
    public virtual long Dispersion_affinity
    {
        get
        {
            return _dispersion_affinity;
        }
        set
        {
            _dispersion_affinity=value;
            _isDirty=true;
            UnsetNull(Fields.Dispersion_affinity);
        }
    }
    public virtual long Inc_affinity_constant
    {
        get
        {
            return _inc_affinity_constant;
        }
        set
        {
            _inc_affinity_constant=value;
            _isDirty=true;
            UnsetNull(Fields.Inc_affinity_constant);
        }
    }
    public virtual long Inc_affinity_per_day
    {
        get
        {
            return _inc_affinity_per_day;
        }
        set
        {
            _inc_affinity_per_day=value;
            _isDirty=true;
            UnsetNull(Fields.Inc_affinity_per_day);
        }
    }
    /// <summary>
    /// Fill narrows whatever numeric value the column holds to float, so a double such as 0.1 keeps
    /// only about seven significant digits.
    /// </summary>
    public virtual float Inc_relation
    {
        get
        {
            return _inc_relation;
        }
        set
        {
            _inc_relation=value;
            _isDirty=true;
            UnsetNull(Fields.Inc_relation);
        }
    }
    public virtual float Inc_social_life
    {
        get
        {
            return _inc_social_life;
        }
        set
        {
            _inc_social_life=value;
            _isDirty=true;
            UnsetNull(Fields.Inc_social_life);
        }
    }
    public virtual long Min_affinity
    {
        get
        {
            return _min_affinity;
        }
        set
        {
            _min_affinity=value;
            _isDirty=true;
            UnsetNull(Fields.Min_affinity);
        }
    }
    /// <summary>
    /// A null assignment flags the field as null, and any other value clears the flag.
    /// </summary>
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
    #endregion
    #region Public Methods
    /// <summary>
    /// Copies each column in turn. A present column holding DBNull sets the null flag but leaves
    /// the field's previous value in place, and a missing column also sets _isReadOnly. The long
    /// fields use a direct unboxing cast, so a value boxed as a different type throws
    /// InvalidCastException. Called again after construction, it leaves the object dirty.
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
        if(HasField(_internalNameDictionary[Fields.Dispersion_affinity],dr))
        {
            if(dr[_internalNameDictionary[Fields.Dispersion_affinity]] == System.DBNull.Value) SetNull(Fields.Dispersion_affinity);
            else
            {
                Dispersion_affinity = ((long)dr[_internalNameDictionary[Fields.Dispersion_affinity]]);
                UnsetNull(Fields.Dispersion_affinity);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Dispersion_affinity);
        }
        if(HasField(_internalNameDictionary[Fields.Inc_affinity_constant],dr))
        {
            if(dr[_internalNameDictionary[Fields.Inc_affinity_constant]] == System.DBNull.Value) SetNull(Fields.Inc_affinity_constant);
            else
            {
                Inc_affinity_constant = ((long)dr[_internalNameDictionary[Fields.Inc_affinity_constant]]);
                UnsetNull(Fields.Inc_affinity_constant);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Inc_affinity_constant);
        }
        if(HasField(_internalNameDictionary[Fields.Inc_affinity_per_day],dr))
        {
            if(dr[_internalNameDictionary[Fields.Inc_affinity_per_day]] == System.DBNull.Value) SetNull(Fields.Inc_affinity_per_day);
            else
            {
                Inc_affinity_per_day = ((long)dr[_internalNameDictionary[Fields.Inc_affinity_per_day]]);
                UnsetNull(Fields.Inc_affinity_per_day);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Inc_affinity_per_day);
        }
        if(HasField(_internalNameDictionary[Fields.Inc_relation],dr))
        {
            if(dr[_internalNameDictionary[Fields.Inc_relation]] == System.DBNull.Value) SetNull(Fields.Inc_relation);
            else
            {
                // Convert.ToSingle turns any IConvertible number, or a numeric string, into a
                // float; a non-numeric string throws FormatException.
                Inc_relation = Convert.ToSingle(dr[_internalNameDictionary[Fields.Inc_relation]]);
                UnsetNull(Fields.Inc_relation);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Inc_relation);
        }
        if(HasField(_internalNameDictionary[Fields.Inc_social_life],dr))
        {
            if(dr[_internalNameDictionary[Fields.Inc_social_life]] == System.DBNull.Value) SetNull(Fields.Inc_social_life);
            else
            {
                Inc_social_life = Convert.ToSingle(dr[_internalNameDictionary[Fields.Inc_social_life]]);
                UnsetNull(Fields.Inc_social_life);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Inc_social_life);
        }
        if(HasField(_internalNameDictionary[Fields.Min_affinity],dr))
        {
            if(dr[_internalNameDictionary[Fields.Min_affinity]] == System.DBNull.Value) SetNull(Fields.Min_affinity);
            else
            {
                Min_affinity = ((long)dr[_internalNameDictionary[Fields.Min_affinity]]);
                UnsetNull(Fields.Min_affinity);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Min_affinity);
        }
        if(HasField(_internalNameDictionary[Fields.Name],dr))
        {
            if(dr[_internalNameDictionary[Fields.Name]] == System.DBNull.Value) SetNull(Fields.Name);
            else
            {
                // Trailing whitespace is stripped, so "wave  " is stored as "wave".
                Name = (string)dr[_internalNameDictionary[Fields.Name]];
                Name = Name.TrimEnd();
                UnsetNull(Fields.Name);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Name);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Tests the table's columns, not the value, so a column left out of the SELECT is told apart
    /// from one holding NULL.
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
    /// Flagging a field as null counts as a change and marks the object dirty.
    /// </summary>
    void SetNull(Fields field)
    {
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// Returns the stored flag; a Fields value not present in _nullDictionary would throw
    /// KeyNotFoundException.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Static Methods
    /// <summary>
    /// Selects every column, so objects built from these rows never become read-only.
    /// </summary>
    static internal System.Data.DataTable GetAll()
    {
        return GetBySqlStatement("SELECT * FROM [npc_response_action]");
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
                // The quoted form must go first; replacing the bare placeholder alone would leave
                // '@val1' inside quotes, where SQLite treats it as text rather than a parameter.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // With invariant culture, a float such as 0.5 is written as 0.5 whatever the
                // current culture.
                sql = sql.Replace("{" + i + "}", Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture));
            }
            i++;
        }
        // The shared connection from DAO.SingletonConnection is left open; only the command,
        // adapter and data set are disposed.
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
                    // Yields the first result table, or null when the statement returned none.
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
