using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Data;
using DAO;
using Fields = DAO.Event.Fields;
using ConcurrencyOptions = DAO.Event.ConcurrencyOptions;

namespace DAOData
{

	#region Abstract DAL object
	[Serializable()]
	public abstract class Event
	{
		// Turn off warning about not using the new keyword
		#pragma warning disable 0108

		#region Auto-generated Constants
		protected const string LayerGenTableName = "event";
		protected const string LayerGenTableNameDelimited = "[event]";
		private const string LayerGenFieldNames = "[assisted],[cost],[day],[dresscode],[dresscode_color],[friends_ids],[id_event],[id_savegame],[is_game],[name],[param1],[payed],[read]";
		private const string LayerGenValueNames = "@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9,@val10,@val11,@val12,@val13";
		protected const string LayerGenPrimaryKey = "id";
		#endregion

		#region Instance Variables
		private long _id;
		private long _id_savegame;
		private float _day;
		private long _cost;
		private long _payed;
		private string _friends_ids;
		private string _name;
		private long _id_event;
		private long _dresscode;
		private long _assisted;
		private long _dresscode_color;
		private long _read;
		private long _param1;
		private long _is_game;
		private bool _isDirty;
		private readonly String ConnectionString = Universal.GetConnectionString();
		private readonly string _connectionString;
		protected bool _isUpdate;
		private bool _isReadOnly;
		private byte[] _concurrencyArray;
		private readonly ConcurrencyOptions _concurrency;
		private readonly Dictionary<Fields, bool> _nullDictionary;
		private readonly Dictionary<Fields, string> _internalNameDictionary;
		private long _oldPrimaryKeyValue;
		#endregion

		#region Constructors
		protected Event()
		{
			this._concurrency = ConcurrencyOptions.Ignore;
			this._isUpdate = false;
			this._isDirty = false;
			this._isReadOnly = false;
			this._connectionString = ConnectionString;
			this._nullDictionary = new Dictionary<Fields, bool>();
			this._nullDictionary.Add(Fields.Id, true);
			this._nullDictionary.Add(Fields.Id_savegame, true);
			this._nullDictionary.Add(Fields.Day, true);
			this._nullDictionary.Add(Fields.Cost, true);
			this._nullDictionary.Add(Fields.Payed, true);
			this._nullDictionary.Add(Fields.Friends_ids, true);
			this._nullDictionary.Add(Fields.Name, true);
			this._nullDictionary.Add(Fields.Id_event, true);
			this._nullDictionary.Add(Fields.Dresscode, true);
			this._nullDictionary.Add(Fields.Assisted, true);
			this._nullDictionary.Add(Fields.Dresscode_color, true);
			this._nullDictionary.Add(Fields.Read, true);
			this._nullDictionary.Add(Fields.Param1, true);
			this._nullDictionary.Add(Fields.Is_game, true);
			this._internalNameDictionary = new Dictionary<Fields, string>();
			this._internalNameDictionary.Add(Fields.Id, "id");
			this._internalNameDictionary.Add(Fields.Id_savegame, "id_savegame");
			this._internalNameDictionary.Add(Fields.Day, "day");
			this._internalNameDictionary.Add(Fields.Cost, "cost");
			this._internalNameDictionary.Add(Fields.Payed, "payed");
			this._internalNameDictionary.Add(Fields.Friends_ids, "friends_ids");
			this._internalNameDictionary.Add(Fields.Name, "name");
			this._internalNameDictionary.Add(Fields.Id_event, "id_event");
			this._internalNameDictionary.Add(Fields.Dresscode, "dresscode");
			this._internalNameDictionary.Add(Fields.Assisted, "assisted");
			this._internalNameDictionary.Add(Fields.Dresscode_color, "dresscode_color");
			this._internalNameDictionary.Add(Fields.Read, "read");
			this._internalNameDictionary.Add(Fields.Param1, "param1");
			this._internalNameDictionary.Add(Fields.Is_game, "is_game");
			this._oldPrimaryKeyValue = this._id;
		}

		protected Event(long id)
		{
			this._concurrency = ConcurrencyOptions.Ignore;
			this._isUpdate = true;
			this._isDirty = false;
			this._isReadOnly = false;
			this._connectionString = ConnectionString;
			this._nullDictionary = new Dictionary<Fields, bool>();
			this._nullDictionary.Add(Fields.Id, true);
			this._nullDictionary.Add(Fields.Id_savegame, true);
			this._nullDictionary.Add(Fields.Day, true);
			this._nullDictionary.Add(Fields.Cost, true);
			this._nullDictionary.Add(Fields.Payed, true);
			this._nullDictionary.Add(Fields.Friends_ids, true);
			this._nullDictionary.Add(Fields.Name, true);
			this._nullDictionary.Add(Fields.Id_event, true);
			this._nullDictionary.Add(Fields.Dresscode, true);
			this._nullDictionary.Add(Fields.Assisted, true);
			this._nullDictionary.Add(Fields.Dresscode_color, true);
			this._nullDictionary.Add(Fields.Read, true);
			this._nullDictionary.Add(Fields.Param1, true);
			this._nullDictionary.Add(Fields.Is_game, true);
			this._internalNameDictionary = new Dictionary<Fields, string>();
			this._internalNameDictionary.Add(Fields.Id, "id");
			this._internalNameDictionary.Add(Fields.Id_savegame, "id_savegame");
			this._internalNameDictionary.Add(Fields.Day, "day");
			this._internalNameDictionary.Add(Fields.Cost, "cost");
			this._internalNameDictionary.Add(Fields.Payed, "payed");
			this._internalNameDictionary.Add(Fields.Friends_ids, "friends_ids");
			this._internalNameDictionary.Add(Fields.Name, "name");
			this._internalNameDictionary.Add(Fields.Id_event, "id_event");
			this._internalNameDictionary.Add(Fields.Dresscode, "dresscode");
			this._internalNameDictionary.Add(Fields.Assisted, "assisted");
			this._internalNameDictionary.Add(Fields.Dresscode_color, "dresscode_color");
			this._internalNameDictionary.Add(Fields.Read, "read");
			this._internalNameDictionary.Add(Fields.Param1, "param1");
			this._internalNameDictionary.Add(Fields.Is_game, "is_game");
			this.Get(id);
			this._oldPrimaryKeyValue = this._id;
		}

