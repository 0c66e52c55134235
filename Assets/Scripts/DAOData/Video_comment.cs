/*
 * Maps one row of the SQLite table video_comment onto an object whose properties hold the row's
 * ten columns, alongside a per-field null map that records which values count as null.
 * Constructors either start an unsaved object or load one, through Get (by id, optionally only
 * some columns) or Fill (from a DataRow). Each constructor builds the two field dictionaries
 * before loading, because loading indexes them. Save inserts while the object has no row yet and
 * updates afterwards, and Delete removes the row and puts the object back on the insert path. With
 * a concurrency mode other than Ignore, a byte snapshot of the properties is taken after each load
 * or save and compared with the stored row before an update is written.
 */
namespace DAOData{
    using System;
    using System.Data;
    using Mono.Data.Sqlite;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Abstract base for one video_comment row, used through subclasses. Its protected constructors
    /// choose between a new object, a full or partial load by id, and a copy from a DataRow, each
    /// with an optional concurrency mode. The static GetAll and GetBySqlStatement helpers return
    /// raw DataTables instead of objects.
    /// </summary>
    [Serializable]
    public abstract class Video_comment
    {
        /// <summary>
        /// The table name, plain and bracket-delimited. The SQL strings in Get, Delete, Save and
        /// GetAll spell the bracketed form out directly rather than reading these constants.
        /// </summary>
        protected const string LayerGenTableName = "video_comment";
        protected const string LayerGenTableNameDelimited = "[video_comment]";
        private const string LayerGenFieldNames = "[comment],[id_savegame],[id_user],[id_video],[is_interest],[karma],[param1],[param2],[param3]";
        private const string LayerGenValueNames = "@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9";
        /// <summary>
        /// Name of the key column. _internalNameDictionary maps Fields.Id to it, and the read loop
        /// in Get takes the key through it.
        /// </summary>
        protected const string LayerGenPrimaryKey ="id";
        
        /// <summary>
        /// Backing values for the ten columns. A value here only counts while its entry in
        /// _nullDictionary is false; when the flag is true, Save writes an empty string or 0 in its
        /// place, whatever the field still holds.
        /// </summary>
        private long _id;
        private string _comment;
        private string _param1;
        private string _param2;
        private string _param3;
        private long _id_user;
        private long _id_savegame;
        private long _id_video;
        private long _karma;
        private long _is_interest;
        /// <summary>
        /// Set by every property setter and by SetNull. Save returns at once without touching the
        /// database while it is false.
        /// </summary>
        private bool _isDirty;
        /// <summary>
        /// Copied in each constructor from ConnectionString, whose initializer calls
        /// Universal.GetConnectionString before the constructor body runs. Every instance query
        /// passes it to DAO.SingletonConnection.
        /// </summary>
        private readonly string _connectionString;
        private readonly string ConnectionString = Universal.GetConnectionString();
        /// <summary>
        /// True when the object stands for an existing row, so Save issues UPDATE. False for a new
        /// or just-deleted object, so Save issues INSERT and then sets it to true.
        /// </summary>
        protected bool _isUpdate;
        /// <summary>
        /// True after a partial load by a non-empty field list, or after a Fill from a DataRow
        /// whose table lacks some column. Save then throws DAO.ReadOnlyException unless it is
        /// called with forceSave.
        /// </summary>
        private bool _isReadOnly;
        /// <summary>
        /// Snapshot from GetSerializedObject, taken after a load, insert or update only when
        /// _concurrency is not Ignore. IsDataEqual compares the row as stored now against it.
        /// </summary>
        private byte[] _concurrencyArray;
        /// <summary>
        /// Fixed at construction; Ignore for constructors that take no concurrency argument.
        /// Anything else turns on snapshots and the pre-update comparison.
        /// </summary>
        private readonly DAO.Video_comment.ConcurrencyOptions _concurrency;
        /// <summary>
        /// Null flags per field. Every constructor starts all ten at true, so a new object saved
        /// without assignments writes empty strings and zeros.
        /// </summary>
        private readonly Dictionary<DAO.Video_comment.Fields, bool> _nullDictionary;
        /// <summary>
        /// Maps each Fields value to its column name. Fill uses it to look columns up in a DataRow,
        /// and Get uses it to build the selected column list.
        /// </summary>
        private readonly Dictionary<DAO.Video_comment.Fields, string> _internalNameDictionary;
        //Primary key as originally loaded, so that an update targets the original row
        private long _oldPrimaryKeyValue;

        #region Constructors

        /// <summary>
        /// Creates an unsaved object with concurrency Ignore. Because _isUpdate is false, the first
        /// Save inserts a row. Every field stays flagged null until its property is set.
        /// </summary>
        protected Video_comment()
        {
            _concurrency = DAO.Video_comment.ConcurrencyOptions.Ignore;
            _isUpdate = false;
            _isDirty = false;
            _isReadOnly = false;
            _connectionString = ConnectionString;
            // Both dictionaries are filled here, before anything reads or flags a field. UnsetNull
            // and SetNull assign through the indexer, and IsNull reads a key, so each field needs
            // its entry first.
            _nullDictionary = new Dictionary<DAO.Video_comment.Fields, bool>
                                  {
                                      { DAO.Video_comment.Fields.Id, true },
                                      { DAO.Video_comment.Fields.Comment, true },
                                      { DAO.Video_comment.Fields.Param1, true },
                                      { DAO.Video_comment.Fields.Param2, true },
                                      { DAO.Video_comment.Fields.Param3, true },
                                      { DAO.Video_comment.Fields.Id_user, true },
                                      { DAO.Video_comment.Fields.Id_savegame, true },
                                      { DAO.Video_comment.Fields.Id_video, true },
                                      { DAO.Video_comment.Fields.Karma, true },
                                      { DAO.Video_comment.Fields.Is_interest, true },
                                  };
            _internalNameDictionary = new Dictionary<DAO.Video_comment.Fields, string>
                                          {
                                              { DAO.Video_comment.Fields.Id, LayerGenPrimaryKey },
                                              { DAO.Video_comment.Fields.Comment, "comment" },
                                              { DAO.Video_comment.Fields.Param1, "param1" },
                                              { DAO.Video_comment.Fields.Param2, "param2" },
                                              { DAO.Video_comment.Fields.Param3, "param3" },
                                              { DAO.Video_comment.Fields.Id_user, "id_user" },
                                              { DAO.Video_comment.Fields.Id_savegame, "id_savegame" },
                                              { DAO.Video_comment.Fields.Id_video, "id_video" },
                                              { DAO.Video_comment.Fields.Karma, "karma" },
                                              { DAO.Video_comment.Fields.Is_interest, "is_interest" },
                                          };
            // _id is still its default 0 here. The insert in Save replaces both _id and this value
            // with the id SQLite assigns.
            _oldPrimaryKeyValue = _id;
        }

