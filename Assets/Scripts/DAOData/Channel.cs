/*
 * Maps one row of the SQLite table [channel] onto an abstract record whose integer primary key and
 * 36 data columns are exposed as typed properties. A record is built in one of three ways: loaded
 * by id through Get, which runs a SELECT and reads it with a data reader; copied from a DataRow
 * through Fill; or created empty as a new record. Every setter marks the object dirty and clears
 * that field's flag in _nullDictionary. Save then writes all columns, using INSERT or UPDATE as
 * _isUpdate decides. The static GetBySqlStatement runs caller-supplied SQL on the shared
 * connection and returns the first result table.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using System.Linq;
using Fields = DAO.Channel.Fields;
/// <summary>
/// Abstract base whose protected constructors, Fill, Get and Id setter are only reachable from
/// derived classes. The Serializable attribute lets serializers that honour it copy every instance
/// field, including both flag dictionaries.
/// </summary>
[System.Serializable]
abstract public class Channel
{
    #region Private Constants
    /// <summary>
    /// Column name Get uses to read the primary key from the reader; it must agree with the "id"
    /// entry in _internalNameDictionary and the id used in the WHERE clauses of Get and Save.
    /// </summary>
    protected const string LayerGenPrimaryKey = "id";
    #endregion
    #region Private Fields and Initialization
    /// <summary>
    /// Primary key; it stays 0 for a new record until Save stores the rowid that the INSERT
    /// returns.
    /// </summary>
    private long _id;
    /// <summary>
    /// The integer columns come in indexed groups 0 to 4 (age, know, seriuous, sex). Get and Fill
    /// write these fields through their setters, so loading raises _isDirty and the loaders'
    /// callers clear it afterwards.
    /// </summary>
    private long _age0;
    private long _age1;
    private long _age2;
    private long _age3;
    private long _age4;
    /// <summary>
    /// The four float columns (creation date, last video date, status, video needed) are bound as
    /// DbType.Single in Save. The two loaders read them differently: Fill converts with
    /// Convert.ToSingle, while Get unboxes directly with a (float) cast.
    /// </summary>
    private float _creation_date;
    private long _id_savegame;
    private long _id_youtuber;
    private long _know0;
    private long _know1;
    private long _know2;
    private long _know3;
    private long _know4;
    private long _language;
    private float _last_video_date;
    private long _last_video_views;
    /// <summary>
    /// The only reference-typed column; a null value is tracked through the null flags, and Save
    /// writes string.Empty for a Name flagged null.
    /// </summary>
    private string _name;
    private long _num_videos;
    private long _record_creativity;
    private long _record_edition;
    private long _record_recording;
    private long _seriuous0;
    private long _seriuous1;
    private long _seriuous2;
    private long _seriuous3;
    private long _seriuous4;
    private long _sex0;
    private long _sex1;
    private long _sex2;
    private long _sex3;
    private long _sex4;
    private float _status;
    private long _subscribers;
    private long _type;
    private float _video_needed;
    private long _views;
    /// <summary>
    /// Every property setter and SetNull set this to true. Save does nothing while it is false, so
    /// an object with no change since loading or construction is never written.
    /// </summary>
    private bool _isDirty;
    /// <summary>
    /// Copied from ConnectionString in every constructor, then handed to
    /// SingletonConnection.getConnection by Get and Save.
    /// </summary>
    private readonly string _connectionString;
    /// <summary>
    /// Field initializers run before any constructor body, so this already holds the result of
    /// Universal.GetConnectionString when the constructors copy it.
    /// </summary>
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// False only for an object built by the parameterless constructor and not yet saved; it
    /// decides whether Save inserts or updates.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Set by Fill when the DataRow lacks any mapped column. The fields for the missing columns
    /// then hold only defaults, so Save throws ReadOnlyException instead of writing them.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Per-field null flags that all start true, so a new object reports every field as null until
    /// a setter or loader clears it. Save reads these flags to choose between the field's value and
    /// a fixed 0 or empty string.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Age0,true },
        {Fields.Age1,true },
        {Fields.Age2,true },
        {Fields.Age3,true },
        {Fields.Age4,true },
        {Fields.Creation_date,true },
        {Fields.Id_savegame,true },
        {Fields.Id_youtuber,true },
        {Fields.Know0,true },
        {Fields.Know1,true },
        {Fields.Know2,true },
        {Fields.Know3,true },
        {Fields.Know4,true },
        {Fields.Language,true },
        {Fields.Last_video_date,true },
        {Fields.Last_video_views,true },
        {Fields.Name,true },
        {Fields.Num_videos,true },
        {Fields.Record_creativity,true },
        {Fields.Record_edition,true },
        {Fields.Record_recording,true },
        {Fields.Seriuous0,true },
        {Fields.Seriuous1,true },
        {Fields.Seriuous2,true },
        {Fields.Seriuous3,true },
        {Fields.Seriuous4,true },
        {Fields.Sex0,true },
        {Fields.Sex1,true },
        {Fields.Sex2,true },
        {Fields.Sex3,true },
        {Fields.Sex4,true },
        {Fields.Status,true },
        {Fields.Subscribers,true },
        {Fields.Type,true },
        {Fields.Video_needed,true },
        {Fields.Views,true }
    };
    /// <summary>
    /// Maps each field to its column name. Fill looks columns up by these names, and Get builds its
    /// partial column list from them. The SQL text in Save and the reader lookups in Get spell the
    /// same names out literally, so a renamed column must be changed in every place.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Age0,"age0" },
        {Fields.Age1,"age1" },
        {Fields.Age2,"age2" },
        {Fields.Age3,"age3" },
        {Fields.Age4,"age4" },
        {Fields.Creation_date,"creation_date" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Id_youtuber,"id_youtuber" },
        {Fields.Know0,"know0" },
        {Fields.Know1,"know1" },
        {Fields.Know2,"know2" },
        {Fields.Know3,"know3" },
        {Fields.Know4,"know4" },
        {Fields.Language,"language" },
        {Fields.Last_video_date,"last_video_date" },
        {Fields.Last_video_views,"last_video_views" },
        {Fields.Name,"name" },
        {Fields.Num_videos,"num_videos" },
        {Fields.Record_creativity,"record_creativity" },
        {Fields.Record_edition,"record_edition" },
        {Fields.Record_recording,"record_recording" },
        {Fields.Seriuous0,"seriuous0" },
        {Fields.Seriuous1,"seriuous1" },
        {Fields.Seriuous2,"seriuous2" },
        {Fields.Seriuous3,"seriuous3" },
        {Fields.Seriuous4,"seriuous4" },
        {Fields.Sex0,"sex0" },
        {Fields.Sex1,"sex1" },
        {Fields.Sex2,"sex2" },
        {Fields.Sex3,"sex3" },
        {Fields.Sex4,"sex4" },
        {Fields.Status,"status" },
        {Fields.Subscribers,"subscribers" },
        {Fields.Type,"type" },
        {Fields.Video_needed,"video_needed" },
        {Fields.Views,"views" }
    };
    /// <summary>
    /// Key that the UPDATE in Save matches in its WHERE clause; it is copied from _id after each
    /// load and after each save.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Builds an unsaved record. _isUpdate false sends the first Save to INSERT, and nothing is
    /// dirty, so Save does nothing until some property is assigned.
    /// </summary>
    protected Channel()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        // _id has not been set yet, so the stored key starts at 0; the INSERT path of Save
        // replaces it with the new rowid.
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Loads an existing row by key. Get throws RowNotFoundException when nothing matches, so
    /// construction fails for an unknown id instead of yielding an empty object.
    /// </summary>
    protected Channel(long id)
    {
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        // Get clears _isDirty itself and must run before the next line, so the key the UPDATE will
        // use is the loaded id and not 0.
        Get(id);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Builds from a DataRow, typically one from a table returned by GetBySqlStatement. If the row
    /// lacks any mapped column, Fill leaves the object read-only.
    /// </summary>
    protected Channel(System.Data.DataRow dr)
    {
        _isUpdate=true;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Fill(dr);
        // Must come after Fill, because each setter call inside Fill sets _isDirty to true;
        // without this a freshly loaded object would count as changed.
        _isDirty=false;
        _oldPrimaryKeyValue = _id;
    }
    #endregion
    #region Public Properties
    /// <summary>
    /// The setter is protected and, unlike the other setters, does not clear the Id null flag; Fill
    /// and Get call UnsetNull(Fields.Id) themselves after assigning.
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
    /// Every numeric setter follows this pattern: store the value, mark the object dirty, clear the
    /// null flag. Assigning 0 therefore records an explicit value that IsNull can tell apart from a
    /// null field, even though Save writes 0 in both cases.
    /// </summary>
    public virtual long Age0
    {
        get
        {
            return _age0;
        }
        set
        {
            _age0=value;
            _isDirty=true;
            UnsetNull(Fields.Age0);
        }
    }
    public virtual long Age1
    {
        get
        {
            return _age1;
        }
        set
        {
            _age1=value;
            _isDirty=true;
            UnsetNull(Fields.Age1);
        }
    }
    public virtual long Age2
    {
        get
        {
            return _age2;
        }
        set
        {
            _age2=value;
            _isDirty=true;
            UnsetNull(Fields.Age2);
        }
    }
    public virtual long Age3
    {
        get
        {
            return _age3;
        }
        set
        {
            _age3=value;
            _isDirty=true;
            UnsetNull(Fields.Age3);
        }
    }
    public virtual long Age4
    {
        get
        {
            return _age4;
        }
        set
        {
            _age4=value;
            _isDirty=true;
            UnsetNull(Fields.Age4);
        }
    }
    /// <summary>
    /// Float column; Save binds it as DbType.Single and writes 0 when the field is flagged null.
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
    public virtual long Know0
    {
        get
        {
            return _know0;
        }
        set
        {
            _know0=value;
            _isDirty=true;
            UnsetNull(Fields.Know0);
        }
    }
    public virtual long Know1
    {
        get
        {
            return _know1;
        }
        set
        {
            _know1=value;
            _isDirty=true;
            UnsetNull(Fields.Know1);
        }
    }
    public virtual long Know2
    {
        get
        {
            return _know2;
        }
        set
        {
            _know2=value;
            _isDirty=true;
            UnsetNull(Fields.Know2);
        }
    }
    public virtual long Know3
    {
        get
        {
            return _know3;
        }
        set
        {
            _know3=value;
            _isDirty=true;
            UnsetNull(Fields.Know3);
        }
    }
    public virtual long Know4
    {
        get
        {
            return _know4;
        }
        set
        {
            _know4=value;
            _isDirty=true;
            UnsetNull(Fields.Know4);
        }
    }
    public virtual long Language
    {
        get
        {
            return _language;
        }
        set
        {
            _language=value;
            _isDirty=true;
            UnsetNull(Fields.Language);
        }
    }
    /// <summary>
    /// Float column handled like Creation_date: DbType.Single in Save, Convert.ToSingle in Fill, a
    /// (float) unbox in Get.
    /// </summary>
    public virtual float Last_video_date
    {
        get
        {
            return _last_video_date;
        }
        set
        {
            _last_video_date=value;
            _isDirty=true;
            UnsetNull(Fields.Last_video_date);
        }
    }
    public virtual long Last_video_views
    {
        get
        {
            return _last_video_views;
        }
        set
        {
            _last_video_views=value;
            _isDirty=true;
            UnsetNull(Fields.Last_video_views);
        }
    }
    /// <summary>
    /// The only setter that can set the null flag. Assigning null marks Name null; any other
    /// string, including an empty one, clears the flag.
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
    public virtual long Num_videos
    {
        get
        {
            return _num_videos;
        }
        set
        {
            _num_videos=value;
            _isDirty=true;
            UnsetNull(Fields.Num_videos);
        }
    }
    public virtual long Record_creativity
    {
        get
        {
            return _record_creativity;
        }
        set
        {
            _record_creativity=value;
            _isDirty=true;
            UnsetNull(Fields.Record_creativity);
        }
    }
    public virtual long Record_edition
    {
        get
        {
            return _record_edition;
        }
        set
        {
            _record_edition=value;
            _isDirty=true;
            UnsetNull(Fields.Record_edition);
        }
    }
    public virtual long Record_recording
    {
        get
        {
            return _record_recording;
        }
        set
        {
            _record_recording=value;
            _isDirty=true;
            UnsetNull(Fields.Record_recording);
        }
    }
    /// <summary>
    /// Same setter pattern as Age0; the spelling seriuous matches the column names in
    /// _internalNameDictionary and the SQL in Save.
    /// </summary>
    public virtual long Seriuous0
    {
        get
        {
            return _seriuous0;
        }
        set
        {
            _seriuous0=value;
            _isDirty=true;
            UnsetNull(Fields.Seriuous0);
        }
    }
    public virtual long Seriuous1
    {
        get
        {
            return _seriuous1;
        }
        set
        {
            _seriuous1=value;
            _isDirty=true;
            UnsetNull(Fields.Seriuous1);
        }
    }
    public virtual long Seriuous2
    {
        get
        {
            return _seriuous2;
        }
        set
        {
            _seriuous2=value;
            _isDirty=true;
            UnsetNull(Fields.Seriuous2);
        }
    }
    public virtual long Seriuous3
    {
        get
        {
            return _seriuous3;
        }
        set
        {
            _seriuous3=value;
            _isDirty=true;
            UnsetNull(Fields.Seriuous3);
        }
    }
    public virtual long Seriuous4
    {
        get
        {
            return _seriuous4;
        }
        set
        {
            _seriuous4=value;
            _isDirty=true;
            UnsetNull(Fields.Seriuous4);
        }
    }
    public virtual long Sex0
    {
        get
        {
            return _sex0;
        }
        set
        {
            _sex0=value;
            _isDirty=true;
            UnsetNull(Fields.Sex0);
        }
    }
    public virtual long Sex1
    {
        get
        {
            return _sex1;
        }
        set
        {
            _sex1=value;
            _isDirty=true;
            UnsetNull(Fields.Sex1);
        }
    }
    public virtual long Sex2
    {
        get
        {
            return _sex2;
        }
        set
        {
            _sex2=value;
            _isDirty=true;
            UnsetNull(Fields.Sex2);
        }
    }
    public virtual long Sex3
    {
        get
        {
            return _sex3;
        }
        set
        {
            _sex3=value;
            _isDirty=true;
            UnsetNull(Fields.Sex3);
        }
    }
    public virtual long Sex4
    {
        get
        {
            return _sex4;
        }
        set
        {
            _sex4=value;
            _isDirty=true;
            UnsetNull(Fields.Sex4);
        }
    }
    /// <summary>
    /// Float column; like the other floats, Save writes 0 for it when it is flagged null.
    /// </summary>
    public virtual float Status
    {
        get
        {
            return _status;
        }
        set
        {
            _status=value;
            _isDirty=true;
            UnsetNull(Fields.Status);
        }
    }
    public virtual long Subscribers
    {
        get
        {
            return _subscribers;
        }
        set
        {
            _subscribers=value;
            _isDirty=true;
            UnsetNull(Fields.Subscribers);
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
    public virtual float Video_needed
    {
        get
        {
            return _video_needed;
        }
        set
        {
            _video_needed=value;
            _isDirty=true;
            UnsetNull(Fields.Video_needed);
        }
    }
    public virtual long Views
    {
        get
        {
            return _views;
        }
        set
        {
            _views=value;
            _isDirty=true;
            UnsetNull(Fields.Views);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Copies each mapped column from a DataRow, always in the same field order. For each field
    /// there are three cases: if the column is absent, the object becomes read-only and the field
    /// is flagged null; if the value is DBNull, only the null flag is set; otherwise the value is
    /// cast and assigned through the setter. Integer columns are unboxed with (long), so the
    /// DataRow must hold Int64 values there, while float columns go through Convert.ToSingle and
    /// accept any convertible number.
    /// </summary>
    protected void Fill(System.Data.DataRow dr)
    {
        if(HasField(_internalNameDictionary[Fields.Id],dr))
        {
            // On DBNull the field keeps its previous value (0 on a fresh object) and is only
            // flagged null. SetNull also raises _isDirty, which the DataRow constructor clears
            // afterwards.
            if(dr[_internalNameDictionary[Fields.Id]] == System.DBNull.Value) SetNull(Fields.Id);
            else
            {
                // Direct unbox: the column value must be a boxed long; a boxed Int32, for example,
                // throws InvalidCastException.
                Id = ((long)dr[_internalNameDictionary[Fields.Id]]);
                UnsetNull(Fields.Id);
            }
        }
        else
        {
            // One missing column makes the whole object read-only, not just this field, so Save
            // throws for any later change.
            _isReadOnly = true;
            SetNull(Fields.Id);
        }
        if(HasField(_internalNameDictionary[Fields.Age0],dr))
        {
            if(dr[_internalNameDictionary[Fields.Age0]] == System.DBNull.Value) SetNull(Fields.Age0);
            else
            {
                Age0 = ((long)dr[_internalNameDictionary[Fields.Age0]]);
                UnsetNull(Fields.Age0);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Age0);
        }
        if(HasField(_internalNameDictionary[Fields.Age1],dr))
        {
            if(dr[_internalNameDictionary[Fields.Age1]] == System.DBNull.Value) SetNull(Fields.Age1);
            else
            {
                Age1 = ((long)dr[_internalNameDictionary[Fields.Age1]]);
                UnsetNull(Fields.Age1);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Age1);
        }
        if(HasField(_internalNameDictionary[Fields.Age2],dr))
        {
            if(dr[_internalNameDictionary[Fields.Age2]] == System.DBNull.Value) SetNull(Fields.Age2);
            else
            {
                Age2 = ((long)dr[_internalNameDictionary[Fields.Age2]]);
                UnsetNull(Fields.Age2);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Age2);
        }
        if(HasField(_internalNameDictionary[Fields.Age3],dr))
        {
            if(dr[_internalNameDictionary[Fields.Age3]] == System.DBNull.Value) SetNull(Fields.Age3);
            else
            {
                Age3 = ((long)dr[_internalNameDictionary[Fields.Age3]]);
                UnsetNull(Fields.Age3);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Age3);
        }
        if(HasField(_internalNameDictionary[Fields.Age4],dr))
        {
            if(dr[_internalNameDictionary[Fields.Age4]] == System.DBNull.Value) SetNull(Fields.Age4);
            else
            {
                Age4 = ((long)dr[_internalNameDictionary[Fields.Age4]]);
                UnsetNull(Fields.Age4);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Age4);
        }
        if(HasField(_internalNameDictionary[Fields.Creation_date],dr))
        {
            if(dr[_internalNameDictionary[Fields.Creation_date]] == System.DBNull.Value) SetNull(Fields.Creation_date);
            else
            {
                // Convert.ToSingle narrows a double or integer column value to float; a stored 1.5
                // loads as 1.5f.
                Creation_date = Convert.ToSingle(dr[_internalNameDictionary[Fields.Creation_date]]);
                UnsetNull(Fields.Creation_date);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Creation_date);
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
        if(HasField(_internalNameDictionary[Fields.Know0],dr))
        {
            if(dr[_internalNameDictionary[Fields.Know0]] == System.DBNull.Value) SetNull(Fields.Know0);
            else
            {
                Know0 = ((long)dr[_internalNameDictionary[Fields.Know0]]);
                UnsetNull(Fields.Know0);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Know0);
        }
        if(HasField(_internalNameDictionary[Fields.Know1],dr))
        {
            if(dr[_internalNameDictionary[Fields.Know1]] == System.DBNull.Value) SetNull(Fields.Know1);
            else
            {
                Know1 = ((long)dr[_internalNameDictionary[Fields.Know1]]);
                UnsetNull(Fields.Know1);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Know1);
        }
        if(HasField(_internalNameDictionary[Fields.Know2],dr))
        {
            if(dr[_internalNameDictionary[Fields.Know2]] == System.DBNull.Value) SetNull(Fields.Know2);
            else
            {
                Know2 = ((long)dr[_internalNameDictionary[Fields.Know2]]);
                UnsetNull(Fields.Know2);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Know2);
        }
        if(HasField(_internalNameDictionary[Fields.Know3],dr))
        {
            if(dr[_internalNameDictionary[Fields.Know3]] == System.DBNull.Value) SetNull(Fields.Know3);
            else
            {
                Know3 = ((long)dr[_internalNameDictionary[Fields.Know3]]);
                UnsetNull(Fields.Know3);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Know3);
        }
        if(HasField(_internalNameDictionary[Fields.Know4],dr))
        {
            if(dr[_internalNameDictionary[Fields.Know4]] == System.DBNull.Value) SetNull(Fields.Know4);
            else
            {
                Know4 = ((long)dr[_internalNameDictionary[Fields.Know4]]);
                UnsetNull(Fields.Know4);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Know4);
        }
        if(HasField(_internalNameDictionary[Fields.Language],dr))
        {
            if(dr[_internalNameDictionary[Fields.Language]] == System.DBNull.Value) SetNull(Fields.Language);
            else
            {
                Language = ((long)dr[_internalNameDictionary[Fields.Language]]);
                UnsetNull(Fields.Language);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Language);
        }
        if(HasField(_internalNameDictionary[Fields.Last_video_date],dr))
        {
            if(dr[_internalNameDictionary[Fields.Last_video_date]] == System.DBNull.Value) SetNull(Fields.Last_video_date);
            else
            {
                Last_video_date = Convert.ToSingle(dr[_internalNameDictionary[Fields.Last_video_date]]);
                UnsetNull(Fields.Last_video_date);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Last_video_date);
        }
        if(HasField(_internalNameDictionary[Fields.Last_video_views],dr))
        {
            if(dr[_internalNameDictionary[Fields.Last_video_views]] == System.DBNull.Value) SetNull(Fields.Last_video_views);
            else
            {
                Last_video_views = ((long)dr[_internalNameDictionary[Fields.Last_video_views]]);
                UnsetNull(Fields.Last_video_views);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Last_video_views);
        }
        if(HasField(_internalNameDictionary[Fields.Name],dr))
        {
            if(dr[_internalNameDictionary[Fields.Name]] == System.DBNull.Value) SetNull(Fields.Name);
            else
            {
                // Cast followed by TrimEnd, so trailing whitespace is dropped: "abc  " loads as
                // "abc". Both assignments go through the setter.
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
        if(HasField(_internalNameDictionary[Fields.Num_videos],dr))
        {
            if(dr[_internalNameDictionary[Fields.Num_videos]] == System.DBNull.Value) SetNull(Fields.Num_videos);
            else
            {
                Num_videos = ((long)dr[_internalNameDictionary[Fields.Num_videos]]);
                UnsetNull(Fields.Num_videos);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Num_videos);
        }
        if(HasField(_internalNameDictionary[Fields.Record_creativity],dr))
        {
            if(dr[_internalNameDictionary[Fields.Record_creativity]] == System.DBNull.Value) SetNull(Fields.Record_creativity);
            else
            {
                Record_creativity = ((long)dr[_internalNameDictionary[Fields.Record_creativity]]);
                UnsetNull(Fields.Record_creativity);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Record_creativity);
        }
        if(HasField(_internalNameDictionary[Fields.Record_edition],dr))
        {
            if(dr[_internalNameDictionary[Fields.Record_edition]] == System.DBNull.Value) SetNull(Fields.Record_edition);
            else
            {
                Record_edition = ((long)dr[_internalNameDictionary[Fields.Record_edition]]);
                UnsetNull(Fields.Record_edition);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Record_edition);
        }
        if(HasField(_internalNameDictionary[Fields.Record_recording],dr))
        {
            if(dr[_internalNameDictionary[Fields.Record_recording]] == System.DBNull.Value) SetNull(Fields.Record_recording);
            else
            {
                Record_recording = ((long)dr[_internalNameDictionary[Fields.Record_recording]]);
                UnsetNull(Fields.Record_recording);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Record_recording);
        }
        if(HasField(_internalNameDictionary[Fields.Seriuous0],dr))
        {
            if(dr[_internalNameDictionary[Fields.Seriuous0]] == System.DBNull.Value) SetNull(Fields.Seriuous0);
            else
            {
                Seriuous0 = ((long)dr[_internalNameDictionary[Fields.Seriuous0]]);
                UnsetNull(Fields.Seriuous0);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Seriuous0);
        }
        if(HasField(_internalNameDictionary[Fields.Seriuous1],dr))
        {
            if(dr[_internalNameDictionary[Fields.Seriuous1]] == System.DBNull.Value) SetNull(Fields.Seriuous1);
            else
            {
                Seriuous1 = ((long)dr[_internalNameDictionary[Fields.Seriuous1]]);
                UnsetNull(Fields.Seriuous1);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Seriuous1);
        }
        if(HasField(_internalNameDictionary[Fields.Seriuous2],dr))
        {
            if(dr[_internalNameDictionary[Fields.Seriuous2]] == System.DBNull.Value) SetNull(Fields.Seriuous2);
            else
            {
                Seriuous2 = ((long)dr[_internalNameDictionary[Fields.Seriuous2]]);
                UnsetNull(Fields.Seriuous2);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Seriuous2);
        }
        if(HasField(_internalNameDictionary[Fields.Seriuous3],dr))
        {
            if(dr[_internalNameDictionary[Fields.Seriuous3]] == System.DBNull.Value) SetNull(Fields.Seriuous3);
            else
            {
                Seriuous3 = ((long)dr[_internalNameDictionary[Fields.Seriuous3]]);
                UnsetNull(Fields.Seriuous3);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Seriuous3);
        }
        if(HasField(_internalNameDictionary[Fields.Seriuous4],dr))
        {
            if(dr[_internalNameDictionary[Fields.Seriuous4]] == System.DBNull.Value) SetNull(Fields.Seriuous4);
            else
            {
                Seriuous4 = ((long)dr[_internalNameDictionary[Fields.Seriuous4]]);
                UnsetNull(Fields.Seriuous4);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Seriuous4);
        }
        if(HasField(_internalNameDictionary[Fields.Sex0],dr))
        {
            if(dr[_internalNameDictionary[Fields.Sex0]] == System.DBNull.Value) SetNull(Fields.Sex0);
            else
            {
                Sex0 = ((long)dr[_internalNameDictionary[Fields.Sex0]]);
                UnsetNull(Fields.Sex0);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Sex0);
        }
        if(HasField(_internalNameDictionary[Fields.Sex1],dr))
        {
            if(dr[_internalNameDictionary[Fields.Sex1]] == System.DBNull.Value) SetNull(Fields.Sex1);
            else
            {
                Sex1 = ((long)dr[_internalNameDictionary[Fields.Sex1]]);
                UnsetNull(Fields.Sex1);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Sex1);
        }
        if(HasField(_internalNameDictionary[Fields.Sex2],dr))
        {
            if(dr[_internalNameDictionary[Fields.Sex2]] == System.DBNull.Value) SetNull(Fields.Sex2);
            else
            {
                Sex2 = ((long)dr[_internalNameDictionary[Fields.Sex2]]);
                UnsetNull(Fields.Sex2);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Sex2);
        }
        if(HasField(_internalNameDictionary[Fields.Sex3],dr))
        {
            if(dr[_internalNameDictionary[Fields.Sex3]] == System.DBNull.Value) SetNull(Fields.Sex3);
            else
            {
                Sex3 = ((long)dr[_internalNameDictionary[Fields.Sex3]]);
                UnsetNull(Fields.Sex3);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Sex3);
        }
        if(HasField(_internalNameDictionary[Fields.Sex4],dr))
        {
            if(dr[_internalNameDictionary[Fields.Sex4]] == System.DBNull.Value) SetNull(Fields.Sex4);
            else
            {
                Sex4 = ((long)dr[_internalNameDictionary[Fields.Sex4]]);
                UnsetNull(Fields.Sex4);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Sex4);
        }
        if(HasField(_internalNameDictionary[Fields.Status],dr))
        {
            if(dr[_internalNameDictionary[Fields.Status]] == System.DBNull.Value) SetNull(Fields.Status);
            else
            {
                // Same Convert.ToSingle path as the other float columns; an integer 3 in the
                // column loads as 3f.
                Status = Convert.ToSingle(dr[_internalNameDictionary[Fields.Status]]);
                UnsetNull(Fields.Status);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Status);
        }
        if(HasField(_internalNameDictionary[Fields.Subscribers],dr))
        {
            if(dr[_internalNameDictionary[Fields.Subscribers]] == System.DBNull.Value) SetNull(Fields.Subscribers);
            else
            {
                Subscribers = ((long)dr[_internalNameDictionary[Fields.Subscribers]]);
                UnsetNull(Fields.Subscribers);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Subscribers);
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
        if(HasField(_internalNameDictionary[Fields.Video_needed],dr))
        {
            if(dr[_internalNameDictionary[Fields.Video_needed]] == System.DBNull.Value) SetNull(Fields.Video_needed);
            else
            {
                Video_needed = Convert.ToSingle(dr[_internalNameDictionary[Fields.Video_needed]]);
                UnsetNull(Fields.Video_needed);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Video_needed);
        }
        if(HasField(_internalNameDictionary[Fields.Views],dr))
        {
            if(dr[_internalNameDictionary[Fields.Views]] == System.DBNull.Value) SetNull(Fields.Views);
            else
            {
                Views = ((long)dr[_internalNameDictionary[Fields.Views]]);
                UnsetNull(Fields.Views);
            }
        }
        else
        {
            // Views is the last field. Fill then returns without resetting _isDirty and leaves
            // that to its caller.
            _isReadOnly = true;
            SetNull(Fields.Views);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Linear scan over the reader's columns with a case-sensitive string compare. Get calls it
    /// once per field for each row, so each row costs about 36 scans of the column list.
    /// </summary>
    protected bool HasField(string fieldName, Mono.Data.Sqlite.SqliteDataReader reader)
    {
        for(int i=0;i<reader.FieldCount;i++)
            if(reader.GetName(i)==fieldName) return true;
        return false;
    }
    /// <summary>
    /// Column check for DataRows, delegated to the column collection of the row's table.
    /// </summary>
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }
    /// <summary>
    /// Loads one row by key. With no fields requested it selects every column; otherwise it selects
    /// [id] plus each requested column. For example, {Age0, Name} gives "[id],[age0],[name]" once
    /// the trailing comma is trimmed. Columns the query did not return, and NULL columns, end up
    /// flagged null with their fields left as they were.
    /// </summary>
    protected void Get(long id, List<Fields> fields)
    {
        string fieldString = "[id],";
        // The "[id]," seed keeps the key column in every partial list, because the reader loop
        // reads LayerGenPrimaryKey unconditionally.
        fieldString = fields == null || fields.Count == 0
            ? "*"
            : fields.Aggregate(fieldString, (current, f) => current + "[" + _internalNameDictionary[f] + "],").TrimEnd(new[] {','});

        // The table name is fixed; only the column list and the key value change between calls.
        string strSQL = string.Format("SELECT {0} FROM [channel] WHERE id={1}", fieldString, id);
        // The connection comes from the shared SingletonConnection and is not disposed here; only
        // the command and the reader sit in using blocks.
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            cmd.Connection = cn;
            using(Mono.Data.Sqlite.SqliteDataReader reader = cmd.ExecuteReader())
            {
                // HasRows is checked before reading, so an unknown id throws RowNotFoundException
                // instead of leaving the object with default values.
                if(!reader.HasRows) throw new DAO.RowNotFoundException("channel: Could not find row with id of " + id);
                // If more than one row matched, each later row would overwrite the fields set from
                // the one before it.
                while (reader.Read())
                {
                     // The key is read through LayerGenPrimaryKey and unboxed as long. The
                     // protected setter raises _isDirty here, and the flag is cleared after the
                     // loop.
                     Id = (long)(reader[LayerGenPrimaryKey]);
                     UnsetNull(Fields.Id);
                    // The order of the two tests matters: HasField comes first because GetOrdinal
                    // would throw for a column that a partial SELECT left out.
                    if(!HasField("age0",reader) || reader.IsDBNull(reader.GetOrdinal("age0"))) SetNull(Fields.Age0);
                    else
                    {
                         Age0 = (long)(reader["age0"]);
                         UnsetNull(Fields.Age0);
                    }
                    if(!HasField("age1",reader) || reader.IsDBNull(reader.GetOrdinal("age1"))) SetNull(Fields.Age1);
                    else
                    {
                         Age1 = (long)(reader["age1"]);
                         UnsetNull(Fields.Age1);
                    }
                    if(!HasField("age2",reader) || reader.IsDBNull(reader.GetOrdinal("age2"))) SetNull(Fields.Age2);
                    else
                    {
                         Age2 = (long)(reader["age2"]);
                         UnsetNull(Fields.Age2);
                    }
                    if(!HasField("age3",reader) || reader.IsDBNull(reader.GetOrdinal("age3"))) SetNull(Fields.Age3);
                    else
                    {
                         Age3 = (long)(reader["age3"]);
                         UnsetNull(Fields.Age3);
                    }
                    if(!HasField("age4",reader) || reader.IsDBNull(reader.GetOrdinal("age4"))) SetNull(Fields.Age4);
                    else
                    {
                         Age4 = (long)(reader["age4"]);
                         UnsetNull(Fields.Age4);
                    }
                    if(!HasField("creation_date",reader) || reader.IsDBNull(reader.GetOrdinal("creation_date"))) SetNull(Fields.Creation_date);
                    else
                    {
                         // Direct (float) unbox, so the reader must return a boxed Single for this
                         // column, unlike Fill, which converts with Convert.ToSingle.
                         Creation_date = (float)(reader["creation_date"]);
                         UnsetNull(Fields.Creation_date);
                    }
                    if(!HasField("id_savegame",reader) || reader.IsDBNull(reader.GetOrdinal("id_savegame"))) SetNull(Fields.Id_savegame);
                    else
                    {
                         Id_savegame = (long)(reader["id_savegame"]);
                         UnsetNull(Fields.Id_savegame);
                    }
                    if(!HasField("id_youtuber",reader) || reader.IsDBNull(reader.GetOrdinal("id_youtuber"))) SetNull(Fields.Id_youtuber);
                    else
                    {
                         Id_youtuber = (long)(reader["id_youtuber"]);
                         UnsetNull(Fields.Id_youtuber);
                    }
                    if(!HasField("know0",reader) || reader.IsDBNull(reader.GetOrdinal("know0"))) SetNull(Fields.Know0);
                    else
                    {
                         Know0 = (long)(reader["know0"]);
                         UnsetNull(Fields.Know0);
                    }
                    if(!HasField("know1",reader) || reader.IsDBNull(reader.GetOrdinal("know1"))) SetNull(Fields.Know1);
                    else
                    {
                         Know1 = (long)(reader["know1"]);
                         UnsetNull(Fields.Know1);
                    }
                    if(!HasField("know2",reader) || reader.IsDBNull(reader.GetOrdinal("know2"))) SetNull(Fields.Know2);
                    else
                    {
                         Know2 = (long)(reader["know2"]);
                         UnsetNull(Fields.Know2);
                    }
                    if(!HasField("know3",reader) || reader.IsDBNull(reader.GetOrdinal("know3"))) SetNull(Fields.Know3);
                    else
                    {
                         Know3 = (long)(reader["know3"]);
                         UnsetNull(Fields.Know3);
                    }
                    if(!HasField("know4",reader) || reader.IsDBNull(reader.GetOrdinal("know4"))) SetNull(Fields.Know4);
                    else
                    {
                         Know4 = (long)(reader["know4"]);
                         UnsetNull(Fields.Know4);
                    }
                    if(!HasField("language",reader) || reader.IsDBNull(reader.GetOrdinal("language"))) SetNull(Fields.Language);
                    else
                    {
                         Language = (long)(reader["language"]);
                         UnsetNull(Fields.Language);
                    }
                    if(!HasField("last_video_date",reader) || reader.IsDBNull(reader.GetOrdinal("last_video_date"))) SetNull(Fields.Last_video_date);
                    else
                    {
                         Last_video_date = (float)(reader["last_video_date"]);
                         UnsetNull(Fields.Last_video_date);
                    }
                    if(!HasField("last_video_views",reader) || reader.IsDBNull(reader.GetOrdinal("last_video_views"))) SetNull(Fields.Last_video_views);
                    else
                    {
                         Last_video_views = (long)(reader["last_video_views"]);
                         UnsetNull(Fields.Last_video_views);
                    }
                    if(!HasField("name",reader) || reader.IsDBNull(reader.GetOrdinal("name"))) SetNull(Fields.Name);
                    else
                    {
                         // Same trailing-whitespace trim as in Fill, so both loaders give the same
                         // Name for the same stored text.
                         Name = (string)(reader["name"]);
                         Name = Name.TrimEnd();
                         UnsetNull(Fields.Name);
                    }
                    if(!HasField("num_videos",reader) || reader.IsDBNull(reader.GetOrdinal("num_videos"))) SetNull(Fields.Num_videos);
                    else
                    {
                         Num_videos = (long)(reader["num_videos"]);
                         UnsetNull(Fields.Num_videos);
                    }
                    if(!HasField("record_creativity",reader) || reader.IsDBNull(reader.GetOrdinal("record_creativity"))) SetNull(Fields.Record_creativity);
                    else
                    {
                         Record_creativity = (long)(reader["record_creativity"]);
                         UnsetNull(Fields.Record_creativity);
                    }
                    if(!HasField("record_edition",reader) || reader.IsDBNull(reader.GetOrdinal("record_edition"))) SetNull(Fields.Record_edition);
                    else
                    {
                         Record_edition = (long)(reader["record_edition"]);
                         UnsetNull(Fields.Record_edition);
                    }
                    if(!HasField("record_recording",reader) || reader.IsDBNull(reader.GetOrdinal("record_recording"))) SetNull(Fields.Record_recording);
                    else
                    {
                         Record_recording = (long)(reader["record_recording"]);
                         UnsetNull(Fields.Record_recording);
                    }
                    if(!HasField("seriuous0",reader) || reader.IsDBNull(reader.GetOrdinal("seriuous0"))) SetNull(Fields.Seriuous0);
                    else
                    {
                         Seriuous0 = (long)(reader["seriuous0"]);
                         UnsetNull(Fields.Seriuous0);
                    }
                    if(!HasField("seriuous1",reader) || reader.IsDBNull(reader.GetOrdinal("seriuous1"))) SetNull(Fields.Seriuous1);
                    else
                    {
                         Seriuous1 = (long)(reader["seriuous1"]);
                         UnsetNull(Fields.Seriuous1);
                    }
                    if(!HasField("seriuous2",reader) || reader.IsDBNull(reader.GetOrdinal("seriuous2"))) SetNull(Fields.Seriuous2);
                    else
                    {
                         Seriuous2 = (long)(reader["seriuous2"]);
                         UnsetNull(Fields.Seriuous2);
                    }
                    if(!HasField("seriuous3",reader) || reader.IsDBNull(reader.GetOrdinal("seriuous3"))) SetNull(Fields.Seriuous3);
                    else
                    {
                         Seriuous3 = (long)(reader["seriuous3"]);
                         UnsetNull(Fields.Seriuous3);
                    }
                    if(!HasField("seriuous4",reader) || reader.IsDBNull(reader.GetOrdinal("seriuous4"))) SetNull(Fields.Seriuous4);
                    else
                    {
                         Seriuous4 = (long)(reader["seriuous4"]);
                         UnsetNull(Fields.Seriuous4);
                    }
                    if(!HasField("sex0",reader) || reader.IsDBNull(reader.GetOrdinal("sex0"))) SetNull(Fields.Sex0);
                    else
                    {
                         Sex0 = (long)(reader["sex0"]);
                         UnsetNull(Fields.Sex0);
                    }
                    if(!HasField("sex1",reader) || reader.IsDBNull(reader.GetOrdinal("sex1"))) SetNull(Fields.Sex1);
                    else
                    {
                         Sex1 = (long)(reader["sex1"]);
                         UnsetNull(Fields.Sex1);
                    }
                    if(!HasField("sex2",reader) || reader.IsDBNull(reader.GetOrdinal("sex2"))) SetNull(Fields.Sex2);
                    else
                    {
                         Sex2 = (long)(reader["sex2"]);
                         UnsetNull(Fields.Sex2);
                    }
                    if(!HasField("sex3",reader) || reader.IsDBNull(reader.GetOrdinal("sex3"))) SetNull(Fields.Sex3);
                    else
                    {
                         Sex3 = (long)(reader["sex3"]);
                         UnsetNull(Fields.Sex3);
                    }
                    if(!HasField("sex4",reader) || reader.IsDBNull(reader.GetOrdinal("sex4"))) SetNull(Fields.Sex4);
                    else
                    {
                         Sex4 = (long)(reader["sex4"]);
                         UnsetNull(Fields.Sex4);
                    }
                    if(!HasField("status",reader) || reader.IsDBNull(reader.GetOrdinal("status"))) SetNull(Fields.Status);
                    else
                    {
                         // Same direct (float) unbox as the other float columns read by Get.
                         Status = (float)(reader["status"]);
                         UnsetNull(Fields.Status);
                    }
                    if(!HasField("subscribers",reader) || reader.IsDBNull(reader.GetOrdinal("subscribers"))) SetNull(Fields.Subscribers);
                    else
                    {
                         Subscribers = (long)(reader["subscribers"]);
                         UnsetNull(Fields.Subscribers);
                    }
                    if(!HasField("type",reader) || reader.IsDBNull(reader.GetOrdinal("type"))) SetNull(Fields.Type);
                    else
                    {
                         Type = (long)(reader["type"]);
                         UnsetNull(Fields.Type);
                    }
                    if(!HasField("video_needed",reader) || reader.IsDBNull(reader.GetOrdinal("video_needed"))) SetNull(Fields.Video_needed);
                    else
                    {
                         Video_needed = (float)(reader["video_needed"]);
                         UnsetNull(Fields.Video_needed);
                    }
                    if(!HasField("views",reader) || reader.IsDBNull(reader.GetOrdinal("views"))) SetNull(Fields.Views);
                    else
                    {
                         Views = (long)(reader["views"]);
                         UnsetNull(Fields.Views);
                    }
                }
                // Clears the dirty flag raised by the setter and SetNull calls above, so a freshly
                // loaded object starts unchanged and Save skips it.
                _isDirty = false;
            }
        }
    }
    /// <summary>
    /// Full load used by the id constructor; passing null for the field list selects every column.
    /// </summary>
    void Get(long id)
    {
        Get(id, null);
    }
    /// <summary>
    /// Clears a field's null flag without touching _isDirty; callers that change the value set
    /// _isDirty themselves.
    /// </summary>
    void UnsetNull(Fields field)
    {
        _nullDictionary[field] = false;
    }
    /// <summary>
    /// Unlike UnsetNull, this raises _isDirty, because flagging a field null changes what Save will
    /// write for it.
    /// </summary>
    void SetNull(Fields field)
    {
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// Tells a NULL or missing column apart from a real 0, since the getters return the same
    /// default in both cases. It throws KeyNotFoundException only for a Fields value that is not
    /// seeded in _nullDictionary.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Save Logic
    /// <summary>
    /// Persists the object. It returns at once when nothing changed, throws when Fill saw a partial
    /// row, and otherwise inserts (first save of a new object) or updates (loaded or already
    /// saved). All 36 columns are written each time, and fields flagged null are written as 0, 0f
    /// or string.Empty, never as SQL NULL, so reloading the row clears their null flags.
    /// </summary>
    public void Save()
    {
        // An unchanged object skips the database entirely, including a new object that was never
        // assigned anything, so no empty row is inserted.
        if (!_isDirty) return;
        // Checked after the dirty test, so calling Save on an unchanged read-only object raises no
        // error.
        if(_isReadOnly) throw new DAO.ReadOnlyException("channel is in a read-only state because only partial fields have been loaded!");
        // _isUpdate is false only for an object from the parameterless constructor that has not
        // been saved yet.
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [channel] ([age0],[age1],[age2],[age3],[age4],[creation_date],[id_savegame],[id_youtuber],[know0],[know1],[know2],[know3],[know4],[language],[last_video_date],[last_video_views],[name],[num_videos],[record_creativity],[record_edition],[record_recording],[seriuous0],[seriuous1],[seriuous2],[seriuous3],[seriuous4],[sex0],[sex1],[sex2],[sex3],[sex4],[status],[subscribers],[type],[video_needed],[views]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9,@val10,@val11,@val12,@val13,@val14,@val15,@val16,@val17,@val18,@val19,@val20,@val21,@val22,@val23,@val24,@val25,@val26,@val27,@val28,@val29,@val30,@val31,@val32,@val33,@val34,@val35,@val36); SELECT last_insert_rowid();";
            // Same shared connection as Get; it is not disposed here.
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                // Parameters are bound in column-list order, from @val1 for age0 to @val36 for
                // views. Each binds 0 if the field is flagged null and the field's value
                // otherwise; the (long?) cast only boxes the zero.
                cmd.Parameters.Add(IsNull(Fields.Age0)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_age0});
                cmd.Parameters.Add(IsNull(Fields.Age1)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_age1});
                cmd.Parameters.Add(IsNull(Fields.Age2)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_age2});
                cmd.Parameters.Add(IsNull(Fields.Age3)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_age3});
                cmd.Parameters.Add(IsNull(Fields.Age4)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_age4});
                // Float columns bind DbType.Single, and null-flagged ones bind 0, just as the
                // integer columns do.
                cmd.Parameters.Add(IsNull(Fields.Creation_date)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=_creation_date});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Id_youtuber)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=_id_youtuber});
                cmd.Parameters.Add(IsNull(Fields.Know0)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=_know0});
                cmd.Parameters.Add(IsNull(Fields.Know1)?new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Int64){Value=_know1});
                cmd.Parameters.Add(IsNull(Fields.Know2)?new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=_know2});
                cmd.Parameters.Add(IsNull(Fields.Know3)?new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Int64){Value=_know3});
                cmd.Parameters.Add(IsNull(Fields.Know4)?new Mono.Data.Sqlite.SqliteParameter("@val13", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val13", System.Data.DbType.Int64){Value=_know4});
                cmd.Parameters.Add(IsNull(Fields.Language)?new Mono.Data.Sqlite.SqliteParameter("@val14", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val14", System.Data.DbType.Int64){Value=_language});
                cmd.Parameters.Add(IsNull(Fields.Last_video_date)?new Mono.Data.Sqlite.SqliteParameter("@val15", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val15", System.Data.DbType.Single){Value=_last_video_date});
                cmd.Parameters.Add(IsNull(Fields.Last_video_views)?new Mono.Data.Sqlite.SqliteParameter("@val16", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val16", System.Data.DbType.Int64){Value=_last_video_views});
                // The only string parameter; a null-flagged Name is written as string.Empty, so
                // Save never stores NULL in this column.
                cmd.Parameters.Add(IsNull(Fields.Name)?new Mono.Data.Sqlite.SqliteParameter("@val17", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val17", System.Data.DbType.String){Value=_name});
                cmd.Parameters.Add(IsNull(Fields.Num_videos)?new Mono.Data.Sqlite.SqliteParameter("@val18", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val18", System.Data.DbType.Int64){Value=_num_videos});
                cmd.Parameters.Add(IsNull(Fields.Record_creativity)?new Mono.Data.Sqlite.SqliteParameter("@val19", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val19", System.Data.DbType.Int64){Value=_record_creativity});
                cmd.Parameters.Add(IsNull(Fields.Record_edition)?new Mono.Data.Sqlite.SqliteParameter("@val20", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val20", System.Data.DbType.Int64){Value=_record_edition});
                cmd.Parameters.Add(IsNull(Fields.Record_recording)?new Mono.Data.Sqlite.SqliteParameter("@val21", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val21", System.Data.DbType.Int64){Value=_record_recording});
                cmd.Parameters.Add(IsNull(Fields.Seriuous0)?new Mono.Data.Sqlite.SqliteParameter("@val22", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val22", System.Data.DbType.Int64){Value=_seriuous0});
                cmd.Parameters.Add(IsNull(Fields.Seriuous1)?new Mono.Data.Sqlite.SqliteParameter("@val23", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val23", System.Data.DbType.Int64){Value=_seriuous1});
                cmd.Parameters.Add(IsNull(Fields.Seriuous2)?new Mono.Data.Sqlite.SqliteParameter("@val24", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val24", System.Data.DbType.Int64){Value=_seriuous2});
                cmd.Parameters.Add(IsNull(Fields.Seriuous3)?new Mono.Data.Sqlite.SqliteParameter("@val25", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val25", System.Data.DbType.Int64){Value=_seriuous3});
                cmd.Parameters.Add(IsNull(Fields.Seriuous4)?new Mono.Data.Sqlite.SqliteParameter("@val26", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val26", System.Data.DbType.Int64){Value=_seriuous4});
                cmd.Parameters.Add(IsNull(Fields.Sex0)?new Mono.Data.Sqlite.SqliteParameter("@val27", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val27", System.Data.DbType.Int64){Value=_sex0});
                cmd.Parameters.Add(IsNull(Fields.Sex1)?new Mono.Data.Sqlite.SqliteParameter("@val28", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val28", System.Data.DbType.Int64){Value=_sex1});
                cmd.Parameters.Add(IsNull(Fields.Sex2)?new Mono.Data.Sqlite.SqliteParameter("@val29", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val29", System.Data.DbType.Int64){Value=_sex2});
                cmd.Parameters.Add(IsNull(Fields.Sex3)?new Mono.Data.Sqlite.SqliteParameter("@val30", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val30", System.Data.DbType.Int64){Value=_sex3});
                cmd.Parameters.Add(IsNull(Fields.Sex4)?new Mono.Data.Sqlite.SqliteParameter("@val31", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val31", System.Data.DbType.Int64){Value=_sex4});
                cmd.Parameters.Add(IsNull(Fields.Status)?new Mono.Data.Sqlite.SqliteParameter("@val32", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val32", System.Data.DbType.Single){Value=_status});
                cmd.Parameters.Add(IsNull(Fields.Subscribers)?new Mono.Data.Sqlite.SqliteParameter("@val33", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val33", System.Data.DbType.Int64){Value=_subscribers});
                cmd.Parameters.Add(IsNull(Fields.Type)?new Mono.Data.Sqlite.SqliteParameter("@val34", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val34", System.Data.DbType.Int64){Value=_type});
                cmd.Parameters.Add(IsNull(Fields.Video_needed)?new Mono.Data.Sqlite.SqliteParameter("@val35", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val35", System.Data.DbType.Single){Value=_video_needed});
                cmd.Parameters.Add(IsNull(Fields.Views)?new Mono.Data.Sqlite.SqliteParameter("@val36", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val36", System.Data.DbType.Int64){Value=_views});
                // ExecuteScalar returns the first column of the first result row, which here comes
                // from the trailing SELECT last_insert_rowid(): the rowid of the row just
                // inserted. The next line unboxes it as a long.
                object temp = cmd.ExecuteScalar();
                // Assigned to the backing field rather than through Id, so the dirty flag is not
                // raised again. _oldPrimaryKeyValue follows, so a later UPDATE targets this new
                // row.
                _id = (long)temp;
                _oldPrimaryKeyValue = _id;
                // From now on Save updates; calling Save again with no further changes returns
                // early because _isDirty is false.
                _isUpdate = true;
                _isDirty = false;
            }
        }
        else
        {
            // Update
            const string strSQL = "UPDATE [channel] SET [age0]=@val1,[age1]=@val2,[age2]=@val3,[age3]=@val4,[age4]=@val5,[creation_date]=@val6,[id_savegame]=@val7,[id_youtuber]=@val8,[know0]=@val9,[know1]=@val10,[know2]=@val11,[know3]=@val12,[know4]=@val13,[language]=@val14,[last_video_date]=@val15,[last_video_views]=@val16,[name]=@val17,[num_videos]=@val18,[record_creativity]=@val19,[record_edition]=@val20,[record_recording]=@val21,[seriuous0]=@val22,[seriuous1]=@val23,[seriuous2]=@val24,[seriuous3]=@val25,[seriuous4]=@val26,[sex0]=@val27,[sex1]=@val28,[sex2]=@val29,[sex3]=@val30,[sex4]=@val31,[status]=@val32,[subscribers]=@val33,[type]=@val34,[video_needed]=@val35,[views]=@val36 WHERE id=@val37";
            // Same shared connection as the insert path.
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                // Same 36 bindings as the INSERT, in the same order; the key parameter @val37 is
                // added after them.
                cmd.Parameters.Add(IsNull(Fields.Age0)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_age0});
                cmd.Parameters.Add(IsNull(Fields.Age1)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_age1});
                cmd.Parameters.Add(IsNull(Fields.Age2)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_age2});
                cmd.Parameters.Add(IsNull(Fields.Age3)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_age3});
                cmd.Parameters.Add(IsNull(Fields.Age4)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_age4});
                cmd.Parameters.Add(IsNull(Fields.Creation_date)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=_creation_date});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Id_youtuber)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=_id_youtuber});
                cmd.Parameters.Add(IsNull(Fields.Know0)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=_know0});
                cmd.Parameters.Add(IsNull(Fields.Know1)?new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Int64){Value=_know1});
                cmd.Parameters.Add(IsNull(Fields.Know2)?new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=_know2});
                cmd.Parameters.Add(IsNull(Fields.Know3)?new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Int64){Value=_know3});
                cmd.Parameters.Add(IsNull(Fields.Know4)?new Mono.Data.Sqlite.SqliteParameter("@val13", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val13", System.Data.DbType.Int64){Value=_know4});
                cmd.Parameters.Add(IsNull(Fields.Language)?new Mono.Data.Sqlite.SqliteParameter("@val14", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val14", System.Data.DbType.Int64){Value=_language});
                cmd.Parameters.Add(IsNull(Fields.Last_video_date)?new Mono.Data.Sqlite.SqliteParameter("@val15", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val15", System.Data.DbType.Single){Value=_last_video_date});
                cmd.Parameters.Add(IsNull(Fields.Last_video_views)?new Mono.Data.Sqlite.SqliteParameter("@val16", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val16", System.Data.DbType.Int64){Value=_last_video_views});
                cmd.Parameters.Add(IsNull(Fields.Name)?new Mono.Data.Sqlite.SqliteParameter("@val17", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val17", System.Data.DbType.String){Value=_name});
                cmd.Parameters.Add(IsNull(Fields.Num_videos)?new Mono.Data.Sqlite.SqliteParameter("@val18", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val18", System.Data.DbType.Int64){Value=_num_videos});
                cmd.Parameters.Add(IsNull(Fields.Record_creativity)?new Mono.Data.Sqlite.SqliteParameter("@val19", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val19", System.Data.DbType.Int64){Value=_record_creativity});
                cmd.Parameters.Add(IsNull(Fields.Record_edition)?new Mono.Data.Sqlite.SqliteParameter("@val20", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val20", System.Data.DbType.Int64){Value=_record_edition});
                cmd.Parameters.Add(IsNull(Fields.Record_recording)?new Mono.Data.Sqlite.SqliteParameter("@val21", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val21", System.Data.DbType.Int64){Value=_record_recording});
                cmd.Parameters.Add(IsNull(Fields.Seriuous0)?new Mono.Data.Sqlite.SqliteParameter("@val22", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val22", System.Data.DbType.Int64){Value=_seriuous0});
                cmd.Parameters.Add(IsNull(Fields.Seriuous1)?new Mono.Data.Sqlite.SqliteParameter("@val23", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val23", System.Data.DbType.Int64){Value=_seriuous1});
                cmd.Parameters.Add(IsNull(Fields.Seriuous2)?new Mono.Data.Sqlite.SqliteParameter("@val24", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val24", System.Data.DbType.Int64){Value=_seriuous2});
                cmd.Parameters.Add(IsNull(Fields.Seriuous3)?new Mono.Data.Sqlite.SqliteParameter("@val25", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val25", System.Data.DbType.Int64){Value=_seriuous3});
                cmd.Parameters.Add(IsNull(Fields.Seriuous4)?new Mono.Data.Sqlite.SqliteParameter("@val26", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val26", System.Data.DbType.Int64){Value=_seriuous4});
                cmd.Parameters.Add(IsNull(Fields.Sex0)?new Mono.Data.Sqlite.SqliteParameter("@val27", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val27", System.Data.DbType.Int64){Value=_sex0});
                cmd.Parameters.Add(IsNull(Fields.Sex1)?new Mono.Data.Sqlite.SqliteParameter("@val28", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val28", System.Data.DbType.Int64){Value=_sex1});
                cmd.Parameters.Add(IsNull(Fields.Sex2)?new Mono.Data.Sqlite.SqliteParameter("@val29", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val29", System.Data.DbType.Int64){Value=_sex2});
                cmd.Parameters.Add(IsNull(Fields.Sex3)?new Mono.Data.Sqlite.SqliteParameter("@val30", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val30", System.Data.DbType.Int64){Value=_sex3});
                cmd.Parameters.Add(IsNull(Fields.Sex4)?new Mono.Data.Sqlite.SqliteParameter("@val31", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val31", System.Data.DbType.Int64){Value=_sex4});
                cmd.Parameters.Add(IsNull(Fields.Status)?new Mono.Data.Sqlite.SqliteParameter("@val32", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val32", System.Data.DbType.Single){Value=_status});
                cmd.Parameters.Add(IsNull(Fields.Subscribers)?new Mono.Data.Sqlite.SqliteParameter("@val33", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val33", System.Data.DbType.Int64){Value=_subscribers});
                cmd.Parameters.Add(IsNull(Fields.Type)?new Mono.Data.Sqlite.SqliteParameter("@val34", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val34", System.Data.DbType.Int64){Value=_type});
                cmd.Parameters.Add(IsNull(Fields.Video_needed)?new Mono.Data.Sqlite.SqliteParameter("@val35", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val35", System.Data.DbType.Single){Value=_video_needed});
                cmd.Parameters.Add(IsNull(Fields.Views)?new Mono.Data.Sqlite.SqliteParameter("@val36", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val36", System.Data.DbType.Int64){Value=_views});
                // The WHERE clause uses the key the row was loaded or inserted with, taken from
                // _oldPrimaryKeyValue; AddWithValue infers the parameter type from the long.
                cmd.Parameters.AddWithValue("@val37", _oldPrimaryKeyValue);
                // The affected-row count is not read, so an UPDATE that matches no row ends
                // without an exception and still clears _isDirty below.
                cmd.ExecuteNonQuery();
                // Copies _id into the stored key after the write, so later saves address the row
                // by its current key.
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
        // i counts every argument and matches the {i} in the text; j counts only string arguments
        // and numbers the parameters.
        int i=0;
        int j=1;
        Dictionary<string,string> hashTable = new Dictionary<string,string>();
        foreach(object o in sqlParams)
        {
            if(o is string)
            {
                // The quoted form must be replaced first. Replacing the bare form first would
                // leave '@val1' in quotes, and SQLite would read it as a literal string rather
                // than as a parameter.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                // Dictionary.Add throws on a duplicate key, but j grows with every string, so keys
                // never repeat within one call.
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // Invariant culture keeps 1.5 as "1.5" even where the current culture writes
                // "1,5", which would otherwise change the SQL the statement contains.
                sql = sql.Replace("{" + i + "}", Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture));
            }
            i++;
        }
        // Uses the global connection string directly, since a static method has no instance
        // _connectionString.
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(Universal.GetConnectionString());
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.Connection=cn;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText=sql;
            // Binds every collected string parameter; AddWithValue infers a string type for each.
            foreach(KeyValuePair<string, string> pair in hashTable)
            {
                cmd.Parameters.AddWithValue(pair.Key,pair.Value);
            }
            using(Mono.Data.Sqlite.SqliteDataAdapter adapter = new Mono.Data.Sqlite.SqliteDataAdapter())
            {
                using(System.Data.DataSet ds = new System.Data.DataSet())
                {
                    adapter.SelectCommand=cmd;
                    // The adapter runs the command and adds one table to the DataSet for each
                    // result set, in order.
                    adapter.Fill(ds);
                    // A statement that returns no result set leaves the DataSet without tables,
                    // and the method falls through to return null.
                    if(ds.Tables.Count>0)
                    {
                        // Only the first table is returned, so a batch of several SELECT
                        // statements yields just the first statement's rows.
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
