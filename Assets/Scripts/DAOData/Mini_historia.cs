/*
 * Maps the SQLite table mini_historia onto an abstract record object holding its 28 columns in
 * private fields. Every constructor fills two per-instance dictionaries, one of null flags and one
 * of column names, before it leaves the object new, loads a row by id through Get, or copies a
 * DataRow through Fill. Setters keep the null flags and the dirty flag in step. Save then runs
 * either an INSERT that takes the new id from last_insert_rowid or an UPDATE keyed by the id first
 * loaded. With a concurrency option other than Ignore, a byte snapshot taken after each load or
 * save is checked against a fresh instance before updating.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using System.Text;
using DAO;
using Fields = DAO.Mini_historia.Fields;
using ConcurrencyOptions = DAO.Mini_historia.ConcurrencyOptions;

namespace DAOData
{
    /// <summary>
    /// The purpose of this class is to encapsulate all the possible behavior of the table named mini_historia.
    /// <para>
    /// The table's columns are mapped to these class members:
    /// [id] --> mini_historia.Id
    /// [cansancio_negativo] --> mini_historia.Cansancio_negativo
    /// [cansancio_positivo] --> mini_historia.Cansancio_positivo
    /// [escenario] --> mini_historia.Escenario
    /// [fama_negativo] --> mini_historia.Fama_negativo
    /// [fama_positivo] --> mini_historia.Fama_positivo
    /// [hambre_negativo] --> mini_historia.Hambre_negativo
    /// [hambre_positivo] --> mini_historia.Hambre_positivo
    /// [item] --> mini_historia.Item
    /// [item_negativo] --> mini_historia.Item_negativo
    /// [item_positivo] --> mini_historia.Item_positivo
    /// [keypoint] --> mini_historia.Keypoint
    /// [level_max] --> mini_historia.Level_max
    /// [level_min] --> mini_historia.Level_min
    /// [money_negativo] --> mini_historia.Money_negativo
    /// [money_positivo] --> mini_historia.Money_positivo
    /// [motivacion_negativo] --> mini_historia.Motivacion_negativo
    /// [motivacion_positivo] --> mini_historia.Motivacion_positivo
    /// [nivel_amigo_negativo] --> mini_historia.Nivel_amigo_negativo
    /// [nivel_amigo_positivo] --> mini_historia.Nivel_amigo_positivo
    /// [probabilidad] --> mini_historia.Probabilidad
    /// [render_imagen] --> mini_historia.Render_imagen
    /// [status_subscriptores_negativo] --> mini_historia.Status_subscriptores_negativo
    /// [status_subscriptores_positivo] --> mini_historia.Status_subscriptores_positivo
    /// [subscriptores_negativo] --> mini_historia.Subscriptores_negativo
    /// [subscriptores_positivo] --> mini_historia.Subscriptores_positivo
    /// [vida_social_negativo] --> mini_historia.Vida_social_negativo
    /// [vida_social_positivo] --> mini_historia.Vida_social_positivo
    /// 
    /// The primary key(s) of mini_historia is/are:
    /// - mini_historia.Id
    /// </para>
    /// </summary>
    [Serializable]
    public abstract class Mini_historia
    {
        #region Constants and Fields
        /// <summary>
        /// The table name appears here both bare and wrapped in square brackets. SQLite accepts
        /// square brackets as identifier quotes, which is the same form the query strings below use
        /// for the table and its columns.
        /// </summary>
        protected const string LayerGenTableName = "mini_historia";
        protected const string LayerGenTableNameDelimited = "[mini_historia]";
        private const string LayerGenFieldNames = "[cansancio_negativo],[cansancio_positivo],[escenario],[fama_negativo],[fama_positivo],[hambre_negativo],[hambre_positivo],[item],[item_negativo],[item_positivo],[keypoint],[level_max],[level_min],[money_negativo],[money_positivo],[motivacion_negativo],[motivacion_positivo],[nivel_amigo_negativo],[nivel_amigo_positivo],[probabilidad],[render_imagen],[status_subscriptores_negativo],[status_subscriptores_positivo],[subscriptores_negativo],[subscriptores_positivo],[vida_social_negativo],[vida_social_positivo]";
        /// <summary>
        /// Holds exactly 27 placeholders, one per name in the column list above, paired by
        /// position. The first placeholder pairs with cansancio_negativo and the last with
        /// vida_social_positivo.
        /// </summary>
        private const string LayerGenValueNames = "@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9,@val10,@val11,@val12,@val13,@val14,@val15,@val16,@val17,@val18,@val19,@val20,@val21,@val22,@val23,@val24,@val25,@val26,@val27";
        protected const string LayerGenPrimaryKey = "id";

        /// <summary>
        /// Holds the primary key value. It stays 0 for a new object until an INSERT in Save assigns
        /// the rowid returned by last_insert_rowid, or until Get or Fill loads a row.
        /// </summary>
        private long _id;
        /// <summary>
        /// Each string column keeps null in its backing field when unset. A null value also goes
        /// with a true entry in _nullDictionary, which the setters and loaders maintain together.
        /// </summary>
        private string _escenario;
        private string _keypoint;
        /// <summary>
        /// Holds the only floating-point column. Both loaders read it through Convert.ToSingle
        /// rather than an unboxing cast, so a stored value of another numeric type can still be
        /// narrowed into this float.
        /// </summary>
        private float _probabilidad;
        /// <summary>
        /// All integer columns are held as long. Fill and Get read them with unboxing casts, so the
        /// data provider must return Int64 values for these columns.
        /// </summary>
        private long _level_min;
        private long _level_max;
        private string _render_imagen;
        private string _item;
        private long _money_positivo;
        private long _fama_positivo;
        private long _cansancio_positivo;
        private long _hambre_positivo;
        private long _motivacion_positivo;
        private long _vida_social_positivo;
        private long _subscriptores_positivo;
        private long _status_subscriptores_positivo;
        private long _nivel_amigo_positivo;
        private long _item_positivo;
        private long _money_negativo;
        private long _fama_negativo;
        private long _cansancio_negativo;
        private long _hambre_negativo;
        private long _motivacion_negativo;
        private long _vida_social_negativo;
        private long _subscriptores_negativo;
        private long _status_subscriptores_negativo;
        private long _nivel_amigo_negativo;
        private long _item_negativo;
        /// <summary>
        /// Every property setter and SetNull raise this flag. Get, Save, Delete and the DataRow
        /// constructors clear it after their own setter calls. While it is false, Save returns at
        /// once without touching the database, so an object that nobody changed is never written.
        /// </summary>
        private bool _isDirty;
        /// <summary>
        /// Copied once from the ConnectionString field in every constructor. Instance queries in
        /// Get, Delete and Save pass it to SingletonConnection, while the static GetBySqlStatement
        /// asks Universal for its own copy.
        /// </summary>
        private readonly string _connectionString;
        /// <summary>
        /// Chooses the statement Save runs. When false, Save issues an INSERT; when true, it issues
        /// an UPDATE. The flag is set true by constructors that load a row and by a successful
        /// INSERT, and set back to false by Delete.
        /// </summary>
        protected bool _isUpdate;
        /// <summary>
        /// Set when only part of the row was loaded: by the constructors that take a non-empty
        /// field list, or by Fill when a column is missing from the DataRow. While true,
        /// Save(false) throws ReadOnlyException and only Save(true) proceeds.
        /// </summary>
        private bool _isReadOnly;
        /// <summary>
        /// Holds the byte image produced by GetSerializedObject after the last load or save.
        /// IsDataEqual compares it with a freshly built instance. It is filled only when
        /// _concurrency is not Ignore.
        /// </summary>
        private byte[] _concurrencyArray;
        /// <summary>
        /// Fixed at construction. Ignore skips every snapshot and the pre-update comparison; any
        /// other value turns both on.
        /// </summary>
        private readonly ConcurrencyOptions _concurrency;
        /// <summary>
        /// Holds one flag per column; true means the column counts as null. IsNull indexes this
        /// dictionary directly and would throw KeyNotFoundException for a missing key, so every
        /// constructor must add all 28 keys.
        /// </summary>
        private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>();
        /// <summary>
        /// Translates each Fields value into the column name used in SQL and in DataRow lookups.
        /// Fill and the field-list form of Get index this dictionary, so it must be filled before
        /// either runs.
        /// </summary>
        private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>();
        private long _oldPrimaryKeyValue;
        /// <summary>
        /// Field initializers run before any constructor body, so this value is already set when
        /// each constructor copies it into _connectionString. Each new instance calls
        /// Universal.GetConnectionString once here.
        /// </summary>
        private readonly string ConnectionString = Universal.GetConnectionString();
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        protected Mini_historia() {
            // Builds a blank, unsaved record. With _isUpdate false, the first Save that follows a
            // setter call will INSERT a new row.
            this._concurrency = ConcurrencyOptions.Ignore;
            this._isUpdate = false;
            this._isDirty = false;
            this._isReadOnly = false;
           
            this._connectionString = ConnectionString;
            
            // Every column starts flagged null. A new object saved without, say, Escenario being
            // set sends string.Empty for that column, and an unset numeric column sends 0.
            this._nullDictionary.Add(Fields.Id, true);
            this._nullDictionary.Add(Fields.Escenario, true);
            this._nullDictionary.Add(Fields.Keypoint, true);
            this._nullDictionary.Add(Fields.Probabilidad, true);
            this._nullDictionary.Add(Fields.Level_min, true);
            this._nullDictionary.Add(Fields.Level_max, true);
            this._nullDictionary.Add(Fields.Render_imagen, true);
            this._nullDictionary.Add(Fields.Item, true);
            this._nullDictionary.Add(Fields.Money_positivo, true);
            this._nullDictionary.Add(Fields.Fama_positivo, true);
            this._nullDictionary.Add(Fields.Cansancio_positivo, true);
            this._nullDictionary.Add(Fields.Hambre_positivo, true);
            this._nullDictionary.Add(Fields.Motivacion_positivo, true);
            this._nullDictionary.Add(Fields.Vida_social_positivo, true);
            this._nullDictionary.Add(Fields.Subscriptores_positivo, true);
            this._nullDictionary.Add(Fields.Status_subscriptores_positivo, true);
            this._nullDictionary.Add(Fields.Nivel_amigo_positivo, true);
            this._nullDictionary.Add(Fields.Item_positivo, true);
            this._nullDictionary.Add(Fields.Money_negativo, true);
            this._nullDictionary.Add(Fields.Fama_negativo, true);
            this._nullDictionary.Add(Fields.Cansancio_negativo, true);
            this._nullDictionary.Add(Fields.Hambre_negativo, true);
            this._nullDictionary.Add(Fields.Motivacion_negativo, true);
            this._nullDictionary.Add(Fields.Vida_social_negativo, true);
            this._nullDictionary.Add(Fields.Subscriptores_negativo, true);
            this._nullDictionary.Add(Fields.Status_subscriptores_negativo, true);
            this._nullDictionary.Add(Fields.Nivel_amigo_negativo, true);
            this._nullDictionary.Add(Fields.Item_negativo, true);
            // These names must match the table's column names exactly, because Fill uses them to
            // look up DataRow columns and Get uses them to build its SELECT list.
            this._internalNameDictionary.Add(Fields.Id, "id");
            this._internalNameDictionary.Add(Fields.Escenario, "escenario");
            this._internalNameDictionary.Add(Fields.Keypoint, "keypoint");
            this._internalNameDictionary.Add(Fields.Probabilidad, "probabilidad");
            this._internalNameDictionary.Add(Fields.Level_min, "level_min");
            this._internalNameDictionary.Add(Fields.Level_max, "level_max");
            this._internalNameDictionary.Add(Fields.Render_imagen, "render_imagen");
            this._internalNameDictionary.Add(Fields.Item, "item");
            this._internalNameDictionary.Add(Fields.Money_positivo, "money_positivo");
            this._internalNameDictionary.Add(Fields.Fama_positivo, "fama_positivo");
            this._internalNameDictionary.Add(Fields.Cansancio_positivo, "cansancio_positivo");
            this._internalNameDictionary.Add(Fields.Hambre_positivo, "hambre_positivo");
            this._internalNameDictionary.Add(Fields.Motivacion_positivo, "motivacion_positivo");
            this._internalNameDictionary.Add(Fields.Vida_social_positivo, "vida_social_positivo");
            this._internalNameDictionary.Add(Fields.Subscriptores_positivo, "subscriptores_positivo");
            this._internalNameDictionary.Add(Fields.Status_subscriptores_positivo, "status_subscriptores_positivo");
            this._internalNameDictionary.Add(Fields.Nivel_amigo_positivo, "nivel_amigo_positivo");
            this._internalNameDictionary.Add(Fields.Item_positivo, "item_positivo");
            this._internalNameDictionary.Add(Fields.Money_negativo, "money_negativo");
            this._internalNameDictionary.Add(Fields.Fama_negativo, "fama_negativo");
            this._internalNameDictionary.Add(Fields.Cansancio_negativo, "cansancio_negativo");
            this._internalNameDictionary.Add(Fields.Hambre_negativo, "hambre_negativo");
            this._internalNameDictionary.Add(Fields.Motivacion_negativo, "motivacion_negativo");
            this._internalNameDictionary.Add(Fields.Vida_social_negativo, "vida_social_negativo");
            this._internalNameDictionary.Add(Fields.Subscriptores_negativo, "subscriptores_negativo");
            this._internalNameDictionary.Add(Fields.Status_subscriptores_negativo, "status_subscriptores_negativo");
            this._internalNameDictionary.Add(Fields.Nivel_amigo_negativo, "nivel_amigo_negativo");
            this._internalNameDictionary.Add(Fields.Item_negativo, "item_negativo");
            // At this point _id is still 0. The recorded old key therefore only matters once an
            // INSERT or a load replaces it.
            this._oldPrimaryKeyValue = this._id;
        }

        /// <summary>
        /// Constructs an instance of Mini_historia class based on the supplied Id.
        /// </summary>
        /// <param name="id">The primary key value to load.</param>
        protected Mini_historia(long id) {
            // Marks the object as backed by an existing row, so a later Save runs an UPDATE
            // instead of an INSERT.
            this._concurrency = ConcurrencyOptions.Ignore;
            this._isUpdate = true;
            this._isDirty = false;
            this._isReadOnly = false;
           
            this._connectionString = ConnectionString;
            
            this._nullDictionary.Add(Fields.Id, true);
            this._nullDictionary.Add(Fields.Escenario, true);
            this._nullDictionary.Add(Fields.Keypoint, true);
            this._nullDictionary.Add(Fields.Probabilidad, true);
            this._nullDictionary.Add(Fields.Level_min, true);
            this._nullDictionary.Add(Fields.Level_max, true);
            this._nullDictionary.Add(Fields.Render_imagen, true);
            this._nullDictionary.Add(Fields.Item, true);
            this._nullDictionary.Add(Fields.Money_positivo, true);
            this._nullDictionary.Add(Fields.Fama_positivo, true);
            this._nullDictionary.Add(Fields.Cansancio_positivo, true);
            this._nullDictionary.Add(Fields.Hambre_positivo, true);
            this._nullDictionary.Add(Fields.Motivacion_positivo, true);
            this._nullDictionary.Add(Fields.Vida_social_positivo, true);
            this._nullDictionary.Add(Fields.Subscriptores_positivo, true);
            this._nullDictionary.Add(Fields.Status_subscriptores_positivo, true);
            this._nullDictionary.Add(Fields.Nivel_amigo_positivo, true);
            this._nullDictionary.Add(Fields.Item_positivo, true);
            this._nullDictionary.Add(Fields.Money_negativo, true);
            this._nullDictionary.Add(Fields.Fama_negativo, true);
            this._nullDictionary.Add(Fields.Cansancio_negativo, true);
            this._nullDictionary.Add(Fields.Hambre_negativo, true);
            this._nullDictionary.Add(Fields.Motivacion_negativo, true);
            this._nullDictionary.Add(Fields.Vida_social_negativo, true);
            this._nullDictionary.Add(Fields.Subscriptores_negativo, true);
            this._nullDictionary.Add(Fields.Status_subscriptores_negativo, true);
            this._nullDictionary.Add(Fields.Nivel_amigo_negativo, true);
            this._nullDictionary.Add(Fields.Item_negativo, true);
            this._internalNameDictionary.Add(Fields.Id, "id");
            this._internalNameDictionary.Add(Fields.Escenario, "escenario");
            this._internalNameDictionary.Add(Fields.Keypoint, "keypoint");
            this._internalNameDictionary.Add(Fields.Probabilidad, "probabilidad");
            this._internalNameDictionary.Add(Fields.Level_min, "level_min");
            this._internalNameDictionary.Add(Fields.Level_max, "level_max");
            this._internalNameDictionary.Add(Fields.Render_imagen, "render_imagen");
            this._internalNameDictionary.Add(Fields.Item, "item");
            this._internalNameDictionary.Add(Fields.Money_positivo, "money_positivo");
            this._internalNameDictionary.Add(Fields.Fama_positivo, "fama_positivo");
            this._internalNameDictionary.Add(Fields.Cansancio_positivo, "cansancio_positivo");
            this._internalNameDictionary.Add(Fields.Hambre_positivo, "hambre_positivo");
            this._internalNameDictionary.Add(Fields.Motivacion_positivo, "motivacion_positivo");
            this._internalNameDictionary.Add(Fields.Vida_social_positivo, "vida_social_positivo");
            this._internalNameDictionary.Add(Fields.Subscriptores_positivo, "subscriptores_positivo");
            this._internalNameDictionary.Add(Fields.Status_subscriptores_positivo, "status_subscriptores_positivo");
            this._internalNameDictionary.Add(Fields.Nivel_amigo_positivo, "nivel_amigo_positivo");
            this._internalNameDictionary.Add(Fields.Item_positivo, "item_positivo");
            this._internalNameDictionary.Add(Fields.Money_negativo, "money_negativo");
            this._internalNameDictionary.Add(Fields.Fama_negativo, "fama_negativo");
            this._internalNameDictionary.Add(Fields.Cansancio_negativo, "cansancio_negativo");
            this._internalNameDictionary.Add(Fields.Hambre_negativo, "hambre_negativo");
            this._internalNameDictionary.Add(Fields.Motivacion_negativo, "motivacion_negativo");
            this._internalNameDictionary.Add(Fields.Vida_social_negativo, "vida_social_negativo");
            this._internalNameDictionary.Add(Fields.Subscriptores_negativo, "subscriptores_negativo");
            this._internalNameDictionary.Add(Fields.Status_subscriptores_negativo, "status_subscriptores_negativo");
            this._internalNameDictionary.Add(Fields.Nivel_amigo_negativo, "nivel_amigo_negativo");
            this._internalNameDictionary.Add(Fields.Item_negativo, "item_negativo");
            // The call must come after both dictionaries are filled, since Get reads them. It
            // loads every column, or throws RowNotFoundException when no row has this id, in which
            // case construction fails.
            this.Get(id);
            // Captures the loaded id as the key that a later UPDATE will target.
            this._oldPrimaryKeyValue = this._id;
        }

        /// <summary>
        /// Constructs an instance of Mini_historia class based on the supplied Id and builds the object from the supplied field list.
        /// </summary>
        /// <param name="id">The primary key value to load.</param>
        /// <param name="fields">The fields to load.</param>
        protected Mini_historia(long id, List<Fields> fields) {
            this._concurrency = ConcurrencyOptions.Ignore;
            this._isUpdate = true;
            this._isDirty = false;
            // A non-empty list means only some columns will be loaded, so the object starts
            // read-only and Save(false) will refuse it. For example, passing a list with just
            // Escenario makes the object read-only, while passing null or an empty list loads all
            // columns and keeps it writable.
            this._isReadOnly = fields != null && fields.Count > 0;
           
            this._connectionString = ConnectionString;
            
            this._nullDictionary.Add(Fields.Id, true);
            this._nullDictionary.Add(Fields.Escenario, true);
            this._nullDictionary.Add(Fields.Keypoint, true);
            this._nullDictionary.Add(Fields.Probabilidad, true);
            this._nullDictionary.Add(Fields.Level_min, true);
            this._nullDictionary.Add(Fields.Level_max, true);
            this._nullDictionary.Add(Fields.Render_imagen, true);
            this._nullDictionary.Add(Fields.Item, true);
            this._nullDictionary.Add(Fields.Money_positivo, true);
            this._nullDictionary.Add(Fields.Fama_positivo, true);
            this._nullDictionary.Add(Fields.Cansancio_positivo, true);
            this._nullDictionary.Add(Fields.Hambre_positivo, true);
            this._nullDictionary.Add(Fields.Motivacion_positivo, true);
            this._nullDictionary.Add(Fields.Vida_social_positivo, true);
            this._nullDictionary.Add(Fields.Subscriptores_positivo, true);
            this._nullDictionary.Add(Fields.Status_subscriptores_positivo, true);
            this._nullDictionary.Add(Fields.Nivel_amigo_positivo, true);
            this._nullDictionary.Add(Fields.Item_positivo, true);
            this._nullDictionary.Add(Fields.Money_negativo, true);
            this._nullDictionary.Add(Fields.Fama_negativo, true);
            this._nullDictionary.Add(Fields.Cansancio_negativo, true);
            this._nullDictionary.Add(Fields.Hambre_negativo, true);
            this._nullDictionary.Add(Fields.Motivacion_negativo, true);
            this._nullDictionary.Add(Fields.Vida_social_negativo, true);
            this._nullDictionary.Add(Fields.Subscriptores_negativo, true);
            this._nullDictionary.Add(Fields.Status_subscriptores_negativo, true);
            this._nullDictionary.Add(Fields.Nivel_amigo_negativo, true);
            this._nullDictionary.Add(Fields.Item_negativo, true);
            this._internalNameDictionary.Add(Fields.Id, "id");
            this._internalNameDictionary.Add(Fields.Escenario, "escenario");
            this._internalNameDictionary.Add(Fields.Keypoint, "keypoint");
            this._internalNameDictionary.Add(Fields.Probabilidad, "probabilidad");
            this._internalNameDictionary.Add(Fields.Level_min, "level_min");
            this._internalNameDictionary.Add(Fields.Level_max, "level_max");
            this._internalNameDictionary.Add(Fields.Render_imagen, "render_imagen");
            this._internalNameDictionary.Add(Fields.Item, "item");
            this._internalNameDictionary.Add(Fields.Money_positivo, "money_positivo");
            this._internalNameDictionary.Add(Fields.Fama_positivo, "fama_positivo");
            this._internalNameDictionary.Add(Fields.Cansancio_positivo, "cansancio_positivo");
            this._internalNameDictionary.Add(Fields.Hambre_positivo, "hambre_positivo");
            this._internalNameDictionary.Add(Fields.Motivacion_positivo, "motivacion_positivo");
            this._internalNameDictionary.Add(Fields.Vida_social_positivo, "vida_social_positivo");
            this._internalNameDictionary.Add(Fields.Subscriptores_positivo, "subscriptores_positivo");
            this._internalNameDictionary.Add(Fields.Status_subscriptores_positivo, "status_subscriptores_positivo");
            this._internalNameDictionary.Add(Fields.Nivel_amigo_positivo, "nivel_amigo_positivo");
            this._internalNameDictionary.Add(Fields.Item_positivo, "item_positivo");
            this._internalNameDictionary.Add(Fields.Money_negativo, "money_negativo");
            this._internalNameDictionary.Add(Fields.Fama_negativo, "fama_negativo");
            this._internalNameDictionary.Add(Fields.Cansancio_negativo, "cansancio_negativo");
            this._internalNameDictionary.Add(Fields.Hambre_negativo, "hambre_negativo");
            this._internalNameDictionary.Add(Fields.Motivacion_negativo, "motivacion_negativo");
            this._internalNameDictionary.Add(Fields.Vida_social_negativo, "vida_social_negativo");
            this._internalNameDictionary.Add(Fields.Subscriptores_negativo, "subscriptores_negativo");
            this._internalNameDictionary.Add(Fields.Status_subscriptores_negativo, "status_subscriptores_negativo");
            this._internalNameDictionary.Add(Fields.Nivel_amigo_negativo, "nivel_amigo_negativo");
            this._internalNameDictionary.Add(Fields.Item_negativo, "item_negativo");
            // Selects the id column plus the listed columns. Every column not in the list is
            // flagged null by Get.
            this.Get(id, fields);
            this._oldPrimaryKeyValue = this._id;
        }

        /// <summary>
        /// Constructs an instance of Mini_historia based on the supplied DataRow
        /// </summary>
        /// <param name="dr">A DataRow with values to populate the instance with</param>
        protected Mini_historia(DataRow dr) {
            // Nothing sets _isDirty before Fill here; it keeps its default of false until Fill's
            // setter calls raise it.
            this._concurrency = ConcurrencyOptions.Ignore;
            this._isUpdate = true;
            this._isReadOnly = false;
           
            this._connectionString = ConnectionString;
            
            this._nullDictionary.Add(Fields.Id, true);
            this._nullDictionary.Add(Fields.Escenario, true);
            this._nullDictionary.Add(Fields.Keypoint, true);
            this._nullDictionary.Add(Fields.Probabilidad, true);
            this._nullDictionary.Add(Fields.Level_min, true);
            this._nullDictionary.Add(Fields.Level_max, true);
            this._nullDictionary.Add(Fields.Render_imagen, true);
            this._nullDictionary.Add(Fields.Item, true);
            this._nullDictionary.Add(Fields.Money_positivo, true);
            this._nullDictionary.Add(Fields.Fama_positivo, true);
            this._nullDictionary.Add(Fields.Cansancio_positivo, true);
            this._nullDictionary.Add(Fields.Hambre_positivo, true);
            this._nullDictionary.Add(Fields.Motivacion_positivo, true);
            this._nullDictionary.Add(Fields.Vida_social_positivo, true);
            this._nullDictionary.Add(Fields.Subscriptores_positivo, true);
            this._nullDictionary.Add(Fields.Status_subscriptores_positivo, true);
            this._nullDictionary.Add(Fields.Nivel_amigo_positivo, true);
            this._nullDictionary.Add(Fields.Item_positivo, true);
            this._nullDictionary.Add(Fields.Money_negativo, true);
            this._nullDictionary.Add(Fields.Fama_negativo, true);
            this._nullDictionary.Add(Fields.Cansancio_negativo, true);
            this._nullDictionary.Add(Fields.Hambre_negativo, true);
            this._nullDictionary.Add(Fields.Motivacion_negativo, true);
            this._nullDictionary.Add(Fields.Vida_social_negativo, true);
            this._nullDictionary.Add(Fields.Subscriptores_negativo, true);
            this._nullDictionary.Add(Fields.Status_subscriptores_negativo, true);
            this._nullDictionary.Add(Fields.Nivel_amigo_negativo, true);
            this._nullDictionary.Add(Fields.Item_negativo, true);
            this._internalNameDictionary.Add(Fields.Id, "id");
            this._internalNameDictionary.Add(Fields.Escenario, "escenario");
            this._internalNameDictionary.Add(Fields.Keypoint, "keypoint");
            this._internalNameDictionary.Add(Fields.Probabilidad, "probabilidad");
            this._internalNameDictionary.Add(Fields.Level_min, "level_min");
            this._internalNameDictionary.Add(Fields.Level_max, "level_max");
            this._internalNameDictionary.Add(Fields.Render_imagen, "render_imagen");
            this._internalNameDictionary.Add(Fields.Item, "item");
            this._internalNameDictionary.Add(Fields.Money_positivo, "money_positivo");
            this._internalNameDictionary.Add(Fields.Fama_positivo, "fama_positivo");
            this._internalNameDictionary.Add(Fields.Cansancio_positivo, "cansancio_positivo");
            this._internalNameDictionary.Add(Fields.Hambre_positivo, "hambre_positivo");
            this._internalNameDictionary.Add(Fields.Motivacion_positivo, "motivacion_positivo");
            this._internalNameDictionary.Add(Fields.Vida_social_positivo, "vida_social_positivo");
            this._internalNameDictionary.Add(Fields.Subscriptores_positivo, "subscriptores_positivo");
            this._internalNameDictionary.Add(Fields.Status_subscriptores_positivo, "status_subscriptores_positivo");
            this._internalNameDictionary.Add(Fields.Nivel_amigo_positivo, "nivel_amigo_positivo");
            this._internalNameDictionary.Add(Fields.Item_positivo, "item_positivo");
            this._internalNameDictionary.Add(Fields.Money_negativo, "money_negativo");
            this._internalNameDictionary.Add(Fields.Fama_negativo, "fama_negativo");
            this._internalNameDictionary.Add(Fields.Cansancio_negativo, "cansancio_negativo");
            this._internalNameDictionary.Add(Fields.Hambre_negativo, "hambre_negativo");
            this._internalNameDictionary.Add(Fields.Motivacion_negativo, "motivacion_negativo");
            this._internalNameDictionary.Add(Fields.Vida_social_negativo, "vida_social_negativo");
            this._internalNameDictionary.Add(Fields.Subscriptores_negativo, "subscriptores_negativo");
            this._internalNameDictionary.Add(Fields.Status_subscriptores_negativo, "status_subscriptores_negativo");
            this._internalNameDictionary.Add(Fields.Nivel_amigo_negativo, "nivel_amigo_negativo");
            this._internalNameDictionary.Add(Fields.Item_negativo, "item_negativo");
            // Fill assigns through the property setters, which raise _isDirty. It also marks the
            // object read-only if any expected column is missing from the row's table.
            this.Fill(dr);
            // Clears the dirty flag that Fill's setter calls raised, so a freshly copied row is
            // not written back by a plain Save.
            this._isDirty = false;
            this._oldPrimaryKeyValue = this._id;
        }

        /// <summary>
        /// Constructs an instance of Mini_historia and allows you to specify how you wish to handle concurrency.
        /// </summary>
        /// <param name="concurrency">A ConcurrencyOptions enum value specifying the desired concurrency behavior.</param>
        protected Mini_historia(ConcurrencyOptions concurrency) {
            // Creates a new, unsaved record that uses the chosen concurrency option. No snapshot
            // exists until the first Get or Save that ends with one.
            this._concurrency = concurrency;
            this._isUpdate = false;
            this._isDirty = false;
            this._isReadOnly = false;
           
            this._connectionString = ConnectionString;
            
            this._nullDictionary.Add(Fields.Id, true);
            this._nullDictionary.Add(Fields.Escenario, true);
            this._nullDictionary.Add(Fields.Keypoint, true);
            this._nullDictionary.Add(Fields.Probabilidad, true);
            this._nullDictionary.Add(Fields.Level_min, true);
            this._nullDictionary.Add(Fields.Level_max, true);
            this._nullDictionary.Add(Fields.Render_imagen, true);
            this._nullDictionary.Add(Fields.Item, true);
            this._nullDictionary.Add(Fields.Money_positivo, true);
            this._nullDictionary.Add(Fields.Fama_positivo, true);
            this._nullDictionary.Add(Fields.Cansancio_positivo, true);
            this._nullDictionary.Add(Fields.Hambre_positivo, true);
            this._nullDictionary.Add(Fields.Motivacion_positivo, true);
            this._nullDictionary.Add(Fields.Vida_social_positivo, true);
            this._nullDictionary.Add(Fields.Subscriptores_positivo, true);
            this._nullDictionary.Add(Fields.Status_subscriptores_positivo, true);
            this._nullDictionary.Add(Fields.Nivel_amigo_positivo, true);
            this._nullDictionary.Add(Fields.Item_positivo, true);
            this._nullDictionary.Add(Fields.Money_negativo, true);
            this._nullDictionary.Add(Fields.Fama_negativo, true);
            this._nullDictionary.Add(Fields.Cansancio_negativo, true);
            this._nullDictionary.Add(Fields.Hambre_negativo, true);
            this._nullDictionary.Add(Fields.Motivacion_negativo, true);
            this._nullDictionary.Add(Fields.Vida_social_negativo, true);
            this._nullDictionary.Add(Fields.Subscriptores_negativo, true);
            this._nullDictionary.Add(Fields.Status_subscriptores_negativo, true);
            this._nullDictionary.Add(Fields.Nivel_amigo_negativo, true);
            this._nullDictionary.Add(Fields.Item_negativo, true);
            this._internalNameDictionary.Add(Fields.Id, "id");
            this._internalNameDictionary.Add(Fields.Escenario, "escenario");
            this._internalNameDictionary.Add(Fields.Keypoint, "keypoint");
            this._internalNameDictionary.Add(Fields.Probabilidad, "probabilidad");
            this._internalNameDictionary.Add(Fields.Level_min, "level_min");
            this._internalNameDictionary.Add(Fields.Level_max, "level_max");
            this._internalNameDictionary.Add(Fields.Render_imagen, "render_imagen");
            this._internalNameDictionary.Add(Fields.Item, "item");
            this._internalNameDictionary.Add(Fields.Money_positivo, "money_positivo");
            this._internalNameDictionary.Add(Fields.Fama_positivo, "fama_positivo");
            this._internalNameDictionary.Add(Fields.Cansancio_positivo, "cansancio_positivo");
            this._internalNameDictionary.Add(Fields.Hambre_positivo, "hambre_positivo");
            this._internalNameDictionary.Add(Fields.Motivacion_positivo, "motivacion_positivo");
            this._internalNameDictionary.Add(Fields.Vida_social_positivo, "vida_social_positivo");
            this._internalNameDictionary.Add(Fields.Subscriptores_positivo, "subscriptores_positivo");
            this._internalNameDictionary.Add(Fields.Status_subscriptores_positivo, "status_subscriptores_positivo");
            this._internalNameDictionary.Add(Fields.Nivel_amigo_positivo, "nivel_amigo_positivo");
            this._internalNameDictionary.Add(Fields.Item_positivo, "item_positivo");
            this._internalNameDictionary.Add(Fields.Money_negativo, "money_negativo");
            this._internalNameDictionary.Add(Fields.Fama_negativo, "fama_negativo");
            this._internalNameDictionary.Add(Fields.Cansancio_negativo, "cansancio_negativo");
            this._internalNameDictionary.Add(Fields.Hambre_negativo, "hambre_negativo");
            this._internalNameDictionary.Add(Fields.Motivacion_negativo, "motivacion_negativo");
            this._internalNameDictionary.Add(Fields.Vida_social_negativo, "vida_social_negativo");
            this._internalNameDictionary.Add(Fields.Subscriptores_negativo, "subscriptores_negativo");
            this._internalNameDictionary.Add(Fields.Status_subscriptores_negativo, "status_subscriptores_negativo");
            this._internalNameDictionary.Add(Fields.Nivel_amigo_negativo, "nivel_amigo_negativo");
            this._internalNameDictionary.Add(Fields.Item_negativo, "item_negativo");
            this._oldPrimaryKeyValue = this._id;
        }

        /// <summary>
        /// Constructs an instance of Mini_historia class  based on the supplied Id.
        /// </summary>
        /// <param name="id">The primary key value to load.</param>
        /// <param name="concurrency">A ConcurrencyOptions enum value specifying the desired concurrency behavior.</param>
        protected Mini_historia(long id, ConcurrencyOptions concurrency) {
            // Because the chosen option may differ from Ignore, the Get call below also stores the
            // first snapshot once loading ends.
            this._concurrency = concurrency;
            this._isUpdate = true;
            this._isDirty = false;
            this._isReadOnly = false;
           
            this._connectionString = ConnectionString;
            
            this._nullDictionary.Add(Fields.Id, true);
            this._nullDictionary.Add(Fields.Escenario, true);
            this._nullDictionary.Add(Fields.Keypoint, true);
            this._nullDictionary.Add(Fields.Probabilidad, true);
            this._nullDictionary.Add(Fields.Level_min, true);
            this._nullDictionary.Add(Fields.Level_max, true);
            this._nullDictionary.Add(Fields.Render_imagen, true);
            this._nullDictionary.Add(Fields.Item, true);
            this._nullDictionary.Add(Fields.Money_positivo, true);
            this._nullDictionary.Add(Fields.Fama_positivo, true);
            this._nullDictionary.Add(Fields.Cansancio_positivo, true);
            this._nullDictionary.Add(Fields.Hambre_positivo, true);
            this._nullDictionary.Add(Fields.Motivacion_positivo, true);
            this._nullDictionary.Add(Fields.Vida_social_positivo, true);
            this._nullDictionary.Add(Fields.Subscriptores_positivo, true);
            this._nullDictionary.Add(Fields.Status_subscriptores_positivo, true);
            this._nullDictionary.Add(Fields.Nivel_amigo_positivo, true);
            this._nullDictionary.Add(Fields.Item_positivo, true);
            this._nullDictionary.Add(Fields.Money_negativo, true);
            this._nullDictionary.Add(Fields.Fama_negativo, true);
            this._nullDictionary.Add(Fields.Cansancio_negativo, true);
            this._nullDictionary.Add(Fields.Hambre_negativo, true);
            this._nullDictionary.Add(Fields.Motivacion_negativo, true);
            this._nullDictionary.Add(Fields.Vida_social_negativo, true);
            this._nullDictionary.Add(Fields.Subscriptores_negativo, true);
            this._nullDictionary.Add(Fields.Status_subscriptores_negativo, true);
            this._nullDictionary.Add(Fields.Nivel_amigo_negativo, true);
            this._nullDictionary.Add(Fields.Item_negativo, true);
            this._internalNameDictionary.Add(Fields.Id, "id");
            this._internalNameDictionary.Add(Fields.Escenario, "escenario");
            this._internalNameDictionary.Add(Fields.Keypoint, "keypoint");
            this._internalNameDictionary.Add(Fields.Probabilidad, "probabilidad");
            this._internalNameDictionary.Add(Fields.Level_min, "level_min");
            this._internalNameDictionary.Add(Fields.Level_max, "level_max");
            this._internalNameDictionary.Add(Fields.Render_imagen, "render_imagen");
            this._internalNameDictionary.Add(Fields.Item, "item");
            this._internalNameDictionary.Add(Fields.Money_positivo, "money_positivo");
            this._internalNameDictionary.Add(Fields.Fama_positivo, "fama_positivo");
            this._internalNameDictionary.Add(Fields.Cansancio_positivo, "cansancio_positivo");
            this._internalNameDictionary.Add(Fields.Hambre_positivo, "hambre_positivo");
            this._internalNameDictionary.Add(Fields.Motivacion_positivo, "motivacion_positivo");
            this._internalNameDictionary.Add(Fields.Vida_social_positivo, "vida_social_positivo");
            this._internalNameDictionary.Add(Fields.Subscriptores_positivo, "subscriptores_positivo");
            this._internalNameDictionary.Add(Fields.Status_subscriptores_positivo, "status_subscriptores_positivo");
            this._internalNameDictionary.Add(Fields.Nivel_amigo_positivo, "nivel_amigo_positivo");
            this._internalNameDictionary.Add(Fields.Item_positivo, "item_positivo");
            this._internalNameDictionary.Add(Fields.Money_negativo, "money_negativo");
            this._internalNameDictionary.Add(Fields.Fama_negativo, "fama_negativo");
            this._internalNameDictionary.Add(Fields.Cansancio_negativo, "cansancio_negativo");
            this._internalNameDictionary.Add(Fields.Hambre_negativo, "hambre_negativo");
            this._internalNameDictionary.Add(Fields.Motivacion_negativo, "motivacion_negativo");
            this._internalNameDictionary.Add(Fields.Vida_social_negativo, "vida_social_negativo");
            this._internalNameDictionary.Add(Fields.Subscriptores_negativo, "subscriptores_negativo");
            this._internalNameDictionary.Add(Fields.Status_subscriptores_negativo, "status_subscriptores_negativo");
            this._internalNameDictionary.Add(Fields.Nivel_amigo_negativo, "nivel_amigo_negativo");
            this._internalNameDictionary.Add(Fields.Item_negativo, "item_negativo");
            this.Get(id);
            this._oldPrimaryKeyValue = this._id;
        }

        /// <summary>
        /// Constructs an instance of Mini_historia class based on the supplied Id.
        /// </summary>
        /// <param name="id">The primary key value to load.</param>
        /// <param name="fields">The fields to load.</param>
        /// <param name="concurrency">A ConcurrencyOptions enum value specifying the desired concurrency behavior.</param>
        protected Mini_historia(long id, List<Fields> fields, ConcurrencyOptions concurrency) {
            // Combines partial loading with concurrency. A non-empty field list still makes the
            // object read-only, and Get stores its snapshot from the partly filled values.
            this._concurrency = concurrency;
            this._isUpdate = true;
            this._isDirty = false;
            this._isReadOnly = fields != null && fields.Count > 0;
           
            this._connectionString = ConnectionString;
            
            this._nullDictionary.Add(Fields.Id, true);
            this._nullDictionary.Add(Fields.Escenario, true);
            this._nullDictionary.Add(Fields.Keypoint, true);
            this._nullDictionary.Add(Fields.Probabilidad, true);
            this._nullDictionary.Add(Fields.Level_min, true);
            this._nullDictionary.Add(Fields.Level_max, true);
            this._nullDictionary.Add(Fields.Render_imagen, true);
            this._nullDictionary.Add(Fields.Item, true);
            this._nullDictionary.Add(Fields.Money_positivo, true);
            this._nullDictionary.Add(Fields.Fama_positivo, true);
            this._nullDictionary.Add(Fields.Cansancio_positivo, true);
            this._nullDictionary.Add(Fields.Hambre_positivo, true);
            this._nullDictionary.Add(Fields.Motivacion_positivo, true);
            this._nullDictionary.Add(Fields.Vida_social_positivo, true);
            this._nullDictionary.Add(Fields.Subscriptores_positivo, true);
            this._nullDictionary.Add(Fields.Status_subscriptores_positivo, true);
            this._nullDictionary.Add(Fields.Nivel_amigo_positivo, true);
            this._nullDictionary.Add(Fields.Item_positivo, true);
            this._nullDictionary.Add(Fields.Money_negativo, true);
            this._nullDictionary.Add(Fields.Fama_negativo, true);
            this._nullDictionary.Add(Fields.Cansancio_negativo, true);
            this._nullDictionary.Add(Fields.Hambre_negativo, true);
            this._nullDictionary.Add(Fields.Motivacion_negativo, true);
            this._nullDictionary.Add(Fields.Vida_social_negativo, true);
            this._nullDictionary.Add(Fields.Subscriptores_negativo, true);
            this._nullDictionary.Add(Fields.Status_subscriptores_negativo, true);
            this._nullDictionary.Add(Fields.Nivel_amigo_negativo, true);
            this._nullDictionary.Add(Fields.Item_negativo, true);
            this._internalNameDictionary.Add(Fields.Id, "id");
            this._internalNameDictionary.Add(Fields.Escenario, "escenario");
            this._internalNameDictionary.Add(Fields.Keypoint, "keypoint");
            this._internalNameDictionary.Add(Fields.Probabilidad, "probabilidad");
            this._internalNameDictionary.Add(Fields.Level_min, "level_min");
            this._internalNameDictionary.Add(Fields.Level_max, "level_max");
            this._internalNameDictionary.Add(Fields.Render_imagen, "render_imagen");
            this._internalNameDictionary.Add(Fields.Item, "item");
            this._internalNameDictionary.Add(Fields.Money_positivo, "money_positivo");
            this._internalNameDictionary.Add(Fields.Fama_positivo, "fama_positivo");
            this._internalNameDictionary.Add(Fields.Cansancio_positivo, "cansancio_positivo");
            this._internalNameDictionary.Add(Fields.Hambre_positivo, "hambre_positivo");
            this._internalNameDictionary.Add(Fields.Motivacion_positivo, "motivacion_positivo");
            this._internalNameDictionary.Add(Fields.Vida_social_positivo, "vida_social_positivo");
            this._internalNameDictionary.Add(Fields.Subscriptores_positivo, "subscriptores_positivo");
            this._internalNameDictionary.Add(Fields.Status_subscriptores_positivo, "status_subscriptores_positivo");
            this._internalNameDictionary.Add(Fields.Nivel_amigo_positivo, "nivel_amigo_positivo");
            this._internalNameDictionary.Add(Fields.Item_positivo, "item_positivo");
            this._internalNameDictionary.Add(Fields.Money_negativo, "money_negativo");
            this._internalNameDictionary.Add(Fields.Fama_negativo, "fama_negativo");
            this._internalNameDictionary.Add(Fields.Cansancio_negativo, "cansancio_negativo");
            this._internalNameDictionary.Add(Fields.Hambre_negativo, "hambre_negativo");
            this._internalNameDictionary.Add(Fields.Motivacion_negativo, "motivacion_negativo");
            this._internalNameDictionary.Add(Fields.Vida_social_negativo, "vida_social_negativo");
            this._internalNameDictionary.Add(Fields.Subscriptores_negativo, "subscriptores_negativo");
            this._internalNameDictionary.Add(Fields.Status_subscriptores_negativo, "status_subscriptores_negativo");
            this._internalNameDictionary.Add(Fields.Nivel_amigo_negativo, "nivel_amigo_negativo");
            this._internalNameDictionary.Add(Fields.Item_negativo, "item_negativo");
            this.Get(id, fields);
            this._oldPrimaryKeyValue = this._id;
        }

        /// <summary>
        /// Constructs an instance of Mini_historia based on the supplied DataRow
        /// </summary>
        /// <param name="dr">A DataRow with values to populate the instance with</param>
        /// <param name="concurrency">A ConcurrencyOptions enum value specifying the desired concurrency behavior.</param>
        protected Mini_historia(DataRow dr, ConcurrencyOptions concurrency) {
            // When concurrency is not Ignore, Fill stores its snapshot as its last step, after all
            // columns are copied.
            this._concurrency = concurrency;
            this._isUpdate = true;
            this._isReadOnly = false;
           
            this._connectionString = ConnectionString;
            
            this._nullDictionary.Add(Fields.Id, true);
            this._nullDictionary.Add(Fields.Escenario, true);
            this._nullDictionary.Add(Fields.Keypoint, true);
            this._nullDictionary.Add(Fields.Probabilidad, true);
            this._nullDictionary.Add(Fields.Level_min, true);
            this._nullDictionary.Add(Fields.Level_max, true);
            this._nullDictionary.Add(Fields.Render_imagen, true);
            this._nullDictionary.Add(Fields.Item, true);
            this._nullDictionary.Add(Fields.Money_positivo, true);
            this._nullDictionary.Add(Fields.Fama_positivo, true);
            this._nullDictionary.Add(Fields.Cansancio_positivo, true);
            this._nullDictionary.Add(Fields.Hambre_positivo, true);
            this._nullDictionary.Add(Fields.Motivacion_positivo, true);
            this._nullDictionary.Add(Fields.Vida_social_positivo, true);
            this._nullDictionary.Add(Fields.Subscriptores_positivo, true);
            this._nullDictionary.Add(Fields.Status_subscriptores_positivo, true);
            this._nullDictionary.Add(Fields.Nivel_amigo_positivo, true);
            this._nullDictionary.Add(Fields.Item_positivo, true);
            this._nullDictionary.Add(Fields.Money_negativo, true);
            this._nullDictionary.Add(Fields.Fama_negativo, true);
            this._nullDictionary.Add(Fields.Cansancio_negativo, true);
            this._nullDictionary.Add(Fields.Hambre_negativo, true);
            this._nullDictionary.Add(Fields.Motivacion_negativo, true);
            this._nullDictionary.Add(Fields.Vida_social_negativo, true);
            this._nullDictionary.Add(Fields.Subscriptores_negativo, true);
            this._nullDictionary.Add(Fields.Status_subscriptores_negativo, true);
            this._nullDictionary.Add(Fields.Nivel_amigo_negativo, true);
            this._nullDictionary.Add(Fields.Item_negativo, true);
            this._internalNameDictionary.Add(Fields.Id, "id");
            this._internalNameDictionary.Add(Fields.Escenario, "escenario");
            this._internalNameDictionary.Add(Fields.Keypoint, "keypoint");
            this._internalNameDictionary.Add(Fields.Probabilidad, "probabilidad");
            this._internalNameDictionary.Add(Fields.Level_min, "level_min");
            this._internalNameDictionary.Add(Fields.Level_max, "level_max");
            this._internalNameDictionary.Add(Fields.Render_imagen, "render_imagen");
            this._internalNameDictionary.Add(Fields.Item, "item");
            this._internalNameDictionary.Add(Fields.Money_positivo, "money_positivo");
            this._internalNameDictionary.Add(Fields.Fama_positivo, "fama_positivo");
            this._internalNameDictionary.Add(Fields.Cansancio_positivo, "cansancio_positivo");
            this._internalNameDictionary.Add(Fields.Hambre_positivo, "hambre_positivo");
            this._internalNameDictionary.Add(Fields.Motivacion_positivo, "motivacion_positivo");
            this._internalNameDictionary.Add(Fields.Vida_social_positivo, "vida_social_positivo");
            this._internalNameDictionary.Add(Fields.Subscriptores_positivo, "subscriptores_positivo");
            this._internalNameDictionary.Add(Fields.Status_subscriptores_positivo, "status_subscriptores_positivo");
            this._internalNameDictionary.Add(Fields.Nivel_amigo_positivo, "nivel_amigo_positivo");
            this._internalNameDictionary.Add(Fields.Item_positivo, "item_positivo");
            this._internalNameDictionary.Add(Fields.Money_negativo, "money_negativo");
            this._internalNameDictionary.Add(Fields.Fama_negativo, "fama_negativo");
            this._internalNameDictionary.Add(Fields.Cansancio_negativo, "cansancio_negativo");
            this._internalNameDictionary.Add(Fields.Hambre_negativo, "hambre_negativo");
            this._internalNameDictionary.Add(Fields.Motivacion_negativo, "motivacion_negativo");
            this._internalNameDictionary.Add(Fields.Vida_social_negativo, "vida_social_negativo");
            this._internalNameDictionary.Add(Fields.Subscriptores_negativo, "subscriptores_negativo");
            this._internalNameDictionary.Add(Fields.Status_subscriptores_negativo, "status_subscriptores_negativo");
            this._internalNameDictionary.Add(Fields.Nivel_amigo_negativo, "nivel_amigo_negativo");
            this._internalNameDictionary.Add(Fields.Item_negativo, "item_negativo");
            this.Fill(dr);
            this._isDirty = false;
            this._oldPrimaryKeyValue = this._id;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Maps to mini_historia.Id
        /// </summary>
        public virtual long Id
        {
            get {				
			    return this._id; 
            }
            // Only code inside this type hierarchy can change the key. Assigning here raises
            // _isDirty but leaves the Id null flag unchanged; Fill and Get clear that flag
            // themselves.
            protected set {
                this._id = value; 
                this._isDirty = true;
                }
        }

        /// <summary>
        /// Maps to mini_historia.Escenario
        /// </summary>
        public virtual string Escenario
        {
            get {				
			    return this._escenario; 
            }
            // A null assignment routes through SetNull, which also raises _isDirty. A non-null
            // value clears the null flag, so an empty string counts as a real value.
            set {
				this._escenario = value; 
				this._isDirty = true;
				
				if (value == null)
                    this.SetNull(Fields.Escenario);
				else
                    this.UnsetNull(Fields.Escenario);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Keypoint
        /// </summary>
        public virtual string Keypoint
        {
            get {				
			    return this._keypoint; 
            }
            set {
				this._keypoint = value; 
				this._isDirty = true;
				
				if (value == null)
                    this.SetNull(Fields.Keypoint);
				else
                    this.UnsetNull(Fields.Keypoint);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Probabilidad
        /// </summary>
        public virtual float Probabilidad
        {
            get {				
			    return this._probabilidad; 
            }
            // Numeric setters always clear the null flag. SetNull is the only way to mark a
            // numeric column null again.
            set {
                    this._probabilidad = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Probabilidad);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Level_min
        /// </summary>
        public virtual long Level_min
        {
            get {				
			    return this._level_min; 
            }
            // The setter accepts any long. Nothing in this setter relates Level_min to Level_max.
            set {
                    this._level_min = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Level_min);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Level_max
        /// </summary>
        public virtual long Level_max
        {
            get {				
			    return this._level_max; 
            }
            set {
                    this._level_max = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Level_max);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Render_imagen
        /// </summary>
        public virtual string Render_imagen
        {
            get {				
			    return this._render_imagen; 
            }
            set {
				this._render_imagen = value; 
				this._isDirty = true;
				
				if (value == null)
                    this.SetNull(Fields.Render_imagen);
				else
                    this.UnsetNull(Fields.Render_imagen);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Item
        /// </summary>
        public virtual string Item
        {
            get {				
			    return this._item; 
            }
            set {
				this._item = value; 
				this._isDirty = true;
				
				if (value == null)
                    this.SetNull(Fields.Item);
				else
                    this.UnsetNull(Fields.Item);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Money_positivo
        /// </summary>
        public virtual long Money_positivo
        {
            get {				
			    return this._money_positivo; 
            }
            set {
                    this._money_positivo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Money_positivo);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Fama_positivo
        /// </summary>
        public virtual long Fama_positivo
        {
            get {				
			    return this._fama_positivo; 
            }
            set {
                    this._fama_positivo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Fama_positivo);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Cansancio_positivo
        /// </summary>
        public virtual long Cansancio_positivo
        {
            get {				
			    return this._cansancio_positivo; 
            }
            set {
                    this._cansancio_positivo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Cansancio_positivo);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Hambre_positivo
        /// </summary>
        public virtual long Hambre_positivo
        {
            get {				
			    return this._hambre_positivo; 
            }
            set {
                    this._hambre_positivo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Hambre_positivo);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Motivacion_positivo
        /// </summary>
        public virtual long Motivacion_positivo
        {
            get {				
			    return this._motivacion_positivo; 
            }
            set {
                    this._motivacion_positivo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Motivacion_positivo);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Vida_social_positivo
        /// </summary>
        public virtual long Vida_social_positivo
        {
            get {				
			    return this._vida_social_positivo; 
            }
            set {
                    this._vida_social_positivo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Vida_social_positivo);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Subscriptores_positivo
        /// </summary>
        public virtual long Subscriptores_positivo
        {
            get {				
			    return this._subscriptores_positivo; 
            }
            set {
                    this._subscriptores_positivo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Subscriptores_positivo);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Status_subscriptores_positivo
        /// </summary>
        public virtual long Status_subscriptores_positivo
        {
            get {				
			    return this._status_subscriptores_positivo; 
            }
            set {
                    this._status_subscriptores_positivo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Status_subscriptores_positivo);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Nivel_amigo_positivo
        /// </summary>
        public virtual long Nivel_amigo_positivo
        {
            get {				
			    return this._nivel_amigo_positivo; 
            }
            set {
                    this._nivel_amigo_positivo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Nivel_amigo_positivo);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Item_positivo
        /// </summary>
        public virtual long Item_positivo
        {
            get {				
			    return this._item_positivo; 
            }
            set {
                    this._item_positivo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Item_positivo);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Money_negativo
        /// </summary>
        public virtual long Money_negativo
        {
            get {				
			    return this._money_negativo; 
            }
            set {
                    this._money_negativo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Money_negativo);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Fama_negativo
        /// </summary>
        public virtual long Fama_negativo
        {
            get {				
			    return this._fama_negativo; 
            }
            set {
                    this._fama_negativo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Fama_negativo);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Cansancio_negativo
        /// </summary>
        public virtual long Cansancio_negativo
        {
            get {				
			    return this._cansancio_negativo; 
            }
            set {
                    this._cansancio_negativo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Cansancio_negativo);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Hambre_negativo
        /// </summary>
        public virtual long Hambre_negativo
        {
            get {				
			    return this._hambre_negativo; 
            }
            set {
                    this._hambre_negativo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Hambre_negativo);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Motivacion_negativo
        /// </summary>
        public virtual long Motivacion_negativo
        {
            get {				
			    return this._motivacion_negativo; 
            }
            set {
                    this._motivacion_negativo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Motivacion_negativo);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Vida_social_negativo
        /// </summary>
        public virtual long Vida_social_negativo
        {
            get {				
			    return this._vida_social_negativo; 
            }
            set {
                    this._vida_social_negativo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Vida_social_negativo);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Subscriptores_negativo
        /// </summary>
        public virtual long Subscriptores_negativo
        {
            get {				
			    return this._subscriptores_negativo; 
            }
            set {
                    this._subscriptores_negativo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Subscriptores_negativo);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Status_subscriptores_negativo
        /// </summary>
        public virtual long Status_subscriptores_negativo
        {
            get {				
			    return this._status_subscriptores_negativo; 
            }
            set {
                    this._status_subscriptores_negativo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Status_subscriptores_negativo);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Nivel_amigo_negativo
        /// </summary>
        public virtual long Nivel_amigo_negativo
        {
            get {				
			    return this._nivel_amigo_negativo; 
            }
            set {
                    this._nivel_amigo_negativo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Nivel_amigo_negativo);
            }
        }

        /// <summary>
        /// Maps to mini_historia.Item_negativo
        /// </summary>
        public virtual long Item_negativo
        {
            get {				
			    return this._item_negativo; 
            }
            set {
                    this._item_negativo = value; 
                    this._isDirty = true;
				    this.UnsetNull(Fields.Item_negativo);
            }
        }
        #endregion

        #region Protected Internal Methods

        /// <summary>
        /// Populates the business object from the supplied System.Data.DataRow.
        /// </summary>
        /// <param name="dr">The query results used to populate the object.</param>
        protected void Fill(DataRow dr) {
            // Each column follows the same three-way rule. If the column is present and holds
            // DBNull, the field is flagged null. If it is present with a value, the value is
            // assigned through the setter. If the row's table lacks the column, the object becomes
            // read-only and the field is flagged null.
            if(this.HasField(this._internalNameDictionary[Fields.Id], dr)) {
                if(dr[this._internalNameDictionary[Fields.Id]] == System.DBNull.Value) {
                    this.SetNull(Fields.Id);
                }
                else {
                    // This is an unboxing cast, so the DataRow cell must hold a boxed Int64; a
                    // boxed Int32 would throw InvalidCastException.
                    this.Id = (long)dr[this._internalNameDictionary[Fields.Id]];  // Primary Key

                    this.UnsetNull(Fields.Id);
                }
            }
            else {
                // A missing column means the object holds only part of the row, so Save(false)
                // will refuse to write it afterwards.
                this._isReadOnly = true;
                this.SetNull(Fields.Id);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Escenario], dr)) {
                if(dr[this._internalNameDictionary[Fields.Escenario]] == System.DBNull.Value) {
                    this.SetNull(Fields.Escenario);
                }
                else {
                    this.Escenario = (string)dr[this._internalNameDictionary[Fields.Escenario]];
                    // Drops trailing whitespace from the stored text, so "cueva  " becomes
                    // "cueva". Leading spaces are kept.
                    this.Escenario = this.Escenario.TrimEnd();
                    this.UnsetNull(Fields.Escenario);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Escenario);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Keypoint], dr)) {
                if(dr[this._internalNameDictionary[Fields.Keypoint]] == System.DBNull.Value) {
                    this.SetNull(Fields.Keypoint);
                }
                else {
                    this.Keypoint = (string)dr[this._internalNameDictionary[Fields.Keypoint]];
                    this.Keypoint = this.Keypoint.TrimEnd();
                    this.UnsetNull(Fields.Keypoint);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Keypoint);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Probabilidad], dr)) {
                if(dr[this._internalNameDictionary[Fields.Probabilidad]] == System.DBNull.Value) {
                    this.SetNull(Fields.Probabilidad);
                }
                else {
                    // Convert.ToSingle accepts any numeric type. A stored double such as 0.25
                    // therefore becomes 0.25f, where an unboxing cast to float would throw.
                    this.Probabilidad = Convert.ToSingle(dr[this._internalNameDictionary[Fields.Probabilidad]]);
                    this.UnsetNull(Fields.Probabilidad);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Probabilidad);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Level_min], dr)) {
                if(dr[this._internalNameDictionary[Fields.Level_min]] == System.DBNull.Value) {
                    this.SetNull(Fields.Level_min);
                }
                else {
                    // Uses the same unboxing rule as the key. Any type other than a boxed long in
                    // this cell throws InvalidCastException.
                    this.Level_min = (long)dr[this._internalNameDictionary[Fields.Level_min]];
                    this.UnsetNull(Fields.Level_min);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Level_min);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Level_max], dr)) {
                if(dr[this._internalNameDictionary[Fields.Level_max]] == System.DBNull.Value) {
                    this.SetNull(Fields.Level_max);
                }
                else {
                    this.Level_max = (long)dr[this._internalNameDictionary[Fields.Level_max]];
                    this.UnsetNull(Fields.Level_max);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Level_max);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Render_imagen], dr)) {
                if(dr[this._internalNameDictionary[Fields.Render_imagen]] == System.DBNull.Value) {
                    this.SetNull(Fields.Render_imagen);
                }
                else {
                    this.Render_imagen = (string)dr[this._internalNameDictionary[Fields.Render_imagen]];
                    this.Render_imagen = this.Render_imagen.TrimEnd();
                    this.UnsetNull(Fields.Render_imagen);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Render_imagen);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Item], dr)) {
                if(dr[this._internalNameDictionary[Fields.Item]] == System.DBNull.Value) {
                    this.SetNull(Fields.Item);
                }
                else {
                    this.Item = (string)dr[this._internalNameDictionary[Fields.Item]];
                    this.Item = this.Item.TrimEnd();
                    this.UnsetNull(Fields.Item);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Item);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Money_positivo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Money_positivo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Money_positivo);
                }
                else {
                    this.Money_positivo = (long)dr[this._internalNameDictionary[Fields.Money_positivo]];
                    this.UnsetNull(Fields.Money_positivo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Money_positivo);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Fama_positivo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Fama_positivo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Fama_positivo);
                }
                else {
                    this.Fama_positivo = (long)dr[this._internalNameDictionary[Fields.Fama_positivo]];
                    this.UnsetNull(Fields.Fama_positivo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Fama_positivo);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Cansancio_positivo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Cansancio_positivo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Cansancio_positivo);
                }
                else {
                    this.Cansancio_positivo = (long)dr[this._internalNameDictionary[Fields.Cansancio_positivo]];
                    this.UnsetNull(Fields.Cansancio_positivo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Cansancio_positivo);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Hambre_positivo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Hambre_positivo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Hambre_positivo);
                }
                else {
                    this.Hambre_positivo = (long)dr[this._internalNameDictionary[Fields.Hambre_positivo]];
                    this.UnsetNull(Fields.Hambre_positivo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Hambre_positivo);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Motivacion_positivo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Motivacion_positivo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Motivacion_positivo);
                }
                else {
                    this.Motivacion_positivo = (long)dr[this._internalNameDictionary[Fields.Motivacion_positivo]];
                    this.UnsetNull(Fields.Motivacion_positivo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Motivacion_positivo);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Vida_social_positivo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Vida_social_positivo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Vida_social_positivo);
                }
                else {
                    this.Vida_social_positivo = (long)dr[this._internalNameDictionary[Fields.Vida_social_positivo]];
                    this.UnsetNull(Fields.Vida_social_positivo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Vida_social_positivo);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Subscriptores_positivo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Subscriptores_positivo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Subscriptores_positivo);
                }
                else {
                    this.Subscriptores_positivo = (long)dr[this._internalNameDictionary[Fields.Subscriptores_positivo]];
                    this.UnsetNull(Fields.Subscriptores_positivo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Subscriptores_positivo);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Status_subscriptores_positivo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Status_subscriptores_positivo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Status_subscriptores_positivo);
                }
                else {
                    this.Status_subscriptores_positivo = (long)dr[this._internalNameDictionary[Fields.Status_subscriptores_positivo]];
                    this.UnsetNull(Fields.Status_subscriptores_positivo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Status_subscriptores_positivo);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Nivel_amigo_positivo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Nivel_amigo_positivo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Nivel_amigo_positivo);
                }
                else {
                    this.Nivel_amigo_positivo = (long)dr[this._internalNameDictionary[Fields.Nivel_amigo_positivo]];
                    this.UnsetNull(Fields.Nivel_amigo_positivo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Nivel_amigo_positivo);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Item_positivo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Item_positivo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Item_positivo);
                }
                else {
                    this.Item_positivo = (long)dr[this._internalNameDictionary[Fields.Item_positivo]];
                    this.UnsetNull(Fields.Item_positivo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Item_positivo);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Money_negativo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Money_negativo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Money_negativo);
                }
                else {
                    this.Money_negativo = (long)dr[this._internalNameDictionary[Fields.Money_negativo]];
                    this.UnsetNull(Fields.Money_negativo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Money_negativo);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Fama_negativo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Fama_negativo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Fama_negativo);
                }
                else {
                    this.Fama_negativo = (long)dr[this._internalNameDictionary[Fields.Fama_negativo]];
                    this.UnsetNull(Fields.Fama_negativo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Fama_negativo);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Cansancio_negativo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Cansancio_negativo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Cansancio_negativo);
                }
                else {
                    this.Cansancio_negativo = (long)dr[this._internalNameDictionary[Fields.Cansancio_negativo]];
                    this.UnsetNull(Fields.Cansancio_negativo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Cansancio_negativo);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Hambre_negativo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Hambre_negativo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Hambre_negativo);
                }
                else {
                    this.Hambre_negativo = (long)dr[this._internalNameDictionary[Fields.Hambre_negativo]];
                    this.UnsetNull(Fields.Hambre_negativo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Hambre_negativo);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Motivacion_negativo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Motivacion_negativo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Motivacion_negativo);
                }
                else {
                    this.Motivacion_negativo = (long)dr[this._internalNameDictionary[Fields.Motivacion_negativo]];
                    this.UnsetNull(Fields.Motivacion_negativo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Motivacion_negativo);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Vida_social_negativo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Vida_social_negativo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Vida_social_negativo);
                }
                else {
                    this.Vida_social_negativo = (long)dr[this._internalNameDictionary[Fields.Vida_social_negativo]];
                    this.UnsetNull(Fields.Vida_social_negativo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Vida_social_negativo);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Subscriptores_negativo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Subscriptores_negativo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Subscriptores_negativo);
                }
                else {
                    this.Subscriptores_negativo = (long)dr[this._internalNameDictionary[Fields.Subscriptores_negativo]];
                    this.UnsetNull(Fields.Subscriptores_negativo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Subscriptores_negativo);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Status_subscriptores_negativo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Status_subscriptores_negativo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Status_subscriptores_negativo);
                }
                else {
                    this.Status_subscriptores_negativo = (long)dr[this._internalNameDictionary[Fields.Status_subscriptores_negativo]];
                    this.UnsetNull(Fields.Status_subscriptores_negativo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Status_subscriptores_negativo);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Nivel_amigo_negativo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Nivel_amigo_negativo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Nivel_amigo_negativo);
                }
                else {
                    this.Nivel_amigo_negativo = (long)dr[this._internalNameDictionary[Fields.Nivel_amigo_negativo]];
                    this.UnsetNull(Fields.Nivel_amigo_negativo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Nivel_amigo_negativo);
            }
            if(this.HasField(this._internalNameDictionary[Fields.Item_negativo], dr)) {
                if(dr[this._internalNameDictionary[Fields.Item_negativo]] == System.DBNull.Value) {
                    this.SetNull(Fields.Item_negativo);
                }
                else {
                    this.Item_negativo = (long)dr[this._internalNameDictionary[Fields.Item_negativo]];
                    this.UnsetNull(Fields.Item_negativo);
                }
            }
            else {
                this._isReadOnly = true;
                this.SetNull(Fields.Item_negativo);
            }

            // The snapshot is taken last, so it reflects the trimmed strings and every null that
            // Fill applied.
            if (this._concurrency != ConcurrencyOptions.Ignore) {
                this._concurrencyArray = this.GetSerializedObject(this);
            }
        }

        /// <summary>
        /// Determines if a column is retrievable from the SqliteDataReader
        /// </summary>
        /// <param name="fieldName">The name of the column to check</param>
        /// <param name="reader">The SqliteDataReader to examine.</param>
        /// <returns></returns>
        protected bool HasField(string fieldName, SqliteDataReader reader) {
            // Scans the reader's columns one by one and compares names with ordinal,
            // case-sensitive string equality. A query that returned "Escenario" would therefore
            // not match "escenario".
            for(int i = 0; i < reader.FieldCount; i++) {
                if(reader.GetName(i) == fieldName) {
                    return true;
                }
            }

            // Reached when no returned column has the name. The caller then treats the field as
            // null rather than reading it.
            return false;
        }

        /// <summary>
        /// Determines if a column is retrievable from the DataRow
        /// </summary>
        /// <param name="fieldName">The name of the column to check</param>
        /// <param name="row">The DataRow to examine.</param>
        /// <returns></returns>
        protected bool HasField(string fieldName, DataRow row) {
            // Consults only the schema of the row's table, so a column holding DBNull still counts
            // as present here.
            return row.Table.Columns.Contains(fieldName);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Loads a Mini_historia object from the database based on the current primary key values.
        /// </summary>
        /// <param name="id">Column mini_historia.Id - Type: System.Int64, Primary Key</param>
        /// <param name="fields">List containing the database fields to retrieve.</param>
        protected void Get(long id, List<Fields> fields) {
            // Build Query
            string fieldNames = "[id],";
            
            // A null or empty field list selects every column with "*". The "[id]," seed is then
            // discarded.
            if (fields == null || fields.Count == 0) {
                fieldNames = "*";
            }
            else { 
                foreach (Fields field in fields) {
                    // Appends each requested column in brackets with a trailing comma. For
                    // example, a list of Escenario and Level_min builds
                    // "[id],[escenario],[level_min],".
                    fieldNames += "[" + this._internalNameDictionary[field] + "],";
                }

                // Removes the final comma, giving a valid SELECT list such as
                // "[id],[escenario],[level_min]".
                fieldNames = fieldNames.TrimEnd(',');
            }
            
            // Only the id is bound as a parameter. The column names come from the fixed name
            // dictionary, not from caller text.
            string query = "SELECT " + fieldNames + " FROM [mini_historia] WHERE id=@val1";

            // Open connection and execute query
            SqliteConnection conn = SingletonConnection.getConnection(this._connectionString);
            
            using(SqliteCommand cmd = new SqliteCommand()) {                                    
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = query;
                cmd.Connection = conn; 

                // Binds the key as Int64, matching the long primary key.
                cmd.Parameters.Add(new SqliteParameter("@val1", DbType.Int64) { Value = id });
            
                using(SqliteDataReader reader = cmd.ExecuteReader()) {                    
                    // Load the result, if any, or throw an error
                    if(!reader.HasRows) {
                        // An empty result stops loading before any field changes, so a failed
                        // lookup leaves the object's previous values and flags as they were.
                        throw new RowNotFoundException("mini_historia: Could not find row with id of " + id);
                    }

                    // Because id is the primary key, at most one row comes back. Every pass would
                    // overwrite all fields in any case.
                    while (reader.Read()) {
                    // Uses the same unboxing rule as Fill: the id value must arrive as a boxed
                    // Int64.
                    this.Id = (long)reader[@LayerGenPrimaryKey] ;
                    this.UnsetNull(Fields.Id);
                    // A partial SELECT omits columns. The short-circuit keeps GetOrdinal from
                    // being asked for a column the query did not return, and such omitted columns
                    // end up flagged null.
                    if(!HasField("escenario", reader) || reader.IsDBNull(reader.GetOrdinal("escenario"))) {
                        this.SetNull(Fields.Escenario);
                    }
                    else {
                        // Text columns are cast straight to string and then trimmed on the right,
                        // matching Fill.
                        this.Escenario = (string)reader["escenario"];
                        this.Escenario = this.Escenario.TrimEnd();
                        this.UnsetNull(Fields.Escenario);
                    }
                    if(!HasField("keypoint", reader) || reader.IsDBNull(reader.GetOrdinal("keypoint"))) {
                        this.SetNull(Fields.Keypoint);
                    }
                    else {
                        this.Keypoint = (string)reader["keypoint"];
                        this.Keypoint = this.Keypoint.TrimEnd();
                        this.UnsetNull(Fields.Keypoint);
                    }
                    if(!HasField("probabilidad", reader) || reader.IsDBNull(reader.GetOrdinal("probabilidad"))) {
                        this.SetNull(Fields.Probabilidad);
                    }
                    else {
                        // Like Fill, this reads the column through Convert.ToSingle.
                        this.Probabilidad = Convert.ToSingle(reader["probabilidad"]);
                        this.UnsetNull(Fields.Probabilidad);
                    }
                    if(!HasField("level_min", reader) || reader.IsDBNull(reader.GetOrdinal("level_min"))) {
                        this.SetNull(Fields.Level_min);
                    }
                    else {
                        // Uses an unboxing cast, so the column value must be a boxed long.
                        this.Level_min = (long)reader["level_min"];
                        this.UnsetNull(Fields.Level_min);
                    }
                    if(!HasField("level_max", reader) || reader.IsDBNull(reader.GetOrdinal("level_max"))) {
                        this.SetNull(Fields.Level_max);
                    }
                    else {
                        this.Level_max = (long)reader["level_max"];
                        this.UnsetNull(Fields.Level_max);
                    }
                    if(!HasField("render_imagen", reader) || reader.IsDBNull(reader.GetOrdinal("render_imagen"))) {
                        this.SetNull(Fields.Render_imagen);
                    }
                    else {
                        this.Render_imagen = (string)reader["render_imagen"];
                        this.Render_imagen = this.Render_imagen.TrimEnd();
                        this.UnsetNull(Fields.Render_imagen);
                    }
                    if(!HasField("item", reader) || reader.IsDBNull(reader.GetOrdinal("item"))) {
                        this.SetNull(Fields.Item);
                    }
                    else {
                        this.Item = (string)reader["item"];
                        this.Item = this.Item.TrimEnd();
                        this.UnsetNull(Fields.Item);
                    }
                    if(!HasField("money_positivo", reader) || reader.IsDBNull(reader.GetOrdinal("money_positivo"))) {
                        this.SetNull(Fields.Money_positivo);
                    }
                    else {
                        this.Money_positivo = (long)reader["money_positivo"];
                        this.UnsetNull(Fields.Money_positivo);
                    }
                    if(!HasField("fama_positivo", reader) || reader.IsDBNull(reader.GetOrdinal("fama_positivo"))) {
                        this.SetNull(Fields.Fama_positivo);
                    }
                    else {
                        this.Fama_positivo = (long)reader["fama_positivo"];
                        this.UnsetNull(Fields.Fama_positivo);
                    }
                    if(!HasField("cansancio_positivo", reader) || reader.IsDBNull(reader.GetOrdinal("cansancio_positivo"))) {
                        this.SetNull(Fields.Cansancio_positivo);
                    }
                    else {
                        this.Cansancio_positivo = (long)reader["cansancio_positivo"];
                        this.UnsetNull(Fields.Cansancio_positivo);
                    }
                    if(!HasField("hambre_positivo", reader) || reader.IsDBNull(reader.GetOrdinal("hambre_positivo"))) {
                        this.SetNull(Fields.Hambre_positivo);
                    }
                    else {
                        this.Hambre_positivo = (long)reader["hambre_positivo"];
                        this.UnsetNull(Fields.Hambre_positivo);
                    }
                    if(!HasField("motivacion_positivo", reader) || reader.IsDBNull(reader.GetOrdinal("motivacion_positivo"))) {
                        this.SetNull(Fields.Motivacion_positivo);
                    }
                    else {
                        this.Motivacion_positivo = (long)reader["motivacion_positivo"];
                        this.UnsetNull(Fields.Motivacion_positivo);
                    }
                    if(!HasField("vida_social_positivo", reader) || reader.IsDBNull(reader.GetOrdinal("vida_social_positivo"))) {
                        this.SetNull(Fields.Vida_social_positivo);
                    }
                    else {
                        this.Vida_social_positivo = (long)reader["vida_social_positivo"];
                        this.UnsetNull(Fields.Vida_social_positivo);
                    }
                    if(!HasField("subscriptores_positivo", reader) || reader.IsDBNull(reader.GetOrdinal("subscriptores_positivo"))) {
                        this.SetNull(Fields.Subscriptores_positivo);
                    }
                    else {
                        this.Subscriptores_positivo = (long)reader["subscriptores_positivo"];
                        this.UnsetNull(Fields.Subscriptores_positivo);
                    }
                    if(!HasField("status_subscriptores_positivo", reader) || reader.IsDBNull(reader.GetOrdinal("status_subscriptores_positivo"))) {
                        this.SetNull(Fields.Status_subscriptores_positivo);
                    }
                    else {
                        this.Status_subscriptores_positivo = (long)reader["status_subscriptores_positivo"];
                        this.UnsetNull(Fields.Status_subscriptores_positivo);
                    }
                    if(!HasField("nivel_amigo_positivo", reader) || reader.IsDBNull(reader.GetOrdinal("nivel_amigo_positivo"))) {
                        this.SetNull(Fields.Nivel_amigo_positivo);
                    }
                    else {
                        this.Nivel_amigo_positivo = (long)reader["nivel_amigo_positivo"];
                        this.UnsetNull(Fields.Nivel_amigo_positivo);
                    }
                    if(!HasField("item_positivo", reader) || reader.IsDBNull(reader.GetOrdinal("item_positivo"))) {
                        this.SetNull(Fields.Item_positivo);
                    }
                    else {
                        this.Item_positivo = (long)reader["item_positivo"];
                        this.UnsetNull(Fields.Item_positivo);
                    }
                    if(!HasField("money_negativo", reader) || reader.IsDBNull(reader.GetOrdinal("money_negativo"))) {
                        this.SetNull(Fields.Money_negativo);
                    }
                    else {
                        this.Money_negativo = (long)reader["money_negativo"];
                        this.UnsetNull(Fields.Money_negativo);
                    }
                    if(!HasField("fama_negativo", reader) || reader.IsDBNull(reader.GetOrdinal("fama_negativo"))) {
                        this.SetNull(Fields.Fama_negativo);
                    }
                    else {
                        this.Fama_negativo = (long)reader["fama_negativo"];
                        this.UnsetNull(Fields.Fama_negativo);
                    }
                    if(!HasField("cansancio_negativo", reader) || reader.IsDBNull(reader.GetOrdinal("cansancio_negativo"))) {
                        this.SetNull(Fields.Cansancio_negativo);
                    }
                    else {
                        this.Cansancio_negativo = (long)reader["cansancio_negativo"];
                        this.UnsetNull(Fields.Cansancio_negativo);
                    }
                    if(!HasField("hambre_negativo", reader) || reader.IsDBNull(reader.GetOrdinal("hambre_negativo"))) {
                        this.SetNull(Fields.Hambre_negativo);
                    }
                    else {
                        this.Hambre_negativo = (long)reader["hambre_negativo"];
                        this.UnsetNull(Fields.Hambre_negativo);
                    }
                    if(!HasField("motivacion_negativo", reader) || reader.IsDBNull(reader.GetOrdinal("motivacion_negativo"))) {
                        this.SetNull(Fields.Motivacion_negativo);
                    }
                    else {
                        this.Motivacion_negativo = (long)reader["motivacion_negativo"];
                        this.UnsetNull(Fields.Motivacion_negativo);
                    }
                    if(!HasField("vida_social_negativo", reader) || reader.IsDBNull(reader.GetOrdinal("vida_social_negativo"))) {
                        this.SetNull(Fields.Vida_social_negativo);
                    }
                    else {
                        this.Vida_social_negativo = (long)reader["vida_social_negativo"];
                        this.UnsetNull(Fields.Vida_social_negativo);
                    }
                    if(!HasField("subscriptores_negativo", reader) || reader.IsDBNull(reader.GetOrdinal("subscriptores_negativo"))) {
                        this.SetNull(Fields.Subscriptores_negativo);
                    }
                    else {
                        this.Subscriptores_negativo = (long)reader["subscriptores_negativo"];
                        this.UnsetNull(Fields.Subscriptores_negativo);
                    }
                    if(!HasField("status_subscriptores_negativo", reader) || reader.IsDBNull(reader.GetOrdinal("status_subscriptores_negativo"))) {
                        this.SetNull(Fields.Status_subscriptores_negativo);
                    }
                    else {
                        this.Status_subscriptores_negativo = (long)reader["status_subscriptores_negativo"];
                        this.UnsetNull(Fields.Status_subscriptores_negativo);
                    }
                    if(!HasField("nivel_amigo_negativo", reader) || reader.IsDBNull(reader.GetOrdinal("nivel_amigo_negativo"))) {
                        this.SetNull(Fields.Nivel_amigo_negativo);
                    }
                    else {
                        this.Nivel_amigo_negativo = (long)reader["nivel_amigo_negativo"];
                        this.UnsetNull(Fields.Nivel_amigo_negativo);
                    }
                    if(!HasField("item_negativo", reader) || reader.IsDBNull(reader.GetOrdinal("item_negativo"))) {
                        this.SetNull(Fields.Item_negativo);
                    }
                    else {
                        this.Item_negativo = (long)reader["item_negativo"];
                        this.UnsetNull(Fields.Item_negativo);
                    }

                    } // while

                    // Every setter and SetNull call above raised _isDirty. Clearing it last marks
                    // the freshly loaded state as matching the database.
                    this._isDirty = false;

                    // The snapshot is taken after the dirty flag is reset and reflects exactly the
                    // values just loaded.
                    if (this._concurrency != ConcurrencyOptions.Ignore) {
                        this._concurrencyArray = this.GetSerializedObject(this);
                    }
                } // using SqliteDataReader
            } // using SqliteCommand
        } // Get

        /// <summary>
        /// Loads a Mini_historia object from the database based on the current primary key values.
        /// </summary>
        /// <param name="id">Column mini_historia.Id - Type: System.Int64, Primary Key</param>
        private void Get(long id) {
            // Passing null makes the other overload select every column, so the object is not
            // read-only afterwards.
            this.Get(id, null);
        } // Get
        
        /// <summary>
        /// Marks the given field of the Mini_historia object as not null.
        /// </summary>
        private void UnsetNull(Fields field) {
            // Clears the flag without touching _isDirty. Callers that change data raise the dirty
            // flag themselves.
            this._nullDictionary[field] = false;
        }
        
        /// <summary>
        /// Sets the Mini_historia.Field value of the Mini_historia object to Field.Null. This is equivalent to System.DBNull.Value in the database.
        /// </summary>
        public void SetNull(Fields field) {
            // Marks the column null and raises _isDirty, but leaves the backing field's old value
            // in place. Save checks the flag before reading the value, so the old value is never
            // sent.
            this._isDirty = true;
            this._nullDictionary[field] = true;
        }
        
        /// <summary>
        /// Determines if a Mini_historia.Field value of the Mini_historia object is null.
        /// </summary>
        /// <param name="field">The field to check for null value.</param>
        /// <returns>true if the value is null; otherwise false</returns>
        public bool IsNull(Fields field) {
            // Every Fields value is added by each constructor, so the lookup finds its key. For a
            // numeric column, a true result means the backing value is not meaningful.
            return this._nullDictionary[field];
        }

        /// <summary>
        /// Marks all the fields of this object as null.
        /// </summary>
        private void ResetToDefault() {
            // Flags every column except Id as null. The backing fields keep their old values, but
            // Save ignores them while the flags stay set.
            this._nullDictionary[Fields.Escenario] = true;
            this._nullDictionary[Fields.Keypoint] = true;
            this._nullDictionary[Fields.Probabilidad] = true;
            this._nullDictionary[Fields.Level_min] = true;
            this._nullDictionary[Fields.Level_max] = true;
            this._nullDictionary[Fields.Render_imagen] = true;
            this._nullDictionary[Fields.Item] = true;
            this._nullDictionary[Fields.Money_positivo] = true;
            this._nullDictionary[Fields.Fama_positivo] = true;
            this._nullDictionary[Fields.Cansancio_positivo] = true;
            this._nullDictionary[Fields.Hambre_positivo] = true;
            this._nullDictionary[Fields.Motivacion_positivo] = true;
            this._nullDictionary[Fields.Vida_social_positivo] = true;
            this._nullDictionary[Fields.Subscriptores_positivo] = true;
            this._nullDictionary[Fields.Status_subscriptores_positivo] = true;
            this._nullDictionary[Fields.Nivel_amigo_positivo] = true;
            this._nullDictionary[Fields.Item_positivo] = true;
            this._nullDictionary[Fields.Money_negativo] = true;
            this._nullDictionary[Fields.Fama_negativo] = true;
            this._nullDictionary[Fields.Cansancio_negativo] = true;
            this._nullDictionary[Fields.Hambre_negativo] = true;
            this._nullDictionary[Fields.Motivacion_negativo] = true;
            this._nullDictionary[Fields.Vida_social_negativo] = true;
            this._nullDictionary[Fields.Subscriptores_negativo] = true;
            this._nullDictionary[Fields.Status_subscriptores_negativo] = true;
            this._nullDictionary[Fields.Nivel_amigo_negativo] = true;
            this._nullDictionary[Fields.Item_negativo] = true;
            // Aligns the old key with the current id, which Delete leaves unchanged.
            this._oldPrimaryKeyValue = this._id;
        } // ResetToDefault

        /// <summary>
        /// Deletes the current record from the mini_historia table.
        /// </summary>
        public void Delete() {
            // Build Query            
            string query = "DELETE FROM [mini_historia] WHERE [id]=@val1";

            // Open connection and execute query
            SqliteConnection conn = SingletonConnection.getConnection(this._connectionString);

            // Deletes by the current _id, not by _oldPrimaryKeyValue. The two differ only if Id
            // changed without a later save.
            using(SqliteCommand cmd = new SqliteCommand()) {                    
                cmd.Connection = conn; 
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = query;
                cmd.Parameters.Add(new SqliteParameter("@val1", DbType.Int64) { Value = this._id });
                // The affected-row count is ignored. Deleting an id that no longer exists
                // completes without error and still resets the object.
                cmd.ExecuteNonQuery();
            } // using SqliteCommand

            // Flags all non-key columns null, so a later save of this object writes 0 or empty
            // strings unless new values are set.
            ResetToDefault();

            this._isDirty = false;
            // With _isUpdate false, the next Save after any setter call inserts a new row, and
            // that row receives a fresh id from last_insert_rowid.
            this._isUpdate = false;
        } // Delete
        
        /// <summary>
        /// Saves the Mini_historia object.
        /// </summary>
        public void Save() {
            // Uses the non-forcing path, so a partly loaded object throws ReadOnlyException here.
            this.Save(false);
        }
        
        /// <summary>
        /// Saves the Mini_historia object.
        /// </summary>
        /// <param name="forceSave">Saves even when only part of the fields has been loaded.</param>
        public void Save(bool forceSave) {
            // An unchanged object returns at once, before the read-only check, so Save on a clean
            // partial load neither writes nor throws.
            if (!this._isDirty) return;
            // Passing forceSave as true skips this guard. Columns that were never loaded are
            // flagged null and would be written as 0 or string.Empty.
            if (this._isReadOnly && !forceSave) throw new DAO.ReadOnlyException("mini_historia is in a read-only state because only partial fields have been loaded!");

            // Open connection
            if(!this._isUpdate) {
                // Build Query        			
                string query = "INSERT INTO [mini_historia] ([cansancio_negativo],[cansancio_positivo],[escenario],[fama_negativo],[fama_positivo],[hambre_negativo],[hambre_positivo],[item],[item_negativo],[item_positivo],[keypoint],[level_max],[level_min],[money_negativo],[money_positivo],[motivacion_negativo],[motivacion_positivo],[nivel_amigo_negativo],[nivel_amigo_positivo],[probabilidad],[render_imagen],[status_subscriptores_negativo],[status_subscriptores_positivo],[subscriptores_negativo],[subscriptores_positivo],[vida_social_negativo],[vida_social_positivo]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9,@val10,@val11,@val12,@val13,@val14,@val15,@val16,@val17,@val18,@val19,@val20,@val21,@val22,@val23,@val24,@val25,@val26,@val27); SELECT last_insert_rowid();";

                // The INSERT runs on the shared connection. The command is wrapped in using, so it
                // is disposed even if the statement fails.
                SqliteConnection conn = SingletonConnection.getConnection(this._connectionString);

                using(SqliteCommand cmd = new SqliteCommand()) {                    
                    cmd.Connection = conn; 
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = query;

                    // Each parameter checks the column's null flag first. A flagged column is sent
                    // as 0, and otherwise the backing field is sent. Placeholder numbers follow
                    // the alphabetical column order of the INSERT list.
                    cmd.Parameters.Add(IsNull(Fields.Cansancio_negativo) ? new SqliteParameter("@val1", DbType.Int64) { Value = 0 } : new SqliteParameter("@val1", DbType.Int64) { Value = this._cansancio_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Cansancio_positivo) ? new SqliteParameter("@val2", DbType.Int64) { Value = 0 } : new SqliteParameter("@val2", DbType.Int64) { Value = this._cansancio_positivo });
                    // A flagged string column is stored as string.Empty rather than DBNull. On a
                    // later load it therefore reads back as "" with IsNull false.
                    cmd.Parameters.Add(IsNull(Fields.Escenario) ? new SqliteParameter("@val3", DbType.String) { Value = string.Empty } : new SqliteParameter("@val3", DbType.String) { Value = this._escenario });
                    cmd.Parameters.Add(IsNull(Fields.Fama_negativo) ? new SqliteParameter("@val4", DbType.Int64) { Value = 0 } : new SqliteParameter("@val4", DbType.Int64) { Value = this._fama_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Fama_positivo) ? new SqliteParameter("@val5", DbType.Int64) { Value = 0 } : new SqliteParameter("@val5", DbType.Int64) { Value = this._fama_positivo });
                    cmd.Parameters.Add(IsNull(Fields.Hambre_negativo) ? new SqliteParameter("@val6", DbType.Int64) { Value = 0 } : new SqliteParameter("@val6", DbType.Int64) { Value = this._hambre_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Hambre_positivo) ? new SqliteParameter("@val7", DbType.Int64) { Value = 0 } : new SqliteParameter("@val7", DbType.Int64) { Value = this._hambre_positivo });
                    cmd.Parameters.Add(IsNull(Fields.Item) ? new SqliteParameter("@val8", DbType.String) { Value = string.Empty } : new SqliteParameter("@val8", DbType.String) { Value = this._item });
                    cmd.Parameters.Add(IsNull(Fields.Item_negativo) ? new SqliteParameter("@val9", DbType.Int64) { Value = 0 } : new SqliteParameter("@val9", DbType.Int64) { Value = this._item_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Item_positivo) ? new SqliteParameter("@val10", DbType.Int64) { Value = 0 } : new SqliteParameter("@val10", DbType.Int64) { Value = this._item_positivo });
                    cmd.Parameters.Add(IsNull(Fields.Keypoint) ? new SqliteParameter("@val11", DbType.String) { Value = string.Empty } : new SqliteParameter("@val11", DbType.String) { Value = this._keypoint });
                    cmd.Parameters.Add(IsNull(Fields.Level_max) ? new SqliteParameter("@val12", DbType.Int64) { Value = 0 } : new SqliteParameter("@val12", DbType.Int64) { Value = this._level_max });
                    cmd.Parameters.Add(IsNull(Fields.Level_min) ? new SqliteParameter("@val13", DbType.Int64) { Value = 0 } : new SqliteParameter("@val13", DbType.Int64) { Value = this._level_min });
                    cmd.Parameters.Add(IsNull(Fields.Money_negativo) ? new SqliteParameter("@val14", DbType.Int64) { Value = 0 } : new SqliteParameter("@val14", DbType.Int64) { Value = this._money_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Money_positivo) ? new SqliteParameter("@val15", DbType.Int64) { Value = 0 } : new SqliteParameter("@val15", DbType.Int64) { Value = this._money_positivo });
                    cmd.Parameters.Add(IsNull(Fields.Motivacion_negativo) ? new SqliteParameter("@val16", DbType.Int64) { Value = 0 } : new SqliteParameter("@val16", DbType.Int64) { Value = this._motivacion_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Motivacion_positivo) ? new SqliteParameter("@val17", DbType.Int64) { Value = 0 } : new SqliteParameter("@val17", DbType.Int64) { Value = this._motivacion_positivo });
                    cmd.Parameters.Add(IsNull(Fields.Nivel_amigo_negativo) ? new SqliteParameter("@val18", DbType.Int64) { Value = 0 } : new SqliteParameter("@val18", DbType.Int64) { Value = this._nivel_amigo_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Nivel_amigo_positivo) ? new SqliteParameter("@val19", DbType.Int64) { Value = 0 } : new SqliteParameter("@val19", DbType.Int64) { Value = this._nivel_amigo_positivo });
                    // The float column is bound as DbType.Single, and a flagged value is sent as
                    // 0f.
                    cmd.Parameters.Add(IsNull(Fields.Probabilidad) ? new SqliteParameter("@val20", DbType.Single) { Value = 0f } : new SqliteParameter("@val20", DbType.Single) { Value = this._probabilidad });
                    cmd.Parameters.Add(IsNull(Fields.Render_imagen) ? new SqliteParameter("@val21", DbType.String) { Value = string.Empty } : new SqliteParameter("@val21", DbType.String) { Value = this._render_imagen });
                    cmd.Parameters.Add(IsNull(Fields.Status_subscriptores_negativo) ? new SqliteParameter("@val22", DbType.Int64) { Value = 0 } : new SqliteParameter("@val22", DbType.Int64) { Value = this._status_subscriptores_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Status_subscriptores_positivo) ? new SqliteParameter("@val23", DbType.Int64) { Value = 0 } : new SqliteParameter("@val23", DbType.Int64) { Value = this._status_subscriptores_positivo });
                    cmd.Parameters.Add(IsNull(Fields.Subscriptores_negativo) ? new SqliteParameter("@val24", DbType.Int64) { Value = 0 } : new SqliteParameter("@val24", DbType.Int64) { Value = this._subscriptores_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Subscriptores_positivo) ? new SqliteParameter("@val25", DbType.Int64) { Value = 0 } : new SqliteParameter("@val25", DbType.Int64) { Value = this._subscriptores_positivo });
                    cmd.Parameters.Add(IsNull(Fields.Vida_social_negativo) ? new SqliteParameter("@val26", DbType.Int64) { Value = 0 } : new SqliteParameter("@val26", DbType.Int64) { Value = this._vida_social_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Vida_social_positivo) ? new SqliteParameter("@val27", DbType.Int64) { Value = 0 } : new SqliteParameter("@val27", DbType.Int64) { Value = this._vida_social_positivo });

					// The batch ends with SELECT last_insert_rowid(), so ExecuteScalar returns the
					// rowid SQLite assigned to the new row. The cast unboxes it as long.
					Object newId = cmd.ExecuteScalar();
					this._id = (long) newId;
					// The new id becomes the key for later UPDATEs, and _isUpdate switches the
					// next Save to UPDATE.
					this._oldPrimaryKeyValue = this._id;
                    this._isUpdate = true;
                    this._isDirty = false;
                    // Records the just-inserted values as the baseline for the next concurrency
                    // comparison.
                    if (this._concurrency != ConcurrencyOptions.Ignore) {
                        this._concurrencyArray = this.GetSerializedObject(this);
                    }

                } // using SqliteCommand
            } // if(!this._isUpdate)

            else {
                // Build Query        
                string query = "UPDATE [mini_historia] SET [cansancio_negativo]=@val1,[cansancio_positivo]=@val2,[escenario]=@val3,[fama_negativo]=@val4,[fama_positivo]=@val5,[hambre_negativo]=@val6,[hambre_positivo]=@val7,[item]=@val8,[item_negativo]=@val9,[item_positivo]=@val10,[keypoint]=@val11,[level_max]=@val12,[level_min]=@val13,[money_negativo]=@val14,[money_positivo]=@val15,[motivacion_negativo]=@val16,[motivacion_positivo]=@val17,[nivel_amigo_negativo]=@val18,[nivel_amigo_positivo]=@val19,[probabilidad]=@val20,[render_imagen]=@val21,[status_subscriptores_negativo]=@val22,[status_subscriptores_positivo]=@val23,[subscriptores_negativo]=@val24,[subscriptores_positivo]=@val25,[vida_social_negativo]=@val26,[vida_social_positivo]=@val27 WHERE id=@val28";

                SqliteConnection conn = SingletonConnection.getConnection(this._connectionString);
                // The command is created outside the try block, so the finally block can dispose
                // it whether the update succeeds or throws.
                SqliteCommand cmd = new SqliteCommand();

                try {

                    cmd.Connection = conn;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = query;

                    // Uses the same null-to-default binding and alphabetical numbering as the
                    // INSERT, so @val1 to @val27 line up with the SET list.
                    cmd.Parameters.Add(IsNull(Fields.Cansancio_negativo) ? new SqliteParameter("@val1", DbType.Int64) { Value = 0 } : new SqliteParameter("@val1", DbType.Int64) { Value = this._cansancio_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Cansancio_positivo) ? new SqliteParameter("@val2", DbType.Int64) { Value = 0 } : new SqliteParameter("@val2", DbType.Int64) { Value = this._cansancio_positivo });
                    cmd.Parameters.Add(IsNull(Fields.Escenario) ? new SqliteParameter("@val3", DbType.String) { Value = string.Empty } : new SqliteParameter("@val3", DbType.String) { Value = this._escenario });
                    cmd.Parameters.Add(IsNull(Fields.Fama_negativo) ? new SqliteParameter("@val4", DbType.Int64) { Value = 0 } : new SqliteParameter("@val4", DbType.Int64) { Value = this._fama_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Fama_positivo) ? new SqliteParameter("@val5", DbType.Int64) { Value = 0 } : new SqliteParameter("@val5", DbType.Int64) { Value = this._fama_positivo });
                    cmd.Parameters.Add(IsNull(Fields.Hambre_negativo) ? new SqliteParameter("@val6", DbType.Int64) { Value = 0 } : new SqliteParameter("@val6", DbType.Int64) { Value = this._hambre_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Hambre_positivo) ? new SqliteParameter("@val7", DbType.Int64) { Value = 0 } : new SqliteParameter("@val7", DbType.Int64) { Value = this._hambre_positivo });
                    cmd.Parameters.Add(IsNull(Fields.Item) ? new SqliteParameter("@val8", DbType.String) { Value = string.Empty } : new SqliteParameter("@val8", DbType.String) { Value = this._item });
                    cmd.Parameters.Add(IsNull(Fields.Item_negativo) ? new SqliteParameter("@val9", DbType.Int64) { Value = 0 } : new SqliteParameter("@val9", DbType.Int64) { Value = this._item_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Item_positivo) ? new SqliteParameter("@val10", DbType.Int64) { Value = 0 } : new SqliteParameter("@val10", DbType.Int64) { Value = this._item_positivo });
                    cmd.Parameters.Add(IsNull(Fields.Keypoint) ? new SqliteParameter("@val11", DbType.String) { Value = string.Empty } : new SqliteParameter("@val11", DbType.String) { Value = this._keypoint });
                    cmd.Parameters.Add(IsNull(Fields.Level_max) ? new SqliteParameter("@val12", DbType.Int64) { Value = 0 } : new SqliteParameter("@val12", DbType.Int64) { Value = this._level_max });
                    cmd.Parameters.Add(IsNull(Fields.Level_min) ? new SqliteParameter("@val13", DbType.Int64) { Value = 0 } : new SqliteParameter("@val13", DbType.Int64) { Value = this._level_min });
                    cmd.Parameters.Add(IsNull(Fields.Money_negativo) ? new SqliteParameter("@val14", DbType.Int64) { Value = 0 } : new SqliteParameter("@val14", DbType.Int64) { Value = this._money_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Money_positivo) ? new SqliteParameter("@val15", DbType.Int64) { Value = 0 } : new SqliteParameter("@val15", DbType.Int64) { Value = this._money_positivo });
                    cmd.Parameters.Add(IsNull(Fields.Motivacion_negativo) ? new SqliteParameter("@val16", DbType.Int64) { Value = 0 } : new SqliteParameter("@val16", DbType.Int64) { Value = this._motivacion_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Motivacion_positivo) ? new SqliteParameter("@val17", DbType.Int64) { Value = 0 } : new SqliteParameter("@val17", DbType.Int64) { Value = this._motivacion_positivo });
                    cmd.Parameters.Add(IsNull(Fields.Nivel_amigo_negativo) ? new SqliteParameter("@val18", DbType.Int64) { Value = 0 } : new SqliteParameter("@val18", DbType.Int64) { Value = this._nivel_amigo_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Nivel_amigo_positivo) ? new SqliteParameter("@val19", DbType.Int64) { Value = 0 } : new SqliteParameter("@val19", DbType.Int64) { Value = this._nivel_amigo_positivo });
                    cmd.Parameters.Add(IsNull(Fields.Probabilidad) ? new SqliteParameter("@val20", DbType.Single) { Value = 0f } : new SqliteParameter("@val20", DbType.Single) { Value = this._probabilidad });
                    cmd.Parameters.Add(IsNull(Fields.Render_imagen) ? new SqliteParameter("@val21", DbType.String) { Value = string.Empty } : new SqliteParameter("@val21", DbType.String) { Value = this._render_imagen });
                    cmd.Parameters.Add(IsNull(Fields.Status_subscriptores_negativo) ? new SqliteParameter("@val22", DbType.Int64) { Value = 0 } : new SqliteParameter("@val22", DbType.Int64) { Value = this._status_subscriptores_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Status_subscriptores_positivo) ? new SqliteParameter("@val23", DbType.Int64) { Value = 0 } : new SqliteParameter("@val23", DbType.Int64) { Value = this._status_subscriptores_positivo });
                    cmd.Parameters.Add(IsNull(Fields.Subscriptores_negativo) ? new SqliteParameter("@val24", DbType.Int64) { Value = 0 } : new SqliteParameter("@val24", DbType.Int64) { Value = this._subscriptores_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Subscriptores_positivo) ? new SqliteParameter("@val25", DbType.Int64) { Value = 0 } : new SqliteParameter("@val25", DbType.Int64) { Value = this._subscriptores_positivo });
                    cmd.Parameters.Add(IsNull(Fields.Vida_social_negativo) ? new SqliteParameter("@val26", DbType.Int64) { Value = 0 } : new SqliteParameter("@val26", DbType.Int64) { Value = this._vida_social_negativo });
                    cmd.Parameters.Add(IsNull(Fields.Vida_social_positivo) ? new SqliteParameter("@val27", DbType.Int64) { Value = 0 } : new SqliteParameter("@val27", DbType.Int64) { Value = this._vida_social_positivo });
                    
                    // Binds the key the row was loaded or last saved with, so the WHERE clause
                    // still finds the stored row if _id has since changed. AddWithValue infers the
                    // type from the long value.
                    cmd.Parameters.AddWithValue("@val28", this._oldPrimaryKeyValue);

                    // The comparison runs before the statement executes. On a mismatch,
                    // OutOfSyncException leaves the database untouched and the object still dirty,
                    // and the finally block still disposes the command.
                    if ((this._concurrency != ConcurrencyOptions.Ignore) && (!this.IsDataEqual())) {
                       throw new OutOfSyncException("mini_historia: Row is out of sync with database! Changes not written to database!");
                    }
                    
                    // Execute the query

                    cmd.ExecuteNonQuery();
                    // After a successful write the current id becomes the key for the next UPDATE,
                    // and the dirty flag is cleared.
                    this._oldPrimaryKeyValue = this._id;
                    this._isUpdate = true;
                    this._isDirty = false;
                    // Replaces the snapshot with the values just written, so the next check
                    // compares against this save.
                    if (this._concurrency != ConcurrencyOptions.Ignore) {
                        this._concurrencyArray = this.GetSerializedObject(this);
                    }
                }
                finally {
                    if (cmd != null) ((IDisposable)cmd).Dispose();
                } 
            } // else (this._isUpdate)
        } // Save

        /// <summary>
        /// Gets data from the mini_historia table and fills a System.Data.DataTable.
        /// </summary>
        internal static DataTable GetAll() {
            // Reads every row and column with no parameters, so no placeholder substitution takes
            // place.
            string sql = "SELECT * FROM [mini_historia]";
            return GetBySqlStatement(sql);
        }
        
        /// <summary>
        /// Retrieves records from the mini_historia table and fills a System.Data.DataTable based on the supplied sql.
        /// </summary>
        /// <param name="sql">The query used to lookup the records.</param>
        /// <param name="sqlParams">The parameters to set on the query.</param>
        internal static DataTable GetBySqlStatement(string sql, params object[] sqlParams) {
            // Substitute Parameters
            int paramIndex = 0;
            // paramIndex counts every argument and matches the {n} markers. paramKey counts only
            // string arguments and numbers the @val parameters, so the two can drift apart.
            int paramKey = 1;
            Dictionary<string,string> parameters = new Dictionary<string,string>();

            // Example: sql "… WHERE escenario='{0}' AND level_min>{1}" with ("bosque", 3) becomes
            // "… WHERE escenario=@val1 AND level_min>3", and @val1 is bound to "bosque".
            foreach(object param in sqlParams) {
                if(param is string) {
                    // The quoted form is replaced first, so the quotes around the marker are
                    // consumed and the bare placeholder stands in their place.
                    sql = sql.Replace("'{" + paramIndex + "}'", "@val" + paramKey);
                    // Catches a string marker written without quotes. It becomes the same named
                    // parameter.
                    sql = sql.Replace("{" + paramIndex + "}", "@val" + paramKey);
                    parameters.Add("@val" + paramKey, (string) param);
                    paramKey++;
                }
                else {
                    // Any non-string argument is written into the SQL text through ToString rather
                    // than bound. A null argument fails the string test and throws
                    // NullReferenceException here.
                    sql = sql.Replace("{" + paramIndex + "}", param.ToString());
                }

                paramIndex++;
            }
            
            // Open connection and execute query
			SqliteConnection conn = SingletonConnection.getConnection(Universal.GetConnectionString());
            
            using(SqliteCommand cmd = new SqliteCommand()) {                                    
                cmd.Connection = conn; 
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;

                // Every collected parameter is bound as a string value under its @val name.
                foreach(KeyValuePair<string,string> parameter in parameters) {
                    cmd.Parameters.AddWithValue(parameter.Key, parameter.Value);
                }

                using(SqliteDataAdapter da = new SqliteDataAdapter()) {
                    using(DataSet ds = new DataSet()) {
                        da.SelectCommand = cmd;
                        // The adapter runs the select command and loads its results into the
                        // DataSet.
                        da.Fill(ds);

                        // Only the first result table is returned. Any further tables a
                        // multi-statement query produced are dropped.
                        if(ds.Tables.Count > 0) {
                            return ds.Tables[0];
                        }
                    }
                }
            }
            
            // Reached only when the adapter produced no table at all.
            return null;
        } // GetBySql

        /// <summary>
        /// Serializes mini_historia into a byte[] 
        /// </summary>
        /// <param name="cls">A Mini_historia object to serialize.</param>
        private byte[] GetSerializedObject(Mini_historia cls) {
            // Fields are serialized in a fixed order starting with Id. Both the stored snapshot
            // and the comparison copy in IsDataEqual pass through this method, so they are laid
            // out identically.
            byte[] IdBytes = this.ObjectToByteArray(cls.Id);

            byte[] EscenarioBytes = this.ObjectToByteArray(cls.Escenario);

            byte[] KeypointBytes = this.ObjectToByteArray(cls.Keypoint);

            // Probabilidad is boxed as float, so it takes the 4-byte float branch of
            // ObjectToByteArray.
            byte[] ProbabilidadBytes = this.ObjectToByteArray(cls.Probabilidad);

            byte[] Level_minBytes = this.ObjectToByteArray(cls.Level_min);

            byte[] Level_maxBytes = this.ObjectToByteArray(cls.Level_max);

            byte[] Render_imagenBytes = this.ObjectToByteArray(cls.Render_imagen);

            byte[] ItemBytes = this.ObjectToByteArray(cls.Item);

            byte[] Money_positivoBytes = this.ObjectToByteArray(cls.Money_positivo);

            byte[] Fama_positivoBytes = this.ObjectToByteArray(cls.Fama_positivo);

            byte[] Cansancio_positivoBytes = this.ObjectToByteArray(cls.Cansancio_positivo);

            byte[] Hambre_positivoBytes = this.ObjectToByteArray(cls.Hambre_positivo);

            byte[] Motivacion_positivoBytes = this.ObjectToByteArray(cls.Motivacion_positivo);

            byte[] Vida_social_positivoBytes = this.ObjectToByteArray(cls.Vida_social_positivo);

            byte[] Subscriptores_positivoBytes = this.ObjectToByteArray(cls.Subscriptores_positivo);

            byte[] Status_subscriptores_positivoBytes = this.ObjectToByteArray(cls.Status_subscriptores_positivo);

            byte[] Nivel_amigo_positivoBytes = this.ObjectToByteArray(cls.Nivel_amigo_positivo);

            byte[] Item_positivoBytes = this.ObjectToByteArray(cls.Item_positivo);

            byte[] Money_negativoBytes = this.ObjectToByteArray(cls.Money_negativo);

            byte[] Fama_negativoBytes = this.ObjectToByteArray(cls.Fama_negativo);

            byte[] Cansancio_negativoBytes = this.ObjectToByteArray(cls.Cansancio_negativo);

            byte[] Hambre_negativoBytes = this.ObjectToByteArray(cls.Hambre_negativo);

            byte[] Motivacion_negativoBytes = this.ObjectToByteArray(cls.Motivacion_negativo);

            byte[] Vida_social_negativoBytes = this.ObjectToByteArray(cls.Vida_social_negativo);

            byte[] Subscriptores_negativoBytes = this.ObjectToByteArray(cls.Subscriptores_negativo);

            byte[] Status_subscriptores_negativoBytes = this.ObjectToByteArray(cls.Status_subscriptores_negativo);

            byte[] Nivel_amigo_negativoBytes = this.ObjectToByteArray(cls.Nivel_amigo_negativo);

            byte[] Item_negativoBytes = this.ObjectToByteArray(cls.Item_negativo);

            // The buffer size is the sum of all pieces. With all four strings null, it is 23 longs
            // at 12 bytes each plus one float at 8 bytes, which gives 284 bytes.
            byte[] serializedObject = new byte[IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length + Fama_positivoBytes.Length + Cansancio_positivoBytes.Length + Hambre_positivoBytes.Length + Motivacion_positivoBytes.Length + Vida_social_positivoBytes.Length + Subscriptores_positivoBytes.Length + Status_subscriptores_positivoBytes.Length + Nivel_amigo_positivoBytes.Length + Item_positivoBytes.Length + Money_negativoBytes.Length + Fama_negativoBytes.Length + Cansancio_negativoBytes.Length + Hambre_negativoBytes.Length + Motivacion_negativoBytes.Length + Vida_social_negativoBytes.Length + Subscriptores_negativoBytes.Length + Status_subscriptores_negativoBytes.Length + Nivel_amigo_negativoBytes.Length + Item_negativoBytes.Length];

            // Each later copy starts at the running total of the lengths before it. Id's 12 bytes
            // occupy offsets 0 to 11, and Escenario starts at 12.
            System.Array.Copy(IdBytes, 0, serializedObject, 0, IdBytes.Length);

            System.Array.Copy(EscenarioBytes, 0, serializedObject, 0 + IdBytes.Length, EscenarioBytes.Length);

            System.Array.Copy(KeypointBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length, KeypointBytes.Length);

            System.Array.Copy(ProbabilidadBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length, ProbabilidadBytes.Length);

            System.Array.Copy(Level_minBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length, Level_minBytes.Length);

            System.Array.Copy(Level_maxBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length, Level_maxBytes.Length);

            System.Array.Copy(Render_imagenBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length, Render_imagenBytes.Length);

            System.Array.Copy(ItemBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length, ItemBytes.Length);

            System.Array.Copy(Money_positivoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length, Money_positivoBytes.Length);

            System.Array.Copy(Fama_positivoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length, Fama_positivoBytes.Length);

            System.Array.Copy(Cansancio_positivoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length + Fama_positivoBytes.Length, Cansancio_positivoBytes.Length);

            System.Array.Copy(Hambre_positivoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length + Fama_positivoBytes.Length + Cansancio_positivoBytes.Length, Hambre_positivoBytes.Length);

            System.Array.Copy(Motivacion_positivoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length + Fama_positivoBytes.Length + Cansancio_positivoBytes.Length + Hambre_positivoBytes.Length, Motivacion_positivoBytes.Length);

            System.Array.Copy(Vida_social_positivoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length + Fama_positivoBytes.Length + Cansancio_positivoBytes.Length + Hambre_positivoBytes.Length + Motivacion_positivoBytes.Length, Vida_social_positivoBytes.Length);

            System.Array.Copy(Subscriptores_positivoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length + Fama_positivoBytes.Length + Cansancio_positivoBytes.Length + Hambre_positivoBytes.Length + Motivacion_positivoBytes.Length + Vida_social_positivoBytes.Length, Subscriptores_positivoBytes.Length);

            System.Array.Copy(Status_subscriptores_positivoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length + Fama_positivoBytes.Length + Cansancio_positivoBytes.Length + Hambre_positivoBytes.Length + Motivacion_positivoBytes.Length + Vida_social_positivoBytes.Length + Subscriptores_positivoBytes.Length, Status_subscriptores_positivoBytes.Length);

            System.Array.Copy(Nivel_amigo_positivoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length + Fama_positivoBytes.Length + Cansancio_positivoBytes.Length + Hambre_positivoBytes.Length + Motivacion_positivoBytes.Length + Vida_social_positivoBytes.Length + Subscriptores_positivoBytes.Length + Status_subscriptores_positivoBytes.Length, Nivel_amigo_positivoBytes.Length);

            System.Array.Copy(Item_positivoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length + Fama_positivoBytes.Length + Cansancio_positivoBytes.Length + Hambre_positivoBytes.Length + Motivacion_positivoBytes.Length + Vida_social_positivoBytes.Length + Subscriptores_positivoBytes.Length + Status_subscriptores_positivoBytes.Length + Nivel_amigo_positivoBytes.Length, Item_positivoBytes.Length);

            System.Array.Copy(Money_negativoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length + Fama_positivoBytes.Length + Cansancio_positivoBytes.Length + Hambre_positivoBytes.Length + Motivacion_positivoBytes.Length + Vida_social_positivoBytes.Length + Subscriptores_positivoBytes.Length + Status_subscriptores_positivoBytes.Length + Nivel_amigo_positivoBytes.Length + Item_positivoBytes.Length, Money_negativoBytes.Length);

            System.Array.Copy(Fama_negativoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length + Fama_positivoBytes.Length + Cansancio_positivoBytes.Length + Hambre_positivoBytes.Length + Motivacion_positivoBytes.Length + Vida_social_positivoBytes.Length + Subscriptores_positivoBytes.Length + Status_subscriptores_positivoBytes.Length + Nivel_amigo_positivoBytes.Length + Item_positivoBytes.Length + Money_negativoBytes.Length, Fama_negativoBytes.Length);

            System.Array.Copy(Cansancio_negativoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length + Fama_positivoBytes.Length + Cansancio_positivoBytes.Length + Hambre_positivoBytes.Length + Motivacion_positivoBytes.Length + Vida_social_positivoBytes.Length + Subscriptores_positivoBytes.Length + Status_subscriptores_positivoBytes.Length + Nivel_amigo_positivoBytes.Length + Item_positivoBytes.Length + Money_negativoBytes.Length + Fama_negativoBytes.Length, Cansancio_negativoBytes.Length);

            System.Array.Copy(Hambre_negativoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length + Fama_positivoBytes.Length + Cansancio_positivoBytes.Length + Hambre_positivoBytes.Length + Motivacion_positivoBytes.Length + Vida_social_positivoBytes.Length + Subscriptores_positivoBytes.Length + Status_subscriptores_positivoBytes.Length + Nivel_amigo_positivoBytes.Length + Item_positivoBytes.Length + Money_negativoBytes.Length + Fama_negativoBytes.Length + Cansancio_negativoBytes.Length, Hambre_negativoBytes.Length);

            System.Array.Copy(Motivacion_negativoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length + Fama_positivoBytes.Length + Cansancio_positivoBytes.Length + Hambre_positivoBytes.Length + Motivacion_positivoBytes.Length + Vida_social_positivoBytes.Length + Subscriptores_positivoBytes.Length + Status_subscriptores_positivoBytes.Length + Nivel_amigo_positivoBytes.Length + Item_positivoBytes.Length + Money_negativoBytes.Length + Fama_negativoBytes.Length + Cansancio_negativoBytes.Length + Hambre_negativoBytes.Length, Motivacion_negativoBytes.Length);

            System.Array.Copy(Vida_social_negativoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length + Fama_positivoBytes.Length + Cansancio_positivoBytes.Length + Hambre_positivoBytes.Length + Motivacion_positivoBytes.Length + Vida_social_positivoBytes.Length + Subscriptores_positivoBytes.Length + Status_subscriptores_positivoBytes.Length + Nivel_amigo_positivoBytes.Length + Item_positivoBytes.Length + Money_negativoBytes.Length + Fama_negativoBytes.Length + Cansancio_negativoBytes.Length + Hambre_negativoBytes.Length + Motivacion_negativoBytes.Length, Vida_social_negativoBytes.Length);

            System.Array.Copy(Subscriptores_negativoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length + Fama_positivoBytes.Length + Cansancio_positivoBytes.Length + Hambre_positivoBytes.Length + Motivacion_positivoBytes.Length + Vida_social_positivoBytes.Length + Subscriptores_positivoBytes.Length + Status_subscriptores_positivoBytes.Length + Nivel_amigo_positivoBytes.Length + Item_positivoBytes.Length + Money_negativoBytes.Length + Fama_negativoBytes.Length + Cansancio_negativoBytes.Length + Hambre_negativoBytes.Length + Motivacion_negativoBytes.Length + Vida_social_negativoBytes.Length, Subscriptores_negativoBytes.Length);

            System.Array.Copy(Status_subscriptores_negativoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length + Fama_positivoBytes.Length + Cansancio_positivoBytes.Length + Hambre_positivoBytes.Length + Motivacion_positivoBytes.Length + Vida_social_positivoBytes.Length + Subscriptores_positivoBytes.Length + Status_subscriptores_positivoBytes.Length + Nivel_amigo_positivoBytes.Length + Item_positivoBytes.Length + Money_negativoBytes.Length + Fama_negativoBytes.Length + Cansancio_negativoBytes.Length + Hambre_negativoBytes.Length + Motivacion_negativoBytes.Length + Vida_social_negativoBytes.Length + Subscriptores_negativoBytes.Length, Status_subscriptores_negativoBytes.Length);

            System.Array.Copy(Nivel_amigo_negativoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length + Fama_positivoBytes.Length + Cansancio_positivoBytes.Length + Hambre_positivoBytes.Length + Motivacion_positivoBytes.Length + Vida_social_positivoBytes.Length + Subscriptores_positivoBytes.Length + Status_subscriptores_positivoBytes.Length + Nivel_amigo_positivoBytes.Length + Item_positivoBytes.Length + Money_negativoBytes.Length + Fama_negativoBytes.Length + Cansancio_negativoBytes.Length + Hambre_negativoBytes.Length + Motivacion_negativoBytes.Length + Vida_social_negativoBytes.Length + Subscriptores_negativoBytes.Length + Status_subscriptores_negativoBytes.Length, Nivel_amigo_negativoBytes.Length);

            System.Array.Copy(Item_negativoBytes, 0, serializedObject, 0 + IdBytes.Length + EscenarioBytes.Length + KeypointBytes.Length + ProbabilidadBytes.Length + Level_minBytes.Length + Level_maxBytes.Length + Render_imagenBytes.Length + ItemBytes.Length + Money_positivoBytes.Length + Fama_positivoBytes.Length + Cansancio_positivoBytes.Length + Hambre_positivoBytes.Length + Motivacion_positivoBytes.Length + Vida_social_positivoBytes.Length + Subscriptores_positivoBytes.Length + Status_subscriptores_positivoBytes.Length + Nivel_amigo_positivoBytes.Length + Item_positivoBytes.Length + Money_negativoBytes.Length + Fama_negativoBytes.Length + Cansancio_negativoBytes.Length + Hambre_negativoBytes.Length + Motivacion_negativoBytes.Length + Vida_social_negativoBytes.Length + Subscriptores_negativoBytes.Length + Status_subscriptores_negativoBytes.Length + Nivel_amigo_negativoBytes.Length, Item_negativoBytes.Length);

            // The result is a plain concatenation of length-prefixed pieces. Null strings add
            // nothing, so two objects whose nulls fall in different string columns can still
            // differ in length.
            return serializedObject;
        }

        /// <summary>
        /// Determines whether the Mini_historia business object is in sync with the database.
        /// </summary>
        protected bool IsDataEqual() {
            // Builds a fresh DAO.Mini_historia with the current Id and serializes its values the
            // same way as the snapshot.
            DAO.Mini_historia mini_historia = new DAO.Mini_historia(this.Id);
            // This is the snapshot from the last load or save. Save calls this method only when
            // _concurrency is not Ignore, the same condition under which snapshots are stored.
            byte[] loadedArray = this._concurrencyArray;
            byte[] tempArray = this.GetSerializedObject(mini_historia);

            // Different lengths decide the result at once. For example, an Escenario of "a" yields
            // 5 bytes against 6 bytes for "ab".
            if(loadedArray.Length != tempArray.Length) {
                return false;
            }
            
            // Equal lengths still need a byte-by-byte pass. The first differing byte returns
            // false.
            for(int i = 0; i < loadedArray.Length; i++) {
                if(loadedArray[i] != tempArray[i]) {
                    return false;
                }
            }
            
            return true;                                          
        }
        
        /// <summary>        
        /// Convert an object to a Byte Array
        /// </summary>
        private byte[] ObjectToByteArray(Object obj) {            
            // A null yields zero bytes with no length prefix. An empty string still yields 4
            // bytes, so null and "" serialize differently.
            if(obj == null) {
                return new byte[0];
            }

            byte[] data;

            // Strings are encoded as UTF-8. "año" gives 4 data bytes, because ñ takes two.
            if(obj is string) {
                data = Encoding.UTF8.GetBytes((string)obj);
            }
            else if(obj is long) {
                // BitConverter writes the long's 8 bytes in the machine's native byte order, so
                // snapshots are comparable only within one process.
                data = BitConverter.GetBytes((long)obj);
            }
            else if(obj is float) {
                // A float gives 4 bytes in native byte order, so 0.5f and 0.50001f give different
                // bytes.
                data = BitConverter.GetBytes((float)obj);
            }
            else {
                // Any other type is encoded from its ToString text as UTF-8. None of the shown
                // callers pass such a type.
                data = Encoding.UTF8.GetBytes(obj.ToString());
            }

            // Each piece gets a 4-byte length prefix. A long takes 8+4=12 bytes, and the string
            // "ab" takes 2+4=6.
            byte[] result = new byte[data.Length + 4];
            // The prefix holds data.Length as a 4-byte int, written in native byte order before
            // the data.
            System.Array.Copy(BitConverter.GetBytes(data.Length), 0, result, 0, 4);
            System.Array.Copy(data, 0, result, 4, data.Length);

            return result;
        }
        #endregion

    } // End of Class
} // End of Namespace