		/// <summary>
		/// Loads every column of the row with the given id and marks the object as an existing row.
		/// Get throws DAO.RowNotFoundException when no row matches.
		/// </summary>
		protected Video_comment(long id)
        {
            _concurrency = DAO.Video_comment.ConcurrencyOptions.Ignore;
            _isUpdate = true;
            _isDirty = false;
            _isReadOnly = false;
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<DAO.Video_comment.Fields, bool>
                                  {
                                      { DAO.Video_comment.Fields.Id, true },
                                      { DAO.Video_comment.Fields.Comment, true },
                                      { DAO.Video_comment.Fields.Param1, true },
                                      { DAO.Video_comment.Fields.Param2, true },
                                      { DAO.Video_comment.Fields.Param3, true },
                                      { DAO.Video_comment.Fields.Id_user, true },
                                      { DAO.Video_comment.Fields.Id_savegame, true },
                                      { DAO.Video_comment.Fields.Id_video, true },
                                      { DAO.Video_comment.Fields.Karma, true },
                                      { DAO.Video_comment.Fields.Is_interest, true },
                                  };
            _internalNameDictionary = new Dictionary<DAO.Video_comment.Fields, string>
                                          {
                                              { DAO.Video_comment.Fields.Id, LayerGenPrimaryKey },
                                              { DAO.Video_comment.Fields.Comment, "comment" },
                                              { DAO.Video_comment.Fields.Param1, "param1" },
                                              { DAO.Video_comment.Fields.Param2, "param2" },
                                              { DAO.Video_comment.Fields.Param3, "param3" },
                                              { DAO.Video_comment.Fields.Id_user, "id_user" },
                                              { DAO.Video_comment.Fields.Id_savegame, "id_savegame" },
                                              { DAO.Video_comment.Fields.Id_video, "id_video" },
                                              { DAO.Video_comment.Fields.Karma, "karma" },
                                              { DAO.Video_comment.Fields.Is_interest, "is_interest" },
                                          };
            // Runs only after both dictionaries exist, because Get indexes them. With concurrency
            // Ignore, no snapshot is taken.
            Get(id);
            // Recorded after Get, so it holds the id the row was loaded under.
            _oldPrimaryKeyValue = _id;
        }

        /// <summary>
        /// Loads only the listed columns plus id. Columns not listed are flagged null, and a
        /// non-empty list makes the object read-only so that Save refuses unless forced.
        /// </summary>
        protected Video_comment(long id, List<DAO.Video_comment.Fields> fields)
        {
            _concurrency = DAO.Video_comment.ConcurrencyOptions.Ignore;
            _isUpdate = true;
            _isDirty = false;
            // For a list such as {Karma} this is true. For null or an empty list it is false,
            // matching Get's fallback to SELECT *, which loads every column.
            _isReadOnly = fields != null && fields.Count > 0;
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<DAO.Video_comment.Fields, bool>
                                  {
                                      { DAO.Video_comment.Fields.Id, true },
                                      { DAO.Video_comment.Fields.Comment, true },
                                      { DAO.Video_comment.Fields.Param1, true },
                                      { DAO.Video_comment.Fields.Param2, true },
                                      { DAO.Video_comment.Fields.Param3, true },
                                      { DAO.Video_comment.Fields.Id_user, true },
                                      { DAO.Video_comment.Fields.Id_savegame, true },
                                      { DAO.Video_comment.Fields.Id_video, true },
                                      { DAO.Video_comment.Fields.Karma, true },
                                      { DAO.Video_comment.Fields.Is_interest, true },
                                  };
            _internalNameDictionary = new Dictionary<DAO.Video_comment.Fields, string>
                                          {
                                              { DAO.Video_comment.Fields.Id, LayerGenPrimaryKey },
                                              { DAO.Video_comment.Fields.Comment, "comment" },
                                              { DAO.Video_comment.Fields.Param1, "param1" },
                                              { DAO.Video_comment.Fields.Param2, "param2" },
                                              { DAO.Video_comment.Fields.Param3, "param3" },
                                              { DAO.Video_comment.Fields.Id_user, "id_user" },
                                              { DAO.Video_comment.Fields.Id_savegame, "id_savegame" },
                                              { DAO.Video_comment.Fields.Id_video, "id_video" },
                                              { DAO.Video_comment.Fields.Karma, "karma" },
                                              { DAO.Video_comment.Fields.Is_interest, "is_interest" },
                                          };
            Get(id, fields);
            _oldPrimaryKeyValue = _id;
        }

        /// <summary>
        /// Copies values from a DataRow, for example one from the table GetAll returns, without a
        /// query of its own. _isUpdate is true, so Save treats the object as an existing row keyed
        /// by the row's id.
        /// </summary>
        protected Video_comment(DataRow dr)
        {
            _concurrency = DAO.Video_comment.ConcurrencyOptions.Ignore;
            _isUpdate = true;
            _isReadOnly = false;
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<DAO.Video_comment.Fields, bool>
                                  {
                                      { DAO.Video_comment.Fields.Id, true },
                                      { DAO.Video_comment.Fields.Comment, true },
                                      { DAO.Video_comment.Fields.Param1, true },
                                      { DAO.Video_comment.Fields.Param2, true },
                                      { DAO.Video_comment.Fields.Param3, true },
                                      { DAO.Video_comment.Fields.Id_user, true },
                                      { DAO.Video_comment.Fields.Id_savegame, true },
                                      { DAO.Video_comment.Fields.Id_video, true },
                                      { DAO.Video_comment.Fields.Karma, true },
                                      { DAO.Video_comment.Fields.Is_interest, true },
                                  };
            _internalNameDictionary = new Dictionary<DAO.Video_comment.Fields, string>
                                          {
                                              { DAO.Video_comment.Fields.Id, LayerGenPrimaryKey },
                                              { DAO.Video_comment.Fields.Comment, "comment" },
                                              { DAO.Video_comment.Fields.Param1, "param1" },
                                              { DAO.Video_comment.Fields.Param2, "param2" },
                                              { DAO.Video_comment.Fields.Param3, "param3" },
                                              { DAO.Video_comment.Fields.Id_user, "id_user" },
                                              { DAO.Video_comment.Fields.Id_savegame, "id_savegame" },
                                              { DAO.Video_comment.Fields.Id_video, "id_video" },
                                              { DAO.Video_comment.Fields.Karma, "karma" },
                                              { DAO.Video_comment.Fields.Is_interest, "is_interest" },
                                          };
            // Fill assigns through the property setters, which mark the object dirty, so _isDirty
            // is cleared after it. Without that, a Save straight after construction would write
            // the unchanged values back.
            Fill(dr);
            _isDirty = false;
            _oldPrimaryKeyValue = _id;
        }

        /// <summary>
        /// A new unsaved object like the parameterless constructor, but with a chosen concurrency
        /// mode. Its first snapshot is taken when Save inserts the row.
        /// </summary>
        protected Video_comment(DAO.Video_comment.ConcurrencyOptions concurrency)
        {
            _concurrency = concurrency;
            _isUpdate = false;
            _isDirty = false;
            _isReadOnly = false;
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<DAO.Video_comment.Fields, bool>
                                  {
                                      { DAO.Video_comment.Fields.Id, true },
                                      { DAO.Video_comment.Fields.Comment, true },
                                      { DAO.Video_comment.Fields.Param1, true },
                                      { DAO.Video_comment.Fields.Param2, true },
                                      { DAO.Video_comment.Fields.Param3, true },
                                      { DAO.Video_comment.Fields.Id_user, true },
                                      { DAO.Video_comment.Fields.Id_savegame, true },
                                      { DAO.Video_comment.Fields.Id_video, true },
                                      { DAO.Video_comment.Fields.Karma, true },
                                      { DAO.Video_comment.Fields.Is_interest, true },
                                  };
            _internalNameDictionary = new Dictionary<DAO.Video_comment.Fields, string>
                                          {
                                              { DAO.Video_comment.Fields.Id, LayerGenPrimaryKey },
                                              { DAO.Video_comment.Fields.Comment, "comment" },
                                              { DAO.Video_comment.Fields.Param1, "param1" },
                                              { DAO.Video_comment.Fields.Param2, "param2" },
                                              { DAO.Video_comment.Fields.Param3, "param3" },
                                              { DAO.Video_comment.Fields.Id_user, "id_user" },
                                              { DAO.Video_comment.Fields.Id_savegame, "id_savegame" },
                                              { DAO.Video_comment.Fields.Id_video, "id_video" },
                                              { DAO.Video_comment.Fields.Karma, "karma" },
                                              { DAO.Video_comment.Fields.Is_interest, "is_interest" },
                                          };
            _oldPrimaryKeyValue = _id;
        }

