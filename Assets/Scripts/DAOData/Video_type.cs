using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Fields = DAO.Video_type.Fields;
using ConcurrencyOptions = DAO.Video_type.ConcurrencyOptions;

namespace DAOData {
	/// <summary>
	/// This class is used for accessing the table [video_type] and all its corresponding helper methods.
	/// You can only access to one record in the table at a time, except for the static methods, which can
	/// access the whole table as a <see cref="DataTable"/>.  Access to one record at a time is the only way
	/// to change data, but static methods offer select and other various utility methods.
	/// </summary>
	[System.Serializable()]
	public abstract class Video_type
	{

		#region Variables
		protected const string LayerGenTableName = "video_type";
		protected const string LayerGenTableNameDelimited = "[video_type]";

		private const string LayerGenFieldNames = "[best_background_music],[best_sound_set],[channel_type],[chroma_required],[max_videos_per_item],[name],[requires_channel_item]";
		private const string LayerGenValueNames = "@val1,@val2,@val3,@val4,@val5,@val6,@val7";

		protected const string LayerGenPrimaryKey = "id";

		private long _id;
		private string _name;
		private long _channel_type;
		private long _max_videos_per_item;
		private long _best_sound_set;
		private long _best_background_music;
		private long _chroma_required;
		private long _requires_channel_item;
		private bool _isDirty;
		private readonly string _connectionString;
		protected bool _isUpdate;
		private bool _isReadOnly;
		private byte[] _concurrencyArray;
		private readonly ConcurrencyOptions _concurrency;
		private readonly Dictionary<Fields, bool> _nullDictionary;
		private readonly Dictionary<Fields, string> _internalNameDictionary;
		private long _oldPrimaryKeyValue;
		private readonly string ConnectionString = Universal.GetConnectionString();
		#endregion //variables

		#region Base Constructors
		/// <summary>
		/// New, unsaved row. The first Save performs an INSERT, and concurrency checks are ignored.
		/// </summary>
		protected Video_type() {
			_concurrency = ConcurrencyOptions.Ignore;
			
			_isUpdate = false;		
			_isDirty = false;
			_isReadOnly = false;
			this._connectionString = ConnectionString;

			_nullDictionary = new Dictionary<Fields, bool>() {
				{ Fields.Id, true },{ Fields.Name, true },{ Fields.Channel_type, true },{ Fields.Max_videos_per_item, true },{ Fields.Best_sound_set, true },{ Fields.Best_background_music, true },{ Fields.Chroma_required, true },{ Fields.Requires_channel_item, true }			};
			_internalNameDictionary = new Dictionary<Fields, string>() { 
				{ Fields.Id, LayerGenPrimaryKey },{ Fields.Name, "name" },{ Fields.Channel_type, "channel_type" },{ Fields.Max_videos_per_item, "max_videos_per_item" },{ Fields.Best_sound_set, "best_sound_set" },{ Fields.Best_background_music, "best_background_music" },{ Fields.Chroma_required, "chroma_required" },{ Fields.Requires_channel_item, "requires_channel_item" }			};

			// A new object has _id at its default of 0 until an insert assigns the generated key.
			_oldPrimaryKeyValue = this._id;
		}

		/// <summary>
		/// Loads an existing row immediately. This throws RowNotFoundException if the id is absent,
		/// so Save performs an UPDATE.
		/// </summary>
		protected Video_type(long id) {
			_concurrency = ConcurrencyOptions.Ignore;
			
			_isUpdate = true;		
			_isDirty = false;
			_isReadOnly = false;
			this._connectionString = ConnectionString;

			_nullDictionary = new Dictionary<Fields, bool>() {
				{ Fields.Id, true },{ Fields.Name, true },{ Fields.Channel_type, true },{ Fields.Max_videos_per_item, true },{ Fields.Best_sound_set, true },{ Fields.Best_background_music, true },{ Fields.Chroma_required, true },{ Fields.Requires_channel_item, true }			};
			_internalNameDictionary = new Dictionary<Fields, string>() { 
				{ Fields.Id, LayerGenPrimaryKey },{ Fields.Name, "name" },{ Fields.Channel_type, "channel_type" },{ Fields.Max_videos_per_item, "max_videos_per_item" },{ Fields.Best_sound_set, "best_sound_set" },{ Fields.Best_background_music, "best_background_music" },{ Fields.Chroma_required, "chroma_required" },{ Fields.Requires_channel_item, "requires_channel_item" }			};

			this.Get(id);
			// Get may replace _id with the loaded key. The update key is recorded only after the
			// load.
			this._oldPrimaryKeyValue = this._id;
		}

		protected Video_type(long id, List<Fields> fields) {
			_concurrency = ConcurrencyOptions.Ignore;
			
			_isUpdate = true;		
			_isDirty = false;
			// Passing a non-empty field list loads only some columns, so the object starts
			// read-only. A null or empty list loads every column and stays writable.
			_isReadOnly = fields != null && fields.Count > 0;
			this._connectionString = ConnectionString;

			_nullDictionary = new Dictionary<Fields, bool>() {
				{ Fields.Id, true },{ Fields.Name, true },{ Fields.Channel_type, true },{ Fields.Max_videos_per_item, true },{ Fields.Best_sound_set, true },{ Fields.Best_background_music, true },{ Fields.Chroma_required, true },{ Fields.Requires_channel_item, true }			};
			_internalNameDictionary = new Dictionary<Fields, string>() { 
				{ Fields.Id, LayerGenPrimaryKey },{ Fields.Name, "name" },{ Fields.Channel_type, "channel_type" },{ Fields.Max_videos_per_item, "max_videos_per_item" },{ Fields.Best_sound_set, "best_sound_set" },{ Fields.Best_background_music, "best_background_music" },{ Fields.Chroma_required, "chroma_required" },{ Fields.Requires_channel_item, "requires_channel_item" }			};

			this.Get(id, fields);
			this._oldPrimaryKeyValue = this._id;
		}