		protected Event(long id, List<Fields> fields)
		{
			this._concurrency = ConcurrencyOptions.Ignore;
			this._isUpdate = true;
			this._isDirty = false;
			this._isReadOnly = (fields != null && fields.Count > 0);
			this._connectionString = ConnectionString;
			this._nullDictionary = new Dictionary<Fields, bool>();
			this._nullDictionary.Add(Fields.Id, true);
			this._nullDictionary.Add(Fields.Id_savegame, true);
			this._nullDictionary.Add(Fields.Day, true);
			this._nullDictionary.Add(Fields.Cost, true);
			this._nullDictionary.Add(Fields.Payed, true);
			this._nullDictionary.Add(Fields.Friends_ids, true);
			this._nullDictionary.Add(Fields.Name, true);
			this._nullDictionary.Add(Fields.Id_event, true);
			this._nullDictionary.Add(Fields.Dresscode, true);
			this._nullDictionary.Add(Fields.Assisted, true);
			this._nullDictionary.Add(Fields.Dresscode_color, true);
			this._nullDictionary.Add(Fields.Read, true);
			this._nullDictionary.Add(Fields.Param1, true);
			this._nullDictionary.Add(Fields.Is_game, true);
			this._internalNameDictionary = new Dictionary<Fields, string>();
			this._internalNameDictionary.Add(Fields.Id, "id");
			this._internalNameDictionary.Add(Fields.Id_savegame, "id_savegame");
			this._internalNameDictionary.Add(Fields.Day, "day");
			this._internalNameDictionary.Add(Fields.Cost, "cost");
			this._internalNameDictionary.Add(Fields.Payed, "payed");
			this._internalNameDictionary.Add(Fields.Friends_ids, "friends_ids");
			this._internalNameDictionary.Add(Fields.Name, "name");
			this._internalNameDictionary.Add(Fields.Id_event, "id_event");
			this._internalNameDictionary.Add(Fields.Dresscode, "dresscode");
			this._internalNameDictionary.Add(Fields.Assisted, "assisted");
			this._internalNameDictionary.Add(Fields.Dresscode_color, "dresscode_color");
			this._internalNameDictionary.Add(Fields.Read, "read");
			this._internalNameDictionary.Add(Fields.Param1, "param1");
			this._internalNameDictionary.Add(Fields.Is_game, "is_game");
			this.Get(id, fields);
			this._oldPrimaryKeyValue = this._id;
		}

		protected Event(DataRow dr)
		{
			this._concurrency = ConcurrencyOptions.Ignore;
			// Calling "Fill" will indicate that we already know of data existing
			this._isUpdate = true;
			this._isReadOnly = false;
			this._connectionString = ConnectionString;
			this._nullDictionary = new Dictionary<Fields, bool>();
			this._nullDictionary.Add(Fields.Id, true);
			this._nullDictionary.Add(Fields.Id_savegame, true);
			this._nullDictionary.Add(Fields.Day, true);
			this._nullDictionary.Add(Fields.Cost, true);
			this._nullDictionary.Add(Fields.Payed, true);
			this._nullDictionary.Add(Fields.Friends_ids, true);
			this._nullDictionary.Add(Fields.Name, true);
			this._nullDictionary.Add(Fields.Id_event, true);
			this._nullDictionary.Add(Fields.Dresscode, true);
			this._nullDictionary.Add(Fields.Assisted, true);
			this._nullDictionary.Add(Fields.Dresscode_color, true);
			this._nullDictionary.Add(Fields.Read, true);
			this._nullDictionary.Add(Fields.Param1, true);
			this._nullDictionary.Add(Fields.Is_game, true);
			this._internalNameDictionary = new Dictionary<Fields, string>();
			this._internalNameDictionary.Add(Fields.Id, "id");
			this._internalNameDictionary.Add(Fields.Id_savegame, "id_savegame");
			this._internalNameDictionary.Add(Fields.Day, "day");
			this._internalNameDictionary.Add(Fields.Cost, "cost");
			this._internalNameDictionary.Add(Fields.Payed, "payed");
			this._internalNameDictionary.Add(Fields.Friends_ids, "friends_ids");
			this._internalNameDictionary.Add(Fields.Name, "name");
			this._internalNameDictionary.Add(Fields.Id_event, "id_event");
			this._internalNameDictionary.Add(Fields.Dresscode, "dresscode");
			this._internalNameDictionary.Add(Fields.Assisted, "assisted");
			this._internalNameDictionary.Add(Fields.Dresscode_color, "dresscode_color");
			this._internalNameDictionary.Add(Fields.Read, "read");
			this._internalNameDictionary.Add(Fields.Param1, "param1");
			this._internalNameDictionary.Add(Fields.Is_game, "is_game");
			Fill(dr);
			// Set DIRTY to False since Fill sets it to true
			this._isDirty = false;
			this._oldPrimaryKeyValue = this._id;
		}


		protected Event(ConcurrencyOptions concurrency)
		{
			this._concurrency = concurrency;
			this._isUpdate = false;
			this._isDirty = false;
			this._isReadOnly = false;
			this._connectionString = ConnectionString;
			this._nullDictionary = new Dictionary<Fields, bool>();
			this._nullDictionary.Add(Fields.Id, true);
			this._nullDictionary.Add(Fields.Id_savegame, true);
			this._nullDictionary.Add(Fields.Day, true);
			this._nullDictionary.Add(Fields.Cost, true);
			this._nullDictionary.Add(Fields.Payed, true);
			this._nullDictionary.Add(Fields.Friends_ids, true);
			this._nullDictionary.Add(Fields.Name, true);
			this._nullDictionary.Add(Fields.Id_event, true);
			this._nullDictionary.Add(Fields.Dresscode, true);
			this._nullDictionary.Add(Fields.Assisted, true);
			this._nullDictionary.Add(Fields.Dresscode_color, true);
			this._nullDictionary.Add(Fields.Read, true);
			this._nullDictionary.Add(Fields.Param1, true);
			this._nullDictionary.Add(Fields.Is_game, true);
			this._internalNameDictionary = new Dictionary<Fields, string>();
			this._internalNameDictionary.Add(Fields.Id, "id");
			this._internalNameDictionary.Add(Fields.Id_savegame, "id_savegame");
			this._internalNameDictionary.Add(Fields.Day, "day");
			this._internalNameDictionary.Add(Fields.Cost, "cost");
			this._internalNameDictionary.Add(Fields.Payed, "payed");
			this._internalNameDictionary.Add(Fields.Friends_ids, "friends_ids");
			this._internalNameDictionary.Add(Fields.Name, "name");
			this._internalNameDictionary.Add(Fields.Id_event, "id_event");
			this._internalNameDictionary.Add(Fields.Dresscode, "dresscode");
			this._internalNameDictionary.Add(Fields.Assisted, "assisted");
			this._internalNameDictionary.Add(Fields.Dresscode_color, "dresscode_color");
			this._internalNameDictionary.Add(Fields.Read, "read");
			this._internalNameDictionary.Add(Fields.Param1, "param1");
			this._internalNameDictionary.Add(Fields.Is_game, "is_game");
			this._oldPrimaryKeyValue = this._id;
		}

