/*
 * Maps one row of the SQLite table gaming_game to an object whose properties can be loaded, edited
 * and written back. A record is built empty for insertion, loaded by id through Get, or filled
 * from a DataRow through Fill. Each property setter raises a dirty flag and clears a per-field
 * null flag, so Save knows whether there is anything to write and which values to send as 0 or an
 * empty string. Save inserts when the object was not loaded and otherwise updates by the key it
 * was loaded with; it refuses when a partial DataRow has left the object read-only.
 * GetBySqlStatement runs ad hoc queries and returns a DataTable whose rows can be handed to the
 * DataRow constructor.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using System.Linq;
using Fields = DAO.Gaming_game.Fields;
/// <summary>
/// Abstract, so instances come only from subclasses that call one of the protected constructors.
/// Each instance holds its own copy of every column value, plus the flags that steer Save.
/// </summary>
[System.Serializable]
abstract public class Gaming_game
{
    #region Private Constants
    /// <summary>
    /// Column name of the primary key. Get reads the id through this constant, while the other
    /// columns are read by literal names.
    /// </summary>
    protected const string LayerGenPrimaryKey = "id";
    #endregion
    #region Private Fields and Initialization
    /// <summary>
    /// The current key. It is 0 on a new object until Save stores the rowid that SQLite assigned on
    /// insert.
    /// </summary>
    private long _id;
    /// <summary>
    /// Date-like and trending values are held as float. Fill converts them from whatever numeric
    /// type the DataRow holds, while Get unboxes them directly.
    /// </summary>
    private float _anounce_date;
    /// <summary>
    /// Integer columns are held as long. Both Fill and Get unbox them directly, so the source value
    /// must already be a boxed Int64, or an InvalidCastException is thrown.
    /// </summary>
    private long _hype;
    private long _id_default;
    private long _id_genre;
    private long _id_platform;
    private long _id_savegame;
    private float _launch_date;
    /// <summary>
    /// The two string columns are the only fields whose setters accept null and turn it into a null
    /// flag. Loaded values are trimmed of trailing whitespace.
    /// </summary>
    private string _name;
    private string _num_types_video_done;
    private float _price;
    private long _rating;
    private float _retire_date;
    private long _sales;
    private long _state;
    private float _trending_current;
    private float _trending_date_change;
    private float _trending_decrease;
    private float _trending_grow;
    private float _trending_start;
    /// <summary>
    /// Raised by every setter and by SetNull, and cleared after a load or a successful Save. While
    /// it is false, Save returns without touching the database.
    /// </summary>
    private bool _isDirty;
    /// <summary>
    /// Copied from ConnectionString in every constructor. Field initializers run before constructor
    /// bodies, so the copy always sees the value fetched from Universal.
    /// </summary>
    private readonly string _connectionString;
    /// <summary>
    /// Fetched once per instance when the object is created, not each time Save runs.
    /// </summary>
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// Chooses between INSERT and UPDATE in Save. It is false only for objects made by the
    /// parameterless constructor, until their first successful Save.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Set by Fill when the DataRow lacks any of the table's columns. Nothing in this class clears
    /// it afterwards, and Save throws while it is set and the object is dirty.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Every field starts flagged as null, so a new object that never has a property set writes 0
    /// or an empty string for it on insert. Setters clear the flag and SetNull raises it.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Anounce_date,true },
        {Fields.Hype,true },
        {Fields.Id_default,true },
        {Fields.Id_genre,true },
        {Fields.Id_platform,true },
        {Fields.Id_savegame,true },
        {Fields.Launch_date,true },
        {Fields.Name,true },
        {Fields.Num_types_video_done,true },
        {Fields.Price,true },
        {Fields.Rating,true },
        {Fields.Retire_date,true },
        {Fields.Sales,true },
        {Fields.State,true },
        {Fields.Trending_current,true },
        {Fields.Trending_date_change,true },
        {Fields.Trending_decrease,true },
        {Fields.Trending_grow,true },
        {Fields.Trending_start,true }
    };
    /// <summary>
    /// Maps each field to its column name for Fill and for the field list in Get. Get's per-column
    /// reads and the SQL in Save spell the same names literally, so a renamed column has to be
    /// changed in all three places.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Anounce_date,"anounce_date" },
        {Fields.Hype,"hype" },
        {Fields.Id_default,"id_default" },
        {Fields.Id_genre,"id_genre" },
        {Fields.Id_platform,"id_platform" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Launch_date,"launch_date" },
        {Fields.Name,"name" },
        {Fields.Num_types_video_done,"num_types_video_done" },
        {Fields.Price,"price" },
        {Fields.Rating,"rating" },
        {Fields.Retire_date,"retire_date" },
        {Fields.Sales,"sales" },
        {Fields.State,"state" },
        {Fields.Trending_current,"trending_current" },
        {Fields.Trending_date_change,"trending_date_change" },
        {Fields.Trending_decrease,"trending_decrease" },
        {Fields.Trending_grow,"trending_grow" },
        {Fields.Trending_start,"trending_start" }
    };
    /// <summary>
    /// The key the row had when it was loaded or last saved. UPDATE finds the row by it, so a
    /// change to Id before Save still updates the original row.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Builds a blank record for insertion. Nothing is read from the database, and the old key is 0
    /// because _id still holds its default.
    /// </summary>
    protected Gaming_game()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Loads the row with the given id; if none exists, Get throws RowNotFoundException and
    /// construction fails. _isUpdate is set first so that a later Save updates rather than inserts.
    /// </summary>
    protected Gaming_game(long id)
    {
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        // Get clears _isDirty after running the setters, so the freshly loaded object starts
        // clean.
        Get(id);
        // Taken after Get so the old key matches the id actually read from the table.
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Builds a record from a DataRow, for example one row of the table returned by
    /// GetBySqlStatement. A row lacking any column leaves the object read-only.
    /// </summary>
    protected Gaming_game(System.Data.DataRow dr)
    {
        _isUpdate=true;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        // Fill goes through the property setters, which raise _isDirty, so the flag is reset only
        // after Fill returns. Swapping these two lines would leave every loaded object dirty and
        // make Save rewrite unchanged rows.
        Fill(dr);
        _isDirty=false;
        _oldPrimaryKeyValue = _id;
    }
    #endregion
    #region Public Properties
    /// <summary>
    /// Its setter is protected and, unlike the other setters, leaves the null flag alone. Fill and
    /// Get clear that flag themselves after assigning.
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
    /// Every value-type setter below follows the same pattern: store the value, mark dirty, clear
    /// the null flag. No public setter can flag a numeric field null again; that happens only
    /// inside Fill and Get, when the column is DBNull or missing.
    /// </summary>
    public virtual float Anounce_date
    {
        get
        {
            return _anounce_date;
        }
        set
        {
            _anounce_date=value;
            _isDirty=true;
            UnsetNull(Fields.Anounce_date);
        }
    }
    public virtual long Hype
    {
        get
        {
            return _hype;
        }
        set
        {
            _hype=value;
            _isDirty=true;
            UnsetNull(Fields.Hype);
        }
    }
    public virtual long Id_default
    {
        get
        {
            return _id_default;
        }
        set
        {
            _id_default=value;
            _isDirty=true;
            UnsetNull(Fields.Id_default);
        }
    }
    public virtual long Id_genre
    {
        get
        {
            return _id_genre;
        }
        set
        {
            _id_genre=value;
            _isDirty=true;
            UnsetNull(Fields.Id_genre);
        }
    }
    public virtual long Id_platform
    {
        get
        {
            return _id_platform;
        }
        set
        {
            _id_platform=value;
            _isDirty=true;
            UnsetNull(Fields.Id_platform);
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
    public virtual float Launch_date
    {
        get
        {
            return _launch_date;
        }
        set
        {
            _launch_date=value;
            _isDirty=true;
            UnsetNull(Fields.Launch_date);
        }
    }
    /// <summary>
    /// Assigning null stores null and flags the field as null, so Save writes an empty string for
    /// it rather than a database NULL.
    /// </summary>
    public virtual string Name
    {
        get
        {
            return _name;
        }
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
    /// <summary>
    /// Same null handling as Name: a null value is saved as an empty string.
    /// </summary>
    public virtual string Num_types_video_done
    {
        get
        {
            return _num_types_video_done;
        }
        set
        {
            _num_types_video_done=value;
            _isDirty=true;
            if(value == null)
            {
                SetNull(Fields.Num_types_video_done);
            }
            else
            {
                UnsetNull(Fields.Num_types_video_done);
            }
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
    public virtual long Rating
    {
        get
        {
            return _rating;
        }
        set
        {
            _rating=value;
            _isDirty=true;
            UnsetNull(Fields.Rating);
        }
    }
    public virtual float Retire_date
    {
        get
        {
            return _retire_date;
        }
        set
        {
            _retire_date=value;
            _isDirty=true;
            UnsetNull(Fields.Retire_date);
        }
    }
    public virtual long Sales
    {
        get
        {
            return _sales;
        }
        set
        {
            _sales=value;
            _isDirty=true;
            UnsetNull(Fields.Sales);
        }
    }
    public virtual long State
    {
        get
        {
            return _state;
        }
        set
        {
            _state=value;
            _isDirty=true;
            UnsetNull(Fields.State);
        }
    }
    public virtual float Trending_current
    {
        get
        {
            return _trending_current;
        }
        set
        {
            _trending_current=value;
            _isDirty=true;
            UnsetNull(Fields.Trending_current);
        }
    }
    public virtual float Trending_date_change
    {
        get
        {
            return _trending_date_change;
        }
        set
        {
            _trending_date_change=value;
            _isDirty=true;
            UnsetNull(Fields.Trending_date_change);
        }
    }
    public virtual float Trending_decrease
    {
        get
        {
            return _trending_decrease;
        }
        set
        {
            _trending_decrease=value;
            _isDirty=true;
            UnsetNull(Fields.Trending_decrease);
        }
    }
    public virtual float Trending_grow
    {
        get
        {
            return _trending_grow;
        }
        set
        {
            _trending_grow=value;
            _isDirty=true;
            UnsetNull(Fields.Trending_grow);
        }
    }
    public virtual float Trending_start
    {
        get
        {
            return _trending_start;
        }
        set
        {
            _trending_start=value;
            _isDirty=true;
            UnsetNull(Fields.Trending_start);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Copies values out of a DataRow one column at a time, in an order that mirrors the Fields
    /// list. Each column has three cases. Present and DBNull raises the null flag. Present with a
    /// value goes through the setter. Absent from the table raises the null flag and makes the
    /// whole object read-only, because Save writes every column and would overwrite the missing one
    /// with 0 or an empty string.
    /// </summary>
    protected void Fill(System.Data.DataRow dr)
    {
        // HasField checks the DataTable's columns, not the row's value, so a column that exists
        // but holds DBNull is handled by the branch below.
        if(HasField(_internalNameDictionary[Fields.Id],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id]] == System.DBNull.Value) SetNull(Fields.Id);
            else
            {
                // Unboxes directly, so the column must hold Int64 values; any other boxed type
                // throws InvalidCastException.
                Id = ((long)dr[_internalNameDictionary[Fields.Id]]);
                UnsetNull(Fields.Id);
            }
        }
        else
        {
            // Setting read-only here does not stop Fill. The remaining columns are still read, so
            // the object can be inspected even though Save will refuse it once changed.
            _isReadOnly = true;
            SetNull(Fields.Id);
        }
        if(HasField(_internalNameDictionary[Fields.Anounce_date],dr))
        {
            if(dr[_internalNameDictionary[Fields.Anounce_date]] == System.DBNull.Value) SetNull(Fields.Anounce_date);
            else
            {
                // Convert.ToSingle accepts any convertible numeric, so a value that arrives as
                // double is narrowed to float here. For example, 2.5 stays 2.5, while values
                // needing more than about seven significant digits lose precision.
                Anounce_date = Convert.ToSingle(dr[_internalNameDictionary[Fields.Anounce_date]]);
                UnsetNull(Fields.Anounce_date);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Anounce_date);
        }
        if(HasField(_internalNameDictionary[Fields.Hype],dr))
        {
            if(dr[_internalNameDictionary[Fields.Hype]] == System.DBNull.Value) SetNull(Fields.Hype);
            else
            {
                Hype = ((long)dr[_internalNameDictionary[Fields.Hype]]);
                UnsetNull(Fields.Hype);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Hype);
        }
        if(HasField(_internalNameDictionary[Fields.Id_default],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_default]] == System.DBNull.Value) SetNull(Fields.Id_default);
            else
            {
                Id_default = ((long)dr[_internalNameDictionary[Fields.Id_default]]);
                UnsetNull(Fields.Id_default);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_default);
        }
        if(HasField(_internalNameDictionary[Fields.Id_genre],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_genre]] == System.DBNull.Value) SetNull(Fields.Id_genre);
            else
            {
                Id_genre = ((long)dr[_internalNameDictionary[Fields.Id_genre]]);
                UnsetNull(Fields.Id_genre);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_genre);
        }
        if(HasField(_internalNameDictionary[Fields.Id_platform],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_platform]] == System.DBNull.Value) SetNull(Fields.Id_platform);
            else
            {
                Id_platform = ((long)dr[_internalNameDictionary[Fields.Id_platform]]);
                UnsetNull(Fields.Id_platform);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_platform);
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
        if(HasField(_internalNameDictionary[Fields.Launch_date],dr))
        {
            if(dr[_internalNameDictionary[Fields.Launch_date]] == System.DBNull.Value) SetNull(Fields.Launch_date);
            else
            {
                Launch_date = Convert.ToSingle(dr[_internalNameDictionary[Fields.Launch_date]]);
                UnsetNull(Fields.Launch_date);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Launch_date);
        }
        if(HasField(_internalNameDictionary[Fields.Name],dr))
        {
            if(dr[_internalNameDictionary[Fields.Name]] == System.DBNull.Value) SetNull(Fields.Name);
            else
            {
                // Trailing whitespace is stripped after the assignment, so "Foo  " ends up as
                // "Foo". The setter runs twice, which only marks the object dirty again.
                Name = (string)dr[_internalNameDictionary[Fields.Name]];
                Name = Name.TrimEnd();
                UnsetNull(Fields.Name);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Name);
        }
        if(HasField(_internalNameDictionary[Fields.Num_types_video_done],dr))
        {
            if(dr[_internalNameDictionary[Fields.Num_types_video_done]] == System.DBNull.Value) SetNull(Fields.Num_types_video_done);
            else
            {
                // Trimmed the same way as Name, through a second call to the setter.
                Num_types_video_done = (string)dr[_internalNameDictionary[Fields.Num_types_video_done]];
                Num_types_video_done = Num_types_video_done.TrimEnd();
                UnsetNull(Fields.Num_types_video_done);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Num_types_video_done);
        }
        if(HasField(_internalNameDictionary[Fields.Price],dr))
        {
            if(dr[_internalNameDictionary[Fields.Price]] == System.DBNull.Value) SetNull(Fields.Price);
            else
            {
                Price = Convert.ToSingle(dr[_internalNameDictionary[Fields.Price]]);
                UnsetNull(Fields.Price);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Price);
        }
        if(HasField(_internalNameDictionary[Fields.Rating],dr))
        {
            if(dr[_internalNameDictionary[Fields.Rating]] == System.DBNull.Value) SetNull(Fields.Rating);
            else
            {
                Rating = ((long)dr[_internalNameDictionary[Fields.Rating]]);
                UnsetNull(Fields.Rating);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Rating);
        }
        if(HasField(_internalNameDictionary[Fields.Retire_date],dr))
        {
            if(dr[_internalNameDictionary[Fields.Retire_date]] == System.DBNull.Value) SetNull(Fields.Retire_date);
            else
            {
                Retire_date = Convert.ToSingle(dr[_internalNameDictionary[Fields.Retire_date]]);
                UnsetNull(Fields.Retire_date);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Retire_date);
        }
        if(HasField(_internalNameDictionary[Fields.Sales],dr))
        {
            if(dr[_internalNameDictionary[Fields.Sales]] == System.DBNull.Value) SetNull(Fields.Sales);
            else
            {
                Sales = ((long)dr[_internalNameDictionary[Fields.Sales]]);
                UnsetNull(Fields.Sales);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Sales);
        }
        if(HasField(_internalNameDictionary[Fields.State],dr))
        {
            if(dr[_internalNameDictionary[Fields.State]] == System.DBNull.Value) SetNull(Fields.State);
            else
            {
                State = ((long)dr[_internalNameDictionary[Fields.State]]);
                UnsetNull(Fields.State);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.State);
        }
        if(HasField(_internalNameDictionary[Fields.Trending_current],dr))
        {
            if(dr[_internalNameDictionary[Fields.Trending_current]] == System.DBNull.Value) SetNull(Fields.Trending_current);
            else
            {
                Trending_current = Convert.ToSingle(dr[_internalNameDictionary[Fields.Trending_current]]);
                UnsetNull(Fields.Trending_current);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Trending_current);
        }
        if(HasField(_internalNameDictionary[Fields.Trending_date_change],dr))
        {
            if(dr[_internalNameDictionary[Fields.Trending_date_change]] == System.DBNull.Value) SetNull(Fields.Trending_date_change);
            else
            {
                Trending_date_change = Convert.ToSingle(dr[_internalNameDictionary[Fields.Trending_date_change]]);
                UnsetNull(Fields.Trending_date_change);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Trending_date_change);
        }
        if(HasField(_internalNameDictionary[Fields.Trending_decrease],dr))
        {
            if(dr[_internalNameDictionary[Fields.Trending_decrease]] == System.DBNull.Value) SetNull(Fields.Trending_decrease);
            else
            {
                Trending_decrease = Convert.ToSingle(dr[_internalNameDictionary[Fields.Trending_decrease]]);
                UnsetNull(Fields.Trending_decrease);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Trending_decrease);
        }
        if(HasField(_internalNameDictionary[Fields.Trending_grow],dr))
        {
            if(dr[_internalNameDictionary[Fields.Trending_grow]] == System.DBNull.Value) SetNull(Fields.Trending_grow);
            else
            {
                Trending_grow = Convert.ToSingle(dr[_internalNameDictionary[Fields.Trending_grow]]);
                UnsetNull(Fields.Trending_grow);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Trending_grow);
        }
        // Last column. The DataRow constructor resets _isDirty once this method returns.
        if(HasField(_internalNameDictionary[Fields.Trending_start],dr))
        {
            if(dr[_internalNameDictionary[Fields.Trending_start]] == System.DBNull.Value) SetNull(Fields.Trending_start);
            else
            {
                Trending_start = Convert.ToSingle(dr[_internalNameDictionary[Fields.Trending_start]]);
                UnsetNull(Fields.Trending_start);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Trending_start);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Linear, case-sensitive scan of the reader's column names. Get calls it once per column per
    /// row, so each row costs up to 19 scans of up to 20 names.
    /// </summary>
    protected bool HasField(string fieldName, Mono.Data.Sqlite.SqliteDataReader reader)
    {
        for(int i=0;i<reader.FieldCount;i++)
            if(reader.GetName(i)==fieldName) return true;
        return false;
    }
    /// <summary>
    /// For DataRow input, the check goes through the owning table's column collection instead of
    /// scanning.
    /// </summary>
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }
    /// <summary>
    /// Loads one row by primary key, optionally restricted to a list of fields, and copies it into
    /// the object through the setters. The id is formatted into the SQL text; because it is a long,
    /// only digits and a minus sign can appear.
    /// </summary>
    protected void Get(long id, List<Fields> fields)
    {
        // The id column is always put first in a restricted list because the loop below reads it
        // unconditionally through LayerGenPrimaryKey. Without it, that read would fail.
        string fieldString = "[id],";
        // A null or empty list selects every column. Otherwise each field is appended in brackets
        // and the trailing comma is trimmed. For fields Name and Price, the string grows from
        // "[id]," to "[id],[name],[price]," and becomes "[id],[name],[price]".
        fieldString = fields == null || fields.Count == 0
            ? "*"
            : fields.Aggregate(fieldString, (current, f) => current + "[" + _internalNameDictionary[f] + "],").TrimEnd(new[] {','});

        string strSQL = string.Format("SELECT {0} FROM [gaming_game] WHERE id={1}", fieldString, id);
        // The connection comes from a shared singleton and is not disposed here; only the command
        // and the reader are scoped to this call.
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            cmd.Connection = cn;
            using(Mono.Data.Sqlite.SqliteDataReader reader = cmd.ExecuteReader())
            {
                // HasRows is checked before reading, so a missing id surfaces as
                // RowNotFoundException instead of leaving the object with its previous values.
                if(!reader.HasRows) throw new DAO.RowNotFoundException("gaming_game: Could not find row with id of " + id);
                // The WHERE clause matches on id, so normally one row is read. If more came back,
                // each would overwrite the properties and the last one would win.
                while (reader.Read())
                {
                     // The key is read through the property and its null flag is cleared, so
                     // IsNull(Fields.Id) is false after any successful load.
                     Id = (long)(reader[LayerGenPrimaryKey]);
                     UnsetNull(Fields.Id);
                    // A column absent from a restricted field list is treated like DBNull and
                    // flagged null. Unlike in Fill, this does not set _isReadOnly.
                    if(!HasField("anounce_date",reader) || reader.IsDBNull(reader.GetOrdinal("anounce_date"))) SetNull(Fields.Anounce_date);
                    else
                    {
                         // The direct cast requires the reader to return a boxed Single for this
                         // column; a boxed Double throws InvalidCastException. Fill converts the
                         // same column with Convert.ToSingle instead.
                         Anounce_date = (float)(reader["anounce_date"]);
                         UnsetNull(Fields.Anounce_date);
                    }
                    if(!HasField("hype",reader) || reader.IsDBNull(reader.GetOrdinal("hype"))) SetNull(Fields.Hype);
                    else
                    {
                         // Integer columns unbox straight to long, matching the Int64 the reader
                         // returns for them.
                         Hype = (long)(reader["hype"]);
                         UnsetNull(Fields.Hype);
                    }
                    if(!HasField("id_default",reader) || reader.IsDBNull(reader.GetOrdinal("id_default"))) SetNull(Fields.Id_default);
                    else
                    {
                         Id_default = (long)(reader["id_default"]);
                         UnsetNull(Fields.Id_default);
                    }
                    if(!HasField("id_genre",reader) || reader.IsDBNull(reader.GetOrdinal("id_genre"))) SetNull(Fields.Id_genre);
                    else
                    {
                         Id_genre = (long)(reader["id_genre"]);
                         UnsetNull(Fields.Id_genre);
                    }
                    if(!HasField("id_platform",reader) || reader.IsDBNull(reader.GetOrdinal("id_platform"))) SetNull(Fields.Id_platform);
                    else
                    {
                         Id_platform = (long)(reader["id_platform"]);
                         UnsetNull(Fields.Id_platform);
                    }
                    if(!HasField("id_savegame",reader) || reader.IsDBNull(reader.GetOrdinal("id_savegame"))) SetNull(Fields.Id_savegame);
                    else
                    {
                         Id_savegame = (long)(reader["id_savegame"]);
                         UnsetNull(Fields.Id_savegame);
                    }
                    if(!HasField("launch_date",reader) || reader.IsDBNull(reader.GetOrdinal("launch_date"))) SetNull(Fields.Launch_date);
                    else
                    {
                         Launch_date = (float)(reader["launch_date"]);
                         UnsetNull(Fields.Launch_date);
                    }
                    if(!HasField("name",reader) || reader.IsDBNull(reader.GetOrdinal("name"))) SetNull(Fields.Name);
                    else
                    {
                         // Trimmed after assignment just as in Fill, so both load paths store the
                         // same text for the same column.
                         Name = (string)(reader["name"]);
                         Name = Name.TrimEnd();
                         UnsetNull(Fields.Name);
                    }
                    if(!HasField("num_types_video_done",reader) || reader.IsDBNull(reader.GetOrdinal("num_types_video_done"))) SetNull(Fields.Num_types_video_done);
                    else
                    {
                         Num_types_video_done = (string)(reader["num_types_video_done"]);
                         Num_types_video_done = Num_types_video_done.TrimEnd();
                         UnsetNull(Fields.Num_types_video_done);
                    }
                    if(!HasField("price",reader) || reader.IsDBNull(reader.GetOrdinal("price"))) SetNull(Fields.Price);
                    else
                    {
                         Price = (float)(reader["price"]);
                         UnsetNull(Fields.Price);
                    }
                    if(!HasField("rating",reader) || reader.IsDBNull(reader.GetOrdinal("rating"))) SetNull(Fields.Rating);
                    else
                    {
                         Rating = (long)(reader["rating"]);
                         UnsetNull(Fields.Rating);
                    }
                    if(!HasField("retire_date",reader) || reader.IsDBNull(reader.GetOrdinal("retire_date"))) SetNull(Fields.Retire_date);
                    else
                    {
                         Retire_date = (float)(reader["retire_date"]);
                         UnsetNull(Fields.Retire_date);
                    }
                    if(!HasField("sales",reader) || reader.IsDBNull(reader.GetOrdinal("sales"))) SetNull(Fields.Sales);
                    else
                    {
                         Sales = (long)(reader["sales"]);
                         UnsetNull(Fields.Sales);
                    }
                    if(!HasField("state",reader) || reader.IsDBNull(reader.GetOrdinal("state"))) SetNull(Fields.State);
                    else
                    {
                         State = (long)(reader["state"]);
                         UnsetNull(Fields.State);
                    }
                    if(!HasField("trending_current",reader) || reader.IsDBNull(reader.GetOrdinal("trending_current"))) SetNull(Fields.Trending_current);
                    else
                    {
                         Trending_current = (float)(reader["trending_current"]);
                         UnsetNull(Fields.Trending_current);
                    }
                    if(!HasField("trending_date_change",reader) || reader.IsDBNull(reader.GetOrdinal("trending_date_change"))) SetNull(Fields.Trending_date_change);
                    else
                    {
                         Trending_date_change = (float)(reader["trending_date_change"]);
                         UnsetNull(Fields.Trending_date_change);
                    }
                    if(!HasField("trending_decrease",reader) || reader.IsDBNull(reader.GetOrdinal("trending_decrease"))) SetNull(Fields.Trending_decrease);
                    else
                    {
                         Trending_decrease = (float)(reader["trending_decrease"]);
                         UnsetNull(Fields.Trending_decrease);
                    }
                    if(!HasField("trending_grow",reader) || reader.IsDBNull(reader.GetOrdinal("trending_grow"))) SetNull(Fields.Trending_grow);
                    else
                    {
                         Trending_grow = (float)(reader["trending_grow"]);
                         UnsetNull(Fields.Trending_grow);
                    }
                    if(!HasField("trending_start",reader) || reader.IsDBNull(reader.GetOrdinal("trending_start"))) SetNull(Fields.Trending_start);
                    else
                    {
                         Trending_start = (float)(reader["trending_start"]);
                         UnsetNull(Fields.Trending_start);
                    }
                }
                // Cleared after the loop because every setter above raised it, so the loaded state
                // counts as unchanged.
                _isDirty = false;
            }
        }
    }
    /// <summary>
    /// Full-row load used by the id constructor; a null field list selects every column.
    /// </summary>
    void Get(long id)
    {
        Get(id, null);
    }
    /// <summary>
    /// Only clears the flag. Whether the object is dirty is left to the setter or the caller.
    /// </summary>
    void UnsetNull(Fields field)
    {
        _nullDictionary[field] = false;
    }
    /// <summary>
    /// Raising a null flag counts as a change, so the object becomes dirty even if the field was
    /// already null. Fill and Get rely on their callers or their own final step to reset _isDirty
    /// afterwards.
    /// </summary>
    void SetNull(Fields field)
    {
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// Returns the flag kept in _nullDictionary. After Fill or Get, it is true for DBNull and for
    /// columns that were not loaded.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Save Logic
    /// <summary>
    /// Writes the object back. Nothing happens when it is clean, an exception is thrown when it is
    /// read-only, and otherwise an INSERT or an UPDATE of all nineteen non-key columns runs.
    /// Null-flagged fields are never written as database NULL: numbers go out as 0 and strings as
    /// an empty string.
    /// </summary>
    public void Save()
    {
        if (!_isDirty) return;
        // Checked after the dirty test, so a read-only object that was never changed returns
        // quietly without an exception.
        if(_isReadOnly) throw new DAO.ReadOnlyException("gaming_game is in a read-only state because only partial fields have been loaded!");
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [gaming_game] ([anounce_date],[hype],[id_default],[id_genre],[id_platform],[id_savegame],[launch_date],[name],[num_types_video_done],[price],[rating],[retire_date],[sales],[state],[trending_current],[trending_date_change],[trending_decrease],[trending_grow],[trending_start]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9,@val10,@val11,@val12,@val13,@val14,@val15,@val16,@val17,@val18,@val19); SELECT last_insert_rowid();";
            // The INSERT lists every column except id so SQLite assigns the key. The appended
            // SELECT last_insert_rowid() returns that key as the scalar result on the same
            // connection.
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                // Each parameter picks between a 0 of the column's type and the stored value,
                // depending on the null flag; for example, a new object whose Hype was never set
                // sends 0 for @val2. The @val numbers follow the column order in the SQL text, so
                // adding a column means renumbering both.
                cmd.Parameters.Add(IsNull(Fields.Anounce_date)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=_anounce_date});
                cmd.Parameters.Add(IsNull(Fields.Hype)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_hype});
                cmd.Parameters.Add(IsNull(Fields.Id_default)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_default});
                cmd.Parameters.Add(IsNull(Fields.Id_genre)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_id_genre});
                cmd.Parameters.Add(IsNull(Fields.Id_platform)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_id_platform});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Launch_date)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Single){Value=_launch_date});
                // Null-flagged strings are sent as an empty string, so reading the row back gives
                // an empty string, not DBNull, and IsNull then reports false.
                cmd.Parameters.Add(IsNull(Fields.Name)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.String){Value=_name});
                cmd.Parameters.Add(IsNull(Fields.Num_types_video_done)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.String){Value=_num_types_video_done});
                cmd.Parameters.Add(IsNull(Fields.Price)?new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=_price});
                cmd.Parameters.Add(IsNull(Fields.Rating)?new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=_rating});
                cmd.Parameters.Add(IsNull(Fields.Retire_date)?new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Single){Value=_retire_date});
                cmd.Parameters.Add(IsNull(Fields.Sales)?new Mono.Data.Sqlite.SqliteParameter("@val13", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val13", System.Data.DbType.Int64){Value=_sales});
                cmd.Parameters.Add(IsNull(Fields.State)?new Mono.Data.Sqlite.SqliteParameter("@val14", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val14", System.Data.DbType.Int64){Value=_state});
                cmd.Parameters.Add(IsNull(Fields.Trending_current)?new Mono.Data.Sqlite.SqliteParameter("@val15", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val15", System.Data.DbType.Single){Value=_trending_current});
                cmd.Parameters.Add(IsNull(Fields.Trending_date_change)?new Mono.Data.Sqlite.SqliteParameter("@val16", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val16", System.Data.DbType.Single){Value=_trending_date_change});
                cmd.Parameters.Add(IsNull(Fields.Trending_decrease)?new Mono.Data.Sqlite.SqliteParameter("@val17", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val17", System.Data.DbType.Single){Value=_trending_decrease});
                cmd.Parameters.Add(IsNull(Fields.Trending_grow)?new Mono.Data.Sqlite.SqliteParameter("@val18", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val18", System.Data.DbType.Single){Value=_trending_grow});
                cmd.Parameters.Add(IsNull(Fields.Trending_start)?new Mono.Data.Sqlite.SqliteParameter("@val19", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val19", System.Data.DbType.Single){Value=_trending_start});
                // ExecuteScalar returns the result of the trailing SELECT, the new rowid. The
                // unboxing cast below depends on it arriving as Int64.
                object temp = cmd.ExecuteScalar();
                // Written to the field, not through the Id setter, so the object is not marked
                // dirty again and the null flag for Id is left as it was.
                _id = (long)temp;
                // From here on the object counts as loaded, and the next Save updates the row just
                // inserted.
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
            }
        }
        else
        {
            // Update
            const string strSQL = "UPDATE [gaming_game] SET [anounce_date]=@val1,[hype]=@val2,[id_default]=@val3,[id_genre]=@val4,[id_platform]=@val5,[id_savegame]=@val6,[launch_date]=@val7,[name]=@val8,[num_types_video_done]=@val9,[price]=@val10,[rating]=@val11,[retire_date]=@val12,[sales]=@val13,[state]=@val14,[trending_current]=@val15,[trending_date_change]=@val16,[trending_decrease]=@val17,[trending_grow]=@val18,[trending_start]=@val19 WHERE id=@val20";
            // The UPDATE rewrites all nineteen non-key columns even if only one property changed,
            // and never writes [id], so the stored key stays as inserted.
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                // Parameters are built exactly as on the insert path, with the same 0 or
                // empty-string substitution for null-flagged fields.
                cmd.Parameters.Add(IsNull(Fields.Anounce_date)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=_anounce_date});
                cmd.Parameters.Add(IsNull(Fields.Hype)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_hype});
                cmd.Parameters.Add(IsNull(Fields.Id_default)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_default});
                cmd.Parameters.Add(IsNull(Fields.Id_genre)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_id_genre});
                cmd.Parameters.Add(IsNull(Fields.Id_platform)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_id_platform});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Launch_date)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Single){Value=_launch_date});
                cmd.Parameters.Add(IsNull(Fields.Name)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.String){Value=_name});
                cmd.Parameters.Add(IsNull(Fields.Num_types_video_done)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.String){Value=_num_types_video_done});
                cmd.Parameters.Add(IsNull(Fields.Price)?new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=_price});
                cmd.Parameters.Add(IsNull(Fields.Rating)?new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=_rating});
                cmd.Parameters.Add(IsNull(Fields.Retire_date)?new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Single){Value=_retire_date});
                cmd.Parameters.Add(IsNull(Fields.Sales)?new Mono.Data.Sqlite.SqliteParameter("@val13", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val13", System.Data.DbType.Int64){Value=_sales});
                cmd.Parameters.Add(IsNull(Fields.State)?new Mono.Data.Sqlite.SqliteParameter("@val14", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val14", System.Data.DbType.Int64){Value=_state});
                cmd.Parameters.Add(IsNull(Fields.Trending_current)?new Mono.Data.Sqlite.SqliteParameter("@val15", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val15", System.Data.DbType.Single){Value=_trending_current});
                cmd.Parameters.Add(IsNull(Fields.Trending_date_change)?new Mono.Data.Sqlite.SqliteParameter("@val16", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val16", System.Data.DbType.Single){Value=_trending_date_change});
                cmd.Parameters.Add(IsNull(Fields.Trending_decrease)?new Mono.Data.Sqlite.SqliteParameter("@val17", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val17", System.Data.DbType.Single){Value=_trending_decrease});
                cmd.Parameters.Add(IsNull(Fields.Trending_grow)?new Mono.Data.Sqlite.SqliteParameter("@val18", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val18", System.Data.DbType.Single){Value=_trending_grow});
                cmd.Parameters.Add(IsNull(Fields.Trending_start)?new Mono.Data.Sqlite.SqliteParameter("@val19", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val19", System.Data.DbType.Single){Value=_trending_start});
                // The row is found by the key it was loaded or last saved with, not by the current
                // Id.
                cmd.Parameters.AddWithValue("@val20", _oldPrimaryKeyValue);
                // The affected-row count is discarded, so an UPDATE that matches no row finishes
                // without error.
                cmd.ExecuteNonQuery();
                // From now on, the current Id is the key used to find the row on the next update.
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
            }
        }
    }
    #endregion
    #region Static Methods
    static internal System.Data.DataTable GetBySqlStatement(string sql, params object[] sqlParams)
    {
        // i indexes every argument, while j counts only the string arguments, so the parameter
        // names stay consecutive.
        int i=0;
        int j=1;
        Dictionary<string,string> hashTable = new Dictionary<string,string>();
        foreach(object o in sqlParams)
        {
            if(o is string)
            {
                // The quoted form is replaced first so that '{0}' loses its quotes; otherwise it
                // would become the literal text '@val1' instead of a parameter.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                // For the sql "name='{0}' AND hype>{1}" with arguments "X" and 5, this step turns
                // '{0}' into @val1. The non-string branch then turns {1} into 5, giving
                // "name=@val1 AND hype>5".
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // The invariant culture keeps the decimal point as "." whatever the device locale,
                // so 2.5f becomes 2.5. A null argument is not a string, and Convert.ToString
                // yields an empty string for it, so its placeholder simply disappears.
                sql = sql.Replace("{" + i + "}", Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture));
            }
            i++;
        }
        // A static method has no instance copy, so the connection string is fetched here. The
        // shared connection is not disposed by this method.
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(Universal.GetConnectionString());
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.Connection=cn;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText=sql;
            // Parameters carry string values only; their names match the @valN markers written
            // into the SQL above.
            foreach(KeyValuePair<string, string> pair in hashTable)
            {
                cmd.Parameters.AddWithValue(pair.Key,pair.Value);
            }
            using(Mono.Data.Sqlite.SqliteDataAdapter adapter = new Mono.Data.Sqlite.SqliteDataAdapter())
            {
                using(System.Data.DataSet ds = new System.Data.DataSet())
                {
                    adapter.SelectCommand=cmd;
                    // The adapter runs the command and loads its result sets into the DataSet;
                    // only the first table is returned.
                    adapter.Fill(ds);
                    if(ds.Tables.Count>0)
                    {
                        return ds.Tables[0];
                    }
                }
            }  
        }
        // Reached when the statement produced no result table, for example a plain UPDATE, so
        // callers must expect null.
        return null;
    }
    #endregion
}
}