		protected Video_type(DataRow dr) {
			_concurrency = ConcurrencyOptions.Ignore;
			
			_isUpdate = true;		
			_isReadOnly = false;
			this._connectionString = ConnectionString;

			_nullDictionary = new Dictionary<Fields, bool>() {
				{ Fields.Id, true },{ Fields.Name, true },{ Fields.Channel_type, true },{ Fields.Max_videos_per_item, true },{ Fields.Best_sound_set, true },{ Fields.Best_background_music, true },{ Fields.Chroma_required, true },{ Fields.Requires_channel_item, true }			};
			_internalNameDictionary = new Dictionary<Fields, string>() { 
				{ Fields.Id, LayerGenPrimaryKey },{ Fields.Name, "name" },{ Fields.Channel_type, "channel_type" },{ Fields.Max_videos_per_item, "max_videos_per_item" },{ Fields.Best_sound_set, "best_sound_set" },{ Fields.Best_background_music, "best_background_music" },{ Fields.Chroma_required, "chroma_required" },{ Fields.Requires_channel_item, "requires_channel_item" }			};

			this.Fill(dr);
		 	// The property setters used during Fill mark the object dirty. Clearing the flag
		 	// afterward keeps a freshly filled row from being rewritten on Save. Fill itself does
		 	// not clear it.
		 	this._isDirty = false;
			_oldPrimaryKeyValue = this._id;
		}

		protected Video_type(ConcurrencyOptions concurrency) {
			_concurrency = concurrency;
			
			_isUpdate = false;		
			_isDirty = false;
			_isReadOnly = false;
			this._connectionString = ConnectionString;

			_nullDictionary = new Dictionary<Fields, bool>() {
				{ Fields.Id, true },{ Fields.Name, true },{ Fields.Channel_type, true },{ Fields.Max_videos_per_item, true },{ Fields.Best_sound_set, true },{ Fields.Best_background_music, true },{ Fields.Chroma_required, true },{ Fields.Requires_channel_item, true }			};
			_internalNameDictionary = new Dictionary<Fields, string>() { 
				{ Fields.Id, LayerGenPrimaryKey },{ Fields.Name, "name" },{ Fields.Channel_type, "channel_type" },{ Fields.Max_videos_per_item, "max_videos_per_item" },{ Fields.Best_sound_set, "best_sound_set" },{ Fields.Best_background_music, "best_background_music" },{ Fields.Chroma_required, "chroma_required" },{ Fields.Requires_channel_item, "requires_channel_item" }			};

			_oldPrimaryKeyValue = this._id;
		}

		protected Video_type(long id, ConcurrencyOptions concurrency) {
			_concurrency = concurrency;
			
			_isUpdate = true;		
			_isDirty = false;
			_isReadOnly = false;
			this._connectionString = ConnectionString;

			_nullDictionary = new Dictionary<Fields, bool>() {
				{ Fields.Id, true },{ Fields.Name, true },{ Fields.Channel_type, true },{ Fields.Max_videos_per_item, true },{ Fields.Best_sound_set, true },{ Fields.Best_background_music, true },{ Fields.Chroma_required, true },{ Fields.Requires_channel_item, true }			};
			_internalNameDictionary = new Dictionary<Fields, string>() { 
				{ Fields.Id, LayerGenPrimaryKey },{ Fields.Name, "name" },{ Fields.Channel_type, "channel_type" },{ Fields.Max_videos_per_item, "max_videos_per_item" },{ Fields.Best_sound_set, "best_sound_set" },{ Fields.Best_background_music, "best_background_music" },{ Fields.Chroma_required, "chroma_required" },{ Fields.Requires_channel_item, "requires_channel_item" }			};

			this.Get(id);
			this._oldPrimaryKeyValue = this._id;
		}

		protected Video_type(long id, List<Fields> fields, ConcurrencyOptions concurrency) {
			_concurrency = concurrency;
			
			_isUpdate = true;		
			_isDirty = false;
			_isReadOnly = fields != null && fields.Count > 0;
			this._connectionString = ConnectionString;

			_nullDictionary = new Dictionary<Fields, bool>() {
				{ Fields.Id, true },{ Fields.Name, true },{ Fields.Channel_type, true },{ Fields.Max_videos_per_item, true },{ Fields.Best_sound_set, true },{ Fields.Best_background_music, true },{ Fields.Chroma_required, true },{ Fields.Requires_channel_item, true }			};
			_internalNameDictionary = new Dictionary<Fields, string>() { 
				{ Fields.Id, LayerGenPrimaryKey },{ Fields.Name, "name" },{ Fields.Channel_type, "channel_type" },{ Fields.Max_videos_per_item, "max_videos_per_item" },{ Fields.Best_sound_set, "best_sound_set" },{ Fields.Best_background_music, "best_background_music" },{ Fields.Chroma_required, "chroma_required" },{ Fields.Requires_channel_item, "requires_channel_item" }			};

			this.Get(id, fields);
			this._oldPrimaryKeyValue = this._id;
		}

