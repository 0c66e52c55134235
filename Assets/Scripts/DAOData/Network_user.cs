/*
 * Maps one row of the SQLite table network_user onto an object and writes it back. A row arrives
 * as a DataRow through the protected constructor, and Fill copies each column into a backing field
 * while recording which columns were DBNull or absent. Save then issues an INSERT or an UPDATE,
 * depending on whether the object came from the database or was already saved. Property setters,
 * Fill and SetNull share the _isDirty flag and the per-field null map, and Save skips the write
 * when nothing changed. Delete removes the row by id and returns the object to an unsaved state,
 * while the static GetBySqlStatement runs queries whose result rows feed the constructor.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Network_user.Fields;
[System.Serializable]
abstract public class Network_user
{
    #region Private Fields and Initialization
    /// <summary>
    /// Primary key; it stays 0 until Fill reads it or an insert returns the new rowid.
    /// </summary>
    private long _id;
    private long _banned;
    private float _date_banned;
    private long _id_channel;
    private long _id_network;
    private long _id_savegame;
    private long _id_youtuber;
    private long _month_encargos;
    private long _month_events;
    private float _month_money;
    private long _month_subs;
    private long _month_videos;
    private long _month_views;
    /// <summary>
    /// Set by every column setter and by SetNull; Save returns at once while it is false, and the
    /// constructors, Save and Delete clear it.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    /// <summary>
    /// Instance field initializers run before the constructor body, so this already holds the value
    /// when both constructors copy it into _connectionString, which Save and Delete use for their
    /// connection.
    /// </summary>
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// Chooses UPDATE (true) over INSERT (false) in Save; it is true for objects built from a
    /// DataRow and after a successful insert, and false for new objects and after Delete.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Becomes true when the DataRow given to Fill lacks any column; Save then throws, because
    /// those columns are marked null and would otherwise be written as 0.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// True means the field has no value: every field starts null, setters and Fill clear the flag,
    /// and Save writes 0 for any field still marked null.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Banned,true },
        {Fields.Date_banned,true },
        {Fields.Id_channel,true },
        {Fields.Id_network,true },
        {Fields.Id_savegame,true },
        {Fields.Id_youtuber,true },
        {Fields.Month_encargos,true },
        {Fields.Month_events,true },
        {Fields.Month_money,true },
        {Fields.Month_subs,true },
        {Fields.Month_videos,true },
        {Fields.Month_views,true }
    };
    /// <summary>
    /// Column names that Fill looks up in the DataRow, so they must match the names the query
    /// returns.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Banned,"banned" },
        {Fields.Date_banned,"date_banned" },
        {Fields.Id_channel,"id_channel" },
        {Fields.Id_network,"id_network" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Id_youtuber,"id_youtuber" },
        {Fields.Month_encargos,"month_encargos" },
        {Fields.Month_events,"month_events" },
        {Fields.Month_money,"month_money" },
        {Fields.Month_subs,"month_subs" },
        {Fields.Month_videos,"month_videos" },
        {Fields.Month_views,"month_views" }
    };
    /// <summary>
    /// The key the row had when it was loaded or last saved; the UPDATE in Save matches on this
    /// value rather than on the current _id.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Builds a new, unsaved object with every field null and nothing dirty, so Save does nothing
    /// until a setter runs and then inserts. _id is still 0 here, so the remembered key is 0 as
    /// well.
    /// </summary>
    protected Network_user()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Builds an object from an existing row. _isDirty is cleared after Fill because Fill goes
    /// through the setters and SetNull, which all mark the object dirty; without the reset, a
    /// freshly loaded object would be rewritten on its first Save.
    /// </summary>
    protected Network_user(System.Data.DataRow dr)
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
        // Protected, so only this class and derived classes can change the key, and unlike the
        // column setters it leaves the null flag alone.
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    public virtual long Banned
    {
        get
        {
            return _banned;
        }
        // Every column setter follows this pattern: store, mark dirty, clear the null flag, so
        // assigning 0 still counts as a real value that Save writes.
        set
        {
            _banned=value;
            _isDirty=true;
            UnsetNull(Fields.Banned);
        }
    }
    public virtual float Date_banned
    {
        get
        {
            return _date_banned;
        }
        set
        {
            _date_banned=value;
            _isDirty=true;
            UnsetNull(Fields.Date_banned);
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
    public virtual long Id_network
    {
        get
        {
            return _id_network;
        }
        set
        {
            _id_network=value;
            _isDirty=true;
            UnsetNull(Fields.Id_network);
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
    public virtual long Month_encargos
    {
        get
        {
            return _month_encargos;
        }
        set
        {
            _month_encargos=value;
            _isDirty=true;
            UnsetNull(Fields.Month_encargos);
        }
    }
    public virtual long Month_events
    {
        get
        {
            return _month_events;
        }
        set
        {
            _month_events=value;
            _isDirty=true;
            UnsetNull(Fields.Month_events);
        }
    }
    public virtual float Month_money
    {
        get
        {
            return _month_money;
        }
        set
        {
            _month_money=value;
            _isDirty=true;
            UnsetNull(Fields.Month_money);
        }
    }
    public virtual long Month_subs
    {
        get
        {
            return _month_subs;
        }
        set
        {
            _month_subs=value;
            _isDirty=true;
            UnsetNull(Fields.Month_subs);
        }
    }
    public virtual long Month_videos
    {
        get
        {
            return _month_videos;
        }
        set
        {
            _month_videos=value;
            _isDirty=true;
            UnsetNull(Fields.Month_videos);
        }
    }
    public virtual long Month_views
    {
        get
        {
            return _month_views;
        }
        set
        {
            _month_views=value;
            _isDirty=true;
            UnsetNull(Fields.Month_views);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Copies the row column by column with the same three-way rule: an absent column sets
    /// read-only and marks the field null, DBNull marks the field null, and any other value goes
    /// through the setter. A missing column does not stop the remaining fields from loading.
    /// </summary>
    protected void Fill(System.Data.DataRow dr)
    {
        if(HasField(_internalNameDictionary[Fields.Id],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id]] == System.DBNull.Value) SetNull(Fields.Id);
            else
            {
                // The direct cast unboxes, so the column value must be a boxed long; an int or any
                // other numeric type here throws InvalidCastException.
                Id = ((long)dr[_internalNameDictionary[Fields.Id]]);
                // Needed because the Id setter, unlike the column setters, does not clear the null
                // flag itself.
                UnsetNull(Fields.Id);
            }
        }
        else
        {
            // The query did not select this column, so the object is locked against Save; later
            // columns are still read.
            _isReadOnly = true;
            SetNull(Fields.Id);
        }
        if(HasField(_internalNameDictionary[Fields.Banned],dr))
        {
            if(dr[_internalNameDictionary[Fields.Banned]] == System.DBNull.Value) SetNull(Fields.Banned);
            else
            {
                Banned = ((long)dr[_internalNameDictionary[Fields.Banned]]);
                UnsetNull(Fields.Banned);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Banned);
        }
        if(HasField(_internalNameDictionary[Fields.Date_banned],dr))
        {
            if(dr[_internalNameDictionary[Fields.Date_banned]] == System.DBNull.Value) SetNull(Fields.Date_banned);
            else
            {
                // Convert.ToSingle accepts any numeric IConvertible; a double 1.5 from a REAL
                // column becomes 1.5f. This field therefore tolerates whatever numeric type the
                // provider returns, unlike the long casts.
                Date_banned = Convert.ToSingle(dr[_internalNameDictionary[Fields.Date_banned]]);
                UnsetNull(Fields.Date_banned);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Date_banned);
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
        if(HasField(_internalNameDictionary[Fields.Id_network],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_network]] == System.DBNull.Value) SetNull(Fields.Id_network);
            else
            {
                Id_network = ((long)dr[_internalNameDictionary[Fields.Id_network]]);
                UnsetNull(Fields.Id_network);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_network);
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
        if(HasField(_internalNameDictionary[Fields.Month_encargos],dr))
        {
            if(dr[_internalNameDictionary[Fields.Month_encargos]] == System.DBNull.Value) SetNull(Fields.Month_encargos);
            else
            {
                Month_encargos = ((long)dr[_internalNameDictionary[Fields.Month_encargos]]);
                UnsetNull(Fields.Month_encargos);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Month_encargos);
        }
        if(HasField(_internalNameDictionary[Fields.Month_events],dr))
        {
            if(dr[_internalNameDictionary[Fields.Month_events]] == System.DBNull.Value) SetNull(Fields.Month_events);
            else
            {
                Month_events = ((long)dr[_internalNameDictionary[Fields.Month_events]]);
                UnsetNull(Fields.Month_events);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Month_events);
        }
        if(HasField(_internalNameDictionary[Fields.Month_money],dr))
        {
            if(dr[_internalNameDictionary[Fields.Month_money]] == System.DBNull.Value) SetNull(Fields.Month_money);
            else
            {
                // Same conversion as Date_banned; a double such as 1234.56 is narrowed to float
                // precision.
                Month_money = Convert.ToSingle(dr[_internalNameDictionary[Fields.Month_money]]);
                UnsetNull(Fields.Month_money);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Month_money);
        }
        if(HasField(_internalNameDictionary[Fields.Month_subs],dr))
        {
            if(dr[_internalNameDictionary[Fields.Month_subs]] == System.DBNull.Value) SetNull(Fields.Month_subs);
            else
            {
                Month_subs = ((long)dr[_internalNameDictionary[Fields.Month_subs]]);
                UnsetNull(Fields.Month_subs);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Month_subs);
        }
        if(HasField(_internalNameDictionary[Fields.Month_videos],dr))
        {
            if(dr[_internalNameDictionary[Fields.Month_videos]] == System.DBNull.Value) SetNull(Fields.Month_videos);
            else
            {
                Month_videos = ((long)dr[_internalNameDictionary[Fields.Month_videos]]);
                UnsetNull(Fields.Month_videos);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Month_videos);
        }
        if(HasField(_internalNameDictionary[Fields.Month_views],dr))
        {
            if(dr[_internalNameDictionary[Fields.Month_views]] == System.DBNull.Value) SetNull(Fields.Month_views);
            else
            {
                Month_views = ((long)dr[_internalNameDictionary[Fields.Month_views]]);
                UnsetNull(Fields.Month_views);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Month_views);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Tells a column left out of the query apart from one that is present but DBNull.
    /// </summary>
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }
    void UnsetNull(Fields field)
    {
        _nullDictionary[field] = false;
    }
    /// <summary>
    /// Marking a field null also marks the object dirty, so a later Save writes that field as 0.
    /// </summary>
    void SetNull(Fields field)
    {
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// The getters return the backing value whatever this flag says, so this is the only way to
    /// tell a stored 0 from a field with no value.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    /// <summary>
    /// Marks every column except Id null and remembers the current _id, but leaves the backing
    /// values untouched; after Delete the getters still return the old values while IsNull reports
    /// true.
    /// </summary>
    void ResetToDefault()
    {
        _nullDictionary[Fields.Banned] = true;
        _nullDictionary[Fields.Date_banned] = true;
        _nullDictionary[Fields.Id_channel] = true;
        _nullDictionary[Fields.Id_network] = true;
        _nullDictionary[Fields.Id_savegame] = true;
        _nullDictionary[Fields.Id_youtuber] = true;
        _nullDictionary[Fields.Month_encargos] = true;
        _nullDictionary[Fields.Month_events] = true;
        _nullDictionary[Fields.Month_money] = true;
        _nullDictionary[Fields.Month_subs] = true;
        _nullDictionary[Fields.Month_videos] = true;
        _nullDictionary[Fields.Month_views] = true;
        _oldPrimaryKeyValue = _id;
    }
    #endregion
    #region Delete Logic
    /// <summary>
    /// Deletes the row whose id equals _id immediately, then resets the object. After that, setting
    /// Banned = 1 and calling Save inserts a new row with banned = 1 and 0 in the other eleven
    /// columns, because they are all marked null.
    /// </summary>
    public void Delete()
    {
        string strSQL = string.Format("DELETE FROM [network_user] WHERE [id]={0}",_id);
        // The connection comes from DAO.SingletonConnection and is not disposed here; only the
        // command is wrapped in using.
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.Connection=cn;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            cmd.ExecuteNonQuery();
        }
        ResetToDefault();
        // Cleared so that Save does nothing until a setter runs; cleared _isUpdate then sends that
        // Save down the INSERT branch.
        _isDirty = false;
        _isUpdate = false;
    }
    #endregion
    #region Save Logic
    /// <summary>
    /// Writes pending changes. The dirty check comes before the read-only check, so a partially
    /// loaded object only throws once something has been set on it.
    /// </summary>
    public void Save()
    {
        if (!_isDirty) return;
        if(_isReadOnly) throw new DAO.ReadOnlyException("network_user is in a read-only state because only partial fields have been loaded!");
        // New or deleted objects insert and take the generated key; loaded or already saved
        // objects update in place.
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [network_user] ([banned],[date_banned],[id_channel],[id_network],[id_savegame],[id_youtuber],[month_encargos],[month_events],[month_money],[month_subs],[month_videos],[month_views]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9,@val10,@val11,@val12); SELECT last_insert_rowid();";
            // The INSERT leaves id out so SQLite assigns it, and the trailing SELECT
            // last_insert_rowid() in the same command text hands that key back through
            // ExecuteScalar.
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                // Parameters are added in @val1 to @val12 order to match the column list. A field
                // still marked null is sent as 0 (0.0 for the two float columns), not as database
                // NULL.
                cmd.Parameters.Add(IsNull(Fields.Banned)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_banned});
                cmd.Parameters.Add(IsNull(Fields.Date_banned)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=_date_banned});
                cmd.Parameters.Add(IsNull(Fields.Id_channel)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_channel});
                cmd.Parameters.Add(IsNull(Fields.Id_network)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_id_network});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Id_youtuber)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_id_youtuber});
                cmd.Parameters.Add(IsNull(Fields.Month_encargos)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_month_encargos});
                cmd.Parameters.Add(IsNull(Fields.Month_events)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=_month_events});
                cmd.Parameters.Add(IsNull(Fields.Month_money)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Single){Value=_month_money});
                cmd.Parameters.Add(IsNull(Fields.Month_subs)?new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Int64){Value=_month_subs});
                cmd.Parameters.Add(IsNull(Fields.Month_videos)?new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=_month_videos});
                cmd.Parameters.Add(IsNull(Fields.Month_views)?new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Int64){Value=_month_views});
                object temp = cmd.ExecuteScalar();
                // The cast unboxes, so it relies on the provider returning the rowid as a long.
                _id = (long)temp;
                // From here the object refers to the new row, and the next Save takes the UPDATE
                // branch against this id.
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
            }
        }
        else
        {
            // Update
            const string strSQL = "UPDATE [network_user] SET [banned]=@val1,[date_banned]=@val2,[id_channel]=@val3,[id_network]=@val4,[id_savegame]=@val5,[id_youtuber]=@val6,[month_encargos]=@val7,[month_events]=@val8,[month_money]=@val9,[month_subs]=@val10,[month_videos]=@val11,[month_views]=@val12 WHERE id=@val13";
            // The UPDATE sets the same twelve columns with the same null-as-0 rule and never
            // writes id.
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Banned)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_banned});
                cmd.Parameters.Add(IsNull(Fields.Date_banned)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=_date_banned});
                cmd.Parameters.Add(IsNull(Fields.Id_channel)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_channel});
                cmd.Parameters.Add(IsNull(Fields.Id_network)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_id_network});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Id_youtuber)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_id_youtuber});
                cmd.Parameters.Add(IsNull(Fields.Month_encargos)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_month_encargos});
                cmd.Parameters.Add(IsNull(Fields.Month_events)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=_month_events});
                cmd.Parameters.Add(IsNull(Fields.Month_money)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Single){Value=_month_money});
                cmd.Parameters.Add(IsNull(Fields.Month_subs)?new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Int64){Value=_month_subs});
                cmd.Parameters.Add(IsNull(Fields.Month_videos)?new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=_month_videos});
                cmd.Parameters.Add(IsNull(Fields.Month_views)?new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Int64){Value=_month_views});
                // @val13 is the remembered key, not the current _id; once the statement has run,
                // the remembered key is set to _id.
                cmd.Parameters.AddWithValue("@val13", _oldPrimaryKeyValue);
                // The affected row count is not checked, so an UPDATE that matches no row
                // completes without error and still clears the dirty flag.
                cmd.ExecuteNonQuery();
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
        int i=0;
        int j=1;
        Dictionary<string,string> hashTable = new Dictionary<string,string>();
        foreach(object o in sqlParams)
        {
            if(o is string)
            {
                // The quoted form is replaced first so the quotes around the placeholder
                // disappear. Example: "SELECT * FROM network_user WHERE id={0} AND name='{1}'"
                // with (5, "a") becomes "... id=5 AND name=@val1", with @val1 bound to "a".
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // Invariant culture keeps a float such as 1.5 as "1.5" instead of a comma decimal
                // under other locales; the text is inserted as is, with no quoting.
                sql = sql.Replace("{" + i + "}", Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture));
            }
            i++;
        }
        // Static, so it reads the connection string directly instead of using an instance field.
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
                    // Fill runs the command and loads its result sets into the DataSet; only the
                    // first table is returned.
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
