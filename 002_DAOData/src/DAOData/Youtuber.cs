namespace DAOData {
using System;
using System.Collections.Generic;
using System.Linq;
using Fields = DAO.Youtuber.Fields;
[System.Serializable]
abstract public class Youtuber
{
    #region Private Constants
    protected const string LayerGenPrimaryKey = "id";
    #endregion
    #region Private Fields and Initialization
    private long _id;
    private float _acting;
    private float _editing;
    private float _effects;
    private long _id_savegame;
    private long _is_professional;
    private long _main_exp;
    private long _main_level;
    private string _name;
    private long _player_controlled;
    private float _scripting;
    private long _sex;
    private float _sound;
    private bool _isDirty;
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    protected bool _isUpdate;
    bool _isReadOnly;
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Acting,true },
        {Fields.Editing,true },
        {Fields.Effects,true },
        {Fields.Id_savegame,true },
        {Fields.Is_professional,true },
        {Fields.Main_exp,true },
        {Fields.Main_level,true },
        {Fields.Name,true },
        {Fields.Player_controlled,true },
        {Fields.Scripting,true },
        {Fields.Sex,true },
        {Fields.Sound,true }
    };
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Acting,"acting" },
        {Fields.Editing,"editing" },
        {Fields.Effects,"effects" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Is_professional,"is_professional" },
        {Fields.Main_exp,"main_exp" },
        {Fields.Main_level,"main_level" },
        {Fields.Name,"name" },
        {Fields.Player_controlled,"player_controlled" },
        {Fields.Scripting,"scripting" },
        {Fields.Sex,"sex" },
        {Fields.Sound,"sound" }
    };
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    protected Youtuber()
    {
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    protected Youtuber(long id)
    {
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Get(id);
        _oldPrimaryKeyValue = _id;
    }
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
    #endregion
    #region Public Methods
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
        if(HasField(_internalNameDictionary[Fields.Acting],dr))
        {
            if(dr[_internalNameDictionary[Fields.Acting]] == System.DBNull.Value) SetNull(Fields.Acting);
            else
            {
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
        if(HasField(_internalNameDictionary[Fields.Name],dr))
        {
            if(dr[_internalNameDictionary[Fields.Name]] == System.DBNull.Value) SetNull(Fields.Name);
            else
            {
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
    }
    #endregion
    #region Nullable Fields
    protected bool HasField(string fieldName, Mono.Data.Sqlite.SqliteDataReader reader)
    {
        for(int i=0;i<reader.FieldCount;i++)
            if(reader.GetName(i)==fieldName) return true;
        return false;
    }
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }
    protected void Get(long id, List<Fields> fields)
    {
        string fieldString = "[id],";
        fieldString = fields == null || fields.Count == 0
            ? "*"
            : fields.Aggregate(fieldString, (current, f) => current + "[" + _internalNameDictionary[f] + "],").TrimEnd(new[] {','});

        string strSQL = string.Format("SELECT {0} FROM [youtuber] WHERE id={1}", fieldString, id);
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            cmd.Connection = cn;
            using(Mono.Data.Sqlite.SqliteDataReader reader = cmd.ExecuteReader())
            {
                if(!reader.HasRows) throw new DAO.RowNotFoundException("youtuber: Could not find row with id of " + id);
                while (reader.Read())
                {
                     Id = (long)(reader[LayerGenPrimaryKey]);
                     UnsetNull(Fields.Id);
                    if(!HasField("acting",reader) || reader.IsDBNull(reader.GetOrdinal("acting"))) SetNull(Fields.Acting);
                    else
                    {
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
                    if(!HasField("name",reader) || reader.IsDBNull(reader.GetOrdinal("name"))) SetNull(Fields.Name);
                    else
                    {
                         Name = (string)(reader["name"]);
                         Name = Name.TrimEnd();
                         UnsetNull(Fields.Name);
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
                    if(!HasField("sound",reader) || reader.IsDBNull(reader.GetOrdinal("sound"))) SetNull(Fields.Sound);
                    else
                    {
                         Sound = (float)(reader["sound"]);
                         UnsetNull(Fields.Sound);
                    }
                }
            }
        }
    }
    void Get(long id)
    {
        Get(id, null);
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
    public void Save()
    {
        if (!_isDirty) return;
        if(_isReadOnly) throw new DAO.ReadOnlyException("youtuber is in a read-only state because only partial fields have been loaded!");
        if (_isUpdate == false)
        {
            // plain insert
            const string strSQL = "INSERT INTO [youtuber] ([acting],[editing],[effects],[id_savegame],[is_professional],[main_exp],[main_level],[name],[player_controlled],[scripting],[sex],[sound]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9,@val10,@val11,@val12); SELECT last_insert_rowid();";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Acting)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=_acting});
                cmd.Parameters.Add(IsNull(Fields.Editing)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=_editing});
                cmd.Parameters.Add(IsNull(Fields.Effects)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Single){Value=_effects});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Is_professional)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_is_professional});
                cmd.Parameters.Add(IsNull(Fields.Main_exp)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_main_exp});
                cmd.Parameters.Add(IsNull(Fields.Main_level)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_main_level});
                cmd.Parameters.Add(IsNull(Fields.Name)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.String){Value=_name});
                cmd.Parameters.Add(IsNull(Fields.Player_controlled)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=_player_controlled});
                cmd.Parameters.Add(IsNull(Fields.Scripting)?new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=_scripting});
                cmd.Parameters.Add(IsNull(Fields.Sex)?new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=_sex});
                cmd.Parameters.Add(IsNull(Fields.Sound)?new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Single){Value=_sound});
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
            const string strSQL = "UPDATE [youtuber] SET [acting]=@val1,[editing]=@val2,[effects]=@val3,[id_savegame]=@val4,[is_professional]=@val5,[main_exp]=@val6,[main_level]=@val7,[name]=@val8,[player_controlled]=@val9,[scripting]=@val10,[sex]=@val11,[sound]=@val12 WHERE id=@val13";
            Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
            using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
            {
                cmd.Connection=cn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(IsNull(Fields.Acting)?new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val1", System.Data.DbType.Single){Value=_acting});
                cmd.Parameters.Add(IsNull(Fields.Editing)?new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val2", System.Data.DbType.Single){Value=_editing});
                cmd.Parameters.Add(IsNull(Fields.Effects)?new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val3", System.Data.DbType.Single){Value=_effects});
                cmd.Parameters.Add(IsNull(Fields.Id_savegame)?new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val4", System.Data.DbType.Int64){Value=_id_savegame});
                cmd.Parameters.Add(IsNull(Fields.Is_professional)?new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val5", System.Data.DbType.Int64){Value=_is_professional});
                cmd.Parameters.Add(IsNull(Fields.Main_exp)?new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val6", System.Data.DbType.Int64){Value=_main_exp});
                cmd.Parameters.Add(IsNull(Fields.Main_level)?new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val7", System.Data.DbType.Int64){Value=_main_level});
                cmd.Parameters.Add(IsNull(Fields.Name)?new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.String){Value=string.Empty}:new Mono.Data.Sqlite.SqliteParameter("@val8", System.Data.DbType.String){Value=_name});
                cmd.Parameters.Add(IsNull(Fields.Player_controlled)?new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val9", System.Data.DbType.Int64){Value=_player_controlled});
                cmd.Parameters.Add(IsNull(Fields.Scripting)?new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val10", System.Data.DbType.Single){Value=_scripting});
                cmd.Parameters.Add(IsNull(Fields.Sex)?new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=(long?)0}:new Mono.Data.Sqlite.SqliteParameter("@val11", System.Data.DbType.Int64){Value=_sex});
                cmd.Parameters.Add(IsNull(Fields.Sound)?new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Single){Value=(float?)0}:new Mono.Data.Sqlite.SqliteParameter("@val12", System.Data.DbType.Single){Value=_sound});
                cmd.Parameters.AddWithValue("@val13", _oldPrimaryKeyValue);
                cmd.ExecuteNonQuery();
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
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                sql = sql.Replace("{" + i + "}", o.ToString());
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
