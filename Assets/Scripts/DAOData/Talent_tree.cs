/*
 * Represents one talent_tree row (id, id_talenttree, literal, num_ranks, req_talents, type) as an
 * object with a null flag for each field and a dirty flag. It is filled either by its key, where
 * Get issues a SELECT and reads the result through a data reader, or from a DataRow through Fill;
 * on both paths the two string columns have trailing whitespace removed. Loading assigns through
 * the setters, so each path clears the dirty flag at its end. The static GetBySqlStatement runs an
 * arbitrary query with placeholder substitution and returns its first table.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using System.Linq;
using Fields = DAO.Talent_tree.Fields;
[System.Serializable]
abstract public class Talent_tree
{
    #region Private Constants
    /// <summary>
    /// The reader column that holds the key; it is always present because Get always selects [id]
    /// or *.
    /// </summary>
    protected const string LayerGenPrimaryKey = "id";
    #endregion
    #region Private Fields and Initialization
    private long _id;
    private long _id_talenttree;
    private string _literal;
    private long _num_ranks;
    private string _req_talents;
    private long _type;
    private bool _isDirty;
    private readonly string _connectionString;
    readonly string ConnectionString = Universal.GetConnectionString();
    protected bool _isUpdate;
    bool _isReadOnly;
    /// <summary>
    /// Starting null flags: a value that is loaded or assigned clears its entry. The keys are fixed
    /// to these six fields, and any other key throws KeyNotFoundException in IsNull.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Id_talenttree,true },
        {Fields.Literal,true },
        {Fields.Num_ranks,true },
        {Fields.Req_talents,true },
        {Fields.Type,true }
    };
    /// <summary>
    /// Field-to-column names, used by Fill and by the column list that Get builds.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Id_talenttree,"id_talenttree" },
        {Fields.Literal,"literal" },
        {Fields.Num_ranks,"num_ranks" },
        {Fields.Req_talents,"req_talents" },
        {Fields.Type,"type" }
    };
    long _oldPrimaryKeyValue;
    #endregion
    #region Constructors
    /// <summary>
    /// Reads the whole row for the key and throws DAO.RowNotFoundException if it doesn't exist; the
    /// old key is then recorded from the loaded id.
    /// </summary>
    protected Talent_tree(long id)
    {
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Get(id);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// The dirty flag raised by the setters is cleared after Fill; a DataRow missing any of the six
    /// columns leaves the object read-only.
    /// </summary>
    protected Talent_tree(System.Data.DataRow dr)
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
        // Protected key setter; unlike the other setters it doesn't clear the null flag, so the
        // loaders do that explicitly.
        protected set
        {
            _id=value;
            _isDirty=true;
        }
    }
    public virtual long Id_talenttree
    {
        get
        {
            return _id_talenttree;
        }
        set
        {
            _id_talenttree=value;
            _isDirty=true;
            UnsetNull(Fields.Id_talenttree);
        }
    }
    public virtual string Literal
    {
        get
        {
            return _literal;
        }
        set
        {
            _literal=value;
            _isDirty=true;
            // Null flags the field null and any other string clears the flag; Req_talents follows
            // the same rule.
            if(value == null)
            {
                SetNull(Fields.Literal);
            }
            else
            {
                UnsetNull(Fields.Literal);
            }
        }
    }
    public virtual long Num_ranks
    {
        get
        {
            return _num_ranks;
        }
        set
        {
            _num_ranks=value;
            _isDirty=true;
            UnsetNull(Fields.Num_ranks);
        }
    }
    public virtual string Req_talents
    {
        get
        {
            return _req_talents;
        }
        set
        {
            _req_talents=value;
            _isDirty=true;
            if(value == null)
            {
                SetNull(Fields.Req_talents);
            }
            else
            {
                UnsetNull(Fields.Req_talents);
            }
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
    #endregion
    #region Public Methods
    /// <summary>
    /// Per column: a present value is assigned through the setter, DBNull flags the field null, and
    /// a missing column flags it null and sets read-only. Integer columns must be boxed longs, or
    /// the unboxing cast throws.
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
        if(HasField(_internalNameDictionary[Fields.Id_talenttree],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_talenttree]] == System.DBNull.Value) SetNull(Fields.Id_talenttree);
            else
            {
                Id_talenttree = ((long)dr[_internalNameDictionary[Fields.Id_talenttree]]);
                UnsetNull(Fields.Id_talenttree);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_talenttree);
        }
        if(HasField(_internalNameDictionary[Fields.Literal],dr))
        {
            if(dr[_internalNameDictionary[Fields.Literal]] == System.DBNull.Value) SetNull(Fields.Literal);
            else
            {
                Literal = (string)dr[_internalNameDictionary[Fields.Literal]];
                // Trimmed after the first assignment, so the stored text has no trailing
                // whitespace.
                Literal = Literal.TrimEnd();
                UnsetNull(Fields.Literal);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Literal);
        }
        if(HasField(_internalNameDictionary[Fields.Num_ranks],dr))
        {
            if(dr[_internalNameDictionary[Fields.Num_ranks]] == System.DBNull.Value) SetNull(Fields.Num_ranks);
            else
            {
                Num_ranks = ((long)dr[_internalNameDictionary[Fields.Num_ranks]]);
                UnsetNull(Fields.Num_ranks);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Num_ranks);
        }
        if(HasField(_internalNameDictionary[Fields.Req_talents],dr))
        {
            if(dr[_internalNameDictionary[Fields.Req_talents]] == System.DBNull.Value) SetNull(Fields.Req_talents);
            else
            {
                Req_talents = (string)dr[_internalNameDictionary[Fields.Req_talents]];
                Req_talents = Req_talents.TrimEnd();
                UnsetNull(Fields.Req_talents);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Req_talents);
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
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Matches the reader's column names exactly, case included, scanning all of them.
    /// </summary>
    protected bool HasField(string fieldName, Mono.Data.Sqlite.SqliteDataReader reader)
    {
        for(int i=0;i<reader.FieldCount;i++)
            if(reader.GetName(i)==fieldName) return true;
        return false;
    }
    /// <summary>
    /// Checks the schema only; a present column whose value is DBNull still returns true.
    /// </summary>
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }
    /// <summary>
    /// With no fields requested it selects *, otherwise [id] plus the requested columns. Example:
    /// {Literal, Type} builds "[id],[literal],[type]" once the trailing comma is trimmed. Columns
    /// that are not selected end up flagged null below.
    /// </summary>
    protected void Get(long id, List<Fields> fields)
    {
        string fieldString = "[id],";
        fieldString = fields == null || fields.Count == 0
            ? "*"
            : fields.Aggregate(fieldString, (current, f) => current + "[" + _internalNameDictionary[f] + "],").TrimEnd(new[] {','});

        string strSQL = string.Format("SELECT {0} FROM [talent_tree] WHERE id={1}", fieldString, id);
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            cmd.Connection = cn;
            using(Mono.Data.Sqlite.SqliteDataReader reader = cmd.ExecuteReader())
            {
                // An unknown key fails here rather than producing an object that holds default
                // values.
                if(!reader.HasRows) throw new DAO.RowNotFoundException("talent_tree: Could not find row with id of " + id);
                while (reader.Read())
                {
                     // No presence check is needed, because [id] is in every column list this
                     // method builds.
                     Id = (long)(reader[LayerGenPrimaryKey]);
                     UnsetNull(Fields.Id);
                    // A column missing from a partial SELECT and a DBNull value both flag the
                    // field null; this path doesn't make the object read-only.
                    if(!HasField("id_talenttree",reader) || reader.IsDBNull(reader.GetOrdinal("id_talenttree"))) SetNull(Fields.Id_talenttree);
                    else
                    {
                         Id_talenttree = (long)(reader["id_talenttree"]);
                         UnsetNull(Fields.Id_talenttree);
                    }
                    if(!HasField("literal",reader) || reader.IsDBNull(reader.GetOrdinal("literal"))) SetNull(Fields.Literal);
                    else
                    {
                         Literal = (string)(reader["literal"]);
                         Literal = Literal.TrimEnd();
                         UnsetNull(Fields.Literal);
                    }
                    if(!HasField("num_ranks",reader) || reader.IsDBNull(reader.GetOrdinal("num_ranks"))) SetNull(Fields.Num_ranks);
                    else
                    {
                         Num_ranks = (long)(reader["num_ranks"]);
                         UnsetNull(Fields.Num_ranks);
                    }
                    if(!HasField("req_talents",reader) || reader.IsDBNull(reader.GetOrdinal("req_talents"))) SetNull(Fields.Req_talents);
                    else
                    {
                         Req_talents = (string)(reader["req_talents"]);
                         Req_talents = Req_talents.TrimEnd();
                         UnsetNull(Fields.Req_talents);
                    }
                    if(!HasField("type",reader) || reader.IsDBNull(reader.GetOrdinal("type"))) SetNull(Fields.Type);
                    else
                    {
                         Type = (long)(reader["type"]);
                         UnsetNull(Fields.Type);
                    }
                }
                // Reset after the loop, because both the setters and SetNull raised the flag while
                // loading.
                _isDirty = false;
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
                    // Returns the first table, or null if the query yielded none.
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
