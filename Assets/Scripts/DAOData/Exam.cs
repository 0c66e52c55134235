/*
 * Maps one row of the SQLite table exam to an object and writes it back. An instance is either new
 * (parameterless constructor, saved with INSERT) or loaded from a DataRow (saved with UPDATE).
 * Fill copies each known column through the property setters, and a per-field null map plus a
 * dirty flag decide what Save sends and whether it touches the database at all. A row lacking any
 * of the ten columns puts the object in a read-only state that makes Save throw. GetBySqlStatement
 * runs a query with numbered placeholders and returns a DataTable whose rows can feed the DataRow
 * constructor.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Exam.Fields;
[System.Serializable]
abstract public class Exam
{
    #region Private Fields and Initialization
    private long _id;
    private float _day;
    private long _done;
    private float _hours_study_week;
    private long _id_savegame;
    private float _mark;
    private long _mom_appeared;
    private long _mom_appeared_after;
    private long _times_study_month;
    private long _times_study_week;
    /// <summary>
    /// Set by every public setter, by the Id setter and by SetNull. It is cleared after a
    /// successful Save and at the end of the DataRow constructor. While false, Save returns without
    /// touching the database.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    /// <summary>
    /// Field initializers run before constructor bodies, so this already holds
    /// Universal.GetConnectionString() when each constructor copies it into _connectionString.
    /// </summary>
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// False selects INSERT and true selects UPDATE. A successful insert sets it to true, so a
    /// second Save on the same object updates the row it just created.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Set by Fill when the source row lacks any of the ten columns. Nothing in this class clears
    /// it.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Every field starts flagged null. A setter, or Fill reading a non-DBNull value, clears the
    /// flag. Save writes a flagged field as zero, not as a database NULL.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Day,true },
        {Fields.Done,true },
        {Fields.Hours_study_week,true },
        {Fields.Id_savegame,true },
        {Fields.Mark,true },
        {Fields.Mom_appeared,true },
        {Fields.Mom_appeared_after,true },
        {Fields.Times_study_month,true },
        {Fields.Times_study_week,true }
    };
    /// <summary>
    /// Column names used by Fill to look up values in a DataRow. They match the column names
    /// written literally in the SQL in Save.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Day,"day" },
        {Fields.Done,"done" },
        {Fields.Hours_study_week,"hours_study_week" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Mark,"mark" },
        {Fields.Mom_appeared,"mom_appeared" },
        {Fields.Mom_appeared_after,"mom_appeared_after" },
        {Fields.Times_study_month,"times_study_month" },
        {Fields.Times_study_week,"times_study_week" }
    };
    /// <summary>
    /// Key placed in the WHERE clause of the UPDATE. It holds the id as loaded or inserted. If Id
    /// is changed through its protected setter, the update finds the row by its previous id and
    /// only then adopts the new one.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    protected Exam()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        // _id is still 0 here, so a new object's old key is 0 until an insert assigns the real id.
        _oldPrimaryKeyValue = _id;
    }
    protected Exam(System.Data.DataRow dr)
    {
        _isUpdate=true;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        // Fill assigns through the setters and SetNull, which mark the object dirty. Clearing the
        // flag afterwards makes Save a no-op on a freshly loaded object until something changes.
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
        // Unlike the other setters, this one leaves the null flag alone. Fill clears the Id flag
        // explicitly after assigning it.
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    public virtual float Day
    {
        get
        {
            return _day;
        }
        // Each setter follows the same pattern. For example, Day = 3 stores 3, marks the object
        // dirty and clears the Day null flag, so the next Save writes 3 instead of 0.
        set
        {
            _day=value;
            _isDirty=true;
            UnsetNull(Fields.Day);
        }
    }
    public virtual long Done
    {
        get
        {
            return _done;
        }
        set
        {
            _done=value;
            _isDirty=true;
            UnsetNull(Fields.Done);
        }
    }
    public virtual float Hours_study_week
    {
        get
        {
            return _hours_study_week;
        }
        set
        {
            _hours_study_week=value;
            _isDirty=true;
            UnsetNull(Fields.Hours_study_week);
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
    public virtual float Mark
    {
        get
        {
            return _mark;
        }
        set
        {
            _mark=value;
            _isDirty=true;
            UnsetNull(Fields.Mark);
        }
    }
    public virtual long Mom_appeared
    {
        get
        {
            return _mom_appeared;
        }
        set
        {
            _mom_appeared=value;
            _isDirty=true;
            UnsetNull(Fields.Mom_appeared);
        }
    }
    public virtual long Mom_appeared_after
    {
        get
        {
            return _mom_appeared_after;
        }
        set
        {
            _mom_appeared_after=value;
            _isDirty=true;
            UnsetNull(Fields.Mom_appeared_after);
        }
    }
    public virtual long Times_study_month
    {
        get
        {
            return _times_study_month;
        }
        set
        {
            _times_study_month=value;
            _isDirty=true;
            UnsetNull(Fields.Times_study_month);
        }
    }
    public virtual long Times_study_week
    {
        get
        {
            return _times_study_week;
        }
        set
        {
            _times_study_week=value;
            _isDirty=true;
            UnsetNull(Fields.Times_study_week);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Treats each of the ten columns alike. A present, non-DBNull value is assigned. A DBNull
    /// value only flags the field null and keeps the previous field value. An absent column flags
    /// it null and makes the object read-only. Integer columns are unboxed with a (long) cast,
    /// which throws InvalidCastException unless the stored value is boxed exactly as Int64. Float
    /// columns go through Convert.ToSingle, which accepts any convertible numeric, so a double 2.5
    /// becomes 2.5f.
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
            // After a partial select, for example only id and mark, Save would write zeros into
            // columns that were never loaded. Setting this flag makes Save throw instead.
            _isReadOnly = true;
            SetNull(Fields.Id);
        }
        if(HasField(_internalNameDictionary[Fields.Day],dr))
        {
            if(dr[_internalNameDictionary[Fields.Day]] == System.DBNull.Value) SetNull(Fields.Day);
            else
            {
                // Convert.ToSingle is used here, so a REAL column returned as double is narrowed
                // to float rather than failing a direct cast.
                Day = Convert.ToSingle(dr[_internalNameDictionary[Fields.Day]]);
                UnsetNull(Fields.Day);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Day);
        }
        if(HasField(_internalNameDictionary[Fields.Done],dr))
        {
            if(dr[_internalNameDictionary[Fields.Done]] == System.DBNull.Value) SetNull(Fields.Done);
            else
            {
                Done = ((long)dr[_internalNameDictionary[Fields.Done]]);
                UnsetNull(Fields.Done);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Done);
        }
        if(HasField(_internalNameDictionary[Fields.Hours_study_week],dr))
        {
            if(dr[_internalNameDictionary[Fields.Hours_study_week]] == System.DBNull.Value) SetNull(Fields.Hours_study_week);
            else
            {
                Hours_study_week = Convert.ToSingle(dr[_internalNameDictionary[Fields.Hours_study_week]]);
                UnsetNull(Fields.Hours_study_week);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Hours_study_week);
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
        if(HasField(_internalNameDictionary[Fields.Mark],dr))
        {
            if(dr[_internalNameDictionary[Fields.Mark]] == System.DBNull.Value) SetNull(Fields.Mark);
            else
            {
                Mark = Convert.ToSingle(dr[_internalNameDictionary[Fields.Mark]]);
                UnsetNull(Fields.Mark);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Mark);
        }
        if(HasField(_internalNameDictionary[Fields.Mom_appeared],dr))
        {
            if(dr[_internalNameDictionary[Fields.Mom_appeared]] == System.DBNull.Value) SetNull(Fields.Mom_appeared);
            else
            {
                Mom_appeared = ((long)dr[_internalNameDictionary[Fields.Mom_appeared]]);
                UnsetNull(Fields.Mom_appeared);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Mom_appeared);
        }
        if(HasField(_internalNameDictionary[Fields.Mom_appeared_after],dr))
        {
            if(dr[_internalNameDictionary[Fields.Mom_appeared_after]] == System.DBNull.Value) SetNull(Fields.Mom_appeared_after);
            else
            {
                Mom_appeared_after = ((long)dr[_internalNameDictionary[Fields.Mom_appeared_after]]);
                UnsetNull(Fields.Mom_appeared_after);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Mom_appeared_after);
        }
        if(HasField(_internalNameDictionary[Fields.Times_study_month],dr))
        {
            if(dr[_internalNameDictionary[Fields.Times_study_month]] == System.DBNull.Value) SetNull(Fields.Times_study_month);
            else
            {
                Times_study_month = ((long)dr[_internalNameDictionary[Fields.Times_study_month]]);
                UnsetNull(Fields.Times_study_month);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Times_study_month);
        }
        if(HasField(_internalNameDictionary[Fields.Times_study_week],dr))
        {
            if(dr[_internalNameDictionary[Fields.Times_study_week]] == System.DBNull.Value) SetNull(Fields.Times_study_week);
            else
            {
                Times_study_week = ((long)dr[_internalNameDictionary[Fields.Times_study_week]]);
                UnsetNull(Fields.Times_study_week);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Times_study_week);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Checks the row's table schema for a column of that name. It does not check whether the value
    /// is DBNull.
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
    /// Also marks the object dirty, so flagging a field null counts as a change for Save.
    /// </summary>
    void SetNull(Fields field)
    {
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// Dictionary lookup, so a Fields value outside the ten keys would throw KeyNotFoundException.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Save Logic
    /// <summary>
    /// The dirty check comes first. A read-only object with no changes therefore returns quietly,
    /// and the ReadOnlyException is thrown only when there is something to write.
    /// </summary>
    public void Save()
    {
        if (!_isDirty) return;
        if(_isReadOnly) throw new DAO.ReadOnlyException("exam is in a read-only state because only partial fields have been loaded!");
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [exam] ([day],[done],[hours_study_week],[id_savegame],[mark],[mom_appeared],[mom_appeared_after],[times_study_month],[times_study_week]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9); SELECT last_insert_rowid();";
            // The INSERT leaves id out so SQLite assigns it. The appended SELECT
            // last_insert_rowid() returns that new id in the same command.
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            // Only the command is disposed. The connection comes from DAO.SingletonConnection and
            // is not closed here.
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                // A null-flagged field is sent as 0. For example, a new object with only Mark =
                // 7.5 set inserts day 0, mark 7.5 and zero in the other seven columns.
                cmd.Parameters.Add(IsNull(Fields.Day)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=_day});
                cmd.Parameters.Add(IsNull(Fields.Done)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_done});
                cmd.Parameters.Add(IsNull(Fields.Hours_study_week)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Single){Value=_hours_study_week});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Mark)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Single){Value=_mark});
                cmd.Parameters.Add(IsNull(Fields.Mom_appeared)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_mom_appeared});
                cmd.Parameters.Add(IsNull(Fields.Mom_appeared_after)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_mom_appeared_after});
                cmd.Parameters.Add(IsNull(Fields.Times_study_month)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=_times_study_month});
                cmd.Parameters.Add(IsNull(Fields.Times_study_week)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=_times_study_week});
                // ExecuteScalar yields the first column of the last result, which is the new
                // rowid. It is unboxed directly as long.
                object temp = cmd.ExecuteScalar();
                _id = (long)temp;
                // The old key now equals the new id, and _isUpdate is set, so later saves update
                // this row.
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
            }
        }
        else
        {
            // Update
            const string strSQL = "UPDATE [exam] SET [day]=@val1,[done]=@val2,[hours_study_week]=@val3,[id_savegame]=@val4,[mark]=@val5,[mom_appeared]=@val6,[mom_appeared_after]=@val7,[times_study_month]=@val8,[times_study_week]=@val9 WHERE id=@val10";
            // Same connection source as the insert branch. The statement sets the same nine
            // columns with the same zero-for-null rule.
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Day)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=_day});
                cmd.Parameters.Add(IsNull(Fields.Done)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_done});
                cmd.Parameters.Add(IsNull(Fields.Hours_study_week)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Single){Value=_hours_study_week});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Mark)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Single){Value=_mark});
                cmd.Parameters.Add(IsNull(Fields.Mom_appeared)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_mom_appeared});
                cmd.Parameters.Add(IsNull(Fields.Mom_appeared_after)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_mom_appeared_after});
                cmd.Parameters.Add(IsNull(Fields.Times_study_month)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=_times_study_month});
                cmd.Parameters.Add(IsNull(Fields.Times_study_week)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=_times_study_week});
                // Uses the key remembered from load or insert, not _id, so an id changed in memory
                // still finds its original row.
                cmd.Parameters.AddWithValue("@val10", _oldPrimaryKeyValue);
                cmd.ExecuteNonQuery();
                // After the update the current id becomes the key, and later updates match it.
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
                // The quoted form is replaced first so the surrounding quotes are dropped.
                // Otherwise '{1}' would become the string literal '@val1' instead of a parameter
                // reference.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // Non-string values are inlined as invariant-culture text, so 2.5 becomes "2.5"
                // and 7 becomes "7" whatever the current culture.
                sql = sql.Replace("{" + i + "}", Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture));
            }
            i++;
        }
        // As a static method it has no instance connection string, so it reads
        // Universal.GetConnectionString() directly.
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(Universal.GetConnectionString());
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.Connection=cn;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText=sql;
            foreach(KeyValuePair<string, string> pair in hashTable)
            {
                // Each string argument is bound as a string value under the name it replaced in
                // the SQL text.
                cmd.Parameters.AddWithValue(pair.Key,pair.Value);
            }
            using(Mono.Data.Sqlite.SqliteDataAdapter adapter = new Mono.Data.Sqlite.SqliteDataAdapter())
            {
                using(System.Data.DataSet ds = new System.Data.DataSet())
                {
                    adapter.SelectCommand=cmd;
                    adapter.Fill(ds);
                    // A statement that produces no result set leaves the DataSet with no tables.
                    // In that case control falls through to the null return below.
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