		protected Event(long id, ConcurrencyOptions concurrency)
		{
			this._concurrency = concurrency;
			this._isUpdate = true;
			this._isDirty = false;
			this._isReadOnly = false;
			this._connectionString = ConnectionString;
			this._nullDictionary = new Dictionary<Fields, bool>();
			this._nullDictionary.Add(Fields.Id, true);
			this._nullDictionary.Add(Fields.Id_savegame, true);
			this._nullDictionary.Add(Fields.Day, true);
			this._nullDictionary.Add(Fields.Cost, true);
			this._nullDictionary.Add(Fields.Payed, true);
			this._nullDictionary.Add(Fields.Friends_ids, true);
			this._nullDictionary.Add(Fields.Name, true);
			this._nullDictionary.Add(Fields.Id_event, true);
			this._nullDictionary.Add(Fields.Dresscode, true);
			this._nullDictionary.Add(Fields.Assisted, true);
			this._nullDictionary.Add(Fields.Dresscode_color, true);
			this._nullDictionary.Add(Fields.Read, true);
			this._nullDictionary.Add(Fields.Param1, true);
			this._nullDictionary.Add(Fields.Is_game, true);
			this._internalNameDictionary = new Dictionary<Fields, string>();
			this._internalNameDictionary.Add(Fields.Id, "id");
			this._internalNameDictionary.Add(Fields.Id_savegame, "id_savegame");
			this._internalNameDictionary.Add(Fields.Day, "day");
			this._internalNameDictionary.Add(Fields.Cost, "cost");
			this._internalNameDictionary.Add(Fields.Payed, "payed");
			this._internalNameDictionary.Add(Fields.Friends_ids, "friends_ids");
			this._internalNameDictionary.Add(Fields.Name, "name");
			this._internalNameDictionary.Add(Fields.Id_event, "id_event");
			this._internalNameDictionary.Add(Fields.Dresscode, "dresscode");
			this._internalNameDictionary.Add(Fields.Assisted, "assisted");
			this._internalNameDictionary.Add(Fields.Dresscode_color, "dresscode_color");
			this._internalNameDictionary.Add(Fields.Read, "read");
			this._internalNameDictionary.Add(Fields.Param1, "param1");
			this._internalNameDictionary.Add(Fields.Is_game, "is_game");
			this.Get(id);
			this._oldPrimaryKeyValue = this._id;
		}

		protected Event(long id, List<Fields> fields, ConcurrencyOptions concurrency)
		{
			this._concurrency = concurrency;
			this._isUpdate = true;
			this._isDirty = false;
			this._isReadOnly = (fields != null && fields.Count > 0);
			this._connectionString = ConnectionString;
			this._nullDictionary = new Dictionary<Fields, bool>();
			this._nullDictionary.Add(Fields.Id, true);
			this._nullDictionary.Add(Fields.Id_savegame, true);
			this._nullDictionary.Add(Fields.Day, true);
			this._nullDictionary.Add(Fields.Cost, true);
			this._nullDictionary.Add(Fields.Payed, true);
			this._nullDictionary.Add(Fields.Friends_ids, true);
			this._nullDictionary.Add(Fields.Name, true);
			this._nullDictionary.Add(Fields.Id_event, true);
			this._nullDictionary.Add(Fields.Dresscode, true);
			this._nullDictionary.Add(Fields.Assisted, true);
			this._nullDictionary.Add(Fields.Dresscode_color, true);
			this._nullDictionary.Add(Fields.Read, true);
			this._nullDictionary.Add(Fields.Param1, true);
			this._nullDictionary.Add(Fields.Is_game, true);
			this._internalNameDictionary = new Dictionary<Fields, string>();
			this._internalNameDictionary.Add(Fields.Id, "id");
			this._internalNameDictionary.Add(Fields.Id_savegame, "id_savegame");
			this._internalNameDictionary.Add(Fields.Day, "day");
			this._internalNameDictionary.Add(Fields.Cost, "cost");
			this._internalNameDictionary.Add(Fields.Payed, "payed");
			this._internalNameDictionary.Add(Fields.Friends_ids, "friends_ids");
			this._internalNameDictionary.Add(Fields.Name, "name");
			this._internalNameDictionary.Add(Fields.Id_event, "id_event");
			this._internalNameDictionary.Add(Fields.Dresscode, "dresscode");
			this._internalNameDictionary.Add(Fields.Assisted, "assisted");
			this._internalNameDictionary.Add(Fields.Dresscode_color, "dresscode_color");
			this._internalNameDictionary.Add(Fields.Read, "read");
			this._internalNameDictionary.Add(Fields.Param1, "param1");
			this._internalNameDictionary.Add(Fields.Is_game, "is_game");
			this.Get(id, fields);
			this._oldPrimaryKeyValue = this._id;
		}

		protected Event(DataRow dr, ConcurrencyOptions concurrency)
		{
			this._concurrency = concurrency;
			// Calling "Fill" will indicate that we already know of data existing
			this._isUpdate = true;
			this._isReadOnly = false;
			this._connectionString = ConnectionString;
			this._nullDictionary = new Dictionary<Fields, bool>();
			this._nullDictionary.Add(Fields.Id, true);
			this._nullDictionary.Add(Fields.Id_savegame, true);
			this._nullDictionary.Add(Fields.Day, true);
			this._nullDictionary.Add(Fields.Cost, true);
			this._nullDictionary.Add(Fields.Payed, true);
			this._nullDictionary.Add(Fields.Friends_ids, true);
			this._nullDictionary.Add(Fields.Name, true);
			this._nullDictionary.Add(Fields.Id_event, true);
			this._nullDictionary.Add(Fields.Dresscode, true);
			this._nullDictionary.Add(Fields.Assisted, true);
			this._nullDictionary.Add(Fields.Dresscode_color, true);
			this._nullDictionary.Add(Fields.Read, true);
			this._nullDictionary.Add(Fields.Param1, true);
			this._nullDictionary.Add(Fields.Is_game, true);
			this._internalNameDictionary = new Dictionary<Fields, string>();
			this._internalNameDictionary.Add(Fields.Id, "id");
			this._internalNameDictionary.Add(Fields.Id_savegame, "id_savegame");
			this._internalNameDictionary.Add(Fields.Day, "day");
			this._internalNameDictionary.Add(Fields.Cost, "cost");
			this._internalNameDictionary.Add(Fields.Payed, "payed");
			this._internalNameDictionary.Add(Fields.Friends_ids, "friends_ids");
			this._internalNameDictionary.Add(Fields.Name, "name");
			this._internalNameDictionary.Add(Fields.Id_event, "id_event");
			this._internalNameDictionary.Add(Fields.Dresscode, "dresscode");
			this._internalNameDictionary.Add(Fields.Assisted, "assisted");
			this._internalNameDictionary.Add(Fields.Dresscode_color, "dresscode_color");
			this._internalNameDictionary.Add(Fields.Read, "read");
			this._internalNameDictionary.Add(Fields.Param1, "param1");
			this._internalNameDictionary.Add(Fields.Is_game, "is_game");
			Fill(dr);
			// Set DIRTY to False since Fill sets it to true
			this._isDirty = false;
			this._oldPrimaryKeyValue = this._id;
		}
		#endregion