        /// <summary>
        /// Full load by id with a chosen concurrency mode. _concurrency is assigned first, so Get
        /// already sees it and takes the snapshot at its end.
        /// </summary>
        protected Video_comment(long id, DAO.Video_comment.ConcurrencyOptions concurrency)
        {
            _concurrency = concurrency;
            _isUpdate = true;
            _isDirty = false;
            _isReadOnly = false;
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<DAO.Video_comment.Fields, bool>
                                  {
                                      { DAO.Video_comment.Fields.Id, true },
                                      { DAO.Video_comment.Fields.Comment, true },
                                      { DAO.Video_comment.Fields.Param1, true },
                                      { DAO.Video_comment.Fields.Param2, true },
                                      { DAO.Video_comment.Fields.Param3, true },
                                      { DAO.Video_comment.Fields.Id_user, true },
                                      { DAO.Video_comment.Fields.Id_savegame, true },
                                      { DAO.Video_comment.Fields.Id_video, true },
                                      { DAO.Video_comment.Fields.Karma, true },
                                      { DAO.Video_comment.Fields.Is_interest, true },
                                  };
            _internalNameDictionary = new Dictionary<DAO.Video_comment.Fields, string>
                                          {
                                              { DAO.Video_comment.Fields.Id, LayerGenPrimaryKey },
                                              { DAO.Video_comment.Fields.Comment, "comment" },
                                              { DAO.Video_comment.Fields.Param1, "param1" },
                                              { DAO.Video_comment.Fields.Param2, "param2" },
                                              { DAO.Video_comment.Fields.Param3, "param3" },
                                              { DAO.Video_comment.Fields.Id_user, "id_user" },
                                              { DAO.Video_comment.Fields.Id_savegame, "id_savegame" },
                                              { DAO.Video_comment.Fields.Id_video, "id_video" },
                                              { DAO.Video_comment.Fields.Karma, "karma" },
                                              { DAO.Video_comment.Fields.Is_interest, "is_interest" },
                                          };
            // If the mode is not Ignore, Get leaves _concurrencyArray holding the loaded state. An
            // update then compares against it.
            Get(id);
            _oldPrimaryKeyValue = _id;
        }

        /// <summary>
        /// Partial load with a chosen concurrency mode. The read-only rule and the treatment of
        /// unlisted columns are those of the two-argument partial constructor.
        /// </summary>
        protected Video_comment(long id, List<DAO.Video_comment.Fields> fields, DAO.Video_comment.ConcurrencyOptions concurrency)
        {
            _concurrency = concurrency;
            _isUpdate = true;
            _isDirty = false;
            _isReadOnly = fields != null && fields.Count > 0;
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<DAO.Video_comment.Fields, bool>
                                  {
                                      { DAO.Video_comment.Fields.Id, true },
                                      { DAO.Video_comment.Fields.Comment, true },
                                      { DAO.Video_comment.Fields.Param1, true },
                                      { DAO.Video_comment.Fields.Param2, true },
                                      { DAO.Video_comment.Fields.Param3, true },
                                      { DAO.Video_comment.Fields.Id_user, true },
                                      { DAO.Video_comment.Fields.Id_savegame, true },
                                      { DAO.Video_comment.Fields.Id_video, true },
                                      { DAO.Video_comment.Fields.Karma, true },
                                      { DAO.Video_comment.Fields.Is_interest, true },
                                  };
            _internalNameDictionary = new Dictionary<DAO.Video_comment.Fields, string>
                                          {
                                              { DAO.Video_comment.Fields.Id, LayerGenPrimaryKey },
                                              { DAO.Video_comment.Fields.Comment, "comment" },
                                              { DAO.Video_comment.Fields.Param1, "param1" },
                                              { DAO.Video_comment.Fields.Param2, "param2" },
                                              { DAO.Video_comment.Fields.Param3, "param3" },
                                              { DAO.Video_comment.Fields.Id_user, "id_user" },
                                              { DAO.Video_comment.Fields.Id_savegame, "id_savegame" },
                                              { DAO.Video_comment.Fields.Id_video, "id_video" },
                                              { DAO.Video_comment.Fields.Karma, "karma" },
                                              { DAO.Video_comment.Fields.Is_interest, "is_interest" },
                                          };
            // Get builds the SELECT from fields and, when the mode is not Ignore, snapshots the
            // loaded subset. Unselected columns serialize from their unchanged backing values.
            Get(id, fields);
            _oldPrimaryKeyValue = _id;
        }

