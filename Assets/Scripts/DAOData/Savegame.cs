/*
 * Maps one row of the SQLite table [savegame] onto an abstract object that subclasses extend. An
 * instance is built empty for insertion, loaded by id through Get, or filled from a DataRow
 * through Fill. Each load path ends with _isDirty cleared and _oldPrimaryKeyValue set to the
 * loaded id. Property setters record changes in _isDirty and clear the matching flag in
 * _nullDictionary, and Save later writes every column in one INSERT or UPDATE, chosen by
 * _isUpdate. The static GetBySqlStatement returns DataTables whose rows can be handed to the
 * DataRow constructor.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using System.Linq;
using Fields = DAO.Savegame.Fields;
[System.Serializable]
abstract public class Savegame
{
    #region Private Constants
    /// <summary>
    /// Column Get reads the key from; Get always selects [id] first, or uses *, so this column is
    /// present whenever a row is returned.
    /// </summary>
    protected const string LayerGenPrimaryKey = "id";
    #endregion
    #region Private Fields and Initialization
    private long _id;
    private long _arrow_times;
    private float _current_date;
    private long _db_version;
    private long _house;
    private long _id_archienemigo;
    private float _money;
    private string _save_date;
    private string _tutorial;
    private long _unpayed;
    /// <summary>
    /// Set by every setter and by SetNull; Save does nothing while it is false, and each load path
    /// clears it at the end because loading goes through those same setters.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    /// <summary>
    /// A field initializer, so it runs before any constructor body; each constructor then copies it
    /// into _connectionString, which Get and Save use.
    /// </summary>
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// Chooses UPDATE over INSERT in Save; true once the object corresponds to a stored row, either
    /// loaded or after its first insert.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Set by Fill when the DataRow lacks any column, and makes Save throw instead of writing.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Every column starts flagged null; a flag is cleared only when a value is set or loaded, and
    /// Save writes 0 or an empty string for columns still flagged.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Arrow_times,true },
        {Fields.Current_date,true },
        {Fields.Db_version,true },
        {Fields.House,true },
        {Fields.Id_archienemigo,true },
        {Fields.Money,true },
        {Fields.Save_date,true },
        {Fields.Tutorial,true },
        {Fields.Unpayed,true }
    };
    /// <summary>
    /// Column name of each enum value in [savegame]; Fill looks up row columns by these names and
    /// Get builds its SELECT list from them.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Arrow_times,"arrow_times" },
        {Fields.Current_date,"current_date" },
        {Fields.Db_version,"db_version" },
        {Fields.House,"house" },
        {Fields.Id_archienemigo,"id_archienemigo" },
        {Fields.Money,"money" },
        {Fields.Save_date,"save_date" },
        {Fields.Tutorial,"tutorial" },
        {Fields.Unpayed,"unpayed" }
    };
    /// <summary>
    /// Key the UPDATE matches in its WHERE clause, captured after each load and each save, so it
    /// names the row as stored even if Id is changed afterwards.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Creates an unsaved object: _isUpdate false makes the first Save an INSERT, and _id is still
    /// 0, so _oldPrimaryKeyValue stays 0 until that insert assigns the real key.
    /// </summary>
    protected Savegame()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Loads the row at construction; Get throws DAO.RowNotFoundException when no row has this id,
    /// so a missing id never yields an object.
    /// </summary>
    protected Savegame(long id)
    {
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Get(id);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Builds from a row already fetched, such as one from a table returned by GetBySqlStatement.
    /// </summary>
    protected Savegame(System.Data.DataRow dr)
    {
        _isUpdate=true;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Fill(dr);
        // Cleared after Fill because Fill assigns through the setters, which mark the object
        // dirty.
        _isDirty=false;
        _oldPrimaryKeyValue = _id;
    }
    #endregion
    #region Public Properties
    /// <summary>
    /// The setter is protected and, unlike the others, does not touch the null flag, so code that
    /// assigns Id clears Fields.Id itself, as Fill and Get do.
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
    public virtual long Arrow_times
    {
        get
        {
            return _arrow_times;
        }
        // Value-type setters always clear the null flag; the only way back to null is a load that
        // finds DBNull or a missing column.
        set
        {
            _arrow_times=value;
            _isDirty=true;
            UnsetNull(Fields.Arrow_times);
        }
    }
    public virtual float Current_date
    {
        get
        {
            return _current_date;
        }
        set
        {
            _current_date=value;
            _isDirty=true;
            UnsetNull(Fields.Current_date);
        }
    }
    public virtual long Db_version
    {
        get
        {
            return _db_version;
        }
        set
        {
            _db_version=value;
            _isDirty=true;
            UnsetNull(Fields.Db_version);
        }
    }
    public virtual long House
    {
        get
        {
            return _house;
        }
        set
        {
            _house=value;
            _isDirty=true;
            UnsetNull(Fields.House);
        }
    }
    public virtual long Id_archienemigo
    {
        get
        {
            return _id_archienemigo;
        }
        set
        {
            _id_archienemigo=value;
            _isDirty=true;
            UnsetNull(Fields.Id_archienemigo);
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
    public virtual string Save_date
    {
        get
        {
            return _save_date;
        }
        // Strings treat null as the null state: assigning null flags the column, so Save writes an
        // empty string for it, while any other value, even an empty string, clears the flag.
        set
        {
            _save_date=value;
            _isDirty=true;
            if(value == null)
            {
                SetNull(Fields.Save_date);
            }
            else
            {
                UnsetNull(Fields.Save_date);
            }
        }
    }
    public virtual string Tutorial
    {
        get
        {
            return _tutorial;
        }
        set
        {
            _tutorial=value;
            _isDirty=true;
            if(value == null)
            {
                SetNull(Fields.Tutorial);
            }
            else
            {
                UnsetNull(Fields.Tutorial);
            }
        }
    }
    public virtual long Unpayed
    {
        get
        {
            return _unpayed;
        }
        set
        {
            _unpayed=value;
            _isDirty=true;
            UnsetNull(Fields.Unpayed);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Copies each column of dr into its property. For each column: absent from the row's table
    /// marks the object read-only and the field null; DBNull marks the field null; otherwise the
    /// value is converted and assigned. Integer columns are unboxed with (long), so they must hold
    /// Int64 values, while the two float columns go through Convert.ToSingle and accept any
    /// convertible numeric type.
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
            // A row from a partial SELECT lacks this column; read-only makes Save throw rather
            // than write defaults over the column that was never loaded.
            _isReadOnly = true;
            SetNull(Fields.Id);
        }
        if(HasField(_internalNameDictionary[Fields.Arrow_times],dr))
        {
            if(dr[_internalNameDictionary[Fields.Arrow_times]] == System.DBNull.Value) SetNull(Fields.Arrow_times);
            else
            {
                Arrow_times = ((long)dr[_internalNameDictionary[Fields.Arrow_times]]);
                UnsetNull(Fields.Arrow_times);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Arrow_times);
        }
        if(HasField(_internalNameDictionary[Fields.Current_date],dr))
        {
            if(dr[_internalNameDictionary[Fields.Current_date]] == System.DBNull.Value) SetNull(Fields.Current_date);
            else
            {
                Current_date = Convert.ToSingle(dr[_internalNameDictionary[Fields.Current_date]]);
                UnsetNull(Fields.Current_date);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Current_date);
        }
        if(HasField(_internalNameDictionary[Fields.Db_version],dr))
        {
            if(dr[_internalNameDictionary[Fields.Db_version]] == System.DBNull.Value) SetNull(Fields.Db_version);
            else
            {
                Db_version = ((long)dr[_internalNameDictionary[Fields.Db_version]]);
                UnsetNull(Fields.Db_version);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Db_version);
        }
        if(HasField(_internalNameDictionary[Fields.House],dr))
        {
            if(dr[_internalNameDictionary[Fields.House]] == System.DBNull.Value) SetNull(Fields.House);
            else
            {
                House = ((long)dr[_internalNameDictionary[Fields.House]]);
                UnsetNull(Fields.House);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.House);
        }
        if(HasField(_internalNameDictionary[Fields.Id_archienemigo],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_archienemigo]] == System.DBNull.Value) SetNull(Fields.Id_archienemigo);
            else
            {
                Id_archienemigo = ((long)dr[_internalNameDictionary[Fields.Id_archienemigo]]);
                UnsetNull(Fields.Id_archienemigo);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_archienemigo);
        }
        if(HasField(_internalNameDictionary[Fields.Money],dr))
        {
            if(dr[_internalNameDictionary[Fields.Money]] == System.DBNull.Value) SetNull(Fields.Money);
            else
            {
                Money = Convert.ToSingle(dr[_internalNameDictionary[Fields.Money]]);
                UnsetNull(Fields.Money);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Money);
        }
        if(HasField(_internalNameDictionary[Fields.Save_date],dr))
        {
            if(dr[_internalNameDictionary[Fields.Save_date]] == System.DBNull.Value) SetNull(Fields.Save_date);
            else
            {
                Save_date = (string)dr[_internalNameDictionary[Fields.Save_date]];
                // Trailing whitespace is trimmed on every load, so a value saved with trailing
                // spaces comes back shorter.
                Save_date = Save_date.TrimEnd();
                UnsetNull(Fields.Save_date);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Save_date);
        }
        if(HasField(_internalNameDictionary[Fields.Tutorial],dr))
        {
            if(dr[_internalNameDictionary[Fields.Tutorial]] == System.DBNull.Value) SetNull(Fields.Tutorial);
            else
            {
                Tutorial = (string)dr[_internalNameDictionary[Fields.Tutorial]];
                Tutorial = Tutorial.TrimEnd();
                UnsetNull(Fields.Tutorial);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Tutorial);
        }
        if(HasField(_internalNameDictionary[Fields.Unpayed],dr))
        {
            if(dr[_internalNameDictionary[Fields.Unpayed]] == System.DBNull.Value) SetNull(Fields.Unpayed);
            else
            {
                Unpayed = ((long)dr[_internalNameDictionary[Fields.Unpayed]]);
                UnsetNull(Fields.Unpayed);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Unpayed);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Scans the reader's column names with an exact, case-sensitive comparison; Get uses it to
    /// tell whether a column was part of its SELECT.
    /// </summary>
    protected bool HasField(string fieldName, Mono.Data.Sqlite.SqliteDataReader reader)
    {
        for(int i=0;i<reader.FieldCount;i++)
            if(reader.GetName(i)==fieldName) return true;
        return false;
    }
    /// <summary>
    /// DataRow variant: asks the row's owning table whether the column exists, which is how Fill
    /// detects partial rows.
    /// </summary>
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }
    /// <summary>
    /// Loads the row with this id, reading all columns or only those in fields. Example: fields
    /// {Money, House} builds [id],[money],[house] with the trailing comma trimmed; null or an empty
    /// list selects *. Columns absent from the result are flagged null, without making the object
    /// read-only. Throws DAO.RowNotFoundException when the query returns no rows.
    /// </summary>
    protected void Get(long id, List<Fields> fields)
    {
        string fieldString = "[id],";
        fieldString = fields == null || fields.Count == 0
            ? "*"
            : fields.Aggregate(fieldString, (current, f) => current + "[" + _internalNameDictionary[f] + "],").TrimEnd(new[] {','});

        string strSQL = string.Format("SELECT {0} FROM [savegame] WHERE id={1}", fieldString, id);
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
                if(!reader.HasRows) throw new DAO.RowNotFoundException("savegame: Could not find row with id of " + id);
                // Every returned row is applied in turn, so with several matches the last one's
                // values remain.
                while (reader.Read())
                {
                     // Id is assigned through its setter, which leaves the null flag alone, hence
                     // the explicit UnsetNull.
                     Id = (long)(reader[LayerGenPrimaryKey]);
                     UnsetNull(Fields.Id);
                    if(!HasField("arrow_times",reader) || reader.IsDBNull(reader.GetOrdinal("arrow_times"))) SetNull(Fields.Arrow_times);
                    else
                    {
                         Arrow_times = (long)(reader["arrow_times"]);
                         UnsetNull(Fields.Arrow_times);
                    }
                    if(!HasField("current_date",reader) || reader.IsDBNull(reader.GetOrdinal("current_date"))) SetNull(Fields.Current_date);
                    else
                    {
                         Current_date = (float)(reader["current_date"]);
                         UnsetNull(Fields.Current_date);
                    }
                    if(!HasField("db_version",reader) || reader.IsDBNull(reader.GetOrdinal("db_version"))) SetNull(Fields.Db_version);
                    else
                    {
                         Db_version = (long)(reader["db_version"]);
                         UnsetNull(Fields.Db_version);
                    }
                    if(!HasField("house",reader) || reader.IsDBNull(reader.GetOrdinal("house"))) SetNull(Fields.House);
                    else
                    {
                         House = (long)(reader["house"]);
                         UnsetNull(Fields.House);
                    }
                    if(!HasField("id_archienemigo",reader) || reader.IsDBNull(reader.GetOrdinal("id_archienemigo"))) SetNull(Fields.Id_archienemigo);
                    else
                    {
                         Id_archienemigo = (long)(reader["id_archienemigo"]);
                         UnsetNull(Fields.Id_archienemigo);
                    }
                    if(!HasField("money",reader) || reader.IsDBNull(reader.GetOrdinal("money"))) SetNull(Fields.Money);
                    else
                    {
                         Money = (float)(reader["money"]);
                         UnsetNull(Fields.Money);
                    }
                    if(!HasField("save_date",reader) || reader.IsDBNull(reader.GetOrdinal("save_date"))) SetNull(Fields.Save_date);
                    else
                    {
                         Save_date = (string)(reader["save_date"]);
                         Save_date = Save_date.TrimEnd();
                         UnsetNull(Fields.Save_date);
                    }
                    if(!HasField("tutorial",reader) || reader.IsDBNull(reader.GetOrdinal("tutorial"))) SetNull(Fields.Tutorial);
                    else
                    {
                         Tutorial = (string)(reader["tutorial"]);
                         Tutorial = Tutorial.TrimEnd();
                         UnsetNull(Fields.Tutorial);
                    }
                    if(!HasField("unpayed",reader) || reader.IsDBNull(reader.GetOrdinal("unpayed"))) SetNull(Fields.Unpayed);
                    else
                    {
                         Unpayed = (long)(reader["unpayed"]);
                         UnsetNull(Fields.Unpayed);
                    }
                }
                // Cleared after reading because the setters and SetNull calls above marked the
                // object dirty.
                _isDirty = false;
            }
        }
    }
    void Get(long id)
    {
        Get(id, null);
    }
    /// <summary>
    /// Only clears the flag; the calling setter is what marks the object dirty.
    /// </summary>
    void UnsetNull(Fields field)
    {
        _nullDictionary[field] = false;
    }
    /// <summary>
    /// Also marks the object dirty, so a load that finds DBNull still needs _isDirty reset
    /// afterwards.
    /// </summary>
    void SetNull(Fields field)
    {
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// True when the column has no value: never set, loaded as DBNull or missing, or, for strings,
    /// set to null. An enum value outside the ten listed would throw KeyNotFoundException.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Save Logic
    /// <summary>
    /// Returns at once when nothing changed, throws DAO.ReadOnlyException after a partial Fill, and
    /// otherwise runs an INSERT for new objects or an UPDATE for stored ones. Both write all nine
    /// data columns; columns flagged null are sent as 0 or an empty string, not SQL NULL, so they
    /// load back as non-null values.
    /// </summary>
    public void Save()
    {
        if (!_isDirty) return;
        if(_isReadOnly) throw new DAO.ReadOnlyException("savegame is in a read-only state because only partial fields have been loaded!");
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [savegame] ([arrow_times],[current_date],[db_version],[house],[id_archienemigo],[money],[save_date],[tutorial],[unpayed]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9); SELECT last_insert_rowid();";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Arrow_times)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_arrow_times});
                cmd.Parameters.Add(IsNull(Fields.Current_date)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=_current_date});
                cmd.Parameters.Add(IsNull(Fields.Db_version)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_db_version});
                cmd.Parameters.Add(IsNull(Fields.House)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_house});
                cmd.Parameters.Add(IsNull(Fields.Id_archienemigo)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_id_archienemigo});
                cmd.Parameters.Add(IsNull(Fields.Money)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=_money});
                cmd.Parameters.Add(IsNull(Fields.Save_date)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.String){Value=_save_date});
                cmd.Parameters.Add(IsNull(Fields.Tutorial)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.String){Value=_tutorial});
                cmd.Parameters.Add(IsNull(Fields.Unpayed)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=_unpayed});
                // The batch ends with SELECT last_insert_rowid(), so ExecuteScalar returns the new
                // row's key, which the (long) unbox below needs as an Int64.
                object temp = cmd.ExecuteScalar();
                // Written to the field, not through Id, so the object is not marked dirty again
                // and the Fields.Id null flag is left as it was.
                _id = (long)temp;
                _oldPrimaryKeyValue = _id;
                // From here on Save issues UPDATEs against the new key.
                _isUpdate = true;
                _isDirty = false;
            }
        }
        else
        {
            // Update
            const string strSQL = "UPDATE [savegame] SET [arrow_times]=@val1,[current_date]=@val2,[db_version]=@val3,[house]=@val4,[id_archienemigo]=@val5,[money]=@val6,[save_date]=@val7,[tutorial]=@val8,[unpayed]=@val9 WHERE id=@val10";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Arrow_times)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_arrow_times});
                cmd.Parameters.Add(IsNull(Fields.Current_date)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=_current_date});
                cmd.Parameters.Add(IsNull(Fields.Db_version)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_db_version});
                cmd.Parameters.Add(IsNull(Fields.House)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_house});
                cmd.Parameters.Add(IsNull(Fields.Id_archienemigo)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_id_archienemigo});
                cmd.Parameters.Add(IsNull(Fields.Money)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Single){Value=_money});
                cmd.Parameters.Add(IsNull(Fields.Save_date)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.String){Value=_save_date});
                cmd.Parameters.Add(IsNull(Fields.Tutorial)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.String){Value=_tutorial});
                cmd.Parameters.Add(IsNull(Fields.Unpayed)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=_unpayed});
                // The WHERE key is the one captured at load or at the last save; [id] itself is
                // not in the SET list.
                cmd.Parameters.AddWithValue("@val10", _oldPrimaryKeyValue);
                cmd.ExecuteNonQuery();
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
            }
        }
    }
    #endregion
    #region Static Methods
    /// <summary>
    /// Returns every savegame row as a DataTable, or null when the adapter produced no table.
    /// </summary>
    static internal System.Data.DataTable GetAll()
    {
        return GetBySqlStatement("SELECT * FROM [savegame]");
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
                // The quoted form must go first; otherwise the bare replacement would leave quotes
                // around @valN and SQLite would read it as a literal string, not a parameter.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // Invariant culture keeps the decimal point as a period whatever the device
                // locale, so 2.5 is written as 2.5, not 2,5.
                sql = sql.Replace("{" + i + "}", Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture));
            }
            i++;
        }
        // Static, so it reads the connection string directly rather than from an instance field.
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
                    // Only the first result table is returned; null is returned when the query
                    // produced none.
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
