/*
 * Maps one row of the SQLite situation_card table to an object that can be loaded, edited, saved
 * and deleted. Constructors either start a new unsaved card, load one by id (optionally only
 * chosen columns), or copy one from a DataRow; loading goes through Get or Fill, which pass each
 * column through the property setters and keep a per-field null flag. Setters mark the object
 * dirty, and Save issues an INSERT or an UPDATE depending on whether the card already has a stored
 * row, doing nothing when nothing changed. With a concurrency option other than Ignore, a byte
 * snapshot of every field is taken after each load and save and compared against a fresh copy of
 * the stored row before an update is written. Static helpers return the whole table or an ad hoc
 * query as a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Mono.Data.Sqlite;
using DAO;
using Fields = DAO.Situation_card.Fields;
using ConcurrencyOptions = DAO.Situation_card.ConcurrencyOptions;

namespace DAOData{

/// <summary>
/// Abstract base whose constructors are all protected, so cards are created through a derived
/// class; IsDataEqual builds DAO.Situation_card for that purpose.
/// </summary>
[Serializable()]
public abstract class Situation_card
{

    //table name and primary key
    protected const string LayerGenTableName = "situation_card"; //same as the class name
    /// <summary>
    /// Bracketed form of the table name, the identifier quoting SQLite accepts in the statements
    /// below.
    /// </summary>
    protected const string LayerGenTableNameDelimited ="[situation_card]";
    
    private const string LayerGenFieldNames = "[channel],[channel_type_filter],[min_user_level],[section],[skill_improve],[skill_value],[title],[video_type]";
    private const string LayerGenValueNames = "@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8";

    //primary key
    protected const string LayerGenPrimaryKey = "id";
    /// <summary>
    /// Set from the id column on load or from last_insert_rowid after an insert; stays 0 on a card
    /// that has never been saved.
    /// </summary>
    private long _id;
    
    //Field name members
    private long _video_type;
    private string _title;
    private long _section;
    private long _channel;
    private long _channel_type_filter;
    private long _min_user_level;
    private long _skill_improve;
    private long _skill_value;

    /// <summary>
    /// Raised by every setter and by SetNull; Save returns at once while it is false, and loads,
    /// inserts, updates and Delete clear it.
    /// </summary>
    private bool _isDirty = false;
    
    /// <summary>
    /// Field initializers run before any constructor body, so each constructor can copy this value
    /// into _connectionString, which Get, Delete and Save hand to the shared connection.
    /// </summary>
    private readonly string ConnectionString = Universal.GetConnectionString();
    private readonly string _connectionString;

    /// <summary>
    /// True when the card already has a stored row, so Save updates instead of inserting; an insert
    /// sets it and Delete clears it.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Set when only some columns were loaded; Save then refuses to write unless forced, because
    /// the unloaded fields would be written as 0 or empty text.
    /// </summary>
    private bool _isReadOnly = false;
    /// <summary>
    /// Byte snapshot of all field values from the last load or save, compared in IsDataEqual; stays
    /// null while concurrency is Ignore.
    /// </summary>
    private byte[] _concurrencyArray;
    private readonly ConcurrencyOptions _concurrency;

    /// <summary>
    /// Every field starts as null; setters clear a flag, SetNull sets it, and Save writes 0 or
    /// empty text in place of any field still flagged.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields,bool>{ 
        {Fields.Id, true},
        {Fields.Video_type, true},
        {Fields.Title, true},
        {Fields.Section, true},
        {Fields.Channel, true},
        {Fields.Channel_type_filter, true},
        {Fields.Min_user_level, true},
        {Fields.Skill_improve, true},
        {Fields.Skill_value, true}
    };
    /// <summary>
    /// Maps each field to its column name; Fill and the column-list form of Get look names up here.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>{ 
        {Fields.Id, LayerGenPrimaryKey},
        {Fields.Video_type, "video_type"},
        {Fields.Title, "title"},
        {Fields.Section, "section"},
        {Fields.Channel, "channel"},
        {Fields.Channel_type_filter, "channel_type_filter"},
        {Fields.Min_user_level, "min_user_level"},
        {Fields.Skill_improve, "skill_improve"},
        {Fields.Skill_value, "skill_value"}
    };
    /// <summary>
    /// Key value used in the UPDATE WHERE clause; it is the id as it was at the last load or save.
    /// </summary>
    private long _oldPrimaryKeyValue;

#region Defaults
        
        //default constructor used by child classes
        protected Situation_card()
	    {
            // New unsaved card: ignores concurrency and will be inserted on its first Save.
            _concurrency = ConcurrencyOptions.Ignore; //< default
            _isUpdate = false;
            _isDirty = false;
            _isReadOnly = false;

            _connectionString = ConnectionString;
            // _id is still 0 here, so a new card's recorded key is 0 until the insert in Save
            // assigns the real one.
            _oldPrimaryKeyValue = _id;
	    }  

        protected Situation_card(long id)
	    {
            _concurrency = ConcurrencyOptions.Ignore; //< default
            _isUpdate = true;
            _isDirty = false;
            _isReadOnly = false;

            _connectionString = ConnectionString;
            // Loads all columns; Get throws RowNotFoundException when no row has this id, so
            // construction fails too.
            Get(id);
            _oldPrimaryKeyValue = _id;
        }

        protected Situation_card(long id, List<Fields> fields)
        {
            _concurrency = ConcurrencyOptions.Ignore; //< default
            _isUpdate = true;
            _isDirty = false;
            // A non-empty column list means a partial load, which makes the card read-only for
            // Save; null or empty loads every column.
            _isReadOnly = fields != null && fields.Count > 0 ? true : false;

            _connectionString = ConnectionString;
            Get(id, fields);
            _oldPrimaryKeyValue = _id;
        }        

        protected Situation_card(DataRow dr)
        {
            _concurrency = ConcurrencyOptions.Ignore; //< default
            _isUpdate = true;
            _isReadOnly = false;

            _connectionString = ConnectionString;
            // Fill assigns through the setters, which set the dirty flag, so the flag is cleared
            // only after Fill returns.
            Fill(dr);
            _isDirty = false;
            _oldPrimaryKeyValue = _id;
        }
#endregion Defaults
#region ConcurrencyDefaults

        /// <summary>
        /// Same as the default constructor but keeps the given concurrency mode, so snapshots are
        /// taken once data is loaded or saved.
        /// </summary>
        protected Situation_card(ConcurrencyOptions concurrency)
        {
            _concurrency = concurrency;
            _isUpdate = false;
            _isDirty = false;
            _isReadOnly = false;

            _connectionString = ConnectionString;
            
            _oldPrimaryKeyValue = _id;
        }

        /// <summary>
        /// Loads the full row by id and, unless concurrency is Ignore, snapshots it at the end of
        /// Get.
        /// </summary>
        protected Situation_card(long id, ConcurrencyOptions concurrency)
        {
            _concurrency = concurrency;
            _isUpdate = true;
            _isDirty = false;
            _isReadOnly = false;

            _connectionString = ConnectionString;
            Get(id);
            _oldPrimaryKeyValue = _id;
        }

        /// <summary>
        /// Partial load with concurrency; read-only exactly as in the constructor without the
        /// option.
        /// </summary>
        protected Situation_card(long id, List<Fields> fields, ConcurrencyOptions concurrency)
        {
            _concurrency = concurrency;
            _isUpdate = true;
            _isDirty = false;
            _isReadOnly = fields != null && fields.Count > 0 ? true : false;

            _connectionString = ConnectionString;
            Get(id, fields);
            _oldPrimaryKeyValue = _id;
        }        

        /// <summary>
        /// Copies a DataRow; a row missing any column leaves the card read-only, as Fill decides.
        /// </summary>
        protected Situation_card(DataRow dr, ConcurrencyOptions concurrency)
        {
            _concurrency = concurrency;
            _isUpdate = true;
            _isReadOnly = false;

            _connectionString = ConnectionString;
            Fill(dr);
            _isDirty = false;
            _oldPrimaryKeyValue = _id;
        }
#endregion ConcurrencyDefaults
        /// <summary>
        /// The setter is protected and marks the card dirty but does not clear the Id null flag;
        /// Fill and Get call UnsetNull themselves.
        /// </summary>
        public virtual long Id
        {
		    get
		    {
			    return _id;
		    }
		    protected set
		    {//user can never set this
			    _id = value;
                _isDirty = true;
		    }
	    }

         /// <summary>
         /// Assigning any value, even the current one, marks the card dirty and clears the null
         /// flag, so Save will write it.
         /// </summary>
         public virtual long Video_type
        {
		    get
		    {
			    return _video_type;
		    }
		    set
		    {
			    _video_type = value;
                _isDirty = true;
			    UnsetNull(Fields.Video_type);
		    }
	    }

         /// <summary>
         /// Only this field can hold null in memory; a null assignment sets the null flag, so Save
         /// writes empty text instead.
         /// </summary>
         public virtual string Title
        {
		    get
		    {
			    return _title;
		    }
		    set
		    {
			    _title = value;
                _isDirty = true;
			    if(value == null)
			    {
				    SetNull(Fields.Title);
			    }
			    else
			    {
				    UnsetNull(Fields.Title);
			    }
		    }
	    }

         public virtual long Section
        {
		    get
		    {
			    return _section;
		    }
		    set
		    {
			    _section = value;
                _isDirty = true;
			    UnsetNull(Fields.Section);
		    }
	    }

         public virtual long Channel
        {
		    get
		    {
			    return _channel;
		    }
		    set
		    {
			    _channel = value;
                _isDirty = true;
			    UnsetNull(Fields.Channel);
		    }
	    }

         public virtual long Channel_type_filter
        {
		    get
		    {
			    return _channel_type_filter;
		    }
		    set
		    {
			    _channel_type_filter = value;
                _isDirty = true;
			    UnsetNull(Fields.Channel_type_filter);
		    }
	    }

         public virtual long Min_user_level
        {
		    get
		    {
			    return _min_user_level;
		    }
		    set
		    {
			    _min_user_level = value;
                _isDirty = true;
			    UnsetNull(Fields.Min_user_level);
		    }
	    }

         public virtual long Skill_improve
        {
		    get
		    {
			    return _skill_improve;
		    }
		    set
		    {
			    _skill_improve = value;
                _isDirty = true;
			    UnsetNull(Fields.Skill_improve);
		    }
	    }

         public virtual long Skill_value
        {
		    get
		    {
			    return _skill_value;
		    }
		    set
		    {
			    _skill_value = value;
                _isDirty = true;
			    UnsetNull(Fields.Skill_value);
		    }
	    }

    /// <summary>
    /// Copies each known column from the row through the setters: DBNull sets the null flag, a
    /// value is cast and assigned, and a column missing from the row's table sets the flag and
    /// makes the card read-only. For example, a row from a query selecting only id and title leaves
    /// section and the other fields null and blocks a plain Save.
    /// </summary>
    protected void Fill (DataRow dr)
    {
        if (HasField(_internalNameDictionary[Fields.Id], dr))
        {
            if (dr[_internalNameDictionary[Fields.Id]] == DBNull.Value)
            {
            SetNull(Fields.Id);
            }
            else
            {
                // Unboxing cast: the column must hold an Int64; any other stored type throws
                // InvalidCastException.
                Id = (long) dr[_internalNameDictionary[Fields.Id]];
                UnsetNull(Fields.Id);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id);
        }
        if (HasField(_internalNameDictionary[Fields.Video_type], dr))
        {
            if (dr[_internalNameDictionary[Fields.Video_type]] == DBNull.Value)
            {
            SetNull(Fields.Video_type);
            }
            else
            {
                Video_type = (long) dr[_internalNameDictionary[Fields.Video_type]];
                UnsetNull(Fields.Video_type);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Video_type);
        }
        if (HasField(_internalNameDictionary[Fields.Title], dr))
        {
            if (dr[_internalNameDictionary[Fields.Title]] == DBNull.Value)
            {
            SetNull(Fields.Title);
            }
            else
            {
                Title = (string) dr[_internalNameDictionary[Fields.Title]];
                
            // Trailing whitespace is dropped on every load, so the value kept and snapshotted is
            // the trimmed text.
            Title = Title.TrimEnd();
                UnsetNull(Fields.Title);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Title);
        }
        if (HasField(_internalNameDictionary[Fields.Section], dr))
        {
            if (dr[_internalNameDictionary[Fields.Section]] == DBNull.Value)
            {
            SetNull(Fields.Section);
            }
            else
            {
                Section = (long) dr[_internalNameDictionary[Fields.Section]];
                UnsetNull(Fields.Section);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Section);
        }
        if (HasField(_internalNameDictionary[Fields.Channel], dr))
        {
            if (dr[_internalNameDictionary[Fields.Channel]] == DBNull.Value)
            {
            SetNull(Fields.Channel);
            }
            else
            {
                Channel = (long) dr[_internalNameDictionary[Fields.Channel]];
                UnsetNull(Fields.Channel);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Channel);
        }
        if (HasField(_internalNameDictionary[Fields.Channel_type_filter], dr))
        {
            if (dr[_internalNameDictionary[Fields.Channel_type_filter]] == DBNull.Value)
            {
            SetNull(Fields.Channel_type_filter);
            }
            else
            {
                Channel_type_filter = (long) dr[_internalNameDictionary[Fields.Channel_type_filter]];
                UnsetNull(Fields.Channel_type_filter);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Channel_type_filter);
        }
        if (HasField(_internalNameDictionary[Fields.Min_user_level], dr))
        {
            if (dr[_internalNameDictionary[Fields.Min_user_level]] == DBNull.Value)
            {
            SetNull(Fields.Min_user_level);
            }
            else
            {
                Min_user_level = (long) dr[_internalNameDictionary[Fields.Min_user_level]];
                UnsetNull(Fields.Min_user_level);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Min_user_level);
        }
        if (HasField(_internalNameDictionary[Fields.Skill_improve], dr))
        {
            if (dr[_internalNameDictionary[Fields.Skill_improve]] == DBNull.Value)
            {
            SetNull(Fields.Skill_improve);
            }
            else
            {
                Skill_improve = (long) dr[_internalNameDictionary[Fields.Skill_improve]];
                UnsetNull(Fields.Skill_improve);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Skill_improve);
        }
        if (HasField(_internalNameDictionary[Fields.Skill_value], dr))
        {
            if (dr[_internalNameDictionary[Fields.Skill_value]] == DBNull.Value)
            {
            SetNull(Fields.Skill_value);
            }
            else
            {
                Skill_value = (long) dr[_internalNameDictionary[Fields.Skill_value]];
                UnsetNull(Fields.Skill_value);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Skill_value);
        }
        // Snapshot is taken only after all fields are copied, so it reflects the loaded row
        // exactly.
        if (_concurrency != ConcurrencyOptions.Ignore)
        {
            _concurrencyArray = GetSerializedObject(this);
        }
    }

    /// <summary>
    /// Linear scan over the reader's column names with an exact, case-sensitive string comparison.
    /// </summary>
    protected bool HasField(string fieldName, SqliteDataReader reader)
    {
        for(int i = 0; i < reader.FieldCount; i++)
        {
            if (reader.GetName(i) == fieldName)
            { return true; }
        }
        return false;
    }

    /// <summary>
    /// Checks the row's owning table schema, so a column can be present while its value is DBNull.
    /// </summary>
    protected bool HasField(string fieldName, DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }

    /// <summary>
    /// Builds the select list from the requested fields; for example Title and Section give
    /// "[id],[title],[section]", while null or an empty list selects every column. The id column is
    /// always included because the read loop takes it without checking.
    /// </summary>
    protected void Get(long id, List<Fields> fields)
    {
        string fieldList = "[id],";

        if (fields == null || fields.Count == 0)
        { fieldList = "*"; }
        else
        {
            foreach (Fields field in fields)
            {
                fieldList += "[" + _internalNameDictionary[field] + "],";
            }
            fieldList = fieldList.TrimEnd(',');
        }

    	// The id is a long, so it is concatenated as plain digits into the WHERE clause.
    	string sql = "SELECT " + fieldList + " FROM [situation_card] WHERE id=" + id;

        // The connection comes from the shared singleton and is not wrapped in using here; only
        // the command and reader are disposed at the end of their blocks.
        SqliteConnection conn = DAO.SingletonConnection.getConnection(_connectionString);
        using (SqliteCommand cmd = new SqliteCommand())
        {
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = sql;
            cmd.Connection = conn;
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                // An empty result is an error, not an empty card.
                if (!reader.HasRows)
                { throw new RowNotFoundException("situation_card: Could not find row with id of " + id); }
    
                // Each returned row overwrites all fields, so with more than one match the last
                // row read wins.
                while (reader.Read())
                {
                    Id = (long) reader[LayerGenPrimaryKey];
                    UnsetNull(Fields.Id);
                    // A column left out of the select list and a NULL column are treated alike:
                    // the field's null flag is set.
                    if (HasField("video_type", reader) && !reader.IsDBNull(reader.GetOrdinal("video_type")))
                    {
                        Video_type = (long) reader["video_type"];
                        UnsetNull(Fields.Video_type);
                    }
                    else
                    {
                        SetNull(Fields.Video_type);
                    }
                    if (HasField("title", reader) && !reader.IsDBNull(reader.GetOrdinal("title")))
                    {
                        Title = (string) reader["title"];
                        Title = Title.TrimEnd();
                        UnsetNull(Fields.Title);
                    }
                    else
                    {
                        SetNull(Fields.Title);
                    }
                    if (HasField("section", reader) && !reader.IsDBNull(reader.GetOrdinal("section")))
                    {
                        Section = (long) reader["section"];
                        UnsetNull(Fields.Section);
                    }
                    else
                    {
                        SetNull(Fields.Section);
                    }
                    if (HasField("channel", reader) && !reader.IsDBNull(reader.GetOrdinal("channel")))
                    {
                        Channel = (long) reader["channel"];
                        UnsetNull(Fields.Channel);
                    }
                    else
                    {
                        SetNull(Fields.Channel);
                    }
                    if (HasField("channel_type_filter", reader) && !reader.IsDBNull(reader.GetOrdinal("channel_type_filter")))
                    {
                        Channel_type_filter = (long) reader["channel_type_filter"];
                        UnsetNull(Fields.Channel_type_filter);
                    }
                    else
                    {
                        SetNull(Fields.Channel_type_filter);
                    }
                    if (HasField("min_user_level", reader) && !reader.IsDBNull(reader.GetOrdinal("min_user_level")))
                    {
                        Min_user_level = (long) reader["min_user_level"];
                        UnsetNull(Fields.Min_user_level);
                    }
                    else
                    {
                        SetNull(Fields.Min_user_level);
                    }
                    if (HasField("skill_improve", reader) && !reader.IsDBNull(reader.GetOrdinal("skill_improve")))
                    {
                        Skill_improve = (long) reader["skill_improve"];
                        UnsetNull(Fields.Skill_improve);
                    }
                    else
                    {
                        SetNull(Fields.Skill_improve);
                    }
                    if (HasField("skill_value", reader) && !reader.IsDBNull(reader.GetOrdinal("skill_value")))
                    {
                        Skill_value = (long) reader["skill_value"];
                        UnsetNull(Fields.Skill_value);
                    }
                    else
                    {
                        SetNull(Fields.Skill_value);
                    }
                }
                // The setters marked the card dirty while copying; clearing here makes a freshly
                // loaded card count as unchanged.
                _isDirty = false;
                if (_concurrency != ConcurrencyOptions.Ignore)
                {
                    _concurrencyArray = GetSerializedObject(this);
                }
            }
        }
    }
    /// <summary>
    /// Full load: passing null selects every column.
    /// </summary>
    private void Get(long id)
    {
        Get(id, null);
    }

    /// <summary>
    /// Does not touch the dirty flag; callers that change data set it themselves.
    /// </summary>
    private void UnsetNull(Fields field)
    {
        _nullDictionary[field] = false;
    }

    /// <summary>
    /// Public so callers can mark a field null; it also marks the card dirty so Save writes the
    /// field's default.
    /// </summary>
    public void SetNull(Fields field)
    {
        _isDirty = true;
        _nullDictionary[field] = true;
    }

    /// <summary>
    /// True for every field of a new card until a setter assigns it.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }

    /// <summary>
    /// Flags every field except Id as null and records the current id as the key; the field values
    /// themselves are left in place.
    /// </summary>
    private void ResetToDefault()
    {
        _nullDictionary[Fields.Video_type] = true;
        _nullDictionary[Fields.Title] = true;
        _nullDictionary[Fields.Section] = true;
        _nullDictionary[Fields.Channel] = true;
        _nullDictionary[Fields.Channel_type_filter] = true;
        _nullDictionary[Fields.Min_user_level] = true;
        _nullDictionary[Fields.Skill_improve] = true;
        _nullDictionary[Fields.Skill_value] = true;
        _oldPrimaryKeyValue = _id;
    }


	    //method deletes this instance of Situation_card from the database
	    public void Delete()
	    {
		    // Deletes by the current _id; no row matching is not treated as an error.
		    string sql = "DELETE FROM " + " [" + "situation_card" + "] " +
			    "WHERE [id]=" + _id;

            SqliteConnection conn = DAO.SingletonConnection.getConnection(_connectionString);
            using (SqliteCommand cmd = new SqliteCommand())
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
            // After this the card counts as new, so a later Save inserts a fresh row, but only
            // once a setter or SetNull has marked it dirty again.
            ResetToDefault();
            _isDirty = false;
            _isUpdate = false;
	    }

	    //method saves this instance to the database
	    public void Save() //< default
	    {
            Save(false); //< default
	    }
        
        /// <summary>
        /// Checks run in order: a clean card returns silently even when read-only, and a dirty
        /// read-only card throws unless forceSave is true.
        /// </summary>
        public void Save(bool forceSave)
	    {
            if (!_isDirty)
            {
                return;
            }
            if (_isReadOnly && !forceSave)
            {
                throw new ReadOnlyException("situation_card is in a read-only state because only partial fields have been loaded!");
            }

		    // New card: insert and read back the generated key.
		    if(!_isUpdate) //data does not already exist for this DataID
		    {
                SqliteConnection conn = DAO.SingletonConnection.getConnection(_connectionString);
                using (SqliteCommand cmd = new SqliteCommand())
			    {
                    cmd.Connection = conn;
                    cmd.CommandType = CommandType.Text;
                    // The id column is left out so SQLite assigns it, and the second statement
                    // returns the new rowid as the scalar result.
                    cmd.CommandText = "INSERT INTO [situation_card] ([channel],[channel_type_filter],[min_user_level],[section],[skill_improve],[skill_value],[title],[video_type]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8); SELECT last_insert_rowid();";

                                    // Each null-flagged field is bound as 0, or empty text for the
                                    // title, so Save never sends NULL to the table.
                                    cmd.Parameters.Add(IsNull(Fields.Channel) ? new SqliteParameter("@val1", DbType.Int64) {Value = 0} : new SqliteParameter("@val1", DbType.Int64) {Value = _channel});
                    cmd.Parameters.Add(IsNull(Fields.Channel_type_filter) ? new SqliteParameter("@val2", DbType.Int64) {Value = 0} : new SqliteParameter("@val2", DbType.Int64) {Value = _channel_type_filter});
                    cmd.Parameters.Add(IsNull(Fields.Min_user_level) ? new SqliteParameter("@val3", DbType.Int64) {Value = 0} : new SqliteParameter("@val3", DbType.Int64) {Value = _min_user_level});
                    cmd.Parameters.Add(IsNull(Fields.Section) ? new SqliteParameter("@val4", DbType.Int64) {Value = 0} : new SqliteParameter("@val4", DbType.Int64) {Value = _section});
                    cmd.Parameters.Add(IsNull(Fields.Skill_improve) ? new SqliteParameter("@val5", DbType.Int64) {Value = 0} : new SqliteParameter("@val5", DbType.Int64) {Value = _skill_improve});
                    cmd.Parameters.Add(IsNull(Fields.Skill_value) ? new SqliteParameter("@val6", DbType.Int64) {Value = 0} : new SqliteParameter("@val6", DbType.Int64) {Value = _skill_value});
                    cmd.Parameters.Add(IsNull(Fields.Title) ? new SqliteParameter("@val7", DbType.String) {Value = String.Empty} : new SqliteParameter("@val7", DbType.String) {Value = _title});
                    cmd.Parameters.Add(IsNull(Fields.Video_type) ? new SqliteParameter("@val8", DbType.Int64) {Value = 0} : new SqliteParameter("@val8", DbType.Int64) {Value = _video_type});
			    	object result = cmd.ExecuteScalar();
			    	// The rowid arrives as an Int64, so the cast matches; the new key also becomes
			    	// the recorded old key.
			    	_id = (long)result;
                    _oldPrimaryKeyValue = _id;
			    	_isUpdate = true;
                    _isDirty = false;
                    if (_concurrency != ConcurrencyOptions.Ignore)
                    {
                        // Fresh snapshot so a later update compares against what was just written.
                        _concurrencyArray = GetSerializedObject(this);
                    }
			    }
		    }
		    else
		    {
                SqliteConnection conn = DAO.SingletonConnection.getConnection(_connectionString);
                using (SqliteCommand cmd = new SqliteCommand())
                {
                    cmd.Connection = conn;
    			    cmd.CommandType = CommandType.Text;
                    // Writes every column, loaded or not; this is why partial loads are kept
                    // read-only.
                    cmd.CommandText = "UPDATE [situation_card] SET [channel]=@val1,[channel_type_filter]=@val2,[min_user_level]=@val3,[section]=@val4,[skill_improve]=@val5,[skill_value]=@val6,[title]=@val7,[video_type]=@val8 WHERE id=@val9";
				    cmd.Parameters.Add(IsNull(Fields.Channel) ? new SqliteParameter("@val1", DbType.Int64) {Value = 0} : new SqliteParameter("@val1", DbType.Int64) {Value = _channel});
    cmd.Parameters.Add(IsNull(Fields.Channel_type_filter) ? new SqliteParameter("@val2", DbType.Int64) {Value = 0} : new SqliteParameter("@val2", DbType.Int64) {Value = _channel_type_filter});
    cmd.Parameters.Add(IsNull(Fields.Min_user_level) ? new SqliteParameter("@val3", DbType.Int64) {Value = 0} : new SqliteParameter("@val3", DbType.Int64) {Value = _min_user_level});
    cmd.Parameters.Add(IsNull(Fields.Section) ? new SqliteParameter("@val4", DbType.Int64) {Value = 0} : new SqliteParameter("@val4", DbType.Int64) {Value = _section});
    cmd.Parameters.Add(IsNull(Fields.Skill_improve) ? new SqliteParameter("@val5", DbType.Int64) {Value = 0} : new SqliteParameter("@val5", DbType.Int64) {Value = _skill_improve});
    cmd.Parameters.Add(IsNull(Fields.Skill_value) ? new SqliteParameter("@val6", DbType.Int64) {Value = 0} : new SqliteParameter("@val6", DbType.Int64) {Value = _skill_value});
    cmd.Parameters.Add(IsNull(Fields.Title) ? new SqliteParameter("@val7", DbType.String) {Value = String.Empty} : new SqliteParameter("@val7", DbType.String) {Value = _title});
    cmd.Parameters.Add(IsNull(Fields.Video_type) ? new SqliteParameter("@val8", DbType.Int64) {Value = 0} : new SqliteParameter("@val8", DbType.Int64) {Value = _video_type});
				    	                        // Matches the row by the key recorded at load or
				    	                        // last save.
				    	                        cmd.Parameters.AddWithValue("@val9", _oldPrimaryKeyValue);
                    // The check runs before the command executes, so an out-of-sync row throws and
                    // the table is left unchanged; IsDataEqual performs its own load of the stored
                    // row.
                    if (_concurrency != ConcurrencyOptions.Ignore)
                    {
                        if (!IsDataEqual())
                        {throw new OutOfSyncException("situation_card: Row is out of sync with database! Changes not written to database!"); }
    	            }
				    cmd.ExecuteNonQuery();
                    // After the update the current id becomes the key for the next Save.
                    _oldPrimaryKeyValue = _id;
				    _isUpdate = true;
                    _isDirty = false;
                    if (_concurrency != ConcurrencyOptions.Ignore)
                    {
                        _concurrencyArray = GetSerializedObject(this);
                    }
                }
		    }
	    }
	    #region static methods

            /// <summary>
            /// Every row and column of the table, or null if the adapter produced no table.
            /// </summary>
            internal static DataTable GetAll()
	    {
		    return GetBySqlStatement("SELECT * FROM [situation_card]");
	    }
	    
        internal static DataTable GetBySqlStatement(string sql, params object[] sqlParams)
	    {
            int i=0, j=1;
            Dictionary<string, string> stringParams = new Dictionary<string, string>();
            foreach (object param in sqlParams)
            {
                if (param is string)
                {
                    // The quoted form is replaced first so the surrounding quotes disappear with
                    // it; the bare form then catches unquoted uses.
                    sql = sql.Replace("'{" + i + "}'", "@val" + j);
                    sql = sql.Replace("{" + i + "}", "@val" + j);
                    stringParams.Add("@val" + j, (string) param);
                    // Only string arguments advance j, so parameter numbers count strings, not
                    // argument positions.
                    j++;
                }
                else
                {
                    sql = sql.Replace("{" + i + "}", param.ToString());
                }
                i++;
            }

            // Static, so it uses the global connection string, not an instance's copy.
            SqliteConnection conn = DAO.SingletonConnection.getConnection(Universal.GetConnectionString());
            using (SqliteCommand cmd = new SqliteCommand())
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                foreach (KeyValuePair<string,string> param in stringParams)
                {
                    cmd.Parameters.AddWithValue(param.Key, param.Value);
                }
                using(SqliteDataAdapter dataAdapter = new SqliteDataAdapter())
                { 
                    using (DataSet ds = new DataSet())
                    {
                        dataAdapter.SelectCommand = cmd;
                        dataAdapter.Fill(ds);
                    
                        if (ds.Tables.Count > 0)
                        {
                            return ds.Tables[0];
                        }
                    }
                }
            }
		    // Reached only when the fill produced no tables.
		    return null;
	    }
    #endregion

    #region concurrency
    /// <summary>
    /// Concatenates the bytes of all nine fields in a fixed order: each long gives 8 bytes, and the
    /// title gives a 4-byte length followed by its UTF-8 bytes, or nothing when null. For example a
    /// title "Go" gives 4 + 2 = 6 bytes, so the whole snapshot is 8 × 8 + 6 = 70 bytes.
    /// </summary>
    private byte[] GetSerializedObject(Situation_card cls)
    {
        byte[] Id = ObjectToByteArray(cls.Id);
        byte[] Video_type = ObjectToByteArray(cls.Video_type);
        byte[] Title = ObjectToByteArray(cls.Title);
        byte[] Section = ObjectToByteArray(cls.Section);
        byte[] Channel = ObjectToByteArray(cls.Channel);
        byte[] Channel_type_filter = ObjectToByteArray(cls.Channel_type_filter);
        byte[] Min_user_level = ObjectToByteArray(cls.Min_user_level);
        byte[] Skill_improve = ObjectToByteArray(cls.Skill_improve);
        byte[] Skill_value = ObjectToByteArray(cls.Skill_value);
        byte[] bytVal = new byte[Id.Length + Video_type.Length + Title.Length + Section.Length + Channel.Length + Channel_type_filter.Length + Min_user_level.Length + Skill_improve.Length + Skill_value.Length];

        Array.Copy(Id, 0, bytVal, 0, Id.Length);
        Array.Copy(Video_type, 0, bytVal, 0 + Id.Length, Video_type.Length);
        Array.Copy(Title, 0, bytVal, 0 + Id.Length + Video_type.Length, Title.Length);
        Array.Copy(Section, 0, bytVal, 0 + Id.Length + Video_type.Length + Title.Length, Section.Length);
        Array.Copy(Channel, 0, bytVal, 0 + Id.Length + Video_type.Length + Title.Length + Section.Length, Channel.Length);
        Array.Copy(Channel_type_filter, 0, bytVal, 0 + Id.Length + Video_type.Length + Title.Length + Section.Length + Channel.Length, Channel_type_filter.Length);
        Array.Copy(Min_user_level, 0, bytVal, 0 + Id.Length + Video_type.Length + Title.Length + Section.Length + Channel.Length + Channel_type_filter.Length, Min_user_level.Length);
        Array.Copy(Skill_improve, 0, bytVal, 0 + Id.Length + Video_type.Length + Title.Length + Section.Length + Channel.Length + Channel_type_filter.Length + Min_user_level.Length, Skill_improve.Length);
        Array.Copy(Skill_value, 0, bytVal, 0 + Id.Length + Video_type.Length + Title.Length + Section.Length + Channel.Length + Channel_type_filter.Length + Min_user_level.Length + Skill_improve.Length, Skill_value.Length);
        return bytVal;
    }
    /// <summary>
    /// Builds a fresh DAO.Situation_card for the same Id, serializes it the same way, and compares
    /// byte by byte with the snapshot taken at the last load or save; any difference in length or
    /// content counts as out of sync.
    /// </summary>
    protected bool IsDataEqual()
    {
        DAO.Situation_card checkInstance = new DAO.Situation_card(Id);
        byte[] currentConcurrency = this._concurrencyArray;
        byte[] storedConcurrency = GetSerializedObject(checkInstance);
        // Differing lengths already prove a difference, for instance a title of another length, so
        // the byte loop is skipped.
        if (currentConcurrency.Length != storedConcurrency.Length) { return false; }
        for (int i = 0; i < currentConcurrency.Length;++i)
        {
            if (currentConcurrency[i] != storedConcurrency[i])
            { return false; }
        }
        return true;
    }
        /// <summary>
        /// Null gives an empty array and a boxed long gives its 8 bytes; anything else is turned to
        /// text and prefixed with its 4-byte UTF-8 length, so adjacent values cannot run together.
        /// </summary>
        private byte[] ObjectToByteArray(Object obj) 
        {
            if(obj == null)
                return new byte[0];
            
            if (obj is long)
                return BitConverter.GetBytes((long)obj);

            byte[] text = Encoding.UTF8.GetBytes(obj.ToString());
            byte[] length = BitConverter.GetBytes(text.Length);
            byte[] bytVal = new byte[length.Length + text.Length];
            Array.Copy(length, 0, bytVal, 0, length.Length);
            Array.Copy(text, 0, bytVal, length.Length, text.Length);
            return bytVal;
  	    }
    #endregion
}
}