		#region Public Properties
		public virtual long Id
		{
			get
			{
			    return this._id;
			}
			protected set
			{
				this._id = value;
				this._isDirty = true;
			}
		}

		public virtual long Id_savegame
		{
			get
			{
			    return this._id_savegame;
			}
			set
			{
				this._id_savegame = value;
				this._isDirty = true;
				// This field is dirty - therefore it can NEVER be null
				UnsetNull(Fields.Id_savegame);
			}
		}

		public virtual float Day
		{
			get
			{
			    return this._day;
			}
			set
			{
				this._day = value;
				this._isDirty = true;
				// This field is dirty - therefore it can NEVER be null
				UnsetNull(Fields.Day);
			}
		}

		public virtual long Cost
		{
			get
			{
			    return this._cost;
			}
			set
			{
				this._cost = value;
				this._isDirty = true;
				// This field is dirty - therefore it can NEVER be null
				UnsetNull(Fields.Cost);
			}
		}

		public virtual long Payed
		{
			get
			{
			    return this._payed;
			}
			set
			{
				this._payed = value;
				this._isDirty = true;
				// This field is dirty - therefore it can NEVER be null
				UnsetNull(Fields.Payed);
			}
		}

		public virtual string Friends_ids
		{
			get
			{
			    return this._friends_ids;
			}
			set
			{
				this._friends_ids = value;
				this._isDirty = true;
				if (value == null)
				{
					SetNull(Fields.Friends_ids);
				}
				else
				{
					UnsetNull(Fields.Friends_ids);
				}
			}
		}

		public virtual string Name
		{
			get
			{
			    return this._name;
			}
			set
			{
				this._name = value;
				this._isDirty = true;
				if (value == null)
				{
					SetNull(Fields.Name);
				}
				else
				{
					UnsetNull(Fields.Name);
				}
			}
		}

		public virtual long Id_event
		{
			get
			{
			    return this._id_event;
			}
			set
			{
				this._id_event = value;
				this._isDirty = true;
				// This field is dirty - therefore it can NEVER be null
				UnsetNull(Fields.Id_event);
			}
		}

		public virtual long Dresscode
		{
			get
			{
			    return this._dresscode;
			}
			set
			{
				this._dresscode = value;
				this._isDirty = true;
				// This field is dirty - therefore it can NEVER be null
				UnsetNull(Fields.Dresscode);
			}
		}

		public virtual long Assisted
		{
			get
			{
			    return this._assisted;
			}
			set
			{
				this._assisted = value;
				this._isDirty = true;
				// This field is dirty - therefore it can NEVER be null
				UnsetNull(Fields.Assisted);
			}
		}

		public virtual long Dresscode_color
		{
			get
			{
			    return this._dresscode_color;
			}
			set
			{
				this._dresscode_color = value;
				this._isDirty = true;
				// This field is dirty - therefore it can NEVER be null
				UnsetNull(Fields.Dresscode_color);
			}
		}

		public virtual long Read
		{
			get
			{
			    return this._read;
			}
			set
			{
				this._read = value;
				this._isDirty = true;
				// This field is dirty - therefore it can NEVER be null
				UnsetNull(Fields.Read);
			}
		}

		public virtual long Param1
		{
			get
			{
			    return this._param1;
			}
			set
			{
				this._param1 = value;
				this._isDirty = true;
				// This field is dirty - therefore it can NEVER be null
				UnsetNull(Fields.Param1);
			}
		}

		public virtual long Is_game
		{
			get
			{
			    return this._is_game;
			}
			set
			{
				this._is_game = value;
				this._isDirty = true;
				// This field is dirty - therefore it can NEVER be null
				UnsetNull(Fields.Is_game);
			}
		}

		#endregion