        /// <summary>
        /// DataRow copy with a chosen concurrency mode. Fill takes the snapshot when the mode is
        /// not Ignore.
        /// </summary>
        protected Video_comment(DataRow dr, DAO.Video_comment.ConcurrencyOptions concurrency)
        {
            _concurrency = concurrency;
            _isUpdate = true;
            _isReadOnly = false;
            _connectionString = ConnectionString;
            _nullDictionary = new Dictionary<DAO.Video_comment.Fields, bool>
                                  {
                                      { DAO.Video_comment.Fields.Id, true },
                                      { DAO.Video_comment.Fields.Comment, true },
                                      { DAO.Video_comment.Fields.Param1, true },
                                      { DAO.Video_comment.Fields.Param2, true },
                                      { DAO.Video_comment.Fields.Param3, true },
                                      { DAO.Video_comment.Fields.Id_user, true },
                                      { DAO.Video_comment.Fields.Id_savegame, true },
                                      { DAO.Video_comment.Fields.Id_video, true },
                                      { DAO.Video_comment.Fields.Karma, true },
                                      { DAO.Video_comment.Fields.Is_interest, true },
                                  };
            _internalNameDictionary = new Dictionary<DAO.Video_comment.Fields, string>
                                          {
                                              { DAO.Video_comment.Fields.Id, LayerGenPrimaryKey },
                                              { DAO.Video_comment.Fields.Comment, "comment" },
                                              { DAO.Video_comment.Fields.Param1, "param1" },
                                              { DAO.Video_comment.Fields.Param2, "param2" },
                                              { DAO.Video_comment.Fields.Param3, "param3" },
                                              { DAO.Video_comment.Fields.Id_user, "id_user" },
                                              { DAO.Video_comment.Fields.Id_savegame, "id_savegame" },
                                              { DAO.Video_comment.Fields.Id_video, "id_video" },
                                              { DAO.Video_comment.Fields.Karma, "karma" },
                                              { DAO.Video_comment.Fields.Is_interest, "is_interest" },
                                          };
            Fill(dr);
            // Cleared after Fill for the same reason as in the other DataRow constructor. The
            // snapshot Fill already took is not affected.
            _isDirty = false;
            _oldPrimaryKeyValue = _id;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Value of the key column. The setter is protected and, unlike the other setters, leaves
        /// the null map alone; Fill and Get flag Id themselves after assigning it.
        /// </summary>
        public virtual long Id 
        {
            get { return _id; }
            protected set { _id = value; _isDirty = true; }
        }

        /// <summary>
        /// The string setters flag the field null when given null and clear the flag otherwise.
        /// Assigning null therefore has the same effect on Save as calling SetNull.
        /// </summary>
        public virtual string Comment 
        {
            get { return _comment; }
            set
            {
                _comment = value;
                _isDirty = true;
                if (value == null)
                {
                    this.SetNull(DAO.Video_comment.Fields.Comment);
                }
                else
                {
                    this.UnsetNull(DAO.Video_comment.Fields.Comment);
                }
            }
        }

        /// <summary>
        /// Same pattern as Comment. Assigning an empty string clears the flag, though Save writes
        /// an empty string for a null flag as well.
        /// </summary>
        public virtual string Param1 
        {
            get { return _param1; }
            set
            {
                _param1 = value;
                _isDirty = true;
                if (value == null)
                {
                    this.SetNull(DAO.Video_comment.Fields.Param1);
                }
                else
                {
                    this.UnsetNull(DAO.Video_comment.Fields.Param1);
                }
            }
        }

        public virtual string Param2 
        {
            get { return _param2; }
            set
            {
                _param2 = value;
                _isDirty = true;
                if (value == null)
                {
                    this.SetNull(DAO.Video_comment.Fields.Param2);
                }
                else
                {
                    this.UnsetNull(DAO.Video_comment.Fields.Param2);
                }
            }
        }

        public virtual string Param3 
        {
            get { return _param3; }
            set
            {
                _param3 = value;
                _isDirty = true;
                if (value == null)
                {
                    this.SetNull(DAO.Video_comment.Fields.Param3);
                }
                else
                {
                    this.UnsetNull(DAO.Video_comment.Fields.Param3);
                }
            }
        }

        /// <summary>
        /// A long cannot be null, so the long setters always clear the flag. SetNull is the only
        /// way to mark these columns null again.
        /// </summary>
        public virtual long Id_user 
        {
            get { return _id_user; }
            set
            {
                _id_user = value;
                _isDirty = true;
                this.UnsetNull(DAO.Video_comment.Fields.Id_user);
                          }
        }

        public virtual long Id_savegame 
        {
            get { return _id_savegame; }
            set
            {
                _id_savegame = value;
                _isDirty = true;
                this.UnsetNull(DAO.Video_comment.Fields.Id_savegame);
                          }
        }

        public virtual long Id_video 
        {
            get { return _id_video; }
            set
            {
                _id_video = value;
                _isDirty = true;
                this.UnsetNull(DAO.Video_comment.Fields.Id_video);
                          }
        }

        /// <summary>
        /// Assigning 0 clears the null flag, so IsNull reports false. Save writes 0 for this column
        /// in both cases.
        /// </summary>
        public virtual long Karma 
        {
            get { return _karma; }
            set
            {
                _karma = value;
                _isDirty = true;
                this.UnsetNull(DAO.Video_comment.Fields.Karma);
                          }
        }

        public virtual long Is_interest 
        {
            get { return _is_interest; }
            set
            {
                _is_interest = value;
                _isDirty = true;
                this.UnsetNull(DAO.Video_comment.Fields.Is_interest);
                          }
        }
        #endregion

        #region Retrieval Methods
        /// <summary>
        /// Copies each column from the DataRow in turn. A non-null value goes through its property
        /// setter. DBNull flags the field null and leaves the backing value as it was. A column
        /// missing from the row's table also flags the field null and makes the object read-only,
        /// since a save would otherwise overwrite that column with an empty string or 0.
        /// </summary>
        protected void Fill(DataRow dr)
        {
            // For a row from a query that selected only id and comment, this check passes for Id
            // and Comment. The eight other checks fail, so those fields end up null and
            // _isReadOnly ends up true.
            if (HasField(_internalNameDictionary[DAO.Video_comment.Fields.Id], dr))
            {
                if (dr[_internalNameDictionary[DAO.Video_comment.Fields.Id]] == System.DBNull.Value)
                {
                    this.SetNull(DAO.Video_comment.Fields.Id);
                }
                else
                {
                    // The unboxing cast needs the cell to hold an Int64. Any other boxed numeric
                    // type throws InvalidCastException.
                    Id = (long) dr[_internalNameDictionary[DAO.Video_comment.Fields.Id]];
                    this.UnsetNull(DAO.Video_comment.Fields.Id);
                }
            }
            else
            {
                _isReadOnly = true;
                this.SetNull(DAO.Video_comment.Fields.Id);
            }
            if (HasField(_internalNameDictionary[DAO.Video_comment.Fields.Comment], dr))
            {
                if (dr[_internalNameDictionary[DAO.Video_comment.Fields.Comment]] == System.DBNull.Value)
                {
                    this.SetNull(DAO.Video_comment.Fields.Comment);
                }
                else
                {
                    Comment = (string) dr[_internalNameDictionary[DAO.Video_comment.Fields.Comment]];
                    // Trailing whitespace is trimmed, so a stored "hi  " loads as "hi", and a
                    // later Save writes the trimmed text back.
                    Comment = Comment.TrimEnd();
                    this.UnsetNull(DAO.Video_comment.Fields.Comment);
                }
            }
            else
            {
                _isReadOnly = true;
                this.SetNull(DAO.Video_comment.Fields.Comment);
            }
            if (HasField(_internalNameDictionary[DAO.Video_comment.Fields.Param1], dr))
            {
                if (dr[_internalNameDictionary[DAO.Video_comment.Fields.Param1]] == System.DBNull.Value)
                {
                    this.SetNull(DAO.Video_comment.Fields.Param1);
                }
                else
                {
                    Param1 = (string) dr[_internalNameDictionary[DAO.Video_comment.Fields.Param1]];
                    Param1 = Param1.TrimEnd();
                    this.UnsetNull(DAO.Video_comment.Fields.Param1);
                }
            }
            else
            {
                _isReadOnly = true;
                this.SetNull(DAO.Video_comment.Fields.Param1);
            }
            if (HasField(_internalNameDictionary[DAO.Video_comment.Fields.Param2], dr))
            {
                if (dr[_internalNameDictionary[DAO.Video_comment.Fields.Param2]] == System.DBNull.Value)
                {
                    this.SetNull(DAO.Video_comment.Fields.Param2);
                }
                else
                {
                    Param2 = (string) dr[_internalNameDictionary[DAO.Video_comment.Fields.Param2]];
                    Param2 = Param2.TrimEnd();
                    this.UnsetNull(DAO.Video_comment.Fields.Param2);
                }
            }
            else
            {
                _isReadOnly = true;
                this.SetNull(DAO.Video_comment.Fields.Param2);
            }
            if (HasField(_internalNameDictionary[DAO.Video_comment.Fields.Param3], dr))
            {
                if (dr[_internalNameDictionary[DAO.Video_comment.Fields.Param3]] == System.DBNull.Value)
                {
                    this.SetNull(DAO.Video_comment.Fields.Param3);
                }
                else
                {
                    Param3 = (string) dr[_internalNameDictionary[DAO.Video_comment.Fields.Param3]];
                    Param3 = Param3.TrimEnd();
                    this.UnsetNull(DAO.Video_comment.Fields.Param3);
                }
            }
            else
            {
                _isReadOnly = true;
                this.SetNull(DAO.Video_comment.Fields.Param3);
            }
            if (HasField(_internalNameDictionary[DAO.Video_comment.Fields.Id_user], dr))
            {
                if (dr[_internalNameDictionary[DAO.Video_comment.Fields.Id_user]] == System.DBNull.Value)
                {
                    this.SetNull(DAO.Video_comment.Fields.Id_user);
                }
                else
                {
                    Id_user = (long) dr[_internalNameDictionary[DAO.Video_comment.Fields.Id_user]];
                    this.UnsetNull(DAO.Video_comment.Fields.Id_user);
                }
            }
            else
            {
                _isReadOnly = true;
                this.SetNull(DAO.Video_comment.Fields.Id_user);
            }
            if (HasField(_internalNameDictionary[DAO.Video_comment.Fields.Id_savegame], dr))
            {
                if (dr[_internalNameDictionary[DAO.Video_comment.Fields.Id_savegame]] == System.DBNull.Value)
                {
                    this.SetNull(DAO.Video_comment.Fields.Id_savegame);
                }
                else
                {
                    Id_savegame = (long) dr[_internalNameDictionary[DAO.Video_comment.Fields.Id_savegame]];
                    this.UnsetNull(DAO.Video_comment.Fields.Id_savegame);
                }
            }
            else
            {
                _isReadOnly = true;
                this.SetNull(DAO.Video_comment.Fields.Id_savegame);
            }
            if (HasField(_internalNameDictionary[DAO.Video_comment.Fields.Id_video], dr))
            {
                if (dr[_internalNameDictionary[DAO.Video_comment.Fields.Id_video]] == System.DBNull.Value)
                {
                    this.SetNull(DAO.Video_comment.Fields.Id_video);
                }
                else
                {
                    Id_video = (long) dr[_internalNameDictionary[DAO.Video_comment.Fields.Id_video]];
                    this.UnsetNull(DAO.Video_comment.Fields.Id_video);
                }
            }
            else
            {
                _isReadOnly = true;
                this.SetNull(DAO.Video_comment.Fields.Id_video);
            }
            if (HasField(_internalNameDictionary[DAO.Video_comment.Fields.Karma], dr))
            {
                if (dr[_internalNameDictionary[DAO.Video_comment.Fields.Karma]] == System.DBNull.Value)
                {
                    this.SetNull(DAO.Video_comment.Fields.Karma);
                }
                else
                {
                    Karma = (long) dr[_internalNameDictionary[DAO.Video_comment.Fields.Karma]];
                    this.UnsetNull(DAO.Video_comment.Fields.Karma);
                }
            }
            else
            {
                _isReadOnly = true;
                this.SetNull(DAO.Video_comment.Fields.Karma);
            }
            if (HasField(_internalNameDictionary[DAO.Video_comment.Fields.Is_interest], dr))
            {
                if (dr[_internalNameDictionary[DAO.Video_comment.Fields.Is_interest]] == System.DBNull.Value)
                {
                    this.SetNull(DAO.Video_comment.Fields.Is_interest);
                }
                else
                {
                    Is_interest = (long) dr[_internalNameDictionary[DAO.Video_comment.Fields.Is_interest]];
                    this.UnsetNull(DAO.Video_comment.Fields.Is_interest);
                }
            }
            else
            {
                _isReadOnly = true;
                this.SetNull(DAO.Video_comment.Fields.Is_interest);
            }

            // Taken after every column is in, so the snapshot reflects the row as loaded,
            // including backing values left over for fields that were flagged null.
            if (_concurrency != DAO.Video_comment.ConcurrencyOptions.Ignore)
            {
                _concurrencyArray = GetSerializedObject(this);
            }
        }

        /// <summary>
        /// Scans the reader's column names with an ordinal string comparison. Get needs it because
        /// a partial SELECT leaves columns out of the result.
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
        /// DataRow variant. It checks the owning table's column collection, so the answer is the
        /// same for every row of that table.
        /// </summary>
        protected bool HasField(string fieldName, DataRow row)
        {
            return row.Table.Columns.Contains(fieldName);
        }

        /// <summary>
        /// Reads the row with the given id into the properties. For id 7 and fields {Comment,
        /// Karma} the text becomes "SELECT [id],[comment],[karma] FROM [video_comment] WHERE id=7";
        /// for null or an empty list it becomes "SELECT * FROM [video_comment] WHERE id=7".
        /// </summary>
        protected void Get(long id, List<DAO.Video_comment.Fields> fields)
        {
            // The key column always comes first, because the read loop assigns Id without checking
            // whether the column is present.
            string layerGenFieldNames = "[id],";

            if (fields == null || fields.Count < 1)
            {
                layerGenFieldNames = "*";
            }
            else
            {
                foreach (DAO.Video_comment.Fields field in fields)
                {
                    layerGenFieldNames += "[" + _internalNameDictionary[field] + "],";
                }
                // Drops the trailing comma the loop leaves after the last name.
                layerGenFieldNames = layerGenFieldNames.TrimEnd(',');
            }
            // id is a long, so concatenating it adds only an optional minus sign and digits to the
            // text.
            string cmdText = "SELECT " + layerGenFieldNames +
                                       " FROM [video_comment] WHERE id=" + id;
            SqliteConnection conn = DAO.SingletonConnection.getConnection(_connectionString);
            using (SqliteCommand cmd = new SqliteCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = cmdText;
                cmd.Connection = conn;

                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    // With no matching row this throws before any property is touched, so the
                    // fields keep whatever the constructor set.
                    if (!reader.HasRows)
                    {
                        throw new DAO.RowNotFoundException("video_comment: Could not find row with id of " + id);
                    }
                    // Each row read overwrites every property. If several rows came back, the last
                    // one would win.
                    while (reader.Read())
                    {
                        // Unboxed as long, so the key must come back from SQLite as an Int64
                        // value.
                        Id = (long)reader[LayerGenPrimaryKey];
                        this.UnsetNull(DAO.Video_comment.Fields.Id);
                        // A column that was not selected and one that holds NULL are handled
                        // alike: both flag the field null. The || short-circuits, so GetOrdinal is
                        // never called for an absent column, where it would throw.
                        if (!HasField("comment", reader) || reader.IsDBNull(reader.GetOrdinal("comment")))
                        {
                            this.SetNull(DAO.Video_comment.Fields.Comment);
                        }
                        else
                        {
                            // As in Fill, loaded strings lose trailing whitespace, and the setter
                            // has already cleared the null flag.
                            Comment = (string)reader["comment"];
                            Comment = Comment.TrimEnd();
                            this.UnsetNull(DAO.Video_comment.Fields.Comment);
                        }
                        if (!HasField("param1", reader) || reader.IsDBNull(reader.GetOrdinal("param1")))
                        {
                            this.SetNull(DAO.Video_comment.Fields.Param1);
                        }
                        else
                        {
                            Param1 = (string)reader["param1"];
                            Param1 = Param1.TrimEnd();
                            this.UnsetNull(DAO.Video_comment.Fields.Param1);
                        }
                        if (!HasField("param2", reader) || reader.IsDBNull(reader.GetOrdinal("param2")))
                        {
                            this.SetNull(DAO.Video_comment.Fields.Param2);
                        }
                        else
                        {
                            Param2 = (string)reader["param2"];
                            Param2 = Param2.TrimEnd();
                            this.UnsetNull(DAO.Video_comment.Fields.Param2);
                        }
                        if (!HasField("param3", reader) || reader.IsDBNull(reader.GetOrdinal("param3")))
                        {
                            this.SetNull(DAO.Video_comment.Fields.Param3);
                        }
                        else
                        {
                            Param3 = (string)reader["param3"];
                            Param3 = Param3.TrimEnd();
                            this.UnsetNull(DAO.Video_comment.Fields.Param3);
                        }
                        if (!HasField("id_user", reader) || reader.IsDBNull(reader.GetOrdinal("id_user")))
                        {
                            this.SetNull(DAO.Video_comment.Fields.Id_user);
                        }
                        else
                        {
                            // Each long column is unboxed directly, so it too must come back as
                            // Int64.
                            Id_user = (long)reader["id_user"];
                            this.UnsetNull(DAO.Video_comment.Fields.Id_user);
                        }
                        if (!HasField("id_savegame", reader) || reader.IsDBNull(reader.GetOrdinal("id_savegame")))
                        {
                            this.SetNull(DAO.Video_comment.Fields.Id_savegame);
                        }
                        else
                        {
                            Id_savegame = (long)reader["id_savegame"];
                            this.UnsetNull(DAO.Video_comment.Fields.Id_savegame);
                        }
                        if (!HasField("id_video", reader) || reader.IsDBNull(reader.GetOrdinal("id_video")))
                        {
                            this.SetNull(DAO.Video_comment.Fields.Id_video);
                        }
                        else
                        {
                            Id_video = (long)reader["id_video"];
                            this.UnsetNull(DAO.Video_comment.Fields.Id_video);
                        }
                        if (!HasField("karma", reader) || reader.IsDBNull(reader.GetOrdinal("karma")))
                        {
                            this.SetNull(DAO.Video_comment.Fields.Karma);
                        }
                        else
                        {
                            Karma = (long)reader["karma"];
                            this.UnsetNull(DAO.Video_comment.Fields.Karma);
                        }
                        if (!HasField("is_interest", reader) || reader.IsDBNull(reader.GetOrdinal("is_interest")))
                        {
                            this.SetNull(DAO.Video_comment.Fields.Is_interest);
                        }
                        else
                        {
                            Is_interest = (long)reader["is_interest"];
                            this.UnsetNull(DAO.Video_comment.Fields.Is_interest);
                        }

                    }
                    // Taken once, after the read loop. With concurrency Ignore, _concurrencyArray
                    // is left as it was.
                    if (_concurrency != DAO.Video_comment.ConcurrencyOptions.Ignore)
                    {
                        _concurrencyArray = GetSerializedObject(this);
                    }
                }
            }
        }

