/*
 * Maps one row of the channel_stats table to an object whose typed properties track unsaved
 * changes and per-field nulls. Each public setter stores its value, raises the shared dirty flag
 * and clears that field's null mark. Save reads those flags: a clean object is left alone, a new
 * object is inserted and takes the row id SQLite assigns, and a saved object is updated in place
 * by its key. Both SQL paths run on the connection returned by DAO.SingletonConnection for the
 * configured connection string.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Channel_stats.Fields;
[System.Serializable]
abstract public class Channel_stats
{
    #region Private Fields and Initialization
    /// <summary>
    /// Row key. The database assigns it on insert; Save reads it back and stores it here.
    /// </summary>
    private long _id;
    private long _day;
    private long _dislikes;
    private long _id_channel;
    private long _likes;
    private float _money;
    private float _status;
    private long _subs;
    private long _views;
    /// <summary>
    /// Set by every setter and by SetNull, and cleared only after a successful Save. Save skips all
    /// database work while it is false.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    /// <summary>
    /// Field initializers run before the constructor body, so this already holds the configured
    /// string when the constructor copies it into _connectionString.
    /// </summary>
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// False means the next Save inserts a new row; true means it updates the row whose key is in
    /// _oldPrimaryKeyValue.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Save throws while this is set. It is checked only after the dirty check, so saving an
    /// unchanged read-only object does nothing.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Every field starts as null. A field stops being null only when its setter runs, and Save
    /// sends 0 for any field still marked null.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Day,true },
        {Fields.Dislikes,true },
        {Fields.Id_channel,true },
        {Fields.Likes,true },
        {Fields.Money,true },
        {Fields.Status,true },
        {Fields.Subs,true },
        {Fields.Views,true }
    };
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Day,"day" },
        {Fields.Dislikes,"dislikes" },
        {Fields.Id_channel,"id_channel" },
        {Fields.Likes,"likes" },
        {Fields.Money,"money" },
        {Fields.Status,"status" },
        {Fields.Subs,"subs" },
        {Fields.Views,"views" }
    };
    /// <summary>
    /// Key used in the WHERE clause of an update. It stays in step with _id after each save, so the
    /// update targets the row as it was last loaded or saved.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Produces an unsaved object: not dirty, insert mode, and old key equal to the default id of
    /// 0. The first Save is skipped until a property is set.
    /// </summary>
    protected Channel_stats()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    #endregion
    #region Public Properties
    /// <summary>
    /// The setter is protected and only marks the object dirty. It does not touch the null map, so
    /// Id is never written as a column by Save.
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
    /// All value properties follow this pattern. For example, setting Day = 5 stores 5, makes the
    /// next Save do work, and makes Save send 5 instead of 0.
    /// </summary>
    public virtual long Day
    {
        get
        {
            return _day;
        }
        set
        {
            _day=value;
            _isDirty=true;
            UnsetNull(Fields.Day);
        }
    }
    public virtual long Dislikes
    {
        get
        {
            return _dislikes;
        }
        set
        {
            _dislikes=value;
            _isDirty=true;
            UnsetNull(Fields.Dislikes);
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
    public virtual long Likes
    {
        get
        {
            return _likes;
        }
        set
        {
            _likes=value;
            _isDirty=true;
            UnsetNull(Fields.Likes);
        }
    }
    public virtual float Money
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
    public virtual long Subs
    {
        get
        {
            return _subs;
        }
        set
        {
            _subs=value;
            _isDirty=true;
            UnsetNull(Fields.Subs);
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
    #region Nullable Fields
    void UnsetNull(Fields field)
    {
        _nullDictionary[field] = false;
    }
    /// <summary>
    /// Marks a field null and also dirty, so clearing a value still causes a write on the next
    /// Save.
    /// </summary>
    void SetNull(Fields field)
    {
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// Returns the current null mark. It is true for any field never assigned since construction.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Save Logic
    /// <summary>
    /// The insert branch leaves out [id], so SQLite generates the key. The update branch writes all
    /// eight value columns, including unchanged ones.
    /// </summary>
    public void Save()
    {
        if (!_isDirty) return;
        if(_isReadOnly) throw new DAO.ReadOnlyException("channel_stats is in a read-only state because only partial fields have been loaded!");
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [channel_stats] ([day],[dislikes],[id_channel],[likes],[money],[status],[subs],[views]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8); SELECT last_insert_rowid();";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                // A field still marked null is bound as 0, not as a database NULL. On a fresh
                // object with only Views = 10 set, the row is stored with 10 views and 0 in every
                // other column.
                cmd.Parameters.Add(IsNull(Fields.Day)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_day});
                cmd.Parameters.Add(IsNull(Fields.Dislikes)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_dislikes});
                cmd.Parameters.Add(IsNull(Fields.Id_channel)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_channel});
                cmd.Parameters.Add(IsNull(Fields.Likes)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_likes});
                cmd.Parameters.Add(IsNull(Fields.Money)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Single){Value=_money});
                cmd.Parameters.Add(IsNull(Fields.Status)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=_status});
                cmd.Parameters.Add(IsNull(Fields.Subs)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_subs});
                cmd.Parameters.Add(IsNull(Fields.Views)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=_views});
                // The batch's second statement, SELECT last_insert_rowid(), makes ExecuteScalar
                // return the new key as a boxed Int64, which is then unboxed into _id.
                object temp = cmd.ExecuteScalar();
                _id = (long)temp;
                _oldPrimaryKeyValue = _id;
                // After this point, later calls to Save on the same object update this row instead
                // of inserting again.
                _isUpdate = true;
                _isDirty = false;
            }
        }
        else
        {
            // Update
            const string strSQL = "UPDATE [channel_stats] SET [day]=@val1,[dislikes]=@val2,[id_channel]=@val3,[likes]=@val4,[money]=@val5,[status]=@val6,[subs]=@val7,[views]=@val8 WHERE id=@val9";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Day)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_day});
                cmd.Parameters.Add(IsNull(Fields.Dislikes)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_dislikes});
                cmd.Parameters.Add(IsNull(Fields.Id_channel)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_channel});
                cmd.Parameters.Add(IsNull(Fields.Likes)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_likes});
                cmd.Parameters.Add(IsNull(Fields.Money)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Single){Value=_money});
                cmd.Parameters.Add(IsNull(Fields.Status)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=_status});
                cmd.Parameters.Add(IsNull(Fields.Subs)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_subs});
                cmd.Parameters.Add(IsNull(Fields.Views)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=_views});
                // Matches by the key as last loaded or saved, not by the current _id.
                cmd.Parameters.AddWithValue("@val9", _oldPrimaryKeyValue);
                cmd.ExecuteNonQuery();
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
            }
        }
    }
    #endregion
}
}
