/*
 * Maps rows of the network table onto an abstract record with one property per column. The only
 * constructor copies a DataRow through Fill, so every instance comes from data that was already
 * queried. Fill pushes each cell through the property setters, and each setter clears the matching
 * entry in a per-field null map. The constructor then clears the dirty flag. IsNull tells a stored
 * value apart from the default left in a backing field. GetAll and GetBySqlStatement run queries
 * on the connection from DAO.SingletonConnection and return the rows as a DataTable.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Network.Fields;
[System.Serializable]
abstract public class Network
{
    #region Private Fields and Initialization
    private long _id;
    private long _cond_encargos_month;
    private long _cond_events_month;
    private long _cond_subs_month;
    private long _cond_views_month;
    private float _cpm;
    private long _encargos;
    private long _events;
    private string _name;
    private long _req_min_subs;
    private long _strike_protection;
    /// <summary>
    /// Set by the setters and by SetNull; the constructor clears it after Fill.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// Always true here, since the only constructor loads from a row.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Set by Fill when the row's table lacks any of the columns below.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// All fields begin marked null; Fill and the setters clear entries as values arrive.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Cond_encargos_month,true },
        {Fields.Cond_events_month,true },
        {Fields.Cond_subs_month,true },
        {Fields.Cond_views_month,true },
        {Fields.Cpm,true },
        {Fields.Encargos,true },
        {Fields.Events,true },
        {Fields.Name,true },
        {Fields.Req_min_subs,true },
        {Fields.Strike_protection,true }
    };
    /// <summary>
    /// Column names that Fill looks up in the DataRow for each enum value.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Cond_encargos_month,"cond_encargos_month" },
        {Fields.Cond_events_month,"cond_events_month" },
        {Fields.Cond_subs_month,"cond_subs_month" },
        {Fields.Cond_views_month,"cond_views_month" },
        {Fields.Cpm,"cpm" },
        {Fields.Encargos,"encargos" },
        {Fields.Events,"events" },
        {Fields.Name,"name" },
        {Fields.Req_min_subs,"req_min_subs" },
        {Fields.Strike_protection,"strike_protection" }
    };
    /// <summary>
    /// Key as loaded from the row; 0 if the row had no id or a DBNull id.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// The dirty flag is cleared after Fill because Fill's setter calls and SetNull calls set it.
    /// </summary>
    protected Network(System.Data.DataRow dr)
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
        // Protected, and it does not clear the null flag; Fill follows it with UnsetNull.
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    public virtual long Cond_encargos_month
    {
        get
        {
            return _cond_encargos_month;
        }
        set
        {
            _cond_encargos_month=value;
            _isDirty=true;
            UnsetNull(Fields.Cond_encargos_month);
        }
    }
    public virtual long Cond_events_month
    {
        get
        {
            return _cond_events_month;
        }
        set
        {
            _cond_events_month=value;
            _isDirty=true;
            UnsetNull(Fields.Cond_events_month);
        }
    }
    public virtual long Cond_subs_month
    {
        get
        {
            return _cond_subs_month;
        }
        set
        {
            _cond_subs_month=value;
            _isDirty=true;
            UnsetNull(Fields.Cond_subs_month);
        }
    }
    public virtual long Cond_views_month
    {
        get
        {
            return _cond_views_month;
        }
        set
        {
            _cond_views_month=value;
            _isDirty=true;
            UnsetNull(Fields.Cond_views_month);
        }
    }
    public virtual float Cpm
    {
        get
        {
            return _cpm;
        }
        set
        {
            _cpm=value;
            _isDirty=true;
            UnsetNull(Fields.Cpm);
        }
    }
    public virtual long Encargos
    {
        get
        {
            return _encargos;
        }
        set
        {
            _encargos=value;
            _isDirty=true;
            UnsetNull(Fields.Encargos);
        }
    }
    public virtual long Events
    {
        get
        {
            return _events;
        }
        set
        {
            _events=value;
            _isDirty=true;
            UnsetNull(Fields.Events);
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
            // Name is the only field that a setter can mark null again, by assigning null.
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
    public virtual long Req_min_subs
    {
        get
        {
            return _req_min_subs;
        }
        set
        {
            _req_min_subs=value;
            _isDirty=true;
            UnsetNull(Fields.Req_min_subs);
        }
    }
    public virtual long Strike_protection
    {
        get
        {
            return _strike_protection;
        }
        set
        {
            _strike_protection=value;
            _isDirty=true;
            UnsetNull(Fields.Strike_protection);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Each column follows the same pattern. A missing column marks the field null and sets
    /// _isReadOnly. A DBNull cell marks the field null and keeps the backing field's current value,
    /// which is 0 or null for a fresh object. Otherwise the value goes through the setter. For
    /// example, a row from SELECT id, name FROM [network] sets Id and Name, marks the other nine
    /// fields null and sets _isReadOnly.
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
        if(HasField(_internalNameDictionary[Fields.Cond_encargos_month],dr))
        {
            if(dr[_internalNameDictionary[Fields.Cond_encargos_month]] == System.DBNull.Value) SetNull(Fields.Cond_encargos_month);
            else
            {
                Cond_encargos_month = ((long)dr[_internalNameDictionary[Fields.Cond_encargos_month]]);
                UnsetNull(Fields.Cond_encargos_month);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Cond_encargos_month);
        }
        if(HasField(_internalNameDictionary[Fields.Cond_events_month],dr))
        {
            if(dr[_internalNameDictionary[Fields.Cond_events_month]] == System.DBNull.Value) SetNull(Fields.Cond_events_month);
            else
            {
                Cond_events_month = ((long)dr[_internalNameDictionary[Fields.Cond_events_month]]);
                UnsetNull(Fields.Cond_events_month);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Cond_events_month);
        }
        if(HasField(_internalNameDictionary[Fields.Cond_subs_month],dr))
        {
            if(dr[_internalNameDictionary[Fields.Cond_subs_month]] == System.DBNull.Value) SetNull(Fields.Cond_subs_month);
            else
            {
                Cond_subs_month = ((long)dr[_internalNameDictionary[Fields.Cond_subs_month]]);
                UnsetNull(Fields.Cond_subs_month);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Cond_subs_month);
        }
        if(HasField(_internalNameDictionary[Fields.Cond_views_month],dr))
        {
            if(dr[_internalNameDictionary[Fields.Cond_views_month]] == System.DBNull.Value) SetNull(Fields.Cond_views_month);
            else
            {
                Cond_views_month = ((long)dr[_internalNameDictionary[Fields.Cond_views_month]]);
                UnsetNull(Fields.Cond_views_month);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Cond_views_month);
        }
        if(HasField(_internalNameDictionary[Fields.Cpm],dr))
        {
            if(dr[_internalNameDictionary[Fields.Cpm]] == System.DBNull.Value) SetNull(Fields.Cpm);
            else
            {
                // Convert.ToSingle is used instead of an unboxing cast, so the cell may hold any
                // numeric type, for example a double or an Int64. A double loses precision when
                // narrowed to float.
                Cpm = Convert.ToSingle(dr[_internalNameDictionary[Fields.Cpm]]);
                UnsetNull(Fields.Cpm);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Cpm);
        }
        if(HasField(_internalNameDictionary[Fields.Encargos],dr))
        {
            if(dr[_internalNameDictionary[Fields.Encargos]] == System.DBNull.Value) SetNull(Fields.Encargos);
            else
            {
                Encargos = ((long)dr[_internalNameDictionary[Fields.Encargos]]);
                UnsetNull(Fields.Encargos);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Encargos);
        }
        if(HasField(_internalNameDictionary[Fields.Events],dr))
        {
            if(dr[_internalNameDictionary[Fields.Events]] == System.DBNull.Value) SetNull(Fields.Events);
            else
            {
                Events = ((long)dr[_internalNameDictionary[Fields.Events]]);
                UnsetNull(Fields.Events);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Events);
        }
        if(HasField(_internalNameDictionary[Fields.Name],dr))
        {
            if(dr[_internalNameDictionary[Fields.Name]] == System.DBNull.Value) SetNull(Fields.Name);
            else
            {
                Name = (string)dr[_internalNameDictionary[Fields.Name]];
                // Trailing whitespace is cut, so "Main  " is kept as "Main".
                Name = Name.TrimEnd();
                UnsetNull(Fields.Name);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Name);
        }
        if(HasField(_internalNameDictionary[Fields.Req_min_subs],dr))
        {
            if(dr[_internalNameDictionary[Fields.Req_min_subs]] == System.DBNull.Value) SetNull(Fields.Req_min_subs);
            else
            {
                Req_min_subs = ((long)dr[_internalNameDictionary[Fields.Req_min_subs]]);
                UnsetNull(Fields.Req_min_subs);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Req_min_subs);
        }
        if(HasField(_internalNameDictionary[Fields.Strike_protection],dr))
        {
            if(dr[_internalNameDictionary[Fields.Strike_protection]] == System.DBNull.Value) SetNull(Fields.Strike_protection);
            else
            {
                Strike_protection = ((long)dr[_internalNameDictionary[Fields.Strike_protection]]);
                UnsetNull(Fields.Strike_protection);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Strike_protection);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Checks the table's column schema, not the row's values, so a column that is present with a
    /// DBNull cell still counts as present.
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
    /// Also marks the object dirty; the constructor clears the flag afterwards.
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
    #region Static Methods
    /// <summary>
    /// Every row of [network] in one DataTable; no instances are built.
    /// </summary>
    static internal System.Data.DataTable GetAll()
    {
        return GetBySqlStatement("SELECT * FROM [network]");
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
                    // The adapter executes the command. The first table is returned, and null only
                    // when no result set came back.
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