        /// <summary>
        /// Full-row load. Passing null makes the other overload fall back to SELECT *.
        /// </summary>
        private void Get(long id)
        {
            Get(id, null);
        }
        #endregion

        #region Null Methods
        /// <summary>
        /// Clears the flag without touching _isDirty. Callers that change data, the setters, mark
        /// the object dirty themselves.
        /// </summary>
        private void UnsetNull(DAO.Video_comment.Fields field)
        {
            _nullDictionary[field] = false;
        }

        /// <summary>
        /// Marks a field null and the object dirty, so the next Save writes that field's default,
        /// an empty string or 0. The backing value is kept, so the property getter still returns
        /// it.
        /// </summary>
        public void SetNull(DAO.Video_comment.Fields field)
        {
            _isDirty = true;
            _nullDictionary[field] = true;
        }

        /// <summary>
        /// Reports the flag only. A field flagged null can still return its last value through its
        /// property.
        /// </summary>
        public bool IsNull(DAO.Video_comment.Fields field)
        {
            return _nullDictionary[field];
        }

        /// <summary>
        /// Used after a delete. It flags every column except Id as null and aligns
        /// _oldPrimaryKeyValue with the current id; the backing values themselves remain.
        /// </summary>
        private void ResetToDefault()
        {
            _nullDictionary[DAO.Video_comment.Fields.Comment] = true;
            _nullDictionary[DAO.Video_comment.Fields.Param1] = true;
            _nullDictionary[DAO.Video_comment.Fields.Param2] = true;
            _nullDictionary[DAO.Video_comment.Fields.Param3] = true;
            _nullDictionary[DAO.Video_comment.Fields.Id_user] = true;
            _nullDictionary[DAO.Video_comment.Fields.Id_savegame] = true;
            _nullDictionary[DAO.Video_comment.Fields.Id_video] = true;
            _nullDictionary[DAO.Video_comment.Fields.Karma] = true;
            _nullDictionary[DAO.Video_comment.Fields.Is_interest] = true;
            _oldPrimaryKeyValue = _id;
        }
        #endregion

