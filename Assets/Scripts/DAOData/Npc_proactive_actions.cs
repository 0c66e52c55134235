/*
 * Holds one row of the npc_proactive_actions SQLite table as a data object. The DataRow
 * constructor runs Fill, which copies each column into a typed field; each field has a null flag
 * and a column name, kept in two dictionaries keyed by Fields. Property setters mark the object
 * dirty and clear the field's null flag. Fill flags a column as null when the row holds DBNull,
 * and when the row's table lacks that column it also marks the object read-only. The static GetAll
 * and GetBySqlStatement run SELECT text over the shared SQLite connection and return the first
 * result table, whose rows can feed a derived type's DataRow constructor.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Npc_proactive_actions.Fields;
[System.Serializable]
abstract public class Npc_proactive_actions
{
    #region Private Fields and Initialization
    private long _id;
    private long _affinity_max;
    private long _affinity_min;
    private string _npc_action;
    private long _only_not_engaged;
    private long _probablility;
    private string _relation;
    /// <summary>
    /// Set by every property setter and by SetNull; the DataRow constructor clears it after Fill so
    /// a freshly loaded object starts clean.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    protected bool _isUpdate;
    /// <summary>
    /// Becomes true when Fill meets a row whose table lacks one of the columns; nothing in the
    /// shown code resets it afterwards.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Every field starts flagged as null, so an object built with the parameterless constructor
    /// reports IsNull true for all of them until a setter or Fill clears the flag.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Affinity_max,true },
        {Fields.Affinity_min,true },
        {Fields.Npc_action,true },
        {Fields.Only_not_engaged,true },
        {Fields.Probablility,true },
        {Fields.Relation,true }
    };
    /// <summary>
    /// Maps each field to its column name; Fill uses these names both to test whether the column
    /// exists and to read its value.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Affinity_max,"affinity_max" },
        {Fields.Affinity_min,"affinity_min" },
        {Fields.Npc_action,"npc_action" },
        {Fields.Only_not_engaged,"only_not_engaged" },
        {Fields.Probablility,"probablility" },
        {Fields.Relation,"relation" }
    };
    /// <summary>
    /// Key value captured at construction, after Fill when loading from a row; with the
    /// parameterless constructor it is the default 0.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Used for an object not yet stored: not an update, not dirty, and every field still flagged
    /// null.
    /// </summary>
    protected Npc_proactive_actions()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    protected Npc_proactive_actions(System.Data.DataRow dr)
    {
        // Marks the object as loaded from storage; _isDirty is cleared only after Fill because the
        // setters and SetNull that Fill calls all set it.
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
    /// The setter is protected and, unlike the other setters, does not clear the null flag, which
    /// is why Fill calls UnsetNull for Id itself.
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
    public virtual long Affinity_max
    {
        get
        {
            return _affinity_max;
        }
        set
        {
            _affinity_max=value;
            _isDirty=true;
            UnsetNull(Fields.Affinity_max);
        }
    }
    public virtual long Affinity_min
    {
        get
        {
            return _affinity_min;
        }
        set
        {
            _affinity_min=value;
            _isDirty=true;
            UnsetNull(Fields.Affinity_min);
        }
    }
    /// <summary>
    /// Assigning null flags the field as null; any other value clears the flag.
    /// </summary>
    public virtual string Npc_action
    {
        get
        {
            return _npc_action;
        }
        set
        {
            _npc_action=value;
            _isDirty=true;
            if(value == null)
            {
                SetNull(Fields.Npc_action);
            }
            else
            {
                UnsetNull(Fields.Npc_action);
            }
        }
    }
    public virtual long Only_not_engaged
    {
        get
        {
            return _only_not_engaged;
        }
        set
        {
            _only_not_engaged=value;
            _isDirty=true;
            UnsetNull(Fields.Only_not_engaged);
        }
    }
    public virtual long Probablility
    {
        get
        {
            return _probablility;
        }
        set
        {
            _probablility=value;
            _isDirty=true;
            UnsetNull(Fields.Probablility);
        }
    }
    public virtual string Relation
    {
        get
        {
            return _relation;
        }
        set
        {
            _relation=value;
            _isDirty=true;
            if(value == null)
            {
                SetNull(Fields.Relation);
            }
            else
            {
                UnsetNull(Fields.Relation);
            }
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Reads each column in turn. A present column holding DBNull only sets the null flag and
    /// leaves the field at its current value, while a missing column also sets _isReadOnly. Integer
    /// columns are unboxed with a direct (long) cast, so a value boxed as any other type throws
    /// InvalidCastException. Called outside the constructor, it leaves _isDirty true.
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
        if(HasField(_internalNameDictionary[Fields.Affinity_max],dr))
        {
            if(dr[_internalNameDictionary[Fields.Affinity_max]] == System.DBNull.Value) SetNull(Fields.Affinity_max);
            else
            {
                Affinity_max = ((long)dr[_internalNameDictionary[Fields.Affinity_max]]);
                UnsetNull(Fields.Affinity_max);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Affinity_max);
        }
        if(HasField(_internalNameDictionary[Fields.Affinity_min],dr))
        {
            if(dr[_internalNameDictionary[Fields.Affinity_min]] == System.DBNull.Value) SetNull(Fields.Affinity_min);
            else
            {
                Affinity_min = ((long)dr[_internalNameDictionary[Fields.Affinity_min]]);
                UnsetNull(Fields.Affinity_min);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Affinity_min);
        }
        if(HasField(_internalNameDictionary[Fields.Npc_action],dr))
        {
            if(dr[_internalNameDictionary[Fields.Npc_action]] == System.DBNull.Value) SetNull(Fields.Npc_action);
            else
            {
                // String columns lose trailing whitespace, so "greet  " becomes "greet".
                Npc_action = (string)dr[_internalNameDictionary[Fields.Npc_action]];
                Npc_action = Npc_action.TrimEnd();
                UnsetNull(Fields.Npc_action);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Npc_action);
        }
        if(HasField(_internalNameDictionary[Fields.Only_not_engaged],dr))
        {
            if(dr[_internalNameDictionary[Fields.Only_not_engaged]] == System.DBNull.Value) SetNull(Fields.Only_not_engaged);
            else
            {
                Only_not_engaged = ((long)dr[_internalNameDictionary[Fields.Only_not_engaged]]);
                UnsetNull(Fields.Only_not_engaged);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Only_not_engaged);
        }
        if(HasField(_internalNameDictionary[Fields.Probablility],dr))
        {
            if(dr[_internalNameDictionary[Fields.Probablility]] == System.DBNull.Value) SetNull(Fields.Probablility);
            else
            {
                Probablility = ((long)dr[_internalNameDictionary[Fields.Probablility]]);
                UnsetNull(Fields.Probablility);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Probablility);
        }
        if(HasField(_internalNameDictionary[Fields.Relation],dr))
        {
            if(dr[_internalNameDictionary[Fields.Relation]] == System.DBNull.Value) SetNull(Fields.Relation);
            else
            {
                Relation = (string)dr[_internalNameDictionary[Fields.Relation]];
                Relation = Relation.TrimEnd();
                UnsetNull(Fields.Relation);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Relation);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Checks the row's table schema rather than the row's value, so a SELECT that names only some
    /// columns is told apart from a column that holds NULL.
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
    /// Setting a field to null counts as a change, so it marks the object dirty.
    /// </summary>
    void SetNull(Fields field)
    {
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// Reads the flag straight from _nullDictionary; a Fields value absent from it would throw
    /// KeyNotFoundException.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Static Methods
    /// <summary>
    /// Selects every column, so objects filled from these rows are never marked read-only.
    /// </summary>
    static internal System.Data.DataTable GetAll()
    {
        return GetBySqlStatement("SELECT * FROM [npc_proactive_actions]");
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
                // The quoted form is replaced first; otherwise the bare replacement below would
                // leave '@val1' in quotes, where SQLite reads it as literal text rather than a
                // parameter.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // Invariant culture keeps a value such as 0.5 from being written with a comma
                // decimal separator.
                sql = sql.Replace("{" + i + "}", Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture));
            }
            i++;
        }
        // The connection comes from DAO.SingletonConnection and is not disposed here; only the
        // command, adapter and data set are.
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
                    // Returns the first result table, or falls through to null when the statement
                    // produced no table.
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
