/*
 * Maps rows of the course table onto objects with eleven typed columns, dirty tracking and
 * per-field null marks. The only constructor takes a DataRow, so every instance is loaded from
 * query results, and there is no Save in this class. GetAll and GetBySqlStatement produce the
 * DataTable, the constructor calls Fill for each row, and Fill reads each column or marks it null
 * or missing. Missing columns make the object read-only, and IsNull reports which fields held
 * DBNull.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Course.Fields;
[System.Serializable]
abstract public class Course
{
    #region Private Fields and Initialization
    private long _id;
    private long _audio;
    private long _days;
    private long _edition;
    private long _effects;
    private long _interpret;
    private long _level_stars;
    private long _prerequisite;
    private float _price;
    private long _requiredLevel;
    private long _script;
    private long _type;
    private bool _isDirty;
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    protected bool _isUpdate;
    bool _isReadOnly;
    /// <summary>
    /// All twelve fields start null. Fill clears a field's entry when its column holds a value.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Audio,true },
        {Fields.Days,true },
        {Fields.Edition,true },
        {Fields.Effects,true },
        {Fields.Interpret,true },
        {Fields.Level_stars,true },
        {Fields.Prerequisite,true },
        {Fields.Price,true },
        {Fields.RequiredLevel,true },
        {Fields.Script,true },
        {Fields.Type,true }
    };
    /// <summary>
    /// Column names for Fill. The key for RequiredLevel is "requiredLevel", so it matches a column
    /// with that exact mixed-case name.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Audio,"audio" },
        {Fields.Days,"days" },
        {Fields.Edition,"edition" },
        {Fields.Effects,"effects" },
        {Fields.Interpret,"interpret" },
        {Fields.Level_stars,"level_stars" },
        {Fields.Prerequisite,"prerequisite" },
        {Fields.Price,"price" },
        {Fields.RequiredLevel,"requiredLevel" },
        {Fields.Script,"script" },
        {Fields.Type,"type" }
    };
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Fill runs first and sets _isDirty through the setters and SetNull. The flag is cleared
    /// afterwards, so a freshly loaded course is clean. The old key is taken from the id just read,
    /// or stays 0 if the id column was missing or DBNull.
    /// </summary>
    protected Course(System.Data.DataRow dr)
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
    /// Fill assigns this through the protected setter. Unlike the public setters it leaves the null
    /// map alone, and Fill clears the Id entry itself.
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
    public virtual long Audio
    {
        get
        {
            return _audio;
        }
        set
        {
            _audio=value;
            _isDirty=true;
            UnsetNull(Fields.Audio);
        }
    }
    public virtual long Days
    {
        get
        {
            return _days;
        }
        set
        {
            _days=value;
            _isDirty=true;
            UnsetNull(Fields.Days);
        }
    }
    public virtual long Edition
    {
        get
        {
            return _edition;
        }
        set
        {
            _edition=value;
            _isDirty=true;
            UnsetNull(Fields.Edition);
        }
    }
    public virtual long Effects
    {
        get
        {
            return _effects;
        }
        set
        {
            _effects=value;
            _isDirty=true;
            UnsetNull(Fields.Effects);
        }
    }
    public virtual long Interpret
    {
        get
        {
            return _interpret;
        }
        set
        {
            _interpret=value;
            _isDirty=true;
            UnsetNull(Fields.Interpret);
        }
    }
    public virtual long Level_stars
    {
        get
        {
            return _level_stars;
        }
        set
        {
            _level_stars=value;
            _isDirty=true;
            UnsetNull(Fields.Level_stars);
        }
    }
    public virtual long Prerequisite
    {
        get
        {
            return _prerequisite;
        }
        set
        {
            _prerequisite=value;
            _isDirty=true;
            UnsetNull(Fields.Prerequisite);
        }
    }
    /// <summary>
    /// The only float column. Fill converts it rather than unboxing it.
    /// </summary>
    public virtual float Price
    {
        get
        {
            return _price;
        }
        set
        {
            _price=value;
            _isDirty=true;
            UnsetNull(Fields.Price);
        }
    }
    public virtual long RequiredLevel
    {
        get
        {
            return _requiredLevel;
        }
        set
        {
            _requiredLevel=value;
            _isDirty=true;
            UnsetNull(Fields.RequiredLevel);
        }
    }
    public virtual long Script
    {
        get
        {
            return _script;
        }
        set
        {
            _script=value;
            _isDirty=true;
            UnsetNull(Fields.Script);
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
    /// Handles the twelve columns in order with the same three-way choice for each: a missing
    /// column sets the object read-only and the field null, a DBNull value sets the field null, and
    /// any other value is assigned through its property.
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
            // Once any column is absent, _isReadOnly stays true for the life of the object,
            // because nothing in the class resets it.
            _isReadOnly = true;
            SetNull(Fields.Id);
        }
        if(HasField(_internalNameDictionary[Fields.Audio],dr))
        {
            if(dr[_internalNameDictionary[Fields.Audio]] == System.DBNull.Value) SetNull(Fields.Audio);
            else
            {
                // Every long column is unboxed directly, so the DataRow must hold Int64 values
                // there; an Int32 or double in the cell would throw InvalidCastException.
                Audio = ((long)dr[_internalNameDictionary[Fields.Audio]]);
                UnsetNull(Fields.Audio);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Audio);
        }
        if(HasField(_internalNameDictionary[Fields.Days],dr))
        {
            if(dr[_internalNameDictionary[Fields.Days]] == System.DBNull.Value) SetNull(Fields.Days);
            else
            {
                Days = ((long)dr[_internalNameDictionary[Fields.Days]]);
                UnsetNull(Fields.Days);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Days);
        }
        if(HasField(_internalNameDictionary[Fields.Edition],dr))
        {
            if(dr[_internalNameDictionary[Fields.Edition]] == System.DBNull.Value) SetNull(Fields.Edition);
            else
            {
                Edition = ((long)dr[_internalNameDictionary[Fields.Edition]]);
                UnsetNull(Fields.Edition);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Edition);
        }
        if(HasField(_internalNameDictionary[Fields.Effects],dr))
        {
            if(dr[_internalNameDictionary[Fields.Effects]] == System.DBNull.Value) SetNull(Fields.Effects);
            else
            {
                Effects = ((long)dr[_internalNameDictionary[Fields.Effects]]);
                UnsetNull(Fields.Effects);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Effects);
        }
        if(HasField(_internalNameDictionary[Fields.Interpret],dr))
        {
            if(dr[_internalNameDictionary[Fields.Interpret]] == System.DBNull.Value) SetNull(Fields.Interpret);
            else
            {
                Interpret = ((long)dr[_internalNameDictionary[Fields.Interpret]]);
                UnsetNull(Fields.Interpret);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Interpret);
        }
        if(HasField(_internalNameDictionary[Fields.Level_stars],dr))
        {
            if(dr[_internalNameDictionary[Fields.Level_stars]] == System.DBNull.Value) SetNull(Fields.Level_stars);
            else
            {
                Level_stars = ((long)dr[_internalNameDictionary[Fields.Level_stars]]);
                UnsetNull(Fields.Level_stars);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Level_stars);
        }
        if(HasField(_internalNameDictionary[Fields.Prerequisite],dr))
        {
            if(dr[_internalNameDictionary[Fields.Prerequisite]] == System.DBNull.Value) SetNull(Fields.Prerequisite);
            else
            {
                Prerequisite = ((long)dr[_internalNameDictionary[Fields.Prerequisite]]);
                UnsetNull(Fields.Prerequisite);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Prerequisite);
        }
        if(HasField(_internalNameDictionary[Fields.Price],dr))
        {
            if(dr[_internalNameDictionary[Fields.Price]] == System.DBNull.Value) SetNull(Fields.Price);
            else
            {
                // Convert.ToSingle accepts any IConvertible numeric, so a REAL column delivered as
                // double, for example 9.99, is narrowed to float 9.99f.
                Price = Convert.ToSingle(dr[_internalNameDictionary[Fields.Price]]);
                UnsetNull(Fields.Price);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Price);
        }
        if(HasField(_internalNameDictionary[Fields.RequiredLevel],dr))
        {
            if(dr[_internalNameDictionary[Fields.RequiredLevel]] == System.DBNull.Value) SetNull(Fields.RequiredLevel);
            else
            {
                // The RequiredLevel column is read through the key in _internalNameDictionary, so
                // a SELECT that aliases or renames it lands in the missing-column branch.
                RequiredLevel = ((long)dr[_internalNameDictionary[Fields.RequiredLevel]]);
                UnsetNull(Fields.RequiredLevel);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.RequiredLevel);
        }
        if(HasField(_internalNameDictionary[Fields.Script],dr))
        {
            if(dr[_internalNameDictionary[Fields.Script]] == System.DBNull.Value) SetNull(Fields.Script);
            else
            {
                Script = ((long)dr[_internalNameDictionary[Fields.Script]]);
                UnsetNull(Fields.Script);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Script);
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
    /// Looks the name up in the row's table columns. A query that leaves a column out yields false
    /// here even though the database table has it.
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
    /// Sets the dirty flag as a side effect. The constructor clears it after Fill, so nulls found
    /// during loading do not count as changes.
    /// </summary>
    void SetNull(Fields field)
    {
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// Reads the map directly. After loading, true means the column held DBNull or was not in the
    /// row.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Static Methods
    /// <summary>
    /// Passes no arguments, so the placeholder loop in GetBySqlStatement does nothing and the
    /// statement runs unchanged.
    /// </summary>
    static internal System.Data.DataTable GetAll()
    {
        return GetBySqlStatement("SELECT * FROM [course]");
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
                // Without this first pass, '{i}' would become '@val1' in quotes and compare
                // against the literal text rather than the bound value.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // Non-string arguments are placed directly into the SQL text and never bound as
                // parameters.
                sql = sql.Replace("{" + i + "}", Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture));
            }
            i++;
        }
        // Uses the shared connection from DAO.SingletonConnection for the configured connection
        // string, not a connection owned by this call.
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
                    // The adapter fills the DataSet with the statement's result set, and the first
                    // table is handed back to the caller.
                    adapter.Fill(ds);
                    if(ds.Tables.Count>0)
                    {
                        return ds.Tables[0];
                    }
                }
            }  
        }
        // Reached only when the statement produced no result table.
        return null;
    }
    #endregion
}
}
