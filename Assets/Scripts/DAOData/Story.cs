/*
 * Maps one row of the SQLite table story onto an abstract object whose id and fourteen data
 * columns are exposed as properties. The object is loaded either by id through a SqliteDataReader
 * or from a DataRow, and is written back with Save or removed with Delete. Each public setter
 * raises _isDirty and clears that field's entry in _nullDictionary; Save uses those flags to skip
 * clean objects, to pick INSERT or UPDATE through _isUpdate, and to send 0 for fields still
 * flagged null. Constructors run Get or Fill before capturing _oldPrimaryKeyValue, because that
 * key becomes the WHERE target of later updates. With a concurrency option other than Ignore, a
 * byte snapshot of all fields is taken after each load and save, and it is compared against a
 * fresh load before any update is written.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using System.Linq;
using Fields = DAO.Story.Fields;
using ConcurrencyOptions = DAO.Story.ConcurrencyOptions;
/// <summary>
/// The class is abstract, so instances come only from subclasses; IsDataEqual constructs a
/// DAO.Story and passes it to GetSerializedObject as a Story.
/// </summary>
[System.Serializable]
abstract public class Story
{
    #region Private Constants
    protected const string LayerGenTableName = "story";
    protected const string LayerGenTableNameDelimited = "[story]";
    /// <summary>
    /// Get reads the key back from the reader through this name, but the SQL text elsewhere spells
    /// [story] and id literally, so renaming the table or key means editing those strings as well.
    /// </summary>
    protected const string LayerGenPrimaryKey = "id";
    #endregion
    #region Private Fields and Initialization
    /// <summary>
    /// Backing fields for the properties. They keep their last value even while the field is
    /// flagged null, and Save sends 0 for a flagged field rather than reading its backing value.
    /// </summary>
    private long _id;
    private long _type;
    private long _id_savegame;
    private long _id_channel;
    private long _id_youtuber;
    private long _param1;
    private long _param2;
    private long _param3;
    /// <summary>
    /// Both date columns are held as float. Fill converts the row value with Convert.ToSingle,
    /// while Get unboxes the reader value directly as float.
    /// </summary>
    private float _creation_date;
    private float _finish_date;
    private long _complete;
    private long _money;
    private long _experience;
    private long _min_views;
    private long _min_subs;
    /// <summary>
    /// Raised by every setter, including the protected Id setter, and by SetNull. Save returns
    /// without touching the database while it is false; Get, Save, Delete and the DataRow
    /// constructors lower it again.
    /// </summary>
    private bool _isDirty;
    /// <summary>
    /// Connection string used by Get, Save and Delete. Every constructor copies it from the
    /// initializer below, which runs before any constructor body; the static GetBySqlStatement asks
    /// Universal for its own copy instead.
    /// </summary>
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// Makes Save choose UPDATE over INSERT. It is true after a load or a successful insert, and
    /// false for new objects and after Delete.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Set when only some columns were loaded, either through a non-empty field list or through a
    /// DataRow that lacks a column. Save then throws on a dirty object instead of writing all
    /// fourteen columns.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Snapshot of all field values in GetSerializedObject's layout, compared in IsDataEqual. It is
    /// refreshed after each load and save only when concurrency is not Ignore, and under Ignore it
    /// stays null.
    /// </summary>
    byte[] _concurrencyArray;
    /// <summary>
    /// Fixed at construction. Any value other than Ignore turns on the snapshot and the comparison
    /// before each update.
    /// </summary>
    private readonly ConcurrencyOptions _concurrency;
    /// <summary>
    /// True means the field holds no database value. Every entry starts true, so a new object
    /// counts as all-null until a setter or a load clears the flag, and Save reads these flags to
    /// decide between 0 and the backing value.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Type,true },
        {Fields.Id_savegame,true },
        {Fields.Id_channel,true },
        {Fields.Id_youtuber,true },
        {Fields.Param1,true },
        {Fields.Param2,true },
        {Fields.Param3,true },
        {Fields.Creation_date,true },
        {Fields.Finish_date,true },
        {Fields.Complete,true },
        {Fields.Money,true },
        {Fields.Experience,true },
        {Fields.Min_views,true },
        {Fields.Min_subs,true }
    };
    /// <summary>
    /// Column name for each field, used by Fill and by the field-list SELECT in Get, so it must
    /// match the table's actual column names.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Type,"type" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Id_channel,"id_channel" },
        {Fields.Id_youtuber,"id_youtuber" },
        {Fields.Param1,"param1" },
        {Fields.Param2,"param2" },
        {Fields.Param3,"param3" },
        {Fields.Creation_date,"creation_date" },
        {Fields.Finish_date,"finish_date" },
        {Fields.Complete,"complete" },
        {Fields.Money,"money" },
        {Fields.Experience,"experience" },
        {Fields.Min_views,"min_views" },
        {Fields.Min_subs,"min_subs" }
    };
    /// <summary>
    /// Key the row had when it was loaded or last saved. The UPDATE's WHERE clause uses it, so it
    /// must be captured after Get or Fill has set _id.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// New unsaved object: with _isUpdate false, the first Save is an INSERT. _id is still 0 when
    /// it is copied into _oldPrimaryKeyValue, and the generated rowid replaces it on insert.
    /// </summary>
    protected Story()
    {
        _concurrency = ConcurrencyOptions.Ignore;
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Loads the full row at once. Get throws DAO.RowNotFoundException when the id is absent, so
    /// construction fails rather than yielding an empty object.
    /// </summary>
    protected Story(long id)
    {
        _concurrency = ConcurrencyOptions.Ignore;
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Get(id);
        _oldPrimaryKeyValue = _id;
    }
    protected Story(long id, List<Fields> fields)
    {
        _concurrency = ConcurrencyOptions.Ignore;
        _isUpdate=true;
        _isDirty=false;
        // A non-empty field list means a partial load, which makes the object read-only for Save;
        // a null or empty list loads every column and the object stays writable. For example,
        // fields {Type, Money} gives a read-only object even though Id, Type and Money are filled.
        _isReadOnly = fields != null && fields.Count > 0;
        _connectionString = ConnectionString;
        Get(id, fields);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Builds the object from a row already fetched, such as one from GetAll or GetBySqlStatement.
    /// </summary>
    protected Story(System.Data.DataRow dr)
    {
        _concurrency = ConcurrencyOptions.Ignore;
        _isUpdate=true;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Fill(dr);
        // Fill assigns through the property setters, which raise _isDirty, so the flag is lowered
        // only after Fill returns. In the other order, a freshly filled object would write itself
        // on the next Save.
        _isDirty=false;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Like the parameterless constructor but with a chosen concurrency option. No snapshot exists
    /// until the first successful Save, whose insert path takes one.
    /// </summary>
    protected Story(ConcurrencyOptions concurrency)
    {
        _concurrency = concurrency;
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Full load with a chosen concurrency option; when the option is not Ignore, Get takes the
    /// first snapshot before returning.
    /// </summary>
    protected Story(long id, ConcurrencyOptions concurrency)
    {
        _concurrency = concurrency;
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Get(id);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Same partial-load rule as the other field-list constructor. The snapshot Get takes covers
    /// the loaded values plus default zeros for the columns that were left out.
    /// </summary>
    protected Story(long id, List<Fields> fields, ConcurrencyOptions concurrency)
    {
        _concurrency = concurrency;
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly = fields != null && fields.Count > 0;
        _connectionString = ConnectionString;
        Get(id, fields);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// The same fill-then-clean order as the other DataRow constructor; when the concurrency option
    /// is not Ignore, Fill also takes the snapshot.
    /// </summary>
    protected Story(System.Data.DataRow dr, ConcurrencyOptions concurrency)
    {
        _concurrency = concurrency;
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
    /// The setter is protected and, unlike the other setters, does not clear the null flag, so Fill
    /// and Get call UnsetNull(Fields.Id) themselves after assigning it.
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
    public virtual long Type
    {
        get
        {
            return _type;
        }
        // Each public setter takes the same three steps: it stores the value, marks the object
        // dirty, and clears the field's null flag so that Save sends this value instead of 0.
        set
        {
            _type=value;
            _isDirty=true;
            UnsetNull(Fields.Type);
        }
    }
    public virtual long Id_savegame
    {
        get
        {
            return _id_savegame;
        }
        set
        {
            _id_savegame=value;
            _isDirty=true;
            UnsetNull(Fields.Id_savegame);
        }
    }
    public virtual long Id_channel
    {
        get
        {
            return _id_channel;
        }
        set
        {
            _id_channel=value;
            _isDirty=true;
            UnsetNull(Fields.Id_channel);
        }
    }
    public virtual long Id_youtuber
    {
        get
        {
            return _id_youtuber;
        }
        set
        {
            _id_youtuber=value;
            _isDirty=true;
            UnsetNull(Fields.Id_youtuber);
        }
    }
    public virtual long Param1
    {
        get
        {
            return _param1;
        }
        set
        {
            _param1=value;
            _isDirty=true;
            UnsetNull(Fields.Param1);
        }
    }
    public virtual long Param2
    {
        get
        {
            return _param2;
        }
        set
        {
            _param2=value;
            _isDirty=true;
            UnsetNull(Fields.Param2);
        }
    }
    public virtual long Param3
    {
        get
        {
            return _param3;
        }
        set
        {
            _param3=value;
            _isDirty=true;
            UnsetNull(Fields.Param3);
        }
    }
    /// <summary>
    /// Float column, written by Save with DbType.Single and serialized as four bytes in the
    /// concurrency snapshot.
    /// </summary>
    public virtual float Creation_date
    {
        get
        {
            return _creation_date;
        }
        set
        {
            _creation_date=value;
            _isDirty=true;
            UnsetNull(Fields.Creation_date);
        }
    }
    public virtual float Finish_date
    {
        get
        {
            return _finish_date;
        }
        set
        {
            _finish_date=value;
            _isDirty=true;
            UnsetNull(Fields.Finish_date);
        }
    }
    public virtual long Complete
    {
        get
        {
            return _complete;
        }
        set
        {
            _complete=value;
            _isDirty=true;
            UnsetNull(Fields.Complete);
        }
    }
    public virtual long Money
    {
        get
        {
            return _money;
        }
        set
        {
            _money=value;
            _isDirty=true;
            UnsetNull(Fields.Money);
        }
    }
    public virtual long Experience
    {
        get
        {
            return _experience;
        }
        set
        {
            _experience=value;
            _isDirty=true;
            UnsetNull(Fields.Experience);
        }
    }
    public virtual long Min_views
    {
        get
        {
            return _min_views;
        }
        set
        {
            _min_views=value;
            _isDirty=true;
            UnsetNull(Fields.Min_views);
        }
    }
    public virtual long Min_subs
    {
        get
        {
            return _min_subs;
        }
        set
        {
            _min_subs=value;
            _isDirty=true;
            UnsetNull(Fields.Min_subs);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Copies a DataRow into the fields one column at a time, by name. For each field, a missing
    /// column makes the object read-only and flags the field null, a DBNull value flags it null,
    /// and any other value is assigned through the property and marked present. Long columns are
    /// unboxed with a (long) cast, which needs the boxed value to be exactly Int64.
    /// </summary>
    protected void Fill(System.Data.DataRow dr)
    {
        if(HasField(_internalNameDictionary[Fields.Id],dr))
        {
            // SetNull also raises _isDirty; the DataRow constructors lower the flag once Fill
            // returns.
            if(dr[_internalNameDictionary[Fields.Id]] == System.DBNull.Value) SetNull(Fields.Id);
            else
            {
                // The protected Id setter leaves the null flag alone, which is why UnsetNull
                // follows explicitly.
                Id = ((long)dr[_internalNameDictionary[Fields.Id]]);
                UnsetNull(Fields.Id);
            }
        }
        else
        {
            // A missing id column also makes the object read-only, so a later dirty Save throws
            // rather than running an UPDATE keyed on the default id 0.
            _isReadOnly = true;
            SetNull(Fields.Id);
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
        if(HasField(_internalNameDictionary[Fields.Id_savegame],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_savegame]] == System.DBNull.Value) SetNull(Fields.Id_savegame);
            else
            {
                Id_savegame = ((long)dr[_internalNameDictionary[Fields.Id_savegame]]);
                UnsetNull(Fields.Id_savegame);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_savegame);
        }
        if(HasField(_internalNameDictionary[Fields.Id_channel],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_channel]] == System.DBNull.Value) SetNull(Fields.Id_channel);
            else
            {
                Id_channel = ((long)dr[_internalNameDictionary[Fields.Id_channel]]);
                UnsetNull(Fields.Id_channel);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_channel);
        }
        if(HasField(_internalNameDictionary[Fields.Id_youtuber],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_youtuber]] == System.DBNull.Value) SetNull(Fields.Id_youtuber);
            else
            {
                Id_youtuber = ((long)dr[_internalNameDictionary[Fields.Id_youtuber]]);
                UnsetNull(Fields.Id_youtuber);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_youtuber);
        }
        if(HasField(_internalNameDictionary[Fields.Param1],dr))
        {
            if(dr[_internalNameDictionary[Fields.Param1]] == System.DBNull.Value) SetNull(Fields.Param1);
            else
            {
                Param1 = ((long)dr[_internalNameDictionary[Fields.Param1]]);
                UnsetNull(Fields.Param1);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Param1);
        }
        if(HasField(_internalNameDictionary[Fields.Param2],dr))
        {
            if(dr[_internalNameDictionary[Fields.Param2]] == System.DBNull.Value) SetNull(Fields.Param2);
            else
            {
                Param2 = ((long)dr[_internalNameDictionary[Fields.Param2]]);
                UnsetNull(Fields.Param2);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Param2);
        }
        if(HasField(_internalNameDictionary[Fields.Param3],dr))
        {
            if(dr[_internalNameDictionary[Fields.Param3]] == System.DBNull.Value) SetNull(Fields.Param3);
            else
            {
                Param3 = ((long)dr[_internalNameDictionary[Fields.Param3]]);
                UnsetNull(Fields.Param3);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Param3);
        }
        if(HasField(_internalNameDictionary[Fields.Creation_date],dr))
        {
            if(dr[_internalNameDictionary[Fields.Creation_date]] == System.DBNull.Value) SetNull(Fields.Creation_date);
            else
            {
                // Convert.ToSingle narrows a double or integer value to float, so digits beyond
                // about seven significant ones are lost.
                Creation_date = Convert.ToSingle(dr[_internalNameDictionary[Fields.Creation_date]]);
                UnsetNull(Fields.Creation_date);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Creation_date);
        }
        if(HasField(_internalNameDictionary[Fields.Finish_date],dr))
        {
            if(dr[_internalNameDictionary[Fields.Finish_date]] == System.DBNull.Value) SetNull(Fields.Finish_date);
            else
            {
                Finish_date = Convert.ToSingle(dr[_internalNameDictionary[Fields.Finish_date]]);
                UnsetNull(Fields.Finish_date);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Finish_date);
        }
        if(HasField(_internalNameDictionary[Fields.Complete],dr))
        {
            if(dr[_internalNameDictionary[Fields.Complete]] == System.DBNull.Value) SetNull(Fields.Complete);
            else
            {
                Complete = ((long)dr[_internalNameDictionary[Fields.Complete]]);
                UnsetNull(Fields.Complete);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Complete);
        }
        if(HasField(_internalNameDictionary[Fields.Money],dr))
        {
            if(dr[_internalNameDictionary[Fields.Money]] == System.DBNull.Value) SetNull(Fields.Money);
            else
            {
                Money = ((long)dr[_internalNameDictionary[Fields.Money]]);
                UnsetNull(Fields.Money);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Money);
        }
        if(HasField(_internalNameDictionary[Fields.Experience],dr))
        {
            if(dr[_internalNameDictionary[Fields.Experience]] == System.DBNull.Value) SetNull(Fields.Experience);
            else
            {
                Experience = ((long)dr[_internalNameDictionary[Fields.Experience]]);
                UnsetNull(Fields.Experience);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Experience);
        }
        if(HasField(_internalNameDictionary[Fields.Min_views],dr))
        {
            if(dr[_internalNameDictionary[Fields.Min_views]] == System.DBNull.Value) SetNull(Fields.Min_views);
            else
            {
                Min_views = ((long)dr[_internalNameDictionary[Fields.Min_views]]);
                UnsetNull(Fields.Min_views);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Min_views);
        }
        if(HasField(_internalNameDictionary[Fields.Min_subs],dr))
        {
            if(dr[_internalNameDictionary[Fields.Min_subs]] == System.DBNull.Value) SetNull(Fields.Min_subs);
            else
            {
                Min_subs = ((long)dr[_internalNameDictionary[Fields.Min_subs]]);
                UnsetNull(Fields.Min_subs);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Min_subs);
        }
        // The snapshot is taken only after every field is filled, so it holds exactly the values
        // read from this row.
        if(_concurrency != ConcurrencyOptions.Ignore)
            _concurrencyArray = GetSerializedObject(this);
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Linear scan over the reader's columns using ordinal string equality, so "Type" would not
    /// match "type". Get calls it for each of the fourteen data fields on every row it reads.
    /// </summary>
    protected bool HasField(string fieldName, Mono.Data.Sqlite.SqliteDataReader reader)
    {
        for(int i=0;i<reader.FieldCount;i++)
            if(reader.GetName(i)==fieldName) return true;
        return false;
    }
    /// <summary>
    /// DataRow version: asks the row's table whether it has a column of this name.
    /// </summary>
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }
    /// <summary>
    /// Loads one row by id, optionally limited to the columns in fields. The id is a long, so it is
    /// formatted into the SQL as a plain number. Each data field is then assigned through its
    /// setter, or flagged null when its column is missing from the result or holds DBNull; _isDirty
    /// is lowered at the end because the setters raised it.
    /// </summary>
    protected void Get(long id, List<Fields> fields)
    {
        // Id is always selected first, so reader[LayerGenPrimaryKey] below works even for a
        // partial load. For example, fields {Type, Money} yields "[id],[type],[money],", and
        // TrimEnd drops the final comma to give "[id],[type],[money]"; a null or empty list
        // selects *.
        string fieldString = "[id],";
        fieldString = fields == null || fields.Count == 0
            ? "*"
            : fields.Aggregate(fieldString, (current, f) => current + "[" + _internalNameDictionary[f] + "],").TrimEnd(new[] {','});

        string strSQL = string.Format("SELECT {0} FROM [story] WHERE id={1}", fieldString, id);
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            cmd.Connection = cn;
            using(Mono.Data.Sqlite.SqliteDataReader reader = cmd.ExecuteReader())
            {
                // An unknown id raises DAO.RowNotFoundException before any field is touched, so
                // the object keeps its constructor defaults.
                if(!reader.HasRows) throw new DAO.RowNotFoundException("story: Could not find row with id of " + id);
                // If more than one row matched, each pass overwrites the fields and the last row's
                // values remain.
                while (reader.Read())
                {
                     // Unboxes the key straight to long; the id column is present in both the *
                     // form and the field-list form of the query.
                     Id = (long)(reader[LayerGenPrimaryKey]);
                     UnsetNull(Fields.Id);
                    // HasField is checked first so GetOrdinal is never called for a column that a
                    // partial SELECT left out, since GetOrdinal throws for an unknown name.
                    if(!HasField("type",reader) || reader.IsDBNull(reader.GetOrdinal("type"))) SetNull(Fields.Type);
                    else
                    {
                         Type = (long)(reader["type"]);
                         UnsetNull(Fields.Type);
                    }
                    if(!HasField("id_savegame",reader) || reader.IsDBNull(reader.GetOrdinal("id_savegame"))) SetNull(Fields.Id_savegame);
                    else
                    {
                         Id_savegame = (long)(reader["id_savegame"]);
                         UnsetNull(Fields.Id_savegame);
                    }
                    if(!HasField("id_channel",reader) || reader.IsDBNull(reader.GetOrdinal("id_channel"))) SetNull(Fields.Id_channel);
                    else
                    {
                         Id_channel = (long)(reader["id_channel"]);
                         UnsetNull(Fields.Id_channel);
                    }
                    if(!HasField("id_youtuber",reader) || reader.IsDBNull(reader.GetOrdinal("id_youtuber"))) SetNull(Fields.Id_youtuber);
                    else
                    {
                         Id_youtuber = (long)(reader["id_youtuber"]);
                         UnsetNull(Fields.Id_youtuber);
                    }
                    if(!HasField("param1",reader) || reader.IsDBNull(reader.GetOrdinal("param1"))) SetNull(Fields.Param1);
                    else
                    {
                         Param1 = (long)(reader["param1"]);
                         UnsetNull(Fields.Param1);
                    }
                    if(!HasField("param2",reader) || reader.IsDBNull(reader.GetOrdinal("param2"))) SetNull(Fields.Param2);
                    else
                    {
                         Param2 = (long)(reader["param2"]);
                         UnsetNull(Fields.Param2);
                    }
                    if(!HasField("param3",reader) || reader.IsDBNull(reader.GetOrdinal("param3"))) SetNull(Fields.Param3);
                    else
                    {
                         Param3 = (long)(reader["param3"]);
                         UnsetNull(Fields.Param3);
                    }
                    if(!HasField("creation_date",reader) || reader.IsDBNull(reader.GetOrdinal("creation_date"))) SetNull(Fields.Creation_date);
                    else
                    {
                         Creation_date = (float)(reader["creation_date"]);
                         UnsetNull(Fields.Creation_date);
                    }
                    if(!HasField("finish_date",reader) || reader.IsDBNull(reader.GetOrdinal("finish_date"))) SetNull(Fields.Finish_date);
                    else
                    {
                         Finish_date = (float)(reader["finish_date"]);
                         UnsetNull(Fields.Finish_date);
                    }
                    if(!HasField("complete",reader) || reader.IsDBNull(reader.GetOrdinal("complete"))) SetNull(Fields.Complete);
                    else
                    {
                         Complete = (long)(reader["complete"]);
                         UnsetNull(Fields.Complete);
                    }
                    if(!HasField("money",reader) || reader.IsDBNull(reader.GetOrdinal("money"))) SetNull(Fields.Money);
                    else
                    {
                         Money = (long)(reader["money"]);
                         UnsetNull(Fields.Money);
                    }
                    if(!HasField("experience",reader) || reader.IsDBNull(reader.GetOrdinal("experience"))) SetNull(Fields.Experience);
                    else
                    {
                         Experience = (long)(reader["experience"]);
                         UnsetNull(Fields.Experience);
                    }
                    if(!HasField("min_views",reader) || reader.IsDBNull(reader.GetOrdinal("min_views"))) SetNull(Fields.Min_views);
                    else
                    {
                         Min_views = (long)(reader["min_views"]);
                         UnsetNull(Fields.Min_views);
                    }
                    if(!HasField("min_subs",reader) || reader.IsDBNull(reader.GetOrdinal("min_subs"))) SetNull(Fields.Min_subs);
                    else
                    {
                         Min_subs = (long)(reader["min_subs"]);
                         UnsetNull(Fields.Min_subs);
                    }
                }
                // Lowered after all the setter and SetNull calls, so a freshly loaded object is
                // clean; the snapshot is then taken from the loaded values.
                _isDirty = false;
                if(_concurrency != ConcurrencyOptions.Ignore) 
                    _concurrencyArray = GetSerializedObject(this);
            }
        }
    }
    /// <summary>
    /// Full load: passing null selects every column and leaves _isReadOnly as the constructor set
    /// it.
    /// </summary>
    void Get(long id)
    {
        Get(id, null);
    }
    void UnsetNull(Fields field)
    {
        _nullDictionary[field] = false;
    }
    /// <summary>
    /// Marks the object dirty because clearing a value is a change that Save must write, as 0.
    /// UnsetNull does not need to, since the setters that call it already raise the flag.
    /// </summary>
    void SetNull(Fields field)
    {
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// Returns the stored flag; a Fields value outside the fifteen keys set up in _nullDictionary
    /// would throw KeyNotFoundException.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    /// <summary>
    /// Flags every data field null again but leaves the backing values and the Id flag unchanged,
    /// and _oldPrimaryKeyValue keeps the deleted row's key.
    /// </summary>
    void ResetToDefault()
    {
        _nullDictionary[Fields.Type] = true;
        _nullDictionary[Fields.Id_savegame] = true;
        _nullDictionary[Fields.Id_channel] = true;
        _nullDictionary[Fields.Id_youtuber] = true;
        _nullDictionary[Fields.Param1] = true;
        _nullDictionary[Fields.Param2] = true;
        _nullDictionary[Fields.Param3] = true;
        _nullDictionary[Fields.Creation_date] = true;
        _nullDictionary[Fields.Finish_date] = true;
        _nullDictionary[Fields.Complete] = true;
        _nullDictionary[Fields.Money] = true;
        _nullDictionary[Fields.Experience] = true;
        _nullDictionary[Fields.Min_views] = true;
        _nullDictionary[Fields.Min_subs] = true;
        _oldPrimaryKeyValue = _id;
    }
    #endregion
    #region Delete Logic
    /// <summary>
    /// Deletes by the current _id, then resets the flags so the object reads as new. With _isUpdate
    /// and _isDirty both false, a later Save does nothing until a property is set, and then it
    /// inserts a fresh row with a new rowid.
    /// </summary>
    public void Delete()
    {
        string strSQL = string.Format("DELETE FROM [story] WHERE [id]={0}",_id);
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.Connection=cn;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            cmd.ExecuteNonQuery();
        }
        ResetToDefault();
        _isDirty = false;
        _isUpdate = false;
    }
    #endregion
    #region Save Logic
    public void Save()
    {
        // The dirty check runs before the read-only check, so calling Save on a partially loaded
        // object that was never changed raises no exception.
        if (!_isDirty) return;
        if(_isReadOnly) throw new DAO.ReadOnlyException("story is in a read-only state because only partial fields have been loaded!");
        // INSERT branch for objects that were never saved or have been deleted; the UPDATE branch
        // handles the rest.
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [story] ([complete],[creation_date],[experience],[finish_date],[id_channel],[id_savegame],[id_youtuber],[min_subs],[min_views],[money],[param1],[param2],[param3],[type]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9,@val10,@val11,@val12,@val13,@val14); SELECT last_insert_rowid();";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                // Parameters @val1 to @val14 follow the alphabetical column order of the SQL text,
                // not the field order of the class. A field still flagged null is sent as 0, so a
                // new object with only Money = 50 set inserts 50 for money and 0 for the other
                // thirteen columns.
                cmd.Parameters.Add(IsNull(Fields.Complete)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_complete});
                cmd.Parameters.Add(IsNull(Fields.Creation_date)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=_creation_date});
                cmd.Parameters.Add(IsNull(Fields.Experience)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_experience});
                cmd.Parameters.Add(IsNull(Fields.Finish_date)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=_finish_date});
                cmd.Parameters.Add(IsNull(Fields.Id_channel)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_id_channel});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Id_youtuber)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_id_youtuber});
                cmd.Parameters.Add(IsNull(Fields.Min_subs)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=_min_subs});
                cmd.Parameters.Add(IsNull(Fields.Min_views)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=_min_views});
                cmd.Parameters.Add(IsNull(Fields.Money)?new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Int64){Value=_money});
                cmd.Parameters.Add(IsNull(Fields.Param1)?new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=_param1});
                cmd.Parameters.Add(IsNull(Fields.Param2)?new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Int64){Value=_param2});
                cmd.Parameters.Add(IsNull(Fields.Param3)?new Mono.Data.Sqlite.SqliteParameter("@val13", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val13", System.Data.DbType.Int64){Value=_param3});
                cmd.Parameters.Add(IsNull(Fields.Type)?new Mono.Data.Sqlite.SqliteParameter("@val14", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val14", System.Data.DbType.Int64){Value=_type});
                // The second statement, SELECT last_insert_rowid(), makes ExecuteScalar return the
                // generated key. It is stored directly in _id, bypassing the Id setter so the
                // object is not marked dirty again.
                object temp = cmd.ExecuteScalar();
                _id = (long)temp;
                // From here on the object counts as loaded, so later saves update this row, and
                // the snapshot below reflects what was just written.
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
                if(_concurrency != ConcurrencyOptions.Ignore) 
                    _concurrencyArray = GetSerializedObject(this);
            }
        }
        else
        {
            // Update
            const string strSQL = "UPDATE [story] SET [complete]=@val1,[creation_date]=@val2,[experience]=@val3,[finish_date]=@val4,[id_channel]=@val5,[id_savegame]=@val6,[id_youtuber]=@val7,[min_subs]=@val8,[min_views]=@val9,[money]=@val10,[param1]=@val11,[param2]=@val12,[param3]=@val13,[type]=@val14 WHERE id=@val15";
            // Same fourteen parameters plus @val15, the key the row had when it was loaded or last
            // saved, so the WHERE clause targets the stored row; the id column itself is not in
            // the SET list.
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Complete)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_complete});
                cmd.Parameters.Add(IsNull(Fields.Creation_date)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=_creation_date});
                cmd.Parameters.Add(IsNull(Fields.Experience)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_experience});
                cmd.Parameters.Add(IsNull(Fields.Finish_date)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=_finish_date});
                cmd.Parameters.Add(IsNull(Fields.Id_channel)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_id_channel});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Id_youtuber)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_id_youtuber});
                cmd.Parameters.Add(IsNull(Fields.Min_subs)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=_min_subs});
                cmd.Parameters.Add(IsNull(Fields.Min_views)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=_min_views});
                cmd.Parameters.Add(IsNull(Fields.Money)?new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Int64){Value=_money});
                cmd.Parameters.Add(IsNull(Fields.Param1)?new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=_param1});
                cmd.Parameters.Add(IsNull(Fields.Param2)?new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Int64){Value=_param2});
                cmd.Parameters.Add(IsNull(Fields.Param3)?new Mono.Data.Sqlite.SqliteParameter("@val13", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val13", System.Data.DbType.Int64){Value=_param3});
                cmd.Parameters.Add(IsNull(Fields.Type)?new Mono.Data.Sqlite.SqliteParameter("@val14", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val14", System.Data.DbType.Int64){Value=_type});
                cmd.Parameters.AddWithValue("@val15", _oldPrimaryKeyValue);
                // The check runs after the parameters are built but before anything executes. If
                // the stored row no longer matches the snapshot, DAO.OutOfSyncException leaves the
                // database untouched and the object still dirty.
                if(_concurrency != ConcurrencyOptions.Ignore)
                {
                    if(!IsDataEqual()) throw new DAO.OutOfSyncException("story: Row is out of sync with database! Changes not written to database!");
                }
                cmd.ExecuteNonQuery();
                // Moves the stored key up to the current Id and takes a fresh snapshot, so the
                // next update compares against what was just written.
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
                if(_concurrency != ConcurrencyOptions.Ignore) _concurrencyArray = GetSerializedObject(this);
            }
        }
    }
    #endregion
    #region Static Methods
    /// <summary>
    /// Every row of the table as a DataTable, or null if the adapter produced no table.
    /// </summary>
    static internal System.Data.DataTable GetAll()
    {
        return GetBySqlStatement("SELECT * FROM [story]");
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
                // The quoted form is replaced first. Doing the bare form first would leave quotes
                // around @valN, turning it into the literal text '@val1'.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // InvariantCulture keeps '.' as the decimal separator, so 2.5 is written as 2.5
                // whatever the device locale is.
                sql = sql.Replace("{" + i + "}", Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture));
            }
            i++;
        }
        // Being static, this method cannot use the instance _connectionString, so it asks
        // Universal directly.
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
                    // Returns the first table of the DataSet; a statement that produces no result
                    // set falls through to null.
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
    #region Static Helper Methods
    /// <summary>
    /// Concatenates the bytes of every property in declaration order. Thirteen longs at 8 bytes and
    /// two floats at 4 bytes give 13×8 + 2×4 = 112 bytes. Null flags are not included, so a field
    /// flagged null is compared by its backing value. Values are read through the virtual
    /// properties, so a subclass that overrides a getter changes what is compared.
    /// </summary>
    byte[] GetSerializedObject(Story cls)
    {
        // we have to serialize each field
        byte[] temp_id = ObjectToByteArray(cls.Id);
        byte[] temp_type = ObjectToByteArray(cls.Type);
        byte[] temp_id_savegame = ObjectToByteArray(cls.Id_savegame);
        byte[] temp_id_channel = ObjectToByteArray(cls.Id_channel);
        byte[] temp_id_youtuber = ObjectToByteArray(cls.Id_youtuber);
        byte[] temp_param1 = ObjectToByteArray(cls.Param1);
        byte[] temp_param2 = ObjectToByteArray(cls.Param2);
        byte[] temp_param3 = ObjectToByteArray(cls.Param3);
        byte[] temp_creation_date = ObjectToByteArray(cls.Creation_date);
        byte[] temp_finish_date = ObjectToByteArray(cls.Finish_date);
        byte[] temp_complete = ObjectToByteArray(cls.Complete);
        byte[] temp_money = ObjectToByteArray(cls.Money);
        byte[] temp_experience = ObjectToByteArray(cls.Experience);
        byte[] temp_min_views = ObjectToByteArray(cls.Min_views);
        byte[] temp_min_subs = ObjectToByteArray(cls.Min_subs);

        // now, concat them all together
        byte[] finalObject = new byte[temp_id.Length+temp_type.Length+temp_id_savegame.Length+temp_id_channel.Length+temp_id_youtuber.Length+temp_param1.Length+temp_param2.Length+temp_param3.Length+temp_creation_date.Length+temp_finish_date.Length+temp_complete.Length+temp_money.Length+temp_experience.Length+temp_min_views.Length+temp_min_subs.Length];
        // Running write position; after the last copy it equals finalObject.Length, 112 bytes.
        int offset = 0;
        Array.Copy(temp_id,0,finalObject,offset,temp_id.Length);
        offset += temp_id.Length;
        Array.Copy(temp_type,0,finalObject,offset,temp_type.Length);
        offset += temp_type.Length;
        Array.Copy(temp_id_savegame,0,finalObject,offset,temp_id_savegame.Length);
        offset += temp_id_savegame.Length;
        Array.Copy(temp_id_channel,0,finalObject,offset,temp_id_channel.Length);
        offset += temp_id_channel.Length;
        Array.Copy(temp_id_youtuber,0,finalObject,offset,temp_id_youtuber.Length);
        offset += temp_id_youtuber.Length;
        Array.Copy(temp_param1,0,finalObject,offset,temp_param1.Length);
        offset += temp_param1.Length;
        Array.Copy(temp_param2,0,finalObject,offset,temp_param2.Length);
        offset += temp_param2.Length;
        Array.Copy(temp_param3,0,finalObject,offset,temp_param3.Length);
        offset += temp_param3.Length;
        Array.Copy(temp_creation_date,0,finalObject,offset,temp_creation_date.Length);
        offset += temp_creation_date.Length;
        Array.Copy(temp_finish_date,0,finalObject,offset,temp_finish_date.Length);
        offset += temp_finish_date.Length;
        Array.Copy(temp_complete,0,finalObject,offset,temp_complete.Length);
        offset += temp_complete.Length;
        Array.Copy(temp_money,0,finalObject,offset,temp_money.Length);
        offset += temp_money.Length;
        Array.Copy(temp_experience,0,finalObject,offset,temp_experience.Length);
        offset += temp_experience.Length;
        Array.Copy(temp_min_views,0,finalObject,offset,temp_min_views.Length);
        offset += temp_min_views.Length;
        Array.Copy(temp_min_subs,0,finalObject,offset,temp_min_subs.Length);
        offset += temp_min_subs.Length;

        return finalObject;
    }
    /// <summary>
    /// Builds a DAO.Story from the current Id, serializes it with the same layout, and compares it
    /// byte by byte with the snapshot; any difference, including a float's bit pattern, counts as
    /// out of sync. Save calls it only on the update path with concurrency on, and every route that
    /// sets _isUpdate true (a load or an insert) has taken a snapshot by then.
    /// </summary>
    protected bool IsDataEqual()
    {
        DAO.Story cls = new DAO.Story(Id);
        
        byte[] temp1 = _concurrencyArray;
        byte[] temp2 = GetSerializedObject(cls);
        if (temp1.Length != temp2.Length) return false;
        for (int i = 0; i < temp1.Length; i++)
            if (temp1[i] != temp2[i]) return false;
        return true;
    }
    /// <summary>
    /// Encodes a value for the snapshot: a long as 8 bytes and a float as 4 in the machine's byte
    /// order, null as an empty array, and anything else as a 4-byte length followed by its UTF-8
    /// text. Every call in this class passes a long or float property, so only the first two
    /// branches are reached from here.
    /// </summary>
    byte[] ObjectToByteArray(Object obj)
    {
        if(obj == null)
            return new byte[0];
        if(obj is long)
            return BitConverter.GetBytes((long)obj);
        if(obj is float)
            return BitConverter.GetBytes((float)obj);
        byte[] text = System.Text.Encoding.UTF8.GetBytes(obj.ToString());
        // The length prefix keeps each string self-delimiting: "ab" becomes 4 bytes holding 2,
        // then the 2 text bytes, for 6 bytes in all.
        byte[] result = new byte[4 + text.Length];
        Array.Copy(BitConverter.GetBytes(text.Length), 0, result, 0, 4);
        Array.Copy(text, 0, result, 4, text.Length);
        return result;
    }
    #endregion
}
}