        #region Delete Method

        /// <summary>
        /// Removes the row matching the current _id, then puts the object back on the insert path.
        /// The object itself is kept, and its properties still return their old values.
        /// </summary>
        public void Delete()
        {
            string sql = "DELETE FROM [video_comment] WHERE [id]=" + _id;
            SqliteConnection conn = DAO.SingletonConnection.getConnection(_connectionString);
            using (SqliteCommand cmd = new SqliteCommand())
            {
                cmd.Connection = conn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
            this.ResetToDefault();
            // With _isDirty false, a Save right after Delete does nothing. Once a property is set,
            // Save inserts a new row with a fresh id, writing empty strings and 0 for every column
            // still flagged null.
            _isDirty = false;
            _isUpdate = false;
        }
        #endregion

        #region Save Method
        /// <summary>
        /// Non-forced save. On a partially loaded object it throws DAO.ReadOnlyException.
        /// </summary>
        public void Save()
        {
            Save(false);    
        }

        /// <summary>
        /// Writes the object with one INSERT or one UPDATE of all nine non-key columns, depending
        /// on _isUpdate. It then resets the dirty flag and, when concurrency is on, refreshes the
        /// snapshot.
        /// </summary>
        public void Save(bool forceSave)
        {
            // Nothing changed since the last load or save, so no query runs and no concurrency
            // check is made.
            if (!_isDirty)
            {
                return;
            }

            // forceSave lets a partially loaded object write anyway. Every column that was not
            // loaded is still flagged null, so the write stores an empty string or 0 in it.
            if (_isReadOnly && (forceSave == false))
            {
                throw new DAO.ReadOnlyException("video_comment is in a read-only state because only partial fields have been loaded!");
            }

            if (!_isUpdate)
            {
                //do an insert, but get the latest id!
                SqliteConnection conn = DAO.SingletonConnection.getConnection(_connectionString);
                using (SqliteCommand cmd = new SqliteCommand())
                {
                    cmd.Connection = conn;
                    cmd.CommandType = System.Data.CommandType.Text;
                    // The placeholders follow the alphabetical column order. The appended SELECT
                    // last_insert_rowid() makes ExecuteScalar return the id SQLite assigned to
                    // this insert.
                    cmd.CommandText =
                        "INSERT INTO [video_comment] ([comment],[id_savegame],[id_user],[id_video],[is_interest],[karma],[param1],[param2],[param3]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9); SELECT last_insert_rowid();";
                    // Each parameter is chosen by its null flag. A null string goes in as an empty
                    // string and a null long as 0, so Save never sends NULL for these nine
                    // columns.
                    cmd.Parameters.Add(IsNull(DAO.Video_comment.Fields.Comment)
                                           ? new SqliteParameter("@val1", DbType.String) {Value = string.Empty}
                                           : new SqliteParameter("@val1", DbType.String) {Value = _comment});
                    cmd.Parameters.Add(IsNull(DAO.Video_comment.Fields.Id_savegame)
                                           ? new SqliteParameter("@val2", DbType.Int64) {Value = 0}
                                           : new SqliteParameter("@val2", DbType.Int64) {Value = _id_savegame});
                    cmd.Parameters.Add(IsNull(DAO.Video_comment.Fields.Id_user)
                                           ? new SqliteParameter("@val3", DbType.Int64) {Value = 0}
                                           : new SqliteParameter("@val3", DbType.Int64) {Value = _id_user});
                    cmd.Parameters.Add(IsNull(DAO.Video_comment.Fields.Id_video)
                                           ? new SqliteParameter("@val4", DbType.Int64) {Value = 0}
                                           : new SqliteParameter("@val4", DbType.Int64) {Value = _id_video});
                    cmd.Parameters.Add(IsNull(DAO.Video_comment.Fields.Is_interest)
                                           ? new SqliteParameter("@val5", DbType.Int64) {Value = 0}
                                           : new SqliteParameter("@val5", DbType.Int64) {Value = _is_interest});
                    cmd.Parameters.Add(IsNull(DAO.Video_comment.Fields.Karma)
                                           ? new SqliteParameter("@val6", DbType.Int64) {Value = 0}
                                           : new SqliteParameter("@val6", DbType.Int64) {Value = _karma});
                    cmd.Parameters.Add(IsNull(DAO.Video_comment.Fields.Param1)
                                           ? new SqliteParameter("@val7", DbType.String) {Value = string.Empty}
                                           : new SqliteParameter("@val7", DbType.String) {Value = _param1});
                    cmd.Parameters.Add(IsNull(DAO.Video_comment.Fields.Param2)
                                           ? new SqliteParameter("@val8", DbType.String) {Value = string.Empty}
                                           : new SqliteParameter("@val8", DbType.String) {Value = _param2});
                    cmd.Parameters.Add(IsNull(DAO.Video_comment.Fields.Param3)
                                           ? new SqliteParameter("@val9", DbType.String) {Value = string.Empty}
                                           : new SqliteParameter("@val9", DbType.String) {Value = _param3});
                
                
                    object newId = cmd.ExecuteScalar();
                    // last_insert_rowid() comes back as an Int64, hence the unboxing cast. The new
                    // id also becomes the key later updates target.
                    _id = (Int64)newId;
                    _oldPrimaryKeyValue = _id;
                    // From here on the object is an existing row, so the next Save updates it
                    // instead of inserting again.
                    _isUpdate = true;
                    _isDirty = false;
                    // The snapshot now describes the row just written, so a later update compares
                    // against the values this insert stored.
                    if (_concurrency != DAO.Video_comment.ConcurrencyOptions.Ignore)
                    {
                        _concurrencyArray = GetSerializedObject(this);
                    }
                }
            }
            else
            {
                //else do an update!
                SqliteConnection conn = DAO.SingletonConnection.getConnection(_connectionString);
                using (SqliteCommand cmd = new SqliteCommand())
                {
                    cmd.Connection = conn;
                    cmd.CommandType = System.Data.CommandType.Text;
                    // All nine columns are written on every update, whichever property changed.
                    // The row is chosen by @val10.
                    cmd.CommandText =
                        "UPDATE [video_comment] SET [comment]=@val1,[id_savegame]=@val2,[id_user]=@val3,[id_video]=@val4,[is_interest]=@val5,[karma]=@val6,[param1]=@val7,[param2]=@val8,[param3]=@val9 WHERE id=@val10";
                
                    cmd.Parameters.Add(IsNull(DAO.Video_comment.Fields.Comment)
                                           ? new SqliteParameter("@val1", DbType.String) {Value = string.Empty}
                                           : new SqliteParameter("@val1", DbType.String) {Value = _comment});
                    cmd.Parameters.Add(IsNull(DAO.Video_comment.Fields.Id_savegame)
                                           ? new SqliteParameter("@val2", DbType.Int64) {Value = 0}
                                           : new SqliteParameter("@val2", DbType.Int64) {Value = _id_savegame});
                    cmd.Parameters.Add(IsNull(DAO.Video_comment.Fields.Id_user)
                                           ? new SqliteParameter("@val3", DbType.Int64) {Value = 0}
                                           : new SqliteParameter("@val3", DbType.Int64) {Value = _id_user});
                    cmd.Parameters.Add(IsNull(DAO.Video_comment.Fields.Id_video)
                                           ? new SqliteParameter("@val4", DbType.Int64) {Value = 0}
                                           : new SqliteParameter("@val4", DbType.Int64) {Value = _id_video});
                    cmd.Parameters.Add(IsNull(DAO.Video_comment.Fields.Is_interest)
                                           ? new SqliteParameter("@val5", DbType.Int64) {Value = 0}
                                           : new SqliteParameter("@val5", DbType.Int64) {Value = _is_interest});
                    cmd.Parameters.Add(IsNull(DAO.Video_comment.Fields.Karma)
                                           ? new SqliteParameter("@val6", DbType.Int64) {Value = 0}
                                           : new SqliteParameter("@val6", DbType.Int64) {Value = _karma});
                    cmd.Parameters.Add(IsNull(DAO.Video_comment.Fields.Param1)
                                           ? new SqliteParameter("@val7", DbType.String) {Value = string.Empty}
                                           : new SqliteParameter("@val7", DbType.String) {Value = _param1});
                    cmd.Parameters.Add(IsNull(DAO.Video_comment.Fields.Param2)
                                           ? new SqliteParameter("@val8", DbType.String) {Value = string.Empty}
                                           : new SqliteParameter("@val8", DbType.String) {Value = _param2});
                    cmd.Parameters.Add(IsNull(DAO.Video_comment.Fields.Param3)
                                           ? new SqliteParameter("@val9", DbType.String) {Value = string.Empty}
                                           : new SqliteParameter("@val9", DbType.String) {Value = _param3});
                    // @val10 is the id the row was loaded or inserted under, so the update still
                    // finds the row after the protected Id setter has changed _id.
                    cmd.Parameters.AddWithValue("@val10", _oldPrimaryKeyValue);

                    // The check runs before ExecuteNonQuery. If the stored row differs from the
                    // snapshot, OutOfSyncException is thrown, nothing is written, and the object
                    // stays dirty with its values intact.
                    if (_concurrency != DAO.Video_comment.ConcurrencyOptions.Ignore)
                    {
                        if (!IsDataEqual())
                        {
                            throw new DAO.OutOfSyncException("video_comment: Row is out of sync with database! Changes not written to database!");
                        }
                    }

                    // After the update, the current id becomes the one later updates target.
                    cmd.ExecuteNonQuery();
                    _oldPrimaryKeyValue = _id;
                    _isUpdate = true;
                    _isDirty = false;
                    // The snapshot is refreshed from this object's own values, which now match the
                    // row just written.
                    if (_concurrency != DAO.Video_comment.ConcurrencyOptions.Ignore)
                    {
                        _concurrencyArray = GetSerializedObject(this);
                    }
                }
            }
        }
        #endregion

        #region Get All

        /// <summary>
        /// Returns every row and column of the table as a DataTable, whose rows suit the DataRow
        /// constructors.
        /// </summary>
        internal static DataTable GetAll()
        {
            return GetBySqlStatement("SELECT * FROM [video_comment]");
        }
        #endregion
        
        #region GetBySqlStatement
        internal static DataTable GetBySqlStatement(string sql, params object[] sqlParams)
        {
            int i = 0;
            int j = 1;
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            foreach (object param in sqlParams)
            {
                if (param is string)
                {
                    // The quoted form is replaced first, so '{0}' becomes @val1 rather than
                    // '@val1', which SQLite would read as a literal string. Braces delimit each
                    // placeholder, so replacing {1} leaves {10} untouched.
                    sql = sql.Replace("'{" + i + "}'", "@val" + j);
                    sql = sql.Replace("{" + i + "}", "@val" + j);
                    parameters.Add("@val" + j, (string) param);
                    j++;
                }
                else
                {
                    // Non-string arguments are written into the SQL text through ToString, for
                    // example 3 for {1}; only strings become bound parameters.
                    sql = sql.Replace("{" + i + "}", param.ToString());
                }
                i++;
            }
            // The method is static, so it reads Universal.GetConnectionString directly instead of
            // using an instance's connection string.
            SqliteConnection conn = DAO.SingletonConnection.getConnection(Universal.GetConnectionString());
            using (SqliteCommand cmd = new SqliteCommand())
            {
                cmd.Connection = conn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = sql;
                foreach (KeyValuePair<string, string> entry in parameters)
                {
                    cmd.Parameters.AddWithValue(entry.Key, entry.Value);
                }
                using (SqliteDataAdapter da = new SqliteDataAdapter())
                {
                    using (DataSet ds = new DataSet())
                    {
                        da.SelectCommand = cmd;
                        da.Fill(ds);
                        // Returns the first result table. Null is returned only when the adapter
                        // produced no table.
                        if (ds.Tables.Count > 0)
                        {
                            return ds.Tables[0];
                        }
                    }
                }
            }            
            return null;
        }
        #endregion

        #region Concurrency Methods
        /// <summary>
        /// Concatenates the byte form of each property, in a fixed order, into one array. For Id 5,
        /// Comment "hi", the three params null and the five other longs set, the size is 8 + 3 + 0
        /// + 0 + 0 + 5×8 = 51 bytes. The same order is used for both sides of the comparison, so
        /// equal values give equal arrays.
        /// </summary>
        private byte[] GetSerializedObject(Video_comment cls)
        {
            byte[] id = ObjectToByteArray(cls.Id);
            byte[] comment = ObjectToByteArray(cls.Comment);
            byte[] param1 = ObjectToByteArray(cls.Param1);
            byte[] param2 = ObjectToByteArray(cls.Param2);
            byte[] param3 = ObjectToByteArray(cls.Param3);
            byte[] id_user = ObjectToByteArray(cls.Id_user);
            byte[] id_savegame = ObjectToByteArray(cls.Id_savegame);
            byte[] id_video = ObjectToByteArray(cls.Id_video);
            byte[] karma = ObjectToByteArray(cls.Karma);
            byte[] is_interest = ObjectToByteArray(cls.Is_interest);
            byte[] toReturn =
                new byte[
                    id.Length + comment.Length + param1.Length + param2.Length + param3.Length + id_user.Length +
                    id_savegame.Length + id_video.Length + karma.Length + is_interest.Length];
            // Each piece is copied at the sum of the lengths of the pieces before it, in the same
            // order as the size sum above. Changing the property order in one place but not the
            // other would shift every later offset.
            Array.Copy(id, 0, toReturn, 0, id.Length);
            Array.Copy(comment, 0, toReturn, 0 + id.Length, comment.Length);
            Array.Copy(param1, 0, toReturn, 0 + id.Length + comment.Length, param1.Length);
            Array.Copy(param2, 0, toReturn, 0 + id.Length + comment.Length + param1.Length, param2.Length);
            Array.Copy(param3, 0, toReturn, 0 + id.Length + comment.Length + param1.Length + param2.Length, param3.Length);
            Array.Copy(id_user, 0, toReturn, 0 + id.Length + comment.Length + param1.Length + param2.Length + param3.Length, id_user.Length);
            Array.Copy(id_savegame, 0, toReturn, 0 + id.Length + comment.Length + param1.Length + param2.Length + param3.Length + id_user.Length, id_savegame.Length);
            Array.Copy(id_video, 0, toReturn, 0 + id.Length + comment.Length + param1.Length + param2.Length + param3.Length + id_user.Length + id_savegame.Length, id_video.Length);
            Array.Copy(karma, 0, toReturn, 0 + id.Length + comment.Length + param1.Length + param2.Length + param3.Length + id_user.Length + id_savegame.Length + id_video.Length, karma.Length);
            Array.Copy(is_interest, 0, toReturn, 0 + id.Length + comment.Length + param1.Length + param2.Length + param3.Length + id_user.Length + id_savegame.Length + id_video.Length + karma.Length, is_interest.Length);
            return toReturn;
        }

        /// <summary>
        /// True only when the stored row serializes to the same bytes as the snapshot taken after
        /// the last load or save.
        /// </summary>
        protected bool IsDataEqual()
        {
            // Builds a DAO.Video_comment from the current Id to read the row's present state, then
            // serializes it the same way as the snapshot.
            DAO.Video_comment temp = new DAO.Video_comment(this.Id);
            byte[] concurrency = _concurrencyArray;
            byte[] currentData = GetSerializedObject(temp);
            // A length difference already means a change, for example comment "hi" (3 bytes)
            // against "hey" (4 bytes).
            if (concurrency.Length != currentData.Length)
            {
                return false;
            }
            // With equal lengths, the first differing byte decides. A changed karma from 3 to 4,
            // for example, differs inside the karma slice.
            for (int i = 0; i < concurrency.Length; i++)
            {
                if (concurrency[i] != currentData[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Null gives an empty array. A boxed long gives its 8-byte BinaryWriter form. Anything
        /// else is written as a length-prefixed string of its ToString.
        /// </summary>
        private byte[] ObjectToByteArray(Object obj)
        {
            if (obj == null)
            {
                return new byte[0];
            }
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    if (obj is long)
                    {
                        bw.Write((long) obj);
                    }
                    else
                    {
                        // An empty string still gives one byte, the zero length, so a null comment
                        // (0 bytes) and an empty one (1 byte) serialize differently.
                        bw.Write(obj.ToString());
                    }
                    bw.Flush();
                    // ToArray copies out the bytes written so far, after the Flush, so the result
                    // does not depend on the stream once it is disposed.
                    return ms.ToArray();
                }
            }
        }
        #endregion
    }
}
