/*
 * Maps one action_card row to an object and runs the SQL queries that fetch such rows.
 * GetBySqlStatement turns the caller's placeholder string into an SQLite command and returns the
 * first result table. Fill walks a DataRow column by column, either copying each value through its
 * property setter or recording the field as null. Two dictionaries keyed by DAO.Action_card.Fields
 * hold each field's column name and null flag, while _isDirty, _isReadOnly and _isUpdate track the
 * instance's state; the row constructor clears _isDirty only after Fill finishes.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Action_card.Fields;
[System.Serializable]
abstract public class Action_card
{
    #region Private Fields and Initialization
    private long _id;
    private long _channel_type;
    private long _copyright;
    private long _energy_cost;
    private long _min_level;
    private long _section;
    private long _skill;
    private long _skill2;
    private long _skill2_points;
    private long _skill_points;
    private long _target_age;
    private long _target_gender;
    private long _target_style;
    private long _target_tone;
    private string _title;
    /// <summary>
    /// Set by every property setter and by SetNull, and cleared only in the constructors, so after
    /// any change it stays true for the life of the instance.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    /// <summary>
    /// Evaluated for each instance as a field initializer, before either constructor body copies it
    /// into _connectionString.
    /// </summary>
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// True when the instance was built from a DataRow, false when it was created empty.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Fill sets this to true whenever the row's table lacks one of the expected columns, as
    /// happens when a query selects only some columns.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Every field starts out marked null, so a freshly constructed object reports IsNull true for
    /// all fields until a setter or Fill clears the flag.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Channel_type,true },
        {Fields.Copyright,true },
        {Fields.Energy_cost,true },
        {Fields.Min_level,true },
        {Fields.Section,true },
        {Fields.Skill,true },
        {Fields.Skill2,true },
        {Fields.Skill2_points,true },
        {Fields.Skill_points,true },
        {Fields.Target_age,true },
        {Fields.Target_gender,true },
        {Fields.Target_style,true },
        {Fields.Target_tone,true },
        {Fields.Title,true }
    };
    /// <summary>
    /// Maps each field to its column name in the row; Fill uses it both to test whether the column
    /// exists and to read its value.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Channel_type,"channel_type" },
        {Fields.Copyright,"copyright" },
        {Fields.Energy_cost,"energy_cost" },
        {Fields.Min_level,"min_level" },
        {Fields.Section,"section" },
        {Fields.Skill,"skill" },
        {Fields.Skill2,"skill2" },
        {Fields.Skill2_points,"skill2_points" },
        {Fields.Skill_points,"skill_points" },
        {Fields.Target_age,"target_age" },
        {Fields.Target_gender,"target_gender" },
        {Fields.Target_style,"target_style" },
        {Fields.Target_tone,"target_tone" },
        {Fields.Title,"title" }
    };
    /// <summary>
    /// Captured at the end of each constructor. It is 0 for an empty object, because _id has not
    /// been set yet, and the loaded Id for a row-based one.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Creates an object with no values; _isUpdate stays false.
    /// </summary>
    protected Action_card()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Fill runs the property setters, which set _isDirty, so the flag is cleared only after Fill
    /// so that a freshly loaded object starts clean.
    /// </summary>
    protected Action_card(System.Data.DataRow dr)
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
    /// The setter is protected, so outside code can read Id but only this class and its subclasses
    /// can assign it. Unlike the other setters, it does not clear the null flag; Fill clears it
    /// explicitly.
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
    /// <summary>
    /// Every long setter follows this pattern: store the value, mark the object dirty, clear the
    /// null flag. No setter can mark a long field null again; only Fill can, when it meets DBNull
    /// or a missing column.
    /// </summary>
    public virtual long Channel_type
    {
        get
        {
            return _channel_type;
        }
        set
        {
            _channel_type=value;
            _isDirty=true;
            UnsetNull(Fields.Channel_type);
        }
    }
    public virtual long Copyright
    {
        get
        {
            return _copyright;
        }
        set
        {
            _copyright=value;
            _isDirty=true;
            UnsetNull(Fields.Copyright);
        }
    }
    public virtual long Energy_cost
    {
        get
        {
            return _energy_cost;
        }
        set
        {
            _energy_cost=value;
            _isDirty=true;
            UnsetNull(Fields.Energy_cost);
        }
    }
    public virtual long Min_level
    {
        get
        {
            return _min_level;
        }
        set
        {
            _min_level=value;
            _isDirty=true;
            UnsetNull(Fields.Min_level);
        }
    }
    public virtual long Section
    {
        get
        {
            return _section;
        }
        set
        {
            _section=value;
            _isDirty=true;
            UnsetNull(Fields.Section);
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
    public virtual long Skill2
    {
        get
        {
            return _skill2;
        }
        set
        {
            _skill2=value;
            _isDirty=true;
            UnsetNull(Fields.Skill2);
        }
    }
    public virtual long Skill2_points
    {
        get
        {
            return _skill2_points;
        }
        set
        {
            _skill2_points=value;
            _isDirty=true;
            UnsetNull(Fields.Skill2_points);
        }
    }
    public virtual long Skill_points
    {
        get
        {
            return _skill_points;
        }
        set
        {
            _skill_points=value;
            _isDirty=true;
            UnsetNull(Fields.Skill_points);
        }
    }
    public virtual long Target_age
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
    public virtual long Target_gender
    {
        get
        {
            return _target_gender;
        }
        set
        {
            _target_gender=value;
            _isDirty=true;
            UnsetNull(Fields.Target_gender);
        }
    }
    public virtual long Target_style
    {
        get
        {
            return _target_style;
        }
        set
        {
            _target_style=value;
            _isDirty=true;
            UnsetNull(Fields.Target_style);
        }
    }
    public virtual long Target_tone
    {
        get
        {
            return _target_tone;
        }
        set
        {
            _target_tone=value;
            _isDirty=true;
            UnsetNull(Fields.Target_tone);
        }
    }
    /// <summary>
    /// The only setter that can mark its field null: assigning null records Title as null, and any
    /// other string clears the flag.
    /// </summary>
    public virtual string Title
    {
        get
        {
            return _title;
        }
        set
        {
            _title=value;
            _isDirty=true;
            if(value == null)
            {
                SetNull(Fields.Title);
            }
            else
            {
                UnsetNull(Fields.Title);
            }
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// For each field in turn, a column holding DBNull flags the field null, and a column holding a
    /// value is cast and assigned. A missing column makes the object read-only and flags the field
    /// null. For example, a row from SELECT id, title sets Id and Title, flags the other thirteen
    /// fields null and sets _isReadOnly.
    /// </summary>
    protected void Fill(System.Data.DataRow dr)
    {
        if(HasField(_internalNameDictionary[Fields.Id],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id]] == System.DBNull.Value) SetNull(Fields.Id);
            else
            {
                // The unboxing cast needs the column value to be a boxed long; any other numeric
                // type throws InvalidCastException.
                Id = ((long)dr[_internalNameDictionary[Fields.Id]]);
                UnsetNull(Fields.Id);
            }
        }
        else
        {
            // A missing column marks the whole object read-only, not just this field, and Fill
            // never sets the flag back to false.
            _isReadOnly = true;
            SetNull(Fields.Id);
        }
        if(HasField(_internalNameDictionary[Fields.Channel_type],dr))
        {
            if(dr[_internalNameDictionary[Fields.Channel_type]] == System.DBNull.Value) SetNull(Fields.Channel_type);
            else
            {
                Channel_type = ((long)dr[_internalNameDictionary[Fields.Channel_type]]);
                UnsetNull(Fields.Channel_type);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Channel_type);
        }
        if(HasField(_internalNameDictionary[Fields.Copyright],dr))
        {
            if(dr[_internalNameDictionary[Fields.Copyright]] == System.DBNull.Value) SetNull(Fields.Copyright);
            else
            {
                Copyright = ((long)dr[_internalNameDictionary[Fields.Copyright]]);
                UnsetNull(Fields.Copyright);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Copyright);
        }
        if(HasField(_internalNameDictionary[Fields.Energy_cost],dr))
        {
            if(dr[_internalNameDictionary[Fields.Energy_cost]] == System.DBNull.Value) SetNull(Fields.Energy_cost);
            else
            {
                Energy_cost = ((long)dr[_internalNameDictionary[Fields.Energy_cost]]);
                UnsetNull(Fields.Energy_cost);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Energy_cost);
        }
        if(HasField(_internalNameDictionary[Fields.Min_level],dr))
        {
            if(dr[_internalNameDictionary[Fields.Min_level]] == System.DBNull.Value) SetNull(Fields.Min_level);
            else
            {
                Min_level = ((long)dr[_internalNameDictionary[Fields.Min_level]]);
                UnsetNull(Fields.Min_level);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Min_level);
        }
        if(HasField(_internalNameDictionary[Fields.Section],dr))
        {
            if(dr[_internalNameDictionary[Fields.Section]] == System.DBNull.Value) SetNull(Fields.Section);
            else
            {
                Section = ((long)dr[_internalNameDictionary[Fields.Section]]);
                UnsetNull(Fields.Section);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Section);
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
        if(HasField(_internalNameDictionary[Fields.Skill2],dr))
        {
            if(dr[_internalNameDictionary[Fields.Skill2]] == System.DBNull.Value) SetNull(Fields.Skill2);
            else
            {
                Skill2 = ((long)dr[_internalNameDictionary[Fields.Skill2]]);
                UnsetNull(Fields.Skill2);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Skill2);
        }
        if(HasField(_internalNameDictionary[Fields.Skill2_points],dr))
        {
            if(dr[_internalNameDictionary[Fields.Skill2_points]] == System.DBNull.Value) SetNull(Fields.Skill2_points);
            else
            {
                Skill2_points = ((long)dr[_internalNameDictionary[Fields.Skill2_points]]);
                UnsetNull(Fields.Skill2_points);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Skill2_points);
        }
        if(HasField(_internalNameDictionary[Fields.Skill_points],dr))
        {
            if(dr[_internalNameDictionary[Fields.Skill_points]] == System.DBNull.Value) SetNull(Fields.Skill_points);
            else
            {
                Skill_points = ((long)dr[_internalNameDictionary[Fields.Skill_points]]);
                UnsetNull(Fields.Skill_points);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Skill_points);
        }
        if(HasField(_internalNameDictionary[Fields.Target_age],dr))
        {
            if(dr[_internalNameDictionary[Fields.Target_age]] == System.DBNull.Value) SetNull(Fields.Target_age);
            else
            {
                Target_age = ((long)dr[_internalNameDictionary[Fields.Target_age]]);
                UnsetNull(Fields.Target_age);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Target_age);
        }
        if(HasField(_internalNameDictionary[Fields.Target_gender],dr))
        {
            if(dr[_internalNameDictionary[Fields.Target_gender]] == System.DBNull.Value) SetNull(Fields.Target_gender);
            else
            {
                Target_gender = ((long)dr[_internalNameDictionary[Fields.Target_gender]]);
                UnsetNull(Fields.Target_gender);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Target_gender);
        }
        if(HasField(_internalNameDictionary[Fields.Target_style],dr))
        {
            if(dr[_internalNameDictionary[Fields.Target_style]] == System.DBNull.Value) SetNull(Fields.Target_style);
            else
            {
                Target_style = ((long)dr[_internalNameDictionary[Fields.Target_style]]);
                UnsetNull(Fields.Target_style);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Target_style);
        }
        if(HasField(_internalNameDictionary[Fields.Target_tone],dr))
        {
            if(dr[_internalNameDictionary[Fields.Target_tone]] == System.DBNull.Value) SetNull(Fields.Target_tone);
            else
            {
                Target_tone = ((long)dr[_internalNameDictionary[Fields.Target_tone]]);
                UnsetNull(Fields.Target_tone);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Target_tone);
        }
        if(HasField(_internalNameDictionary[Fields.Title],dr))
        {
            if(dr[_internalNameDictionary[Fields.Title]] == System.DBNull.Value) SetNull(Fields.Title);
            else
            {
                Title = (string)dr[_internalNameDictionary[Fields.Title]];
                // Only trailing whitespace is removed, so a stored "abc  " loads as "abc" while
                // leading spaces are kept.
                Title = Title.TrimEnd();
                UnsetNull(Fields.Title);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Title);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Checks the columns of the row's owning table, so the answer depends on the shape of the
    /// query result rather than on this row's values.
    /// </summary>
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }
    /// <summary>
    /// Leaves _isDirty alone; the setters that call this mark the object dirty themselves.
    /// </summary>
    void UnsetNull(Fields field)
    {
        _nullDictionary[field] = false;
    }
    /// <summary>
    /// Also marks the object dirty, so Fill sets _isDirty when it meets a DBNull value; the row
    /// constructor clears it afterwards.
    /// </summary>
    void SetNull(Fields field)
    {
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// Reads the flag kept by SetNull and UnsetNull. For a loaded object it is true for DBNull
    /// values and for columns absent from the row.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Static Methods
    /// <summary>
    /// Selects every column, so an object filled from this result keeps _isReadOnly false as long
    /// as the table has every column named in _internalNameDictionary.
    /// </summary>
    static internal System.Data.DataTable GetAll()
    {
        return GetBySqlStatement("SELECT * FROM [action_card]");
    }
    static internal System.Data.DataTable GetBySqlStatement(string sql, params object[] sqlParams)
    {
        // i tracks the placeholder index of every argument, while j counts only string arguments
        // so that parameter names stay consecutive.
        int i=0;
        int j=1;
        Dictionary<string,string> hashTable = new Dictionary<string,string>();
        foreach(object o in sqlParams)
        {
            if(o is string)
            {
                // The quoted form is replaced first so that '{i}' loses its quotes. Replacing the
                // bare form first would leave quotes around the parameter name and turn it into a
                // string literal.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                // Replace swaps every occurrence, so a placeholder used twice binds to the single
                // parameter added here.
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // Invariant culture keeps the decimal point as a dot whatever the locale, so 2.5
                // is never written as 2,5.
                sql = sql.Replace("{" + i + "}", Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture));
            }
            i++;
        }
        // Only the command, adapter and DataSet are disposed below; the connection is left as
        // getConnection returned it.
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(Universal.GetConnectionString());
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.Connection=cn;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText=sql;
            // Binds each collected string as a parameter value rather than SQL text.
            foreach(KeyValuePair<string, string> pair in hashTable)
            {
                cmd.Parameters.AddWithValue(pair.Key,pair.Value);
            }
            using(Mono.Data.Sqlite.SqliteDataAdapter adapter = new Mono.Data.Sqlite.SqliteDataAdapter())
            {
                using(System.Data.DataSet ds = new System.Data.DataSet())
                {
                    adapter.SelectCommand=cmd;
                    // If the connection is closed, the adapter opens it for the query and closes
                    // it again afterwards.
                    adapter.Fill(ds);
                    // Only the first result table is returned; any further tables from a
                    // multi-statement query are dropped.
                    if(ds.Tables.Count>0)
                    {
                        return ds.Tables[0];
                    }
                }
            }  
        }
        // Reached when the query produces no result table, so callers must handle a null return.
        return null;
    }
    #endregion
}
}
