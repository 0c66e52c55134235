/*
 * Maps one row of the event_data table to an object with per-field null tracking and a dirty flag,
 * loaded either by primary key or from a DataRow. The id constructor runs Get, which builds a
 * SELECT by id, reads it with a data reader and copies each column through the property setters.
 * The DataRow constructor runs Fill, which does the same from a row already fetched and marks the
 * object read-only when columns are missing. Both paths leave _isDirty false once loading ends.
 * The static GetAll and GetBySqlStatement return DataTables whose rows can be passed to the
 * DataRow constructor.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using System.Linq;
using Fields = DAO.Event_data.Fields;
[System.Serializable]
abstract public class Event_data
{
    #region Private Constants
    /// <summary>
    /// Column read as the primary key in Get; Get always selects it, even when only some fields are
    /// requested.
    /// </summary>
    protected const string LayerGenPrimaryKey = "id";
    #endregion
    #region Private Fields and Initialization
    /// <summary>
    /// Primary key, filled by Get or Fill; its setter is protected.
    /// </summary>
    private long _id;
    private long _cost_base;
    private long _dresscode;
    private long _dresscode_color;
    private float _energy_per_hour;
    private float _fame_max;
    private long _fixed_day;
    private long _goal_promotion;
    private long _goal_relation;
    private float _hunger_per_hour;
    private long _level_req;
    private long _min_relation;
    private float _motivation_per_hour;
    /// <summary>
    /// The only string field, and so the only one whose setter can set the null flag; loaded values
    /// have trailing whitespace removed.
    /// </summary>
    private string _name_literal;
    private long _name_num_literals;
    private long _num_friends;
    private long _percent_professional;
    private long _regenerate;
    private float _social_per_hour;
    private long _time;
    private long _type;
    private long _weight_dresscode;
    private long _weight_promotion;
    private long _weight_relation;
    /// <summary>
    /// Set by the setters and SetNull, and cleared at the end of Get or after Fill in the
    /// constructor, so a freshly loaded object reports no changes.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    /// <summary>
    /// Field initializers run before constructor bodies, so this is already read when the
    /// constructors copy it into _connectionString.
    /// </summary>
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// Both constructors set this true, since each one loads an existing row.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Set by Fill when the row lacks a column; Get never sets it, even for a partial column list.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Every field starts null; a successful load or a setter clears the flag.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Cost_base,true },
        {Fields.Dresscode,true },
        {Fields.Dresscode_color,true },
        {Fields.Energy_per_hour,true },
        {Fields.Fame_max,true },
        {Fields.Fixed_day,true },
        {Fields.Goal_promotion,true },
        {Fields.Goal_relation,true },
        {Fields.Hunger_per_hour,true },
        {Fields.Level_req,true },
        {Fields.Min_relation,true },
        {Fields.Motivation_per_hour,true },
        {Fields.Name_literal,true },
        {Fields.Name_num_literals,true },
        {Fields.Num_friends,true },
        {Fields.Percent_professional,true },
        {Fields.Regenerate,true },
        {Fields.Social_per_hour,true },
        {Fields.Time,true },
        {Fields.Type,true },
        {Fields.Weight_dresscode,true },
        {Fields.Weight_promotion,true },
        {Fields.Weight_relation,true }
    };
    /// <summary>
    /// Column name for each field, used by Fill and by Get's explicit column list; Get's per-column
    /// reads use literal names instead.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Cost_base,"cost_base" },
        {Fields.Dresscode,"dresscode" },
        {Fields.Dresscode_color,"dresscode_color" },
        {Fields.Energy_per_hour,"energy_per_hour" },
        {Fields.Fame_max,"fame_max" },
        {Fields.Fixed_day,"fixed_day" },
        {Fields.Goal_promotion,"goal_promotion" },
        {Fields.Goal_relation,"goal_relation" },
        {Fields.Hunger_per_hour,"hunger_per_hour" },
        {Fields.Level_req,"level_req" },
        {Fields.Min_relation,"min_relation" },
        {Fields.Motivation_per_hour,"motivation_per_hour" },
        {Fields.Name_literal,"name_literal" },
        {Fields.Name_num_literals,"name_num_literals" },
        {Fields.Num_friends,"num_friends" },
        {Fields.Percent_professional,"percent_professional" },
        {Fields.Regenerate,"regenerate" },
        {Fields.Social_per_hour,"social_per_hour" },
        {Fields.Time,"time" },
        {Fields.Type,"type" },
        {Fields.Weight_dresscode,"weight_dresscode" },
        {Fields.Weight_promotion,"weight_promotion" },
        {Fields.Weight_relation,"weight_relation" }
    };
    /// <summary>
    /// Copy of the key, taken once loading ends.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Loads the row with this id through Get(id), which selects every column and throws
    /// DAO.RowNotFoundException when no row matches. _isDirty is reset inside Get, so no reset
    /// follows here.
    /// </summary>
    protected Event_data(long id)
    {
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Get(id);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Loads from a row already fetched, for example one from GetAll's table; _isDirty is cleared
    /// after Fill because Fill's setter calls set it.
    /// </summary>
    protected Event_data(System.Data.DataRow dr)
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
        // Protected and, unlike the other setters, leaves the null flag alone; Get and Fill call
        // UnsetNull(Fields.Id) after assigning.
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    public virtual long Cost_base
    {
        get
        {
            return _cost_base;
        }
        set
        {
            _cost_base=value;
            _isDirty=true;
            UnsetNull(Fields.Cost_base);
        }
    }
    public virtual long Dresscode
    {
        get
        {
            return _dresscode;
        }
        set
        {
            _dresscode=value;
            _isDirty=true;
            UnsetNull(Fields.Dresscode);
        }
    }
    public virtual long Dresscode_color
    {
        get
        {
            return _dresscode_color;
        }
        set
        {
            _dresscode_color=value;
            _isDirty=true;
            UnsetNull(Fields.Dresscode_color);
        }
    }
    public virtual float Energy_per_hour
    {
        get
        {
            return _energy_per_hour;
        }
        set
        {
            _energy_per_hour=value;
            _isDirty=true;
            UnsetNull(Fields.Energy_per_hour);
        }
    }
    public virtual float Fame_max
    {
        get
        {
            return _fame_max;
        }
        set
        {
            _fame_max=value;
            _isDirty=true;
            UnsetNull(Fields.Fame_max);
        }
    }
    public virtual long Fixed_day
    {
        get
        {
            return _fixed_day;
        }
        set
        {
            _fixed_day=value;
            _isDirty=true;
            UnsetNull(Fields.Fixed_day);
        }
    }
    public virtual long Goal_promotion
    {
        get
        {
            return _goal_promotion;
        }
        set
        {
            _goal_promotion=value;
            _isDirty=true;
            UnsetNull(Fields.Goal_promotion);
        }
    }
    public virtual long Goal_relation
    {
        get
        {
            return _goal_relation;
        }
        set
        {
            _goal_relation=value;
            _isDirty=true;
            UnsetNull(Fields.Goal_relation);
        }
    }
    public virtual float Hunger_per_hour
    {
        get
        {
            return _hunger_per_hour;
        }
        set
        {
            _hunger_per_hour=value;
            _isDirty=true;
            UnsetNull(Fields.Hunger_per_hour);
        }
    }
    public virtual long Level_req
    {
        get
        {
            return _level_req;
        }
        set
        {
            _level_req=value;
            _isDirty=true;
            UnsetNull(Fields.Level_req);
        }
    }
    public virtual long Min_relation
    {
        get
        {
            return _min_relation;
        }
        set
        {
            _min_relation=value;
            _isDirty=true;
            UnsetNull(Fields.Min_relation);
        }
    }
    public virtual float Motivation_per_hour
    {
        get
        {
            return _motivation_per_hour;
        }
        set
        {
            _motivation_per_hour=value;
            _isDirty=true;
            UnsetNull(Fields.Motivation_per_hour);
        }
    }
    public virtual string Name_literal
    {
        get
        {
            return _name_literal;
        }
        // Assigning null marks the field null and any other string clears the flag; an empty
        // string counts as a value.
        set
        {
            _name_literal=value;
            _isDirty=true;
            if(value == null)
            {
                SetNull(Fields.Name_literal);
            }
            else
            {
                UnsetNull(Fields.Name_literal);
            }
        }
    }
    public virtual long Name_num_literals
    {
        get
        {
            return _name_num_literals;
        }
        set
        {
            _name_num_literals=value;
            _isDirty=true;
            UnsetNull(Fields.Name_num_literals);
        }
    }
    public virtual long Num_friends
    {
        get
        {
            return _num_friends;
        }
        set
        {
            _num_friends=value;
            _isDirty=true;
            UnsetNull(Fields.Num_friends);
        }
    }
    public virtual long Percent_professional
    {
        get
        {
            return _percent_professional;
        }
        set
        {
            _percent_professional=value;
            _isDirty=true;
            UnsetNull(Fields.Percent_professional);
        }
    }
    public virtual long Regenerate
    {
        get
        {
            return _regenerate;
        }
        set
        {
            _regenerate=value;
            _isDirty=true;
            UnsetNull(Fields.Regenerate);
        }
    }
    public virtual float Social_per_hour
    {
        get
        {
            return _social_per_hour;
        }
        set
        {
            _social_per_hour=value;
            _isDirty=true;
            UnsetNull(Fields.Social_per_hour);
        }
    }
    public virtual long Time
    {
        get
        {
            return _time;
        }
        set
        {
            _time=value;
            _isDirty=true;
            UnsetNull(Fields.Time);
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
    public virtual long Weight_dresscode
    {
        get
        {
            return _weight_dresscode;
        }
        set
        {
            _weight_dresscode=value;
            _isDirty=true;
            UnsetNull(Fields.Weight_dresscode);
        }
    }
    public virtual long Weight_promotion
    {
        get
        {
            return _weight_promotion;
        }
        set
        {
            _weight_promotion=value;
            _isDirty=true;
            UnsetNull(Fields.Weight_promotion);
        }
    }
    public virtual long Weight_relation
    {
        get
        {
            return _weight_relation;
        }
        set
        {
            _weight_relation=value;
            _isDirty=true;
            UnsetNull(Fields.Weight_relation);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Copies the 24 columns in the order of the field list. A column missing from the row's table
    /// marks the field null and sets _isReadOnly, a DBNull value only marks it null, and any other
    /// value goes through the setter. Example: a row from SELECT id, name_literal FROM event_data
    /// fills Id and Name_literal, flags the other 22 fields null and leaves the object read-only.
    /// </summary>
    protected void Fill(System.Data.DataRow dr)
    {
        if(HasField(_internalNameDictionary[Fields.Id],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id]] == System.DBNull.Value) SetNull(Fields.Id);
            else
            {
                // The cast unboxes, so the value must be a boxed Int64; every long column below
                // follows the same rule.
                Id = ((long)dr[_internalNameDictionary[Fields.Id]]);
                UnsetNull(Fields.Id);
            }
        }
        else
        {
            // A row without an id column still loads the remaining columns, but the object ends
            // read-only.
            _isReadOnly = true;
            SetNull(Fields.Id);
        }
        if(HasField(_internalNameDictionary[Fields.Cost_base],dr))
        {
            if(dr[_internalNameDictionary[Fields.Cost_base]] == System.DBNull.Value) SetNull(Fields.Cost_base);
            else
            {
                Cost_base = ((long)dr[_internalNameDictionary[Fields.Cost_base]]);
                UnsetNull(Fields.Cost_base);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Cost_base);
        }
        if(HasField(_internalNameDictionary[Fields.Dresscode],dr))
        {
            if(dr[_internalNameDictionary[Fields.Dresscode]] == System.DBNull.Value) SetNull(Fields.Dresscode);
            else
            {
                Dresscode = ((long)dr[_internalNameDictionary[Fields.Dresscode]]);
                UnsetNull(Fields.Dresscode);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Dresscode);
        }
        if(HasField(_internalNameDictionary[Fields.Dresscode_color],dr))
        {
            if(dr[_internalNameDictionary[Fields.Dresscode_color]] == System.DBNull.Value) SetNull(Fields.Dresscode_color);
            else
            {
                Dresscode_color = ((long)dr[_internalNameDictionary[Fields.Dresscode_color]]);
                UnsetNull(Fields.Dresscode_color);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Dresscode_color);
        }
        if(HasField(_internalNameDictionary[Fields.Energy_per_hour],dr))
        {
            if(dr[_internalNameDictionary[Fields.Energy_per_hour]] == System.DBNull.Value) SetNull(Fields.Energy_per_hour);
            else
            {
                // Real columns go through Convert.ToSingle, which accepts the double a stored real
                // can come back as and narrows it to float; fame_max, hunger_per_hour,
                // motivation_per_hour and social_per_hour are read the same way.
                Energy_per_hour = Convert.ToSingle(dr[_internalNameDictionary[Fields.Energy_per_hour]]);
                UnsetNull(Fields.Energy_per_hour);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Energy_per_hour);
        }
        if(HasField(_internalNameDictionary[Fields.Fame_max],dr))
        {
            if(dr[_internalNameDictionary[Fields.Fame_max]] == System.DBNull.Value) SetNull(Fields.Fame_max);
            else
            {
                Fame_max = Convert.ToSingle(dr[_internalNameDictionary[Fields.Fame_max]]);
                UnsetNull(Fields.Fame_max);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Fame_max);
        }
        if(HasField(_internalNameDictionary[Fields.Fixed_day],dr))
        {
            if(dr[_internalNameDictionary[Fields.Fixed_day]] == System.DBNull.Value) SetNull(Fields.Fixed_day);
            else
            {
                Fixed_day = ((long)dr[_internalNameDictionary[Fields.Fixed_day]]);
                UnsetNull(Fields.Fixed_day);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Fixed_day);
        }
        if(HasField(_internalNameDictionary[Fields.Goal_promotion],dr))
        {
            if(dr[_internalNameDictionary[Fields.Goal_promotion]] == System.DBNull.Value) SetNull(Fields.Goal_promotion);
            else
            {
                Goal_promotion = ((long)dr[_internalNameDictionary[Fields.Goal_promotion]]);
                UnsetNull(Fields.Goal_promotion);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Goal_promotion);
        }
        if(HasField(_internalNameDictionary[Fields.Goal_relation],dr))
        {
            if(dr[_internalNameDictionary[Fields.Goal_relation]] == System.DBNull.Value) SetNull(Fields.Goal_relation);
            else
            {
                Goal_relation = ((long)dr[_internalNameDictionary[Fields.Goal_relation]]);
                UnsetNull(Fields.Goal_relation);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Goal_relation);
        }
        if(HasField(_internalNameDictionary[Fields.Hunger_per_hour],dr))
        {
            if(dr[_internalNameDictionary[Fields.Hunger_per_hour]] == System.DBNull.Value) SetNull(Fields.Hunger_per_hour);
            else
            {
                Hunger_per_hour = Convert.ToSingle(dr[_internalNameDictionary[Fields.Hunger_per_hour]]);
                UnsetNull(Fields.Hunger_per_hour);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Hunger_per_hour);
        }
        if(HasField(_internalNameDictionary[Fields.Level_req],dr))
        {
            if(dr[_internalNameDictionary[Fields.Level_req]] == System.DBNull.Value) SetNull(Fields.Level_req);
            else
            {
                Level_req = ((long)dr[_internalNameDictionary[Fields.Level_req]]);
                UnsetNull(Fields.Level_req);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Level_req);
        }
        if(HasField(_internalNameDictionary[Fields.Min_relation],dr))
        {
            if(dr[_internalNameDictionary[Fields.Min_relation]] == System.DBNull.Value) SetNull(Fields.Min_relation);
            else
            {
                Min_relation = ((long)dr[_internalNameDictionary[Fields.Min_relation]]);
                UnsetNull(Fields.Min_relation);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Min_relation);
        }
        if(HasField(_internalNameDictionary[Fields.Motivation_per_hour],dr))
        {
            if(dr[_internalNameDictionary[Fields.Motivation_per_hour]] == System.DBNull.Value) SetNull(Fields.Motivation_per_hour);
            else
            {
                Motivation_per_hour = Convert.ToSingle(dr[_internalNameDictionary[Fields.Motivation_per_hour]]);
                UnsetNull(Fields.Motivation_per_hour);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Motivation_per_hour);
        }
        if(HasField(_internalNameDictionary[Fields.Name_literal],dr))
        {
            // A DBNull name marks the field null without calling the setter, so _name_literal
            // keeps its previous value, which is null for a new object.
            if(dr[_internalNameDictionary[Fields.Name_literal]] == System.DBNull.Value) SetNull(Fields.Name_literal);
            else
            {
                // Assigned twice: first the raw string, then its TrimEnd result, so trailing
                // spaces or newlines in the stored text never reach callers.
                Name_literal = (string)dr[_internalNameDictionary[Fields.Name_literal]];
                Name_literal = Name_literal.TrimEnd();
                UnsetNull(Fields.Name_literal);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Name_literal);
        }
        if(HasField(_internalNameDictionary[Fields.Name_num_literals],dr))
        {
            if(dr[_internalNameDictionary[Fields.Name_num_literals]] == System.DBNull.Value) SetNull(Fields.Name_num_literals);
            else
            {
                Name_num_literals = ((long)dr[_internalNameDictionary[Fields.Name_num_literals]]);
                UnsetNull(Fields.Name_num_literals);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Name_num_literals);
        }
        if(HasField(_internalNameDictionary[Fields.Num_friends],dr))
        {
            if(dr[_internalNameDictionary[Fields.Num_friends]] == System.DBNull.Value) SetNull(Fields.Num_friends);
            else
            {
                Num_friends = ((long)dr[_internalNameDictionary[Fields.Num_friends]]);
                UnsetNull(Fields.Num_friends);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Num_friends);
        }
        if(HasField(_internalNameDictionary[Fields.Percent_professional],dr))
        {
            if(dr[_internalNameDictionary[Fields.Percent_professional]] == System.DBNull.Value) SetNull(Fields.Percent_professional);
            else
            {
                Percent_professional = ((long)dr[_internalNameDictionary[Fields.Percent_professional]]);
                UnsetNull(Fields.Percent_professional);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Percent_professional);
        }
        if(HasField(_internalNameDictionary[Fields.Regenerate],dr))
        {
            if(dr[_internalNameDictionary[Fields.Regenerate]] == System.DBNull.Value) SetNull(Fields.Regenerate);
            else
            {
                Regenerate = ((long)dr[_internalNameDictionary[Fields.Regenerate]]);
                UnsetNull(Fields.Regenerate);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Regenerate);
        }
        if(HasField(_internalNameDictionary[Fields.Social_per_hour],dr))
        {
            if(dr[_internalNameDictionary[Fields.Social_per_hour]] == System.DBNull.Value) SetNull(Fields.Social_per_hour);
            else
            {
                Social_per_hour = Convert.ToSingle(dr[_internalNameDictionary[Fields.Social_per_hour]]);
                UnsetNull(Fields.Social_per_hour);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Social_per_hour);
        }
        if(HasField(_internalNameDictionary[Fields.Time],dr))
        {
            if(dr[_internalNameDictionary[Fields.Time]] == System.DBNull.Value) SetNull(Fields.Time);
            else
            {
                Time = ((long)dr[_internalNameDictionary[Fields.Time]]);
                UnsetNull(Fields.Time);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Time);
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
        if(HasField(_internalNameDictionary[Fields.Weight_dresscode],dr))
        {
            if(dr[_internalNameDictionary[Fields.Weight_dresscode]] == System.DBNull.Value) SetNull(Fields.Weight_dresscode);
            else
            {
                Weight_dresscode = ((long)dr[_internalNameDictionary[Fields.Weight_dresscode]]);
                UnsetNull(Fields.Weight_dresscode);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Weight_dresscode);
        }
        if(HasField(_internalNameDictionary[Fields.Weight_promotion],dr))
        {
            if(dr[_internalNameDictionary[Fields.Weight_promotion]] == System.DBNull.Value) SetNull(Fields.Weight_promotion);
            else
            {
                Weight_promotion = ((long)dr[_internalNameDictionary[Fields.Weight_promotion]]);
                UnsetNull(Fields.Weight_promotion);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Weight_promotion);
        }
        if(HasField(_internalNameDictionary[Fields.Weight_relation],dr))
        {
            if(dr[_internalNameDictionary[Fields.Weight_relation]] == System.DBNull.Value) SetNull(Fields.Weight_relation);
            else
            {
                Weight_relation = ((long)dr[_internalNameDictionary[Fields.Weight_relation]]);
                UnsetNull(Fields.Weight_relation);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Weight_relation);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Linear scan over the reader's column names. The == test is an ordinal, case-sensitive
    /// comparison, so "Cost_base" would not match "cost_base". With a partial SELECT in Get, most
    /// of these checks return false.
    /// </summary>
    protected bool HasField(string fieldName, Mono.Data.Sqlite.SqliteDataReader reader)
    {
        for(int i=0;i<reader.FieldCount;i++)
            if(reader.GetName(i)==fieldName) return true;
        return false;
    }
    /// <summary>
    /// Checks the row's table schema rather than the row's value, so a present column holding
    /// DBNull still counts.
    /// </summary>
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }
    /// <summary>
    /// Reads the row with this id. With a null or empty list every column is selected; otherwise
    /// the listed columns follow the id column. Example: fields {Cost_base, Time} and id 7 give
    /// "SELECT [id],[cost_base],[time] FROM [event_data] WHERE id=7". Columns left out of the
    /// SELECT are flagged null but not read-only.
    /// </summary>
    protected void Get(long id, List<Fields> fields)
    {
        // Seed for Aggregate; the id column always comes first so that LayerGenPrimaryKey can be
        // read.
        string fieldString = "[id],";
        // Aggregate appends each name with a trailing comma and TrimEnd drops the final one; a
        // field listed twice appears twice in the SELECT.
        fieldString = fields == null || fields.Count == 0
            ? "*"
            : fields.Aggregate(fieldString, (current, f) => current + "[" + _internalNameDictionary[f] + "],").TrimEnd(new[] {','});

        // Example: id 12 with no field list gives SELECT * FROM [event_data] WHERE id=12.
        string strSQL = string.Format("SELECT {0} FROM [event_data] WHERE id={1}", fieldString, id);
        // The connection comes from DAO.SingletonConnection and is not disposed here; only the
        // command and the reader are.
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            cmd.Connection = cn;
            using(Mono.Data.Sqlite.SqliteDataReader reader = cmd.ExecuteReader())
            {
                // HasRows is checked before reading, so a missing id throws with the id in the
                // message instead of leaving every field at its default.
                if(!reader.HasRows) throw new DAO.RowNotFoundException("event_data: Could not find row with id of " + id);
                // Each row read overwrites the fields, so if more than one row came back the last
                // one would win.
                while (reader.Read())
                {
                     // The id column is read without a presence check because the SELECT always
                     // includes it, either by name or through *.
                     Id = (long)(reader[LayerGenPrimaryKey]);
                     UnsetNull(Fields.Id);
                    // A column absent from the result or holding NULL only flags the field null;
                    // unlike Fill, this path never sets _isReadOnly.
                    if(!HasField("cost_base",reader) || reader.IsDBNull(reader.GetOrdinal("cost_base"))) SetNull(Fields.Cost_base);
                    else
                    {
                         Cost_base = (long)(reader["cost_base"]);
                         UnsetNull(Fields.Cost_base);
                    }
                    if(!HasField("dresscode",reader) || reader.IsDBNull(reader.GetOrdinal("dresscode"))) SetNull(Fields.Dresscode);
                    else
                    {
                         Dresscode = (long)(reader["dresscode"]);
                         UnsetNull(Fields.Dresscode);
                    }
                    if(!HasField("dresscode_color",reader) || reader.IsDBNull(reader.GetOrdinal("dresscode_color"))) SetNull(Fields.Dresscode_color);
                    else
                    {
                         Dresscode_color = (long)(reader["dresscode_color"]);
                         UnsetNull(Fields.Dresscode_color);
                    }
                    if(!HasField("energy_per_hour",reader) || reader.IsDBNull(reader.GetOrdinal("energy_per_hour"))) SetNull(Fields.Energy_per_hour);
                    else
                    {
                         // This unboxing cast needs the reader's value to be a boxed Single, while
                         // Fill uses Convert.ToSingle for the same column; the other float columns
                         // below are read the same way as here.
                         Energy_per_hour = (float)(reader["energy_per_hour"]);
                         UnsetNull(Fields.Energy_per_hour);
                    }
                    if(!HasField("fame_max",reader) || reader.IsDBNull(reader.GetOrdinal("fame_max"))) SetNull(Fields.Fame_max);
                    else
                    {
                         Fame_max = (float)(reader["fame_max"]);
                         UnsetNull(Fields.Fame_max);
                    }
                    if(!HasField("fixed_day",reader) || reader.IsDBNull(reader.GetOrdinal("fixed_day"))) SetNull(Fields.Fixed_day);
                    else
                    {
                         Fixed_day = (long)(reader["fixed_day"]);
                         UnsetNull(Fields.Fixed_day);
                    }
                    if(!HasField("goal_promotion",reader) || reader.IsDBNull(reader.GetOrdinal("goal_promotion"))) SetNull(Fields.Goal_promotion);
                    else
                    {
                         Goal_promotion = (long)(reader["goal_promotion"]);
                         UnsetNull(Fields.Goal_promotion);
                    }
                    if(!HasField("goal_relation",reader) || reader.IsDBNull(reader.GetOrdinal("goal_relation"))) SetNull(Fields.Goal_relation);
                    else
                    {
                         Goal_relation = (long)(reader["goal_relation"]);
                         UnsetNull(Fields.Goal_relation);
                    }
                    if(!HasField("hunger_per_hour",reader) || reader.IsDBNull(reader.GetOrdinal("hunger_per_hour"))) SetNull(Fields.Hunger_per_hour);
                    else
                    {
                         Hunger_per_hour = (float)(reader["hunger_per_hour"]);
                         UnsetNull(Fields.Hunger_per_hour);
                    }
                    if(!HasField("level_req",reader) || reader.IsDBNull(reader.GetOrdinal("level_req"))) SetNull(Fields.Level_req);
                    else
                    {
                         Level_req = (long)(reader["level_req"]);
                         UnsetNull(Fields.Level_req);
                    }
                    if(!HasField("min_relation",reader) || reader.IsDBNull(reader.GetOrdinal("min_relation"))) SetNull(Fields.Min_relation);
                    else
                    {
                         Min_relation = (long)(reader["min_relation"]);
                         UnsetNull(Fields.Min_relation);
                    }
                    if(!HasField("motivation_per_hour",reader) || reader.IsDBNull(reader.GetOrdinal("motivation_per_hour"))) SetNull(Fields.Motivation_per_hour);
                    else
                    {
                         Motivation_per_hour = (float)(reader["motivation_per_hour"]);
                         UnsetNull(Fields.Motivation_per_hour);
                    }
                    if(!HasField("name_literal",reader) || reader.IsDBNull(reader.GetOrdinal("name_literal"))) SetNull(Fields.Name_literal);
                    else
                    {
                         // Trailing whitespace is trimmed just as in Fill, so both load paths
                         // produce the same string.
                         Name_literal = (string)(reader["name_literal"]);
                         Name_literal = Name_literal.TrimEnd();
                         UnsetNull(Fields.Name_literal);
                    }
                    if(!HasField("name_num_literals",reader) || reader.IsDBNull(reader.GetOrdinal("name_num_literals"))) SetNull(Fields.Name_num_literals);
                    else
                    {
                         Name_num_literals = (long)(reader["name_num_literals"]);
                         UnsetNull(Fields.Name_num_literals);
                    }
                    if(!HasField("num_friends",reader) || reader.IsDBNull(reader.GetOrdinal("num_friends"))) SetNull(Fields.Num_friends);
                    else
                    {
                         Num_friends = (long)(reader["num_friends"]);
                         UnsetNull(Fields.Num_friends);
                    }
                    if(!HasField("percent_professional",reader) || reader.IsDBNull(reader.GetOrdinal("percent_professional"))) SetNull(Fields.Percent_professional);
                    else
                    {
                         Percent_professional = (long)(reader["percent_professional"]);
                         UnsetNull(Fields.Percent_professional);
                    }
                    if(!HasField("regenerate",reader) || reader.IsDBNull(reader.GetOrdinal("regenerate"))) SetNull(Fields.Regenerate);
                    else
                    {
                         Regenerate = (long)(reader["regenerate"]);
                         UnsetNull(Fields.Regenerate);
                    }
                    if(!HasField("social_per_hour",reader) || reader.IsDBNull(reader.GetOrdinal("social_per_hour"))) SetNull(Fields.Social_per_hour);
                    else
                    {
                         Social_per_hour = (float)(reader["social_per_hour"]);
                         UnsetNull(Fields.Social_per_hour);
                    }
                    if(!HasField("time",reader) || reader.IsDBNull(reader.GetOrdinal("time"))) SetNull(Fields.Time);
                    else
                    {
                         Time = (long)(reader["time"]);
                         UnsetNull(Fields.Time);
                    }
                    if(!HasField("type",reader) || reader.IsDBNull(reader.GetOrdinal("type"))) SetNull(Fields.Type);
                    else
                    {
                         Type = (long)(reader["type"]);
                         UnsetNull(Fields.Type);
                    }
                    if(!HasField("weight_dresscode",reader) || reader.IsDBNull(reader.GetOrdinal("weight_dresscode"))) SetNull(Fields.Weight_dresscode);
                    else
                    {
                         Weight_dresscode = (long)(reader["weight_dresscode"]);
                         UnsetNull(Fields.Weight_dresscode);
                    }
                    if(!HasField("weight_promotion",reader) || reader.IsDBNull(reader.GetOrdinal("weight_promotion"))) SetNull(Fields.Weight_promotion);
                    else
                    {
                         Weight_promotion = (long)(reader["weight_promotion"]);
                         UnsetNull(Fields.Weight_promotion);
                    }
                    if(!HasField("weight_relation",reader) || reader.IsDBNull(reader.GetOrdinal("weight_relation"))) SetNull(Fields.Weight_relation);
                    else
                    {
                         Weight_relation = (long)(reader["weight_relation"]);
                         UnsetNull(Fields.Weight_relation);
                    }
                }
                // Cleared after the loop because every setter call above marked the object dirty;
                // without this a freshly loaded object would look changed.
                _isDirty = false;
            }
        }
    }
    /// <summary>
    /// Loads every column; this is the only way the constructor reaches Get.
    /// </summary>
    void Get(long id)
    {
        Get(id, null);
    }
    void UnsetNull(Fields field)
    {
        _nullDictionary[field] = false;
    }
    void SetNull(Fields field)
    {
         // Marking a field null counts as a change, so it also makes the object dirty.
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// After a partial Get, the fields that were not selected report true.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Static Methods
    /// <summary>
    /// Returns every event_data row as a DataTable through GetBySqlStatement with no arguments.
    /// </summary>
    static internal System.Data.DataTable GetAll()
    {
        return GetBySqlStatement("SELECT * FROM [event_data]");
    }
    static internal System.Data.DataTable GetBySqlStatement(string sql, params object[] sqlParams)
    {
        int i=0;
        // i follows the placeholder index of every argument, and j advances only for strings, so
        // parameter names have no gaps.
        int j=1;
        Dictionary<string,string> hashTable = new Dictionary<string,string>();
        foreach(object o in sqlParams)
        {
            if(o is string)
            {
                // The quoted form must be replaced before the bare one, or the quotes would remain
                // around @valN and make it a literal.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // Invariant culture keeps a decimal point in numbers such as 0.25, whatever the
                // current culture is.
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
                // Each string argument is bound as a parameter; AddWithValue infers its type from
                // the value.
                cmd.Parameters.AddWithValue(pair.Key,pair.Value);
            }
            using(Mono.Data.Sqlite.SqliteDataAdapter adapter = new Mono.Data.Sqlite.SqliteDataAdapter())
            {
                using(System.Data.DataSet ds = new System.Data.DataSet())
                {
                    adapter.SelectCommand=cmd;
                    // Fill runs the query; the first result table is returned, or null when the
                    // statement yields none.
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