		#region Public Methods
		protected void Fill(DataRow dr)
		{
			if (HasField(_internalNameDictionary[Fields.Id], dr))
			{
				if (dr[_internalNameDictionary[Fields.Id]] == System.DBNull.Value) { SetNull(Fields.Id); }
				else
				{
					this.Id = (long)dr[_internalNameDictionary[Fields.Id]];
					UnsetNull(Fields.Id);
				}
			}
			else
			{
				this._isReadOnly = true;
				this.SetNull(Fields.Id);
			}

			if (HasField(_internalNameDictionary[Fields.Id_savegame], dr))
			{
				if (dr[_internalNameDictionary[Fields.Id_savegame]] == System.DBNull.Value) { SetNull(Fields.Id_savegame); }
				else
				{
					this.Id_savegame = (long)dr[_internalNameDictionary[Fields.Id_savegame]];
					UnsetNull(Fields.Id_savegame);
				}
			}
			else
			{
				this._isReadOnly = true;
				this.SetNull(Fields.Id_savegame);
			}

			if (HasField(_internalNameDictionary[Fields.Day], dr))
			{
				if (dr[_internalNameDictionary[Fields.Day]] == System.DBNull.Value) { SetNull(Fields.Day); }
				else
				{
					this.Day = Convert.ToSingle(dr[_internalNameDictionary[Fields.Day]]);
					UnsetNull(Fields.Day);
				}
			}
			else
			{
				this._isReadOnly = true;
				this.SetNull(Fields.Day);
			}

			if (HasField(_internalNameDictionary[Fields.Cost], dr))
			{
				if (dr[_internalNameDictionary[Fields.Cost]] == System.DBNull.Value) { SetNull(Fields.Cost); }
				else
				{
					this.Cost = (long)dr[_internalNameDictionary[Fields.Cost]];
					UnsetNull(Fields.Cost);
				}
			}
			else
			{
				this._isReadOnly = true;
				this.SetNull(Fields.Cost);
			}

			if (HasField(_internalNameDictionary[Fields.Payed], dr))
			{
				if (dr[_internalNameDictionary[Fields.Payed]] == System.DBNull.Value) { SetNull(Fields.Payed); }
				else
				{
					this.Payed = (long)dr[_internalNameDictionary[Fields.Payed]];
					UnsetNull(Fields.Payed);
				}
			}
			else
			{
				this._isReadOnly = true;
				this.SetNull(Fields.Payed);
			}

			if (HasField(_internalNameDictionary[Fields.Friends_ids], dr))
			{
				if (dr[_internalNameDictionary[Fields.Friends_ids]] == System.DBNull.Value) { SetNull(Fields.Friends_ids); }
				else
				{
					this.Friends_ids = (string)dr[_internalNameDictionary[Fields.Friends_ids]];
					this.Friends_ids = this._friends_ids.TrimEnd();
					UnsetNull(Fields.Friends_ids);
				}
			}
			else
			{
				this._isReadOnly = true;
				this.SetNull(Fields.Friends_ids);
			}

			if (HasField(_internalNameDictionary[Fields.Name], dr))
			{
				if (dr[_internalNameDictionary[Fields.Name]] == System.DBNull.Value) { SetNull(Fields.Name); }
				else
				{
					this.Name = (string)dr[_internalNameDictionary[Fields.Name]];
					this.Name = this._name.TrimEnd();
					UnsetNull(Fields.Name);
				}
			}
			else
			{
				this._isReadOnly = true;
				this.SetNull(Fields.Name);
			}

			if (HasField(_internalNameDictionary[Fields.Id_event], dr))
			{
				if (dr[_internalNameDictionary[Fields.Id_event]] == System.DBNull.Value) { SetNull(Fields.Id_event); }
				else
				{
					this.Id_event = (long)dr[_internalNameDictionary[Fields.Id_event]];
					UnsetNull(Fields.Id_event);
				}
			}
			else
			{
				this._isReadOnly = true;
				this.SetNull(Fields.Id_event);
			}

			if (HasField(_internalNameDictionary[Fields.Dresscode], dr))
			{
				if (dr[_internalNameDictionary[Fields.Dresscode]] == System.DBNull.Value) { SetNull(Fields.Dresscode); }
				else
				{
					this.Dresscode = (long)dr[_internalNameDictionary[Fields.Dresscode]];
					UnsetNull(Fields.Dresscode);
				}
			}
			else
			{
				this._isReadOnly = true;
				this.SetNull(Fields.Dresscode);
			}

			if (HasField(_internalNameDictionary[Fields.Assisted], dr))
			{
				if (dr[_internalNameDictionary[Fields.Assisted]] == System.DBNull.Value) { SetNull(Fields.Assisted); }
				else
				{
					this.Assisted = (long)dr[_internalNameDictionary[Fields.Assisted]];
					UnsetNull(Fields.Assisted);
				}
			}
			else
			{
				this._isReadOnly = true;
				this.SetNull(Fields.Assisted);
			}

			if (HasField(_internalNameDictionary[Fields.Dresscode_color], dr))
			{
				if (dr[_internalNameDictionary[Fields.Dresscode_color]] == System.DBNull.Value) { SetNull(Fields.Dresscode_color); }
				else
				{
					this.Dresscode_color = (long)dr[_internalNameDictionary[Fields.Dresscode_color]];
					UnsetNull(Fields.Dresscode_color);
				}
			}
			else
			{
				this._isReadOnly = true;
				this.SetNull(Fields.Dresscode_color);
			}

			if (HasField(_internalNameDictionary[Fields.Read], dr))
			{
				if (dr[_internalNameDictionary[Fields.Read]] == System.DBNull.Value) { SetNull(Fields.Read); }
				else
				{
					this.Read = (long)dr[_internalNameDictionary[Fields.Read]];
					UnsetNull(Fields.Read);
				}
			}
			else
			{
				this._isReadOnly = true;
				this.SetNull(Fields.Read);
			}

			if (HasField(_internalNameDictionary[Fields.Param1], dr))
			{
				if (dr[_internalNameDictionary[Fields.Param1]] == System.DBNull.Value) { SetNull(Fields.Param1); }
				else
				{
					this.Param1 = (long)dr[_internalNameDictionary[Fields.Param1]];
					UnsetNull(Fields.Param1);
				}
			}
			else
			{
				this._isReadOnly = true;
				this.SetNull(Fields.Param1);
			}

			if (HasField(_internalNameDictionary[Fields.Is_game], dr))
			{
				if (dr[_internalNameDictionary[Fields.Is_game]] == System.DBNull.Value) { SetNull(Fields.Is_game); }
				else
				{
					this.Is_game = (long)dr[_internalNameDictionary[Fields.Is_game]];
					UnsetNull(Fields.Is_game);
				}
			}
			else
			{
				this._isReadOnly = true;
				this.SetNull(Fields.Is_game);
			}

			if (_concurrency != ConcurrencyOptions.Ignore)
			{
				_concurrencyArray = GetSerializedObject(this);
			}
		}

		// This method will allow a user to determine if a certain field exists in the returned reader
		protected bool HasField(string fieldName, SqliteDataReader reader)
		{
			for(int i = 0; i < reader.FieldCount; i++)
			{
				if (reader.GetName(i) == fieldName) { return true; }
			}

			return false;
		}

		// This method will allow a user to determine if a certain field exists in the returned datatable row
		protected bool HasField(string fieldName, DataRow row)
		{
			return (row.Table.Columns.Contains(fieldName));
		}