		protected Video_type(DataRow dr, ConcurrencyOptions concurrency) {
			_concurrency = concurrency;
			
			_isUpdate = true;		
			_isReadOnly = false;
			this._connectionString = ConnectionString;	

			_nullDictionary = new Dictionary<Fields, bool>() {
				{ Fields.Id, true },{ Fields.Name, true },{ Fields.Channel_type, true },{ Fields.Max_videos_per_item, true },{ Fields.Best_sound_set, true },{ Fields.Best_background_music, true },{ Fields.Chroma_required, true },{ Fields.Requires_channel_item, true }			};
			_internalNameDictionary = new Dictionary<Fields, string>() { 
				{ Fields.Id, LayerGenPrimaryKey },{ Fields.Name, "name" },{ Fields.Channel_type, "channel_type" },{ Fields.Max_videos_per_item, "max_videos_per_item" },{ Fields.Best_sound_set, "best_sound_set" },{ Fields.Best_background_music, "best_background_music" },{ Fields.Chroma_required, "chroma_required" },{ Fields.Requires_channel_item, "requires_channel_item" }			};

			this.Fill(dr);
		 	this._isDirty = false;
			_oldPrimaryKeyValue = this._id;
		}

		
		/// <summary>
		/// Database Id for the table.  This column is usually auto-increment and primary key, meaning
		/// no duplicate values are allowed, and it is usually generated automatically when a 
		/// new row is inserted into the table.  On insert, you may specify a value to override the generation
		/// or specify a value that already exists to update a record.
		/// </summary>
		public virtual long Id { 
			get {
				return this._id;
			}
			protected set {
				this._id = value;
				this._isDirty = true;
			}
		}
		/// <summary>
		/// Name of video_type.
		/// </summary>
		public virtual string Name { 
			get {
				return this._name;
			}
			set {
				this._name = value;
				this._isDirty = true;
				// Assigning null flags the column as null. The insert and update code then writes
				// an empty string for it.
				if (value == null) {
					SetNull(Fields.Name);
				} else {
					UnsetNull(Fields.Name);
				}
			}
		}
		/// <summary>
		/// Foreign key to channel type that every video of this type will be in.  Kind of
		/// denormalized, since video type would be enough to look up this data.  Think
		/// of it as the type of failure/celebration.
		/// </summary>
		public virtual long Channel_type { 
			get {
				return this._channel_type;
			}
			set {
				this._channel_type = value;
				this._isDirty = true;
				// Every numeric setter clears the null flag. A value of 0 assigned here is stored
				// as 0, the same as a field left null.
				UnsetNull(Fields.Channel_type);
			}
		}
		/// <summary>
		/// Admin setting that we don't need more than this amount for a given item.  If we
		/// have enough of a given type of thing, we don't need to create more videos in the
		/// system.
		/// </summary>
		public virtual long Max_videos_per_item { 
			get {
				return this._max_videos_per_item;
			}
			set {
				this._max_videos_per_item = value;
				this._isDirty = true;
				UnsetNull(Fields.Max_videos_per_item);
			}
		}
		/// <summary>
		/// Preference when match is being made for a particular item.  For example, losing,
		/// rather than use losing of just any sound, prefer to use losing within a certain
		/// sound set.
		/// </summary>
		public virtual long Best_sound_set { 
			get {
				return this._best_sound_set;
			}
			set {
				this._best_sound_set = value;
				this._isDirty = true;
				UnsetNull(Fields.Best_sound_set);
			}
		}
		/// <summary>
		/// Same as best_sound_set.  Preference for the background music track played for this
		/// video.
		/// </summary>
		public virtual long Best_background_music { 
			get {
				return this._best_background_music;
			}
			set {
				this._best_background_music = value;
				this._isDirty = true;
				UnsetNull(Fields.Best_background_music);
			}
		}
		/// <summary>
		/// Preference for this video to have a chroma background (ie green screen) if available.
		/// </summary>
		public virtual long Chroma_required { 
			get {
				return this._chroma_required;
			}
			set {
				this._chroma_required = value;
				this._isDirty = true;
				UnsetNull(Fields.Chroma_required);
			}
		}
		/// <summary>
		/// Whether this type requires a specific item to be used, and fail if not available.  For
		/// example, `battles` video types require a new battle to be requested.  However a flyover
		/// video could reuse an existing type, so would not require a new item to be created.
		/// </summary>
		public virtual long Requires_channel_item { 
			get {
				return this._requires_channel_item;
			}
			set {
				this._requires_channel_item = value;
				this._isDirty = true;
				UnsetNull(Fields.Requires_channel_item);
			}
		}
		/// <summary>
		/// Fills all the member variables of this row object based on the passed in row data.  You may
		/// choose to throw an exception here if the record does not exist.  This method should really only
		/// be called from the constructor
		/// </summary>
		/// <param name="dr">DataRow from database that was read.</param>
		protected void Fill(DataRow dr) {
			// A DataRow that lacks any column makes the object read-only. Save then refuses to
			// write defaults over data this row never held.
			if (HasField(_internalNameDictionary[Fields.Id], dr)) {
				if(dr[_internalNameDictionary[Fields.Id]] == System.DBNull.Value) {
					SetNull(Fields.Id);
				} else {
					// The cast needs the column to hold a boxed long. SQLite INTEGER columns come
					// back as Int64, and any other stored type would throw here.
					this.Id = (long)dr[_internalNameDictionary[Fields.Id]];
					UnsetNull(Fields.Id);
				}
			} else {
				this._isReadOnly = true;
				SetNull(Fields.Id);
			}
			if (HasField(_internalNameDictionary[Fields.Name], dr)) {
				if(dr[_internalNameDictionary[Fields.Name]] == System.DBNull.Value) {
					SetNull(Fields.Name);
				} else {
					this.Name = (string)dr[_internalNameDictionary[Fields.Name]];
					this.Name = this.Name.TrimEnd();
					UnsetNull(Fields.Name);
				}
			} else {
				this._isReadOnly = true;
				SetNull(Fields.Name);
			}
			if (HasField(_internalNameDictionary[Fields.Channel_type], dr)) {
				if(dr[_internalNameDictionary[Fields.Channel_type]] == System.DBNull.Value) {
					SetNull(Fields.Channel_type);
				} else {
					this.Channel_type = (long)dr[_internalNameDictionary[Fields.Channel_type]];
					UnsetNull(Fields.Channel_type);
				}
			} else {
				this._isReadOnly = true;
				SetNull(Fields.Channel_type);
			}
			if (HasField(_internalNameDictionary[Fields.Max_videos_per_item], dr)) {
				if(dr[_internalNameDictionary[Fields.Max_videos_per_item]] == System.DBNull.Value) {
					SetNull(Fields.Max_videos_per_item);
				} else {
					this.Max_videos_per_item = (long)dr[_internalNameDictionary[Fields.Max_videos_per_item]];
					UnsetNull(Fields.Max_videos_per_item);
				}
			} else {
				this._isReadOnly = true;
				SetNull(Fields.Max_videos_per_item);
			}
			if (HasField(_internalNameDictionary[Fields.Best_sound_set], dr)) {
				if(dr[_internalNameDictionary[Fields.Best_sound_set]] == System.DBNull.Value) {
					SetNull(Fields.Best_sound_set);
				} else {
					this.Best_sound_set = (long)dr[_internalNameDictionary[Fields.Best_sound_set]];
					UnsetNull(Fields.Best_sound_set);
				}
			} else {
				this._isReadOnly = true;
				SetNull(Fields.Best_sound_set);
			}
			if (HasField(_internalNameDictionary[Fields.Best_background_music], dr)) {
				if(dr[_internalNameDictionary[Fields.Best_background_music]] == System.DBNull.Value) {
					SetNull(Fields.Best_background_music);
				} else {
					this.Best_background_music = (long)dr[_internalNameDictionary[Fields.Best_background_music]];
					UnsetNull(Fields.Best_background_music);
				}
			} else {
				this._isReadOnly = true;
				SetNull(Fields.Best_background_music);
			}
			if (HasField(_internalNameDictionary[Fields.Chroma_required], dr)) {
				if(dr[_internalNameDictionary[Fields.Chroma_required]] == System.DBNull.Value) {
					SetNull(Fields.Chroma_required);
				} else {
					this.Chroma_required = (long)dr[_internalNameDictionary[Fields.Chroma_required]];
					UnsetNull(Fields.Chroma_required);
				}
			} else {
				this._isReadOnly = true;
				SetNull(Fields.Chroma_required);
			}
			if (HasField(_internalNameDictionary[Fields.Requires_channel_item], dr)) {
				if(dr[_internalNameDictionary[Fields.Requires_channel_item]] == System.DBNull.Value) {
					SetNull(Fields.Requires_channel_item);
				} else {
					this.Requires_channel_item = (long)dr[_internalNameDictionary[Fields.Requires_channel_item]];
					UnsetNull(Fields.Requires_channel_item);
				}
			} else {
				this._isReadOnly = true;
				SetNull(Fields.Requires_channel_item);
			}
			
			// The snapshot is taken from the filled values so that a later Save can detect changes
			// made in the database since this fill.
			if( _concurrency != ConcurrencyOptions.Ignore ) {
				_concurrencyArray = GetSerializedObject(this);
			}
		}

