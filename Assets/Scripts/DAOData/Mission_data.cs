/*
 * Maps rows of the mission_data SQLite table onto an abstract record with one property per column.
 * An instance is built empty, loaded by id through Get, or copied from a DataRow through Fill. Get
 * runs a SELECT on the connection from DAO.SingletonConnection. Both loading paths push values
 * through the property setters and then clear the dirty flag. A per-field null map starts with
 * every field marked null, and the setters and loaders clear each entry as a value arrives. The
 * static GetAll and GetBySqlStatement return whole DataTables rather than instances.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using System.Linq;
using Fields = DAO.Mission_data.Fields;
[System.Serializable]
abstract public class Mission_data
{
    #region Private Constants
    /// <summary>
    /// Column that Get reads to set Id. Get's partial column list always includes [id], so this
    /// column is present even when only some fields are selected.
    /// </summary>
    protected const string LayerGenPrimaryKey = "id";
    #endregion
    #region Private Fields and Initialization
    private long _id;
    private long _house_req;
    private long _incremental;
    private long _milestone;
    private string _objective;
    private long _rewardxp_perc;
    private long _type;
    /// <summary>
    /// Set by every property setter and by SetNull. The constructors and Get reset it to false
    /// after loading, so a freshly loaded record counts as unchanged.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    /// <summary>
    /// Field initializers run before any constructor body, so this already holds the connection
    /// string when each constructor copies it into _connectionString.
    /// </summary>
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// False only for an object built with the parameterless constructor; true when the values came
    /// from the database.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Set by Fill when the source row's table lacks any of this table's columns.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Every field starts as null until a setter, Fill or Get supplies a value. Only this map tells
    /// a default 0 or null in a backing field apart from a value actually stored.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.House_req,true },
        {Fields.Incremental,true },
        {Fields.Milestone,true },
        {Fields.Objective,true },
        {Fields.Rewardxp_perc,true },
        {Fields.Type,true }
    };
    /// <summary>
    /// Enum-to-column-name map, used by Fill for lookups and by Get to build a partial column list.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.House_req,"house_req" },
        {Fields.Incremental,"incremental" },
        {Fields.Milestone,"milestone" },
        {Fields.Objective,"objective" },
        {Fields.Rewardxp_perc,"rewardxp_perc" },
        {Fields.Type,"type" }
    };
    /// <summary>
    /// Primary key as it stood when loading finished; 0 for a new object.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// New record: nothing is loaded, so every field stays marked null and _id is 0.
    /// </summary>
    protected Mission_data()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Loads the row at once. Get throws DAO.RowNotFoundException when no row matches, so
    /// construction fails for a missing id.
    /// </summary>
    protected Mission_data(long id)
    {
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Get(id);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Fill runs the setters, which mark the object dirty, so _isDirty is cleared only after Fill
    /// has finished.
    /// </summary>
    protected Mission_data(System.Data.DataRow dr)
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
        // This setter does not touch the null map; Fill and Get call UnsetNull for Id themselves
        // right after assigning it.
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    public virtual long House_req
    {
        get
        {
            return _house_req;
        }
        set
        {
            _house_req=value;
            _isDirty=true;
            UnsetNull(Fields.House_req);
        }
    }
    public virtual long Incremental
    {
        get
        {
            return _incremental;
        }
        set
        {
            _incremental=value;
            _isDirty=true;
            UnsetNull(Fields.Incremental);
        }
    }
    public virtual long Milestone
    {
        get
        {
            return _milestone;
        }
        set
        {
            _milestone=value;
            _isDirty=true;
            UnsetNull(Fields.Milestone);
        }
    }
    public virtual string Objective
    {
        get
        {
            return _objective;
        }
        set
        {
            _objective=value;
            _isDirty=true;
            // A null string is the only value a setter can turn back into a null field; the long
            // properties always clear their null flag.
            if(value == null)
            {
                SetNull(Fields.Objective);
            }
            else
            {
                UnsetNull(Fields.Objective);
            }
        }
    }
    public virtual long Rewardxp_perc
    {
        get
        {
            return _rewardxp_perc;
        }
        set
        {
            _rewardxp_perc=value;
            _isDirty=true;
            UnsetNull(Fields.Rewardxp_perc);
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
    /// Copies each column in turn. A column missing from the row's table marks the field null and
    /// the whole object read-only. A DBNull cell marks the field null but leaves its backing field
    /// unchanged. The (long) casts unbox, so they throw InvalidCastException unless the cell holds
    /// an Int64.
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
        if(HasField(_internalNameDictionary[Fields.House_req],dr))
        {
            if(dr[_internalNameDictionary[Fields.House_req]] == System.DBNull.Value) SetNull(Fields.House_req);
            else
            {
                House_req = ((long)dr[_internalNameDictionary[Fields.House_req]]);
                UnsetNull(Fields.House_req);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.House_req);
        }
        if(HasField(_internalNameDictionary[Fields.Incremental],dr))
        {
            if(dr[_internalNameDictionary[Fields.Incremental]] == System.DBNull.Value) SetNull(Fields.Incremental);
            else
            {
                Incremental = ((long)dr[_internalNameDictionary[Fields.Incremental]]);
                UnsetNull(Fields.Incremental);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Incremental);
        }
        if(HasField(_internalNameDictionary[Fields.Milestone],dr))
        {
            if(dr[_internalNameDictionary[Fields.Milestone]] == System.DBNull.Value) SetNull(Fields.Milestone);
            else
            {
                Milestone = ((long)dr[_internalNameDictionary[Fields.Milestone]]);
                UnsetNull(Fields.Milestone);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Milestone);
        }
        if(HasField(_internalNameDictionary[Fields.Objective],dr))
        {
            if(dr[_internalNameDictionary[Fields.Objective]] == System.DBNull.Value) SetNull(Fields.Objective);
            else
            {
                Objective = (string)dr[_internalNameDictionary[Fields.Objective]];
                // Trailing whitespace is removed, so a stored "Win 3 games  " is kept as "Win 3
                // games".
                Objective = Objective.TrimEnd();
                UnsetNull(Fields.Objective);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Objective);
        }
        if(HasField(_internalNameDictionary[Fields.Rewardxp_perc],dr))
        {
            if(dr[_internalNameDictionary[Fields.Rewardxp_perc]] == System.DBNull.Value) SetNull(Fields.Rewardxp_perc);
            else
            {
                Rewardxp_perc = ((long)dr[_internalNameDictionary[Fields.Rewardxp_perc]]);
                UnsetNull(Fields.Rewardxp_perc);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Rewardxp_perc);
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
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Linear scan of the reader's column names with exact string comparison. Get needs it because
    /// a partial SELECT returns only some columns.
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
    /// Builds the column list first. A null or empty list selects *; otherwise the list is [id]
    /// plus each requested column, with the final comma trimmed. For fields {House_req, Type} the
    /// text becomes [id],[house_req],[type], and every column left out is marked null in the loop
    /// below.
    /// </summary>
    protected void Get(long id, List<Fields> fields)
    {
        string fieldString = "[id],";
        fieldString = fields == null || fields.Count == 0
            ? "*"
            : fields.Aggregate(fieldString, (current, f) => current + "[" + _internalNameDictionary[f] + "],").TrimEnd(new[] {','});

        // The id is a long formatted into the text, so only digits and a minus sign can appear
        // there.
        string strSQL = string.Format("SELECT {0} FROM [mission_data] WHERE id={1}", fieldString, id);
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            cmd.Connection = cn;
            using(Mono.Data.Sqlite.SqliteDataReader reader = cmd.ExecuteReader())
            {
                // HasRows is checked before Read, so a missing id fails with an exception instead
                // of leaving every field at its default.
                if(!reader.HasRows) throw new DAO.RowNotFoundException("mission_data: Could not find row with id of " + id);
                // Each row read overwrites all fields, so if several rows matched, the last one
                // wins.
                while (reader.Read())
                {
                     Id = (long)(reader[LayerGenPrimaryKey]);
                     UnsetNull(Fields.Id);
                    if(!HasField("house_req",reader) || reader.IsDBNull(reader.GetOrdinal("house_req"))) SetNull(Fields.House_req);
                    else
                    {
                         House_req = (long)(reader["house_req"]);
                         UnsetNull(Fields.House_req);
                    }
                    if(!HasField("incremental",reader) || reader.IsDBNull(reader.GetOrdinal("incremental"))) SetNull(Fields.Incremental);
                    else
                    {
                         Incremental = (long)(reader["incremental"]);
                         UnsetNull(Fields.Incremental);
                    }
                    if(!HasField("milestone",reader) || reader.IsDBNull(reader.GetOrdinal("milestone"))) SetNull(Fields.Milestone);
                    else
                    {
                         Milestone = (long)(reader["milestone"]);
                         UnsetNull(Fields.Milestone);
                    }
                    if(!HasField("objective",reader) || reader.IsDBNull(reader.GetOrdinal("objective"))) SetNull(Fields.Objective);
                    else
                    {
                         Objective = (string)(reader["objective"]);
                         Objective = Objective.TrimEnd();
                         UnsetNull(Fields.Objective);
                    }
                    if(!HasField("rewardxp_perc",reader) || reader.IsDBNull(reader.GetOrdinal("rewardxp_perc"))) SetNull(Fields.Rewardxp_perc);
                    else
                    {
                         Rewardxp_perc = (long)(reader["rewardxp_perc"]);
                         UnsetNull(Fields.Rewardxp_perc);
                    }
                    if(!HasField("type",reader) || reader.IsDBNull(reader.GetOrdinal("type"))) SetNull(Fields.Type);
                    else
                    {
                         Type = (long)(reader["type"]);
                         UnsetNull(Fields.Type);
                    }
                }
                // Reset after the loop because every setter above marked the object dirty.
                _isDirty = false;
            }
        }
    }
    void Get(long id)
    {
        Get(id, null);
    }
    void UnsetNull(Fields field)
    {
        _nullDictionary[field] = false;
    }
    /// <summary>
    /// Unlike UnsetNull, marking a field null also marks the object dirty.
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
    /// Loads every row of the table into one DataTable without creating instances.
    /// </summary>
    static internal System.Data.DataTable GetAll()
    {
        return GetBySqlStatement("SELECT * FROM [mission_data]");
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
                    // Fill executes the SELECT. The first table is returned, and null is returned
                    // only when the statement produced no result set.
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