		protected void Get(long id, List<Fields> fields)
		{
			string fieldNames = "[id],";

			if (fields == null || fields.Count == 0)
			{
				fieldNames = "*";
			}
			else
			{
				foreach (Fields field in fields)
				{
					fieldNames += "["+_internalNameDictionary[field]+"],";
				}
				fieldNames = fieldNames.TrimEnd(',');
			}

			string sql = "SELECT " + fieldNames + " FROM [event] WHERE id=" + id;
			SqliteConnection conn = SingletonConnection.getConnection(_connectionString);

			using (var cmd = new SqliteCommand())
			{
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = sql;
				cmd.Connection = conn;

				using (var reader = cmd.ExecuteReader())
				{
					if (!reader.HasRows) { throw new DAO.RowNotFoundException("event: Could not find row with id of " + id); }

					while (reader.Read())
					{
						this.Id = (long)reader[LayerGenPrimaryKey];
						UnsetNull(Fields.Id);
						if (!HasField("id_savegame", reader) || reader.IsDBNull(reader.GetOrdinal("id_savegame"))) { SetNull(Fields.Id_savegame); }
						else
						{
							this.Id_savegame = (long)reader["id_savegame"];
							UnsetNull(Fields.Id_savegame);
						}
						if (!HasField("day", reader) || reader.IsDBNull(reader.GetOrdinal("day"))) { SetNull(Fields.Day); }
						else
						{
							this.Day = Convert.ToSingle(reader["day"]);
							UnsetNull(Fields.Day);
						}
						if (!HasField("cost", reader) || reader.IsDBNull(reader.GetOrdinal("cost"))) { SetNull(Fields.Cost); }
						else
						{
							this.Cost = (long)reader["cost"];
							UnsetNull(Fields.Cost);
						}
						if (!HasField("payed", reader) || reader.IsDBNull(reader.GetOrdinal("payed"))) { SetNull(Fields.Payed); }
						else
						{
							this.Payed = (long)reader["payed"];
							UnsetNull(Fields.Payed);
						}
						if (!HasField("friends_ids", reader) || reader.IsDBNull(reader.GetOrdinal("friends_ids"))) { SetNull(Fields.Friends_ids); }
						else
						{
							this.Friends_ids = (string)reader["friends_ids"];
							this.Friends_ids = this._friends_ids.TrimEnd();
							UnsetNull(Fields.Friends_ids);
						}
						if (!HasField("name", reader) || reader.IsDBNull(reader.GetOrdinal("name"))) { SetNull(Fields.Name); }
						else
						{
							this.Name = (string)reader["name"];
							this.Name = this._name.TrimEnd();
							UnsetNull(Fields.Name);
						}
						if (!HasField("id_event", reader) || reader.IsDBNull(reader.GetOrdinal("id_event"))) { SetNull(Fields.Id_event); }
						else
						{
							this.Id_event = (long)reader["id_event"];
							UnsetNull(Fields.Id_event);
						}
						if (!HasField("dresscode", reader) || reader.IsDBNull(reader.GetOrdinal("dresscode"))) { SetNull(Fields.Dresscode); }
						else
						{
							this.Dresscode = (long)reader["dresscode"];
							UnsetNull(Fields.Dresscode);
						}
						if (!HasField("assisted", reader) || reader.IsDBNull(reader.GetOrdinal("assisted"))) { SetNull(Fields.Assisted); }
						else
						{
							this.Assisted = (long)reader["assisted"];
							UnsetNull(Fields.Assisted);
						}
						if (!HasField("dresscode_color", reader) || reader.IsDBNull(reader.GetOrdinal("dresscode_color"))) { SetNull(Fields.Dresscode_color); }
						else
						{
							this.Dresscode_color = (long)reader["dresscode_color"];
							UnsetNull(Fields.Dresscode_color);
						}
						if (!HasField("read", reader) || reader.IsDBNull(reader.GetOrdinal("read"))) { SetNull(Fields.Read); }
						else
						{
							this.Read = (long)reader["read"];
							UnsetNull(Fields.Read);
						}
						if (!HasField("param1", reader) || reader.IsDBNull(reader.GetOrdinal("param1"))) { SetNull(Fields.Param1); }
						else
						{
							this.Param1 = (long)reader["param1"];
							UnsetNull(Fields.Param1);
						}
						if (!HasField("is_game", reader) || reader.IsDBNull(reader.GetOrdinal("is_game"))) { SetNull(Fields.Is_game); }
						else
						{
							this.Is_game = (long)reader["is_game"];
							UnsetNull(Fields.Is_game);
						}
					}
					if (_concurrency != ConcurrencyOptions.Ignore)
					{
						_concurrencyArray = GetSerializedObject(this);
					}
     _isDirty = false;
				}
			}
		}

		private void Get(long id)
		{
			Get(id, null);
		}

		private void UnsetNull(Fields field)
		{
			_nullDictionary[field] = false;
		}

		public void SetNull(Fields field)
		{
			this._isDirty = true;
			_nullDictionary[field] = true;
		}

		public bool IsNull(Fields field)
		{
			return _nullDictionary[field];
		}

		private void ResetToDefault()
		{
			this._nullDictionary[Fields.Id_savegame] = true;
			this._nullDictionary[Fields.Day] = true;
			this._nullDictionary[Fields.Cost] = true;
			this._nullDictionary[Fields.Payed] = true;
			this._nullDictionary[Fields.Friends_ids] = true;
			this._nullDictionary[Fields.Name] = true;
			this._nullDictionary[Fields.Id_event] = true;
			this._nullDictionary[Fields.Dresscode] = true;
			this._nullDictionary[Fields.Assisted] = true;
			this._nullDictionary[Fields.Dresscode_color] = true;
			this._nullDictionary[Fields.Read] = true;
			this._nullDictionary[Fields.Param1] = true;
			this._nullDictionary[Fields.Is_game] = true;
			this._oldPrimaryKeyValue = this._id;
		}

		public void Delete()
		{
			string sql = "DELETE FROM [event] WHERE [id]=" + this._id + "";
			SqliteConnection conn = SingletonConnection.getConnection(_connectionString);

			using (SqliteCommand cmd = new SqliteCommand())
			{
				cmd.Connection = conn;
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = sql;
				cmd.ExecuteNonQuery();
			}
			ResetToDefault();
			this._isDirty = false;
			this._isUpdate = false;
		}

		public void Save()
		{
			Save(false);
		}