		/// <summary>
		/// Does a linear scan with case-sensitive name matching. A column aliased with different
		/// casing is treated as absent.
		/// </summary>
		protected bool HasField(string fieldName, SqliteDataReader reader) {
			for(int i = 0; i < reader.FieldCount; i++) {
				if(reader.GetName(i) == fieldName) {
					return true;
				}
			}
			return false;
		}
		
		protected bool HasField(string fieldName, DataRow row) {
			return (row.Table.Columns.Contains(fieldName));
		}
		
		protected void Get(long id, List<Fields> fields) {
			// The key column is always selected first because the reader loop below reads "id"
			// unconditionally. With a field list like [Name], the query becomes "SELECT
			// [id],[name] FROM [video_type] WHERE id=5". Listing Fields.Id as well selects the id
			// column twice.
			string fieldNamesToSelect = "[id],";
			if(fields == null || fields.Count == 0) {
				fieldNamesToSelect = "*";
			} else {
				foreach(Fields field in fields) {
					fieldNamesToSelect += "[" + _internalNameDictionary[field] + "],";
				}
				// Strips the trailing comma left after the last bracketed name.
				fieldNamesToSelect = fieldNamesToSelect.TrimEnd(',');
			}
			string sql = "SELECT "+ fieldNamesToSelect + " FROM [video_type] WHERE id=" + id;
			SqliteConnection myConn = DAO.SingletonConnection.getConnection(_connectionString);
			using (SqliteCommand myCommand = new SqliteCommand())
			{
				myCommand.CommandType = CommandType.Text;
				myCommand.CommandText = sql;
				myCommand.Connection = myConn;
				using (SqliteDataReader dr = myCommand.ExecuteReader())
				{
					// Checked before the read loop so that an unknown id throws instead of leaving
					// the object at its defaults.
					if (!dr.HasRows)
					{
						throw new DAO.RowNotFoundException("video_type: Could not find row with id of " + id);
					}
					while (dr.Read())
					{
						this.Id = (long)dr["id"];
						UnsetNull(Fields.Id);
						// Columns not selected are flagged null, the same as SQL NULL. Together
						// with the read-only flag set in the constructor, this keeps a partially
						// loaded row from being saved unless the save is forced.
						if (!HasField("name", dr) || dr.IsDBNull(dr.GetOrdinal("name")))
						{
							SetNull(Fields.Name);
						}
						else
						{
							this.Name = (string)dr["name"];
							// Trailing whitespace is removed on load. A name stored with trailing
							// spaces therefore reads back shorter, and is written back shorter on
							// the next save.
							this.Name = this.Name.TrimEnd();
							UnsetNull(Fields.Name);
						}
						if (!HasField("channel_type", dr) || dr.IsDBNull(dr.GetOrdinal("channel_type")))
						{
							SetNull(Fields.Channel_type);
						}
						else
						{
							this.Channel_type = (long)dr["channel_type"];
							UnsetNull(Fields.Channel_type);
						}
						if (!HasField("max_videos_per_item", dr) || dr.IsDBNull(dr.GetOrdinal("max_videos_per_item")))
						{
							SetNull(Fields.Max_videos_per_item);
						}
						else
						{
							this.Max_videos_per_item = (long)dr["max_videos_per_item"];
							UnsetNull(Fields.Max_videos_per_item);
						}
						if (!HasField("best_sound_set", dr) || dr.IsDBNull(dr.GetOrdinal("best_sound_set")))
						{
							SetNull(Fields.Best_sound_set);
						}
						else
						{
							this.Best_sound_set = (long)dr["best_sound_set"];
							UnsetNull(Fields.Best_sound_set);
						}
						if (!HasField("best_background_music", dr) || dr.IsDBNull(dr.GetOrdinal("best_background_music")))
						{
							SetNull(Fields.Best_background_music);
						}
						else
						{
							this.Best_background_music = (long)dr["best_background_music"];
							UnsetNull(Fields.Best_background_music);
						}
						if (!HasField("chroma_required", dr) || dr.IsDBNull(dr.GetOrdinal("chroma_required")))
						{
							SetNull(Fields.Chroma_required);
						}
						else
						{
							this.Chroma_required = (long)dr["chroma_required"];
							UnsetNull(Fields.Chroma_required);
						}
						if (!HasField("requires_channel_item", dr) || dr.IsDBNull(dr.GetOrdinal("requires_channel_item")))
						{
							SetNull(Fields.Requires_channel_item);
						}
						else
						{
							this.Requires_channel_item = (long)dr["requires_channel_item"];
							UnsetNull(Fields.Requires_channel_item);
						}
					}
				
					// The snapshot is taken only after every field is set. Setters mark the object
					// dirty, but this snapshot reflects the loaded values.
					if( _concurrency != ConcurrencyOptions.Ignore ) {
						_concurrencyArray = GetSerializedObject(this);
					}
				}
			}
		}
		
