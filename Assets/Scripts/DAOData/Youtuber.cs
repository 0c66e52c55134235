/*
 * Maps one row of the youtuber table onto an object and loads, inserts and updates that row in
 * SQLite. An instance is built empty for insertion, from an id through Get, or from a DataRow
 * through Fill. All three paths go through the property setters and record in _nullDictionary
 * whether each field is null. Save picks INSERT or UPDATE from _isUpdate, refuses to write while
 * _isReadOnly is set, and binds the 25 data fields by position as @val1 to @val25. The static
 * methods return DataTables whose rows can feed the DataRow constructor.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using System.Linq;
using Fields = DAO.Youtuber.Fields;
[System.Serializable]
abstract public class Youtuber
{
    #region Private Constants
    /// <summary>
    /// Get reads the key from this column. Get always selects [id], with or without a field list,
    /// so every row it reads has the column.
    /// </summary>
    protected const string LayerGenPrimaryKey = "id";
    #endregion
    #region Private Fields and Initialization
    private long _id;
    private float _acting;
    private float _editing;
    private float _effects;
    private float _energy;
    private float _exp_fashion;
    private float _exp_gaming;
    private float _exp_gastronomy;
    private float _exp_life;
    private float _exp_music;
    private float _hunger;
    private long _id_savegame;
    private long _is_professional;
    private long _last_ranking_calculed;
    private long _main_exp;
    private long _main_level;
    private float _motivation;
    private string _name;
    private long _perks;
    private long _player_controlled;
    private float _scripting;
    private long _sex;
    private float _social_life;
    private float _sound;
    private long _talent_points;
    private long _voice_type;
    /// <summary>
    /// Every setter and SetNull set this flag; it is cleared after a load and after a successful
    /// Save. Save returns at once while it is false, so an unchanged, freshly loaded object issues
    /// no SQL.
    /// </summary>
    private bool _isDirty;
    /// <summary>
    /// ConnectionString's initializer runs before any constructor body, so this copy always
    /// receives the value returned by Universal.GetConnectionString. Get and Save open their
    /// commands on the shared connection for this string.
    /// </summary>
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// Stays false only for an instance from the parameterless constructor that has not yet been
    /// saved. Save uses this flag to choose INSERT or UPDATE, and a completed INSERT sets it to
    /// true.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Fill sets this flag when the DataRow lacks any of the 26 columns, and no method here clears
    /// it. While it is set, Save throws DAO.ReadOnlyException before building a command, because
    /// the UPDATE writes all 25 columns from the object.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// All 26 fields begin null. Save reads this dictionary through IsNull, and it writes a field
    /// still flagged null as 0, or as an empty string for name, never as SQL NULL.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Acting,true },
        {Fields.Editing,true },
        {Fields.Effects,true },
        {Fields.Energy,true },
        {Fields.Exp_fashion,true },
        {Fields.Exp_gaming,true },
        {Fields.Exp_gastronomy,true },
        {Fields.Exp_life,true },
        {Fields.Exp_music,true },
        {Fields.Hunger,true },
        {Fields.Id_savegame,true },
        {Fields.Is_professional,true },
        {Fields.Last_ranking_calculed,true },
        {Fields.Main_exp,true },
        {Fields.Main_level,true },
        {Fields.Motivation,true },
        {Fields.Name,true },
        {Fields.Perks,true },
        {Fields.Player_controlled,true },
        {Fields.Scripting,true },
        {Fields.Sex,true },
        {Fields.Social_life,true },
        {Fields.Sound,true },
        {Fields.Talent_points,true },
        {Fields.Voice_type,true }
    };
    /// <summary>
    /// Fill uses these names for its DataRow lookups, and Get uses them to build the column list
    /// from a fields argument. Get's per-column reader lookups use string literals, so renaming a
    /// column means changing both places.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Acting,"acting" },
        {Fields.Editing,"editing" },
        {Fields.Effects,"effects" },
        {Fields.Energy,"energy" },
        {Fields.Exp_fashion,"exp_fashion" },
        {Fields.Exp_gaming,"exp_gaming" },
        {Fields.Exp_gastronomy,"exp_gastronomy" },
        {Fields.Exp_life,"exp_life" },
        {Fields.Exp_music,"exp_music" },
        {Fields.Hunger,"hunger" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Is_professional,"is_professional" },
        {Fields.Last_ranking_calculed,"last_ranking_calculed" },
        {Fields.Main_exp,"main_exp" },
        {Fields.Main_level,"main_level" },
        {Fields.Motivation,"motivation" },
        {Fields.Name,"name" },
        {Fields.Perks,"perks" },
        {Fields.Player_controlled,"player_controlled" },
        {Fields.Scripting,"scripting" },
        {Fields.Sex,"sex" },
        {Fields.Social_life,"social_life" },
        {Fields.Sound,"sound" },
        {Fields.Talent_points,"talent_points" },
        {Fields.Voice_type,"voice_type" }
    };
    /// <summary>
    /// The key that the UPDATE's WHERE clause matches. Constructors and Save refresh it, so the row
    /// is found by the key recorded at load or at the last save, even if a derived class changes Id
    /// through the protected setter in between.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Starts an unsaved object: the first Save inserts, and _oldPrimaryKeyValue is 0 until the
    /// insert returns the new rowid.
    /// </summary>
    protected Youtuber()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Get throws DAO.RowNotFoundException when no row has this id, and it clears _isDirty after
    /// reading, so this constructor needs no reset afterwards.
    /// </summary>
    protected Youtuber(long id)
    {
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Get(id);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Fill's setters mark the object dirty, so _isDirty is cleared only after Fill returns. If any
    /// column was missing, _isReadOnly stays set and Save will refuse to write.
    /// </summary>
    protected Youtuber(System.Data.DataRow dr)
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
    /// The setter is protected and does not clear the null flag, so Fill and Get call
    /// UnsetNull(Fields.Id) themselves.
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
    /// Every numeric setter stores the value unchanged, marks the object dirty and clears that
    /// field's null flag; no setter validates or clamps its input.
    /// </summary>
    public virtual float Acting
    {
        get
        {
            return _acting;
        }
        set
        {
            _acting=value;
            _isDirty=true;
            UnsetNull(Fields.Acting);
        }
    }
    public virtual float Editing
    {
        get
        {
            return _editing;
        }
        set
        {
            _editing=value;
            _isDirty=true;
            UnsetNull(Fields.Editing);
        }
    }
    public virtual float Effects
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
    public virtual float Energy
    {
        get
        {
            return _energy;
        }
        set
        {
            _energy=value;
            _isDirty=true;
            UnsetNull(Fields.Energy);
        }
    }
    public virtual float Exp_fashion
    {
        get
        {
            return _exp_fashion;
        }
        set
        {
            _exp_fashion=value;
            _isDirty=true;
            UnsetNull(Fields.Exp_fashion);
        }
    }
    public virtual float Exp_gaming
    {
        get
        {
            return _exp_gaming;
        }
        set
        {
            _exp_gaming=value;
            _isDirty=true;
            UnsetNull(Fields.Exp_gaming);
        }
    }
    public virtual float Exp_gastronomy
    {
        get
        {
            return _exp_gastronomy;
        }
        set
        {
            _exp_gastronomy=value;
            _isDirty=true;
            UnsetNull(Fields.Exp_gastronomy);
        }
    }
    public virtual float Exp_life
    {
        get
        {
            return _exp_life;
        }
        set
        {
            _exp_life=value;
            _isDirty=true;
            UnsetNull(Fields.Exp_life);
        }
    }
    public virtual float Exp_music
    {
        get
        {
            return _exp_music;
        }
        set
        {
            _exp_music=value;
            _isDirty=true;
            UnsetNull(Fields.Exp_music);
        }
    }
    public virtual float Hunger
    {
        get
        {
            return _hunger;
        }
        set
        {
            _hunger=value;
            _isDirty=true;
            UnsetNull(Fields.Hunger);
        }
    }
    /// <summary>
    /// Integer columns are held as long. Fill and Get unbox them directly, so the source must
    /// supply an Int64.
    /// </summary>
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
    /// <summary>
    /// Stored as a long rather than a bool; whatever integer the column holds is copied and written
    /// back unchanged.
    /// </summary>
    public virtual long Is_professional
    {
        get
        {
            return _is_professional;
        }
        set
        {
            _is_professional=value;
            _isDirty=true;
            UnsetNull(Fields.Is_professional);
        }
    }
    public virtual long Last_ranking_calculed
    {
        get
        {
            return _last_ranking_calculed;
        }
        set
        {
            _last_ranking_calculed=value;
            _isDirty=true;
            UnsetNull(Fields.Last_ranking_calculed);
        }
    }
    public virtual long Main_exp
    {
        get
        {
            return _main_exp;
        }
        set
        {
            _main_exp=value;
            _isDirty=true;
            UnsetNull(Fields.Main_exp);
        }
    }
    public virtual long Main_level
    {
        get
        {
            return _main_level;
        }
        set
        {
            _main_level=value;
            _isDirty=true;
            UnsetNull(Fields.Main_level);
        }
    }
    public virtual float Motivation
    {
        get
        {
            return _motivation;
        }
        set
        {
            _motivation=value;
            _isDirty=true;
            UnsetNull(Fields.Motivation);
        }
    }
    /// <summary>
    /// Only null marks Name null; any other string, even an empty one, clears the flag, and Save
    /// then writes it as given.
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
    public virtual long Perks
    {
        get
        {
            return _perks;
        }
        set
        {
            _perks=value;
            _isDirty=true;
            UnsetNull(Fields.Perks);
        }
    }
    public virtual long Player_controlled
    {
        get
        {
            return _player_controlled;
        }
        set
        {
            _player_controlled=value;
            _isDirty=true;
            UnsetNull(Fields.Player_controlled);
        }
    }
    public virtual float Scripting
    {
        get
        {
            return _scripting;
        }
        set
        {
            _scripting=value;
            _isDirty=true;
            UnsetNull(Fields.Scripting);
        }
    }
    public virtual long Sex
    {
        get
        {
            return _sex;
        }
        set
        {
            _sex=value;
            _isDirty=true;
            UnsetNull(Fields.Sex);
        }
    }
    public virtual float Social_life
    {
        get
        {
            return _social_life;
        }
        set
        {
            _social_life=value;
            _isDirty=true;
            UnsetNull(Fields.Social_life);
        }
    }
    public virtual float Sound
    {
        get
        {
            return _sound;
        }
        set
        {
            _sound=value;
            _isDirty=true;
            UnsetNull(Fields.Sound);
        }
    }
    public virtual long Talent_points
    {
        get
        {
            return _talent_points;
        }
        set
        {
            _talent_points=value;
            _isDirty=true;
            UnsetNull(Fields.Talent_points);
        }
    }
    public virtual long Voice_type
    {
        get
        {
            return _voice_type;
        }
        set
        {
            _voice_type=value;
            _isDirty=true;
            UnsetNull(Fields.Voice_type);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Copies each of the 26 columns from the row. A column missing from the row's table sets
    /// _isReadOnly and marks the field null. A DBNull value marks the field null and leaves its old
    /// value. Any other value goes through the setter. Float fields are converted and long fields
    /// unboxed, so the two groups accept different source types.
    /// </summary>
    protected void Fill(System.Data.DataRow dr)
    {
        if(HasField(_internalNameDictionary[Fields.Id],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id]] == System.DBNull.Value) SetNull(Fields.Id);
            else
            {
                // Id's setter does not touch the null flag, so UnsetNull is called here
                // explicitly.
                Id = ((long)dr[_internalNameDictionary[Fields.Id]]);
                UnsetNull(Fields.Id);
            }
        }
        else
        {
            // Nothing in Fill resets _isReadOnly, so a single missing column, the key included, is
            // enough to block Save.
            _isReadOnly = true;
            SetNull(Fields.Id);
        }
        if(HasField(_internalNameDictionary[Fields.Acting],dr))
        {
            if(dr[_internalNameDictionary[Fields.Acting]] == System.DBNull.Value) SetNull(Fields.Acting);
            else
            {
                // Convert.ToSingle accepts any convertible value, so a REAL surfaced as the double
                // 0.75 becomes 0.75f, and an integer stored in the column also converts.
                Acting = Convert.ToSingle(dr[_internalNameDictionary[Fields.Acting]]);
                UnsetNull(Fields.Acting);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Acting);
        }
        if(HasField(_internalNameDictionary[Fields.Editing],dr))
        {
            if(dr[_internalNameDictionary[Fields.Editing]] == System.DBNull.Value) SetNull(Fields.Editing);
            else
            {
                Editing = Convert.ToSingle(dr[_internalNameDictionary[Fields.Editing]]);
                UnsetNull(Fields.Editing);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Editing);
        }
        if(HasField(_internalNameDictionary[Fields.Effects],dr))
        {
            if(dr[_internalNameDictionary[Fields.Effects]] == System.DBNull.Value) SetNull(Fields.Effects);
            else
            {
                Effects = Convert.ToSingle(dr[_internalNameDictionary[Fields.Effects]]);
                UnsetNull(Fields.Effects);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Effects);
        }
        if(HasField(_internalNameDictionary[Fields.Energy],dr))
        {
            if(dr[_internalNameDictionary[Fields.Energy]] == System.DBNull.Value) SetNull(Fields.Energy);
            else
            {
                Energy = Convert.ToSingle(dr[_internalNameDictionary[Fields.Energy]]);
                UnsetNull(Fields.Energy);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Energy);
        }
        if(HasField(_internalNameDictionary[Fields.Exp_fashion],dr))
        {
            if(dr[_internalNameDictionary[Fields.Exp_fashion]] == System.DBNull.Value) SetNull(Fields.Exp_fashion);
            else
            {
                Exp_fashion = Convert.ToSingle(dr[_internalNameDictionary[Fields.Exp_fashion]]);
                UnsetNull(Fields.Exp_fashion);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Exp_fashion);
        }
        if(HasField(_internalNameDictionary[Fields.Exp_gaming],dr))
        {
            if(dr[_internalNameDictionary[Fields.Exp_gaming]] == System.DBNull.Value) SetNull(Fields.Exp_gaming);
            else
            {
                Exp_gaming = Convert.ToSingle(dr[_internalNameDictionary[Fields.Exp_gaming]]);
                UnsetNull(Fields.Exp_gaming);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Exp_gaming);
        }
        if(HasField(_internalNameDictionary[Fields.Exp_gastronomy],dr))
        {
            if(dr[_internalNameDictionary[Fields.Exp_gastronomy]] == System.DBNull.Value) SetNull(Fields.Exp_gastronomy);
            else
            {
                Exp_gastronomy = Convert.ToSingle(dr[_internalNameDictionary[Fields.Exp_gastronomy]]);
                UnsetNull(Fields.Exp_gastronomy);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Exp_gastronomy);
        }
        if(HasField(_internalNameDictionary[Fields.Exp_life],dr))
        {
            if(dr[_internalNameDictionary[Fields.Exp_life]] == System.DBNull.Value) SetNull(Fields.Exp_life);
            else
            {
                Exp_life = Convert.ToSingle(dr[_internalNameDictionary[Fields.Exp_life]]);
                UnsetNull(Fields.Exp_life);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Exp_life);
        }
        if(HasField(_internalNameDictionary[Fields.Exp_music],dr))
        {
            if(dr[_internalNameDictionary[Fields.Exp_music]] == System.DBNull.Value) SetNull(Fields.Exp_music);
            else
            {
                Exp_music = Convert.ToSingle(dr[_internalNameDictionary[Fields.Exp_music]]);
                UnsetNull(Fields.Exp_music);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Exp_music);
        }
        if(HasField(_internalNameDictionary[Fields.Hunger],dr))
        {
            if(dr[_internalNameDictionary[Fields.Hunger]] == System.DBNull.Value) SetNull(Fields.Hunger);
            else
            {
                Hunger = Convert.ToSingle(dr[_internalNameDictionary[Fields.Hunger]]);
                UnsetNull(Fields.Hunger);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Hunger);
        }
        if(HasField(_internalNameDictionary[Fields.Id_savegame],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_savegame]] == System.DBNull.Value) SetNull(Fields.Id_savegame);
            else
            {
                // A direct unbox: the DataRow value must already be an Int64 for this cast to
                // succeed.
                Id_savegame = ((long)dr[_internalNameDictionary[Fields.Id_savegame]]);
                UnsetNull(Fields.Id_savegame);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_savegame);
        }
        if(HasField(_internalNameDictionary[Fields.Is_professional],dr))
        {
            if(dr[_internalNameDictionary[Fields.Is_professional]] == System.DBNull.Value) SetNull(Fields.Is_professional);
            else
            {
                Is_professional = ((long)dr[_internalNameDictionary[Fields.Is_professional]]);
                UnsetNull(Fields.Is_professional);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Is_professional);
        }
        if(HasField(_internalNameDictionary[Fields.Last_ranking_calculed],dr))
        {
            if(dr[_internalNameDictionary[Fields.Last_ranking_calculed]] == System.DBNull.Value) SetNull(Fields.Last_ranking_calculed);
            else
            {
                Last_ranking_calculed = ((long)dr[_internalNameDictionary[Fields.Last_ranking_calculed]]);
                UnsetNull(Fields.Last_ranking_calculed);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Last_ranking_calculed);
        }
        if(HasField(_internalNameDictionary[Fields.Main_exp],dr))
        {
            if(dr[_internalNameDictionary[Fields.Main_exp]] == System.DBNull.Value) SetNull(Fields.Main_exp);
            else
            {
                Main_exp = ((long)dr[_internalNameDictionary[Fields.Main_exp]]);
                UnsetNull(Fields.Main_exp);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Main_exp);
        }
        if(HasField(_internalNameDictionary[Fields.Main_level],dr))
        {
            if(dr[_internalNameDictionary[Fields.Main_level]] == System.DBNull.Value) SetNull(Fields.Main_level);
            else
            {
                Main_level = ((long)dr[_internalNameDictionary[Fields.Main_level]]);
                UnsetNull(Fields.Main_level);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Main_level);
        }
        if(HasField(_internalNameDictionary[Fields.Motivation],dr))
        {
            if(dr[_internalNameDictionary[Fields.Motivation]] == System.DBNull.Value) SetNull(Fields.Motivation);
            else
            {
                Motivation = Convert.ToSingle(dr[_internalNameDictionary[Fields.Motivation]]);
                UnsetNull(Fields.Motivation);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Motivation);
        }
        if(HasField(_internalNameDictionary[Fields.Name],dr))
        {
            if(dr[_internalNameDictionary[Fields.Name]] == System.DBNull.Value) SetNull(Fields.Name);
            else
            {
                Name = (string)dr[_internalNameDictionary[Fields.Name]];
                // The value goes through the setter a second time with trailing whitespace
                // removed, e.g. "ab  " becomes "ab".
                Name = Name.TrimEnd();
                UnsetNull(Fields.Name);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Name);
        }
        if(HasField(_internalNameDictionary[Fields.Perks],dr))
        {
            if(dr[_internalNameDictionary[Fields.Perks]] == System.DBNull.Value) SetNull(Fields.Perks);
            else
            {
                Perks = ((long)dr[_internalNameDictionary[Fields.Perks]]);
                UnsetNull(Fields.Perks);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Perks);
        }
        if(HasField(_internalNameDictionary[Fields.Player_controlled],dr))
        {
            if(dr[_internalNameDictionary[Fields.Player_controlled]] == System.DBNull.Value) SetNull(Fields.Player_controlled);
            else
            {
                Player_controlled = ((long)dr[_internalNameDictionary[Fields.Player_controlled]]);
                UnsetNull(Fields.Player_controlled);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Player_controlled);
        }
        if(HasField(_internalNameDictionary[Fields.Scripting],dr))
        {
            if(dr[_internalNameDictionary[Fields.Scripting]] == System.DBNull.Value) SetNull(Fields.Scripting);
            else
            {
                Scripting = Convert.ToSingle(dr[_internalNameDictionary[Fields.Scripting]]);
                UnsetNull(Fields.Scripting);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Scripting);
        }
        if(HasField(_internalNameDictionary[Fields.Sex],dr))
        {
            if(dr[_internalNameDictionary[Fields.Sex]] == System.DBNull.Value) SetNull(Fields.Sex);
            else
            {
                Sex = ((long)dr[_internalNameDictionary[Fields.Sex]]);
                UnsetNull(Fields.Sex);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Sex);
        }
        if(HasField(_internalNameDictionary[Fields.Social_life],dr))
        {
            if(dr[_internalNameDictionary[Fields.Social_life]] == System.DBNull.Value) SetNull(Fields.Social_life);
            else
            {
                Social_life = Convert.ToSingle(dr[_internalNameDictionary[Fields.Social_life]]);
                UnsetNull(Fields.Social_life);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Social_life);
        }
        if(HasField(_internalNameDictionary[Fields.Sound],dr))
        {
            if(dr[_internalNameDictionary[Fields.Sound]] == System.DBNull.Value) SetNull(Fields.Sound);
            else
            {
                Sound = Convert.ToSingle(dr[_internalNameDictionary[Fields.Sound]]);
                UnsetNull(Fields.Sound);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Sound);
        }
        if(HasField(_internalNameDictionary[Fields.Talent_points],dr))
        {
            if(dr[_internalNameDictionary[Fields.Talent_points]] == System.DBNull.Value) SetNull(Fields.Talent_points);
            else
            {
                Talent_points = ((long)dr[_internalNameDictionary[Fields.Talent_points]]);
                UnsetNull(Fields.Talent_points);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Talent_points);
        }
        if(HasField(_internalNameDictionary[Fields.Voice_type],dr))
        {
            if(dr[_internalNameDictionary[Fields.Voice_type]] == System.DBNull.Value) SetNull(Fields.Voice_type);
            else
            {
                Voice_type = ((long)dr[_internalNameDictionary[Fields.Voice_type]]);
                UnsetNull(Fields.Voice_type);
            }
        }
        else
        {
            // After the last column, _isReadOnly is true if any of the 26 columns was absent. The
            // DataRow constructor clears _isDirty afterwards but leaves this flag alone.
            _isReadOnly = true;
            SetNull(Fields.Voice_type);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Scans the result's column names in order using ordinal, case-sensitive string equality. Get
    /// calls it for each of the 25 data columns on every row it reads.
    /// </summary>
    protected bool HasField(string fieldName, Mono.Data.Sqlite.SqliteDataReader reader)
    {
        for(int i=0;i<reader.FieldCount;i++)
            if(reader.GetName(i)==fieldName) return true;
        return false;
    }
    /// <summary>
    /// Checks the table schema, not the value, so a column that exists but holds DBNull still
    /// counts as present.
    /// </summary>
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }
    /// <summary>
    /// Selects the row by id and copies its columns into the object. A null or empty field list
    /// selects "*". Otherwise the projection is [id] plus the requested columns, e.g. {Name, Perks}
    /// gives "[id],[name],[perks]". Columns left out fail HasField and are marked null, and this
    /// path does not set _isReadOnly.
    /// </summary>
    protected void Get(long id, List<Fields> fields)
    {
        string fieldString = "[id],";
        // Aggregate starts from "[id]," and appends "[column]," for each field. TrimEnd then
        // removes the final comma, or several if there are more.
        fieldString = fields == null || fields.Count == 0
            ? "*"
            : fields.Aggregate(fieldString, (current, f) => current + "[" + _internalNameDictionary[f] + "],").TrimEnd(new[] {','});

        // id is a long, so string.Format writes plain digits into the WHERE clause.
        string strSQL = string.Format("SELECT {0} FROM [youtuber] WHERE id={1}", fieldString, id);
        // Uses the connection stored at construction, while the static methods ask
        // Universal.GetConnectionString again for theirs.
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            cmd.Connection = cn;
            using(Mono.Data.Sqlite.SqliteDataReader reader = cmd.ExecuteReader())
            {
                // HasRows is checked before reading, so an unknown id raises
                // DAO.RowNotFoundException instead of leaving the object at its defaults.
                if(!reader.HasRows) throw new DAO.RowNotFoundException("youtuber: Could not find row with id of " + id);
                // Each pass overwrites every field, so the values left behind are those of the
                // last row read.
                while (reader.Read())
                {
                     // Read without a null check, because the key column is always selected.
                     Id = (long)(reader[LayerGenPrimaryKey]);
                     UnsetNull(Fields.Id);
                    // A field is marked null when its column was not selected or holds NULL. The
                    // || short-circuits, so GetOrdinal runs only for columns that exist in the
                    // result.
                    if(!HasField("acting",reader) || reader.IsDBNull(reader.GetOrdinal("acting"))) SetNull(Fields.Acting);
                    else
                    {
                         // Unlike Fill, Get unboxes with direct casts here, so the reader must
                         // return a boxed float for this column and a boxed long for the integer
                         // columns below.
                         Acting = (float)(reader["acting"]);
                         UnsetNull(Fields.Acting);
                    }
                    if(!HasField("editing",reader) || reader.IsDBNull(reader.GetOrdinal("editing"))) SetNull(Fields.Editing);
                    else
                    {
                         Editing = (float)(reader["editing"]);
                         UnsetNull(Fields.Editing);
                    }
                    if(!HasField("effects",reader) || reader.IsDBNull(reader.GetOrdinal("effects"))) SetNull(Fields.Effects);
                    else
                    {
                         Effects = (float)(reader["effects"]);
                         UnsetNull(Fields.Effects);
                    }
                    if(!HasField("energy",reader) || reader.IsDBNull(reader.GetOrdinal("energy"))) SetNull(Fields.Energy);
                    else
                    {
                         Energy = (float)(reader["energy"]);
                         UnsetNull(Fields.Energy);
                    }
                    if(!HasField("exp_fashion",reader) || reader.IsDBNull(reader.GetOrdinal("exp_fashion"))) SetNull(Fields.Exp_fashion);
                    else
                    {
                         Exp_fashion = (float)(reader["exp_fashion"]);
                         UnsetNull(Fields.Exp_fashion);
                    }
                    if(!HasField("exp_gaming",reader) || reader.IsDBNull(reader.GetOrdinal("exp_gaming"))) SetNull(Fields.Exp_gaming);
                    else
                    {
                         Exp_gaming = (float)(reader["exp_gaming"]);
                         UnsetNull(Fields.Exp_gaming);
                    }
                    if(!HasField("exp_gastronomy",reader) || reader.IsDBNull(reader.GetOrdinal("exp_gastronomy"))) SetNull(Fields.Exp_gastronomy);
                    else
                    {
                         Exp_gastronomy = (float)(reader["exp_gastronomy"]);
                         UnsetNull(Fields.Exp_gastronomy);
                    }
                    if(!HasField("exp_life",reader) || reader.IsDBNull(reader.GetOrdinal("exp_life"))) SetNull(Fields.Exp_life);
                    else
                    {
                         Exp_life = (float)(reader["exp_life"]);
                         UnsetNull(Fields.Exp_life);
                    }
                    if(!HasField("exp_music",reader) || reader.IsDBNull(reader.GetOrdinal("exp_music"))) SetNull(Fields.Exp_music);
                    else
                    {
                         Exp_music = (float)(reader["exp_music"]);
                         UnsetNull(Fields.Exp_music);
                    }
                    if(!HasField("hunger",reader) || reader.IsDBNull(reader.GetOrdinal("hunger"))) SetNull(Fields.Hunger);
                    else
                    {
                         Hunger = (float)(reader["hunger"]);
                         UnsetNull(Fields.Hunger);
                    }
                    if(!HasField("id_savegame",reader) || reader.IsDBNull(reader.GetOrdinal("id_savegame"))) SetNull(Fields.Id_savegame);
                    else
                    {
                         Id_savegame = (long)(reader["id_savegame"]);
                         UnsetNull(Fields.Id_savegame);
                    }
                    if(!HasField("is_professional",reader) || reader.IsDBNull(reader.GetOrdinal("is_professional"))) SetNull(Fields.Is_professional);
                    else
                    {
                         Is_professional = (long)(reader["is_professional"]);
                         UnsetNull(Fields.Is_professional);
                    }
                    if(!HasField("last_ranking_calculed",reader) || reader.IsDBNull(reader.GetOrdinal("last_ranking_calculed"))) SetNull(Fields.Last_ranking_calculed);
                    else
                    {
                         Last_ranking_calculed = (long)(reader["last_ranking_calculed"]);
                         UnsetNull(Fields.Last_ranking_calculed);
                    }
                    if(!HasField("main_exp",reader) || reader.IsDBNull(reader.GetOrdinal("main_exp"))) SetNull(Fields.Main_exp);
                    else
                    {
                         Main_exp = (long)(reader["main_exp"]);
                         UnsetNull(Fields.Main_exp);
                    }
                    if(!HasField("main_level",reader) || reader.IsDBNull(reader.GetOrdinal("main_level"))) SetNull(Fields.Main_level);
                    else
                    {
                         Main_level = (long)(reader["main_level"]);
                         UnsetNull(Fields.Main_level);
                    }
                    if(!HasField("motivation",reader) || reader.IsDBNull(reader.GetOrdinal("motivation"))) SetNull(Fields.Motivation);
                    else
                    {
                         Motivation = (float)(reader["motivation"]);
                         UnsetNull(Fields.Motivation);
                    }
                    if(!HasField("name",reader) || reader.IsDBNull(reader.GetOrdinal("name"))) SetNull(Fields.Name);
                    else
                    {
                         Name = (string)(reader["name"]);
                         // Strips trailing whitespace, as Fill does, so both load paths produce
                         // the same Name for the same stored text.
                         Name = Name.TrimEnd();
                         UnsetNull(Fields.Name);
                    }
                    if(!HasField("perks",reader) || reader.IsDBNull(reader.GetOrdinal("perks"))) SetNull(Fields.Perks);
                    else
                    {
                         Perks = (long)(reader["perks"]);
                         UnsetNull(Fields.Perks);
                    }
                    if(!HasField("player_controlled",reader) || reader.IsDBNull(reader.GetOrdinal("player_controlled"))) SetNull(Fields.Player_controlled);
                    else
                    {
                         Player_controlled = (long)(reader["player_controlled"]);
                         UnsetNull(Fields.Player_controlled);
                    }
                    if(!HasField("scripting",reader) || reader.IsDBNull(reader.GetOrdinal("scripting"))) SetNull(Fields.Scripting);
                    else
                    {
                         Scripting = (float)(reader["scripting"]);
                         UnsetNull(Fields.Scripting);
                    }
                    if(!HasField("sex",reader) || reader.IsDBNull(reader.GetOrdinal("sex"))) SetNull(Fields.Sex);
                    else
                    {
                         Sex = (long)(reader["sex"]);
                         UnsetNull(Fields.Sex);
                    }
                    if(!HasField("social_life",reader) || reader.IsDBNull(reader.GetOrdinal("social_life"))) SetNull(Fields.Social_life);
                    else
                    {
                         Social_life = (float)(reader["social_life"]);
                         UnsetNull(Fields.Social_life);
                    }
                    if(!HasField("sound",reader) || reader.IsDBNull(reader.GetOrdinal("sound"))) SetNull(Fields.Sound);
                    else
                    {
                         Sound = (float)(reader["sound"]);
                         UnsetNull(Fields.Sound);
                    }
                    if(!HasField("talent_points",reader) || reader.IsDBNull(reader.GetOrdinal("talent_points"))) SetNull(Fields.Talent_points);
                    else
                    {
                         Talent_points = (long)(reader["talent_points"]);
                         UnsetNull(Fields.Talent_points);
                    }
                    if(!HasField("voice_type",reader) || reader.IsDBNull(reader.GetOrdinal("voice_type"))) SetNull(Fields.Voice_type);
                    else
                    {
                         Voice_type = (long)(reader["voice_type"]);
                         UnsetNull(Fields.Voice_type);
                    }
                }
                // Every setter and SetNull above set _isDirty, so it is cleared after the loop to
                // mark the object as matching the row just read.
                _isDirty = false;
            }
        }
    }
    /// <summary>
    /// A null field list selects every column, so a full load never leaves a field unselected.
    /// </summary>
    void Get(long id)
    {
        Get(id, null);
    }
    void UnsetNull(Fields field)
    {
        // Leaves _isDirty alone because the setters that call this have already set it.
        _nullDictionary[field] = false;
    }
    void SetNull(Fields field)
    {
         // Marking a field null also marks the object dirty, so Save will write that field's
         // placeholder value.
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    public bool IsNull(Fields field)
    {
        // Only the 26 listed Fields have entries; any other key makes the indexer throw
        // KeyNotFoundException.
        return _nullDictionary[field];
    }
    #endregion
    #region Save Logic
    public void Save()
    {
        // A clean object skips the database entirely, even if it was never inserted.
        if (!_isDirty) return;
        // Checked after the dirty test, so a read-only object that has not been changed returns
        // quietly instead of throwing.
        if(_isReadOnly) throw new DAO.ReadOnlyException("youtuber is in a read-only state because only partial fields have been loaded!");
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [youtuber] ([acting],[editing],[effects],[energy],[exp_fashion],[exp_gaming],[exp_gastronomy],[exp_life],[exp_music],[hunger],[id_savegame],[is_professional],[last_ranking_calculed],[main_exp],[main_level],[motivation],[name],[perks],[player_controlled],[scripting],[sex],[social_life],[sound],[talent_points],[voice_type]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9,@val10,@val11,@val12,@val13,@val14,@val15,@val16,@val17,@val18,@val19,@val20,@val21,@val22,@val23,@val24,@val25); SELECT last_insert_rowid();";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                // A field flagged null is bound as 0 of its DbType rather than as DBNull. The
                // column then stores 0, and a later load reports that field as set.
                cmd.Parameters.Add(IsNull(Fields.Acting)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=_acting});
                cmd.Parameters.Add(IsNull(Fields.Editing)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=_editing});
                cmd.Parameters.Add(IsNull(Fields.Effects)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Single){Value=_effects});
                cmd.Parameters.Add(IsNull(Fields.Energy)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=_energy});
                cmd.Parameters.Add(IsNull(Fields.Exp_fashion)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Single){Value=_exp_fashion});
                cmd.Parameters.Add(IsNull(Fields.Exp_gaming)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=_exp_gaming});
                cmd.Parameters.Add(IsNull(Fields.Exp_gastronomy)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Single){Value=_exp_gastronomy});
                cmd.Parameters.Add(IsNull(Fields.Exp_life)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Single){Value=_exp_life});
                cmd.Parameters.Add(IsNull(Fields.Exp_music)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Single){Value=_exp_music});
                cmd.Parameters.Add(IsNull(Fields.Hunger)?new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=_hunger});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Is_professional)?new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Int64){Value=_is_professional});
                cmd.Parameters.Add(IsNull(Fields.Last_ranking_calculed)?new Mono.Data.Sqlite.SqliteParameter("@val13", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val13", System.Data.DbType.Int64){Value=_last_ranking_calculed});
                cmd.Parameters.Add(IsNull(Fields.Main_exp)?new Mono.Data.Sqlite.SqliteParameter("@val14", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val14", System.Data.DbType.Int64){Value=_main_exp});
                cmd.Parameters.Add(IsNull(Fields.Main_level)?new Mono.Data.Sqlite.SqliteParameter("@val15", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val15", System.Data.DbType.Int64){Value=_main_level});
                cmd.Parameters.Add(IsNull(Fields.Motivation)?new Mono.Data.Sqlite.SqliteParameter("@val16", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val16", System.Data.DbType.Single){Value=_motivation});
                // Name falls back to string.Empty when it is flagged null, following the same rule
                // of writing a value instead of DBNull.
                cmd.Parameters.Add(IsNull(Fields.Name)?new Mono.Data.Sqlite.SqliteParameter("@val17", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val17", System.Data.DbType.String){Value=_name});
                cmd.Parameters.Add(IsNull(Fields.Perks)?new Mono.Data.Sqlite.SqliteParameter("@val18", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val18", System.Data.DbType.Int64){Value=_perks});
                cmd.Parameters.Add(IsNull(Fields.Player_controlled)?new Mono.Data.Sqlite.SqliteParameter("@val19", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val19", System.Data.DbType.Int64){Value=_player_controlled});
                cmd.Parameters.Add(IsNull(Fields.Scripting)?new Mono.Data.Sqlite.SqliteParameter("@val20", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val20", System.Data.DbType.Single){Value=_scripting});
                cmd.Parameters.Add(IsNull(Fields.Sex)?new Mono.Data.Sqlite.SqliteParameter("@val21", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val21", System.Data.DbType.Int64){Value=_sex});
                cmd.Parameters.Add(IsNull(Fields.Social_life)?new Mono.Data.Sqlite.SqliteParameter("@val22", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val22", System.Data.DbType.Single){Value=_social_life});
                cmd.Parameters.Add(IsNull(Fields.Sound)?new Mono.Data.Sqlite.SqliteParameter("@val23", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val23", System.Data.DbType.Single){Value=_sound});
                cmd.Parameters.Add(IsNull(Fields.Talent_points)?new Mono.Data.Sqlite.SqliteParameter("@val24", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val24", System.Data.DbType.Int64){Value=_talent_points});
                cmd.Parameters.Add(IsNull(Fields.Voice_type)?new Mono.Data.Sqlite.SqliteParameter("@val25", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val25", System.Data.DbType.Int64){Value=_voice_type});
                // ExecuteScalar returns the result of the trailing SELECT last_insert_rowid(), the
                // rowid SQLite gave the new row, which is unboxed as a long.
                object temp = cmd.ExecuteScalar();
                _id = (long)temp;
                // The new key becomes the match key, and _isUpdate turns the next Save into an
                // UPDATE of this row.
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
            }
        }
        else
        {
            // Update
            const string strSQL = "UPDATE [youtuber] SET [acting]=@val1,[editing]=@val2,[effects]=@val3,[energy]=@val4,[exp_fashion]=@val5,[exp_gaming]=@val6,[exp_gastronomy]=@val7,[exp_life]=@val8,[exp_music]=@val9,[hunger]=@val10,[id_savegame]=@val11,[is_professional]=@val12,[last_ranking_calculed]=@val13,[main_exp]=@val14,[main_level]=@val15,[motivation]=@val16,[name]=@val17,[perks]=@val18,[player_controlled]=@val19,[scripting]=@val20,[sex]=@val21,[social_life]=@val22,[sound]=@val23,[talent_points]=@val24,[voice_type]=@val25 WHERE id=@val26";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Acting)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=_acting});
                cmd.Parameters.Add(IsNull(Fields.Editing)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=_editing});
                cmd.Parameters.Add(IsNull(Fields.Effects)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Single){Value=_effects});
                cmd.Parameters.Add(IsNull(Fields.Energy)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Single){Value=_energy});
                cmd.Parameters.Add(IsNull(Fields.Exp_fashion)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Single){Value=_exp_fashion});
                cmd.Parameters.Add(IsNull(Fields.Exp_gaming)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=_exp_gaming});
                cmd.Parameters.Add(IsNull(Fields.Exp_gastronomy)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Single){Value=_exp_gastronomy});
                cmd.Parameters.Add(IsNull(Fields.Exp_life)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Single){Value=_exp_life});
                cmd.Parameters.Add(IsNull(Fields.Exp_music)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Single){Value=_exp_music});
                cmd.Parameters.Add(IsNull(Fields.Hunger)?new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=_hunger});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Is_professional)?new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Int64){Value=_is_professional});
                cmd.Parameters.Add(IsNull(Fields.Last_ranking_calculed)?new Mono.Data.Sqlite.SqliteParameter("@val13", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val13", System.Data.DbType.Int64){Value=_last_ranking_calculed});
                cmd.Parameters.Add(IsNull(Fields.Main_exp)?new Mono.Data.Sqlite.SqliteParameter("@val14", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val14", System.Data.DbType.Int64){Value=_main_exp});
                cmd.Parameters.Add(IsNull(Fields.Main_level)?new Mono.Data.Sqlite.SqliteParameter("@val15", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val15", System.Data.DbType.Int64){Value=_main_level});
                cmd.Parameters.Add(IsNull(Fields.Motivation)?new Mono.Data.Sqlite.SqliteParameter("@val16", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val16", System.Data.DbType.Single){Value=_motivation});
                cmd.Parameters.Add(IsNull(Fields.Name)?new Mono.Data.Sqlite.SqliteParameter("@val17", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val17", System.Data.DbType.String){Value=_name});
                cmd.Parameters.Add(IsNull(Fields.Perks)?new Mono.Data.Sqlite.SqliteParameter("@val18", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val18", System.Data.DbType.Int64){Value=_perks});
                cmd.Parameters.Add(IsNull(Fields.Player_controlled)?new Mono.Data.Sqlite.SqliteParameter("@val19", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val19", System.Data.DbType.Int64){Value=_player_controlled});
                cmd.Parameters.Add(IsNull(Fields.Scripting)?new Mono.Data.Sqlite.SqliteParameter("@val20", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val20", System.Data.DbType.Single){Value=_scripting});
                cmd.Parameters.Add(IsNull(Fields.Sex)?new Mono.Data.Sqlite.SqliteParameter("@val21", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val21", System.Data.DbType.Int64){Value=_sex});
                cmd.Parameters.Add(IsNull(Fields.Social_life)?new Mono.Data.Sqlite.SqliteParameter("@val22", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val22", System.Data.DbType.Single){Value=_social_life});
                cmd.Parameters.Add(IsNull(Fields.Sound)?new Mono.Data.Sqlite.SqliteParameter("@val23", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val23", System.Data.DbType.Single){Value=_sound});
                cmd.Parameters.Add(IsNull(Fields.Talent_points)?new Mono.Data.Sqlite.SqliteParameter("@val24", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val24", System.Data.DbType.Int64){Value=_talent_points});
                cmd.Parameters.Add(IsNull(Fields.Voice_type)?new Mono.Data.Sqlite.SqliteParameter("@val25", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val25", System.Data.DbType.Int64){Value=_voice_type});
                // The WHERE clause uses the key recorded at load or at the last save, and id
                // itself is not among the SET columns.
                cmd.Parameters.AddWithValue("@val26", _oldPrimaryKeyValue);
                cmd.ExecuteNonQuery();
                // Refreshes the match key so the next UPDATE looks for the row by the current Id.
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
            }
        }
    }
    #endregion
    #region Static Methods
    static internal System.Data.DataTable GetAll()
    {
        // Every column of every row; each DataRow can be handed to the DataRow constructor, which
        // then leaves _isReadOnly false because all columns are present.
        return GetBySqlStatement("SELECT * FROM [youtuber]");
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
                // The quoted form is replaced first so the surrounding quotes disappear. Otherwise
                // the next Replace would leave '@val1' behind, which is a string literal rather
                // than a parameter.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // Uses the invariant culture so a number such as 1.5 is written with a period
                // whatever the machine's locale.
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
                    // Returns the adapter's first table; null comes back only when the query
                    // produced no result set.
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
