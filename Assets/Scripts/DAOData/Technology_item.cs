/*
 * Maps one row of the technology_item SQLite table to an object with per-field null flags and a
 * dirty flag. An instance is loaded in one of two ways. By id, Get builds a SELECT for that id and
 * copies each column from a data reader. From an existing DataRow, Fill copies the columns. Both
 * paths route values through the property setters, which raise the dirty flag and clear null
 * flags, and both then reset the dirty flag so a freshly loaded object reads as unchanged. A
 * DataRow missing a column marks the object read-only, whereas Get treats absent columns as null.
 * The static GetAll and GetBySqlStatement return raw DataTables.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using System.Linq;
using Fields = DAO.Technology_item.Fields;
[System.Serializable]
abstract public class Technology_item
{
    #region Private Constants
    /// <summary>
    /// Name of the column Get reads the primary key from.
    /// </summary>
    protected const string LayerGenPrimaryKey = "id";
    #endregion
    #region Private Fields and Initialization
    private long _id;
    private string _image_path;
    private long _model;
    private long _model_level;
    private long _num_house;
    /// <summary>
    /// The only floating-point field; all other numeric fields are long.
    /// </summary>
    private float _price;
    private long _reward_audio;
    private long _reward_edition;
    private long _reward_effects;
    private long _reward_interpret;
    private long _reward_rendering;
    private long _reward_script;
    private long _special_feature_1;
    private long _special_feature_2;
    /// <summary>
    /// Raised by every setter and by SetNull. Get and the DataRow constructor clear it once loading
    /// ends.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// Both constructors set this to true, since every instance here comes from an existing row.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Set only by Fill, when the DataRow lacks one of the fourteen columns. Get never sets it.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// All fourteen fields start flagged null until a load or a setter clears them.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Image_path,true },
        {Fields.Model,true },
        {Fields.Model_level,true },
        {Fields.Num_house,true },
        {Fields.Price,true },
        {Fields.Reward_audio,true },
        {Fields.Reward_edition,true },
        {Fields.Reward_effects,true },
        {Fields.Reward_interpret,true },
        {Fields.Reward_rendering,true },
        {Fields.Reward_script,true },
        {Fields.Special_feature_1,true },
        {Fields.Special_feature_2,true }
    };
    /// <summary>
    /// Column names used by Fill for DataRow lookups and by Get to build a partial column list.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Image_path,"image_path" },
        {Fields.Model,"model" },
        {Fields.Model_level,"model_level" },
        {Fields.Num_house,"num_house" },
        {Fields.Price,"price" },
        {Fields.Reward_audio,"reward_audio" },
        {Fields.Reward_edition,"reward_edition" },
        {Fields.Reward_effects,"reward_effects" },
        {Fields.Reward_interpret,"reward_interpret" },
        {Fields.Reward_rendering,"reward_rendering" },
        {Fields.Reward_script,"reward_script" },
        {Fields.Special_feature_1,"special_feature_1" },
        {Fields.Special_feature_2,"special_feature_2" }
    };
    /// <summary>
    /// The id as loaded, recorded after each constructor finishes.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Queries the row with this id and fills every column, with a RowNotFoundException from Get
    /// when no row has that id. The old key is taken after Get, so it holds the loaded id. Get has
    /// already cleared the dirty flag by then.
    /// </summary>
    protected Technology_item(long id)
    {
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Get(id);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Loads from a row that was already fetched, for example one from GetAll. The dirty flag is
    /// cleared only after Fill, because Fill writes through setters that raise it.
    /// </summary>
    protected Technology_item(System.Data.DataRow dr)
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
        // Protected, so only loading code in this class or a subclass assigns the id. Unlike the
        // other setters it does not touch the null flag, so callers clear it themselves.
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    public virtual string Image_path
    {
        get
        {
            return _image_path;
        }
        // Unlike the numeric setters, this one maps a null string to the null flag, so assigning
        // null and loading DBNull end in the same state.
        set
        {
            _image_path=value;
            _isDirty=true;
            if(value == null)
            {
                SetNull(Fields.Image_path);
            }
            else
            {
                UnsetNull(Fields.Image_path);
            }
        }
    }
    public virtual long Model
    {
        get
        {
            return _model;
        }
        set
        {
            _model=value;
            _isDirty=true;
            UnsetNull(Fields.Model);
        }
    }
    public virtual long Model_level
    {
        get
        {
            return _model_level;
        }
        set
        {
            _model_level=value;
            _isDirty=true;
            UnsetNull(Fields.Model_level);
        }
    }
    public virtual long Num_house
    {
        get
        {
            return _num_house;
        }
        set
        {
            _num_house=value;
            _isDirty=true;
            UnsetNull(Fields.Num_house);
        }
    }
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
    public virtual long Reward_audio
    {
        get
        {
            return _reward_audio;
        }
        set
        {
            _reward_audio=value;
            _isDirty=true;
            UnsetNull(Fields.Reward_audio);
        }
    }
    public virtual long Reward_edition
    {
        get
        {
            return _reward_edition;
        }
        set
        {
            _reward_edition=value;
            _isDirty=true;
            UnsetNull(Fields.Reward_edition);
        }
    }
    public virtual long Reward_effects
    {
        get
        {
            return _reward_effects;
        }
        set
        {
            _reward_effects=value;
            _isDirty=true;
            UnsetNull(Fields.Reward_effects);
        }
    }
    public virtual long Reward_interpret
    {
        get
        {
            return _reward_interpret;
        }
        set
        {
            _reward_interpret=value;
            _isDirty=true;
            UnsetNull(Fields.Reward_interpret);
        }
    }
    public virtual long Reward_rendering
    {
        get
        {
            return _reward_rendering;
        }
        set
        {
            _reward_rendering=value;
            _isDirty=true;
            UnsetNull(Fields.Reward_rendering);
        }
    }
    public virtual long Reward_script
    {
        get
        {
            return _reward_script;
        }
        set
        {
            _reward_script=value;
            _isDirty=true;
            UnsetNull(Fields.Reward_script);
        }
    }
    public virtual long Special_feature_1
    {
        get
        {
            return _special_feature_1;
        }
        set
        {
            _special_feature_1=value;
            _isDirty=true;
            UnsetNull(Fields.Special_feature_1);
        }
    }
    public virtual long Special_feature_2
    {
        get
        {
            return _special_feature_2;
        }
        set
        {
            _special_feature_2=value;
            _isDirty=true;
            UnsetNull(Fields.Special_feature_2);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Copies all fourteen columns from the row using the same pattern for each. A missing column
    /// sets read-only and null, DBNull sets null, and any other value is converted and stored
    /// through its property. A single absent column is enough to make the whole object read-only.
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
        if(HasField(_internalNameDictionary[Fields.Image_path],dr))
        {
            if(dr[_internalNameDictionary[Fields.Image_path]] == System.DBNull.Value) SetNull(Fields.Image_path);
            else
            {
                Image_path = (string)dr[_internalNameDictionary[Fields.Image_path]];
                // Trailing whitespace is stripped from the stored path, so "icons/a.png  " is kept
                // as "icons/a.png". The setter runs twice here, which only repeats the dirty and
                // null-flag updates.
                Image_path = Image_path.TrimEnd();
                UnsetNull(Fields.Image_path);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Image_path);
        }
        if(HasField(_internalNameDictionary[Fields.Model],dr))
        {
            if(dr[_internalNameDictionary[Fields.Model]] == System.DBNull.Value) SetNull(Fields.Model);
            else
            {
                Model = ((long)dr[_internalNameDictionary[Fields.Model]]);
                UnsetNull(Fields.Model);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Model);
        }
        if(HasField(_internalNameDictionary[Fields.Model_level],dr))
        {
            if(dr[_internalNameDictionary[Fields.Model_level]] == System.DBNull.Value) SetNull(Fields.Model_level);
            else
            {
                Model_level = ((long)dr[_internalNameDictionary[Fields.Model_level]]);
                UnsetNull(Fields.Model_level);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Model_level);
        }
        if(HasField(_internalNameDictionary[Fields.Num_house],dr))
        {
            if(dr[_internalNameDictionary[Fields.Num_house]] == System.DBNull.Value) SetNull(Fields.Num_house);
            else
            {
                Num_house = ((long)dr[_internalNameDictionary[Fields.Num_house]]);
                UnsetNull(Fields.Num_house);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Num_house);
        }
        if(HasField(_internalNameDictionary[Fields.Price],dr))
        {
            if(dr[_internalNameDictionary[Fields.Price]] == System.DBNull.Value) SetNull(Fields.Price);
            else
            {
                // Uses Convert.ToSingle, so any numeric type the column yields, such as a double,
                // is narrowed to float.
                Price = Convert.ToSingle(dr[_internalNameDictionary[Fields.Price]]);
                UnsetNull(Fields.Price);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Price);
        }
        if(HasField(_internalNameDictionary[Fields.Reward_audio],dr))
        {
            if(dr[_internalNameDictionary[Fields.Reward_audio]] == System.DBNull.Value) SetNull(Fields.Reward_audio);
            else
            {
                Reward_audio = ((long)dr[_internalNameDictionary[Fields.Reward_audio]]);
                UnsetNull(Fields.Reward_audio);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Reward_audio);
        }
        if(HasField(_internalNameDictionary[Fields.Reward_edition],dr))
        {
            if(dr[_internalNameDictionary[Fields.Reward_edition]] == System.DBNull.Value) SetNull(Fields.Reward_edition);
            else
            {
                Reward_edition = ((long)dr[_internalNameDictionary[Fields.Reward_edition]]);
                UnsetNull(Fields.Reward_edition);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Reward_edition);
        }
        if(HasField(_internalNameDictionary[Fields.Reward_effects],dr))
        {
            if(dr[_internalNameDictionary[Fields.Reward_effects]] == System.DBNull.Value) SetNull(Fields.Reward_effects);
            else
            {
                Reward_effects = ((long)dr[_internalNameDictionary[Fields.Reward_effects]]);
                UnsetNull(Fields.Reward_effects);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Reward_effects);
        }
        if(HasField(_internalNameDictionary[Fields.Reward_interpret],dr))
        {
            if(dr[_internalNameDictionary[Fields.Reward_interpret]] == System.DBNull.Value) SetNull(Fields.Reward_interpret);
            else
            {
                Reward_interpret = ((long)dr[_internalNameDictionary[Fields.Reward_interpret]]);
                UnsetNull(Fields.Reward_interpret);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Reward_interpret);
        }
        if(HasField(_internalNameDictionary[Fields.Reward_rendering],dr))
        {
            if(dr[_internalNameDictionary[Fields.Reward_rendering]] == System.DBNull.Value) SetNull(Fields.Reward_rendering);
            else
            {
                Reward_rendering = ((long)dr[_internalNameDictionary[Fields.Reward_rendering]]);
                UnsetNull(Fields.Reward_rendering);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Reward_rendering);
        }
        if(HasField(_internalNameDictionary[Fields.Reward_script],dr))
        {
            if(dr[_internalNameDictionary[Fields.Reward_script]] == System.DBNull.Value) SetNull(Fields.Reward_script);
            else
            {
                Reward_script = ((long)dr[_internalNameDictionary[Fields.Reward_script]]);
                UnsetNull(Fields.Reward_script);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Reward_script);
        }
        if(HasField(_internalNameDictionary[Fields.Special_feature_1],dr))
        {
            if(dr[_internalNameDictionary[Fields.Special_feature_1]] == System.DBNull.Value) SetNull(Fields.Special_feature_1);
            else
            {
                Special_feature_1 = ((long)dr[_internalNameDictionary[Fields.Special_feature_1]]);
                UnsetNull(Fields.Special_feature_1);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Special_feature_1);
        }
        // Last column in the sequence. By this point every field has either a value or a null
        // flag, and _isReadOnly reflects whether any column was missing.
        if(HasField(_internalNameDictionary[Fields.Special_feature_2],dr))
        {
            if(dr[_internalNameDictionary[Fields.Special_feature_2]] == System.DBNull.Value) SetNull(Fields.Special_feature_2);
            else
            {
                Special_feature_2 = ((long)dr[_internalNameDictionary[Fields.Special_feature_2]]);
                UnsetNull(Fields.Special_feature_2);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Special_feature_2);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Scans the reader's column names in order with an exact, case-sensitive comparison. Get calls
    /// it once per column for each row, so each row costs thirteen scans.
    /// </summary>
    protected bool HasField(string fieldName, Mono.Data.Sqlite.SqliteDataReader reader)
    {
        for(int i=0;i<reader.FieldCount;i++)
            if(reader.GetName(i)==fieldName) return true;
        return false;
    }
    /// <summary>
    /// True when the row's table has a column of this name.
    /// </summary>
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }
    /// <summary>
    /// Loads the row with this id, reading either all columns or only the listed fields. Any field
    /// whose column is not selected ends up flagged null. Throws RowNotFoundException when the id
    /// matches nothing.
    /// </summary>
    protected void Get(long id, List<Fields> fields)
    {
        string fieldString = "[id],";
        // A null or empty list selects every column with *. Otherwise the list is [id] followed by
        // each bracketed column name, with the trailing comma trimmed. Example: fields {Model,
        // Price} gives "[id],[model],[price]".
        fieldString = fields == null || fields.Count == 0
            ? "*"
            : fields.Aggregate(fieldString, (current, f) => current + "[" + _internalNameDictionary[f] + "],").TrimEnd(new[] {','});

        // The id is a long, so it is written into the statement as plain digits. Example: id 7
        // with fields {Model} gives "SELECT [id],[model] FROM [technology_item] WHERE id=7".
        string strSQL = string.Format("SELECT {0} FROM [technology_item] WHERE id={1}", fieldString, id);
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            cmd.Connection = cn;
            using(Mono.Data.Sqlite.SqliteDataReader reader = cmd.ExecuteReader())
            {
                // An id with no matching row fails here, before any field is touched.
                if(!reader.HasRows) throw new DAO.RowNotFoundException("technology_item: Could not find row with id of " + id);
                // Each row returned overwrites the fields in turn, so with more than one match the
                // last row read wins.
                while (reader.Read())
                {
                     // The column list always starts with [id] or is *, so this column is always
                     // present in the result.
                     Id = (long)(reader[LayerGenPrimaryKey]);
                     UnsetNull(Fields.Id);
                    // A column is flagged null when the reader lacks it, as with a partial field
                    // list, or when its value is DBNull. This path never sets the read-only flag.
                    if(!HasField("image_path",reader) || reader.IsDBNull(reader.GetOrdinal("image_path"))) SetNull(Fields.Image_path);
                    else
                    {
                         Image_path = (string)(reader["image_path"]);
                         Image_path = Image_path.TrimEnd();
                         UnsetNull(Fields.Image_path);
                    }
                    if(!HasField("model",reader) || reader.IsDBNull(reader.GetOrdinal("model"))) SetNull(Fields.Model);
                    else
                    {
                         Model = (long)(reader["model"]);
                         UnsetNull(Fields.Model);
                    }
                    if(!HasField("model_level",reader) || reader.IsDBNull(reader.GetOrdinal("model_level"))) SetNull(Fields.Model_level);
                    else
                    {
                         Model_level = (long)(reader["model_level"]);
                         UnsetNull(Fields.Model_level);
                    }
                    if(!HasField("num_house",reader) || reader.IsDBNull(reader.GetOrdinal("num_house"))) SetNull(Fields.Num_house);
                    else
                    {
                         Num_house = (long)(reader["num_house"]);
                         UnsetNull(Fields.Num_house);
                    }
                    if(!HasField("price",reader) || reader.IsDBNull(reader.GetOrdinal("price"))) SetNull(Fields.Price);
                    else
                    {
                         Price = (float)(reader["price"]);
                         UnsetNull(Fields.Price);
                    }
                    if(!HasField("reward_audio",reader) || reader.IsDBNull(reader.GetOrdinal("reward_audio"))) SetNull(Fields.Reward_audio);
                    else
                    {
                         Reward_audio = (long)(reader["reward_audio"]);
                         UnsetNull(Fields.Reward_audio);
                    }
                    if(!HasField("reward_edition",reader) || reader.IsDBNull(reader.GetOrdinal("reward_edition"))) SetNull(Fields.Reward_edition);
                    else
                    {
                         Reward_edition = (long)(reader["reward_edition"]);
                         UnsetNull(Fields.Reward_edition);
                    }
                    if(!HasField("reward_effects",reader) || reader.IsDBNull(reader.GetOrdinal("reward_effects"))) SetNull(Fields.Reward_effects);
                    else
                    {
                         Reward_effects = (long)(reader["reward_effects"]);
                         UnsetNull(Fields.Reward_effects);
                    }
                    if(!HasField("reward_interpret",reader) || reader.IsDBNull(reader.GetOrdinal("reward_interpret"))) SetNull(Fields.Reward_interpret);
                    else
                    {
                         Reward_interpret = (long)(reader["reward_interpret"]);
                         UnsetNull(Fields.Reward_interpret);
                    }
                    if(!HasField("reward_rendering",reader) || reader.IsDBNull(reader.GetOrdinal("reward_rendering"))) SetNull(Fields.Reward_rendering);
                    else
                    {
                         Reward_rendering = (long)(reader["reward_rendering"]);
                         UnsetNull(Fields.Reward_rendering);
                    }
                    if(!HasField("reward_script",reader) || reader.IsDBNull(reader.GetOrdinal("reward_script"))) SetNull(Fields.Reward_script);
                    else
                    {
                         Reward_script = (long)(reader["reward_script"]);
                         UnsetNull(Fields.Reward_script);
                    }
                    if(!HasField("special_feature_1",reader) || reader.IsDBNull(reader.GetOrdinal("special_feature_1"))) SetNull(Fields.Special_feature_1);
                    else
                    {
                         Special_feature_1 = (long)(reader["special_feature_1"]);
                         UnsetNull(Fields.Special_feature_1);
                    }
                    if(!HasField("special_feature_2",reader) || reader.IsDBNull(reader.GetOrdinal("special_feature_2"))) SetNull(Fields.Special_feature_2);
                    else
                    {
                         Special_feature_2 = (long)(reader["special_feature_2"]);
                         UnsetNull(Fields.Special_feature_2);
                    }
                }
                // Reset after the loop because the setters and SetNull calls above marked the
                // object dirty. Without it, a freshly loaded object would report changes it never
                // had.
                _isDirty = false;
            }
        }
    }
    /// <summary>
    /// Loads every column, since a null field list selects *.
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
         // Setting a field to null counts as a change.
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// Reports the null flag rather than the value, because a null numeric field still returns its
    /// last stored value, or 0 if it was never set.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Static Methods
    /// <summary>
    /// Reads the whole table with no filter, through the placeholder expansion below with no
    /// arguments.
    /// </summary>
    static internal System.Data.DataTable GetAll()
    {
        return GetBySqlStatement("SELECT * FROM [technology_item]");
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
        // Reads the connection string from Universal at call time, since no instance exists here.
        // Only the command, adapter and DataSet are disposed in this method.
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
                    if(ds.Tables.Count>0)
                    {
                        return ds.Tables[0];
                    }
                }
            }  
        }
        // Reached only when the query produced no result table.
        return null;
    }
    #endregion
}
}