		private void Get(long id) {
			Get(id, null);
		}
		
		private void UnsetNull(Fields field) {
			_nullDictionary[field] = false;	
		}

		/// <summary>
		/// This method sets the value of a field to SQL NULL in the database.
		/// </summary>
		/// <param name="field">Corresponding field of database to use SQL null in.</param>
		public void SetNull(Fields field) {
			// Marks the object dirty, so Save writes the field. Null numeric fields are stored as
			// 0 and a null Name as an empty string.
			_isDirty = true;
			_nullDictionary[field] = true;
		}

		/// <summary>
		/// Indicates if a particular field is actually set to SQL NULL in the database.
		/// </summary>
		/// <param name="field">Corresponding field of database to test</param>
		/// <returns>True if null, false if not null</returns>
		public bool IsNull(Fields field) {
			return _nullDictionary[field];
		}		

		

		
		private void ResetToDefault() {
			this._nullDictionary[Fields.Name] = true; 
			this._nullDictionary[Fields.Channel_type] = true; 
			this._nullDictionary[Fields.Max_videos_per_item] = true; 
			this._nullDictionary[Fields.Best_sound_set] = true; 
			this._nullDictionary[Fields.Best_background_music] = true; 
			this._nullDictionary[Fields.Chroma_required] = true; 
			this._nullDictionary[Fields.Requires_channel_item] = true; 
			this._oldPrimaryKeyValue = this._id;
		
		}
		
		/// <summary>
		/// This method deletes the current row from the database.
		/// Note: For deleting multiple records, consider using DeleteBySqlStatement instead.
		/// </summary>
		public void Delete() { 
			// The id is a long, so concatenating it into the SQL cannot inject text. Deleting a
			// missing id simply affects no rows.
			string sql = "DELETE FROM [video_type] WHERE [id]=" + this._id;
			SqliteConnection myConn = DAO.SingletonConnection.getConnection(_connectionString);
			using (SqliteCommand iCommand = new SqliteCommand())
			{
				iCommand.Connection = myConn;
				iCommand.CommandType = CommandType.Text;
				iCommand.CommandText = sql;
				iCommand.ExecuteNonQuery();
			}
			
			// Flags every field except Id as null and resets the update key. _id keeps the deleted
			// row's value, so calling Delete again issues the same DELETE, which matches nothing.
			this.ResetToDefault(); //prevent future deletion
			this._isDirty = false; //makes future updates impossible
			// If the object is changed and saved after deletion, it is inserted as a new row with
			// a new id instead of updating the deleted one.
			this._isUpdate = false;
		}

