/*
 * Maps one row of the SQLite table avatar_piece onto an abstract record with nine long columns
 * that have public setters, plus an id set only when loading or saving. A derived class is built
 * either empty, for a new row, or from a DataRow; Fill copies that row column by column and keeps
 * a null map of which columns held DBNull or were absent. Every setter marks the record dirty.
 * Save skips clean records, refuses records loaded from a partial row, and otherwise runs an
 * INSERT or an UPDATE through DAO.SingletonConnection. GetBySqlStatement is the static query
 * helper: it turns a formatted SQL string and its arguments into a DataTable.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using Fields = DAO.Avatar_piece.Fields;
[System.Serializable]
abstract public class Avatar_piece
{
    #region Private Fields and Initialization
    /// <summary>
    /// Row id. It stays 0 until Fill reads it or an insert gets it back from last_insert_rowid().
    /// </summary>
    private long _id;
    private long _color;
    private long _default_color;
    private long _default_type;
    private long _default_variation;
    private long _enum_type;
    private long _id_savegame;
    private long _id_youtuber;
    private long _type;
    private long _variation;
    /// <summary>
    /// Becomes true once any setter or SetNull has run since the last load or successful Save.
    /// While it is false, Save returns without touching the database.
    /// </summary>
    private bool _isDirty;
    private readonly string _connectionString;
    /// <summary>
    /// Field initializers run before the constructor bodies, so this value is already set when each
    /// constructor copies it into _connectionString, which Save uses.
    /// </summary>
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// Chooses UPDATE over INSERT in Save. It is false for a record built empty, and true for one
    /// loaded from a row or after its first successful insert.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Set by Fill when the row's table lacks any mapped column, so the record holds only part of
    /// the row. Save then throws instead of writing the missing columns.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Records, per column, whether the value counts as null. Every entry starts true, so a new
    /// record treats each column as null until its setter runs, and Save writes 0 for every column
    /// still flagged.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Color,true },
        {Fields.Default_color,true },
        {Fields.Default_type,true },
        {Fields.Default_variation,true },
        {Fields.Enum_type,true },
        {Fields.Id_savegame,true },
        {Fields.Id_youtuber,true },
        {Fields.Type,true },
        {Fields.Variation,true }
    };
    /// <summary>
    /// Maps each field to its column name. Fill looks up DataRow columns by these names, and they
    /// must match the bracketed column names in Save's SQL.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Color,"color" },
        {Fields.Default_color,"default_color" },
        {Fields.Default_type,"default_type" },
        {Fields.Default_variation,"default_variation" },
        {Fields.Enum_type,"enum_type" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Id_youtuber,"id_youtuber" },
        {Fields.Type,"type" },
        {Fields.Variation,"variation" }
    };
    /// <summary>
    /// Key used in the UPDATE's WHERE clause. It is captured when the row is loaded or inserted, so
    /// the statement targets the stored row, and it is refreshed from _id after each save.
    /// </summary>
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Builds a record for a new row, so Save will insert. Nothing is dirty yet, so calling Save
    /// before any setter runs does nothing.
    /// </summary>
    protected Avatar_piece()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    protected Avatar_piece(System.Data.DataRow dr)
    {
        _isUpdate=true;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Fill(dr);
        // Fill goes through the setters and SetNull, and all of them mark the record dirty. The
        // flag must be cleared after Fill; if this line ran before Fill, every loaded record would
        // be written back on its first Save.
        _isDirty=false;
        _oldPrimaryKeyValue = _id;
    }
    #endregion
    #region Public Properties
    /// <summary>
    /// Only derived classes and Fill can set the id. Unlike the other setters, this one does not
    /// clear its null flag, so Fill clears it explicitly.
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
    /// Every column property below works the same way: it stores the value, marks the record dirty
    /// and clears the column's null flag, so Save writes the value instead of 0.
    /// </summary>
    public virtual long Color
    {
        get
        {
            return _color;
        }
        set
        {
            _color=value;
            _isDirty=true;
            UnsetNull(Fields.Color);
        }
    }
    public virtual long Default_color
    {
        get
        {
            return _default_color;
        }
        set
        {
            _default_color=value;
            _isDirty=true;
            UnsetNull(Fields.Default_color);
        }
    }
    public virtual long Default_type
    {
        get
        {
            return _default_type;
        }
        set
        {
            _default_type=value;
            _isDirty=true;
            UnsetNull(Fields.Default_type);
        }
    }
    public virtual long Default_variation
    {
        get
        {
            return _default_variation;
        }
        set
        {
            _default_variation=value;
            _isDirty=true;
            UnsetNull(Fields.Default_variation);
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
    public virtual long Variation
    {
        get
        {
            return _variation;
        }
        set
        {
            _variation=value;
            _isDirty=true;
            UnsetNull(Fields.Variation);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Copies each mapped column in a fixed order. A column holding DBNull is flagged null and its
    /// field keeps its previous value. A column missing from the row's table is also flagged null
    /// and makes the whole record read-only. Values are unboxed with (long), so a column whose
    /// boxed value is not an Int64 throws InvalidCastException.
    /// </summary>
    protected void Fill(System.Data.DataRow dr)
    {
        if(HasField(_internalNameDictionary[Fields.Id],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id]] == System.DBNull.Value) SetNull(Fields.Id);
            else
            {
                Id = ((long)dr[_internalNameDictionary[Fields.Id]]);
                // Needed for Id, whose setter leaves the null flag alone. For the other columns
                // the setter has already cleared it.
                UnsetNull(Fields.Id);
            }
        }
        else
        {
            // Example: a row from SELECT id, color FROM avatar_piece reaches this branch for the
            // other eight columns. The record can still be read, but Save throws once it has been
            // changed.
            _isReadOnly = true;
            SetNull(Fields.Id);
        }
        if(HasField(_internalNameDictionary[Fields.Color],dr))
        {
            if(dr[_internalNameDictionary[Fields.Color]] == System.DBNull.Value) SetNull(Fields.Color);
            else
            {
                Color = ((long)dr[_internalNameDictionary[Fields.Color]]);
                UnsetNull(Fields.Color);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Color);
        }
        if(HasField(_internalNameDictionary[Fields.Default_color],dr))
        {
            if(dr[_internalNameDictionary[Fields.Default_color]] == System.DBNull.Value) SetNull(Fields.Default_color);
            else
            {
                Default_color = ((long)dr[_internalNameDictionary[Fields.Default_color]]);
                UnsetNull(Fields.Default_color);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Default_color);
        }
        if(HasField(_internalNameDictionary[Fields.Default_type],dr))
        {
            if(dr[_internalNameDictionary[Fields.Default_type]] == System.DBNull.Value) SetNull(Fields.Default_type);
            else
            {
                Default_type = ((long)dr[_internalNameDictionary[Fields.Default_type]]);
                UnsetNull(Fields.Default_type);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Default_type);
        }
        if(HasField(_internalNameDictionary[Fields.Default_variation],dr))
        {
            if(dr[_internalNameDictionary[Fields.Default_variation]] == System.DBNull.Value) SetNull(Fields.Default_variation);
            else
            {
                Default_variation = ((long)dr[_internalNameDictionary[Fields.Default_variation]]);
                UnsetNull(Fields.Default_variation);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Default_variation);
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
        if(HasField(_internalNameDictionary[Fields.Variation],dr))
        {
            if(dr[_internalNameDictionary[Fields.Variation]] == System.DBNull.Value) SetNull(Fields.Variation);
            else
            {
                Variation = ((long)dr[_internalNameDictionary[Fields.Variation]]);
                UnsetNull(Fields.Variation);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Variation);
        }
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Checks the table's schema, not the row's value, so a column that is present but holds DBNull
    /// still counts as present.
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
    /// Fill calls this for DBNull and for missing columns. Because it sets _isDirty, the DataRow
    /// constructor has to reset that flag afterwards.
    /// </summary>
    void SetNull(Fields field)
    {
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// Throws KeyNotFoundException for any field not listed in _nullDictionary.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    #endregion
    #region Save Logic
    /// <summary>
    /// The dirty check comes before the read-only check. A partially loaded record that was never
    /// changed therefore returns silently; only a changed one throws ReadOnlyException.
    /// </summary>
    public void Save()
    {
        if (!_isDirty) return;
        if(_isReadOnly) throw new DAO.ReadOnlyException("avatar_piece is in a read-only state because only partial fields have been loaded!");
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [avatar_piece] ([color],[default_color],[default_type],[default_variation],[enum_type],[id_savegame],[id_youtuber],[type],[variation]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9); SELECT last_insert_rowid();";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                // A field flagged null is sent as 0, not DBNull, so it is stored as 0. Parameters
                // @val1 to @val9 follow the column order of the INSERT.
                cmd.Parameters.Add(IsNull(Fields.Color)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_color});
                cmd.Parameters.Add(IsNull(Fields.Default_color)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_default_color});
                cmd.Parameters.Add(IsNull(Fields.Default_type)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_default_type});
                cmd.Parameters.Add(IsNull(Fields.Default_variation)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_default_variation});
                cmd.Parameters.Add(IsNull(Fields.Enum_type)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_enum_type});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Id_youtuber)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_id_youtuber});
                cmd.Parameters.Add(IsNull(Fields.Type)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=_type});
                cmd.Parameters.Add(IsNull(Fields.Variation)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=_variation});
                // The batch ends with SELECT last_insert_rowid(), so ExecuteScalar returns the new
                // row's id as a boxed Int64, which the cast unboxes. The record then switches to
                // update mode for later saves.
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
            const string strSQL = "UPDATE [avatar_piece] SET [color]=@val1,[default_color]=@val2,[default_type]=@val3,[default_variation]=@val4,[enum_type]=@val5,[id_savegame]=@val6,[id_youtuber]=@val7,[type]=@val8,[variation]=@val9 WHERE id=@val10";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Color)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Int64){Value=_color});
                cmd.Parameters.Add(IsNull(Fields.Default_color)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Int64){Value=_default_color});
                cmd.Parameters.Add(IsNull(Fields.Default_type)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Int64){Value=_default_type});
                cmd.Parameters.Add(IsNull(Fields.Default_variation)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_default_variation});
                cmd.Parameters.Add(IsNull(Fields.Enum_type)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_enum_type});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Id_youtuber)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_id_youtuber});
                cmd.Parameters.Add(IsNull(Fields.Type)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.Int64){Value=_type});
                cmd.Parameters.Add(IsNull(Fields.Variation)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=_variation});
                // The WHERE clause uses the key remembered at load or insert time, not the current
                // _id.
                cmd.Parameters.AddWithValue("@val10", _oldPrimaryKeyValue);
                cmd.ExecuteNonQuery();
                // Save never changes _id in this branch, so after an update the remembered key
                // equals the current id.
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
        // i counts every argument, while j counts only strings. Parameter numbers therefore skip
        // positions that hold non-string arguments: for (7, "a"), {1} maps to @val1.
        int i=0;
        int j=1;
        Dictionary<string,string> hashTable = new Dictionary<string,string>();
        foreach(object o in sqlParams)
        {
            if(o is string)
            {
                // The quoted form has to be replaced first. Otherwise the bare replacement would
                // leave the quotes around @valN, turning it into a string literal instead of a
                // parameter.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // Non-string values go straight into the SQL text. The invariant culture keeps
                // decimals such as 2.5 written with a dot.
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
                    // The adapter fills a DataSet from the command. Only its first table is
                    // returned, and the method returns null when the statement produced no result
                    // table.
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
