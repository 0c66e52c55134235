/*
 * Maps one row of the SQLite table gaming_game_default onto an abstract object with typed
 * properties, a NULL flag per field, and load, save and delete operations. Constructors either
 * start a blank record to be inserted, load one by id (all columns or a chosen subset) through
 * Get, or copy one from a DataRow through Fill. Each constructor records the loaded key in
 * _oldPrimaryKeyValue so a later UPDATE targets that row. Property setters mark the object dirty
 * and clear the field's NULL flag. Save inserts while _isUpdate is false and updates afterwards,
 * and with a concurrency option other than Ignore it compares a byte snapshot of the fields
 * against a fresh read of the row before updating. Static helpers run SELECT statements into a
 * DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using Mono.Data.Sqlite; 
using DAO;
using Fields = DAO.Gaming_game_default.Fields;
using ConcurrencyOptions = DAO.Gaming_game_default.ConcurrencyOptions;
namespace DAOData
{
	/// <summary>
	/// Base for DAO.Gaming_game_default, the concrete type IsDataEqual instantiates and the source
	/// of the Fields and ConcurrencyOptions aliases; subclasses reach the database only through the
	/// protected constructors and the public Save, Delete and null-flag methods.
	/// </summary>
	[Serializable]
	public abstract class Gaming_game_default
	{
		/// <summary>
		/// The bare name is wrapped in brackets by hand in Get's SELECT and used in exception
		/// messages; the bracketed constant below is used by Delete, Save and GetAll.
		/// </summary>
		protected const string LayerGenTableName = "gaming_game_default";
		protected const string LayerGenTableNameDelimited = "[gaming_game_default]";

		private const string LayerGenFieldNames = "[anounce_date],[hype],[id_genre],[id_platform],[launch_date],[name],[price],[rating],[retire_date],[trending_date_change],[trending_decrease],[trending_grow],[trending_start]";
		/// <summary>
		/// Thirteen placeholders, one per column above; adding a column means extending both
		/// strings and both parameter blocks in Save together.
		/// </summary>
		private const string LayerGenValueNames = "@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9,@val10,@val11,@val12,@val13";
		
		/// <summary>
		/// Used unbracketed in the WHERE clauses of Get and of the UPDATE, and as the column name
		/// for Fields.Id in every constructor's name map.
		/// </summary>
		protected const string LayerGenPrimaryKey = "id";
		
		/// <summary>
		/// Raw values only; long and float cannot hold NULL, so whether a field counts as NULL
		/// lives in _nullDictionary, and these keep their last value (0 after construction) while
		/// flagged.
		/// </summary>
		private long _id;
		private string _name;
		private long _id_genre;
		private long _id_platform;
		private float _anounce_date;
		private float _launch_date;
		private float _retire_date;
		private long _hype;
		private long _rating;
		private float _trending_start;
		private float _trending_grow;
		private float _trending_decrease;
		private float _trending_date_change;
		private float _price;
		
		/// <summary>
		/// Set by every property setter and by SetNull; while false, Save returns without touching
		/// the database. Loaders clear it after assigning through the setters.
		/// </summary>
		private bool _isDirty;

		/// <summary>
		/// Copied from ConnectionString in every constructor body; the field initializer on the
		/// next line has already run by then, so this is never empty when the constructor finishes.
		/// </summary>
		private readonly string _connectionString;
		private readonly string ConnectionString = Universal.GetConnectionString();
		/// <summary>
		/// Chooses Save's branch: false inserts a new row, true updates the row at
		/// _oldPrimaryKeyValue. The id and DataRow constructors and a successful insert set it
		/// true; Delete sets it false so a later Save inserts again.
		/// </summary>
		protected bool _isUpdate;
		/// <summary>
		/// True when only part of the row was loaded: a non-empty field list in the constructor, or
		/// any column absent from the DataRow given to Fill. Save refuses to write while it is set
		/// unless forceSave is passed.
		/// </summary>
		private bool _isReadOnly;
		/// <summary>
		/// Byte snapshot from GetSerializedObject, taken after each load or save only when
		/// _concurrency is not Ignore; IsDataEqual compares it with a fresh read of the row.
		/// </summary>
		private Byte[] _concurrencyArray;
		private readonly ConcurrencyOptions _concurrency;
		/// <summary>
		/// One entry per field; every constructor starts all fourteen at true, and loaders and
		/// setters clear them. Save writes 0, 0.0f or an empty string for any field still flagged.
		/// </summary>
		private readonly Dictionary<Fields, bool> _nullDictionary;
		/// <summary>
		/// Maps each field to its column name; Fill looks up DataRow columns through it and Get
		/// builds the partial SELECT list from it.
		/// </summary>
		private readonly Dictionary<Fields, string> _internalNameDictionary;
		private long _oldPrimaryKeyValue = new long();
		
		/// <summary>
		/// Blank record for insertion: _isUpdate false means the first Save runs INSERT, and
		/// concurrency is Ignore so no snapshot is ever taken.
		/// </summary>
		protected Gaming_game_default()
		{
			_concurrency = ConcurrencyOptions.Ignore;
			_isUpdate = false;
			_isDirty = false;
			_isReadOnly = false;
			_connectionString = ConnectionString;
			// Capacity 14 matches the field count; all flags start true so an unassigned field is
			// written as a default on insert.
			_nullDictionary = new Dictionary<Fields, bool>
			(
				14
			)
			{{
				Fields.Id,
				true
			},{
				Fields.Name,
				true
			},{
				Fields.Id_genre,
				true
			},{
				Fields.Id_platform,
				true
			},{
				Fields.Anounce_date,
				true
			},{
				Fields.Launch_date,
				true
			},{
				Fields.Retire_date,
				true
			},{
				Fields.Hype,
				true
			},{
				Fields.Rating,
				true
			},{
				Fields.Trending_start,
				true
			},{
				Fields.Trending_grow,
				true
			},{
				Fields.Trending_decrease,
				true
			},{
				Fields.Trending_date_change,
				true
			},{
				Fields.Price,
				true
			}};
			_internalNameDictionary = new Dictionary<Fields, string>
			(
				14
			)
			{{
				Fields.Id,
				LayerGenPrimaryKey
			},{
				Fields.Name,
				"name"
			},{
				Fields.Id_genre,
				"id_genre"
			},{
				Fields.Id_platform,
				"id_platform"
			},{
				Fields.Anounce_date,
				"anounce_date"
			},{
				Fields.Launch_date,
				"launch_date"
			},{
				Fields.Retire_date,
				"retire_date"
			},{
				Fields.Hype,
				"hype"
			},{
				Fields.Rating,
				"rating"
			},{
				Fields.Trending_start,
				"trending_start"
			},{
				Fields.Trending_grow,
				"trending_grow"
			},{
				Fields.Trending_decrease,
				"trending_decrease"
			},{
				Fields.Trending_date_change,
				"trending_date_change"
			},{
				Fields.Price,
				"price"
			}};
			// _id is still 0 at this point, so the stored old key is 0 until an insert replaces
			// it.
			_oldPrimaryKeyValue = _id;
		}
		
		/// <summary>
		/// Loads the full row by id; Get throws RowNotFoundException when no row matches, so
		/// construction fails rather than yielding a half-filled object.
		/// </summary>
		protected Gaming_game_default(long id)
		{
			_concurrency = ConcurrencyOptions.Ignore;
			_isUpdate = true;
			_isDirty = false;
			_isReadOnly = false;
			_connectionString = ConnectionString;
			// Both dictionaries are built before Get so the flags Get writes replace the all-true
			// defaults instead of being overwritten by them.
			_nullDictionary = new Dictionary<Fields, bool>
			(
				14
			)
			{{
				Fields.Id,
				true
			},{
				Fields.Name,
				true
			},{
				Fields.Id_genre,
				true
			},{
				Fields.Id_platform,
				true
			},{
				Fields.Anounce_date,
				true
			},{
				Fields.Launch_date,
				true
			},{
				Fields.Retire_date,
				true
			},{
				Fields.Hype,
				true
			},{
				Fields.Rating,
				true
			},{
				Fields.Trending_start,
				true
			},{
				Fields.Trending_grow,
				true
			},{
				Fields.Trending_decrease,
				true
			},{
				Fields.Trending_date_change,
				true
			},{
				Fields.Price,
				true
			}};
			_internalNameDictionary = new Dictionary<Fields, string>
			(
				14
			)
			{{
				Fields.Id,
				LayerGenPrimaryKey
			},{
				Fields.Name,
				"name"
			},{
				Fields.Id_genre,
				"id_genre"
			},{
				Fields.Id_platform,
				"id_platform"
			},{
				Fields.Anounce_date,
				"anounce_date"
			},{
				Fields.Launch_date,
				"launch_date"
			},{
				Fields.Retire_date,
				"retire_date"
			},{
				Fields.Hype,
				"hype"
			},{
				Fields.Rating,
				"rating"
			},{
				Fields.Trending_start,
				"trending_start"
			},{
				Fields.Trending_grow,
				"trending_grow"
			},{
				Fields.Trending_decrease,
				"trending_decrease"
			},{
				Fields.Trending_date_change,
				"trending_date_change"
			},{
				Fields.Price,
				"price"
			}};
			Get(id);
			// Taken after Get so the UPDATE key is the id actually read from the row.
			_oldPrimaryKeyValue = _id;
		}

		/// <summary>
		/// Partial load: a non-empty fields list selects only [id] plus those columns and makes the
		/// object read-only; null or an empty list selects every column and leaves it writable. For
		/// fields = [Name], the query becomes SELECT [id],[name] and the other twelve fields stay
		/// flagged NULL.
		/// </summary>
		protected Gaming_game_default(long id, List<Fields> fields)
		{
			_concurrency = ConcurrencyOptions.Ignore;
			_isUpdate = true;
			_isDirty = false;
			_isReadOnly = fields != null && fields.Count > 0;
			_connectionString = ConnectionString;
			_nullDictionary = new Dictionary<Fields, bool>
			(
				14
			)
			{{
				Fields.Id,
				true
			},{
				Fields.Name,
				true
			},{
				Fields.Id_genre,
				true
			},{
				Fields.Id_platform,
				true
			},{
				Fields.Anounce_date,
				true
			},{
				Fields.Launch_date,
				true
			},{
				Fields.Retire_date,
				true
			},{
				Fields.Hype,
				true
			},{
				Fields.Rating,
				true
			},{
				Fields.Trending_start,
				true
			},{
				Fields.Trending_grow,
				true
			},{
				Fields.Trending_decrease,
				true
			},{
				Fields.Trending_date_change,
				true
			},{
				Fields.Price,
				true
			}};
			_internalNameDictionary = new Dictionary<Fields, string>
			(
				14
			)
			{{
				Fields.Id,
				LayerGenPrimaryKey
			},{
				Fields.Name,
				"name"
			},{
				Fields.Id_genre,
				"id_genre"
			},{
				Fields.Id_platform,
				"id_platform"
			},{
				Fields.Anounce_date,
				"anounce_date"
			},{
				Fields.Launch_date,
				"launch_date"
			},{
				Fields.Retire_date,
				"retire_date"
			},{
				Fields.Hype,
				"hype"
			},{
				Fields.Rating,
				"rating"
			},{
				Fields.Trending_start,
				"trending_start"
			},{
				Fields.Trending_grow,
				"trending_grow"
			},{
				Fields.Trending_decrease,
				"trending_decrease"
			},{
				Fields.Trending_date_change,
				"trending_date_change"
			},{
				Fields.Price,
				"price"
			}};
			Get(id, fields);
			_oldPrimaryKeyValue = _id;
		}
		
		/// <summary>
		/// Builds the object from a DataRow, such as one from GetBySqlStatement, without querying.
		/// _isDirty is not set before Fill; it is cleared after, because Fill assigns through the
		/// setters.
		/// </summary>
		protected Gaming_game_default(DataRow dr)
		{
			_concurrency = ConcurrencyOptions.Ignore;
			_isUpdate = true;
			_isReadOnly = false;
			_connectionString = ConnectionString;
			_nullDictionary = new Dictionary<Fields, bool>
			(
				14
			)
			{{
				Fields.Id,
				true
			},{
				Fields.Name,
				true
			},{
				Fields.Id_genre,
				true
			},{
				Fields.Id_platform,
				true
			},{
				Fields.Anounce_date,
				true
			},{
				Fields.Launch_date,
				true
			},{
				Fields.Retire_date,
				true
			},{
				Fields.Hype,
				true
			},{
				Fields.Rating,
				true
			},{
				Fields.Trending_start,
				true
			},{
				Fields.Trending_grow,
				true
			},{
				Fields.Trending_decrease,
				true
			},{
				Fields.Trending_date_change,
				true
			},{
				Fields.Price,
				true
			}};
			_internalNameDictionary = new Dictionary<Fields, string>
			(
				14
			)
			{{
				Fields.Id,
				LayerGenPrimaryKey
			},{
				Fields.Name,
				"name"
			},{
				Fields.Id_genre,
				"id_genre"
			},{
				Fields.Id_platform,
				"id_platform"
			},{
				Fields.Anounce_date,
				"anounce_date"
			},{
				Fields.Launch_date,
				"launch_date"
			},{
				Fields.Retire_date,
				"retire_date"
			},{
				Fields.Hype,
				"hype"
			},{
				Fields.Rating,
				"rating"
			},{
				Fields.Trending_start,
				"trending_start"
			},{
				Fields.Trending_grow,
				"trending_grow"
			},{
				Fields.Trending_decrease,
				"trending_decrease"
			},{
				Fields.Trending_date_change,
				"trending_date_change"
			},{
				Fields.Price,
				"price"
			}};
			Fill(dr);
			// Fill assigns through the property setters, which set _isDirty; clearing it here
			// means a freshly copied row is not written back by Save.
			_isDirty = false;
			_oldPrimaryKeyValue = _id;
		}

		/// <summary>
		/// Blank record with a chosen concurrency option; no snapshot exists until the first Save
		/// inserts the row and takes one.
		/// </summary>
		protected Gaming_game_default(ConcurrencyOptions concurrency)
		{
			_concurrency = concurrency;
			_isUpdate = false;
			_isDirty = false;
			_isReadOnly = false;
			_connectionString = ConnectionString;
			_nullDictionary = new Dictionary<Fields, bool>
			(
				14
			)
			{{
				Fields.Id,
				true
			},{
				Fields.Name,
				true
			},{
				Fields.Id_genre,
				true
			},{
				Fields.Id_platform,
				true
			},{
				Fields.Anounce_date,
				true
			},{
				Fields.Launch_date,
				true
			},{
				Fields.Retire_date,
				true
			},{
				Fields.Hype,
				true
			},{
				Fields.Rating,
				true
			},{
				Fields.Trending_start,
				true
			},{
				Fields.Trending_grow,
				true
			},{
				Fields.Trending_decrease,
				true
			},{
				Fields.Trending_date_change,
				true
			},{
				Fields.Price,
				true
			}};
			_internalNameDictionary = new Dictionary<Fields, string>
			(
				14
			)
			{{
				Fields.Id,
				LayerGenPrimaryKey
			},{
				Fields.Name,
				"name"
			},{
				Fields.Id_genre,
				"id_genre"
			},{
				Fields.Id_platform,
				"id_platform"
			},{
				Fields.Anounce_date,
				"anounce_date"
			},{
				Fields.Launch_date,
				"launch_date"
			},{
				Fields.Retire_date,
				"retire_date"
			},{
				Fields.Hype,
				"hype"
			},{
				Fields.Rating,
				"rating"
			},{
				Fields.Trending_start,
				"trending_start"
			},{
				Fields.Trending_grow,
				"trending_grow"
			},{
				Fields.Trending_decrease,
				"trending_decrease"
			},{
				Fields.Trending_date_change,
				"trending_date_change"
			},{
				Fields.Price,
				"price"
			}};
			_oldPrimaryKeyValue = _id;
		}

		/// <summary>
		/// Same as the id constructor but with a concurrency option; when it is not Ignore, Get
		/// also stores the snapshot that later guards Save.
		/// </summary>
		protected Gaming_game_default(long id, ConcurrencyOptions concurrency)
		{
			_concurrency = concurrency;
			_isUpdate = true;
			_isDirty = false;
			_isReadOnly = false;
			_connectionString = ConnectionString;
			_nullDictionary = new Dictionary<Fields, bool>
			(
				14
			)
			{{
				Fields.Id,
				true
			},{
				Fields.Name,
				true
			},{
				Fields.Id_genre,
				true
			},{
				Fields.Id_platform,
				true
			},{
				Fields.Anounce_date,
				true
			},{
				Fields.Launch_date,
				true
			},{
				Fields.Retire_date,
				true
			},{
				Fields.Hype,
				true
			},{
				Fields.Rating,
				true
			},{
				Fields.Trending_start,
				true
			},{
				Fields.Trending_grow,
				true
			},{
				Fields.Trending_decrease,
				true
			},{
				Fields.Trending_date_change,
				true
			},{
				Fields.Price,
				true
			}};
			_internalNameDictionary = new Dictionary<Fields, string>
			(
				14
			)
			{{
				Fields.Id,
				LayerGenPrimaryKey
			},{
				Fields.Name,
				"name"
			},{
				Fields.Id_genre,
				"id_genre"
			},{
				Fields.Id_platform,
				"id_platform"
			},{
				Fields.Anounce_date,
				"anounce_date"
			},{
				Fields.Launch_date,
				"launch_date"
			},{
				Fields.Retire_date,
				"retire_date"
			},{
				Fields.Hype,
				"hype"
			},{
				Fields.Rating,
				"rating"
			},{
				Fields.Trending_start,
				"trending_start"
			},{
				Fields.Trending_grow,
				"trending_grow"
			},{
				Fields.Trending_decrease,
				"trending_decrease"
			},{
				Fields.Trending_date_change,
				"trending_date_change"
			},{
				Fields.Price,
				"price"
			}};
			Get(id);
			_oldPrimaryKeyValue = _id;
		}

		/// <summary>
		/// Partial load with a concurrency option; the snapshot, if taken, still covers all fields,
		/// including ones not loaded and left at 0.
		/// </summary>
		protected Gaming_game_default(long id, List<Fields> fields, ConcurrencyOptions concurrency)
		{
			_concurrency = concurrency;
			_isUpdate = true;
			_isDirty = false;
			_isReadOnly = fields != null && fields.Count > 0;
			_connectionString = ConnectionString;
			_nullDictionary = new Dictionary<Fields, bool>
			(
				14
			)
			{{
				Fields.Id,
				true
			},{
				Fields.Name,
				true
			},{
				Fields.Id_genre,
				true
			},{
				Fields.Id_platform,
				true
			},{
				Fields.Anounce_date,
				true
			},{
				Fields.Launch_date,
				true
			},{
				Fields.Retire_date,
				true
			},{
				Fields.Hype,
				true
			},{
				Fields.Rating,
				true
			},{
				Fields.Trending_start,
				true
			},{
				Fields.Trending_grow,
				true
			},{
				Fields.Trending_decrease,
				true
			},{
				Fields.Trending_date_change,
				true
			},{
				Fields.Price,
				true
			}};
			_internalNameDictionary = new Dictionary<Fields, string>
			(
				14
			)
			{{
				Fields.Id,
				LayerGenPrimaryKey
			},{
				Fields.Name,
				"name"
			},{
				Fields.Id_genre,
				"id_genre"
			},{
				Fields.Id_platform,
				"id_platform"
			},{
				Fields.Anounce_date,
				"anounce_date"
			},{
				Fields.Launch_date,
				"launch_date"
			},{
				Fields.Retire_date,
				"retire_date"
			},{
				Fields.Hype,
				"hype"
			},{
				Fields.Rating,
				"rating"
			},{
				Fields.Trending_start,
				"trending_start"
			},{
				Fields.Trending_grow,
				"trending_grow"
			},{
				Fields.Trending_decrease,
				"trending_decrease"
			},{
				Fields.Trending_date_change,
				"trending_date_change"
			},{
				Fields.Price,
				"price"
			}};
			Get(id, fields);
			_oldPrimaryKeyValue = _id;
		}
		
		/// <summary>
		/// DataRow copy with a concurrency option; Fill takes the snapshot at its end when the
		/// option is not Ignore.
		/// </summary>
		protected Gaming_game_default(DataRow dr, ConcurrencyOptions concurrency)
		{
			_concurrency = concurrency;
			_isUpdate = true;
			_isReadOnly = false;
			_connectionString = ConnectionString;
			_nullDictionary = new Dictionary<Fields, bool>
			(
				14
			)
			{{
				Fields.Id,
				true
			},{
				Fields.Name,
				true
			},{
				Fields.Id_genre,
				true
			},{
				Fields.Id_platform,
				true
			},{
				Fields.Anounce_date,
				true
			},{
				Fields.Launch_date,
				true
			},{
				Fields.Retire_date,
				true
			},{
				Fields.Hype,
				true
			},{
				Fields.Rating,
				true
			},{
				Fields.Trending_start,
				true
			},{
				Fields.Trending_grow,
				true
			},{
				Fields.Trending_decrease,
				true
			},{
				Fields.Trending_date_change,
				true
			},{
				Fields.Price,
				true
			}};
			_internalNameDictionary = new Dictionary<Fields, string>
			(
				14
			)
			{{
				Fields.Id,
				LayerGenPrimaryKey
			},{
				Fields.Name,
				"name"
			},{
				Fields.Id_genre,
				"id_genre"
			},{
				Fields.Id_platform,
				"id_platform"
			},{
				Fields.Anounce_date,
				"anounce_date"
			},{
				Fields.Launch_date,
				"launch_date"
			},{
				Fields.Retire_date,
				"retire_date"
			},{
				Fields.Hype,
				"hype"
			},{
				Fields.Rating,
				"rating"
			},{
				Fields.Trending_start,
				"trending_start"
			},{
				Fields.Trending_grow,
				"trending_grow"
			},{
				Fields.Trending_decrease,
				"trending_decrease"
			},{
				Fields.Trending_date_change,
				"trending_date_change"
			},{
				Fields.Price,
				"price"
			}};
			Fill(dr);
			_isDirty = false;
			_oldPrimaryKeyValue = _id;
		}
		
		/// <summary>
		/// The setter is protected and marks the object dirty but leaves the NULL flag alone;
		/// loaders call UnsetNull(Fields.Id) themselves, and Save's insert writes _id directly,
		/// bypassing this setter.
		/// </summary>
		public virtual long Id
		{ 
			get
			{
				return _id;
			}
			protected set
			{
				_id = value;
				_isDirty = true;
			}
		}

		/// <summary>
		/// The only reference-typed field, so its setter alone can raise the NULL flag: assigning
		/// null flags it, and Save then writes an empty string.
		/// </summary>
		public virtual string Name
		{ 
			get
			{
				return _name;
			}
			set
			{ 
				_name = value;
				_isDirty = true;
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

		/// <summary>
		/// Like every value-typed setter below, this always clears the field's NULL flag; to store
		/// the default instead, call SetNull after assigning, since the reverse order clears the
		/// flag again.
		/// </summary>
		public virtual long Id_genre
		{ 
			get
			{
				return _id_genre;
			}
			set
			{ 
				_id_genre = value;
				_isDirty = true;
				UnsetNull(Fields.Id_genre);
			}
		}

		public virtual long Id_platform
		{ 
			get
			{
				return _id_platform;
			}
			set
			{ 
				_id_platform = value;
				_isDirty = true;
				UnsetNull(Fields.Id_platform);
			}
		}

		public virtual float Anounce_date
		{ 
			get
			{
				return _anounce_date;
			}
			set
			{ 
				_anounce_date = value;
				_isDirty = true;
				UnsetNull(Fields.Anounce_date);
			}
		}

		public virtual float Launch_date
		{ 
			get
			{
				return _launch_date;
			}
			set
			{ 
				_launch_date = value;
				_isDirty = true;
				UnsetNull(Fields.Launch_date);
			}
		}

		public virtual float Retire_date
		{ 
			get
			{
				return _retire_date;
			}
			set
			{ 
				_retire_date = value;
				_isDirty = true;
				UnsetNull(Fields.Retire_date);
			}
		}

		public virtual long Hype
		{ 
			get
			{
				return _hype;
			}
			set
			{ 
				_hype = value;
				_isDirty = true;
				UnsetNull(Fields.Hype);
			}
		}

		public virtual long Rating
		{ 
			get
			{
				return _rating;
			}
			set
			{ 
				_rating = value;
				_isDirty = true;
				UnsetNull(Fields.Rating);
			}
		}

		public virtual float Trending_start
		{ 
			get
			{
				return _trending_start;
			}
			set
			{ 
				_trending_start = value;
				_isDirty = true;
				UnsetNull(Fields.Trending_start);
			}
		}

		public virtual float Trending_grow
		{ 
			get
			{
				return _trending_grow;
			}
			set
			{ 
				_trending_grow = value;
				_isDirty = true;
				UnsetNull(Fields.Trending_grow);
			}
		}

		public virtual float Trending_decrease
		{ 
			get
			{
				return _trending_decrease;
			}
			set
			{ 
				_trending_decrease = value;
				_isDirty = true;
				UnsetNull(Fields.Trending_decrease);
			}
		}

		public virtual float Trending_date_change
		{ 
			get
			{
				return _trending_date_change;
			}
			set
			{ 
				_trending_date_change = value;
				_isDirty = true;
				UnsetNull(Fields.Trending_date_change);
			}
		}

		public virtual float Price
		{ 
			get
			{
				return _price;
			}
			set
			{ 
				_price = value;
				_isDirty = true;
				UnsetNull(Fields.Price);
			}
		}

	
		/// <summary>
		/// For every field, one of three cases holds: the column is missing from the row's table,
		/// so the object becomes read-only and the field is flagged NULL; the value is DBNull, so
		/// only the flag is set; or the value is converted and assigned. Integer columns are cast
		/// straight to long and must therefore be boxed Int64, while float columns pass through
		/// Convert.ToSingle and also accept double or string values.
		/// </summary>
		protected void Fill(DataRow dr)
		{
			// Columns are looked up by name through _internalNameDictionary, so a DataRow from any
			// query works as long as its column names match.
			if(HasField(_internalNameDictionary[Fields.Id], dr))
			{
					if(dr[_internalNameDictionary[Fields.Id]] == DBNull.Value)
					{
						SetNull(Fields.Id);
					}
					else
					{
						Id = (long) dr[_internalNameDictionary[Fields.Id]];
						UnsetNull(Fields.Id);
					}
			}
			else
			{
				// One absent column is enough to block a plain Save, because writing would
				// overwrite that column with a default.
				_isReadOnly = true;
				SetNull(Fields.Id);
			}
			if(HasField(_internalNameDictionary[Fields.Name], dr))
			{
					if(dr[_internalNameDictionary[Fields.Name]] == DBNull.Value)
					{
						SetNull(Fields.Name);
					}
					else
					{
						// The value is cast to string and then trimmed of trailing whitespace, so
						// "Abc  " is stored as "Abc"; both assignments go through the setter.
						Name = (string) dr[_internalNameDictionary[Fields.Name]];
						Name = Name.TrimEnd();
						UnsetNull(Fields.Name);
					}
			}
			else
			{
				_isReadOnly = true;
				SetNull(Fields.Name);
			}
			if(HasField(_internalNameDictionary[Fields.Id_genre], dr))
			{
					if(dr[_internalNameDictionary[Fields.Id_genre]] == DBNull.Value)
					{
						SetNull(Fields.Id_genre);
					}
					else
					{
						Id_genre = (long) dr[_internalNameDictionary[Fields.Id_genre]];
						UnsetNull(Fields.Id_genre);
					}
			}
			else
			{
				_isReadOnly = true;
				SetNull(Fields.Id_genre);
			}
			if(HasField(_internalNameDictionary[Fields.Id_platform], dr))
			{
					if(dr[_internalNameDictionary[Fields.Id_platform]] == DBNull.Value)
					{
						SetNull(Fields.Id_platform);
					}
					else
					{
						Id_platform = (long) dr[_internalNameDictionary[Fields.Id_platform]];
						UnsetNull(Fields.Id_platform);
					}
			}
			else
			{
				_isReadOnly = true;
				SetNull(Fields.Id_platform);
			}
			if(HasField(_internalNameDictionary[Fields.Anounce_date], dr))
			{
					if(dr[_internalNameDictionary[Fields.Anounce_date]] == DBNull.Value)
					{
						SetNull(Fields.Anounce_date);
					}
					else
					{
						// Convert.ToSingle narrows a double read from SQLite to float, so values
						// may lose precision relative to the stored REAL.
						Anounce_date = Convert.ToSingle(dr[_internalNameDictionary[Fields.Anounce_date]]);
						UnsetNull(Fields.Anounce_date);
					}
			}
			else
			{
				_isReadOnly = true;
				SetNull(Fields.Anounce_date);
			}
			if(HasField(_internalNameDictionary[Fields.Launch_date], dr))
			{
					if(dr[_internalNameDictionary[Fields.Launch_date]] == DBNull.Value)
					{
						SetNull(Fields.Launch_date);
					}
					else
					{
						Launch_date = Convert.ToSingle(dr[_internalNameDictionary[Fields.Launch_date]]);
						UnsetNull(Fields.Launch_date);
					}
			}
			else
			{
				_isReadOnly = true;
				SetNull(Fields.Launch_date);
			}
			if(HasField(_internalNameDictionary[Fields.Retire_date], dr))
			{
					if(dr[_internalNameDictionary[Fields.Retire_date]] == DBNull.Value)
					{
						SetNull(Fields.Retire_date);
					}
					else
					{
						Retire_date = Convert.ToSingle(dr[_internalNameDictionary[Fields.Retire_date]]);
						UnsetNull(Fields.Retire_date);
					}
			}
			else
			{
				_isReadOnly = true;
				SetNull(Fields.Retire_date);
			}
			if(HasField(_internalNameDictionary[Fields.Hype], dr))
			{
					if(dr[_internalNameDictionary[Fields.Hype]] == DBNull.Value)
					{
						SetNull(Fields.Hype);
					}
					else
					{
						Hype = (long) dr[_internalNameDictionary[Fields.Hype]];
						UnsetNull(Fields.Hype);
					}
			}
			else
			{
				_isReadOnly = true;
				SetNull(Fields.Hype);
			}
			if(HasField(_internalNameDictionary[Fields.Rating], dr))
			{
					if(dr[_internalNameDictionary[Fields.Rating]] == DBNull.Value)
					{
						SetNull(Fields.Rating);
					}
					else
					{
						Rating = (long) dr[_internalNameDictionary[Fields.Rating]];
						UnsetNull(Fields.Rating);
					}
			}
			else
			{
				_isReadOnly = true;
				SetNull(Fields.Rating);
			}
			if(HasField(_internalNameDictionary[Fields.Trending_start], dr))
			{
					if(dr[_internalNameDictionary[Fields.Trending_start]] == DBNull.Value)
					{
						SetNull(Fields.Trending_start);
					}
					else
					{
						Trending_start = Convert.ToSingle(dr[_internalNameDictionary[Fields.Trending_start]]);
						UnsetNull(Fields.Trending_start);
					}
			}
			else
			{
				_isReadOnly = true;
				SetNull(Fields.Trending_start);
			}
			if(HasField(_internalNameDictionary[Fields.Trending_grow], dr))
			{
					if(dr[_internalNameDictionary[Fields.Trending_grow]] == DBNull.Value)
					{
						SetNull(Fields.Trending_grow);
					}
					else
					{
						Trending_grow = Convert.ToSingle(dr[_internalNameDictionary[Fields.Trending_grow]]);
						UnsetNull(Fields.Trending_grow);
					}
			}
			else
			{
				_isReadOnly = true;
				SetNull(Fields.Trending_grow);
			}
			if(HasField(_internalNameDictionary[Fields.Trending_decrease], dr))
			{
					if(dr[_internalNameDictionary[Fields.Trending_decrease]] == DBNull.Value)
					{
						SetNull(Fields.Trending_decrease);
					}
					else
					{
						Trending_decrease = Convert.ToSingle(dr[_internalNameDictionary[Fields.Trending_decrease]]);
						UnsetNull(Fields.Trending_decrease);
					}
			}
			else
			{
				_isReadOnly = true;
				SetNull(Fields.Trending_decrease);
			}
			if(HasField(_internalNameDictionary[Fields.Trending_date_change], dr))
			{
					if(dr[_internalNameDictionary[Fields.Trending_date_change]] == DBNull.Value)
					{
						SetNull(Fields.Trending_date_change);
					}
					else
					{
						Trending_date_change = Convert.ToSingle(dr[_internalNameDictionary[Fields.Trending_date_change]]);
						UnsetNull(Fields.Trending_date_change);
					}
			}
			else
			{
				_isReadOnly = true;
				SetNull(Fields.Trending_date_change);
			}
			if(HasField(_internalNameDictionary[Fields.Price], dr))
			{
					if(dr[_internalNameDictionary[Fields.Price]] == DBNull.Value)
					{
						SetNull(Fields.Price);
					}
					else
					{
						Price = Convert.ToSingle(dr[_internalNameDictionary[Fields.Price]]);
						UnsetNull(Fields.Price);
					}
			}
			else
			{
				_isReadOnly = true;
				SetNull(Fields.Price);
			}
			
			// Taken after every field is assigned so the snapshot matches what was loaded; with
			// Ignore, _concurrencyArray stays null.
			if(_concurrency != ConcurrencyOptions.Ignore)
			{
				_concurrencyArray = GetSerializedObject(this);
			}
		}
		
		/// <summary>
		/// Linear scan of the reader's column names with exact string equality; Get calls it before
		/// GetOrdinal so that columns left out of a partial SELECT are simply flagged NULL.
		/// </summary>
		protected bool HasField(string fieldName, SqliteDataReader reader)
		{
			for (int i = 0; i < reader.FieldCount; i++)
			{
				if (reader.GetName(i) == fieldName)
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// DataRow counterpart used by Fill; checks the row's table schema rather than the row's
		/// values.
		/// </summary>
		protected bool HasField(string fieldName, DataRow row) 
		{
			return row.Table.Columns.Contains(fieldName);
		}
		
		/// <summary>
		/// Builds the column list, runs the SELECT, and assigns every field that came back. With
		/// fields = [Hype, Price], the list grows from "[id]," to "[id],[hype],[price]," and the
		/// trailing comma is then trimmed. id is always selected because the read loop reads the
		/// key column unconditionally.
		/// </summary>
		protected void Get(long id, List<Fields> fields)
		{
			string fieldList = "[id],";
			if (fields == null || fields.Count == 0)
			{
				fieldList = "*";
			}
			else
			{
				foreach (Fields field in fields)
				{
					fieldList = fieldList + "[" + _internalNameDictionary[field] + "]" + ",";
				}
				fieldList = fieldList.TrimEnd( new [] { ',' });
			}
			
			// The numeric id is written into the SQL text; a long's decimal form cannot contain
			// quotes or separators.
			string sql = "SELECT " + fieldList + " FROM [" + LayerGenTableName + "] WHERE " + LayerGenPrimaryKey + "=" + id;			

			SqliteConnection conn = SingletonConnection.getConnection(_connectionString);
            using (SqliteCommand dbcmd = new SqliteCommand())
            {
                dbcmd.CommandType = CommandType.Text;
                dbcmd.CommandText = sql;
                dbcmd.Connection = conn;
			
			    using(SqliteDataReader reader = dbcmd.ExecuteReader())
			    {
				    // Checked before reading so a missing id becomes RowNotFoundException instead
				    // of an object left at all defaults.
				    if (!reader.HasRows)
				    {
					    throw new DAO.RowNotFoundException(LayerGenTableName + ": Could not find row with id of " + id);
				    }
				    
				    while(reader.Read())
				    {
					     // SQLite integers arrive boxed as Int64, which is why a direct cast to
					     // long is used here and for the other integer columns.
					     Id = (long)reader[LayerGenPrimaryKey];
					     UnsetNull(Fields.Id);
					     // The || short-circuits, so GetOrdinal runs only when the column is in
					     // the result; an omitted or NULL column sets the flag and leaves the
					     // backing value untouched.
					     if(!HasField("name", reader) || reader.IsDBNull(reader.GetOrdinal("name")))
					     {
					     	SetNull(Fields.Name);
					     }
					     else
					     {
					     	// Cast, then trimmed of trailing whitespace, matching Fill so both
					     	// load paths produce the same Name.
					     	Name = (string)reader["name"];
					     	Name = Name.TrimEnd();
					     	UnsetNull(Fields.Name);
					     }
					     if(!HasField("id_genre", reader) || reader.IsDBNull(reader.GetOrdinal("id_genre")))
					     {
					     	SetNull(Fields.Id_genre);
					     }
					     else
					     {
					     	Id_genre = (long)reader["id_genre"];
					     	UnsetNull(Fields.Id_genre);
					     }
					     if(!HasField("id_platform", reader) || reader.IsDBNull(reader.GetOrdinal("id_platform")))
					     {
					     	SetNull(Fields.Id_platform);
					     }
					     else
					     {
					     	Id_platform = (long)reader["id_platform"];
					     	UnsetNull(Fields.Id_platform);
					     }
					     if(!HasField("anounce_date", reader) || reader.IsDBNull(reader.GetOrdinal("anounce_date")))
					     {
					     	SetNull(Fields.Anounce_date);
					     }
					     else
					     {
					     	Anounce_date = Convert.ToSingle(reader["anounce_date"]);
					     	UnsetNull(Fields.Anounce_date);
					     }
					     if(!HasField("launch_date", reader) || reader.IsDBNull(reader.GetOrdinal("launch_date")))
					     {
					     	SetNull(Fields.Launch_date);
					     }
					     else
					     {
					     	Launch_date = Convert.ToSingle(reader["launch_date"]);
					     	UnsetNull(Fields.Launch_date);
					     }
					     if(!HasField("retire_date", reader) || reader.IsDBNull(reader.GetOrdinal("retire_date")))
					     {
					     	SetNull(Fields.Retire_date);
					     }
					     else
					     {
					     	Retire_date = Convert.ToSingle(reader["retire_date"]);
					     	UnsetNull(Fields.Retire_date);
					     }
					     if(!HasField("hype", reader) || reader.IsDBNull(reader.GetOrdinal("hype")))
					     {
					     	SetNull(Fields.Hype);
					     }
					     else
					     {
					     	Hype = (long)reader["hype"];
					     	UnsetNull(Fields.Hype);
					     }
					     if(!HasField("rating", reader) || reader.IsDBNull(reader.GetOrdinal("rating")))
					     {
					     	SetNull(Fields.Rating);
					     }
					     else
					     {
					     	Rating = (long)reader["rating"];
					     	UnsetNull(Fields.Rating);
					     }
					     if(!HasField("trending_start", reader) || reader.IsDBNull(reader.GetOrdinal("trending_start")))
					     {
					     	SetNull(Fields.Trending_start);
					     }
					     else
					     {
					     	Trending_start = Convert.ToSingle(reader["trending_start"]);
					     	UnsetNull(Fields.Trending_start);
					     }
					     if(!HasField("trending_grow", reader) || reader.IsDBNull(reader.GetOrdinal("trending_grow")))
					     {
					     	SetNull(Fields.Trending_grow);
					     }
					     else
					     {
					     	Trending_grow = Convert.ToSingle(reader["trending_grow"]);
					     	UnsetNull(Fields.Trending_grow);
					     }
					     if(!HasField("trending_decrease", reader) || reader.IsDBNull(reader.GetOrdinal("trending_decrease")))
					     {
					     	SetNull(Fields.Trending_decrease);
					     }
					     else
					     {
					     	Trending_decrease = Convert.ToSingle(reader["trending_decrease"]);
					     	UnsetNull(Fields.Trending_decrease);
					     }
					     if(!HasField("trending_date_change", reader) || reader.IsDBNull(reader.GetOrdinal("trending_date_change")))
					     {
					     	SetNull(Fields.Trending_date_change);
					     }
					     else
					     {
					     	Trending_date_change = Convert.ToSingle(reader["trending_date_change"]);
					     	UnsetNull(Fields.Trending_date_change);
					     }
					     if(!HasField("price", reader) || reader.IsDBNull(reader.GetOrdinal("price")))
					     {
					     	SetNull(Fields.Price);
					     }
					     else
					     {
					     	Price = Convert.ToSingle(reader["price"]);
					     	UnsetNull(Fields.Price);
					     }
				    }
				    
					// The setters above marked the object dirty, so the flag is cleared here; the
					// snapshot is taken inside the reader block after all fields are assigned.
					_isDirty = false;
					if(_concurrency != ConcurrencyOptions.Ignore)
					{
						_concurrencyArray = GetSerializedObject(this);
					}
			    }
			}
		}
		
		/// <summary>
		/// Full-row load: a null list selects * in the overload above.
		/// </summary>
		private void Get(long id)
		{
			Get(id, null);
		}
		
		/// <summary>
		/// Does not touch _isDirty, because the setters that call it already set it; used when a
		/// value arrives from the database or from a setter.
		/// </summary>
		private void UnsetNull(Fields field)
		{
			_nullDictionary[field] = false;
		}
		
		
		/// <summary>
		/// Marks the field NULL and the object dirty without changing the backing value. Save then
		/// writes a default instead of a database NULL: after SetNull(Fields.Price), the row stores
		/// 0.0 for price.
		/// </summary>
		public void SetNull(Fields field)
		{
			_isDirty = true;
			_nullDictionary[field] = true;
		}
		
		/// <summary>
		/// Reads the flag directly; every Fields member is present in the dictionary from
		/// construction on, so the lookup does not fail for any field listed there.
		/// </summary>
		public bool IsNull(Fields field)
		{
			return _nullDictionary[field];
		}
		
		/// <summary>
		/// Flags every non-key field NULL so the object behaves as unset after Delete; the backing
		/// values and the Id flag are left as they were, and the old key is resynchronised with
		/// _id.
		/// </summary>
		private void ResetToDefault()
		{
			_nullDictionary[Fields.Name] = true;
			_nullDictionary[Fields.Id_genre] = true;
			_nullDictionary[Fields.Id_platform] = true;
			_nullDictionary[Fields.Anounce_date] = true;
			_nullDictionary[Fields.Launch_date] = true;
			_nullDictionary[Fields.Retire_date] = true;
			_nullDictionary[Fields.Hype] = true;
			_nullDictionary[Fields.Rating] = true;
			_nullDictionary[Fields.Trending_start] = true;
			_nullDictionary[Fields.Trending_grow] = true;
			_nullDictionary[Fields.Trending_decrease] = true;
			_nullDictionary[Fields.Trending_date_change] = true;
			_nullDictionary[Fields.Price] = true;


			_oldPrimaryKeyValue = _id;
		}

		public void Delete()
		{
			// Deletes by the current _id, not _oldPrimaryKeyValue; the key is written into the
			// text as a number.
			var sql = "DELETE FROM " + LayerGenTableNameDelimited + " WHERE [" + _internalNameDictionary[Fields.Id] + "]=" + _id;
			SqliteConnection conn = SingletonConnection.getConnection(_connectionString);
			using(SqliteCommand dbcmd = new SqliteCommand())
			{
				dbcmd.Connection = conn;
				dbcmd.CommandType = CommandType.Text;
				dbcmd.CommandText = sql;
				dbcmd.ExecuteNonQuery();
			}
			// After deletion the object acts as new: _isUpdate is false, so a later Save inserts a
			// fresh row with a new id. Because _isDirty is false, that happens only after a setter
			// or SetNull call, and any field not set again is written as its default.
			ResetToDefault();
			_isDirty = false;
			_isUpdate = false;
		}

		/// <summary>
		/// Ordinary save; a read-only object throws here instead of being written.
		/// </summary>
		public void Save()
		{
			Save(false);
		}

		/// <summary>
		/// Order of checks: nothing happens when not dirty, then the read-only guard, then the
		/// insert or update branch. forceSave bypasses only the read-only guard, so a partial load
		/// then writes defaults for every column it did not load.
		/// </summary>
		public void Save(bool forceSave)
		{
			if (!_isDirty)
			{
				return;
			}
			if (_isReadOnly && !forceSave)
			{
				throw new DAO.ReadOnlyException(LayerGenTableName + " is in a read-only state because only partial fields have been loaded!");
			}
			
			
			// New records take the insert branch and return from inside it; the update code below
			// runs only when _isUpdate is true.
			if (!_isUpdate)
			{
				SqliteConnection conn = SingletonConnection.getConnection(_connectionString);
				using(SqliteCommand dbcmd = new SqliteCommand())
				{
					dbcmd.Connection = conn;
					dbcmd.CommandType = CommandType.Text;
					// Two statements in one command: the INSERT, then a SELECT of the rowid SQLite
					// just assigned, which ExecuteScalar returns.
					dbcmd.CommandText = "INSERT INTO " + LayerGenTableNameDelimited + " (" + LayerGenFieldNames + ") VALUES (" + LayerGenValueNames + "); SELECT last_insert_rowid();";
dbcmd.Parameters.Add(IsNull(Fields.Anounce_date) ? new SqliteParameter("@val1", DbType.Single) { Value = 0.0f } : new SqliteParameter("@val1", DbType.Single){Value = _anounce_date});
dbcmd.Parameters.Add(IsNull(Fields.Hype) ? new SqliteParameter("@val2", DbType.Int64) { Value = 0 } : new SqliteParameter("@val2", DbType.Int64){Value = _hype});
dbcmd.Parameters.Add(IsNull(Fields.Id_genre) ? new SqliteParameter("@val3", DbType.Int64) { Value = 0 } : new SqliteParameter("@val3", DbType.Int64){Value = _id_genre});
dbcmd.Parameters.Add(IsNull(Fields.Id_platform) ? new SqliteParameter("@val4", DbType.Int64) { Value = 0 } : new SqliteParameter("@val4", DbType.Int64){Value = _id_platform});
dbcmd.Parameters.Add(IsNull(Fields.Launch_date) ? new SqliteParameter("@val5", DbType.Single) { Value = 0.0f } : new SqliteParameter("@val5", DbType.Single){Value = _launch_date});
dbcmd.Parameters.Add(IsNull(Fields.Name) ? new SqliteParameter("@val6", DbType.String) { Value = String.Empty } : new SqliteParameter("@val6", DbType.String){Value = _name});
dbcmd.Parameters.Add(IsNull(Fields.Price) ? new SqliteParameter("@val7", DbType.Single) { Value = 0.0f } : new SqliteParameter("@val7", DbType.Single){Value = _price});
dbcmd.Parameters.Add(IsNull(Fields.Rating) ? new SqliteParameter("@val8", DbType.Int64) { Value = 0 } : new SqliteParameter("@val8", DbType.Int64){Value = _rating});
dbcmd.Parameters.Add(IsNull(Fields.Retire_date) ? new SqliteParameter("@val9", DbType.Single) { Value = 0.0f } : new SqliteParameter("@val9", DbType.Single){Value = _retire_date});
dbcmd.Parameters.Add(IsNull(Fields.Trending_date_change) ? new SqliteParameter("@val10", DbType.Single) { Value = 0.0f } : new SqliteParameter("@val10", DbType.Single){Value = _trending_date_change});
dbcmd.Parameters.Add(IsNull(Fields.Trending_decrease) ? new SqliteParameter("@val11", DbType.Single) { Value = 0.0f } : new SqliteParameter("@val11", DbType.Single){Value = _trending_decrease});
dbcmd.Parameters.Add(IsNull(Fields.Trending_grow) ? new SqliteParameter("@val12", DbType.Single) { Value = 0.0f } : new SqliteParameter("@val12", DbType.Single){Value = _trending_grow});
dbcmd.Parameters.Add(IsNull(Fields.Trending_start) ? new SqliteParameter("@val13", DbType.Single) { Value = 0.0f } : new SqliteParameter("@val13", DbType.Single){Value = _trending_start});

					object idVal = dbcmd.ExecuteScalar();
					// The rowid arrives boxed as Int64; storing it in both _id and the old key
					// lets the next Save update this same row.
					_id = (long)idVal;
					_oldPrimaryKeyValue = _id;
					_isUpdate = true;
					_isDirty = false;
					
					if(_concurrency != ConcurrencyOptions.Ignore)
					{
						_concurrencyArray = GetSerializedObject(this);
					}
					return;
				}
			}


			
			// The command is disposed in the finally block below, which also covers the
			// OutOfSyncException path.
			SqliteConnection connection = SingletonConnection.getConnection(_connectionString);
			SqliteCommand dbCommand = new SqliteCommand();
			try
			{
				dbCommand.Connection = connection;
				dbCommand.CommandType = CommandType.Text;
				
				// SET lists the same thirteen columns in the same order as the insert; id is not
				// in SET, so the row keeps its key and the WHERE clause uses the old key bound to
				// @val14.
				dbCommand.CommandText = "UPDATE " + LayerGenTableNameDelimited + " SET [anounce_date]=@val1,[hype]=@val2,[id_genre]=@val3,[id_platform]=@val4,[launch_date]=@val5,[name]=@val6,[price]=@val7,[rating]=@val8,[retire_date]=@val9,[trending_date_change]=@val10,[trending_decrease]=@val11,[trending_grow]=@val12,[trending_start]=@val13 WHERE " + LayerGenPrimaryKey +"=@val14";

dbCommand.Parameters.Add(IsNull(Fields.Anounce_date) ? new SqliteParameter("@val1", DbType.Single) { Value = 0.0f } : new SqliteParameter("@val1", DbType.Single){Value = _anounce_date});
dbCommand.Parameters.Add(IsNull(Fields.Hype) ? new SqliteParameter("@val2", DbType.Int64) { Value = 0 } : new SqliteParameter("@val2", DbType.Int64){Value = _hype});
dbCommand.Parameters.Add(IsNull(Fields.Id_genre) ? new SqliteParameter("@val3", DbType.Int64) { Value = 0 } : new SqliteParameter("@val3", DbType.Int64){Value = _id_genre});
dbCommand.Parameters.Add(IsNull(Fields.Id_platform) ? new SqliteParameter("@val4", DbType.Int64) { Value = 0 } : new SqliteParameter("@val4", DbType.Int64){Value = _id_platform});
dbCommand.Parameters.Add(IsNull(Fields.Launch_date) ? new SqliteParameter("@val5", DbType.Single) { Value = 0.0f } : new SqliteParameter("@val5", DbType.Single){Value = _launch_date});
dbCommand.Parameters.Add(IsNull(Fields.Name) ? new SqliteParameter("@val6", DbType.String) { Value = String.Empty } : new SqliteParameter("@val6", DbType.String){Value = _name});
dbCommand.Parameters.Add(IsNull(Fields.Price) ? new SqliteParameter("@val7", DbType.Single) { Value = 0.0f } : new SqliteParameter("@val7", DbType.Single){Value = _price});
dbCommand.Parameters.Add(IsNull(Fields.Rating) ? new SqliteParameter("@val8", DbType.Int64) { Value = 0 } : new SqliteParameter("@val8", DbType.Int64){Value = _rating});
dbCommand.Parameters.Add(IsNull(Fields.Retire_date) ? new SqliteParameter("@val9", DbType.Single) { Value = 0.0f } : new SqliteParameter("@val9", DbType.Single){Value = _retire_date});
dbCommand.Parameters.Add(IsNull(Fields.Trending_date_change) ? new SqliteParameter("@val10", DbType.Single) { Value = 0.0f } : new SqliteParameter("@val10", DbType.Single){Value = _trending_date_change});
dbCommand.Parameters.Add(IsNull(Fields.Trending_decrease) ? new SqliteParameter("@val11", DbType.Single) { Value = 0.0f } : new SqliteParameter("@val11", DbType.Single){Value = _trending_decrease});
dbCommand.Parameters.Add(IsNull(Fields.Trending_grow) ? new SqliteParameter("@val12", DbType.Single) { Value = 0.0f } : new SqliteParameter("@val12", DbType.Single){Value = _trending_grow});
dbCommand.Parameters.Add(IsNull(Fields.Trending_start) ? new SqliteParameter("@val13", DbType.Single) { Value = 0.0f } : new SqliteParameter("@val13", DbType.Single){Value = _trending_start});
// AddWithValue infers the parameter type from the boxed long.
dbCommand.Parameters.AddWithValue("@val14", _oldPrimaryKeyValue);
				
				// The check runs before ExecuteNonQuery: IsDataEqual re-reads the row by Id and
				// compares it with the snapshot from the last load or save, and on any difference
				// OutOfSyncException leaves the database unchanged.
				if(_concurrency != ConcurrencyOptions.Ignore)
				{
					if(!IsDataEqual())
					{
						throw new OutOfSyncException(LayerGenTableName + ": Row is out of sync with database! Changes not written to database!");
					}
				}
				
				dbCommand.ExecuteNonQuery();
				// The old key, flags and snapshot are refreshed only after the statement runs, so
				// an exception above leaves the object dirty and able to retry.
				_oldPrimaryKeyValue = _id;
				_isUpdate = true;
				_isDirty = false;
					
				if(_concurrency != ConcurrencyOptions.Ignore)
				{
					_concurrencyArray = GetSerializedObject(this);
				}
			}
			finally
			{
				if (dbCommand != null)
				{
					dbCommand.Dispose();
				}
			}
		}

		/// <summary>
		/// Static, so it uses no instance state; returns every row with all columns, ready for the
		/// DataRow constructor.
		/// </summary>
		internal static DataTable GetAll()
		{
			return GetBySqlStatement("SELECT * FROM " + LayerGenTableNameDelimited);	
		}
		
		internal static DataTable GetBySqlStatement(string sql, params object[] sqlParams)
		{
			int paramPosition = 0;
			int layerGenpPosition = 1;
			var paramDictionary = new Dictionary<string, string>();				
			
			foreach (object o in sqlParams)
			{
				if (o is string)
				{
					sql = sql.Replace("'{" + paramPosition + "}'", "@val" + layerGenpPosition);
					sql = sql.Replace("{" + paramPosition + "}", "@val" + layerGenpPosition);
					paramDictionary.Add("@val" + layerGenpPosition, (string)o );
					layerGenpPosition++;
				}
				else
				{
					// Invariant culture keeps the decimal point fixed, so 1.5f is written as 1.5
					// on every locale.
					sql = sql.Replace("{" + paramPosition + "}", Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture));
				}
				paramPosition++;
			}

			// A static method has no _connectionString, so it asks Universal for the connection
			// string directly.
			SqliteConnection conn = SingletonConnection.getConnection(Universal.GetConnectionString());
			using(SqliteCommand dbcmd = new SqliteCommand())	
			{	
				dbcmd.Connection = conn;
				dbcmd.CommandType = CommandType.Text;
				dbcmd.CommandText = sql;
				
				foreach(KeyValuePair<string, string> item  in paramDictionary)
				{
					dbcmd.Parameters.AddWithValue(item.Key, item.Value);
				}						
				
				using(SqliteDataAdapter dataAdapter = new SqliteDataAdapter())
				{
					using(DataSet dataSet = new DataSet())
					{
						dataAdapter.SelectCommand = dbcmd;
						dataAdapter.Fill(dataSet);
						// Only the first result set is returned; a statement that produces none,
						// such as a bare UPDATE, ends with the null below.
						if (dataSet.Tables.Count > 0)
						{
							return dataSet.Tables[0];
						}
					}
				}
			}
			return null;
		}


		/// <summary>
		/// Concatenates each property's bytes in declaration order: longs give 8 bytes, floats 4,
		/// and Name its UTF-8 bytes (none when null). With Name "Abc", the total is 8 (Id) + 3 + 8
		/// + 8 + 4 + 4 + 4 + 8 + 8 + 4 + 4 + 4 + 4 + 4 = 75. NULL flags are not included, so only
		/// the backing values are compared.
		/// </summary>
		private byte[] GetSerializedObject(Gaming_game_default cls)
		{
			var bOfId = ObjectToByteArray(cls.Id);
			var bOfName = ObjectToByteArray(cls.Name);
			var bOfId_genre = ObjectToByteArray(cls.Id_genre);
			var bOfId_platform = ObjectToByteArray(cls.Id_platform);
			var bOfAnounce_date = ObjectToByteArray(cls.Anounce_date);
			var bOfLaunch_date = ObjectToByteArray(cls.Launch_date);
			var bOfRetire_date = ObjectToByteArray(cls.Retire_date);
			var bOfHype = ObjectToByteArray(cls.Hype);
			var bOfRating = ObjectToByteArray(cls.Rating);
			var bOfTrending_start = ObjectToByteArray(cls.Trending_start);
			var bOfTrending_grow = ObjectToByteArray(cls.Trending_grow);
			var bOfTrending_decrease = ObjectToByteArray(cls.Trending_decrease);
			var bOfTrending_date_change = ObjectToByteArray(cls.Trending_date_change);
			var bOfPrice = ObjectToByteArray(cls.Price);
			
		
			// The length is the sum of the fourteen parts, so the copies below fill the array
			// exactly with no gaps.
			var cBytes = new byte[
			bOfId.Length + 
			bOfName.Length + 
			bOfId_genre.Length + 
			bOfId_platform.Length + 
			bOfAnounce_date.Length + 
			bOfLaunch_date.Length + 
			bOfRetire_date.Length + 
			bOfHype.Length + 
			bOfRating.Length + 
			bOfTrending_start.Length + 
			bOfTrending_grow.Length + 
			bOfTrending_decrease.Length + 
			bOfTrending_date_change.Length + 
			bOfPrice.Length];
			
			// Each destination offset is the sum of the lengths of every part copied before it;
			// the parts must stay in the same order as in the sum above.
			Array.Copy(bOfId, 0, cBytes, 0, bOfId.Length);
			Array.Copy(bOfName, 0, cBytes, 0 + bOfId.Length, bOfName.Length);
			Array.Copy(bOfId_genre, 0, cBytes, 0 + bOfId.Length + bOfName.Length, bOfId_genre.Length);
			Array.Copy(bOfId_platform, 0, cBytes, 0 + bOfId.Length + bOfName.Length + bOfId_genre.Length, bOfId_platform.Length);
			Array.Copy(bOfAnounce_date, 0, cBytes, 0 + bOfId.Length + bOfName.Length + bOfId_genre.Length + bOfId_platform.Length, bOfAnounce_date.Length);
			Array.Copy(bOfLaunch_date, 0, cBytes, 0 + bOfId.Length + bOfName.Length + bOfId_genre.Length + bOfId_platform.Length + bOfAnounce_date.Length, bOfLaunch_date.Length);
			Array.Copy(bOfRetire_date, 0, cBytes, 0 + bOfId.Length + bOfName.Length + bOfId_genre.Length + bOfId_platform.Length + bOfAnounce_date.Length + bOfLaunch_date.Length, bOfRetire_date.Length);
			Array.Copy(bOfHype, 0, cBytes, 0 + bOfId.Length + bOfName.Length + bOfId_genre.Length + bOfId_platform.Length + bOfAnounce_date.Length + bOfLaunch_date.Length + bOfRetire_date.Length, bOfHype.Length);
			Array.Copy(bOfRating, 0, cBytes, 0 + bOfId.Length + bOfName.Length + bOfId_genre.Length + bOfId_platform.Length + bOfAnounce_date.Length + bOfLaunch_date.Length + bOfRetire_date.Length + bOfHype.Length, bOfRating.Length);
			Array.Copy(bOfTrending_start, 0, cBytes, 0 + bOfId.Length + bOfName.Length + bOfId_genre.Length + bOfId_platform.Length + bOfAnounce_date.Length + bOfLaunch_date.Length + bOfRetire_date.Length + bOfHype.Length + bOfRating.Length, bOfTrending_start.Length);
			Array.Copy(bOfTrending_grow, 0, cBytes, 0 + bOfId.Length + bOfName.Length + bOfId_genre.Length + bOfId_platform.Length + bOfAnounce_date.Length + bOfLaunch_date.Length + bOfRetire_date.Length + bOfHype.Length + bOfRating.Length + bOfTrending_start.Length, bOfTrending_grow.Length);
			Array.Copy(bOfTrending_decrease, 0, cBytes, 0 + bOfId.Length + bOfName.Length + bOfId_genre.Length + bOfId_platform.Length + bOfAnounce_date.Length + bOfLaunch_date.Length + bOfRetire_date.Length + bOfHype.Length + bOfRating.Length + bOfTrending_start.Length + bOfTrending_grow.Length, bOfTrending_decrease.Length);
			Array.Copy(bOfTrending_date_change, 0, cBytes, 0 + bOfId.Length + bOfName.Length + bOfId_genre.Length + bOfId_platform.Length + bOfAnounce_date.Length + bOfLaunch_date.Length + bOfRetire_date.Length + bOfHype.Length + bOfRating.Length + bOfTrending_start.Length + bOfTrending_grow.Length + bOfTrending_decrease.Length, bOfTrending_date_change.Length);
			Array.Copy(bOfPrice, 0, cBytes, 0 + bOfId.Length + bOfName.Length + bOfId_genre.Length + bOfId_platform.Length + bOfAnounce_date.Length + bOfLaunch_date.Length + bOfRetire_date.Length + bOfHype.Length + bOfRating.Length + bOfTrending_start.Length + bOfTrending_grow.Length + bOfTrending_decrease.Length + bOfTrending_date_change.Length, bOfPrice.Length);
			
			
			return cBytes;
		}
		
		/// <summary>
		/// Builds a new DAO.Gaming_game_default from the current Id, which reloads the full row and
		/// throws RowNotFoundException if the row is gone. Its bytes are compared with
		/// _concurrencyArray, first by length and then byte by byte. Called only from Save's update
		/// branch when concurrency is not Ignore, which is when a snapshot has been stored by a
		/// load or insert.
		/// </summary>
		protected bool IsDataEqual()
		{
			DAO.Gaming_game_default newMyClass = new DAO.Gaming_game_default(Id);
			Byte[] oldClass = _concurrencyArray;
			Byte[] newClass = GetSerializedObject(newMyClass);
			// A length difference can only come from Name, the one variable-length part, and
			// settles the result without a byte scan.
			if(oldClass.Length != newClass.Length)
			{
				return false;
			}			
			for(int i = 0; i < oldClass.Length; i++)
			{
				if(oldClass[i] != newClass[i])
				{
					return false;
				}
			}
			return true;
		}		
		
		/// <summary>
		/// Exact runtime-type checks work because the properties return boxed long and float;
		/// BitConverter uses the machine's byte order, which is the same for both snapshots being
		/// compared. Any other type falls back to the UTF-8 bytes of ToString.
		/// </summary>
		private byte[] ObjectToByteArray(Object obj)
		{
   			if(obj == null)
			{
        			// A null Name contributes no bytes, so the snapshot simply gets shorter.
        			return new byte[0];
			}
    			
    			if(obj is long)
    			{
        			return BitConverter.GetBytes((long)obj);
    			}
    			if(obj is float)
    			{
        			return BitConverter.GetBytes((float)obj);
    			}
    			return Encoding.UTF8.GetBytes(obj.ToString());
		}		

	}
}