		public void Save(bool forceSave)
		{
			if (this._isDirty != true)
			{
				return;
			}
			if (this._isReadOnly == true && forceSave == false) { throw new DAO.ReadOnlyException("event is in a read-only state because only partial fields have been loaded!"); }

			if (this._isUpdate != true)
			{
				SqliteConnection conn = SingletonConnection.getConnection(_connectionString);

				using (SqliteCommand cmd = new SqliteCommand())
				{
					cmd.Connection = conn;
					cmd.CommandType = CommandType.Text;
					cmd.CommandText = "INSERT INTO [event] ([assisted],[cost],[day],[dresscode],[dresscode_color],[friends_ids],[id_event],[id_savegame],[is_game],[name],[param1],[payed],[read]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9,@val10,@val11,@val12,@val13); SELECT last_insert_rowid();";
					cmd.Parameters.Add(IsNull(Fields.Assisted) == true ? new SqliteParameter("@val1", DbType.Int64) {Value = 0 } : new SqliteParameter("@val1", DbType.Int64) {Value = _assisted});
					cmd.Parameters.Add(IsNull(Fields.Cost) == true ? new SqliteParameter("@val2", DbType.Int64) {Value = 0 } : new SqliteParameter("@val2", DbType.Int64) {Value = _cost});
					cmd.Parameters.Add(IsNull(Fields.Day) == true ? new SqliteParameter("@val3", DbType.Single) {Value = 0f } : new SqliteParameter("@val3", DbType.Single) {Value = _day});
					cmd.Parameters.Add(IsNull(Fields.Dresscode) == true ? new SqliteParameter("@val4", DbType.Int64) {Value = 0 } : new SqliteParameter("@val4", DbType.Int64) {Value = _dresscode});
					cmd.Parameters.Add(IsNull(Fields.Dresscode_color) == true ? new SqliteParameter("@val5", DbType.Int64) {Value = 0 } : new SqliteParameter("@val5", DbType.Int64) {Value = _dresscode_color});
					cmd.Parameters.Add(IsNull(Fields.Friends_ids) == true ? new SqliteParameter("@val6", DbType.String) {Value = string.Empty } : new SqliteParameter("@val6", DbType.String) {Value = _friends_ids});
					cmd.Parameters.Add(IsNull(Fields.Id_event) == true ? new SqliteParameter("@val7", DbType.Int64) {Value = 0 } : new SqliteParameter("@val7", DbType.Int64) {Value = _id_event});
					cmd.Parameters.Add(IsNull(Fields.Id_savegame) == true ? new SqliteParameter("@val8", DbType.Int64) {Value = 0 } : new SqliteParameter("@val8", DbType.Int64) {Value = _id_savegame});
					cmd.Parameters.Add(IsNull(Fields.Is_game) == true ? new SqliteParameter("@val9", DbType.Int64) {Value = 0 } : new SqliteParameter("@val9", DbType.Int64) {Value = _is_game});
					cmd.Parameters.Add(IsNull(Fields.Name) == true ? new SqliteParameter("@val10", DbType.String) {Value = string.Empty } : new SqliteParameter("@val10", DbType.String) {Value = _name});
					cmd.Parameters.Add(IsNull(Fields.Param1) == true ? new SqliteParameter("@val11", DbType.Int64) {Value = 0 } : new SqliteParameter("@val11", DbType.Int64) {Value = _param1});
					cmd.Parameters.Add(IsNull(Fields.Payed) == true ? new SqliteParameter("@val12", DbType.Int64) {Value = 0 } : new SqliteParameter("@val12", DbType.Int64) {Value = _payed});
					cmd.Parameters.Add(IsNull(Fields.Read) == true ? new SqliteParameter("@val13", DbType.Int64) {Value = 0 } : new SqliteParameter("@val13", DbType.Int64) {Value = _read});

					object tempVal = cmd.ExecuteScalar();
					_id = (long)tempVal;
					this._oldPrimaryKeyValue = this._id;
					this._isUpdate = true;
					this._isDirty = false;
					if (_concurrency != ConcurrencyOptions.Ignore)
					{
						_concurrencyArray = GetSerializedObject(this);
					}
				}
			}
			else
			{
				SqliteConnection conn = SingletonConnection.getConnection(_connectionString);

				using (SqliteCommand cmd = new SqliteCommand())
				{
					cmd.Connection = conn;
					cmd.CommandType = CommandType.Text;
					cmd.CommandText = "UPDATE [event] SET [assisted]=@val1,[cost]=@val2,[day]=@val3,[dresscode]=@val4,[dresscode_color]=@val5,[friends_ids]=@val6,[id_event]=@val7,[id_savegame]=@val8,[is_game]=@val9,[name]=@val10,[param1]=@val11,[payed]=@val12,[read]=@val13 WHERE id=@val14";
					cmd.Parameters.Add(IsNull(Fields.Assisted) == true ? new SqliteParameter("@val1", DbType.Int64) {Value = 0 } : new SqliteParameter("@val1", DbType.Int64) {Value = this._assisted});
					cmd.Parameters.Add(IsNull(Fields.Cost) == true ? new SqliteParameter("@val2", DbType.Int64) {Value = 0 } : new SqliteParameter("@val2", DbType.Int64) {Value = this._cost});
					cmd.Parameters.Add(IsNull(Fields.Day) == true ? new SqliteParameter("@val3", DbType.Single) {Value = 0f } : new SqliteParameter("@val3", DbType.Single) {Value = this._day});
					cmd.Parameters.Add(IsNull(Fields.Dresscode) == true ? new SqliteParameter("@val4", DbType.Int64) {Value = 0 } : new SqliteParameter("@val4", DbType.Int64) {Value = this._dresscode});
					cmd.Parameters.Add(IsNull(Fields.Dresscode_color) == true ? new SqliteParameter("@val5", DbType.Int64) {Value = 0 } : new SqliteParameter("@val5", DbType.Int64) {Value = this._dresscode_color});
					cmd.Parameters.Add(IsNull(Fields.Friends_ids) == true ? new SqliteParameter("@val6", DbType.String) {Value = string.Empty } : new SqliteParameter("@val6", DbType.String) {Value = this._friends_ids});
					cmd.Parameters.Add(IsNull(Fields.Id_event) == true ? new SqliteParameter("@val7", DbType.Int64) {Value = 0 } : new SqliteParameter("@val7", DbType.Int64) {Value = this._id_event});
					cmd.Parameters.Add(IsNull(Fields.Id_savegame) == true ? new SqliteParameter("@val8", DbType.Int64) {Value = 0 } : new SqliteParameter("@val8", DbType.Int64) {Value = this._id_savegame});
					cmd.Parameters.Add(IsNull(Fields.Is_game) == true ? new SqliteParameter("@val9", DbType.Int64) {Value = 0 } : new SqliteParameter("@val9", DbType.Int64) {Value = this._is_game});
					cmd.Parameters.Add(IsNull(Fields.Name) == true ? new SqliteParameter("@val10", DbType.String) {Value = string.Empty } : new SqliteParameter("@val10", DbType.String) {Value = this._name});
					cmd.Parameters.Add(IsNull(Fields.Param1) == true ? new SqliteParameter("@val11", DbType.Int64) {Value = 0 } : new SqliteParameter("@val11", DbType.Int64) {Value = this._param1});
					cmd.Parameters.Add(IsNull(Fields.Payed) == true ? new SqliteParameter("@val12", DbType.Int64) {Value = 0 } : new SqliteParameter("@val12", DbType.Int64) {Value = this._payed});
					cmd.Parameters.Add(IsNull(Fields.Read) == true ? new SqliteParameter("@val13", DbType.Int64) {Value = 0 } : new SqliteParameter("@val13", DbType.Int64) {Value = this._read});
					cmd.Parameters.AddWithValue("@val14", _oldPrimaryKeyValue);

					if (_concurrency != ConcurrencyOptions.Ignore && !IsDataEqual())
					{
						throw new OutOfSyncException("event: Row is out of sync with database! Changes not written to database!");
					}
					cmd.ExecuteNonQuery();
					this._oldPrimaryKeyValue = this._id;
					this._isUpdate = true;
					this._isDirty = false;
					if (_concurrency != ConcurrencyOptions.Ignore)
					{
						_concurrencyArray = GetSerializedObject(this);
					}
				}
			}
		}
		#endregion

		#region Static Methods

		// This method will return a DataTable with data pulled in from the database
		internal static DataTable GetAll()
		{
			return GetBySqlStatement("SELECT * FROM [event]");
		}