		/// <summary>
		/// Saves current state of this row object to the database, either by an INSERT or an UPDATE.  Use
		/// insert if the row is new, and update if you are changing a non-key field for a prior record.
		/// This method keeps track of whether or not you changed your data, so if you don't change any data
		/// it won't do anything.
		/// </summary>
		public void Save() {
			Save(false);
		}
		
		/// <summary>
		/// Same as save, except that a forced save also writes a row that was only partially loaded.
		/// </summary>
		/// <param name="forceSave">Force save even when the row is in a read-only state</param>
		public void Save(bool forceSave) {
			
			// A new object with nothing set is not dirty, so Save does nothing and no empty row is
			// inserted.
			if (!_isDirty) { 
				return;
			}
			
			// A row loaded with a chosen field list, or filled from a DataRow missing columns, has
			// unloaded fields flagged null. A forced save writes those fields as 0 or an empty
			// string, overwriting whatever the database held.
			if(_isReadOnly && !forceSave) {
				throw new DAO.ReadOnlyException("video_type is in a read-only state because only partial fields have been loaded!");
			}

			if (!_isUpdate) {
				// insert new row in database and read id
				SqliteConnection myConn = DAO.SingletonConnection.getConnection(_connectionString);
				using (SqliteCommand icommand = new SqliteCommand())
				{
					icommand.Connection = myConn;
					icommand.CommandType = CommandType.Text;
					// The insert and the key read run as one command on the same connection.
					// last_insert_rowid() returns the new row's id as a long, which the cast on
					// the next-but-one line relies on. Id itself is not inserted, so any Id set
					// before saving is replaced by the generated one.
					icommand.CommandText = "INSERT INTO [video_type] ([best_background_music],[best_sound_set],[channel_type],[chroma_required],[max_videos_per_item],[name],[requires_channel_item]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7); SELECT last_insert_rowid();";
					// A field flagged as null is written as 0, or as an empty string for Name,
					// never as SQL NULL. After a save and reload, a null Name therefore comes back
					// as an empty string and no longer counts as null.
					icommand.Parameters.Add(IsNull(Fields.Best_background_music) ? new SqliteParameter("@val1", DbType.Int64) { Value = 0 } : new SqliteParameter("@val1", DbType.Int64) { Value = _best_background_music});
					icommand.Parameters.Add(IsNull(Fields.Best_sound_set) ? new SqliteParameter("@val2", DbType.Int64) { Value = 0 } : new SqliteParameter("@val2", DbType.Int64) { Value = _best_sound_set});
					icommand.Parameters.Add(IsNull(Fields.Channel_type) ? new SqliteParameter("@val3", DbType.Int64) { Value = 0 } : new SqliteParameter("@val3", DbType.Int64) { Value = _channel_type});
					icommand.Parameters.Add(IsNull(Fields.Chroma_required) ? new SqliteParameter("@val4", DbType.Int64) { Value = 0 } : new SqliteParameter("@val4", DbType.Int64) { Value = _chroma_required});
					icommand.Parameters.Add(IsNull(Fields.Max_videos_per_item) ? new SqliteParameter("@val5", DbType.Int64) { Value = 0 } : new SqliteParameter("@val5", DbType.Int64) { Value = _max_videos_per_item});
					icommand.Parameters.Add(IsNull(Fields.Name) ? new SqliteParameter("@val6", DbType.String) { Value = string.Empty } : new SqliteParameter("@val6", DbType.String) { Value = _name});
					icommand.Parameters.Add(IsNull(Fields.Requires_channel_item) ? new SqliteParameter("@val7", DbType.Int64) { Value = 0 } : new SqliteParameter("@val7", DbType.Int64) { Value = _requires_channel_item});
					object obj = icommand.ExecuteScalar();
					this._id =(long)obj;
					_oldPrimaryKeyValue = this._id;

					this._isUpdate = true; //make sure no double inserts
					this._isDirty = false; //ignore any future Save() calls unless values change
				
					if( _concurrency != ConcurrencyOptions.Ignore ) {
						_concurrencyArray = GetSerializedObject(this);
					}
					
				}
			} else {	
				// update existing row
				SqliteConnection myConn = DAO.SingletonConnection.getConnection(_connectionString);
				using (SqliteCommand iCommand = new SqliteCommand())
				{
					iCommand.Connection = myConn;
					iCommand.CommandType = CommandType.Text;
					iCommand.CommandText = "UPDATE [video_type] SET [best_background_music]=@val1,[best_sound_set]=@val2,[channel_type]=@val3,[chroma_required]=@val4,[max_videos_per_item]=@val5,[name]=@val6,[requires_channel_item]=@val7 WHERE id=@val8";
					iCommand.Parameters.Add(IsNull(Fields.Best_background_music) ? new SqliteParameter("@val1", DbType.Int64) { Value = 0 } : new SqliteParameter("@val1", DbType.Int64) { Value = _best_background_music});
					iCommand.Parameters.Add(IsNull(Fields.Best_sound_set) ? new SqliteParameter("@val2", DbType.Int64) { Value = 0 } : new SqliteParameter("@val2", DbType.Int64) { Value = _best_sound_set});
					iCommand.Parameters.Add(IsNull(Fields.Channel_type) ? new SqliteParameter("@val3", DbType.Int64) { Value = 0 } : new SqliteParameter("@val3", DbType.Int64) { Value = _channel_type});
					iCommand.Parameters.Add(IsNull(Fields.Chroma_required) ? new SqliteParameter("@val4", DbType.Int64) { Value = 0 } : new SqliteParameter("@val4", DbType.Int64) { Value = _chroma_required});
					iCommand.Parameters.Add(IsNull(Fields.Max_videos_per_item) ? new SqliteParameter("@val5", DbType.Int64) { Value = 0 } : new SqliteParameter("@val5", DbType.Int64) { Value = _max_videos_per_item});
					iCommand.Parameters.Add(IsNull(Fields.Name) ? new SqliteParameter("@val6", DbType.String) { Value = string.Empty } : new SqliteParameter("@val6", DbType.String) { Value = _name});
					iCommand.Parameters.Add(IsNull(Fields.Requires_channel_item) ? new SqliteParameter("@val7", DbType.Int64) { Value = 0 } : new SqliteParameter("@val7", DbType.Int64) { Value = _requires_channel_item});
					// The WHERE clause uses the key this row was loaded or inserted with, not the
					// current Id. Id has a protected setter, so a subclass can change it, and this
					// update then moves the old row to the new values. The old key is replaced
					// after the write succeeds.
					iCommand.Parameters.AddWithValue("@val8", _oldPrimaryKeyValue);

					// The concurrency check runs after the parameters are built but before the
					// write. If it fails, the database is left untouched and this object stays
					// dirty.
					if( _concurrency != ConcurrencyOptions.Ignore ) {
						if( !IsDataEqual()) {
							throw new DAO.OutOfSyncException("video_type: Row is out of sync with database! Changes not written to database!");
						}
					}
					iCommand.ExecuteNonQuery();
					// After the update, the current Id becomes the key used by later updates and
					// concurrency reloads.
					_oldPrimaryKeyValue = this._id;

					this._isUpdate = true; //make sure no double inserts
					this._isDirty = false; //ignore any future Save() calls unless values change
					if( _concurrency != ConcurrencyOptions.Ignore ) {
						_concurrencyArray = GetSerializedObject(this);
					}
					
				}
			}
		}

