/*
 * Maps one row of the SQLite table cloth_item onto an object that can be loaded, edited, inserted,
 * updated and deleted. A row enters through a constructor that starts empty, calls Get to read it
 * by id, or calls Fill on a DataRow. Property setters then change values, clear a per-field null
 * flag and set a dirty flag that Save checks before writing. Save chooses INSERT or UPDATE from
 * _isUpdate and refuses partially loaded objects unless forced. When a concurrency option other
 * than Ignore is set, Save first compares a byte snapshot taken at load or save with a fresh read
 * of the row. Static helpers return whole result sets as a DataTable for listing or custom
 * queries.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace DAOData
{
	#region "Base Implementation"

	/// <summary>
	/// Abstract base holding the column values of one cloth_item row plus the state its load, save
	/// and delete methods share: a null flag per field, a dirty flag, an insert-versus-update flag,
	/// a read-only flag and an optional concurrency snapshot. Every constructor is protected, so
	/// instances come only from derived types. DAO.Cloth_item supplies the Fields and
	/// ConcurrencyOptions enums, and IsDataEqual constructs it to re-read the row.
	/// </summary>
	[Serializable()]
	public abstract class Cloth_item
	{
		#region "Layer generated constants"

		protected const string LayerGenTableName = "cloth_item";
		protected const string LayerGenTableNameDelimited = "[cloth_item]";
		private const string LayerGenFieldNames = "[buy_location],[color],[dresscode],[dresscode_color],[is_in_character_creation],[key],[level],[model],[num_house],[price],[reward_audio],[reward_edition],[reward_effects],[reward_interpret],[reward_motivation],[reward_script],[reward_social],[sex],[store_icon_path],[title],[type],[variation]";
		private const string LayerGenValueNames = "@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9,@val10,@val11,@val12,@val13,@val14,@val15,@val16,@val17,@val18,@val19,@val20,@val21,@val22";
		/// <summary>
		/// Name of the key column. Get reads the loaded key through it, and _internalNameDictionary
		/// maps Fields.Id to it.
		/// </summary>
		protected const string LayerGenPrimaryKey = "id";

		#endregion

		#region "Global Variables"
		//
		// Global variables
		//
		private long _id; // (Property: Id) 
		/// <summary>
		/// Backing fields hold raw values only; whether a value counts as set is tracked separately
		/// in _nullDictionary. A field can therefore keep an old number while flagged null, as
		/// after ResetToDefault.
		/// </summary>
		private float _price; // (Property: Price) 
		private long _level; // (Property: Level) 
		private long _reward_motivation; // (Property: Reward_motivation) 
		private long _reward_social; // (Property: Reward_social) 
		private long _reward_script; // (Property: Reward_script) 
		private long _reward_interpret; // (Property: Reward_interpret) 
		private long _reward_audio; // (Property: Reward_audio) 
		private long _reward_edition; // (Property: Reward_edition) 
		private long _reward_effects; // (Property: Reward_effects) 
		private long _type; // (Property: Type) 
		private long _model; // (Property: Model) 
		private long _variation; // (Property: Variation) 
		private long _color; // (Property: Color) 
		private long _num_house; // (Property: Num_house) 
		private long _sex; // (Property: Sex) 
		private string _title; // (Property: Title) 
		private long _is_in_character_creation; // (Property: Is_in_character_creation) 
		private string _store_icon_path; // (Property: Store_icon_path) 
		private long _dresscode; // (Property: Dresscode) 
		private long _dresscode_color; // (Property: Dresscode_color) 
		private string _key; // (Property: Key) 
		private long _buy_location; // (Property: Buy_location) 

		/// <summary>
		/// Set by every property setter and by SetNull. Save does nothing while it is false, and
		/// loads, inserts, updates and Delete clear it.
		/// </summary>
		private bool _isDirty = false; 
		
		/// <summary>
		/// Connection string for the instance methods, copied in each constructor from
		/// ConnectionString. Marked NonSerialized, so runtime serialization leaves it out of the
		/// stream, as it does the other NonSerialized fields below.
		/// </summary>
		[NonSerialized()]
		private readonly string _connectionString;
		/// <summary>
		/// False means the next Save inserts and takes the new id from last_insert_rowid(). True
		/// means it updates the row whose key is _oldPrimaryKeyValue. Loading constructors and a
		/// successful insert set it; Delete clears it.
		/// </summary>
		[NonSerialized()]
		protected bool _isUpdate = false; 
		/// <summary>
		/// Set when only some columns were loaded, either through a non-empty field list or because
		/// Fill found a column missing from the DataRow. Save then throws ReadOnlyException unless
		/// forceSave is true.
		/// </summary>
		[NonSerialized()]
		private bool _isReadOnly = false; 
		/// <summary>
		/// Byte snapshot from GetSerializedObject, taken after a load or save. It stays null while
		/// _concurrency is Ignore. IsDataEqual compares it with a fresh serialization of the
		/// database row.
		/// </summary>
		[NonSerialized()]
		private byte[] _concurrencyArray; // serialized object value
		/// <summary>
		/// Defaults to Ignore. Constructors that take a ConcurrencyOptions value assign it before
		/// loading, which matters because Get and Fill read it to decide whether to take a
		/// snapshot.
		/// </summary>
		[NonSerialized()]
		private readonly DAO.Cloth_item.ConcurrencyOptions _concurrency = DAO.Cloth_item.ConcurrencyOptions.Ignore;

		/// <summary>
		/// True means the field is treated as unset, and Save writes 0, 0f or an empty string
		/// instead of the backing value. Every field starts true and is cleared by its setter or by
		/// a successful load of its column.
		/// </summary>
		[NonSerialized()]
		private readonly Dictionary<DAO.Cloth_item.Fields,bool> _nullDictionary = new Dictionary<DAO.Cloth_item.Fields,bool> {
		{DAO.Cloth_item.Fields.Id, true},
		{DAO.Cloth_item.Fields.Price, true},
		{DAO.Cloth_item.Fields.Level, true},
		{DAO.Cloth_item.Fields.Reward_motivation, true},
		{DAO.Cloth_item.Fields.Reward_social, true},
		{DAO.Cloth_item.Fields.Reward_script, true},
		{DAO.Cloth_item.Fields.Reward_interpret, true},
		{DAO.Cloth_item.Fields.Reward_audio, true},
		{DAO.Cloth_item.Fields.Reward_edition, true},
		{DAO.Cloth_item.Fields.Reward_effects, true},
		{DAO.Cloth_item.Fields.Type, true},
		{DAO.Cloth_item.Fields.Model, true},
		{DAO.Cloth_item.Fields.Variation, true},
		{DAO.Cloth_item.Fields.Color, true},
		{DAO.Cloth_item.Fields.Num_house, true},
		{DAO.Cloth_item.Fields.Sex, true},
		{DAO.Cloth_item.Fields.Title, true},
		{DAO.Cloth_item.Fields.Is_in_character_creation, true},
		{DAO.Cloth_item.Fields.Store_icon_path, true},
		{DAO.Cloth_item.Fields.Dresscode, true},
		{DAO.Cloth_item.Fields.Dresscode_color, true},
		{DAO.Cloth_item.Fields.Key, true},
		{DAO.Cloth_item.Fields.Buy_location, true},
		};
		/// <summary>
		/// Maps each field to its SQLite column name. Fill and the partial select list in Get look
		/// names up here, and Fields.Id resolves through LayerGenPrimaryKey.
		/// </summary>
		[NonSerialized()]
		private readonly Dictionary<DAO.Cloth_item.Fields,string> _internalNameDictionary = new Dictionary<DAO.Cloth_item.Fields,string>
			{ 
			{DAO.Cloth_item.Fields.Id, LayerGenPrimaryKey},
			{DAO.Cloth_item.Fields.Price, "price"},
			{DAO.Cloth_item.Fields.Level, "level"},
			{DAO.Cloth_item.Fields.Reward_motivation, "reward_motivation"},
			{DAO.Cloth_item.Fields.Reward_social, "reward_social"},
			{DAO.Cloth_item.Fields.Reward_script, "reward_script"},
			{DAO.Cloth_item.Fields.Reward_interpret, "reward_interpret"},
			{DAO.Cloth_item.Fields.Reward_audio, "reward_audio"},
			{DAO.Cloth_item.Fields.Reward_edition, "reward_edition"},
			{DAO.Cloth_item.Fields.Reward_effects, "reward_effects"},
			{DAO.Cloth_item.Fields.Type, "type"},
			{DAO.Cloth_item.Fields.Model, "model"},
			{DAO.Cloth_item.Fields.Variation, "variation"},
			{DAO.Cloth_item.Fields.Color, "color"},
			{DAO.Cloth_item.Fields.Num_house, "num_house"},
			{DAO.Cloth_item.Fields.Sex, "sex"},
			{DAO.Cloth_item.Fields.Title, "title"},
			{DAO.Cloth_item.Fields.Is_in_character_creation, "is_in_character_creation"},
			{DAO.Cloth_item.Fields.Store_icon_path, "store_icon_path"},
			{DAO.Cloth_item.Fields.Dresscode, "dresscode"},
			{DAO.Cloth_item.Fields.Dresscode_color, "dresscode_color"},
			{DAO.Cloth_item.Fields.Key, "key"},
			{DAO.Cloth_item.Fields.Buy_location, "buy_location"},
			};

		#endregion

		#region "Primary Key"

		/// <summary>
		/// Key the row had when it was last loaded, saved or reset. UPDATE finds the row with it in
		/// its WHERE clause, so a changed Id still updates the row that was read. A new object
		/// holds 0 here until its first insert.
		/// </summary>
		private long _oldPrimaryKeyValue;

		#endregion

		/// <summary>
		/// Field initializers run before any constructor body, so every constructor can copy this
		/// value into _connectionString.
		/// </summary>
		private readonly string ConnectionString = Universal.GetConnectionString();

		#region "Constructors"

		/// <summary>
		/// Starts an unsaved row with all fields flagged null and _isUpdate false, so the first
		/// Save inserts. Save still writes nothing until a setter or SetNull marks the object
		/// dirty. _oldPrimaryKeyValue becomes 0 because _id has not been set.
		/// </summary>
		protected Cloth_item()
		{
			_concurrency = DAO.Cloth_item.ConcurrencyOptions.Ignore;
			_isUpdate = false;
			_isDirty = false;
			_isReadOnly = false;
			_connectionString = ConnectionString;
			
			_oldPrimaryKeyValue = _id;
		}

		/// <summary>
		/// Loads every column of the row with the given id through Get, which throws
		/// RowNotFoundException when no row matches. Get's setters mark the object dirty and Get
		/// clears the flag again at its end, so the object starts clean and in update mode.
		/// </summary>
		protected Cloth_item(long id)
		{
			_concurrency = DAO.Cloth_item.ConcurrencyOptions.Ignore;
			_isUpdate = true;
			_isDirty = false;
			_isReadOnly = false;
			_connectionString = ConnectionString;
			

			Get(id);

			// Taken after Get, so a later UPDATE targets the loaded key rather than 0.
			_oldPrimaryKeyValue = _id;
		}

		/// <summary>
		/// Loads only the listed columns plus id. A non-empty list marks the object read-only,
		/// because Save writes all 22 columns and unloaded ones would go out as 0 or empty. A null
		/// or empty list loads every column, and the object stays writable.
		/// </summary>
		protected Cloth_item(long id, List<DAO.Cloth_item.Fields> fields)
		{
			_concurrency = DAO.Cloth_item.ConcurrencyOptions.Ignore;
			_isUpdate = true;
			_isDirty = false;
			_isReadOnly = (fields != null && fields.Count > 0);
			_connectionString = ConnectionString;
			

			Get(id, fields);

			_oldPrimaryKeyValue = _id;
		}

		/// <summary>
		/// Builds the object from a DataTable row, such as one returned by GetAll or
		/// GetBySqlStatement. Fill marks the object read-only if the row lacks any column.
		/// </summary>
		protected Cloth_item(DataRow dr)
		{
			_concurrency = DAO.Cloth_item.ConcurrencyOptions.Ignore;
			_isUpdate = true;
			_isReadOnly = false;
			_connectionString = ConnectionString;
			
			Fill(dr);
			// Cleared after Fill because Fill's setters and SetNull calls mark the object dirty.
			// Without this, an unchanged object would be written back on the next Save.
			_isDirty = false;

			_oldPrimaryKeyValue = _id;
		}
		
		/// <summary>
		/// Like the parameterless constructor, but with a chosen concurrency option. No snapshot
		/// exists until the first insert takes one.
		/// </summary>
		protected Cloth_item(DAO.Cloth_item.ConcurrencyOptions concurrency)
		{
			_concurrency = concurrency;
			_isUpdate = false;
			_isDirty = false;
			_isReadOnly = false;
			_connectionString = ConnectionString;
			
			_oldPrimaryKeyValue = _id;
		}

		/// <summary>
		/// Loads the full row like the id constructor. _concurrency is assigned first so that Get
		/// takes the snapshot when the option is not Ignore.
		/// </summary>
		protected Cloth_item(long id, DAO.Cloth_item.ConcurrencyOptions concurrency)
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
		/// Partial load with a concurrency option. The read-only rule matches the two-argument
		/// field-list constructor, and Get snapshots only the columns it loaded.
		/// </summary>
		protected Cloth_item(long id, List<DAO.Cloth_item.Fields> fields,DAO.Cloth_item.ConcurrencyOptions concurrency)
		{
			_concurrency = concurrency;
			_isUpdate = true;
			_isDirty = false;
			_isReadOnly = (fields != null && fields.Count > 0);
			_connectionString = ConnectionString;
			

			Get(id, fields);

			_oldPrimaryKeyValue = _id;
		}

		/// <summary>
		/// Fills from a DataRow with a concurrency option, assigned before Fill so Fill can take
		/// the snapshot. _isDirty is cleared afterwards for the same reason as in the plain DataRow
		/// constructor.
		/// </summary>
		protected Cloth_item(DataRow dr,DAO.Cloth_item.ConcurrencyOptions concurrency)
		{
			_concurrency = concurrency;
			_isUpdate = true;
			_isReadOnly = false;
			_connectionString = ConnectionString;
			
			Fill(dr);
			_isDirty = false;

			_oldPrimaryKeyValue = _id;
		}
		#endregion

		#region "Public Properties"
		/// <summary>
		/// Key of the row. The protected setter marks the object dirty but leaves the Id null flag
		/// alone, so Get and Fill clear that flag themselves. INSERT and UPDATE never write the
		/// key; after an insert it comes from last_insert_rowid().
		/// </summary>
		public virtual long Id
		{
			protected set
			{
				_id = value;
				_isDirty = true;
			}
			get
			{
				return _id;
			}
		}
		/// <summary>
		/// Every numeric setter follows this pattern: store the value, mark the object dirty and
		/// clear the field's null flag, so Save writes the value instead of 0. No range check is
		/// made; any float is accepted and sent as DbType.Single.
		/// </summary>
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
				UnsetNull(DAO.Cloth_item.Fields.Price);
			}
		}
		public virtual long Level
		{
			get
			{
				return _level;
			}
			set
			{
				_level = value;
				_isDirty = true;
				UnsetNull(DAO.Cloth_item.Fields.Level);
			}
		}
		public virtual long Reward_motivation
		{
			get
			{
				return _reward_motivation;
			}
			set
			{
				_reward_motivation = value;
				_isDirty = true;
				UnsetNull(DAO.Cloth_item.Fields.Reward_motivation);
			}
		}
		public virtual long Reward_social
		{
			get
			{
				return _reward_social;
			}
			set
			{
				_reward_social = value;
				_isDirty = true;
				UnsetNull(DAO.Cloth_item.Fields.Reward_social);
			}
		}
		public virtual long Reward_script
		{
			get
			{
				return _reward_script;
			}
			set
			{
				_reward_script = value;
				_isDirty = true;
				UnsetNull(DAO.Cloth_item.Fields.Reward_script);
			}
		}
		public virtual long Reward_interpret
		{
			get
			{
				return _reward_interpret;
			}
			set
			{
				_reward_interpret = value;
				_isDirty = true;
				UnsetNull(DAO.Cloth_item.Fields.Reward_interpret);
			}
		}
		public virtual long Reward_audio
		{
			get
			{
				return _reward_audio;
			}
			set
			{
				_reward_audio = value;
				_isDirty = true;
				UnsetNull(DAO.Cloth_item.Fields.Reward_audio);
			}
		}
		public virtual long Reward_edition
		{
			get
			{
				return _reward_edition;
			}
			set
			{
				_reward_edition = value;
				_isDirty = true;
				UnsetNull(DAO.Cloth_item.Fields.Reward_edition);
			}
		}
		public virtual long Reward_effects
		{
			get
			{
				return _reward_effects;
			}
			set
			{
				_reward_effects = value;
				_isDirty = true;
				UnsetNull(DAO.Cloth_item.Fields.Reward_effects);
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
				_type = value;
				_isDirty = true;
				UnsetNull(DAO.Cloth_item.Fields.Type);
			}
		}
		public virtual long Model
		{
			get
			{
				return _model;
			}
			set
			{
				_model = value;
				_isDirty = true;
				UnsetNull(DAO.Cloth_item.Fields.Model);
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
				_variation = value;
				_isDirty = true;
				UnsetNull(DAO.Cloth_item.Fields.Variation);
			}
		}
		public virtual long Color
		{
			get
			{
				return _color;
			}
			set
			{
				_color = value;
				_isDirty = true;
				UnsetNull(DAO.Cloth_item.Fields.Color);
			}
		}
		public virtual long Num_house
		{
			get
			{
				return _num_house;
			}
			set
			{
				_num_house = value;
				_isDirty = true;
				UnsetNull(DAO.Cloth_item.Fields.Num_house);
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
				_sex = value;
				_isDirty = true;
				UnsetNull(DAO.Cloth_item.Fields.Sex);
			}
		}
		/// <summary>
		/// String setters differ from the numeric ones. Assigning null sets the null flag, so Save
		/// writes an empty string. Any other value, including an empty string, clears the flag.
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
					SetNull(DAO.Cloth_item.Fields.Title);
				}
				else
				{
					UnsetNull(DAO.Cloth_item.Fields.Title);
				}
			}
		}
		/// <summary>
		/// Held as a long like the other integer columns; the setter accepts any long value.
		/// </summary>
		public virtual long Is_in_character_creation
		{
			get
			{
				return _is_in_character_creation;
			}
			set
			{
				_is_in_character_creation = value;
				_isDirty = true;
				UnsetNull(DAO.Cloth_item.Fields.Is_in_character_creation);
			}
		}
		public virtual string Store_icon_path
		{
			get
			{
				return _store_icon_path;
			}
			set
			{
				_store_icon_path = value;
				_isDirty = true;
				if(value == null)
				{
					SetNull(DAO.Cloth_item.Fields.Store_icon_path);
				}
				else
				{
					UnsetNull(DAO.Cloth_item.Fields.Store_icon_path);
				}
			}
		}
		public virtual long Dresscode
		{
			get
			{
				return _dresscode;
			}
			set
			{
				_dresscode = value;
				_isDirty = true;
				UnsetNull(DAO.Cloth_item.Fields.Dresscode);
			}
		}
		public virtual long Dresscode_color
		{
			get
			{
				return _dresscode_color;
			}
			set
			{
				_dresscode_color = value;
				_isDirty = true;
				UnsetNull(DAO.Cloth_item.Fields.Dresscode_color);
			}
		}
		/// <summary>
		/// Same null handling as Title. Loading assigns it twice, once raw and once after TrimEnd,
		/// so trailing whitespace from the database never survives a load.
		/// </summary>
		public virtual string Key
		{
			get
			{
				return _key;
			}
			set
			{
				_key = value;
				_isDirty = true;
				if(value == null)
				{
					SetNull(DAO.Cloth_item.Fields.Key);
				}
				else
				{
					UnsetNull(DAO.Cloth_item.Fields.Key);
				}
			}
		}
		public virtual long Buy_location
		{
			get
			{
				return _buy_location;
			}
			set
			{
				_buy_location = value;
				_isDirty = true;
				UnsetNull(DAO.Cloth_item.Fields.Buy_location);
			}
		}
		#endregion


		#region "Fill, Get"

		/// <summary>
		/// Copies one DataRow into the object, one column at a time. A missing column flags the
		/// field null and marks the whole object read-only, DBNull flags it null, and any other
		/// value goes through the property setter and clears the flag. For example, a row from
		/// "SELECT id, price FROM [cloth_item]" fills Id and Price, leaves the other 21 fields null
		/// and makes the object read-only.
		/// </summary>
		protected void Fill(DataRow dr)
		{
			// Fill finds every column name through _internalNameDictionary, so this method follows
			// any change made to that map.
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Id], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Id]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Id);
				}
				else
				{
					// Direct unboxing, so the cell must already hold a long or this throws
					// InvalidCastException. The same holds for every integer column below.
					Id = (long)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Id]];
					UnsetNull(DAO.Cloth_item.Fields.Id);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Id);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Price], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Price]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Price);
				}
				else
				{
					// Price alone goes through Convert.ToSingle, so integer, double or float cells
					// all work. For example, a stored 12.5 becomes 12.5f and a stored 3 becomes
					// 3f.
					Price = Convert.ToSingle(dr[_internalNameDictionary[DAO.Cloth_item.Fields.Price]]);
					UnsetNull(DAO.Cloth_item.Fields.Price);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Price);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Level], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Level]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Level);
				}
				else
				{
					Level = (long)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Level]];
					UnsetNull(DAO.Cloth_item.Fields.Level);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Level);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Reward_motivation], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Reward_motivation]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Reward_motivation);
				}
				else
				{
					Reward_motivation = (long)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Reward_motivation]];
					UnsetNull(DAO.Cloth_item.Fields.Reward_motivation);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Reward_motivation);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Reward_social], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Reward_social]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Reward_social);
				}
				else
				{
					Reward_social = (long)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Reward_social]];
					UnsetNull(DAO.Cloth_item.Fields.Reward_social);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Reward_social);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Reward_script], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Reward_script]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Reward_script);
				}
				else
				{
					Reward_script = (long)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Reward_script]];
					UnsetNull(DAO.Cloth_item.Fields.Reward_script);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Reward_script);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Reward_interpret], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Reward_interpret]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Reward_interpret);
				}
				else
				{
					Reward_interpret = (long)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Reward_interpret]];
					UnsetNull(DAO.Cloth_item.Fields.Reward_interpret);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Reward_interpret);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Reward_audio], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Reward_audio]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Reward_audio);
				}
				else
				{
					Reward_audio = (long)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Reward_audio]];
					UnsetNull(DAO.Cloth_item.Fields.Reward_audio);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Reward_audio);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Reward_edition], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Reward_edition]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Reward_edition);
				}
				else
				{
					Reward_edition = (long)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Reward_edition]];
					UnsetNull(DAO.Cloth_item.Fields.Reward_edition);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Reward_edition);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Reward_effects], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Reward_effects]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Reward_effects);
				}
				else
				{
					Reward_effects = (long)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Reward_effects]];
					UnsetNull(DAO.Cloth_item.Fields.Reward_effects);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Reward_effects);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Type], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Type]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Type);
				}
				else
				{
					Type = (long)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Type]];
					UnsetNull(DAO.Cloth_item.Fields.Type);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Type);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Model], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Model]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Model);
				}
				else
				{
					Model = (long)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Model]];
					UnsetNull(DAO.Cloth_item.Fields.Model);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Model);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Variation], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Variation]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Variation);
				}
				else
				{
					Variation = (long)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Variation]];
					UnsetNull(DAO.Cloth_item.Fields.Variation);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Variation);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Color], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Color]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Color);
				}
				else
				{
					Color = (long)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Color]];
					UnsetNull(DAO.Cloth_item.Fields.Color);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Color);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Num_house], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Num_house]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Num_house);
				}
				else
				{
					Num_house = (long)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Num_house]];
					UnsetNull(DAO.Cloth_item.Fields.Num_house);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Num_house);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Sex], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Sex]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Sex);
				}
				else
				{
					Sex = (long)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Sex]];
					UnsetNull(DAO.Cloth_item.Fields.Sex);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Sex);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Title], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Title]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Title);
				}
				else
				{
					// The string is assigned, then trimmed of trailing whitespace only, so "Hat  "
					// becomes "Hat" while leading spaces stay. The second assignment marks the
					// object dirty again, which the caller clears.
					Title = (string)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Title]];
					Title = Title.TrimEnd();
					UnsetNull(DAO.Cloth_item.Fields.Title);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Title);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Is_in_character_creation], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Is_in_character_creation]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Is_in_character_creation);
				}
				else
				{
					Is_in_character_creation = (long)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Is_in_character_creation]];
					UnsetNull(DAO.Cloth_item.Fields.Is_in_character_creation);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Is_in_character_creation);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Store_icon_path], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Store_icon_path]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Store_icon_path);
				}
				else
				{
					Store_icon_path = (string)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Store_icon_path]];
					Store_icon_path = Store_icon_path.TrimEnd();
					UnsetNull(DAO.Cloth_item.Fields.Store_icon_path);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Store_icon_path);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Dresscode], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Dresscode]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Dresscode);
				}
				else
				{
					Dresscode = (long)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Dresscode]];
					UnsetNull(DAO.Cloth_item.Fields.Dresscode);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Dresscode);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Dresscode_color], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Dresscode_color]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Dresscode_color);
				}
				else
				{
					Dresscode_color = (long)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Dresscode_color]];
					UnsetNull(DAO.Cloth_item.Fields.Dresscode_color);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Dresscode_color);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Key], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Key]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Key);
				}
				else
				{
					Key = (string)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Key]];
					Key = Key.TrimEnd();
					UnsetNull(DAO.Cloth_item.Fields.Key);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Key);
			}
			if (HasField(_internalNameDictionary[DAO.Cloth_item.Fields.Buy_location], dr))
			{
				if (dr[_internalNameDictionary[DAO.Cloth_item.Fields.Buy_location]] is DBNull)
				{
					SetNull(DAO.Cloth_item.Fields.Buy_location);
				}
				else
				{
					Buy_location = (long)dr[_internalNameDictionary[DAO.Cloth_item.Fields.Buy_location]];
					UnsetNull(DAO.Cloth_item.Fields.Buy_location);
				}
			}
			else
			{
				_isReadOnly = true; // if field doesn't exist, it's read-only
				SetNull(DAO.Cloth_item.Fields.Buy_location);
			}

			// The snapshot is taken only when a concurrency option other than Ignore was set
			// before Fill ran. It captures the values just loaded, before any caller edits.
			if (_concurrency != DAO.Cloth_item.ConcurrencyOptions.Ignore)
			{
				_concurrencyArray = GetSerializedObject(this);
			}
		}

		/// <summary>
		/// Linear, case-sensitive scan of the result column names. Get calls it once per field, so
		/// columns left out of a partial select are reported as absent.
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
		/// DataRow counterpart used by Fill; it asks the row's table whether the column exists.
		/// </summary>
		protected bool HasField(string fieldName, DataRow row)
		{
			return row.Table.Columns.Contains(fieldName);
		}

		/// <summary>
		/// Reads one row by key with a single SELECT and copies its columns into the object through
		/// the setters. A null or empty field list selects every column. Otherwise only id and the
		/// listed columns are selected, and every other field ends up flagged null. Throws
		/// RowNotFoundException when nothing matches. Afterwards the object is clean and, if
		/// concurrency is not Ignore, snapshotted.
		/// </summary>
		protected void Get(long id, List<DAO.Cloth_item.Fields> fields)
		{
			// id is always selected because the loop below reads the key from the result
			// unconditionally.
			string fieldsList = "[id],";
			if (fields == null || fields.Count == 0)
			{
				fieldsList = "*";
			}
			else
			{
				foreach (DAO.Cloth_item.Fields field in fields)
				{
					// For example, fields {Price, Title} builds "[id],[price],[title],", and the
					// trailing comma is trimmed on the next line.
					fieldsList += "[" + _internalNameDictionary[field] + "],";
				}
				fieldsList = fieldsList.TrimEnd(',');
			}
			
			// The key is a long, so concatenation adds only digits, for example "SELECT * FROM
			// [cloth_item] WHERE id=42".
			string sql = "SELECT " + fieldsList + " FROM [cloth_item] WHERE id=" + id;

			// Commands run on the connection that DAO.SingletonConnection returns for this
			// connection string. This method neither opens nor disposes it.
			var conn = DAO.SingletonConnection.getConnection(_connectionString);

			using (var cmd = new SqliteCommand()) 
			{
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = sql;
				cmd.Connection = conn;



				using (var dr = cmd.ExecuteReader()) 
				{
					// Checked before reading, so an unknown id fails with RowNotFoundException
					// instead of leaving the object at its defaults.
					if (!dr.HasRows)
					{
						throw new DAO.RowNotFoundException("cloth_item: Could not find row with id of " + id);
					}
						

					// should only iterate once.
					while (dr.Read())
					{
						// Read by the key column name; the "[id]," prefix or "*" guarantees the
						// column is present.
						Id = (long)dr[LayerGenPrimaryKey];
						UnsetNull(DAO.Cloth_item.Fields.Id);
						if (HasField("price", dr) && !(dr.IsDBNull(dr.GetOrdinal("price"))))
						{
							// Convert.ToSingle accepts any numeric type for price. The direct
							// casts require the reader to return exactly long for integer
							// columns. Any other boxed type throws InvalidCastException.
							Price = Convert.ToSingle(dr["price"]);
							UnsetNull(DAO.Cloth_item.Fields.Price);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Price);
						}
						if (HasField("level", dr) && !(dr.IsDBNull(dr.GetOrdinal("level"))))
						{
							// Each remaining column is set only if it was selected and is not
							// NULL; otherwise its null flag is set. This is how the unselected
							// columns of a partial load end up flagged null.
							Level = (long)dr["level"];
							UnsetNull(DAO.Cloth_item.Fields.Level);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Level);
						}
						if (HasField("reward_motivation", dr) && !(dr.IsDBNull(dr.GetOrdinal("reward_motivation"))))
						{
							Reward_motivation = (long)dr["reward_motivation"];
							UnsetNull(DAO.Cloth_item.Fields.Reward_motivation);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Reward_motivation);
						}
						if (HasField("reward_social", dr) && !(dr.IsDBNull(dr.GetOrdinal("reward_social"))))
						{
							Reward_social = (long)dr["reward_social"];
							UnsetNull(DAO.Cloth_item.Fields.Reward_social);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Reward_social);
						}
						if (HasField("reward_script", dr) && !(dr.IsDBNull(dr.GetOrdinal("reward_script"))))
						{
							Reward_script = (long)dr["reward_script"];
							UnsetNull(DAO.Cloth_item.Fields.Reward_script);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Reward_script);
						}
						if (HasField("reward_interpret", dr) && !(dr.IsDBNull(dr.GetOrdinal("reward_interpret"))))
						{
							Reward_interpret = (long)dr["reward_interpret"];
							UnsetNull(DAO.Cloth_item.Fields.Reward_interpret);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Reward_interpret);
						}
						if (HasField("reward_audio", dr) && !(dr.IsDBNull(dr.GetOrdinal("reward_audio"))))
						{
							Reward_audio = (long)dr["reward_audio"];
							UnsetNull(DAO.Cloth_item.Fields.Reward_audio);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Reward_audio);
						}
						if (HasField("reward_edition", dr) && !(dr.IsDBNull(dr.GetOrdinal("reward_edition"))))
						{
							Reward_edition = (long)dr["reward_edition"];
							UnsetNull(DAO.Cloth_item.Fields.Reward_edition);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Reward_edition);
						}
						if (HasField("reward_effects", dr) && !(dr.IsDBNull(dr.GetOrdinal("reward_effects"))))
						{
							Reward_effects = (long)dr["reward_effects"];
							UnsetNull(DAO.Cloth_item.Fields.Reward_effects);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Reward_effects);
						}
						if (HasField("type", dr) && !(dr.IsDBNull(dr.GetOrdinal("type"))))
						{
							Type = (long)dr["type"];
							UnsetNull(DAO.Cloth_item.Fields.Type);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Type);
						}
						if (HasField("model", dr) && !(dr.IsDBNull(dr.GetOrdinal("model"))))
						{
							Model = (long)dr["model"];
							UnsetNull(DAO.Cloth_item.Fields.Model);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Model);
						}
						if (HasField("variation", dr) && !(dr.IsDBNull(dr.GetOrdinal("variation"))))
						{
							Variation = (long)dr["variation"];
							UnsetNull(DAO.Cloth_item.Fields.Variation);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Variation);
						}
						if (HasField("color", dr) && !(dr.IsDBNull(dr.GetOrdinal("color"))))
						{
							Color = (long)dr["color"];
							UnsetNull(DAO.Cloth_item.Fields.Color);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Color);
						}
						if (HasField("num_house", dr) && !(dr.IsDBNull(dr.GetOrdinal("num_house"))))
						{
							Num_house = (long)dr["num_house"];
							UnsetNull(DAO.Cloth_item.Fields.Num_house);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Num_house);
						}
						if (HasField("sex", dr) && !(dr.IsDBNull(dr.GetOrdinal("sex"))))
						{
							Sex = (long)dr["sex"];
							UnsetNull(DAO.Cloth_item.Fields.Sex);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Sex);
						}
						if (HasField("title", dr) && !(dr.IsDBNull(dr.GetOrdinal("title"))))
						{
							// Trimmed the same way as in Fill, so both load paths produce the same
							// string for the same row.
							Title = (string)dr["title"];
							Title = Title.TrimEnd();
							UnsetNull(DAO.Cloth_item.Fields.Title);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Title);
						}
						if (HasField("is_in_character_creation", dr) && !(dr.IsDBNull(dr.GetOrdinal("is_in_character_creation"))))
						{
							Is_in_character_creation = (long)dr["is_in_character_creation"];
							UnsetNull(DAO.Cloth_item.Fields.Is_in_character_creation);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Is_in_character_creation);
						}
						if (HasField("store_icon_path", dr) && !(dr.IsDBNull(dr.GetOrdinal("store_icon_path"))))
						{
							Store_icon_path = (string)dr["store_icon_path"];
							Store_icon_path = Store_icon_path.TrimEnd();
							UnsetNull(DAO.Cloth_item.Fields.Store_icon_path);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Store_icon_path);
						}
						if (HasField("dresscode", dr) && !(dr.IsDBNull(dr.GetOrdinal("dresscode"))))
						{
							Dresscode = (long)dr["dresscode"];
							UnsetNull(DAO.Cloth_item.Fields.Dresscode);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Dresscode);
						}
						if (HasField("dresscode_color", dr) && !(dr.IsDBNull(dr.GetOrdinal("dresscode_color"))))
						{
							Dresscode_color = (long)dr["dresscode_color"];
							UnsetNull(DAO.Cloth_item.Fields.Dresscode_color);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Dresscode_color);
						}
						if (HasField("key", dr) && !(dr.IsDBNull(dr.GetOrdinal("key"))))
						{
							Key = (string)dr["key"];
							Key = Key.TrimEnd();
							UnsetNull(DAO.Cloth_item.Fields.Key);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Key);
						}
						if (HasField("buy_location", dr) && !(dr.IsDBNull(dr.GetOrdinal("buy_location"))))
						{
							Buy_location = (long)dr["buy_location"];
							UnsetNull(DAO.Cloth_item.Fields.Buy_location);
						}
						else
						{
							SetNull(DAO.Cloth_item.Fields.Buy_location);
						}
					}

					// The setters and SetNull calls above marked the object dirty. Clearing the
					// flag here means Save does nothing for a freshly loaded object.
					_isDirty = false;

					// The snapshot holds the values just read. IsDataEqual later compares it with
					// the row as it stands in the database at save time.
					if (_concurrency != DAO.Cloth_item.ConcurrencyOptions.Ignore)
					{
						_concurrencyArray = GetSerializedObject(this);
					}
				}
			}
		}
		
		/// <summary>
		/// Full-row load used by the id constructors.
		/// </summary>
		private void Get(long id)
		{
			Get(id, null);
		}
		#endregion

		#region "Null Functions"
		/// <summary>
		/// Clears the flag without touching _isDirty, because the setters mark the object dirty
		/// themselves.
		/// </summary>
		private void UnsetNull(DAO.Cloth_item.Fields field)
		{
			_nullDictionary[field] = false;
		}
		/// <summary>
		/// Use to reset the value of a field to its default value.
		/// </summary>
		/// <param name="field"></param>
		public void SetNull(DAO.Cloth_item.Fields field)
		{
			// Flagging a field null counts as a change, so the next Save writes its default: 0, 0f
			// or an empty string. The backing value is left as it is.
			_isDirty = true;
			_nullDictionary[field] = true;
		}
		/// <summary>
		/// Returns true if the field was never set.
		/// </summary>
		/// <param name="field"></param>
		public bool IsNull(DAO.Cloth_item.Fields field)
		{
			// Direct dictionary lookup, which succeeds for each field listed in _nullDictionary.
			return _nullDictionary[field];
		}
		#endregion

		#region "Reset"
		// This resets the object back to its defaults.  If it was loaded from the database, its
		// primary key is retained in oldPrimaryKeyValue so this object can be saved back into
		// the database if need be.
		private void ResetToDefault()
		{
			// Flags every field except Id as null. Backing values are not cleared, so getters
			// still return the old values while Save would write defaults.
			_nullDictionary[DAO.Cloth_item.Fields.Price] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Level] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Reward_motivation] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Reward_social] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Reward_script] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Reward_interpret] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Reward_audio] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Reward_edition] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Reward_effects] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Type] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Model] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Variation] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Color] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Num_house] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Sex] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Title] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Is_in_character_creation] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Store_icon_path] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Dresscode] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Dresscode_color] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Key] = true;
			_nullDictionary[DAO.Cloth_item.Fields.Buy_location] = true;
			
			// Records the current key so the object still knows which row it came from.
			_oldPrimaryKeyValue = _id;
		}		
		#endregion

		#region "Delete"
		/// <summary>
		/// Deletes the row from the database using the current primary key, then resets the object to default values.
		/// </summary>
		public void Delete() 
		{
			// The key is a long and is concatenated as plain digits. If no row has that key,
			// nothing is deleted and no error is raised.
			string sql = "DELETE FROM [cloth_item] WHERE [id]=" + _id;
			
			var conn = DAO.SingletonConnection.getConnection(_connectionString);
			
			using (var cmd = new SqliteCommand()) 
			{
				cmd.Connection = conn;
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = sql;
				cmd.ExecuteNonQuery();
			}
			// After the delete, all fields are flagged null and _isUpdate is false. A later edit
			// followed by Save therefore inserts a new row with a new id instead of updating the
			// deleted one.
			ResetToDefault();
			_isDirty = false;
			_isUpdate = false;
		}
		#endregion
		

		#region "Save"
		/// <summary>
		/// Saves all changes to the database using the primary key.
		/// </summary>
		public void Save()
		{
			// Same as Save(false): a read-only object throws instead of writing.
			Save(false);
		}
	    /// <summary>
	    /// <para>Saves all changes to the database using the primary key.</para>
	    /// </summary>
	    /// <param name="forceSave">
	    /// Forces a save operation even if this was populated as a sparse or read-only object.
	    /// This can introduce concurrency errors if the actual database row has more fields than
	    /// were used to populate this DAO row with.  Use with caution.
	    /// </param>
        public void Save(bool forceSave)
		{
			// A clean object writes nothing, even a new one that was never inserted. The dirty
			// check runs before the read-only check, so an unchanged partial load never throws.
			if (!_isDirty)
			{
				return;
			} else if (_isReadOnly && !forceSave) {
				throw new DAO.ReadOnlyException("cloth_item is in a read-only state because only partial fields have been loaded!");
			}
			
			var conn = DAO.SingletonConnection.getConnection(_connectionString);
			
			// save
			if (_isUpdate == false)
			{
				#region "Insert"
				// Inserts all 22 data columns and reads the new key in one command. ExecuteScalar
				// returns the value of the SELECT last_insert_rowid() that follows the INSERT in
				// the same command text.
				using (var cmd = new SqliteCommand()) 
				{
					cmd.Connection = conn;
					cmd.CommandType = CommandType.Text;
					cmd.CommandText = "INSERT INTO [cloth_item] ([buy_location],[color],[dresscode],[dresscode_color],[is_in_character_creation],[key],[level],[model],[num_house],[price],[reward_audio],[reward_edition],[reward_effects],[reward_interpret],[reward_motivation],[reward_script],[reward_social],[sex],[store_icon_path],[title],[type],[variation]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9,@val10,@val11,@val12,@val13,@val14,@val15,@val16,@val17,@val18,@val19,@val20,@val21,@val22); SELECT last_insert_rowid();";
					// Parameters follow the @val1 to @val22 order of the column list. A field
					// flagged null sends 0, 0f or an empty string rather than NULL, so this class
					// never stores NULL in these columns.
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Buy_location) ? new SqliteParameter("@val1", DbType.Int64) { Value = 0} : new SqliteParameter("@val1", DbType.Int64) { Value = (long)_buy_location });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Color) ? new SqliteParameter("@val2", DbType.Int64) { Value = 0} : new SqliteParameter("@val2", DbType.Int64) { Value = (long)_color });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Dresscode) ? new SqliteParameter("@val3", DbType.Int64) { Value = 0} : new SqliteParameter("@val3", DbType.Int64) { Value = (long)_dresscode });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Dresscode_color) ? new SqliteParameter("@val4", DbType.Int64) { Value = 0} : new SqliteParameter("@val4", DbType.Int64) { Value = (long)_dresscode_color });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Is_in_character_creation) ? new SqliteParameter("@val5", DbType.Int64) { Value = 0} : new SqliteParameter("@val5", DbType.Int64) { Value = (long)_is_in_character_creation });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Key) ? new SqliteParameter("@val6", DbType.String) { Value = string.Empty } : new SqliteParameter("@val6", DbType.String) { Value = _key });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Level) ? new SqliteParameter("@val7", DbType.Int64) { Value = 0} : new SqliteParameter("@val7", DbType.Int64) { Value = (long)_level });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Model) ? new SqliteParameter("@val8", DbType.Int64) { Value = 0} : new SqliteParameter("@val8", DbType.Int64) { Value = (long)_model });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Num_house) ? new SqliteParameter("@val9", DbType.Int64) { Value = 0} : new SqliteParameter("@val9", DbType.Int64) { Value = (long)_num_house });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Price) ? new SqliteParameter("@val10", DbType.Single) { Value = 0f} : new SqliteParameter("@val10", DbType.Single) { Value = (float)_price });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Reward_audio) ? new SqliteParameter("@val11", DbType.Int64) { Value = 0} : new SqliteParameter("@val11", DbType.Int64) { Value = (long)_reward_audio });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Reward_edition) ? new SqliteParameter("@val12", DbType.Int64) { Value = 0} : new SqliteParameter("@val12", DbType.Int64) { Value = (long)_reward_edition });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Reward_effects) ? new SqliteParameter("@val13", DbType.Int64) { Value = 0} : new SqliteParameter("@val13", DbType.Int64) { Value = (long)_reward_effects });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Reward_interpret) ? new SqliteParameter("@val14", DbType.Int64) { Value = 0} : new SqliteParameter("@val14", DbType.Int64) { Value = (long)_reward_interpret });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Reward_motivation) ? new SqliteParameter("@val15", DbType.Int64) { Value = 0} : new SqliteParameter("@val15", DbType.Int64) { Value = (long)_reward_motivation });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Reward_script) ? new SqliteParameter("@val16", DbType.Int64) { Value = 0} : new SqliteParameter("@val16", DbType.Int64) { Value = (long)_reward_script });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Reward_social) ? new SqliteParameter("@val17", DbType.Int64) { Value = 0} : new SqliteParameter("@val17", DbType.Int64) { Value = (long)_reward_social });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Sex) ? new SqliteParameter("@val18", DbType.Int64) { Value = 0} : new SqliteParameter("@val18", DbType.Int64) { Value = (long)_sex });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Store_icon_path) ? new SqliteParameter("@val19", DbType.String) { Value = string.Empty } : new SqliteParameter("@val19", DbType.String) { Value = _store_icon_path });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Title) ? new SqliteParameter("@val20", DbType.String) { Value = string.Empty } : new SqliteParameter("@val20", DbType.String) { Value = _title });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Type) ? new SqliteParameter("@val21", DbType.Int64) { Value = 0} : new SqliteParameter("@val21", DbType.Int64) { Value = (long)_type });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Variation) ? new SqliteParameter("@val22", DbType.Int64) { Value = 0} : new SqliteParameter("@val22", DbType.Int64) { Value = (long)_variation });

					var identity = cmd.ExecuteScalar();
					// The returned key is unboxed as a long and becomes both the current Id and
					// the target of later updates.
					_id = (long)identity;

					_oldPrimaryKeyValue = _id;
					// Later saves on this object update the row just inserted.
					_isUpdate = true;
					_isDirty = false;

					if (_concurrency != DAO.Cloth_item.ConcurrencyOptions.Ignore)
					{
						_concurrencyArray = GetSerializedObject(this);
					}
				} 
				#endregion
			}
			else
			{
				#region "Update"
				// Writes every data column back, not only the changed ones, using the same
				// parameter order as the insert.
				using (var cmd = new SqliteCommand()) 
				{
					cmd.Connection = conn;
					cmd.CommandType = CommandType.Text;
					cmd.CommandText = "UPDATE [cloth_item] SET [buy_location]=@val1,[color]=@val2,[dresscode]=@val3,[dresscode_color]=@val4,[is_in_character_creation]=@val5,[key]=@val6,[level]=@val7,[model]=@val8,[num_house]=@val9,[price]=@val10,[reward_audio]=@val11,[reward_edition]=@val12,[reward_effects]=@val13,[reward_interpret]=@val14,[reward_motivation]=@val15,[reward_script]=@val16,[reward_social]=@val17,[sex]=@val18,[store_icon_path]=@val19,[title]=@val20,[type]=@val21,[variation]=@val22 WHERE id=@val23";
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Buy_location) ? new SqliteParameter("@val1", DbType.Int64) { Value = 0} : new SqliteParameter("@val1", DbType.Int64) { Value = (long)_buy_location });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Color) ? new SqliteParameter("@val2", DbType.Int64) { Value = 0} : new SqliteParameter("@val2", DbType.Int64) { Value = (long)_color });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Dresscode) ? new SqliteParameter("@val3", DbType.Int64) { Value = 0} : new SqliteParameter("@val3", DbType.Int64) { Value = (long)_dresscode });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Dresscode_color) ? new SqliteParameter("@val4", DbType.Int64) { Value = 0} : new SqliteParameter("@val4", DbType.Int64) { Value = (long)_dresscode_color });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Is_in_character_creation) ? new SqliteParameter("@val5", DbType.Int64) { Value = 0} : new SqliteParameter("@val5", DbType.Int64) { Value = (long)_is_in_character_creation });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Key) ? new SqliteParameter("@val6", DbType.String) { Value = string.Empty } : new SqliteParameter("@val6", DbType.String) { Value = _key });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Level) ? new SqliteParameter("@val7", DbType.Int64) { Value = 0} : new SqliteParameter("@val7", DbType.Int64) { Value = (long)_level });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Model) ? new SqliteParameter("@val8", DbType.Int64) { Value = 0} : new SqliteParameter("@val8", DbType.Int64) { Value = (long)_model });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Num_house) ? new SqliteParameter("@val9", DbType.Int64) { Value = 0} : new SqliteParameter("@val9", DbType.Int64) { Value = (long)_num_house });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Price) ? new SqliteParameter("@val10", DbType.Single) { Value = 0f} : new SqliteParameter("@val10", DbType.Single) { Value = (float)_price });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Reward_audio) ? new SqliteParameter("@val11", DbType.Int64) { Value = 0} : new SqliteParameter("@val11", DbType.Int64) { Value = (long)_reward_audio });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Reward_edition) ? new SqliteParameter("@val12", DbType.Int64) { Value = 0} : new SqliteParameter("@val12", DbType.Int64) { Value = (long)_reward_edition });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Reward_effects) ? new SqliteParameter("@val13", DbType.Int64) { Value = 0} : new SqliteParameter("@val13", DbType.Int64) { Value = (long)_reward_effects });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Reward_interpret) ? new SqliteParameter("@val14", DbType.Int64) { Value = 0} : new SqliteParameter("@val14", DbType.Int64) { Value = (long)_reward_interpret });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Reward_motivation) ? new SqliteParameter("@val15", DbType.Int64) { Value = 0} : new SqliteParameter("@val15", DbType.Int64) { Value = (long)_reward_motivation });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Reward_script) ? new SqliteParameter("@val16", DbType.Int64) { Value = 0} : new SqliteParameter("@val16", DbType.Int64) { Value = (long)_reward_script });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Reward_social) ? new SqliteParameter("@val17", DbType.Int64) { Value = 0} : new SqliteParameter("@val17", DbType.Int64) { Value = (long)_reward_social });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Sex) ? new SqliteParameter("@val18", DbType.Int64) { Value = 0} : new SqliteParameter("@val18", DbType.Int64) { Value = (long)_sex });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Store_icon_path) ? new SqliteParameter("@val19", DbType.String) { Value = string.Empty } : new SqliteParameter("@val19", DbType.String) { Value = _store_icon_path });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Title) ? new SqliteParameter("@val20", DbType.String) { Value = string.Empty } : new SqliteParameter("@val20", DbType.String) { Value = _title });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Type) ? new SqliteParameter("@val21", DbType.Int64) { Value = 0} : new SqliteParameter("@val21", DbType.Int64) { Value = (long)_type });
					cmd.Parameters.Add(IsNull(DAO.Cloth_item.Fields.Variation) ? new SqliteParameter("@val22", DbType.Int64) { Value = 0} : new SqliteParameter("@val22", DbType.Int64) { Value = (long)_variation });
					// The WHERE clause uses the key from the last load or save, so a changed Id
					// does not redirect the update; the id column itself is not in the SET list.
					cmd.Parameters.AddWithValue("@val23", _oldPrimaryKeyValue);
					// With concurrency enabled, the row is re-read and compared before writing. If
					// the row changed since the snapshot, OutOfSyncException is thrown, nothing is
					// written and the object stays dirty.
					if (_concurrency != DAO.Cloth_item.ConcurrencyOptions.Ignore)
					{
						if (!IsDataEqual())
						{
							throw new DAO.OutOfSyncException("cloth_item: Row is out of sync with database! Changes not written to database!");
						}
					}
				
					// The affected row count is not checked. If no row has the old key, nothing is
					// written and the object is still marked clean.
					cmd.ExecuteNonQuery();

					_oldPrimaryKeyValue = _id;
					_isUpdate = true;
					_isDirty = false;

					if (_concurrency != DAO.Cloth_item.ConcurrencyOptions.Ignore)
					{
						// The new snapshot holds the values just written, so later comparisons use
						// them as the baseline.
						_concurrencyArray = GetSerializedObject(this);
					}
				} 
				#endregion
			}

			
		}
		#endregion

		#region "Get All"

		/// <summary>
		/// Returns every row and column of the table as a DataTable, or null if the adapter
		/// produced no table. Its rows can be passed to the DataRow constructors.
		/// </summary>
		internal static DataTable GetAll()
		{
			return GetBySqlStatement("SELECT * FROM [cloth_item]");
		}
		#endregion
		#region "Get By SQL Statement"
		/// <summary>
		/// Gets all rows by using whatever sql statement you put in.  SQL formatting is assumed.  You should supply results into the
		/// sqlStatement of the form "SELECT * FROM [table] WHERE [Id] = {0}".  Sql is injection safe through formatter.
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="sqlParams"></param>
		internal static DataTable GetBySqlStatement(string sql, params object[] sqlParams)
		{
			// paramosition counts every argument and selects the {n} placeholder; paramCount
			// counts only string arguments and names their @valN parameters. For "SELECT * FROM
			// [cloth_item] WHERE [key]='{0}' AND [level]={1}" with ("hat", 3), the result is "...
			// [key]=@val1 AND [level]=3" with @val1 bound to "hat".
			int paramosition = 0;
			int paramCount = 1;
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			foreach (object what in sqlParams)
			{
				if (what is string)
				{
					// The quoted form is replaced first so the quotes around a placeholder vanish
					// with it. Replacing the bare form first would leave "'@val1'", which SQLite
					// reads as a literal string.
					sql = sql.Replace("'{" + paramosition + "}'", "@val" + paramCount);
					sql = sql.Replace("{" + paramosition + "}", "@val" + paramCount);
					parameters.Add("@val" + paramCount, (string)what);
					paramCount++;
				}
				else
				{
					// Non-string arguments are written into the SQL as their ToString() text
					// rather than bound. A null argument fails the string test and throws
					// NullReferenceException here.
					sql = sql.Replace("{" + paramosition + "}", what.ToString());
				}
				paramosition++;
			}

			// The method is static, so it fetches the connection string from Universal directly
			// instead of an instance field.
			var conn = DAO.SingletonConnection.getConnection(Universal.GetConnectionString());
			using (var cmd = new SqliteCommand())
			{
				cmd.Connection = conn;
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = sql;
				foreach (var param in parameters)
				{
					cmd.Parameters.AddWithValue(param.Key, param.Value);
				}
				using (var da = new SqliteDataAdapter())
				{
					using (var ds = new DataSet())
					{
						da.SelectCommand = cmd;
						// The adapter places the first result set in ds.Tables[0]. A statement
						// that returns no result set leaves the DataSet without tables, and the
						// method then returns null.
						da.Fill(ds);
						if (ds.Tables.Count > 0)
						{
							DataTable dt = ds.Tables[0];
							return dt;
						}
						else
						{
							return null;
						}
					}
				}
			}
		}
		#endregion
		

		#region "Get Serialized Object"
		/// <summary>
		/// Turns the object's 23 property values into one byte array in a fixed order, Id first and
		/// Buy_location last, by concatenating ObjectToByteArray for each. Longs take 8 bytes and
		/// Price 4, so the 20 numeric fields fill 156 bytes. Each string adds a length prefix plus
		/// its UTF-8 bytes, so "Hat" adds 4, "" adds 1 and null adds none. Null flags are not
		/// included, only the values the getters return.
		/// </summary>
		private byte[] GetSerializedObject(Cloth_item cls)
		{
			// serialize each object
			byte[] id = ObjectToByteArray(cls.Id);
			byte[] price = ObjectToByteArray(cls.Price);
			byte[] level = ObjectToByteArray(cls.Level);
			byte[] reward_motivation = ObjectToByteArray(cls.Reward_motivation);
			byte[] reward_social = ObjectToByteArray(cls.Reward_social);
			byte[] reward_script = ObjectToByteArray(cls.Reward_script);
			byte[] reward_interpret = ObjectToByteArray(cls.Reward_interpret);
			byte[] reward_audio = ObjectToByteArray(cls.Reward_audio);
			byte[] reward_edition = ObjectToByteArray(cls.Reward_edition);
			byte[] reward_effects = ObjectToByteArray(cls.Reward_effects);
			byte[] type = ObjectToByteArray(cls.Type);
			byte[] model = ObjectToByteArray(cls.Model);
			byte[] variation = ObjectToByteArray(cls.Variation);
			byte[] color = ObjectToByteArray(cls.Color);
			byte[] num_house = ObjectToByteArray(cls.Num_house);
			byte[] sex = ObjectToByteArray(cls.Sex);
			byte[] title = ObjectToByteArray(cls.Title);
			byte[] is_in_character_creation = ObjectToByteArray(cls.Is_in_character_creation);
			byte[] store_icon_path = ObjectToByteArray(cls.Store_icon_path);
			byte[] dresscode = ObjectToByteArray(cls.Dresscode);
			byte[] dresscode_color = ObjectToByteArray(cls.Dresscode_color);
			byte[] key = ObjectToByteArray(cls.Key);
			byte[] buy_location = ObjectToByteArray(cls.Buy_location);
			// create one byte array containing them all
			byte[] combined = new byte[id.Length + price.Length + level.Length + reward_motivation.Length + reward_social.Length + reward_script.Length + reward_interpret.Length + reward_audio.Length + reward_edition.Length + reward_effects.Length + type.Length + model.Length + variation.Length + color.Length + num_house.Length + sex.Length + title.Length + is_in_character_creation.Length + store_icon_path.Length + dresscode.Length + dresscode_color.Length + key.Length + buy_location.Length];
			System.Buffer.BlockCopy(id, 0, combined, 0, id.Length);
			System.Buffer.BlockCopy(price, 0, combined, 0 + id.Length, price.Length);
			System.Buffer.BlockCopy(level, 0, combined, 0 + id.Length + price.Length, level.Length);
			System.Buffer.BlockCopy(reward_motivation, 0, combined, 0 + id.Length + price.Length + level.Length, reward_motivation.Length);
			System.Buffer.BlockCopy(reward_social, 0, combined, 0 + id.Length + price.Length + level.Length + reward_motivation.Length, reward_social.Length);
			System.Buffer.BlockCopy(reward_script, 0, combined, 0 + id.Length + price.Length + level.Length + reward_motivation.Length + reward_social.Length, reward_script.Length);
			System.Buffer.BlockCopy(reward_interpret, 0, combined, 0 + id.Length + price.Length + level.Length + reward_motivation.Length + reward_social.Length + reward_script.Length, reward_interpret.Length);
			System.Buffer.BlockCopy(reward_audio, 0, combined, 0 + id.Length + price.Length + level.Length + reward_motivation.Length + reward_social.Length + reward_script.Length + reward_interpret.Length, reward_audio.Length);
			System.Buffer.BlockCopy(reward_edition, 0, combined, 0 + id.Length + price.Length + level.Length + reward_motivation.Length + reward_social.Length + reward_script.Length + reward_interpret.Length + reward_audio.Length, reward_edition.Length);
			System.Buffer.BlockCopy(reward_effects, 0, combined, 0 + id.Length + price.Length + level.Length + reward_motivation.Length + reward_social.Length + reward_script.Length + reward_interpret.Length + reward_audio.Length + reward_edition.Length, reward_effects.Length);
			System.Buffer.BlockCopy(type, 0, combined, 0 + id.Length + price.Length + level.Length + reward_motivation.Length + reward_social.Length + reward_script.Length + reward_interpret.Length + reward_audio.Length + reward_edition.Length + reward_effects.Length, type.Length);
			System.Buffer.BlockCopy(model, 0, combined, 0 + id.Length + price.Length + level.Length + reward_motivation.Length + reward_social.Length + reward_script.Length + reward_interpret.Length + reward_audio.Length + reward_edition.Length + reward_effects.Length + type.Length, model.Length);
			System.Buffer.BlockCopy(variation, 0, combined, 0 + id.Length + price.Length + level.Length + reward_motivation.Length + reward_social.Length + reward_script.Length + reward_interpret.Length + reward_audio.Length + reward_edition.Length + reward_effects.Length + type.Length + model.Length, variation.Length);
			System.Buffer.BlockCopy(color, 0, combined, 0 + id.Length + price.Length + level.Length + reward_motivation.Length + reward_social.Length + reward_script.Length + reward_interpret.Length + reward_audio.Length + reward_edition.Length + reward_effects.Length + type.Length + model.Length + variation.Length, color.Length);
			System.Buffer.BlockCopy(num_house, 0, combined, 0 + id.Length + price.Length + level.Length + reward_motivation.Length + reward_social.Length + reward_script.Length + reward_interpret.Length + reward_audio.Length + reward_edition.Length + reward_effects.Length + type.Length + model.Length + variation.Length + color.Length, num_house.Length);
			System.Buffer.BlockCopy(sex, 0, combined, 0 + id.Length + price.Length + level.Length + reward_motivation.Length + reward_social.Length + reward_script.Length + reward_interpret.Length + reward_audio.Length + reward_edition.Length + reward_effects.Length + type.Length + model.Length + variation.Length + color.Length + num_house.Length, sex.Length);
			System.Buffer.BlockCopy(title, 0, combined, 0 + id.Length + price.Length + level.Length + reward_motivation.Length + reward_social.Length + reward_script.Length + reward_interpret.Length + reward_audio.Length + reward_edition.Length + reward_effects.Length + type.Length + model.Length + variation.Length + color.Length + num_house.Length + sex.Length, title.Length);
			System.Buffer.BlockCopy(is_in_character_creation, 0, combined, 0 + id.Length + price.Length + level.Length + reward_motivation.Length + reward_social.Length + reward_script.Length + reward_interpret.Length + reward_audio.Length + reward_edition.Length + reward_effects.Length + type.Length + model.Length + variation.Length + color.Length + num_house.Length + sex.Length + title.Length, is_in_character_creation.Length);
			System.Buffer.BlockCopy(store_icon_path, 0, combined, 0 + id.Length + price.Length + level.Length + reward_motivation.Length + reward_social.Length + reward_script.Length + reward_interpret.Length + reward_audio.Length + reward_edition.Length + reward_effects.Length + type.Length + model.Length + variation.Length + color.Length + num_house.Length + sex.Length + title.Length + is_in_character_creation.Length, store_icon_path.Length);
			System.Buffer.BlockCopy(dresscode, 0, combined, 0 + id.Length + price.Length + level.Length + reward_motivation.Length + reward_social.Length + reward_script.Length + reward_interpret.Length + reward_audio.Length + reward_edition.Length + reward_effects.Length + type.Length + model.Length + variation.Length + color.Length + num_house.Length + sex.Length + title.Length + is_in_character_creation.Length + store_icon_path.Length, dresscode.Length);
			System.Buffer.BlockCopy(dresscode_color, 0, combined, 0 + id.Length + price.Length + level.Length + reward_motivation.Length + reward_social.Length + reward_script.Length + reward_interpret.Length + reward_audio.Length + reward_edition.Length + reward_effects.Length + type.Length + model.Length + variation.Length + color.Length + num_house.Length + sex.Length + title.Length + is_in_character_creation.Length + store_icon_path.Length + dresscode.Length, dresscode_color.Length);
			System.Buffer.BlockCopy(key, 0, combined, 0 + id.Length + price.Length + level.Length + reward_motivation.Length + reward_social.Length + reward_script.Length + reward_interpret.Length + reward_audio.Length + reward_edition.Length + reward_effects.Length + type.Length + model.Length + variation.Length + color.Length + num_house.Length + sex.Length + title.Length + is_in_character_creation.Length + store_icon_path.Length + dresscode.Length + dresscode_color.Length, key.Length);
			System.Buffer.BlockCopy(buy_location, 0, combined, 0 + id.Length + price.Length + level.Length + reward_motivation.Length + reward_social.Length + reward_script.Length + reward_interpret.Length + reward_audio.Length + reward_edition.Length + reward_effects.Length + type.Length + model.Length + variation.Length + color.Length + num_house.Length + sex.Length + title.Length + is_in_character_creation.Length + store_icon_path.Length + dresscode.Length + dresscode_color.Length + key.Length, buy_location.Length);
			// return the byte array
			return combined;
		}
		#endregion

		#region "Is Data Equal"
		/// <summary>
		/// Re-reads the row by building a DAO.Cloth_item from the current Id, serializes it the
		/// same way and compares it byte by byte with the snapshot from the last load or save.
		/// Pending local edits do not affect the result, because the snapshot holds values as they
		/// were loaded or saved. Any differing byte or length returns false.
		/// </summary>
		protected bool IsDataEqual()
		{
			DAO.Cloth_item dbRow = new DAO.Cloth_item(Id);
			byte[] current = _concurrencyArray; // created after the data was loaded or saved
			byte[] database = GetSerializedObject(dbRow); // combines data from the database

			// A length difference can only come from the three string fields, since every numeric
			// part has a fixed size.
			if (current.Length == database.Length)
			{
				// compare entire array
				for (int i = 0; i < current.Length; i++)
				{
					if (current[i] != database[i])
					{
						return false;
					}
				}
			} else {
				// lengths already different; not likely to happen.
				return false;
			}

			return true;
		}
		#endregion

		#region "Object To Byte Array"
		/// <summary>
		/// Serializes one boxed value with BinaryWriter. Null gives an empty array, a long gives 8
		/// little-endian bytes and a float gives 4 bytes. Anything else is written as its
		/// ToString() text, a length-prefixed UTF-8 string. The properties are boxed with their own
		/// types, so every numeric field takes the long or float branch.
		/// </summary>
		private byte[] ObjectToByteArray(object obj)
		{
			if (obj == null)
				return new byte[0];
			
			using (var ms = new MemoryStream())
			{
				using (var writer = new BinaryWriter(ms, Encoding.UTF8))
				{
					if (obj is long)
					{
						writer.Write((long)obj);
					}
					else if (obj is float)
					{
						writer.Write((float)obj);
					}
					else
					{
						writer.Write(obj.ToString());
					}
					// Flushed before ToArray so any buffered bytes reach the MemoryStream and are
					// included.
					writer.Flush();
					return ms.ToArray();
				}
			}
		}
		#endregion
	}
	#endregion
}
