/*
 * Maps a decoration_item row to an object, filled either from a DataRow by Fill or by querying the
 * table for an id with Get. Both paths copy each column through the property setters, which set
 * _isDirty and clear the column's null flag. Both paths then leave _isDirty false, so a loaded
 * object starts clean. IsNull reports, per field, whether the last load or assignment left it
 * null. GetAll and GetBySqlStatement return DataTables whose rows have the columns Fill reads.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using System.Linq;
using Fields = DAO.Decoration_item.Fields;
[System.Serializable]
abstract public class Decoration_item
{
    #region Private Constants
    /// <summary>
    /// Name of the key column, which Get reads to fill Id.
    /// </summary>
    protected const string LayerGenPrimaryKey = "id";
    #endregion
    #region Private Fields and Initialization
    private long _id;
    private long _buy_location;
    private string _image_path;
    private long _level;
    private long _num_house;
    private float _price;
    /// <summary>
    /// Set by the setters and SetNull, then cleared by Get and by the DataRow constructor once
    /// loading ends.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    protected bool _isUpdate;
    /// <summary>
    /// Only Fill sets this, when a DataRow lacks one of the six columns. Get leaves it unchanged
    /// even when it loads only some fields.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Every field starts as null and is flipped by the setters, Fill and Get. IsNull reads this
    /// dictionary directly, so each of the six keys must stay present.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Buy_location,true },
        {Fields.Image_path,true },
        {Fields.Level,true },
        {Fields.Num_house,true },
        {Fields.Price,true }
    };
    /// <summary>
    /// Column names Fill uses for DataRow lookup and Get uses to build its column list.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Buy_location,"buy_location" },
        {Fields.Image_path,"image_path" },
        {Fields.Level,"level" },
        {Fields.Num_house,"num_house" },
        {Fields.Price,"price" }
    };
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Loads the row with this id at once through Get, which throws RowNotFoundException when no
    /// row matches. Get clears _isDirty again after its setters run.
    /// </summary>
    protected Decoration_item(long id)
    {
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Get(id);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Builds the object from a DataRow that was already fetched, for example one from GetAll,
    /// without querying the table again.
    /// </summary>
    protected Decoration_item(System.Data.DataRow dr)
    {
        _isUpdate=true;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Fill(dr);
        // Fill set _isDirty through the setters, so it is cleared here to mark the object as
        // unchanged since loading.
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
        // Does not touch the null flag, so both loaders call UnsetNull(Fields.Id) after assigning
        // it.
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    public virtual long Buy_location
    {
        get
        {
            return _buy_location;
        }
        set
        {
            _buy_location=value;
            _isDirty=true;
            UnsetNull(Fields.Buy_location);
        }
    }
    public virtual string Image_path
    {
        get
        {
            return _image_path;
        }
        set
        {
            _image_path=value;
            _isDirty=true;
            // Assigning null marks the field null, so IsNull(Fields.Image_path) follows the value.
            // Every other setter can only clear the flag.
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
    public virtual long Level
    {
        get
        {
            return _level;
        }
        set
        {
            _level=value;
            _isDirty=true;
            UnsetNull(Fields.Level);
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
    #endregion
    #region Public Methods
    /// <summary>
    /// Copies each column of the row. A DBNull value sets the null flag, and a present value goes
    /// through its setter. A column missing from the table marks the field null and makes the
    /// object read-only. Example: a row holding only id and price loads those two and sets
    /// _isReadOnly.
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
        if(HasField(_internalNameDictionary[Fields.Buy_location],dr))
        {
            if(dr[_internalNameDictionary[Fields.Buy_location]] == System.DBNull.Value) SetNull(Fields.Buy_location);
            else
            {
                Buy_location = ((long)dr[_internalNameDictionary[Fields.Buy_location]]);
                UnsetNull(Fields.Buy_location);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Buy_location);
        }
        if(HasField(_internalNameDictionary[Fields.Image_path],dr))
        {
            if(dr[_internalNameDictionary[Fields.Image_path]] == System.DBNull.Value) SetNull(Fields.Image_path);
            else
            {
                Image_path = (string)dr[_internalNameDictionary[Fields.Image_path]];
                // Trailing whitespace is trimmed off the stored path. The trimmed string is
                // assigned again through the setter.
                Image_path = Image_path.TrimEnd();
                UnsetNull(Fields.Image_path);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Image_path);
        }
        if(HasField(_internalNameDictionary[Fields.Level],dr))
        {
            if(dr[_internalNameDictionary[Fields.Level]] == System.DBNull.Value) SetNull(Fields.Level);
            else
            {
                Level = ((long)dr[_internalNameDictionary[Fields.Level]]);
                UnsetNull(Fields.Level);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Level);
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
                // Convert.ToSingle accepts any numeric column type, such as a double, when it
                // produces the float price.
                Price = Convert.ToSingle(dr[_internalNameDictionary[Fields.Price]]);
                UnsetNull(Fields.Price);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Price);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Scans the reader's result columns and compares names exactly, so the match is
    /// case-sensitive. Get needs this because a partial select returns only some columns.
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
    /// Selects one row by id. With fields null or empty it reads every column; otherwise it reads
    /// [id] plus the listed columns. Example: fields {Level, Price} and id 7 give "SELECT
    /// [id],[level],[price] FROM [decoration_item] WHERE id=7". A column that is missing from the
    /// result or holds DBNull is marked null; any other goes through its setter.
    /// </summary>
    protected void Get(long id, List<Fields> fields)
    {
        string fieldString = "[id],";
        fieldString = fields == null || fields.Count == 0
            ? "*"
            : fields.Aggregate(fieldString, (current, f) => current + "[" + _internalNameDictionary[f] + "],").TrimEnd(new[] {','});

        // The id is a long formatted straight into the SQL text; no parameter is bound.
        string strSQL = string.Format("SELECT {0} FROM [decoration_item] WHERE id={1}", fieldString, id);
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            cmd.Connection = cn;
            using(Mono.Data.Sqlite.SqliteDataReader reader = cmd.ExecuteReader())
            {
                // No matching row throws before anything is assigned, so the fields keep their
                // initial values.
                if(!reader.HasRows) throw new DAO.RowNotFoundException("decoration_item: Could not find row with id of " + id);
                // If several rows matched, each would overwrite the fields in turn and the last
                // row would win.
                while (reader.Read())
                {
                     Id = (long)(reader[LayerGenPrimaryKey]);
                     UnsetNull(Fields.Id);
                    // HasField is tested first because GetOrdinal needs the column to exist in the
                    // result.
                    if(!HasField("buy_location",reader) || reader.IsDBNull(reader.GetOrdinal("buy_location"))) SetNull(Fields.Buy_location);
                    else
                    {
                         Buy_location = (long)(reader["buy_location"]);
                         UnsetNull(Fields.Buy_location);
                    }
                    if(!HasField("image_path",reader) || reader.IsDBNull(reader.GetOrdinal("image_path"))) SetNull(Fields.Image_path);
                    else
                    {
                         Image_path = (string)(reader["image_path"]);
                         Image_path = Image_path.TrimEnd();
                         UnsetNull(Fields.Image_path);
                    }
                    if(!HasField("level",reader) || reader.IsDBNull(reader.GetOrdinal("level"))) SetNull(Fields.Level);
                    else
                    {
                         Level = (long)(reader["level"]);
                         UnsetNull(Fields.Level);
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
                }
                // Clears the dirty flag set by the setters and SetNull during the read, so a
                // loaded object starts unchanged.
                _isDirty = false;
            }
        }
    }
    /// <summary>
    /// Loads every column; the DataRow constructor's counterpart for loading by key.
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
         // Marking a field null also sets _isDirty, which the loaders clear when they finish.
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
    /// Returns every decoration_item row as one table, or null if the command yields no table.
    /// </summary>
    static internal System.Data.DataTable GetAll()
    {
        return GetBySqlStatement("SELECT * FROM [decoration_item]");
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
                // The quoted form is replaced first so the quotes around a string placeholder
                // disappear along with it.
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
                    // Returns the first result table; falls through to null only when the command
                    // produced no table.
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