		/// <summary>
		/// Returns all records from the database as a DataTable.
		/// </summary>
		/// <returns>DataTable contianing all records</returns>
		internal static DataTable GetAll()
		{
			return GetBySqlStatement("SELECT * FROM [video_type]");
		}

		

		

		/// <summary>
		/// Returns a DataTable based on the passed in SQL statement.  You may specify
		/// any number of strings and integer parameters.  Strings may be wrapped in 
		/// quotes '{0}' and integers need no quotes {0} where integer values
		/// are the number in your parameter order.
		/// You may also identify objects, and primitive data types will be converted into strings
		/// before being put into the SQL statement.
		/// </summary>
		/// <param name="sql">SQL statement using optional parameter list</param>
		/// <param name="sqlParams">0, 1, or more parameters to be included into SQL</param>
		/// <returns>Data table containing resulting records</returns>
		internal static DataTable GetBySqlStatement(string sql, params object[] sqlParams) {	
			// paramNum counts every argument, while sqlParamNum counts only strings. With ("...
			// '{0}' AND x={1} AND y='{2}'", "a", 5, "b"), {0} becomes @val1, {1} becomes 5, and
			// {2} becomes @val2.
			int paramNum = 0;
			int sqlParamNum = 1;
			Dictionary<string, string> myParams = new Dictionary<string, string>();
			foreach(object item in sqlParams) {
				if(item is string) {				
					// The quoted form is replaced before the bare form. If the order is reversed,
					// the inner {n} is rewritten first and the surrounding quotes turn @valN into
					// a string literal.
					sql = sql.Replace("'{" + paramNum + "}'", "@val" + sqlParamNum);
					sql = sql.Replace("{" + paramNum + "}", "@val" + sqlParamNum);
					myParams.Add("@val" + sqlParamNum, (string)item);
					sqlParamNum++;
				} else {
					// Non-string arguments are spliced in as text via ToString, so only strings
					// are bound as parameters. A null argument throws here.
					sql = sql.Replace("{" + paramNum + "}", item.ToString());
				}
				paramNum ++;
			}
			
			SqliteConnection myConn = DAO.SingletonConnection.getConnection(Universal.GetConnectionString());
			using (SqliteCommand icommand = new SqliteCommand()) {
				icommand.Connection = myConn;
				icommand.CommandType = CommandType.Text;
				icommand.CommandText = sql;
			
				foreach(KeyValuePair<string, string> param in myParams) {
					icommand.Parameters.AddWithValue(param.Key, param.Value);
				}
				
				using (var iAdapt = new SqliteDataAdapter()) {
					using (var objdataset = new DataSet()) {
						iAdapt.SelectCommand = icommand;
						iAdapt.Fill(objdataset);
						// Returns the first result set when the statement produced one. This
						// method returns null when the statement produced no result set.
						if (objdataset.Tables.Count > 0) {
							return objdataset.Tables[0];
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Builds a byte snapshot of all eight column values in a fixed order: Id, Name,
		/// Channel_type, Max_videos_per_item, Best_sound_set, Best_background_music,
		/// Chroma_required, Requires_channel_item. IsDataEqual compares two snapshots byte for
		/// byte, so both sides must go through this same method and the field order here must not
		/// change between the two calls.
		/// </summary>
		private byte[] GetSerializedObject(Video_type cls) {
			// Each long becomes 8 bytes from BinaryWriter. Name is taken as it reads back from
			// the database: a null Name as an empty string, with trailing whitespace removed. It
			// becomes a length prefix followed by the UTF-8 text. For example, Name
			// "abc" with seven long fields gives 1 + 3 + 7 * 8 = 60 bytes in total.
			byte[] serializedIdColumn = ObjectToByteArray(cls.Id);byte[] serializedNameColumn = ObjectToByteArray(cls.IsNull(Fields.Name) || cls.Name == null ? string.Empty : cls.Name.TrimEnd());byte[] serializedChannel_typeColumn = ObjectToByteArray(cls.Channel_type);byte[] serializedMax_videos_per_itemColumn = ObjectToByteArray(cls.Max_videos_per_item);byte[] serializedBest_sound_setColumn = ObjectToByteArray(cls.Best_sound_set);byte[] serializedBest_background_musicColumn = ObjectToByteArray(cls.Best_background_music);byte[] serializedChroma_requiredColumn = ObjectToByteArray(cls.Chroma_required);byte[] serializedRequires_channel_itemColumn = ObjectToByteArray(cls.Requires_channel_item);
		    byte[] serializedObject = new byte[ serializedIdColumn.Length + serializedNameColumn.Length + serializedChannel_typeColumn.Length + serializedMax_videos_per_itemColumn.Length + serializedBest_sound_setColumn.Length + serializedBest_background_musicColumn.Length + serializedChroma_requiredColumn.Length + serializedRequires_channel_itemColumn.Length ];

		    // Each column is copied at an offset equal to the summed lengths of all columns before
		    // it. Because Name sits second and varies in length, every later column's offset
		    // shifts with the length of Name.
		    System.Array.Copy(serializedIdColumn, 0, serializedObject, 0, serializedIdColumn.Length );System.Array.Copy(serializedNameColumn, 0, serializedObject, 0 + serializedIdColumn.Length, serializedNameColumn.Length );System.Array.Copy(serializedChannel_typeColumn, 0, serializedObject, 0 + serializedIdColumn.Length + serializedNameColumn.Length, serializedChannel_typeColumn.Length );System.Array.Copy(serializedMax_videos_per_itemColumn, 0, serializedObject, 0 + serializedIdColumn.Length + serializedNameColumn.Length + serializedChannel_typeColumn.Length, serializedMax_videos_per_itemColumn.Length );System.Array.Copy(serializedBest_sound_setColumn, 0, serializedObject, 0 + serializedIdColumn.Length + serializedNameColumn.Length + serializedChannel_typeColumn.Length + serializedMax_videos_per_itemColumn.Length, serializedBest_sound_setColumn.Length );System.Array.Copy(serializedBest_background_musicColumn, 0, serializedObject, 0 + serializedIdColumn.Length + serializedNameColumn.Length + serializedChannel_typeColumn.Length + serializedMax_videos_per_itemColumn.Length + serializedBest_sound_setColumn.Length, serializedBest_background_musicColumn.Length );System.Array.Copy(serializedChroma_requiredColumn, 0, serializedObject, 0 + serializedIdColumn.Length + serializedNameColumn.Length + serializedChannel_typeColumn.Length + serializedMax_videos_per_itemColumn.Length + serializedBest_sound_setColumn.Length + serializedBest_background_musicColumn.Length, serializedChroma_requiredColumn.Length );System.Array.Copy(serializedRequires_channel_itemColumn, 0, serializedObject, 0 + serializedIdColumn.Length + serializedNameColumn.Length + serializedChannel_typeColumn.Length + serializedMax_videos_per_itemColumn.Length + serializedBest_sound_setColumn.Length + serializedBest_background_musicColumn.Length + serializedChroma_requiredColumn.Length, serializedRequires_channel_itemColumn.Length );
		    
		    return serializedObject;
		}
		
		/// <summary>
		/// Reloads the row by the current Id through a fresh object and compares it against the
		/// snapshot taken at the last load or save. A shorter or longer array means some value
		/// differs, so the lengths are checked first. The reload goes through the Id constructor,
		/// so a missing row throws RowNotFoundException instead of returning false.
		/// </summary>
		protected bool IsDataEqual() {
			DAO.Video_type dbObject = new DAO.Video_type(this.Id);
			
			// This is only non-null when the concurrency option was not Ignore at load or save
			// time. Save only calls this method under that same condition, so the snapshot is set
			// by then, unless the object was never loaded or saved.
			byte[] concurrencyArray = _concurrencyArray;
			byte[] dbObjectArray = GetSerializedObject(dbObject);

		    if (concurrencyArray.Length != dbObjectArray.Length) {
		        return false;
		    }
		    
		    for (int i=0; i<concurrencyArray.Length; i++) {
		        if (concurrencyArray[i] != dbObjectArray[i]) {
		            return false;
		        }
		    }

		    return true;
		}
		
		/// <summary>
		/// Converts an object to its binary representation in the form of a byte array.  This can
		/// be used for comparing if two objects are identical in their attribute values.
		/// </summary>
		/// <param name="obj">Object to convert to byte array</param>
		/// <returns>Byte array representation of passed in object</returns>
		private byte[] ObjectToByteArray(object obj) {
			// A null value contributes zero bytes, while an empty string still writes a one-byte
			// length prefix.
			if(obj == null) {
				return new byte[0];
			}
		    using (MemoryStream ms = new MemoryStream()) {
		        using (BinaryWriter bw = new BinaryWriter(ms)) {
		            if (obj is long) {
		                bw.Write((long)obj);
		            } else {
		                bw.Write(obj.ToString());
		            }
		        }
		        return ms.ToArray();
		    }
		}

		#endregion
	}
}