		// This method will return a DataTable with data pulled in from the database including the where clause
		internal static DataTable GetBySqlStatement(string sql, params object[] sqlParams)
		{
			int counter = 0;
			int parameterCount = 1;
			Dictionary<string, string> dict = new Dictionary<string, string>();
			foreach (object param in sqlParams)
			{
				if (param is string)
				{
					sql = sql.Replace("'{" + counter + "}'", "@val" + parameterCount);
					sql = sql.Replace("{" + counter + "}", "@val" + parameterCount);
					dict.Add("@val" + parameterCount.ToString(), param.ToString());
					parameterCount++;
				}
				else
				{
					sql = sql.Replace("{" + counter + "}", param.ToString());
				}
				counter++;
			}
			SqliteConnection conn = SingletonConnection.getConnection(Universal.GetConnectionString());

			using (var cmd = new SqliteCommand())
			{
				cmd.Connection = conn;
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = sql;
				foreach (var item in dict)
				{
					cmd.Parameters.AddWithValue(item.Key, item.Value);
				}

				using (var adapter = new SqliteDataAdapter())
				{
					using (var dataSet = new DataSet())
					{
						adapter.SelectCommand = cmd;
						adapter.Fill(dataSet);

						if (dataSet.Tables.Count > 0)
						{
							return dataSet.Tables[0];
						}
					}
				}
			}

			return null;
		}
		#endregion

		#region Concurrency Methods **DO NOT EDIT**

		private byte[] GetSerializedObject(Event cls)
		{
			byte[] ser1, ser2, ser3, ser4, ser5, ser6, ser7, ser8, ser9, ser10, ser11, ser12, ser13, ser14;

			ser1 = ObjectToByteArray(cls.Id);
			ser2 = ObjectToByteArray(cls.Id_savegame);
			ser3 = ObjectToByteArray(cls.Day);
			ser4 = ObjectToByteArray(cls.Cost);
			ser5 = ObjectToByteArray(cls.Payed);
			ser6 = ObjectToByteArray(cls.Friends_ids);
			ser7 = ObjectToByteArray(cls.Name);
			ser8 = ObjectToByteArray(cls.Id_event);
			ser9 = ObjectToByteArray(cls.Dresscode);
			ser10 = ObjectToByteArray(cls.Assisted);
			ser11 = ObjectToByteArray(cls.Dresscode_color);
			ser12 = ObjectToByteArray(cls.Read);
			ser13 = ObjectToByteArray(cls.Param1);
			ser14 = ObjectToByteArray(cls.Is_game);

			byte[] res = new byte[ser1.Length + ser2.Length + ser3.Length + ser4.Length + ser5.Length + ser6.Length + ser7.Length + ser8.Length + ser9.Length + ser10.Length + ser11.Length + ser12.Length + ser13.Length + ser14.Length];
			System.Buffer.BlockCopy(ser1, 0, res, 0, ser1.Length);
			System.Buffer.BlockCopy(ser2, 0, res, 0 + ser1.Length, ser2.Length);
			System.Buffer.BlockCopy(ser3, 0, res, 0 + ser1.Length + ser2.Length, ser3.Length);
			System.Buffer.BlockCopy(ser4, 0, res, 0 + ser1.Length + ser2.Length + ser3.Length, ser4.Length);
			System.Buffer.BlockCopy(ser5, 0, res, 0 + ser1.Length + ser2.Length + ser3.Length + ser4.Length, ser5.Length);
			System.Buffer.BlockCopy(ser6, 0, res, 0 + ser1.Length + ser2.Length + ser3.Length + ser4.Length + ser5.Length, ser6.Length);
			System.Buffer.BlockCopy(ser7, 0, res, 0 + ser1.Length + ser2.Length + ser3.Length + ser4.Length + ser5.Length + ser6.Length, ser7.Length);
			System.Buffer.BlockCopy(ser8, 0, res, 0 + ser1.Length + ser2.Length + ser3.Length + ser4.Length + ser5.Length + ser6.Length + ser7.Length, ser8.Length);
			System.Buffer.BlockCopy(ser9, 0, res, 0 + ser1.Length + ser2.Length + ser3.Length + ser4.Length + ser5.Length + ser6.Length + ser7.Length + ser8.Length, ser9.Length);
			System.Buffer.BlockCopy(ser10, 0, res, 0 + ser1.Length + ser2.Length + ser3.Length + ser4.Length + ser5.Length + ser6.Length + ser7.Length + ser8.Length + ser9.Length, ser10.Length);
			System.Buffer.BlockCopy(ser11, 0, res, 0 + ser1.Length + ser2.Length + ser3.Length + ser4.Length + ser5.Length + ser6.Length + ser7.Length + ser8.Length + ser9.Length + ser10.Length, ser11.Length);
			System.Buffer.BlockCopy(ser12, 0, res, 0 + ser1.Length + ser2.Length + ser3.Length + ser4.Length + ser5.Length + ser6.Length + ser7.Length + ser8.Length + ser9.Length + ser10.Length + ser11.Length, ser12.Length);
			System.Buffer.BlockCopy(ser13, 0, res, 0 + ser1.Length + ser2.Length + ser3.Length + ser4.Length + ser5.Length + ser6.Length + ser7.Length + ser8.Length + ser9.Length + ser10.Length + ser11.Length + ser12.Length, ser13.Length);
			System.Buffer.BlockCopy(ser14, 0, res, 0 + ser1.Length + ser2.Length + ser3.Length + ser4.Length + ser5.Length + ser6.Length + ser7.Length + ser8.Length + ser9.Length + ser10.Length + ser11.Length + ser12.Length + ser13.Length, ser14.Length);

			return res;
		}

		protected bool IsDataEqual()
		{
			DAO.Event tempObject = new DAO.Event(this.Id);
			byte[] serializedDatabaseObject = this._concurrencyArray;
			byte[] serializedAppObject = GetSerializedObject(tempObject);

			if (serializedDatabaseObject.Length != serializedAppObject.Length)
			{
				return false;
			}
			for (int i = 0; i < serializedDatabaseObject.Length; i++)
			{
				if (serializedDatabaseObject[i] != serializedAppObject[i])
				{
					return false;
				}
			}
			return true;
		}

		// Convert an object to a byte array
		private byte[] ObjectToByteArray(Object obj)
		{
			if(obj == null)
				return new byte[0];
			byte[] data;
			if (obj is string)
			{
				data = System.Text.Encoding.UTF8.GetBytes((string)obj);
			}
			else if (obj is float)
			{
				data = BitConverter.GetBytes((float)obj);
			}
			else
			{
				data = BitConverter.GetBytes(Convert.ToInt64(obj));
			}
			byte[] length = BitConverter.GetBytes(data.Length);
			byte[] res = new byte[length.Length + data.Length];
			System.Buffer.BlockCopy(length, 0, res, 0, length.Length);
			System.Buffer.BlockCopy(data, 0, res, length.Length, data.Length);
			return res;
		}
		#endregion

	}
	#endregion Abstract DAL object

}
