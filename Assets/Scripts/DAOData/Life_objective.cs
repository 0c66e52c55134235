/*
 * Maps one row of the life_objective SQLite table onto an abstract record with an id, two text
 * columns and three integer columns, built only from a DataRow. Fill copies each column through
 * the property setters, which mark the record dirty and keep a per-field NULL flag. The
 * constructor then clears the dirty flag, so a freshly loaded record starts clean. Static GetAll
 * and GetBySqlStatement run queries and return the first result table.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Life_objective.Fields;
[System.Serializable]
abstract public class Life_objective
{
    #region Private Fields and Initialization
    private long _id;
    private long _incremental;
    private string _milestone;
    private string _objetivo;
    private long _rasgo;
    private long _rewardxp_perc;
    private bool _isDirty;
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    protected bool _isUpdate;
    bool _isReadOnly;
    /// <summary>
    /// All fields start NULL. Setters clear a flag, and the string setters set it again when given
    /// null.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Incremental,true },
        {Fields.Milestone,true },
        {Fields.Objetivo,true },
        {Fields.Rasgo,true },
        {Fields.Rewardxp_perc,true }
    };
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Incremental,"incremental" },
        {Fields.Milestone,"milestone" },
        {Fields.Objetivo,"objetivo" },
        {Fields.Rasgo,"rasgo" },
        {Fields.Rewardxp_perc,"rewardxp_perc" }
    };
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Marks the record as an existing row. Dirty is cleared after Fill because Fill's setter calls
    /// set it.
    /// </summary>
    protected Life_objective(System.Data.DataRow dr)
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
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    /// <summary>
    /// Numeric setters clear the NULL flag for any value, so 0 is stored as a value, not as NULL.
    /// </summary>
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
    /// <summary>
    /// Unlike the numeric setters, this one maps null to the NULL flag, so the flag always follows
    /// the value.
    /// </summary>
    public virtual string Milestone
    {
        get
        {
            return _milestone;
        }
        set
        {
            _milestone=value;
            _isDirty=true;
            if(value == null)
            {
                SetNull(Fields.Milestone);
            }
            else
            {
                UnsetNull(Fields.Milestone);
            }
        }
    }
    public virtual string Objetivo
    {
        get
        {
            return _objetivo;
        }
        set
        {
            _objetivo=value;
            _isDirty=true;
            if(value == null)
            {
                SetNull(Fields.Objetivo);
            }
            else
            {
                UnsetNull(Fields.Objetivo);
            }
        }
    }
    public virtual long Rasgo
    {
        get
        {
            return _rasgo;
        }
        set
        {
            _rasgo=value;
            _isDirty=true;
            UnsetNull(Fields.Rasgo);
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
    #endregion
    #region Public Methods
    /// <summary>
    /// Each column follows the same pattern. DBNull marks the field NULL, and a value goes through
    /// its setter. A missing column marks the field NULL and the record read-only. Integer cells
    /// are unboxed as long. Text cells are cast to string and stripped of trailing whitespace, so
    /// "Win 3 games  " loads as "Win 3 games".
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
            // A missing column means only part of the row was loaded.
            _isReadOnly = true;
            SetNull(Fields.Id);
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
                // The setter runs twice, and the second call stores the trimmed text.
                Milestone = (string)dr[_internalNameDictionary[Fields.Milestone]];
                Milestone = Milestone.TrimEnd();
                UnsetNull(Fields.Milestone);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Milestone);
        }
        if(HasField(_internalNameDictionary[Fields.Objetivo],dr))
        {
            if(dr[_internalNameDictionary[Fields.Objetivo]] == System.DBNull.Value) SetNull(Fields.Objetivo);
            else
            {
                Objetivo = (string)dr[_internalNameDictionary[Fields.Objetivo]];
                Objetivo = Objetivo.TrimEnd();
                UnsetNull(Fields.Objetivo);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Objetivo);
        }
        if(HasField(_internalNameDictionary[Fields.Rasgo],dr))
        {
            if(dr[_internalNameDictionary[Fields.Rasgo]] == System.DBNull.Value) SetNull(Fields.Rasgo);
            else
            {
                Rasgo = ((long)dr[_internalNameDictionary[Fields.Rasgo]]);
                UnsetNull(Fields.Rasgo);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Rasgo);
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
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Checks the table schema only, so a column that is present but DBNull still counts as
    /// present.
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
    /// Also sets the dirty flag, so marking a field NULL during Fill counts as a change until the
    /// constructor clears it.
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
    /// Unfiltered select of the whole table through the shared helper.
    /// </summary>
    static internal System.Data.DataTable GetAll()
    {
        return GetBySqlStatement("SELECT * FROM [life_objective]");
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
        // Static, so it uses the global connection string. Only the command, adapter and DataSet
        // are scoped by using, not the shared connection.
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
                    // Null is returned only when no result table was produced.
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
