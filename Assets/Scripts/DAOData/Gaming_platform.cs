/*
 * Maps one row of the SQLite table gaming_platform onto an abstract object with twelve typed
 * fields, which can be loaded by id (all columns or a chosen subset) or from a DataRow, and
 * written back with Save or Delete. Each field keeps its value alongside a null flag in
 * _nullDictionary. Property setters mark the object dirty, and Save writes only while it is dirty,
 * issuing INSERT or UPDATE according to _isUpdate. When a ConcurrencyOptions other than Ignore is
 * given, every load and save stores a byte snapshot of all fields, and an UPDATE first compares
 * that snapshot with one taken from a freshly built object for the same Id. Static helpers run ad
 * hoc SELECT statements and return a DataTable.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using System.Linq;
using Fields = DAO.Gaming_platform.Fields;
using ConcurrencyOptions = DAO.Gaming_platform.ConcurrencyOptions;
/// <summary>
/// Abstract with only protected constructors, so instances come from derived types; every
/// constructor builds the same two dictionaries before anything reads or writes a field flag.
/// </summary>
[System.Serializable]
abstract public class Gaming_platform
{
    #region Private Constants
    /// <summary>
    /// Bare table name; the SQL strings below spell the table out directly as [gaming_platform].
    /// </summary>
    protected const string LayerGenTableName = "gaming_platform";
    protected const string LayerGenTableNameDelimited = "[gaming_platform]";
    const string LayerGenFieldNames = "[anounce_date],[anounce_retire_date],[digital_games],[image],[is_mobile],[launch_date],[name],[physical_games],[price],[retire_date],[traction]";
    /// <summary>
    /// Placeholder list paired position by position with the column list above; eleven entries for
    /// the eleven non-key columns.
    /// </summary>
    const string LayerGenValueNames = "@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9,@val10,@val11";
    /// <summary>
    /// Key column read by Get for every row; Get always selects it, whether the query uses * or an
    /// explicit field list.
    /// </summary>
    protected const string LayerGenPrimaryKey = "id";
    #endregion
    #region Private Fields and Initialization
    /// <summary>
    /// Database key; stays 0 after a create constructor until an insert stores the rowid returned
    /// by last_insert_rowid.
    /// </summary>
    private long _id;
    private float _anounce_date;
    private float _launch_date;
    private float _anounce_retire_date;
    private float _retire_date;
    private float _traction;
    private float _price;
    /// <summary>
    /// May hold null; assigning null through the Name setter also sets the field's null flag.
    /// </summary>
    private string _name;
    private string _image;
    private long _is_mobile;
    private long _digital_games;
    private long _physical_games;
    /// <summary>
    /// Set by every property setter and by SetNull, and cleared after a load, an insert, an update
    /// or a delete; Save returns without running any SQL while it is false.
    /// </summary>
    private bool _isDirty;
    /// <summary>
    /// Field initializers run before each constructor body, so ConnectionString is already filled
    /// when a constructor copies it here; instance SQL uses this copy, while the static
    /// GetBySqlStatement asks Universal again.
    /// </summary>
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// True makes Save issue an UPDATE, false an INSERT; loading constructors and a successful
    /// insert set it, create constructors and Delete clear it.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Set when only part of the columns were loaded, either by a non-empty field list or by a
    /// DataRow missing a column; Save then throws unless forceSave is passed.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Byte snapshot built by GetSerializedObject after each load or save, assigned only when
    /// concurrency is not Ignore; IsDataEqual compares against it.
    /// </summary>
    byte[] _concurrencyArray;
    private readonly ConcurrencyOptions _concurrency;
    /// <summary>
    /// True means the field is null; every entry starts true, so an object is all-null until fields
    /// are loaded or assigned.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary;
    /// <summary>
    /// Enum-to-column-name map used by Fill to index DataRow columns and by Get to build an
    /// explicit SELECT list.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary;
    /// <summary>
    /// Key recorded at the last load or save; the UPDATE targets the row with this key rather than
    /// the current _id.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Default constructor that does a plain create (not an update).
    /// </summary>
    protected Gaming_platform()
    {
        // Create constructor: _isUpdate is false, so the first Save performs an INSERT.
        _concurrency = ConcurrencyOptions.Ignore;
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        // All flags start true; a field never assigned before Save is written as 0 or an empty
        // string, because Save binds those instead of a database null.
        _nullDictionary = new Dictionary<Fields, bool>()
        {
            {Fields.Id,true },
            {Fields.Anounce_date,true },
            {Fields.Launch_date,true },
            {Fields.Anounce_retire_date,true },
            {Fields.Retire_date,true },
            {Fields.Traction,true },
            {Fields.Price,true },
            {Fields.Name,true },
            {Fields.Image,true },
            {Fields.Is_mobile,true },
            {Fields.Digital_games,true },
            {Fields.Physical_games,true }
        };
        _internalNameDictionary = new Dictionary<Fields, string>()
        {
            {Fields.Id,"id" },
            {Fields.Anounce_date,"anounce_date" },
            {Fields.Launch_date,"launch_date" },
            {Fields.Anounce_retire_date,"anounce_retire_date" },
            {Fields.Retire_date,"retire_date" },
            {Fields.Traction,"traction" },
            {Fields.Price,"price" },
            {Fields.Name,"name" },
            {Fields.Image,"image" },
            {Fields.Is_mobile,"is_mobile" },
            {Fields.Digital_games,"digital_games" },
            {Fields.Physical_games,"physical_games" }
        };
        // _id is still 0 here, so the recorded old key is 0 until an insert replaces it.
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Loads up the class with the values from the database.
    /// </summary>
    protected Gaming_platform(long id)
    {
        _concurrency = ConcurrencyOptions.Ignore;
        // Loading constructor: marked as an update so Save modifies the existing row.
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _nullDictionary = new Dictionary<Fields, bool>()
        {
            {Fields.Id,true },
            {Fields.Anounce_date,true },
            {Fields.Launch_date,true },
            {Fields.Anounce_retire_date,true },
            {Fields.Retire_date,true },
            {Fields.Traction,true },
            {Fields.Price,true },
            {Fields.Name,true },
            {Fields.Image,true },
            {Fields.Is_mobile,true },
            {Fields.Digital_games,true },
            {Fields.Physical_games,true }
        };
        _internalNameDictionary = new Dictionary<Fields, string>()
        {
            {Fields.Id,"id" },
            {Fields.Anounce_date,"anounce_date" },
            {Fields.Launch_date,"launch_date" },
            {Fields.Anounce_retire_date,"anounce_retire_date" },
            {Fields.Retire_date,"retire_date" },
            {Fields.Traction,"traction" },
            {Fields.Price,"price" },
            {Fields.Name,"name" },
            {Fields.Image,"image" },
            {Fields.Is_mobile,"is_mobile" },
            {Fields.Digital_games,"digital_games" },
            {Fields.Physical_games,"physical_games" }
        };
        // Must follow the dictionary setup because Get calls SetNull and UnsetNull; throws
        // DAO.RowNotFoundException when no row has this id.
        Get(id);
        // Taken after Get so the recorded key is the id actually loaded.
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Loads up the class with the values from the database.
    /// </summary>
    /// <param name="fields">
    /// A list of fields to set.  This partially loads the object.  If this option is used
    /// then the resulting class is flagged as "ReadOnly" and cannot be saved.  
    /// This option is for performance reasons only.
    /// </param>
    protected Gaming_platform(long id, List<Fields> fields)
    {
        _concurrency = ConcurrencyOptions.Ignore;
        _isUpdate=true;
        _isDirty=false;
        // Read-only only for a non-empty list; null or an empty list loads every column and stays
        // writable. With a list holding only Fields.Name, Save() throws and Save(true) writes
        // anyway, sending 0 or empty for all unloaded fields.
        _isReadOnly = fields != null && fields.Count > 0;
        _connectionString = ConnectionString;
        _nullDictionary = new Dictionary<Fields, bool>()
        {
            {Fields.Id,true },
            {Fields.Anounce_date,true },
            {Fields.Launch_date,true },
            {Fields.Anounce_retire_date,true },
            {Fields.Retire_date,true },
            {Fields.Traction,true },
            {Fields.Price,true },
            {Fields.Name,true },
            {Fields.Image,true },
            {Fields.Is_mobile,true },
            {Fields.Digital_games,true },
            {Fields.Physical_games,true }
        };
        _internalNameDictionary = new Dictionary<Fields, string>()
        {
            {Fields.Id,"id" },
            {Fields.Anounce_date,"anounce_date" },
            {Fields.Launch_date,"launch_date" },
            {Fields.Anounce_retire_date,"anounce_retire_date" },
            {Fields.Retire_date,"retire_date" },
            {Fields.Traction,"traction" },
            {Fields.Price,"price" },
            {Fields.Name,"name" },
            {Fields.Image,"image" },
            {Fields.Is_mobile,"is_mobile" },
            {Fields.Digital_games,"digital_games" },
            {Fields.Physical_games,"physical_games" }
        };
        // Selects id plus the listed columns; every other field ends up flagged null.
        Get(id, fields);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// This does not load the object from the database backend.  Instead, it loads 
    /// the object's fields from the given DataRow.  The DataRow can be from any valid,
    /// Open, DataReader.
    /// </summary>
    protected Gaming_platform(System.Data.DataRow dr)
    {
        _concurrency = ConcurrencyOptions.Ignore;
        // DataRow constructor: treated as an existing row, so a later Save issues an UPDATE keyed
        // on the row's id.
        _isUpdate=true;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _nullDictionary = new Dictionary<Fields, bool>()
        {
            {Fields.Id,true },
            {Fields.Anounce_date,true },
            {Fields.Launch_date,true },
            {Fields.Anounce_retire_date,true },
            {Fields.Retire_date,true },
            {Fields.Traction,true },
            {Fields.Price,true },
            {Fields.Name,true },
            {Fields.Image,true },
            {Fields.Is_mobile,true },
            {Fields.Digital_games,true },
            {Fields.Physical_games,true }
        };
        _internalNameDictionary = new Dictionary<Fields, string>()
        {
            {Fields.Id,"id" },
            {Fields.Anounce_date,"anounce_date" },
            {Fields.Launch_date,"launch_date" },
            {Fields.Anounce_retire_date,"anounce_retire_date" },
            {Fields.Retire_date,"retire_date" },
            {Fields.Traction,"traction" },
            {Fields.Price,"price" },
            {Fields.Name,"name" },
            {Fields.Image,"image" },
            {Fields.Is_mobile,"is_mobile" },
            {Fields.Digital_games,"digital_games" },
            {Fields.Physical_games,"physical_games" }
        };
        // Fill sets _isReadOnly if the row's table lacks any of the twelve columns, so a row from
        // a narrow SELECT yields a read-only object.
        Fill(dr);
        // The setters called inside Fill marked the object dirty; clearing here makes a freshly
        // filled object count as unchanged.
        _isDirty=false;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Default constructor that does a plain create (not an update).
    /// </summary>
    /// <param name="concurrency">
    /// Describes the concurrency options for this object.  If not 
    /// set to Ignore then only a plain get constructor is available.
    /// </param>
    protected Gaming_platform(ConcurrencyOptions concurrency)
    {
        // Create constructor with a concurrency mode; since _isUpdate is false, the insert path
        // never runs the sync check.
        _concurrency = concurrency;
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _nullDictionary = new Dictionary<Fields, bool>()
        {
            {Fields.Id,true },
            {Fields.Anounce_date,true },
            {Fields.Launch_date,true },
            {Fields.Anounce_retire_date,true },
            {Fields.Retire_date,true },
            {Fields.Traction,true },
            {Fields.Price,true },
            {Fields.Name,true },
            {Fields.Image,true },
            {Fields.Is_mobile,true },
            {Fields.Digital_games,true },
            {Fields.Physical_games,true }
        };
        _internalNameDictionary = new Dictionary<Fields, string>()
        {
            {Fields.Id,"id" },
            {Fields.Anounce_date,"anounce_date" },
            {Fields.Launch_date,"launch_date" },
            {Fields.Anounce_retire_date,"anounce_retire_date" },
            {Fields.Retire_date,"retire_date" },
            {Fields.Traction,"traction" },
            {Fields.Price,"price" },
            {Fields.Name,"name" },
            {Fields.Image,"image" },
            {Fields.Is_mobile,"is_mobile" },
            {Fields.Digital_games,"digital_games" },
            {Fields.Physical_games,"physical_games" }
        };
        // No load happens, so no snapshot is taken here; the first insert creates one.
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Loads up the class with the values from the database.
    /// </summary>
    /// <param name="concurrency">
    /// Describes the concurrency options for this object.  If not 
    /// set to Ignore then only a plain get constructor is available.
    /// </param>
    protected Gaming_platform(long id, ConcurrencyOptions concurrency)
    {
        // Loading constructor with a concurrency mode; Get takes the snapshot once the fields are
        // set.
        _concurrency = concurrency;
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _nullDictionary = new Dictionary<Fields, bool>()
        {
            {Fields.Id,true },
            {Fields.Anounce_date,true },
            {Fields.Launch_date,true },
            {Fields.Anounce_retire_date,true },
            {Fields.Retire_date,true },
            {Fields.Traction,true },
            {Fields.Price,true },
            {Fields.Name,true },
            {Fields.Image,true },
            {Fields.Is_mobile,true },
            {Fields.Digital_games,true },
            {Fields.Physical_games,true }
        };
        _internalNameDictionary = new Dictionary<Fields, string>()
        {
            {Fields.Id,"id" },
            {Fields.Anounce_date,"anounce_date" },
            {Fields.Launch_date,"launch_date" },
            {Fields.Anounce_retire_date,"anounce_retire_date" },
            {Fields.Retire_date,"retire_date" },
            {Fields.Traction,"traction" },
            {Fields.Price,"price" },
            {Fields.Name,"name" },
            {Fields.Image,"image" },
            {Fields.Is_mobile,"is_mobile" },
            {Fields.Digital_games,"digital_games" },
            {Fields.Physical_games,"physical_games" }
        };
        // Loads every column and, unless concurrency is Ignore, stores the snapshot that a later
        // UPDATE is checked against.
        Get(id);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Loads up the class with the values from the database.
    /// </summary>
    /// <param name="fields">
    /// A list of fields to set.  This partially loads the object.  If this option is used
    /// then the resulting class is flagged as "ReadOnly" and cannot be saved.  
    /// This option is for performance reasons only.
    /// </param>
    /// <param name="concurrency">
    /// Describes the concurrency options for this object.  If not 
    /// set to Ignore then only a plain get constructor is available.
    /// </param>
    protected Gaming_platform(long id, List<Fields> fields, ConcurrencyOptions concurrency)
    {
        _concurrency = concurrency;
        _isUpdate=true;
        _isDirty=false;
        // Same rule as the other partial constructor: read-only only when the list is non-empty.
        _isReadOnly = fields != null && fields.Count > 0;
        _connectionString = ConnectionString;
        _nullDictionary = new Dictionary<Fields, bool>()
        {
            {Fields.Id,true },
            {Fields.Anounce_date,true },
            {Fields.Launch_date,true },
            {Fields.Anounce_retire_date,true },
            {Fields.Retire_date,true },
            {Fields.Traction,true },
            {Fields.Price,true },
            {Fields.Name,true },
            {Fields.Image,true },
            {Fields.Is_mobile,true },
            {Fields.Digital_games,true },
            {Fields.Physical_games,true }
        };
        _internalNameDictionary = new Dictionary<Fields, string>()
        {
            {Fields.Id,"id" },
            {Fields.Anounce_date,"anounce_date" },
            {Fields.Launch_date,"launch_date" },
            {Fields.Anounce_retire_date,"anounce_retire_date" },
            {Fields.Retire_date,"retire_date" },
            {Fields.Traction,"traction" },
            {Fields.Price,"price" },
            {Fields.Name,"name" },
            {Fields.Image,"image" },
            {Fields.Is_mobile,"is_mobile" },
            {Fields.Digital_games,"digital_games" },
            {Fields.Physical_games,"physical_games" }
        };
        // The snapshot taken by Get covers unloaded fields at their default values, because
        // GetSerializedObject reads every property.
        Get(id, fields);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// This does not load the object from the database backend.  Instead, it loads 
    /// the object's fields from the given DataRow.  The DataRow can be from any valid,
    /// Open, DataReader.
    /// </summary>
    /// <param name="concurrency">
    /// Describes the concurrency options for this object.  If not 
    /// set to Ignore then only a plain get constructor is available.
    /// </param>
    protected Gaming_platform(System.Data.DataRow dr, ConcurrencyOptions concurrency)
    {
        // DataRow constructor with a concurrency mode; Fill takes the snapshot at its end.
        _concurrency = concurrency;
        _isUpdate=true;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _nullDictionary = new Dictionary<Fields, bool>()
        {
            {Fields.Id,true },
            {Fields.Anounce_date,true },
            {Fields.Launch_date,true },
            {Fields.Anounce_retire_date,true },
            {Fields.Retire_date,true },
            {Fields.Traction,true },
            {Fields.Price,true },
            {Fields.Name,true },
            {Fields.Image,true },
            {Fields.Is_mobile,true },
            {Fields.Digital_games,true },
            {Fields.Physical_games,true }
        };
        _internalNameDictionary = new Dictionary<Fields, string>()
        {
            {Fields.Id,"id" },
            {Fields.Anounce_date,"anounce_date" },
            {Fields.Launch_date,"launch_date" },
            {Fields.Anounce_retire_date,"anounce_retire_date" },
            {Fields.Retire_date,"retire_date" },
            {Fields.Traction,"traction" },
            {Fields.Price,"price" },
            {Fields.Name,"name" },
            {Fields.Image,"image" },
            {Fields.Is_mobile,"is_mobile" },
            {Fields.Digital_games,"digital_games" },
            {Fields.Physical_games,"physical_games" }
        };
        Fill(dr);
        // Cleared after Fill because the setters it calls mark the object dirty.
        _isDirty=false;
        _oldPrimaryKeyValue = _id;
    }
    #endregion
    #region Public Properties
    /// <summary>
    /// The setter is protected and used by Fill and Get; it marks the object dirty but leaves the
    /// null flag alone, which is why the loaders call UnsetNull right after.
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
    public virtual float Anounce_date
    {
        get
        {
            return _anounce_date;
        }
        // Any assignment clears the null flag; a float cannot carry null, so SetNull is the only
        // way back to null.
        set
        {
            _anounce_date=value;
            _isDirty=true;
            UnsetNull(Fields.Anounce_date);
        }
    }
    public virtual float Launch_date
    {
        get
        {
            return _launch_date;
        }
        // Accepts any float with no range check; the value is written as Single.
        set
        {
            _launch_date=value;
            _isDirty=true;
            UnsetNull(Fields.Launch_date);
        }
    }
    public virtual float Anounce_retire_date
    {
        get
        {
            return _anounce_retire_date;
        }
        set
        {
            _anounce_retire_date=value;
            _isDirty=true;
            UnsetNull(Fields.Anounce_retire_date);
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
    public virtual float Traction
    {
        get
        {
            return _traction;
        }
        set
        {
            _traction=value;
            _isDirty=true;
            UnsetNull(Fields.Traction);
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
    public virtual string Name
    {
        get
        {
            return _name;
        }
        // A null assignment sets the null flag and any other value clears it; both mark the object
        // dirty.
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
    public virtual string Image
    {
        get
        {
            return _image;
        }
        // Same null handling as Name; an empty string counts as a value, not as null.
        set
        {
            _image=value;
            _isDirty=true;
            if(value == null)
            {
                SetNull(Fields.Image);
            }
            else
            {
                UnsetNull(Fields.Image);
            }
        }
    }
    public virtual long Is_mobile
    {
        get
        {
            return _is_mobile;
        }
        // Stored as long with no range check; any long value is accepted and bound as Int64 on
        // save.
        set
        {
            _is_mobile=value;
            _isDirty=true;
            UnsetNull(Fields.Is_mobile);
        }
    }
    public virtual long Digital_games
    {
        get
        {
            return _digital_games;
        }
        set
        {
            _digital_games=value;
            _isDirty=true;
            UnsetNull(Fields.Digital_games);
        }
    }
    public virtual long Physical_games
    {
        get
        {
            return _physical_games;
        }
        set
        {
            _physical_games=value;
            _isDirty=true;
            UnsetNull(Fields.Physical_games);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// For each column in a fixed order: a column missing from the row's table makes the object
    /// read-only and flags the field null; DBNull only flags it null; any other value is converted
    /// and assigned through the setter.
    /// </summary>
    protected void Fill(System.Data.DataRow dr)
    {
        // Looks the column up by the name in _internalNameDictionary, so the DataRow must use the
        // database column names.
        if(HasField(_internalNameDictionary[Fields.Id],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id]] == System.DBNull.Value) SetNull(Fields.Id);
            else
            {
                // Direct unboxing to long needs the column to hold an Int64; a boxed Int32 would
                // throw InvalidCastException.
                Id = ((long)dr[_internalNameDictionary[Fields.Id]]);
                UnsetNull(Fields.Id);
            }
        }
        else
        {
            // A missing column means the object is partial, so Save refuses to write unless
            // forced.
            _isReadOnly = true;
            SetNull(Fields.Id);
        }
        if(HasField(_internalNameDictionary[Fields.Anounce_date],dr))
        {
            if(dr[_internalNameDictionary[Fields.Anounce_date]] == System.DBNull.Value) SetNull(Fields.Anounce_date);
            else
            {
                // Convert.ToSingle accepts double, float or other numeric column types; a double
                // is narrowed to float precision.
                Anounce_date = Convert.ToSingle(dr[_internalNameDictionary[Fields.Anounce_date]]);
                UnsetNull(Fields.Anounce_date);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Anounce_date);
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
        if(HasField(_internalNameDictionary[Fields.Anounce_retire_date],dr))
        {
            if(dr[_internalNameDictionary[Fields.Anounce_retire_date]] == System.DBNull.Value) SetNull(Fields.Anounce_retire_date);
            else
            {
                Anounce_retire_date = Convert.ToSingle(dr[_internalNameDictionary[Fields.Anounce_retire_date]]);
                UnsetNull(Fields.Anounce_retire_date);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Anounce_retire_date);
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
        if(HasField(_internalNameDictionary[Fields.Traction],dr))
        {
            if(dr[_internalNameDictionary[Fields.Traction]] == System.DBNull.Value) SetNull(Fields.Traction);
            else
            {
                Traction = Convert.ToSingle(dr[_internalNameDictionary[Fields.Traction]]);
                UnsetNull(Fields.Traction);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Traction);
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
        if(HasField(_internalNameDictionary[Fields.Name],dr))
        {
            if(dr[_internalNameDictionary[Fields.Name]] == System.DBNull.Value) SetNull(Fields.Name);
            else
            {
                // Read through the setter, then trimmed on the next line, so the setter runs
                // twice.
                Name = (string)dr[_internalNameDictionary[Fields.Name]];
                // Trailing whitespace is removed: "Switch  " becomes "Switch"; leading whitespace
                // is kept.
                Name = Name.TrimEnd();
                UnsetNull(Fields.Name);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Name);
        }
        if(HasField(_internalNameDictionary[Fields.Image],dr))
        {
            if(dr[_internalNameDictionary[Fields.Image]] == System.DBNull.Value) SetNull(Fields.Image);
            else
            {
                Image = (string)dr[_internalNameDictionary[Fields.Image]];
                Image = Image.TrimEnd();
                UnsetNull(Fields.Image);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Image);
        }
        if(HasField(_internalNameDictionary[Fields.Is_mobile],dr))
        {
            if(dr[_internalNameDictionary[Fields.Is_mobile]] == System.DBNull.Value) SetNull(Fields.Is_mobile);
            else
            {
                // Same Int64 requirement as the id column.
                Is_mobile = ((long)dr[_internalNameDictionary[Fields.Is_mobile]]);
                UnsetNull(Fields.Is_mobile);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Is_mobile);
        }
        if(HasField(_internalNameDictionary[Fields.Digital_games],dr))
        {
            if(dr[_internalNameDictionary[Fields.Digital_games]] == System.DBNull.Value) SetNull(Fields.Digital_games);
            else
            {
                Digital_games = ((long)dr[_internalNameDictionary[Fields.Digital_games]]);
                UnsetNull(Fields.Digital_games);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Digital_games);
        }
        if(HasField(_internalNameDictionary[Fields.Physical_games],dr))
        {
            if(dr[_internalNameDictionary[Fields.Physical_games]] == System.DBNull.Value) SetNull(Fields.Physical_games);
            else
            {
                Physical_games = ((long)dr[_internalNameDictionary[Fields.Physical_games]]);
                UnsetNull(Fields.Physical_games);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Physical_games);
        }
        // Taken after every field is assigned, so the snapshot reflects trimmed strings and
        // converted floats.
        if(_concurrency != ConcurrencyOptions.Ignore)
            _concurrencyArray = GetSerializedObject(this);
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Linear scan over the reader's column names, compared with ordinal string equality; Get calls
    /// it once per column per row.
    /// </summary>
    protected bool HasField(string fieldName, Mono.Data.Sqlite.SqliteDataReader reader)
    {
        for(int i=0;i<reader.FieldCount;i++)
            if(reader.GetName(i)==fieldName) return true;
        return false;
    }
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        // Checks only the row's table schema, not whether the row holds a value for that column.
        return row.Table.Columns.Contains(fieldName);
    }
    /// <summary>
    /// Loads up the class with the values from the database.
    /// </summary>
    /// <param name="fields">
    /// A list of fields to set.  This partially loads the object.  If this option is used
    /// then the resulting class is flagged as "ReadOnly" and cannot be saved.  
    /// This option is for performance reasons only.
    /// </param>
    protected void Get(long id, List<Fields> fields)
    {
        string fieldString = "[id],";
        // A null or empty list selects *; otherwise each field's column is appended in list order
        // and the trailing comma trimmed. With Name then Price this gives "[id],[name],[price]";
        // listing Fields.Id as well would repeat [id].
        fieldString = fields == null || fields.Count == 0
            ? "*"
            : fields.Aggregate(fieldString, (current, f) => current + "[" + _internalNameDictionary[f] + "],").TrimEnd(new[] {','});

        // The id is a long formatted into the text, and listed column names come from the
        // dictionary rather than from caller strings.
        string strSQL = string.Format("SELECT {0} FROM [gaming_platform] WHERE id={1}", fieldString, id);
        // The connection comes from DAO.SingletonConnection and is not disposed here; only the
        // command and the reader are in using blocks.
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            cmd.Connection = cn;
            using(Mono.Data.Sqlite.SqliteDataReader reader = cmd.ExecuteReader())
            {
                // Throws before any field is touched, so the object keeps its constructor state.
                if(!reader.HasRows) throw new DAO.RowNotFoundException("gaming_platform: Could not find row with id of " + id);
                // Assigns the fields once for each returned row; when one row matches the id this
                // loop runs once.
                while (reader.Read())
                {
                     // Always present, because both forms of the column list include id.
                     Id = (long)(reader[LayerGenPrimaryKey]);
                     UnsetNull(Fields.Id);
                    // A column not in a partial SELECT is flagged null instead of throwing; the
                    // same check guards every column below.
                    if(!HasField("anounce_date",reader) || reader.IsDBNull(reader.GetOrdinal("anounce_date"))) SetNull(Fields.Anounce_date);
                    else
                    {
                         // Convert.ToSingle accepts the value whether SQLite returns it as a
                         // boxed float or a double, as Fill does.
                         Anounce_date = Convert.ToSingle(reader["anounce_date"]);
                         UnsetNull(Fields.Anounce_date);
                    }
                    if(!HasField("launch_date",reader) || reader.IsDBNull(reader.GetOrdinal("launch_date"))) SetNull(Fields.Launch_date);
                    else
                    {
                         Launch_date = Convert.ToSingle(reader["launch_date"]);
                         UnsetNull(Fields.Launch_date);
                    }
                    if(!HasField("anounce_retire_date",reader) || reader.IsDBNull(reader.GetOrdinal("anounce_retire_date"))) SetNull(Fields.Anounce_retire_date);
                    else
                    {
                         Anounce_retire_date = Convert.ToSingle(reader["anounce_retire_date"]);
                         UnsetNull(Fields.Anounce_retire_date);
                    }
                    if(!HasField("retire_date",reader) || reader.IsDBNull(reader.GetOrdinal("retire_date"))) SetNull(Fields.Retire_date);
                    else
                    {
                         Retire_date = Convert.ToSingle(reader["retire_date"]);
                         UnsetNull(Fields.Retire_date);
                    }
                    if(!HasField("traction",reader) || reader.IsDBNull(reader.GetOrdinal("traction"))) SetNull(Fields.Traction);
                    else
                    {
                         Traction = Convert.ToSingle(reader["traction"]);
                         UnsetNull(Fields.Traction);
                    }
                    if(!HasField("price",reader) || reader.IsDBNull(reader.GetOrdinal("price"))) SetNull(Fields.Price);
                    else
                    {
                         Price = Convert.ToSingle(reader["price"]);
                         UnsetNull(Fields.Price);
                    }
                    if(!HasField("name",reader) || reader.IsDBNull(reader.GetOrdinal("name"))) SetNull(Fields.Name);
                    else
                    {
                         // Trimmed like in Fill, so both load paths give the same string.
                         Name = (string)(reader["name"]);
                         Name = Name.TrimEnd();
                         UnsetNull(Fields.Name);
                    }
                    if(!HasField("image",reader) || reader.IsDBNull(reader.GetOrdinal("image"))) SetNull(Fields.Image);
                    else
                    {
                         Image = (string)(reader["image"]);
                         Image = Image.TrimEnd();
                         UnsetNull(Fields.Image);
                    }
                    if(!HasField("is_mobile",reader) || reader.IsDBNull(reader.GetOrdinal("is_mobile"))) SetNull(Fields.Is_mobile);
                    else
                    {
                         // Unboxed directly, so the column value must be an Int64, as SQLite
                         // integer values are returned.
                         Is_mobile = (long)(reader["is_mobile"]);
                         UnsetNull(Fields.Is_mobile);
                    }
                    if(!HasField("digital_games",reader) || reader.IsDBNull(reader.GetOrdinal("digital_games"))) SetNull(Fields.Digital_games);
                    else
                    {
                         Digital_games = (long)(reader["digital_games"]);
                         UnsetNull(Fields.Digital_games);
                    }
                    if(!HasField("physical_games",reader) || reader.IsDBNull(reader.GetOrdinal("physical_games"))) SetNull(Fields.Physical_games);
                    else
                    {
                         Physical_games = (long)(reader["physical_games"]);
                         UnsetNull(Fields.Physical_games);
                    }
                }
                // The setters and SetNull marked the object dirty while loading; clearing here
                // makes a just-loaded object clean.
                _isDirty = false;
                // The snapshot reflects the state just read; a later UPDATE compares it against a
                // fresh object for the same Id.
                if(_concurrency != ConcurrencyOptions.Ignore) 
                    _concurrencyArray = GetSerializedObject(this);
            }
        }
    }
    /// <summary>
    /// Passing null selects *, so this loads every column and never makes the object read-only.
    /// </summary>
    void Get(long id)
    {
        Get(id, null);
    }
    /// <summary>
    /// Does not touch _isDirty; each setter already marks the object dirty itself.
    /// </summary>
    void UnsetNull(Fields field)
    {
        _nullDictionary[field] = false;
    }
    /// <summary>
    /// This allows you to manually set a field to null.
    /// </summary>
    /// <param name="field">
    /// The field you wish to set to null.  Enter "Fields." and you will be presented
    /// with a list of fields to choose from.
    /// </param>
    public void SetNull(Fields field)
    {
         // Marks the object dirty so the change reaches the database on the next Save; the field
         // value itself is left as it was.
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// This is used to check to see if a field is null and is usually used for those
    /// fields in which we have nullable options.
    /// </summary>
    /// <param name="field">
    /// The field to check for null or empty.  Enter "Fields." and you will be presented
    /// with a list of fields to choose from.
    /// </param>
    /// <returns>
    /// True if the field is null.  False if the field is not null.
    /// </returns>
    public bool IsNull(Fields field)
    {
        // Reads only the flag; the value field may still hold an earlier value while its flag says
        // null.
        return _nullDictionary[field];
    }
    /// <summary>
    /// Flags every field except Id as null but keeps the stored values, and records the current _id
    /// as the old key.
    /// </summary>
    void ResetToDefault()
    {
        _nullDictionary[Fields.Anounce_date] = true;
        _nullDictionary[Fields.Launch_date] = true;
        _nullDictionary[Fields.Anounce_retire_date] = true;
        _nullDictionary[Fields.Retire_date] = true;
        _nullDictionary[Fields.Traction] = true;
        _nullDictionary[Fields.Price] = true;
        _nullDictionary[Fields.Name] = true;
        _nullDictionary[Fields.Image] = true;
        _nullDictionary[Fields.Is_mobile] = true;
        _nullDictionary[Fields.Digital_games] = true;
        _nullDictionary[Fields.Physical_games] = true;
        _oldPrimaryKeyValue = _id;
    }
    #endregion
    #region Delete Logic
    /// <summary>
    /// Deletes by _id, not by the recorded old key, and runs regardless of the dirty or read-only
    /// state.
    /// </summary>
    public void Delete()
    {
        string strSQL = string.Format("DELETE FROM [gaming_platform] WHERE [id]={0}",_id);
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.Connection=cn;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            cmd.ExecuteNonQuery();
        }
        // Afterwards _isUpdate is false, so a Save following any new assignment inserts a new row
        // instead of updating the deleted one.
        ResetToDefault();
        // Cleared so that calling Save straight after Delete writes nothing.
        _isDirty = false;
        _isUpdate = false;
    }
    #endregion
    #region Save Logic
    /// <summary>
    /// Unforced save: a read-only, partially loaded object throws here if it is dirty.
    /// </summary>
    public void Save()
    {
        Save(false);
    }
    public void Save(bool forceSave)
    {
        // This check comes first, so an unchanged read-only object returns quietly instead of
        // throwing.
        if (!_isDirty) return;
        // Passing forceSave lets a partial object write; its unloaded fields are then sent as 0 or
        // empty strings.
        if(_isReadOnly && !forceSave) throw new DAO.ReadOnlyException("gaming_platform is in a read-only state because only partial fields have been loaded!");
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [gaming_platform] ([anounce_date],[anounce_retire_date],[digital_games],[image],[is_mobile],[launch_date],[name],[physical_games],[price],[retire_date],[traction]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9,@val10,@val11); SELECT last_insert_rowid();";
            // Same shared connection as Get and Delete.
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                // A field flagged null is bound as 0 or an empty string rather than DBNull, so
                // null fields land in the row as 0 or empty. For example, Price never assigned
                // gives @val9 = 0.
                cmd.Parameters.Add(IsNull(Fields.Anounce_date)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=_anounce_date});
                cmd.Parameters.Add(IsNull(Fields.Anounce_retire_date)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=_anounce_retire_date});
                cmd.Parameters.Add(IsNull(Fields.Digital_games)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_digital_games});
                cmd.Parameters.Add(IsNull(Fields.Image)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.String){Value=_image});
                cmd.Parameters.Add(IsNull(Fields.Is_mobile)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_is_mobile});
                cmd.Parameters.Add(IsNull(Fields.Launch_date)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=_launch_date});
                cmd.Parameters.Add(IsNull(Fields.Name)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.String){Value=_name});
                cmd.Parameters.Add(IsNull(Fields.Physical_games)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=_physical_games});
                cmd.Parameters.Add(IsNull(Fields.Price)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Single){Value=_price});
                cmd.Parameters.Add(IsNull(Fields.Retire_date)?new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=_retire_date});
                cmd.Parameters.Add(IsNull(Fields.Traction)?new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Single){Value=_traction});
                // The text holds two statements; ExecuteScalar returns the first column of the
                // first result row, which is the rowid from last_insert_rowid, returned by SQLite
                // as an Int64, so the cast below holds.
                object temp = cmd.ExecuteScalar();
                // Assigned to the field directly, not through the setter, so the object is not
                // marked dirty again.
                _id = (long)temp;
                _oldPrimaryKeyValue = _id;
                // From now on the object is bound to the new row and later saves update it.
                _isUpdate = true;
                _isDirty = false;
                // Snapshot after the insert, so the first UPDATE has a baseline to compare
                // against.
                if(_concurrency != ConcurrencyOptions.Ignore) 
                    _concurrencyArray = GetSerializedObject(this);
            }
        }
        else
        {
            // Update
            const string strSQL = "UPDATE [gaming_platform] SET [anounce_date]=@val1,[anounce_retire_date]=@val2,[digital_games]=@val3,[image]=@val4,[is_mobile]=@val5,[launch_date]=@val6,[name]=@val7,[physical_games]=@val8,[price]=@val9,[retire_date]=@val10,[traction]=@val11 WHERE id=@val12";
            // Update path: rewrites all eleven non-key columns, not only the changed ones.
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Anounce_date)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=_anounce_date});
                cmd.Parameters.Add(IsNull(Fields.Anounce_retire_date)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=_anounce_retire_date});
                cmd.Parameters.Add(IsNull(Fields.Digital_games)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_digital_games});
                cmd.Parameters.Add(IsNull(Fields.Image)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.String){Value=_image});
                cmd.Parameters.Add(IsNull(Fields.Is_mobile)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_is_mobile});
                cmd.Parameters.Add(IsNull(Fields.Launch_date)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=_launch_date});
                cmd.Parameters.Add(IsNull(Fields.Name)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.String){Value=_name});
                cmd.Parameters.Add(IsNull(Fields.Physical_games)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=_physical_games});
                cmd.Parameters.Add(IsNull(Fields.Price)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Single){Value=_price});
                cmd.Parameters.Add(IsNull(Fields.Retire_date)?new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=_retire_date});
                cmd.Parameters.Add(IsNull(Fields.Traction)?new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Single){Value=_traction});
                // Binds the key recorded at the last load or save, so the row updated is the one
                // this object came from.
                cmd.Parameters.AddWithValue("@val12", _oldPrimaryKeyValue);
                // Runs before ExecuteNonQuery, so an out-of-sync row throws and nothing is
                // written; the in-memory edits stay and _isDirty stays true.
                if(_concurrency != ConcurrencyOptions.Ignore)
                {
                    if(!IsDataEqual()) throw new DAO.OutOfSyncException("gaming_platform: Row is out of sync with database! Changes not written to database!");
                }
                // The number of affected rows is not checked; if no row has that key, nothing
                // changes and no exception is raised.
                cmd.ExecuteNonQuery();
                // Brings the recorded key in line with _id for the next update.
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
                // Refreshes the snapshot so the next Save compares against what was just written.
                if(_concurrency != ConcurrencyOptions.Ignore) _concurrencyArray = GetSerializedObject(this);
            }
        }
    }
    #endregion
    #region Static Methods
    /// <summary>
    /// Returns the whole table through the general query helper, or null if the adapter produced no
    /// table.
    /// </summary>
    static internal System.Data.DataTable GetAll()
    {
        return GetBySqlStatement("SELECT * FROM [gaming_platform]");
    }
    static internal System.Data.DataTable GetBySqlStatement(string sql, params object[] sqlParams)
    {
        // i counts every argument to match its {i} marker; j counts only strings, so parameter
        // names stay consecutive.
        int i=0;
        int j=1;
        Dictionary<string,string> hashTable = new Dictionary<string,string>();
        foreach(object o in sqlParams)
        {
            if(o is string)
            {
                // The quoted form is replaced first so the quotes around '{0}' disappear with it;
                // an unquoted {0} is then caught by the next line.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // Inlined with the invariant culture, so 2.5f becomes "2.5" regardless of locale;
                // a null argument becomes an empty string, since Convert.ToString returns empty
                // for null.
                sql = sql.Replace("{" + i + "}", Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture));
            }
            i++;
        }
        // Static, so it takes its own connection string from Universal instead of an instance
        // field.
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
                    // The adapter fills the DataSet from the command; only the first table is
                    // returned.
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
    #region Static Helper Methods
    /// <summary>
    /// Concatenates each field's bytes in a fixed order: id, the six floats, name, image, then the
    /// three longs. Values are read through the virtual properties, so overrides affect the
    /// snapshot.
    /// </summary>
    byte[] GetSerializedObject(Gaming_platform cls)
    {
        // we have to serialize each field
        byte[] temp_id = ObjectToByteArray(cls.Id);
        byte[] temp_anounce_date = ObjectToByteArray(cls.Anounce_date);
        byte[] temp_launch_date = ObjectToByteArray(cls.Launch_date);
        byte[] temp_anounce_retire_date = ObjectToByteArray(cls.Anounce_retire_date);
        byte[] temp_retire_date = ObjectToByteArray(cls.Retire_date);
        byte[] temp_traction = ObjectToByteArray(cls.Traction);
        byte[] temp_price = ObjectToByteArray(cls.Price);
        byte[] temp_name = ObjectToByteArray(cls.Name);
        byte[] temp_image = ObjectToByteArray(cls.Image);
        byte[] temp_is_mobile = ObjectToByteArray(cls.Is_mobile);
        byte[] temp_digital_games = ObjectToByteArray(cls.Digital_games);
        byte[] temp_physical_games = ObjectToByteArray(cls.Physical_games);

        // now, concat them all together
        byte[] finalObject = new byte[temp_id.Length+temp_anounce_date.Length+temp_launch_date.Length+temp_anounce_retire_date.Length+temp_retire_date.Length+temp_traction.Length+temp_price.Length+temp_name.Length+temp_image.Length+temp_is_mobile.Length+temp_digital_games.Length+temp_physical_games.Length];
        // Each destination offset is the sum of the lengths before it; with a 7-byte name and a
        // null image, the image part starts at byte 39 and the whole array is 63 bytes.
        Array.Copy(temp_id,0,finalObject, 0, temp_id.Length);
        Array.Copy(temp_anounce_date,0,finalObject,0+temp_id.Length,temp_anounce_date.Length);
        Array.Copy(temp_launch_date,0,finalObject,0+temp_id.Length+temp_anounce_date.Length,temp_launch_date.Length);
        Array.Copy(temp_anounce_retire_date,0,finalObject,0+temp_id.Length+temp_anounce_date.Length+temp_launch_date.Length,temp_anounce_retire_date.Length);
        Array.Copy(temp_retire_date,0,finalObject,0+temp_id.Length+temp_anounce_date.Length+temp_launch_date.Length+temp_anounce_retire_date.Length,temp_retire_date.Length);
        Array.Copy(temp_traction,0,finalObject,0+temp_id.Length+temp_anounce_date.Length+temp_launch_date.Length+temp_anounce_retire_date.Length+temp_retire_date.Length,temp_traction.Length);
        Array.Copy(temp_price,0,finalObject,0+temp_id.Length+temp_anounce_date.Length+temp_launch_date.Length+temp_anounce_retire_date.Length+temp_retire_date.Length+temp_traction.Length,temp_price.Length);
        Array.Copy(temp_name,0,finalObject,0+temp_id.Length+temp_anounce_date.Length+temp_launch_date.Length+temp_anounce_retire_date.Length+temp_retire_date.Length+temp_traction.Length+temp_price.Length,temp_name.Length);
        Array.Copy(temp_image,0,finalObject,0+temp_id.Length+temp_anounce_date.Length+temp_launch_date.Length+temp_anounce_retire_date.Length+temp_retire_date.Length+temp_traction.Length+temp_price.Length+temp_name.Length,temp_image.Length);
        Array.Copy(temp_is_mobile,0,finalObject,0+temp_id.Length+temp_anounce_date.Length+temp_launch_date.Length+temp_anounce_retire_date.Length+temp_retire_date.Length+temp_traction.Length+temp_price.Length+temp_name.Length+temp_image.Length,temp_is_mobile.Length);
        Array.Copy(temp_digital_games,0,finalObject,0+temp_id.Length+temp_anounce_date.Length+temp_launch_date.Length+temp_anounce_retire_date.Length+temp_retire_date.Length+temp_traction.Length+temp_price.Length+temp_name.Length+temp_image.Length+temp_is_mobile.Length,temp_digital_games.Length);
        Array.Copy(temp_physical_games,0,finalObject,0+temp_id.Length+temp_anounce_date.Length+temp_launch_date.Length+temp_anounce_retire_date.Length+temp_retire_date.Length+temp_traction.Length+temp_price.Length+temp_name.Length+temp_image.Length+temp_is_mobile.Length+temp_digital_games.Length,temp_physical_games.Length);

        return finalObject;
    }
    /// <summary>
    /// Checks to see if the current class data has changed compared with the database.
    /// </summary>
    /// <returns>
    /// True if data is unchanged and matches the database. False if the data since the get() has been changed and no longer matches the database.
    /// </returns>
    protected bool IsDataEqual()
    {
        // Builds a separate DAO.Gaming_platform for the current Id and compares its serialized
        // bytes with the stored snapshot, byte for byte.
        DAO.Gaming_platform cls = new DAO.Gaming_platform(Id);
        
        byte[] temp1 = _concurrencyArray;
        byte[] temp2 = GetSerializedObject(cls);
        // The lengths differ whenever a string changed length or switched between null and
        // non-null, so that case needs no byte loop.
        if (temp1.Length != temp2.Length) return false;
        for (int i = 0; i < temp1.Length; i++)
            if (temp1[i] != temp2[i]) return false;
        return true;
    }
    /// <summary>
    /// Encodes one field value: a long gives 8 bytes and a float 4 bytes in BitConverter's platform
    /// byte order, and anything else gives a length-prefixed UTF-8 string.
    /// </summary>
    byte[] ObjectToByteArray(Object obj)
    {
        // Null yields an empty array, while an empty string yields four zero bytes, so the two
        // stay distinguishable in the snapshot.
        if(obj == null)
            return new byte[0];
        if(obj is long)
            return BitConverter.GetBytes((long)obj);
        if(obj is float)
            return BitConverter.GetBytes((float)obj);
        // Any other type is turned into text via ToString; for a string, ToString returns the
        // string itself.
        byte[] text = System.Text.Encoding.UTF8.GetBytes(obj.ToString());
        // The 4-byte length prefix keeps neighbouring strings apart, so "ab" then "c" differs from
        // "a" then "bc". For example, "Wii" becomes 7 bytes: the length 3, then three text bytes.
        byte[] result = new byte[4 + text.Length];
        Array.Copy(BitConverter.GetBytes(text.Length), 0, result, 0, 4);
        Array.Copy(text, 0, result, 4, text.Length);
        return result;
    }
    #endregion
}
}
