/*
 * Maps one row of the gaming_genre SQLite table onto an abstract record with an id and four float
 * target values. A subclass builds it from an id, which runs a SELECT through Get, or from a
 * DataRow, which Fill copies column by column. Every setter marks the record dirty, and a
 * per-field dictionary tracks which columns are NULL. The constructors clear the dirty flag after
 * loading, so a freshly read record starts clean. GetBySqlStatement runs arbitrary SQL with
 * placeholder substitution and returns the first result table.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using System.Linq;
using Fields = DAO.Gaming_genre.Fields;
[System.Serializable]
abstract public class Gaming_genre
{
    #region Private Constants
    protected const string LayerGenPrimaryKey = "id";
    #endregion
    #region Private Fields and Initialization
    private long _id;
    private float _target_age;
    private float _target_know_entertain;
    private float _target_serious_humor;
    private float _target_sex;
    private bool _isDirty;
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    protected bool _isUpdate;
    bool _isReadOnly;
    /// <summary>
    /// Every field starts as NULL. Setters and successful reads flip an entry to false, SetNull
    /// flips it back, and IsNull reports it.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Target_age,true },
        {Fields.Target_know_entertain,true },
        {Fields.Target_serious_humor,true },
        {Fields.Target_sex,true }
    };
    /// <summary>
    /// Maps each Fields value to its SQLite column name. Fill and the column list built in Get look
    /// names up here.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Target_age,"target_age" },
        {Fields.Target_know_entertain,"target_know_entertain" },
        {Fields.Target_serious_humor,"target_serious_humor" },
        {Fields.Target_sex,"target_sex" }
    };
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Get throws DAO.RowNotFoundException when no row has this id, so construction fails instead
    /// of yielding an empty record. The flags are set before Get, because Get's setters mark the
    /// record dirty and Get clears that itself at the end.
    /// </summary>
    protected Gaming_genre(long id)
    {
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Get(id);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// _isDirty is cleared after Fill, not before, because Fill goes through the setters, which all
    /// mark the record dirty.
    /// </summary>
    protected Gaming_genre(System.Data.DataRow dr)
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
        // Only loading code assigns the key. Unlike the other setters, it does not clear the NULL
        // flag, so callers follow it with UnsetNull(Fields.Id).
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    public virtual float Target_age
    {
        get
        {
            return _target_age;
        }
        set
        {
            _target_age=value;
            _isDirty=true;
            UnsetNull(Fields.Target_age);
        }
    }
    public virtual float Target_know_entertain
    {
        get
        {
            return _target_know_entertain;
        }
        set
        {
            _target_know_entertain=value;
            _isDirty=true;
            UnsetNull(Fields.Target_know_entertain);
        }
    }
    public virtual float Target_serious_humor
    {
        get
        {
            return _target_serious_humor;
        }
        set
        {
            _target_serious_humor=value;
            _isDirty=true;
            UnsetNull(Fields.Target_serious_humor);
        }
    }
    public virtual float Target_sex
    {
        get
        {
            return _target_sex;
        }
        set
        {
            _target_sex=value;
            _isDirty=true;
            UnsetNull(Fields.Target_sex);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Each column follows the same pattern. DBNull marks the field NULL, and a value goes through
    /// the setter. A column missing from the row's table marks the field NULL and the whole record
    /// read-only. The key is unboxed as long, so its cell must hold an Int64. The floats go through
    /// Convert.ToSingle, so double or integer cells also load.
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
        if(HasField(_internalNameDictionary[Fields.Target_age],dr))
        {
            if(dr[_internalNameDictionary[Fields.Target_age]] == System.DBNull.Value) SetNull(Fields.Target_age);
            else
            {
                Target_age = Convert.ToSingle(dr[_internalNameDictionary[Fields.Target_age]]);
                UnsetNull(Fields.Target_age);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Target_age);
        }
        if(HasField(_internalNameDictionary[Fields.Target_know_entertain],dr))
        {
            if(dr[_internalNameDictionary[Fields.Target_know_entertain]] == System.DBNull.Value) SetNull(Fields.Target_know_entertain);
            else
            {
                Target_know_entertain = Convert.ToSingle(dr[_internalNameDictionary[Fields.Target_know_entertain]]);
                UnsetNull(Fields.Target_know_entertain);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Target_know_entertain);
        }
        if(HasField(_internalNameDictionary[Fields.Target_serious_humor],dr))
        {
            if(dr[_internalNameDictionary[Fields.Target_serious_humor]] == System.DBNull.Value) SetNull(Fields.Target_serious_humor);
            else
            {
                Target_serious_humor = Convert.ToSingle(dr[_internalNameDictionary[Fields.Target_serious_humor]]);
                UnsetNull(Fields.Target_serious_humor);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Target_serious_humor);
        }
        if(HasField(_internalNameDictionary[Fields.Target_sex],dr))
        {
            if(dr[_internalNameDictionary[Fields.Target_sex]] == System.DBNull.Value) SetNull(Fields.Target_sex);
            else
            {
                Target_sex = Convert.ToSingle(dr[_internalNameDictionary[Fields.Target_sex]]);
                UnsetNull(Fields.Target_sex);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Target_sex);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Linear scan over the reader's column names using exact, case-sensitive string comparison. It
    /// is needed because Get may select only some columns.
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
    /// A null or empty list selects "*". For [Target_age], the aggregate starts from "[id]," and
    /// yields "[id],[target_age],", and TrimEnd drops the final comma. Columns left out of the
    /// select are marked NULL rather than read-only, because each read below checks HasField on the
    /// reader first.
    /// </summary>
    protected void Get(long id, List<Fields> fields)
    {
        string fieldString = "[id],";
        fieldString = fields == null || fields.Count == 0
            ? "*"
            : fields.Aggregate(fieldString, (current, f) => current + "[" + _internalNameDictionary[f] + "],").TrimEnd(new[] {','});

        // The id is a long, so it is formatted straight into the SQL text rather than bound as a
        // parameter.
        string strSQL = string.Format("SELECT {0} FROM [gaming_genre] WHERE id={1}", fieldString, id);
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            cmd.Connection = cn;
            using(Mono.Data.Sqlite.SqliteDataReader reader = cmd.ExecuteReader())
            {
                // Thrown before any field is touched, so on a missing id the record keeps its
                // previous values.
                if(!reader.HasRows) throw new DAO.RowNotFoundException("gaming_genre: Could not find row with id of " + id);
                while (reader.Read())
                {
                     Id = (long)(reader[LayerGenPrimaryKey]);
                     UnsetNull(Fields.Id);
                    if(!HasField("target_age",reader) || reader.IsDBNull(reader.GetOrdinal("target_age"))) SetNull(Fields.Target_age);
                    else
                    {
                         Target_age = (float)(reader["target_age"]);
                         UnsetNull(Fields.Target_age);
                    }
                    if(!HasField("target_know_entertain",reader) || reader.IsDBNull(reader.GetOrdinal("target_know_entertain"))) SetNull(Fields.Target_know_entertain);
                    else
                    {
                         Target_know_entertain = (float)(reader["target_know_entertain"]);
                         UnsetNull(Fields.Target_know_entertain);
                    }
                    if(!HasField("target_serious_humor",reader) || reader.IsDBNull(reader.GetOrdinal("target_serious_humor"))) SetNull(Fields.Target_serious_humor);
                    else
                    {
                         Target_serious_humor = (float)(reader["target_serious_humor"]);
                         UnsetNull(Fields.Target_serious_humor);
                    }
                    if(!HasField("target_sex",reader) || reader.IsDBNull(reader.GetOrdinal("target_sex"))) SetNull(Fields.Target_sex);
                    else
                    {
                         Target_sex = (float)(reader["target_sex"]);
                         UnsetNull(Fields.Target_sex);
                    }
                }
                // Reset after the loop, because every setter and SetNull above set the dirty flag.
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
    /// Also marks the record dirty, so turning a field NULL counts as a change. UnsetNull does not
    /// do this.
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
                    // Fill runs the select into a new DataSet. The first table is returned, or
                    // null when the query produced none.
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
