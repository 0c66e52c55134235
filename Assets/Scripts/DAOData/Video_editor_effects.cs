/*
 * Maps one row of the video_editor_effects table onto an object and reads whole tables of that
 * table from SQLite. A derived class builds an instance either empty or from a DataRow. The row
 * constructor calls Fill, which copies each column that is present through the property setters
 * and records whether each field is null in a dictionary keyed by the Fields enum. GetAll and
 * GetBySqlStatement run queries on the connection from DAO.SingletonConnection and return a
 * DataTable whose rows can be passed to that constructor.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Video_editor_effects.Fields;
[System.Serializable]
abstract public class Video_editor_effects
{
    #region Private Fields and Initialization
    private long _id;
    private long _improvement;
    private string _name;
    private long _render_points;
    private long _skill;
    private long _software_version;
    private bool _isDirty;
    /// <summary>
    /// Field initializers run before constructor bodies, so ConnectionString already holds the
    /// result of Universal.GetConnectionString when each constructor copies it here.
    /// </summary>
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    protected bool _isUpdate;
    bool _isReadOnly;
    /// <summary>
    /// Every field starts as null. Setters and Fill clear the flag with UnsetNull, so an instance
    /// from the parameterless constructor reports all six fields null until each one is assigned.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Improvement,true },
        {Fields.Name,true },
        {Fields.Render_points,true },
        {Fields.Skill,true },
        {Fields.Software_version,true }
    };
    /// <summary>
    /// Fill looks up DataRow columns by these names, so editing an entry changes which column feeds
    /// that field.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Improvement,"improvement" },
        {Fields.Name,"name" },
        {Fields.Render_points,"render_points" },
        {Fields.Skill,"skill" },
        {Fields.Software_version,"software_version" }
    };
    /// <summary>
    /// Holds the key at construction time; with the parameterless constructor this is 0, the
    /// default of _id.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    protected Video_editor_effects()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Fill assigns through setters that each set _isDirty, so the flag is cleared only after Fill
    /// returns; reversing the order would leave a freshly loaded object marked dirty.
    /// </summary>
    protected Video_editor_effects(System.Data.DataRow dr)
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
    /// Unlike the other setters, this one does not touch _nullDictionary, so Fill clears the Id
    /// flag itself.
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
    public virtual long Improvement
    {
        get
        {
            return _improvement;
        }
        set
        {
            _improvement=value;
            _isDirty=true;
            UnsetNull(Fields.Improvement);
        }
    }
    public virtual string Name
    {
        get
        {
            return _name;
        }
        // Only a null value marks Name null; any other string, including an empty one, clears the
        // flag.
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
    public virtual long Render_points
    {
        get
        {
            return _render_points;
        }
        set
        {
            _render_points=value;
            _isDirty=true;
            UnsetNull(Fields.Render_points);
        }
    }
    public virtual long Skill
    {
        get
        {
            return _skill;
        }
        set
        {
            _skill=value;
            _isDirty=true;
            UnsetNull(Fields.Skill);
        }
    }
    public virtual long Software_version
    {
        get
        {
            return _software_version;
        }
        set
        {
            _software_version=value;
            _isDirty=true;
            UnsetNull(Fields.Software_version);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// For each column, a column missing from the row's table sets _isReadOnly and marks the field
    /// null, and a DBNull value marks the field null but leaves its old value. Any other value is
    /// assigned. Integer columns are unboxed with a direct (long) cast, so the DataRow must hold an
    /// Int64.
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
        if(HasField(_internalNameDictionary[Fields.Improvement],dr))
        {
            if(dr[_internalNameDictionary[Fields.Improvement]] == System.DBNull.Value) SetNull(Fields.Improvement);
            else
            {
                Improvement = ((long)dr[_internalNameDictionary[Fields.Improvement]]);
                UnsetNull(Fields.Improvement);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Improvement);
        }
        if(HasField(_internalNameDictionary[Fields.Name],dr))
        {
            if(dr[_internalNameDictionary[Fields.Name]] == System.DBNull.Value) SetNull(Fields.Name);
            else
            {
                Name = (string)dr[_internalNameDictionary[Fields.Name]];
                // The setter runs a second time with trailing whitespace removed, e.g. "ab  "
                // becomes "ab".
                Name = Name.TrimEnd();
                UnsetNull(Fields.Name);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Name);
        }
        if(HasField(_internalNameDictionary[Fields.Render_points],dr))
        {
            if(dr[_internalNameDictionary[Fields.Render_points]] == System.DBNull.Value) SetNull(Fields.Render_points);
            else
            {
                Render_points = ((long)dr[_internalNameDictionary[Fields.Render_points]]);
                UnsetNull(Fields.Render_points);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Render_points);
        }
        if(HasField(_internalNameDictionary[Fields.Skill],dr))
        {
            if(dr[_internalNameDictionary[Fields.Skill]] == System.DBNull.Value) SetNull(Fields.Skill);
            else
            {
                Skill = ((long)dr[_internalNameDictionary[Fields.Skill]]);
                UnsetNull(Fields.Skill);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Skill);
        }
        if(HasField(_internalNameDictionary[Fields.Software_version],dr))
        {
            if(dr[_internalNameDictionary[Fields.Software_version]] == System.DBNull.Value) SetNull(Fields.Software_version);
            else
            {
                Software_version = ((long)dr[_internalNameDictionary[Fields.Software_version]]);
                UnsetNull(Fields.Software_version);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Software_version);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Checks the table schema, not the value, so a column that exists but holds DBNull still
    /// counts.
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
    /// Marking a field null also marks the object dirty; UnsetNull skips this because its callers
    /// have already set _isDirty.
    /// </summary>
    void SetNull(Fields field)
    {
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// Only the six listed Fields have entries; any other key makes the indexer throw
    /// KeyNotFoundException.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Static Methods
    static internal System.Data.DataTable GetAll()
    {
        return GetBySqlStatement("SELECT * FROM [video_editor_effects]");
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
                    // Returns the adapter's first table, or null when the query produced no result
                    // set.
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
