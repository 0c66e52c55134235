/*
 * Maps one row of the SQLite table castig onto an abstract record with an id, a float end_date and
 * two long columns. A derived class is built either empty, for a new row, or from a DataRow. Fill
 * copies that row while a null map records DBNull or absent columns, and any absent column makes
 * the record read-only. Setters mark the record dirty; Save skips clean records, throws for
 * read-only ones, and otherwise inserts or updates through DAO.SingletonConnection.
 * GetBySqlStatement runs a formatted query and returns its first result table.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Castig.Fields;
[System.Serializable]
abstract public class Castig
{
    #region Private Fields and Initialization
    private long _id;
    /// <summary>
    /// Held as a float. Fill converts whatever numeric type the row holds with Convert.ToSingle,
    /// and Save sends the value as DbType.Single.
    /// </summary>
    private float _end_date;
    private long _enum_type;
    private long _id_savegame;
    /// <summary>
    /// Set by every setter and by SetNull, and cleared after loading and after each successful
    /// Save. While it is false, Save does nothing.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    protected bool _isUpdate;
    bool _isReadOnly;
    /// <summary>
    /// Every column starts flagged null, so Save writes 0 for any column a new record never set.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.End_date,true },
        {Fields.Enum_type,true },
        {Fields.Id_savegame,true }
    };
    /// <summary>
    /// Column names that Fill uses to find values in a DataRow. They must match the column names in
    /// Save's SQL.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.End_date,"end_date" },
        {Fields.Enum_type,"enum_type" },
        {Fields.Id_savegame,"id_savegame" }
    };
    /// <summary>
    /// Key used in the UPDATE's WHERE clause. It is captured at load or insert, so the statement
    /// targets the stored row even if Id was changed since.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    protected Castig()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    protected Castig(System.Data.DataRow dr)
    {
        _isUpdate=true;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Fill(dr);
        // Fill runs the setters and SetNull, which set _isDirty, so the flag is cleared only after
        // Fill. A just-loaded record then has nothing to save.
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
        // Only derived classes and Fill set the id. This setter leaves the null flag alone, so
        // Fill clears it explicitly.
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    public virtual float End_date
    {
        get
        {
            return _end_date;
        }
        set
        {
            _end_date=value;
            _isDirty=true;
            UnsetNull(Fields.End_date);
        }
    }
    public virtual long Enum_type
    {
        get
        {
            return _enum_type;
        }
        set
        {
            _enum_type=value;
            _isDirty=true;
            UnsetNull(Fields.Enum_type);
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
    #endregion
    #region Public Methods
    /// <summary>
    /// Reads id, end_date, enum_type and id_savegame in turn. DBNull flags a field null and keeps
    /// its old value; an absent column flags it null and makes the record read-only. The long
    /// columns are unboxed with (long) and throw InvalidCastException unless the boxed value is an
    /// Int64. end_date instead goes through Convert.ToSingle, which also accepts a double or an
    /// integer.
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
        if(HasField(_internalNameDictionary[Fields.End_date],dr))
        {
            if(dr[_internalNameDictionary[Fields.End_date]] == System.DBNull.Value) SetNull(Fields.End_date);
            else
            {
                End_date = Convert.ToSingle(dr[_internalNameDictionary[Fields.End_date]]);
                UnsetNull(Fields.End_date);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.End_date);
        }
        if(HasField(_internalNameDictionary[Fields.Enum_type],dr))
        {
            if(dr[_internalNameDictionary[Fields.Enum_type]] == System.DBNull.Value) SetNull(Fields.Enum_type);
            else
            {
                Enum_type = ((long)dr[_internalNameDictionary[Fields.Enum_type]]);
                UnsetNull(Fields.Enum_type);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Enum_type);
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
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Tests the table's columns, so a column that is present but holds DBNull still counts as
    /// present.
    /// </summary>
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }
    void UnsetNull(Fields field)
    {
        _nullDictionary[field] = false;
    }
    void SetNull(Fields field)
    {
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Save Logic
    /// <summary>
    /// A clean record returns before the read-only check, so only a changed, partially loaded
    /// record throws.
    /// </summary>
    public void Save()
    {
        if (!_isDirty) return;
        if(_isReadOnly) throw new DAO.ReadOnlyException("castig is in a read-only state because only partial fields have been loaded!");
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [castig] ([end_date],[enum_type],[id_savegame]) VALUES (@val1,@val2,@val3); SELECT last_insert_rowid();";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                // Null-flagged fields are sent as 0, not as DBNull. Parameters @val1 to @val3
                // follow the INSERT's column order.
                cmd.Parameters.Add(IsNull(Fields.End_date)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=_end_date});
                cmd.Parameters.Add(IsNull(Fields.Enum_type)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_enum_type});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_savegame});
                // ExecuteScalar returns last_insert_rowid() as a boxed Int64, which becomes both
                // the id and the remembered key. From then on, saves run the UPDATE.
                object temp = cmd.ExecuteScalar();
                _id = (long)temp;
                _oldPrimaryKeyValue = _id;
                _isUpdate = true;
                _isDirty = false;
            }
        }
        else
        {
            // Update
            const string strSQL = "UPDATE [castig] SET [end_date]=@val1,[enum_type]=@val2,[id_savegame]=@val3 WHERE id=@val4";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.End_date)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=_end_date});
                cmd.Parameters.Add(IsNull(Fields.Enum_type)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_enum_type});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_id_savegame});
                // Targets the row by the remembered key, not by the current _id.
                cmd.Parameters.AddWithValue("@val4", _oldPrimaryKeyValue);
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
                // The quoted form is replaced first so the quotes do not end up around @valN and
                // turn it into a literal.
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
                    // Returns the first result table, or null when the query produced none.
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
