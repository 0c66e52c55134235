/*
 * Maps a query row with the columns id, action, available, relation and via onto an object whose
 * fields are all long. The protected DataRow constructor runs Fill, which copies each present
 * column through its setter, marks DBNull or absent columns null in the null map, and flags the
 * object read-only when any column is absent; the dirty flag is cleared afterwards. New objects
 * start with every field null and the remembered key at 0. GetBySqlStatement is the static query
 * helper whose returned DataTable supplies the rows for the constructor.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Npc_cross_actions.Fields;
[System.Serializable]
abstract public class Npc_cross_actions
{
    #region Private Fields and Initialization
    private long _id;
    private long _action;
    private long _available;
    private long _relation;
    private long _via;
    private bool _isDirty;
    private readonly string _connectionString;
    /// <summary>
    /// The initializer runs before either constructor body, so the value is ready to be copied into
    /// _connectionString.
    /// </summary>
    readonly string ConnectionString = Universal.GetConnectionString();
    protected bool _isUpdate;
    /// <summary>
    /// Set by Fill when the row lacks any of the five columns.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Every field starts null; setters and Fill clear the flag for fields that receive a value,
    /// and IsNull reports it.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Action,true },
        {Fields.Available,true },
        {Fields.Relation,true },
        {Fields.Via,true }
    };
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Action,"action" },
        {Fields.Available,"available" },
        {Fields.Relation,"relation" },
        {Fields.Via,"via" }
    };
    /// <summary>
    /// Key remembered at construction; 0 for a new object.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    protected Npc_cross_actions()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Fill marks the object dirty through the setters and SetNull, so the flag is cleared
    /// afterwards to leave a freshly loaded object unchanged.
    /// </summary>
    protected Npc_cross_actions(System.Data.DataRow dr)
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
        // Protected, and unlike the column setters it does not touch the null flag, which is why
        // Fill clears it itself after assigning Id.
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    public virtual long Action
    {
        get
        {
            return _action;
        }
        // Like every column setter here, assigning a value, 0 included, clears the field's null
        // flag.
        set
        {
            _action=value;
            _isDirty=true;
            UnsetNull(Fields.Action);
        }
    }
    public virtual long Available
    {
        get
        {
            return _available;
        }
        set
        {
            _available=value;
            _isDirty=true;
            UnsetNull(Fields.Available);
        }
    }
    public virtual long Relation
    {
        get
        {
            return _relation;
        }
        set
        {
            _relation=value;
            _isDirty=true;
            UnsetNull(Fields.Relation);
        }
    }
    public virtual long Via
    {
        get
        {
            return _via;
        }
        set
        {
            _via=value;
            _isDirty=true;
            UnsetNull(Fields.Via);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// For each column, an absent column marks read-only and null, and DBNull marks null. Anything
    /// else is unboxed as long and goes through the setter, so a column holding an int or double
    /// throws InvalidCastException.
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
        if(HasField(_internalNameDictionary[Fields.Action],dr))
        {
            if(dr[_internalNameDictionary[Fields.Action]] == System.DBNull.Value) SetNull(Fields.Action);
            else
            {
                Action = ((long)dr[_internalNameDictionary[Fields.Action]]);
                UnsetNull(Fields.Action);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Action);
        }
        if(HasField(_internalNameDictionary[Fields.Available],dr))
        {
            if(dr[_internalNameDictionary[Fields.Available]] == System.DBNull.Value) SetNull(Fields.Available);
            else
            {
                Available = ((long)dr[_internalNameDictionary[Fields.Available]]);
                UnsetNull(Fields.Available);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Available);
        }
        if(HasField(_internalNameDictionary[Fields.Relation],dr))
        {
            if(dr[_internalNameDictionary[Fields.Relation]] == System.DBNull.Value) SetNull(Fields.Relation);
            else
            {
                Relation = ((long)dr[_internalNameDictionary[Fields.Relation]]);
                UnsetNull(Fields.Relation);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Relation);
        }
        if(HasField(_internalNameDictionary[Fields.Via],dr))
        {
            if(dr[_internalNameDictionary[Fields.Via]] == System.DBNull.Value) SetNull(Fields.Via);
            else
            {
                Via = ((long)dr[_internalNameDictionary[Fields.Via]]);
                UnsetNull(Fields.Via);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Via);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Tells a column left out of the query apart from one that is present but DBNull.
    /// </summary>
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
    /// <summary>
    /// The getters return the backing value whatever this flag says, so this is the only way to
    /// tell a stored 0 from no value.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Static Methods
    /// <summary>
    /// Fills placeholders {0}, {1} and so on from sqlParams: string arguments become bound
    /// parameters, other arguments are inlined as invariant-culture text. It returns the first
    /// result table, or null when there is none.
    /// </summary>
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
                // The quoted placeholder is replaced first so its quotes vanish, and the unquoted
                // replacement then catches a bare {i}. j counts only string arguments: for (3,
                // "x", "y"), {0} becomes 3 while the strings become @val1 and @val2.
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // Non-string values are written into the SQL text as is, formatted with the
                // invariant culture so decimals use a dot.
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
                    // Only the first result set's table is returned; null when the query produced
                    // none.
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
