/*
 * Maps one row of the SQLite table video onto an abstract partial record of seventy columns, each
 * held in a private field with a null flag in _nullDictionary and a column name in
 * _internalNameDictionary. Records start empty, are loaded by id through Get (optionally for a
 * chosen column list that leaves them read-only), or are filled from a DataRow through Fill. With
 * a concurrency option other than Ignore, loading also stores a byte snapshot from
 * GetSerializedObject, which IsDataEqual compares against a DAO.Video built for the same id.
 * Delete removes the row and resets the null flags; GetAll and GetBySqlStatement return query
 * results as DataTables.
 */
namespace DAOData {
using System;
using System.Collections.Generic;
using System.Linq;
using Fields = DAO.Video.Fields;
using ConcurrencyOptions = DAO.Video.ConcurrencyOptions;
[System.Serializable]
abstract public partial class Video
{
    #region Private Constants
    /// <summary>
    /// Bare table name, kept beside the bracketed form for SQL that needs the delimited identifier.
    /// </summary>
    protected const string LayerGenTableName = "video";
    protected const string LayerGenTableNameDelimited = "[video]";
    /// <summary>
    /// Key column name. Get reads Id from the reader under this name for every load, so a partial
    /// column list must still contain it.
    /// </summary>
    protected const string LayerGenPrimaryKey = "id";
    #endregion
    #region Private Fields and Initialization
    /// <summary>
    /// Assigned from the row by Get and Fill through the protected setter; Delete formats it into
    /// its WHERE clause.
    /// </summary>
    private long _id;
    private long _id_savegame;
    private long _id_channel;
    private long _id_youtuber;
    private long _video_type;
    /// <summary>
    /// One of three string columns, with _progress_values and _views_graf. Only these can hold a
    /// real null, and their setters derive the null flag from the value instead of always clearing
    /// it.
    /// </summary>
    private string _title;
    private long _status;
    private long _views;
    private long _subscribers;
    private long _likes;
    private long _dislikes;
    private long _extra_id;
    private long _channel_type;
    private float _money;
    private float _score_script;
    private float _score_acting;
    private float _score_audio;
    private float _score_video;
    private float _score_edition;
    private float _render_time;
    private float _upload_time;
    private float _published_time;
    private float _start_phase_time;
    private float _subscribers_views;
    private float _like_ratio_external_factor;
    private float _like_ratio;
    private float _video_age;
    private long _last_total_views;
    private string _progress_values;
    private string _views_graf;
    private long _video_effects;
    private long _audio_effects;
    private long _num_clips;
    private long _id_group_pc;
    private long _puntos_puzzle_edicion;
    private float _virality;
    private long _starting_trending_1;
    private long _starting_trending_2;
    private float _trending_video_type;
    private long _last_subscribers_views;
    private float _promo_factor;
    private float _target_knowledge_entertainment;
    private float _target_serious_humour;
    private float _target_age;
    private float _target_sex;
    private float _target_adequation;
    private long _cam_resolution;
    private long _mic_filter;
    private long _mic_recording;
    private long _energy_points;
    private long _render_points;
    private float _total_score_contents;
    private float _total_score_quality;
    private float _total_score_edition;
    private float _rendered_time;
    private float _uploaded_time;
    private float _money_crowdfunding;
    private float _interest;
    private long _automatic;
    private long _publish_asap;
    private long _copyright;
    private long _strike;
    private long _strike_fixed;
    private long _views_organic;
    private long _views_subcribers;
    private long _id_interviewed;
    private long _scene;
    private float _publish_date;
    private float _absolute_score;
    private float _percent_score;
    /// <summary>
    /// Turns true in every setter and in SetNull. It is cleared at the end of Get, after Fill in
    /// the DataRow constructors, and by Delete.
    /// </summary>
    private bool _isDirty;
    /// <summary>
    /// Read by Get and Delete. The id constructors assign it before calling Get, because Get opens
    /// its connection with it.
    /// </summary>
    private readonly string _connectionString;
    /// <summary>
    /// Field initializers run before the constructor bodies, so this already holds
    /// Universal.GetConnectionString() when _connectionString copies it.
    /// </summary>
    readonly string ConnectionString = Universal.GetConnectionString();
    /// <summary>
    /// True for objects loaded by id or from a DataRow; false for new objects and after Delete.
    /// </summary>
    protected bool _isUpdate;
    /// <summary>
    /// Set when only some columns were loaded: by the field-list constructors for a non-empty list,
    /// and by Fill for any column missing from the DataRow.
    /// </summary>
    bool _isReadOnly;
    /// <summary>
    /// Snapshot from GetSerializedObject, taken at the end of Get or Fill. It stays null whenever
    /// the concurrency option is Ignore, and IsDataEqual reads it.
    /// </summary>
    byte[] _concurrencyArray;
    /// <summary>
    /// Assigned once, first thing in every constructor, because Get and Fill check it at their end
    /// to decide whether to take the snapshot.
    /// </summary>
    private readonly ConcurrencyOptions _concurrency;
    /// <summary>
    /// All seventy fields, Id included, start flagged null. Get and Fill clear Id's flag
    /// explicitly, and ResetToDefault sets every flag except Id's back to true.
    /// </summary>
    private readonly Dictionary<Fields, bool> _nullDictionary = new Dictionary<Fields, bool>()
    {
        {Fields.Id,true },
        {Fields.Id_savegame,true },
        {Fields.Id_channel,true },
        {Fields.Id_youtuber,true },
        {Fields.Video_type,true },
        {Fields.Title,true },
        {Fields.Status,true },
        {Fields.Views,true },
        {Fields.Subscribers,true },
        {Fields.Likes,true },
        {Fields.Dislikes,true },
        {Fields.Extra_id,true },
        {Fields.Channel_type,true },
        {Fields.Money,true },
        {Fields.Score_script,true },
        {Fields.Score_acting,true },
        {Fields.Score_audio,true },
        {Fields.Score_video,true },
        {Fields.Score_edition,true },
        {Fields.Render_time,true },
        {Fields.Upload_time,true },
        {Fields.Published_time,true },
        {Fields.Start_phase_time,true },
        {Fields.Subscribers_views,true },
        {Fields.Like_ratio_external_factor,true },
        {Fields.Like_ratio,true },
        {Fields.Video_age,true },
        {Fields.Last_total_views,true },
        {Fields.Progress_values,true },
        {Fields.Views_graf,true },
        {Fields.Video_effects,true },
        {Fields.Audio_effects,true },
        {Fields.Num_clips,true },
        {Fields.Id_group_pc,true },
        {Fields.Puntos_puzzle_edicion,true },
        {Fields.Virality,true },
        {Fields.Starting_trending_1,true },
        {Fields.Starting_trending_2,true },
        {Fields.Trending_video_type,true },
        {Fields.Last_subscribers_views,true },
        {Fields.Promo_factor,true },
        {Fields.Target_knowledge_entertainment,true },
        {Fields.Target_serious_humour,true },
        {Fields.Target_age,true },
        {Fields.Target_sex,true },
        {Fields.Target_adequation,true },
        {Fields.Cam_resolution,true },
        {Fields.Mic_filter,true },
        {Fields.Mic_recording,true },
        {Fields.Energy_points,true },
        {Fields.Render_points,true },
        {Fields.Total_score_contents,true },
        {Fields.Total_score_quality,true },
        {Fields.Total_score_edition,true },
        {Fields.Rendered_time,true },
        {Fields.Uploaded_time,true },
        {Fields.Money_crowdfunding,true },
        {Fields.Interest,true },
        {Fields.Automatic,true },
        {Fields.Publish_asap,true },
        {Fields.Copyright,true },
        {Fields.Strike,true },
        {Fields.Strike_fixed,true },
        {Fields.Views_organic,true },
        {Fields.Views_subcribers,true },
        {Fields.Id_interviewed,true },
        {Fields.Scene,true },
        {Fields.Publish_date,true },
        {Fields.Absolute_score,true },
        {Fields.Percent_score,true }
    };
    /// <summary>
    /// Enum-to-column map used by Fill and by Get's partial column list. Get's per-column reads use
    /// literal names that must stay equal to these values.
    /// </summary>
    private readonly Dictionary<Fields, string> _internalNameDictionary = new Dictionary<Fields, string>()
    {
        {Fields.Id,"id" },
        {Fields.Id_savegame,"id_savegame" },
        {Fields.Id_channel,"id_channel" },
        {Fields.Id_youtuber,"id_youtuber" },
        {Fields.Video_type,"video_type" },
        {Fields.Title,"title" },
        {Fields.Status,"status" },
        {Fields.Views,"views" },
        {Fields.Subscribers,"subscribers" },
        {Fields.Likes,"likes" },
        {Fields.Dislikes,"dislikes" },
        {Fields.Extra_id,"extra_id" },
        {Fields.Channel_type,"channel_type" },
        {Fields.Money,"money" },
        {Fields.Score_script,"score_script" },
        {Fields.Score_acting,"score_acting" },
        {Fields.Score_audio,"score_audio" },
        {Fields.Score_video,"score_video" },
        {Fields.Score_edition,"score_edition" },
        {Fields.Render_time,"render_time" },
        {Fields.Upload_time,"upload_time" },
        {Fields.Published_time,"published_time" },
        {Fields.Start_phase_time,"start_phase_time" },
        {Fields.Subscribers_views,"subscribers_views" },
        {Fields.Like_ratio_external_factor,"like_ratio_external_factor" },
        {Fields.Like_ratio,"like_ratio" },
        {Fields.Video_age,"video_age" },
        {Fields.Last_total_views,"last_total_views" },
        {Fields.Progress_values,"progress_values" },
        {Fields.Views_graf,"views_graf" },
        {Fields.Video_effects,"video_effects" },
        {Fields.Audio_effects,"audio_effects" },
        {Fields.Num_clips,"num_clips" },
        {Fields.Id_group_pc,"id_group_pc" },
        {Fields.Puntos_puzzle_edicion,"puntos_puzzle_edicion" },
        {Fields.Virality,"virality" },
        {Fields.Starting_trending_1,"starting_trending_1" },
        {Fields.Starting_trending_2,"starting_trending_2" },
        {Fields.Trending_video_type,"trending_video_type" },
        {Fields.Last_subscribers_views,"last_subscribers_views" },
        {Fields.Promo_factor,"promo_factor" },
        {Fields.Target_knowledge_entertainment,"target_knowledge_entertainment" },
        {Fields.Target_serious_humour,"target_serious_humour" },
        {Fields.Target_age,"target_age" },
        {Fields.Target_sex,"target_sex" },
        {Fields.Target_adequation,"target_adequation" },
        {Fields.Cam_resolution,"cam_resolution" },
        {Fields.Mic_filter,"mic_filter" },
        {Fields.Mic_recording,"mic_recording" },
        {Fields.Energy_points,"energy_points" },
        {Fields.Render_points,"render_points" },
        {Fields.Total_score_contents,"total_score_contents" },
        {Fields.Total_score_quality,"total_score_quality" },
        {Fields.Total_score_edition,"total_score_edition" },
        {Fields.Rendered_time,"rendered_time" },
        {Fields.Uploaded_time,"uploaded_time" },
        {Fields.Money_crowdfunding,"money_crowdfunding" },
        {Fields.Interest,"interest" },
        {Fields.Automatic,"automatic" },
        {Fields.Publish_asap,"publish_asap" },
        {Fields.Copyright,"copyright" },
        {Fields.Strike,"strike" },
        {Fields.Strike_fixed,"strike_fixed" },
        {Fields.Views_organic,"views_organic" },
        {Fields.Views_subcribers,"views_subcribers" },
        {Fields.Id_interviewed,"id_interviewed" },
        {Fields.Scene,"scene" },
        {Fields.Publish_date,"publish_date" },
        {Fields.Absolute_score,"absolute_score" },
        {Fields.Percent_score,"percent_score" }
    };
    /// <summary>
    /// Copied from _id at the end of every constructor and in ResetToDefault, so it tracks the key
    /// of the last load or delete.
    /// </summary>
    long _oldPrimaryKeyValue;
    /// <summary>
    /// Save(bool), in the other part of this class, names the options as ConcurrencyOption.
    /// </summary>
    protected static class ConcurrencyOption
    {
        /// <summary>
        /// Aliases ConcurrencyOptions.Ignore. This is the value every constructor without a
        /// concurrency argument uses, and under it Get and Fill skip the snapshot.
        /// </summary>
        public const ConcurrencyOptions Ignore = ConcurrencyOptions.Ignore;
    }
    #endregion
    /// <summary>
    /// Values of the status column that callers name: VideoMaker stores its EState there, and a
    /// video counts as published from EState.Published (6) on.
    /// </summary>
    public enum ePublishStatus
    {
        published = 6
    }
    #region Constructors
    /// <summary>
    /// Creates an unsaved record under Ignore: no snapshot is ever taken for it, and every column
    /// reads as null until set.
    /// </summary>
    protected Video()
    {
        _concurrency = ConcurrencyOptions.Ignore;
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        // Nothing has been loaded, so _id and this recorded key are both 0 here.
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Loads the full row by id. Get throws DAO.RowNotFoundException when no row has that id, so
    /// the exception escapes from this constructor.
    /// </summary>
    protected Video(long id)
    {
        _concurrency = ConcurrencyOptions.Ignore;
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        // Get clears _isDirty itself after reading, so the setters it calls leave the object clean
        // despite the earlier assignment being overwritten.
        Get(id);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Loads only the listed columns plus id. A non-empty list makes the object read-only, since
    /// unlisted columns are flagged null rather than holding their stored values. A null or empty
    /// list loads every column and stays writable.
    /// </summary>
    protected Video(long id, List<Fields> fields)
    {
        _concurrency = ConcurrencyOptions.Ignore;
        _isUpdate=true;
        _isDirty=false;
        // Computed before Get, which never changes _isReadOnly, so the partial-load flag survives
        // the load.
        _isReadOnly = fields != null && fields.Count > 0;
        _connectionString = ConnectionString;
        Get(id, fields);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Builds from a query row. Unlike Get, Fill does not clear _isDirty, so this constructor
    /// resets it after Fill.
    /// </summary>
    protected Video(System.Data.DataRow dr)
    {
        _concurrency = ConcurrencyOptions.Ignore;
        _isUpdate=true;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        // Fill may set _isReadOnly when the row lacks a column, overriding the false assigned just
        // above.
        Fill(dr);
        _isDirty=false;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Same empty state as the parameterless constructor but with a caller-chosen option. With no
    /// load, no snapshot is taken and _concurrencyArray stays null.
    /// </summary>
    protected Video(ConcurrencyOptions concurrency)
    {
        _concurrency = concurrency;
        _isUpdate=false;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Full load with a caller-chosen option. Since _concurrency is assigned before Get, a
    /// non-Ignore option makes Get store the snapshot.
    /// </summary>
    protected Video(long id, ConcurrencyOptions concurrency)
    {
        _concurrency = concurrency;
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Get(id);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// Partial load with a caller-chosen option. The snapshot still serializes every property, so
    /// unloaded columns contribute their defaults: 8 or 4 zero bytes for numbers, nothing for
    /// strings.
    /// </summary>
    protected Video(long id, List<Fields> fields, ConcurrencyOptions concurrency)
    {
        _concurrency = concurrency;
        _isUpdate=true;
        _isDirty=false;
        _isReadOnly = fields != null && fields.Count > 0;
        _connectionString = ConnectionString;
        Get(id, fields);
        _oldPrimaryKeyValue = _id;
    }
    /// <summary>
    /// DataRow load with a caller-chosen option. The snapshot is taken inside Fill, before this
    /// constructor resets _isDirty.
    /// </summary>
    protected Video(System.Data.DataRow dr, ConcurrencyOptions concurrency)
    {
        _concurrency = concurrency;
        _isUpdate=true;
        _isReadOnly=false;
        _connectionString = ConnectionString;
        Fill(dr);
        _isDirty=false;
        _oldPrimaryKeyValue = _id;
    }
    #endregion
    #region Public Properties
    /// <summary>
    /// The setter marks the object dirty without touching the null flag; Get and Fill clear
    /// Fields.Id's flag themselves after assigning.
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
    /// Each numeric setter below stores the value, marks the object dirty and clears the null flag
    /// unconditionally. A numeric column, once set, becomes null again only through ResetToDefault
    /// or a later Get or Fill.
    /// </summary>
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
    /// <summary>
    /// Long; in the concurrency snapshot it occupies bytes 16–23, right after Id (0–7) and
    /// Id_savegame (8–15).
    /// </summary>
    public virtual long Id_channel
    {
        get
        {
            return _id_channel;
        }
        set
        {
            _id_channel=value;
            _isDirty=true;
            UnsetNull(Fields.Id_channel);
        }
    }
    /// <summary>
    /// Long at snapshot bytes 24–31. Get and Fill both unbox it as Int64.
    /// </summary>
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
    /// <summary>
    /// Last field before the first string; its 8 bytes end at offset 40, where Title's encoding
    /// begins.
    /// </summary>
    public virtual long Video_type
    {
        get
        {
            return _video_type;
        }
        set
        {
            _video_type=value;
            _isDirty=true;
            UnsetNull(Fields.Video_type);
        }
    }
    /// <summary>
    /// Assigning null sets the null flag, any other value clears it. In the snapshot the title
    /// starts at offset 40 as a 4-byte length plus UTF-8 bytes, or nothing when null, so every
    /// later field's offset shifts by that size.
    /// </summary>
    public virtual string Title
    {
        get
        {
            return _title;
        }
        set
        {
            _title=value;
            _isDirty=true;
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
    /// <summary>
    /// With a null title, Status follows video_type directly at snapshot offset 40, 8 bytes.
    /// ePublishStatus above names the value 6 for this column.
    /// </summary>
    public virtual long Status
    {
        get
        {
            return _status;
        }
        set
        {
            _status=value;
            _isDirty=true;
            UnsetNull(Fields.Status);
        }
    }
    /// <summary>
    /// 64-bit like the neighbouring counts, so totals beyond the int range fit. Snapshot offset 48
    /// when the title is null.
    /// </summary>
    public virtual long Views
    {
        get
        {
            return _views;
        }
        set
        {
            _views=value;
            _isDirty=true;
            UnsetNull(Fields.Views);
        }
    }
    /// <summary>
    /// Long at snapshot offset 56 with a null title. Subscribers_views further down is a float, not
    /// a long.
    /// </summary>
    public virtual long Subscribers
    {
        get
        {
            return _subscribers;
        }
        set
        {
            _subscribers=value;
            _isDirty=true;
            UnsetNull(Fields.Subscribers);
        }
    }
    /// <summary>
    /// Long at snapshot offset 64 with a null title; Dislikes follows at 72.
    /// </summary>
    public virtual long Likes
    {
        get
        {
            return _likes;
        }
        set
        {
            _likes=value;
            _isDirty=true;
            UnsetNull(Fields.Likes);
        }
    }
    public virtual long Dislikes
    {
        get
        {
            return _dislikes;
        }
        set
        {
            _dislikes=value;
            _isDirty=true;
            UnsetNull(Fields.Dislikes);
        }
    }
    /// <summary>
    /// Long at snapshot offset 80 with a null title.
    /// </summary>
    public virtual long Extra_id
    {
        get
        {
            return _extra_id;
        }
        set
        {
            _extra_id=value;
            _isDirty=true;
            UnsetNull(Fields.Extra_id);
        }
    }
    /// <summary>
    /// Last of the seven longs after Title; it ends at snapshot offset 96, where the float run
    /// begins.
    /// </summary>
    public virtual long Channel_type
    {
        get
        {
            return _channel_type;
        }
        set
        {
            _channel_type=value;
            _isDirty=true;
            UnsetNull(Fields.Channel_type);
        }
    }
    /// <summary>
    /// First of fourteen consecutive float columns; 4 bytes at snapshot offset 96 when the title is
    /// null. BitConverter writes it in the machine's byte order, as it does every number in the
    /// snapshot.
    /// </summary>
    public virtual float Money
    {
        get
        {
            return _money;
        }
        set
        {
            _money=value;
            _isDirty=true;
            UnsetNull(Fields.Money);
        }
    }
    /// <summary>
    /// Float at snapshot offset 100 with a null title. Fill reads it through Convert.ToSingle, Get
    /// through a float unboxing.
    /// </summary>
    public virtual float Score_script
    {
        get
        {
            return _score_script;
        }
        set
        {
            _score_script=value;
            _isDirty=true;
            UnsetNull(Fields.Score_script);
        }
    }
    public virtual float Score_acting
    {
        get
        {
            return _score_acting;
        }
        set
        {
            _score_acting=value;
            _isDirty=true;
            UnsetNull(Fields.Score_acting);
        }
    }
    public virtual float Score_audio
    {
        get
        {
            return _score_audio;
        }
        set
        {
            _score_audio=value;
            _isDirty=true;
            UnsetNull(Fields.Score_audio);
        }
    }
    public virtual float Score_video
    {
        get
        {
            return _score_video;
        }
        set
        {
            _score_video=value;
            _isDirty=true;
            UnsetNull(Fields.Score_video);
        }
    }
    public virtual float Score_edition
    {
        get
        {
            return _score_edition;
        }
        set
        {
            _score_edition=value;
            _isDirty=true;
            UnsetNull(Fields.Score_edition);
        }
    }
    /// <summary>
    /// Float at snapshot offset 120 with a null title.
    /// </summary>
    public virtual float Render_time
    {
        get
        {
            return _render_time;
        }
        set
        {
            _render_time=value;
            _isDirty=true;
            UnsetNull(Fields.Render_time);
        }
    }
    public virtual float Upload_time
    {
        get
        {
            return _upload_time;
        }
        set
        {
            _upload_time=value;
            _isDirty=true;
            UnsetNull(Fields.Upload_time);
        }
    }
    public virtual float Published_time
    {
        get
        {
            return _published_time;
        }
        set
        {
            _published_time=value;
            _isDirty=true;
            UnsetNull(Fields.Published_time);
        }
    }
    public virtual float Start_phase_time
    {
        get
        {
            return _start_phase_time;
        }
        set
        {
            _start_phase_time=value;
            _isDirty=true;
            UnsetNull(Fields.Start_phase_time);
        }
    }
    /// <summary>
    /// Float although Subscribers is a long; snapshot offset 136 with a null title.
    /// </summary>
    public virtual float Subscribers_views
    {
        get
        {
            return _subscribers_views;
        }
        set
        {
            _subscribers_views=value;
            _isDirty=true;
            UnsetNull(Fields.Subscribers_views);
        }
    }
    public virtual float Like_ratio_external_factor
    {
        get
        {
            return _like_ratio_external_factor;
        }
        set
        {
            _like_ratio_external_factor=value;
            _isDirty=true;
            UnsetNull(Fields.Like_ratio_external_factor);
        }
    }
    public virtual float Like_ratio
    {
        get
        {
            return _like_ratio;
        }
        set
        {
            _like_ratio=value;
            _isDirty=true;
            UnsetNull(Fields.Like_ratio);
        }
    }
    /// <summary>
    /// Last float of the run that began at Money; it ends at snapshot offset 152.
    /// </summary>
    public virtual float Video_age
    {
        get
        {
            return _video_age;
        }
        set
        {
            _video_age=value;
            _isDirty=true;
            UnsetNull(Fields.Video_age);
        }
    }
    /// <summary>
    /// Long between two float runs. It occupies snapshot bytes 152–159 with a null title and is
    /// followed directly by the two remaining string columns.
    /// </summary>
    public virtual long Last_total_views
    {
        get
        {
            return _last_total_views;
        }
        set
        {
            _last_total_views=value;
            _isDirty=true;
            UnsetNull(Fields.Last_total_views);
        }
    }
    /// <summary>
    /// String with the same null rule as Title. Get and Fill trim trailing whitespace on load, so
    /// the in-memory value can be shorter than the stored text.
    /// </summary>
    public virtual string Progress_values
    {
        get
        {
            return _progress_values;
        }
        set
        {
            _progress_values=value;
            _isDirty=true;
            if(value == null)
            {
                SetNull(Fields.Progress_values);
            }
            else
            {
                UnsetNull(Fields.Progress_values);
            }
        }
    }
    /// <summary>
    /// Last of the three strings. With all three null, the next field, Video_effects, starts at
    /// snapshot offset 160.
    /// </summary>
    public virtual string Views_graf
    {
        get
        {
            return _views_graf;
        }
        set
        {
            _views_graf=value;
            _isDirty=true;
            if(value == null)
            {
                SetNull(Fields.Views_graf);
            }
            else
            {
                UnsetNull(Fields.Views_graf);
            }
        }
    }
    /// <summary>
    /// First of five consecutive longs ending with Puntos_puzzle_edicion, at snapshot offsets
    /// 160–199 when all strings are null.
    /// </summary>
    public virtual long Video_effects
    {
        get
        {
            return _video_effects;
        }
        set
        {
            _video_effects=value;
            _isDirty=true;
            UnsetNull(Fields.Video_effects);
        }
    }
    public virtual long Audio_effects
    {
        get
        {
            return _audio_effects;
        }
        set
        {
            _audio_effects=value;
            _isDirty=true;
            UnsetNull(Fields.Audio_effects);
        }
    }
    public virtual long Num_clips
    {
        get
        {
            return _num_clips;
        }
        set
        {
            _num_clips=value;
            _isDirty=true;
            UnsetNull(Fields.Num_clips);
        }
    }
    public virtual long Id_group_pc
    {
        get
        {
            return _id_group_pc;
        }
        set
        {
            _id_group_pc=value;
            _isDirty=true;
            UnsetNull(Fields.Id_group_pc);
        }
    }
    /// <summary>
    /// Long at snapshot offset 192 with all strings null; it closes the five-long run started by
    /// Video_effects.
    /// </summary>
    public virtual long Puntos_puzzle_edicion
    {
        get
        {
            return _puntos_puzzle_edicion;
        }
        set
        {
            _puntos_puzzle_edicion=value;
            _isDirty=true;
            UnsetNull(Fields.Puntos_puzzle_edicion);
        }
    }
    /// <summary>
    /// A single float between two long runs, at snapshot offset 200 when all strings are null.
    /// </summary>
    public virtual float Virality
    {
        get
        {
            return _virality;
        }
        set
        {
            _virality=value;
            _isDirty=true;
            UnsetNull(Fields.Virality);
        }
    }
    /// <summary>
    /// Long at snapshot offset 204; Starting_trending_2 follows at 212.
    /// </summary>
    public virtual long Starting_trending_1
    {
        get
        {
            return _starting_trending_1;
        }
        set
        {
            _starting_trending_1=value;
            _isDirty=true;
            UnsetNull(Fields.Starting_trending_1);
        }
    }
    public virtual long Starting_trending_2
    {
        get
        {
            return _starting_trending_2;
        }
        set
        {
            _starting_trending_2=value;
            _isDirty=true;
            UnsetNull(Fields.Starting_trending_2);
        }
    }
    /// <summary>
    /// Float, sitting between the longs Starting_trending_2 and Last_subscribers_views; 4 bytes at
    /// snapshot offset 220 when strings are null.
    /// </summary>
    public virtual float Trending_video_type
    {
        get
        {
            return _trending_video_type;
        }
        set
        {
            _trending_video_type=value;
            _isDirty=true;
            UnsetNull(Fields.Trending_video_type);
        }
    }
    /// <summary>
    /// Long at snapshot offset 224 with all strings null.
    /// </summary>
    public virtual long Last_subscribers_views
    {
        get
        {
            return _last_subscribers_views;
        }
        set
        {
            _last_subscribers_views=value;
            _isDirty=true;
            UnsetNull(Fields.Last_subscribers_views);
        }
    }
    /// <summary>
    /// First of six consecutive floats through Target_adequation, at snapshot offsets 232–255 when
    /// strings are null.
    /// </summary>
    public virtual float Promo_factor
    {
        get
        {
            return _promo_factor;
        }
        set
        {
            _promo_factor=value;
            _isDirty=true;
            UnsetNull(Fields.Promo_factor);
        }
    }
    public virtual float Target_knowledge_entertainment
    {
        get
        {
            return _target_knowledge_entertainment;
        }
        set
        {
            _target_knowledge_entertainment=value;
            _isDirty=true;
            UnsetNull(Fields.Target_knowledge_entertainment);
        }
    }
    public virtual float Target_serious_humour
    {
        get
        {
            return _target_serious_humour;
        }
        set
        {
            _target_serious_humour=value;
            _isDirty=true;
            UnsetNull(Fields.Target_serious_humour);
        }
    }
    public virtual float Target_age
    {
        get
        {
            return _target_age;
        }
        set
        {
            _target_age=value;
            _isDirty=true;
            UnsetNull(Fields.Target_age);
        }
    }
    public virtual float Target_sex
    {
        get
        {
            return _target_sex;
        }
        set
        {
            _target_sex=value;
            _isDirty=true;
            UnsetNull(Fields.Target_sex);
        }
    }
    public virtual float Target_adequation
    {
        get
        {
            return _target_adequation;
        }
        set
        {
            _target_adequation=value;
            _isDirty=true;
            UnsetNull(Fields.Target_adequation);
        }
    }
    /// <summary>
    /// First of five consecutive longs through Render_points, at snapshot offsets 256–295 when
    /// strings are null.
    /// </summary>
    public virtual long Cam_resolution
    {
        get
        {
            return _cam_resolution;
        }
        set
        {
            _cam_resolution=value;
            _isDirty=true;
            UnsetNull(Fields.Cam_resolution);
        }
    }
    public virtual long Mic_filter
    {
        get
        {
            return _mic_filter;
        }
        set
        {
            _mic_filter=value;
            _isDirty=true;
            UnsetNull(Fields.Mic_filter);
        }
    }
    public virtual long Mic_recording
    {
        get
        {
            return _mic_recording;
        }
        set
        {
            _mic_recording=value;
            _isDirty=true;
            UnsetNull(Fields.Mic_recording);
        }
    }
    /// <summary>
    /// Long at snapshot offset 280 with all strings null.
    /// </summary>
    public virtual long Energy_points
    {
        get
        {
            return _energy_points;
        }
        set
        {
            _energy_points=value;
            _isDirty=true;
            UnsetNull(Fields.Energy_points);
        }
    }
    public virtual long Render_points
    {
        get
        {
            return _render_points;
        }
        set
        {
            _render_points=value;
            _isDirty=true;
            UnsetNull(Fields.Render_points);
        }
    }
    /// <summary>
    /// First of seven consecutive floats through Interest, at snapshot offsets 296–323 when strings
    /// are null.
    /// </summary>
    public virtual float Total_score_contents
    {
        get
        {
            return _total_score_contents;
        }
        set
        {
            _total_score_contents=value;
            _isDirty=true;
            UnsetNull(Fields.Total_score_contents);
        }
    }
    public virtual float Total_score_quality
    {
        get
        {
            return _total_score_quality;
        }
        set
        {
            _total_score_quality=value;
            _isDirty=true;
            UnsetNull(Fields.Total_score_quality);
        }
    }
    public virtual float Total_score_edition
    {
        get
        {
            return _total_score_edition;
        }
        set
        {
            _total_score_edition=value;
            _isDirty=true;
            UnsetNull(Fields.Total_score_edition);
        }
    }
    public virtual float Rendered_time
    {
        get
        {
            return _rendered_time;
        }
        set
        {
            _rendered_time=value;
            _isDirty=true;
            UnsetNull(Fields.Rendered_time);
        }
    }
    public virtual float Uploaded_time
    {
        get
        {
            return _uploaded_time;
        }
        set
        {
            _uploaded_time=value;
            _isDirty=true;
            UnsetNull(Fields.Uploaded_time);
        }
    }
    /// <summary>
    /// Float at snapshot offset 316 with all strings null.
    /// </summary>
    public virtual float Money_crowdfunding
    {
        get
        {
            return _money_crowdfunding;
        }
        set
        {
            _money_crowdfunding=value;
            _isDirty=true;
            UnsetNull(Fields.Money_crowdfunding);
        }
    }
    public virtual float Interest
    {
        get
        {
            return _interest;
        }
        set
        {
            _interest=value;
            _isDirty=true;
            UnsetNull(Fields.Interest);
        }
    }
    /// <summary>
    /// First of the final nine longs through Scene, at snapshot offsets 324–395 when strings are
    /// null.
    /// </summary>
    public virtual long Automatic
    {
        get
        {
            return _automatic;
        }
        set
        {
            _automatic=value;
            _isDirty=true;
            UnsetNull(Fields.Automatic);
        }
    }
    public virtual long Publish_asap
    {
        get
        {
            return _publish_asap;
        }
        set
        {
            _publish_asap=value;
            _isDirty=true;
            UnsetNull(Fields.Publish_asap);
        }
    }
    public virtual long Copyright
    {
        get
        {
            return _copyright;
        }
        set
        {
            _copyright=value;
            _isDirty=true;
            UnsetNull(Fields.Copyright);
        }
    }
    public virtual long Strike
    {
        get
        {
            return _strike;
        }
        set
        {
            _strike=value;
            _isDirty=true;
            UnsetNull(Fields.Strike);
        }
    }
    public virtual long Strike_fixed
    {
        get
        {
            return _strike_fixed;
        }
        set
        {
            _strike_fixed=value;
            _isDirty=true;
            UnsetNull(Fields.Strike_fixed);
        }
    }
    public virtual long Views_organic
    {
        get
        {
            return _views_organic;
        }
        set
        {
            _views_organic=value;
            _isDirty=true;
            UnsetNull(Fields.Views_organic);
        }
    }
    /// <summary>
    /// The table column and Get's literal are both spelled views_subcribers; the two must stay in
    /// step with _internalNameDictionary.
    /// </summary>
    public virtual long Views_subcribers
    {
        get
        {
            return _views_subcribers;
        }
        set
        {
            _views_subcribers=value;
            _isDirty=true;
            UnsetNull(Fields.Views_subcribers);
        }
    }
    public virtual long Id_interviewed
    {
        get
        {
            return _id_interviewed;
        }
        set
        {
            _id_interviewed=value;
            _isDirty=true;
            UnsetNull(Fields.Id_interviewed);
        }
    }
    /// <summary>
    /// Last long in the snapshot, bytes 388–395 with all strings null.
    /// </summary>
    public virtual long Scene
    {
        get
        {
            return _scene;
        }
        set
        {
            _scene=value;
            _isDirty=true;
            UnsetNull(Fields.Scene);
        }
    }
    /// <summary>
    /// Stored as a float, not a date type. Fill converts it with Convert.ToSingle and Get unboxes
    /// it as float; snapshot offset 396.
    /// </summary>
    public virtual float Publish_date
    {
        get
        {
            return _publish_date;
        }
        set
        {
            _publish_date=value;
            _isDirty=true;
            UnsetNull(Fields.Publish_date);
        }
    }
    public virtual float Absolute_score
    {
        get
        {
            return _absolute_score;
        }
        set
        {
            _absolute_score=value;
            _isDirty=true;
            UnsetNull(Fields.Absolute_score);
        }
    }
    /// <summary>
    /// Last field in both loaders and in the snapshot; its 4 bytes at offset 404 end the 408-byte
    /// fixed part.
    /// </summary>
    public virtual float Percent_score
    {
        get
        {
            return _percent_score;
        }
        set
        {
            _percent_score=value;
            _isDirty=true;
            UnsetNull(Fields.Percent_score);
        }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Copies each mapped column from a DataRow, in the same column order as Get. A column missing
    /// from the row's table makes the object read-only and flags the field null. DBNull flags the
    /// field null. Any other value goes through the setter. It never throws for a missing row and
    /// does not clear _isDirty. Example: a row from SELECT id, title marks the object read-only and
    /// leaves 68 fields null.
    /// </summary>
    protected void Fill(System.Data.DataRow dr)
    {
        if(HasField(_internalNameDictionary[Fields.Id],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id]] == System.DBNull.Value) SetNull(Fields.Id);
            else
            {
                // Unboxing cast: the row must hold a boxed Int64 here, or InvalidCastException is
                // thrown; all long columns below follow this rule.
                Id = ((long)dr[_internalNameDictionary[Fields.Id]]);
                UnsetNull(Fields.Id);
            }
        }
        else
        {
            // Without an id column the row cannot be identified; like any missing column, this
            // makes the object read-only.
            _isReadOnly = true;
            SetNull(Fields.Id);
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
        if(HasField(_internalNameDictionary[Fields.Id_channel],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_channel]] == System.DBNull.Value) SetNull(Fields.Id_channel);
            else
            {
                Id_channel = ((long)dr[_internalNameDictionary[Fields.Id_channel]]);
                UnsetNull(Fields.Id_channel);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_channel);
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
        if(HasField(_internalNameDictionary[Fields.Video_type],dr))
        {
            if(dr[_internalNameDictionary[Fields.Video_type]] == System.DBNull.Value) SetNull(Fields.Video_type);
            else
            {
                Video_type = ((long)dr[_internalNameDictionary[Fields.Video_type]]);
                UnsetNull(Fields.Video_type);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Video_type);
        }
        if(HasField(_internalNameDictionary[Fields.Title],dr))
        {
            if(dr[_internalNameDictionary[Fields.Title]] == System.DBNull.Value) SetNull(Fields.Title);
            else
            {
                // Strings are unboxed with (string); the DBNull test above has already filtered
                // out null values.
                Title = (string)dr[_internalNameDictionary[Fields.Title]];
                // Trailing whitespace is trimmed on load, through a second setter call, so the
                // in-memory title can be shorter than the stored text.
                Title = Title.TrimEnd();
                UnsetNull(Fields.Title);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Title);
        }
        if(HasField(_internalNameDictionary[Fields.Status],dr))
        {
            if(dr[_internalNameDictionary[Fields.Status]] == System.DBNull.Value) SetNull(Fields.Status);
            else
            {
                Status = ((long)dr[_internalNameDictionary[Fields.Status]]);
                UnsetNull(Fields.Status);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Status);
        }
        if(HasField(_internalNameDictionary[Fields.Views],dr))
        {
            if(dr[_internalNameDictionary[Fields.Views]] == System.DBNull.Value) SetNull(Fields.Views);
            else
            {
                Views = ((long)dr[_internalNameDictionary[Fields.Views]]);
                UnsetNull(Fields.Views);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Views);
        }
        if(HasField(_internalNameDictionary[Fields.Subscribers],dr))
        {
            if(dr[_internalNameDictionary[Fields.Subscribers]] == System.DBNull.Value) SetNull(Fields.Subscribers);
            else
            {
                Subscribers = ((long)dr[_internalNameDictionary[Fields.Subscribers]]);
                UnsetNull(Fields.Subscribers);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Subscribers);
        }
        if(HasField(_internalNameDictionary[Fields.Likes],dr))
        {
            if(dr[_internalNameDictionary[Fields.Likes]] == System.DBNull.Value) SetNull(Fields.Likes);
            else
            {
                Likes = ((long)dr[_internalNameDictionary[Fields.Likes]]);
                UnsetNull(Fields.Likes);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Likes);
        }
        if(HasField(_internalNameDictionary[Fields.Dislikes],dr))
        {
            if(dr[_internalNameDictionary[Fields.Dislikes]] == System.DBNull.Value) SetNull(Fields.Dislikes);
            else
            {
                Dislikes = ((long)dr[_internalNameDictionary[Fields.Dislikes]]);
                UnsetNull(Fields.Dislikes);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Dislikes);
        }
        if(HasField(_internalNameDictionary[Fields.Extra_id],dr))
        {
            if(dr[_internalNameDictionary[Fields.Extra_id]] == System.DBNull.Value) SetNull(Fields.Extra_id);
            else
            {
                Extra_id = ((long)dr[_internalNameDictionary[Fields.Extra_id]]);
                UnsetNull(Fields.Extra_id);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Extra_id);
        }
        if(HasField(_internalNameDictionary[Fields.Channel_type],dr))
        {
            if(dr[_internalNameDictionary[Fields.Channel_type]] == System.DBNull.Value) SetNull(Fields.Channel_type);
            else
            {
                Channel_type = ((long)dr[_internalNameDictionary[Fields.Channel_type]]);
                UnsetNull(Fields.Channel_type);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Channel_type);
        }
        if(HasField(_internalNameDictionary[Fields.Money],dr))
        {
            if(dr[_internalNameDictionary[Fields.Money]] == System.DBNull.Value) SetNull(Fields.Money);
            else
            {
                // Float columns go through Convert.ToSingle, which accepts a boxed double or any
                // other IConvertible and narrows it to float.
                Money = Convert.ToSingle(dr[_internalNameDictionary[Fields.Money]]);
                UnsetNull(Fields.Money);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Money);
        }
        if(HasField(_internalNameDictionary[Fields.Score_script],dr))
        {
            if(dr[_internalNameDictionary[Fields.Score_script]] == System.DBNull.Value) SetNull(Fields.Score_script);
            else
            {
                Score_script = Convert.ToSingle(dr[_internalNameDictionary[Fields.Score_script]]);
                UnsetNull(Fields.Score_script);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Score_script);
        }
        if(HasField(_internalNameDictionary[Fields.Score_acting],dr))
        {
            if(dr[_internalNameDictionary[Fields.Score_acting]] == System.DBNull.Value) SetNull(Fields.Score_acting);
            else
            {
                Score_acting = Convert.ToSingle(dr[_internalNameDictionary[Fields.Score_acting]]);
                UnsetNull(Fields.Score_acting);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Score_acting);
        }
        if(HasField(_internalNameDictionary[Fields.Score_audio],dr))
        {
            if(dr[_internalNameDictionary[Fields.Score_audio]] == System.DBNull.Value) SetNull(Fields.Score_audio);
            else
            {
                Score_audio = Convert.ToSingle(dr[_internalNameDictionary[Fields.Score_audio]]);
                UnsetNull(Fields.Score_audio);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Score_audio);
        }
        if(HasField(_internalNameDictionary[Fields.Score_video],dr))
        {
            if(dr[_internalNameDictionary[Fields.Score_video]] == System.DBNull.Value) SetNull(Fields.Score_video);
            else
            {
                Score_video = Convert.ToSingle(dr[_internalNameDictionary[Fields.Score_video]]);
                UnsetNull(Fields.Score_video);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Score_video);
        }
        if(HasField(_internalNameDictionary[Fields.Score_edition],dr))
        {
            if(dr[_internalNameDictionary[Fields.Score_edition]] == System.DBNull.Value) SetNull(Fields.Score_edition);
            else
            {
                Score_edition = Convert.ToSingle(dr[_internalNameDictionary[Fields.Score_edition]]);
                UnsetNull(Fields.Score_edition);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Score_edition);
        }
        if(HasField(_internalNameDictionary[Fields.Render_time],dr))
        {
            if(dr[_internalNameDictionary[Fields.Render_time]] == System.DBNull.Value) SetNull(Fields.Render_time);
            else
            {
                Render_time = Convert.ToSingle(dr[_internalNameDictionary[Fields.Render_time]]);
                UnsetNull(Fields.Render_time);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Render_time);
        }
        if(HasField(_internalNameDictionary[Fields.Upload_time],dr))
        {
            if(dr[_internalNameDictionary[Fields.Upload_time]] == System.DBNull.Value) SetNull(Fields.Upload_time);
            else
            {
                Upload_time = Convert.ToSingle(dr[_internalNameDictionary[Fields.Upload_time]]);
                UnsetNull(Fields.Upload_time);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Upload_time);
        }
        if(HasField(_internalNameDictionary[Fields.Published_time],dr))
        {
            if(dr[_internalNameDictionary[Fields.Published_time]] == System.DBNull.Value) SetNull(Fields.Published_time);
            else
            {
                Published_time = Convert.ToSingle(dr[_internalNameDictionary[Fields.Published_time]]);
                UnsetNull(Fields.Published_time);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Published_time);
        }
        if(HasField(_internalNameDictionary[Fields.Start_phase_time],dr))
        {
            if(dr[_internalNameDictionary[Fields.Start_phase_time]] == System.DBNull.Value) SetNull(Fields.Start_phase_time);
            else
            {
                Start_phase_time = Convert.ToSingle(dr[_internalNameDictionary[Fields.Start_phase_time]]);
                UnsetNull(Fields.Start_phase_time);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Start_phase_time);
        }
        if(HasField(_internalNameDictionary[Fields.Subscribers_views],dr))
        {
            if(dr[_internalNameDictionary[Fields.Subscribers_views]] == System.DBNull.Value) SetNull(Fields.Subscribers_views);
            else
            {
                Subscribers_views = Convert.ToSingle(dr[_internalNameDictionary[Fields.Subscribers_views]]);
                UnsetNull(Fields.Subscribers_views);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Subscribers_views);
        }
        if(HasField(_internalNameDictionary[Fields.Like_ratio_external_factor],dr))
        {
            if(dr[_internalNameDictionary[Fields.Like_ratio_external_factor]] == System.DBNull.Value) SetNull(Fields.Like_ratio_external_factor);
            else
            {
                Like_ratio_external_factor = Convert.ToSingle(dr[_internalNameDictionary[Fields.Like_ratio_external_factor]]);
                UnsetNull(Fields.Like_ratio_external_factor);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Like_ratio_external_factor);
        }
        if(HasField(_internalNameDictionary[Fields.Like_ratio],dr))
        {
            if(dr[_internalNameDictionary[Fields.Like_ratio]] == System.DBNull.Value) SetNull(Fields.Like_ratio);
            else
            {
                Like_ratio = Convert.ToSingle(dr[_internalNameDictionary[Fields.Like_ratio]]);
                UnsetNull(Fields.Like_ratio);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Like_ratio);
        }
        if(HasField(_internalNameDictionary[Fields.Video_age],dr))
        {
            if(dr[_internalNameDictionary[Fields.Video_age]] == System.DBNull.Value) SetNull(Fields.Video_age);
            else
            {
                Video_age = Convert.ToSingle(dr[_internalNameDictionary[Fields.Video_age]]);
                UnsetNull(Fields.Video_age);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Video_age);
        }
        if(HasField(_internalNameDictionary[Fields.Last_total_views],dr))
        {
            if(dr[_internalNameDictionary[Fields.Last_total_views]] == System.DBNull.Value) SetNull(Fields.Last_total_views);
            else
            {
                Last_total_views = ((long)dr[_internalNameDictionary[Fields.Last_total_views]]);
                UnsetNull(Fields.Last_total_views);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Last_total_views);
        }
        if(HasField(_internalNameDictionary[Fields.Progress_values],dr))
        {
            if(dr[_internalNameDictionary[Fields.Progress_values]] == System.DBNull.Value) SetNull(Fields.Progress_values);
            else
            {
                Progress_values = (string)dr[_internalNameDictionary[Fields.Progress_values]];
                // Same trailing-whitespace trim as Title, here and for Views_graf below.
                Progress_values = Progress_values.TrimEnd();
                UnsetNull(Fields.Progress_values);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Progress_values);
        }
        if(HasField(_internalNameDictionary[Fields.Views_graf],dr))
        {
            if(dr[_internalNameDictionary[Fields.Views_graf]] == System.DBNull.Value) SetNull(Fields.Views_graf);
            else
            {
                Views_graf = (string)dr[_internalNameDictionary[Fields.Views_graf]];
                Views_graf = Views_graf.TrimEnd();
                UnsetNull(Fields.Views_graf);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Views_graf);
        }
        if(HasField(_internalNameDictionary[Fields.Video_effects],dr))
        {
            if(dr[_internalNameDictionary[Fields.Video_effects]] == System.DBNull.Value) SetNull(Fields.Video_effects);
            else
            {
                Video_effects = ((long)dr[_internalNameDictionary[Fields.Video_effects]]);
                UnsetNull(Fields.Video_effects);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Video_effects);
        }
        if(HasField(_internalNameDictionary[Fields.Audio_effects],dr))
        {
            if(dr[_internalNameDictionary[Fields.Audio_effects]] == System.DBNull.Value) SetNull(Fields.Audio_effects);
            else
            {
                Audio_effects = ((long)dr[_internalNameDictionary[Fields.Audio_effects]]);
                UnsetNull(Fields.Audio_effects);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Audio_effects);
        }
        if(HasField(_internalNameDictionary[Fields.Num_clips],dr))
        {
            if(dr[_internalNameDictionary[Fields.Num_clips]] == System.DBNull.Value) SetNull(Fields.Num_clips);
            else
            {
                Num_clips = ((long)dr[_internalNameDictionary[Fields.Num_clips]]);
                UnsetNull(Fields.Num_clips);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Num_clips);
        }
        if(HasField(_internalNameDictionary[Fields.Id_group_pc],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_group_pc]] == System.DBNull.Value) SetNull(Fields.Id_group_pc);
            else
            {
                Id_group_pc = ((long)dr[_internalNameDictionary[Fields.Id_group_pc]]);
                UnsetNull(Fields.Id_group_pc);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_group_pc);
        }
        if(HasField(_internalNameDictionary[Fields.Puntos_puzzle_edicion],dr))
        {
            if(dr[_internalNameDictionary[Fields.Puntos_puzzle_edicion]] == System.DBNull.Value) SetNull(Fields.Puntos_puzzle_edicion);
            else
            {
                Puntos_puzzle_edicion = ((long)dr[_internalNameDictionary[Fields.Puntos_puzzle_edicion]]);
                UnsetNull(Fields.Puntos_puzzle_edicion);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Puntos_puzzle_edicion);
        }
        if(HasField(_internalNameDictionary[Fields.Virality],dr))
        {
            if(dr[_internalNameDictionary[Fields.Virality]] == System.DBNull.Value) SetNull(Fields.Virality);
            else
            {
                Virality = Convert.ToSingle(dr[_internalNameDictionary[Fields.Virality]]);
                UnsetNull(Fields.Virality);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Virality);
        }
        if(HasField(_internalNameDictionary[Fields.Starting_trending_1],dr))
        {
            if(dr[_internalNameDictionary[Fields.Starting_trending_1]] == System.DBNull.Value) SetNull(Fields.Starting_trending_1);
            else
            {
                Starting_trending_1 = ((long)dr[_internalNameDictionary[Fields.Starting_trending_1]]);
                UnsetNull(Fields.Starting_trending_1);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Starting_trending_1);
        }
        if(HasField(_internalNameDictionary[Fields.Starting_trending_2],dr))
        {
            if(dr[_internalNameDictionary[Fields.Starting_trending_2]] == System.DBNull.Value) SetNull(Fields.Starting_trending_2);
            else
            {
                Starting_trending_2 = ((long)dr[_internalNameDictionary[Fields.Starting_trending_2]]);
                UnsetNull(Fields.Starting_trending_2);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Starting_trending_2);
        }
        if(HasField(_internalNameDictionary[Fields.Trending_video_type],dr))
        {
            if(dr[_internalNameDictionary[Fields.Trending_video_type]] == System.DBNull.Value) SetNull(Fields.Trending_video_type);
            else
            {
                Trending_video_type = Convert.ToSingle(dr[_internalNameDictionary[Fields.Trending_video_type]]);
                UnsetNull(Fields.Trending_video_type);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Trending_video_type);
        }
        if(HasField(_internalNameDictionary[Fields.Last_subscribers_views],dr))
        {
            if(dr[_internalNameDictionary[Fields.Last_subscribers_views]] == System.DBNull.Value) SetNull(Fields.Last_subscribers_views);
            else
            {
                Last_subscribers_views = ((long)dr[_internalNameDictionary[Fields.Last_subscribers_views]]);
                UnsetNull(Fields.Last_subscribers_views);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Last_subscribers_views);
        }
        if(HasField(_internalNameDictionary[Fields.Promo_factor],dr))
        {
            if(dr[_internalNameDictionary[Fields.Promo_factor]] == System.DBNull.Value) SetNull(Fields.Promo_factor);
            else
            {
                Promo_factor = Convert.ToSingle(dr[_internalNameDictionary[Fields.Promo_factor]]);
                UnsetNull(Fields.Promo_factor);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Promo_factor);
        }
        if(HasField(_internalNameDictionary[Fields.Target_knowledge_entertainment],dr))
        {
            if(dr[_internalNameDictionary[Fields.Target_knowledge_entertainment]] == System.DBNull.Value) SetNull(Fields.Target_knowledge_entertainment);
            else
            {
                Target_knowledge_entertainment = Convert.ToSingle(dr[_internalNameDictionary[Fields.Target_knowledge_entertainment]]);
                UnsetNull(Fields.Target_knowledge_entertainment);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Target_knowledge_entertainment);
        }
        if(HasField(_internalNameDictionary[Fields.Target_serious_humour],dr))
        {
            if(dr[_internalNameDictionary[Fields.Target_serious_humour]] == System.DBNull.Value) SetNull(Fields.Target_serious_humour);
            else
            {
                Target_serious_humour = Convert.ToSingle(dr[_internalNameDictionary[Fields.Target_serious_humour]]);
                UnsetNull(Fields.Target_serious_humour);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Target_serious_humour);
        }
        if(HasField(_internalNameDictionary[Fields.Target_age],dr))
        {
            if(dr[_internalNameDictionary[Fields.Target_age]] == System.DBNull.Value) SetNull(Fields.Target_age);
            else
            {
                Target_age = Convert.ToSingle(dr[_internalNameDictionary[Fields.Target_age]]);
                UnsetNull(Fields.Target_age);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Target_age);
        }
        if(HasField(_internalNameDictionary[Fields.Target_sex],dr))
        {
            if(dr[_internalNameDictionary[Fields.Target_sex]] == System.DBNull.Value) SetNull(Fields.Target_sex);
            else
            {
                Target_sex = Convert.ToSingle(dr[_internalNameDictionary[Fields.Target_sex]]);
                UnsetNull(Fields.Target_sex);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Target_sex);
        }
        if(HasField(_internalNameDictionary[Fields.Target_adequation],dr))
        {
            if(dr[_internalNameDictionary[Fields.Target_adequation]] == System.DBNull.Value) SetNull(Fields.Target_adequation);
            else
            {
                Target_adequation = Convert.ToSingle(dr[_internalNameDictionary[Fields.Target_adequation]]);
                UnsetNull(Fields.Target_adequation);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Target_adequation);
        }
        if(HasField(_internalNameDictionary[Fields.Cam_resolution],dr))
        {
            if(dr[_internalNameDictionary[Fields.Cam_resolution]] == System.DBNull.Value) SetNull(Fields.Cam_resolution);
            else
            {
                Cam_resolution = ((long)dr[_internalNameDictionary[Fields.Cam_resolution]]);
                UnsetNull(Fields.Cam_resolution);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Cam_resolution);
        }
        if(HasField(_internalNameDictionary[Fields.Mic_filter],dr))
        {
            if(dr[_internalNameDictionary[Fields.Mic_filter]] == System.DBNull.Value) SetNull(Fields.Mic_filter);
            else
            {
                Mic_filter = ((long)dr[_internalNameDictionary[Fields.Mic_filter]]);
                UnsetNull(Fields.Mic_filter);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Mic_filter);
        }
        if(HasField(_internalNameDictionary[Fields.Mic_recording],dr))
        {
            if(dr[_internalNameDictionary[Fields.Mic_recording]] == System.DBNull.Value) SetNull(Fields.Mic_recording);
            else
            {
                Mic_recording = ((long)dr[_internalNameDictionary[Fields.Mic_recording]]);
                UnsetNull(Fields.Mic_recording);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Mic_recording);
        }
        if(HasField(_internalNameDictionary[Fields.Energy_points],dr))
        {
            if(dr[_internalNameDictionary[Fields.Energy_points]] == System.DBNull.Value) SetNull(Fields.Energy_points);
            else
            {
                Energy_points = ((long)dr[_internalNameDictionary[Fields.Energy_points]]);
                UnsetNull(Fields.Energy_points);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Energy_points);
        }
        if(HasField(_internalNameDictionary[Fields.Render_points],dr))
        {
            if(dr[_internalNameDictionary[Fields.Render_points]] == System.DBNull.Value) SetNull(Fields.Render_points);
            else
            {
                Render_points = ((long)dr[_internalNameDictionary[Fields.Render_points]]);
                UnsetNull(Fields.Render_points);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Render_points);
        }
        if(HasField(_internalNameDictionary[Fields.Total_score_contents],dr))
        {
            if(dr[_internalNameDictionary[Fields.Total_score_contents]] == System.DBNull.Value) SetNull(Fields.Total_score_contents);
            else
            {
                Total_score_contents = Convert.ToSingle(dr[_internalNameDictionary[Fields.Total_score_contents]]);
                UnsetNull(Fields.Total_score_contents);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Total_score_contents);
        }
        if(HasField(_internalNameDictionary[Fields.Total_score_quality],dr))
        {
            if(dr[_internalNameDictionary[Fields.Total_score_quality]] == System.DBNull.Value) SetNull(Fields.Total_score_quality);
            else
            {
                Total_score_quality = Convert.ToSingle(dr[_internalNameDictionary[Fields.Total_score_quality]]);
                UnsetNull(Fields.Total_score_quality);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Total_score_quality);
        }
        if(HasField(_internalNameDictionary[Fields.Total_score_edition],dr))
        {
            if(dr[_internalNameDictionary[Fields.Total_score_edition]] == System.DBNull.Value) SetNull(Fields.Total_score_edition);
            else
            {
                Total_score_edition = Convert.ToSingle(dr[_internalNameDictionary[Fields.Total_score_edition]]);
                UnsetNull(Fields.Total_score_edition);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Total_score_edition);
        }
        if(HasField(_internalNameDictionary[Fields.Rendered_time],dr))
        {
            if(dr[_internalNameDictionary[Fields.Rendered_time]] == System.DBNull.Value) SetNull(Fields.Rendered_time);
            else
            {
                Rendered_time = Convert.ToSingle(dr[_internalNameDictionary[Fields.Rendered_time]]);
                UnsetNull(Fields.Rendered_time);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Rendered_time);
        }
        if(HasField(_internalNameDictionary[Fields.Uploaded_time],dr))
        {
            if(dr[_internalNameDictionary[Fields.Uploaded_time]] == System.DBNull.Value) SetNull(Fields.Uploaded_time);
            else
            {
                Uploaded_time = Convert.ToSingle(dr[_internalNameDictionary[Fields.Uploaded_time]]);
                UnsetNull(Fields.Uploaded_time);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Uploaded_time);
        }
        if(HasField(_internalNameDictionary[Fields.Money_crowdfunding],dr))
        {
            if(dr[_internalNameDictionary[Fields.Money_crowdfunding]] == System.DBNull.Value) SetNull(Fields.Money_crowdfunding);
            else
            {
                Money_crowdfunding = Convert.ToSingle(dr[_internalNameDictionary[Fields.Money_crowdfunding]]);
                UnsetNull(Fields.Money_crowdfunding);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Money_crowdfunding);
        }
        if(HasField(_internalNameDictionary[Fields.Interest],dr))
        {
            if(dr[_internalNameDictionary[Fields.Interest]] == System.DBNull.Value) SetNull(Fields.Interest);
            else
            {
                Interest = Convert.ToSingle(dr[_internalNameDictionary[Fields.Interest]]);
                UnsetNull(Fields.Interest);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Interest);
        }
        if(HasField(_internalNameDictionary[Fields.Automatic],dr))
        {
            if(dr[_internalNameDictionary[Fields.Automatic]] == System.DBNull.Value) SetNull(Fields.Automatic);
            else
            {
                Automatic = ((long)dr[_internalNameDictionary[Fields.Automatic]]);
                UnsetNull(Fields.Automatic);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Automatic);
        }
        if(HasField(_internalNameDictionary[Fields.Publish_asap],dr))
        {
            if(dr[_internalNameDictionary[Fields.Publish_asap]] == System.DBNull.Value) SetNull(Fields.Publish_asap);
            else
            {
                Publish_asap = ((long)dr[_internalNameDictionary[Fields.Publish_asap]]);
                UnsetNull(Fields.Publish_asap);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Publish_asap);
        }
        if(HasField(_internalNameDictionary[Fields.Copyright],dr))
        {
            if(dr[_internalNameDictionary[Fields.Copyright]] == System.DBNull.Value) SetNull(Fields.Copyright);
            else
            {
                Copyright = ((long)dr[_internalNameDictionary[Fields.Copyright]]);
                UnsetNull(Fields.Copyright);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Copyright);
        }
        if(HasField(_internalNameDictionary[Fields.Strike],dr))
        {
            if(dr[_internalNameDictionary[Fields.Strike]] == System.DBNull.Value) SetNull(Fields.Strike);
            else
            {
                Strike = ((long)dr[_internalNameDictionary[Fields.Strike]]);
                UnsetNull(Fields.Strike);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Strike);
        }
        if(HasField(_internalNameDictionary[Fields.Strike_fixed],dr))
        {
            if(dr[_internalNameDictionary[Fields.Strike_fixed]] == System.DBNull.Value) SetNull(Fields.Strike_fixed);
            else
            {
                Strike_fixed = ((long)dr[_internalNameDictionary[Fields.Strike_fixed]]);
                UnsetNull(Fields.Strike_fixed);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Strike_fixed);
        }
        if(HasField(_internalNameDictionary[Fields.Views_organic],dr))
        {
            if(dr[_internalNameDictionary[Fields.Views_organic]] == System.DBNull.Value) SetNull(Fields.Views_organic);
            else
            {
                Views_organic = ((long)dr[_internalNameDictionary[Fields.Views_organic]]);
                UnsetNull(Fields.Views_organic);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Views_organic);
        }
        if(HasField(_internalNameDictionary[Fields.Views_subcribers],dr))
        {
            if(dr[_internalNameDictionary[Fields.Views_subcribers]] == System.DBNull.Value) SetNull(Fields.Views_subcribers);
            else
            {
                Views_subcribers = ((long)dr[_internalNameDictionary[Fields.Views_subcribers]]);
                UnsetNull(Fields.Views_subcribers);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Views_subcribers);
        }
        if(HasField(_internalNameDictionary[Fields.Id_interviewed],dr))
        {
            if(dr[_internalNameDictionary[Fields.Id_interviewed]] == System.DBNull.Value) SetNull(Fields.Id_interviewed);
            else
            {
                Id_interviewed = ((long)dr[_internalNameDictionary[Fields.Id_interviewed]]);
                UnsetNull(Fields.Id_interviewed);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Id_interviewed);
        }
        if(HasField(_internalNameDictionary[Fields.Scene],dr))
        {
            if(dr[_internalNameDictionary[Fields.Scene]] == System.DBNull.Value) SetNull(Fields.Scene);
            else
            {
                Scene = ((long)dr[_internalNameDictionary[Fields.Scene]]);
                UnsetNull(Fields.Scene);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Scene);
        }
        if(HasField(_internalNameDictionary[Fields.Publish_date],dr))
        {
            if(dr[_internalNameDictionary[Fields.Publish_date]] == System.DBNull.Value) SetNull(Fields.Publish_date);
            else
            {
                Publish_date = Convert.ToSingle(dr[_internalNameDictionary[Fields.Publish_date]]);
                UnsetNull(Fields.Publish_date);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Publish_date);
        }
        if(HasField(_internalNameDictionary[Fields.Absolute_score],dr))
        {
            if(dr[_internalNameDictionary[Fields.Absolute_score]] == System.DBNull.Value) SetNull(Fields.Absolute_score);
            else
            {
                Absolute_score = Convert.ToSingle(dr[_internalNameDictionary[Fields.Absolute_score]]);
                UnsetNull(Fields.Absolute_score);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Absolute_score);
        }
        if(HasField(_internalNameDictionary[Fields.Percent_score],dr))
        {
            if(dr[_internalNameDictionary[Fields.Percent_score]] == System.DBNull.Value) SetNull(Fields.Percent_score);
            else
            {
                Percent_score = Convert.ToSingle(dr[_internalNameDictionary[Fields.Percent_score]]);
                UnsetNull(Fields.Percent_score);
            }
        }
        else
        {
            _isReadOnly = true;
            SetNull(Fields.Percent_score);
        }
        // The snapshot is taken only after every column has been assigned, so it reflects the
        // loaded values. Under Ignore, _concurrencyArray is left as it was.
        if(_concurrency != ConcurrencyOptions.Ignore)
            _concurrencyArray = GetSerializedObject(this);
    }
    #endregion
    #region Nullable Fields
    /// <summary>
    /// Scans the reader's columns by exact, case-sensitive name. Get calls it once per column, so
    /// unselected columns fall into the null branch instead of reaching GetOrdinal.
    /// </summary>
    protected bool HasField(string fieldName, Mono.Data.Sqlite.SqliteDataReader reader)
    {
        for(int i=0;i<reader.FieldCount;i++)
            if(reader.GetName(i)==fieldName) return true;
        return false;
    }
    /// <summary>
    /// DataRow variant used by Fill. It asks the row's owning table, so it gives the same answer
    /// for every row of one query.
    /// </summary>
    protected bool HasField(string fieldName, System.Data.DataRow row)
    {
        return row.Table.Columns.Contains(fieldName);
    }
    /// <summary>
    /// Loads the row with the given id. A null or empty list selects every column; otherwise the
    /// selection is [id] plus the listed columns. Field values are read inside the reader loop, and
    /// _isDirty is cleared and the snapshot taken only after the loop, so both see the finished
    /// state.
    /// </summary>
    protected void Get(long id, List<Fields> fields)
    {
        string fieldString = "[id],";
        // Example: fields {Title, Views} gives "[id],[title],[views]," and TrimEnd drops the
        // trailing comma, yielding "[id],[title],[views]". A list that names Id itself puts [id]
        // in twice.
        fieldString = fields == null || fields.Count == 0
            ? "*"
            : fields.Aggregate(fieldString, (current, f) => current + "[" + _internalNameDictionary[f] + "],").TrimEnd(new[] {','});

        // The id is a long formatted into the text, so it always appears as a plain integer
        // literal.
        string strSQL = string.Format("SELECT {0} FROM [video] WHERE id={1}", fieldString, id);
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            cmd.Connection = cn;
            using(Mono.Data.Sqlite.SqliteDataReader reader = cmd.ExecuteReader())
            {
                // HasRows is checked before reading, so an unknown id throws
                // DAO.RowNotFoundException instead of leaving every field null.
                if(!reader.HasRows) throw new DAO.RowNotFoundException("video: Could not find row with id of " + id);
                while (reader.Read())
                {
                     // Read unconditionally under LayerGenPrimaryKey; the partial column list
                     // always starts with [id] so that this lookup succeeds.
                     Id = (long)(reader[LayerGenPrimaryKey]);
                     UnsetNull(Fields.Id);
                    // The || short-circuits. When the column was not selected, IsDBNull and
                    // GetOrdinal are never called, and the field is flagged null even if its
                    // stored value is not null. Every column below follows this pattern.
                    if(!HasField("id_savegame",reader) || reader.IsDBNull(reader.GetOrdinal("id_savegame"))) SetNull(Fields.Id_savegame);
                    else
                    {
                         Id_savegame = (long)(reader["id_savegame"]);
                         UnsetNull(Fields.Id_savegame);
                    }
                    if(!HasField("id_channel",reader) || reader.IsDBNull(reader.GetOrdinal("id_channel"))) SetNull(Fields.Id_channel);
                    else
                    {
                         Id_channel = (long)(reader["id_channel"]);
                         UnsetNull(Fields.Id_channel);
                    }
                    if(!HasField("id_youtuber",reader) || reader.IsDBNull(reader.GetOrdinal("id_youtuber"))) SetNull(Fields.Id_youtuber);
                    else
                    {
                         Id_youtuber = (long)(reader["id_youtuber"]);
                         UnsetNull(Fields.Id_youtuber);
                    }
                    if(!HasField("video_type",reader) || reader.IsDBNull(reader.GetOrdinal("video_type"))) SetNull(Fields.Video_type);
                    else
                    {
                         Video_type = (long)(reader["video_type"]);
                         UnsetNull(Fields.Video_type);
                    }
                    if(!HasField("title",reader) || reader.IsDBNull(reader.GetOrdinal("title"))) SetNull(Fields.Title);
                    else
                    {
                         Title = (string)(reader["title"]);
                         // Same trailing-whitespace trim as Fill, applied through a second setter
                         // call.
                         Title = Title.TrimEnd();
                         UnsetNull(Fields.Title);
                    }
                    if(!HasField("status",reader) || reader.IsDBNull(reader.GetOrdinal("status"))) SetNull(Fields.Status);
                    else
                    {
                         Status = (long)(reader["status"]);
                         UnsetNull(Fields.Status);
                    }
                    if(!HasField("views",reader) || reader.IsDBNull(reader.GetOrdinal("views"))) SetNull(Fields.Views);
                    else
                    {
                         Views = (long)(reader["views"]);
                         UnsetNull(Fields.Views);
                    }
                    if(!HasField("subscribers",reader) || reader.IsDBNull(reader.GetOrdinal("subscribers"))) SetNull(Fields.Subscribers);
                    else
                    {
                         Subscribers = (long)(reader["subscribers"]);
                         UnsetNull(Fields.Subscribers);
                    }
                    if(!HasField("likes",reader) || reader.IsDBNull(reader.GetOrdinal("likes"))) SetNull(Fields.Likes);
                    else
                    {
                         Likes = (long)(reader["likes"]);
                         UnsetNull(Fields.Likes);
                    }
                    if(!HasField("dislikes",reader) || reader.IsDBNull(reader.GetOrdinal("dislikes"))) SetNull(Fields.Dislikes);
                    else
                    {
                         Dislikes = (long)(reader["dislikes"]);
                         UnsetNull(Fields.Dislikes);
                    }
                    if(!HasField("extra_id",reader) || reader.IsDBNull(reader.GetOrdinal("extra_id"))) SetNull(Fields.Extra_id);
                    else
                    {
                         Extra_id = (long)(reader["extra_id"]);
                         UnsetNull(Fields.Extra_id);
                    }
                    if(!HasField("channel_type",reader) || reader.IsDBNull(reader.GetOrdinal("channel_type"))) SetNull(Fields.Channel_type);
                    else
                    {
                         Channel_type = (long)(reader["channel_type"]);
                         UnsetNull(Fields.Channel_type);
                    }
                    if(!HasField("money",reader) || reader.IsDBNull(reader.GetOrdinal("money"))) SetNull(Fields.Money);
                    else
                    {
                         Money = (float)(reader["money"]);
                         UnsetNull(Fields.Money);
                    }
                    if(!HasField("score_script",reader) || reader.IsDBNull(reader.GetOrdinal("score_script"))) SetNull(Fields.Score_script);
                    else
                    {
                         Score_script = (float)(reader["score_script"]);
                         UnsetNull(Fields.Score_script);
                    }
                    if(!HasField("score_acting",reader) || reader.IsDBNull(reader.GetOrdinal("score_acting"))) SetNull(Fields.Score_acting);
                    else
                    {
                         Score_acting = (float)(reader["score_acting"]);
                         UnsetNull(Fields.Score_acting);
                    }
                    if(!HasField("score_audio",reader) || reader.IsDBNull(reader.GetOrdinal("score_audio"))) SetNull(Fields.Score_audio);
                    else
                    {
                         Score_audio = (float)(reader["score_audio"]);
                         UnsetNull(Fields.Score_audio);
                    }
                    if(!HasField("score_video",reader) || reader.IsDBNull(reader.GetOrdinal("score_video"))) SetNull(Fields.Score_video);
                    else
                    {
                         Score_video = (float)(reader["score_video"]);
                         UnsetNull(Fields.Score_video);
                    }
                    if(!HasField("score_edition",reader) || reader.IsDBNull(reader.GetOrdinal("score_edition"))) SetNull(Fields.Score_edition);
                    else
                    {
                         Score_edition = (float)(reader["score_edition"]);
                         UnsetNull(Fields.Score_edition);
                    }
                    if(!HasField("render_time",reader) || reader.IsDBNull(reader.GetOrdinal("render_time"))) SetNull(Fields.Render_time);
                    else
                    {
                         Render_time = (float)(reader["render_time"]);
                         UnsetNull(Fields.Render_time);
                    }
                    if(!HasField("upload_time",reader) || reader.IsDBNull(reader.GetOrdinal("upload_time"))) SetNull(Fields.Upload_time);
                    else
                    {
                         Upload_time = (float)(reader["upload_time"]);
                         UnsetNull(Fields.Upload_time);
                    }
                    if(!HasField("published_time",reader) || reader.IsDBNull(reader.GetOrdinal("published_time"))) SetNull(Fields.Published_time);
                    else
                    {
                         Published_time = (float)(reader["published_time"]);
                         UnsetNull(Fields.Published_time);
                    }
                    if(!HasField("start_phase_time",reader) || reader.IsDBNull(reader.GetOrdinal("start_phase_time"))) SetNull(Fields.Start_phase_time);
                    else
                    {
                         Start_phase_time = (float)(reader["start_phase_time"]);
                         UnsetNull(Fields.Start_phase_time);
                    }
                    if(!HasField("subscribers_views",reader) || reader.IsDBNull(reader.GetOrdinal("subscribers_views"))) SetNull(Fields.Subscribers_views);
                    else
                    {
                         Subscribers_views = (float)(reader["subscribers_views"]);
                         UnsetNull(Fields.Subscribers_views);
                    }
                    if(!HasField("like_ratio_external_factor",reader) || reader.IsDBNull(reader.GetOrdinal("like_ratio_external_factor"))) SetNull(Fields.Like_ratio_external_factor);
                    else
                    {
                         Like_ratio_external_factor = (float)(reader["like_ratio_external_factor"]);
                         UnsetNull(Fields.Like_ratio_external_factor);
                    }
                    if(!HasField("like_ratio",reader) || reader.IsDBNull(reader.GetOrdinal("like_ratio"))) SetNull(Fields.Like_ratio);
                    else
                    {
                         Like_ratio = (float)(reader["like_ratio"]);
                         UnsetNull(Fields.Like_ratio);
                    }
                    if(!HasField("video_age",reader) || reader.IsDBNull(reader.GetOrdinal("video_age"))) SetNull(Fields.Video_age);
                    else
                    {
                         Video_age = (float)(reader["video_age"]);
                         UnsetNull(Fields.Video_age);
                    }
                    if(!HasField("last_total_views",reader) || reader.IsDBNull(reader.GetOrdinal("last_total_views"))) SetNull(Fields.Last_total_views);
                    else
                    {
                         Last_total_views = (long)(reader["last_total_views"]);
                         UnsetNull(Fields.Last_total_views);
                    }
                    // Unselected or DBNull strings are flagged null, but the field keeps whatever
                    // value it already had.
                    if(!HasField("progress_values",reader) || reader.IsDBNull(reader.GetOrdinal("progress_values"))) SetNull(Fields.Progress_values);
                    else
                    {
                         Progress_values = (string)(reader["progress_values"]);
                         Progress_values = Progress_values.TrimEnd();
                         UnsetNull(Fields.Progress_values);
                    }
                    if(!HasField("views_graf",reader) || reader.IsDBNull(reader.GetOrdinal("views_graf"))) SetNull(Fields.Views_graf);
                    else
                    {
                         Views_graf = (string)(reader["views_graf"]);
                         Views_graf = Views_graf.TrimEnd();
                         UnsetNull(Fields.Views_graf);
                    }
                    if(!HasField("video_effects",reader) || reader.IsDBNull(reader.GetOrdinal("video_effects"))) SetNull(Fields.Video_effects);
                    else
                    {
                         Video_effects = (long)(reader["video_effects"]);
                         UnsetNull(Fields.Video_effects);
                    }
                    if(!HasField("audio_effects",reader) || reader.IsDBNull(reader.GetOrdinal("audio_effects"))) SetNull(Fields.Audio_effects);
                    else
                    {
                         Audio_effects = (long)(reader["audio_effects"]);
                         UnsetNull(Fields.Audio_effects);
                    }
                    if(!HasField("num_clips",reader) || reader.IsDBNull(reader.GetOrdinal("num_clips"))) SetNull(Fields.Num_clips);
                    else
                    {
                         Num_clips = (long)(reader["num_clips"]);
                         UnsetNull(Fields.Num_clips);
                    }
                    if(!HasField("id_group_pc",reader) || reader.IsDBNull(reader.GetOrdinal("id_group_pc"))) SetNull(Fields.Id_group_pc);
                    else
                    {
                         Id_group_pc = (long)(reader["id_group_pc"]);
                         UnsetNull(Fields.Id_group_pc);
                    }
                    if(!HasField("puntos_puzzle_edicion",reader) || reader.IsDBNull(reader.GetOrdinal("puntos_puzzle_edicion"))) SetNull(Fields.Puntos_puzzle_edicion);
                    else
                    {
                         Puntos_puzzle_edicion = (long)(reader["puntos_puzzle_edicion"]);
                         UnsetNull(Fields.Puntos_puzzle_edicion);
                    }
                    if(!HasField("virality",reader) || reader.IsDBNull(reader.GetOrdinal("virality"))) SetNull(Fields.Virality);
                    else
                    {
                         Virality = (float)(reader["virality"]);
                         UnsetNull(Fields.Virality);
                    }
                    if(!HasField("starting_trending_1",reader) || reader.IsDBNull(reader.GetOrdinal("starting_trending_1"))) SetNull(Fields.Starting_trending_1);
                    else
                    {
                         Starting_trending_1 = (long)(reader["starting_trending_1"]);
                         UnsetNull(Fields.Starting_trending_1);
                    }
                    if(!HasField("starting_trending_2",reader) || reader.IsDBNull(reader.GetOrdinal("starting_trending_2"))) SetNull(Fields.Starting_trending_2);
                    else
                    {
                         Starting_trending_2 = (long)(reader["starting_trending_2"]);
                         UnsetNull(Fields.Starting_trending_2);
                    }
                    if(!HasField("trending_video_type",reader) || reader.IsDBNull(reader.GetOrdinal("trending_video_type"))) SetNull(Fields.Trending_video_type);
                    else
                    {
                         Trending_video_type = (float)(reader["trending_video_type"]);
                         UnsetNull(Fields.Trending_video_type);
                    }
                    if(!HasField("last_subscribers_views",reader) || reader.IsDBNull(reader.GetOrdinal("last_subscribers_views"))) SetNull(Fields.Last_subscribers_views);
                    else
                    {
                         Last_subscribers_views = (long)(reader["last_subscribers_views"]);
                         UnsetNull(Fields.Last_subscribers_views);
                    }
                    if(!HasField("promo_factor",reader) || reader.IsDBNull(reader.GetOrdinal("promo_factor"))) SetNull(Fields.Promo_factor);
                    else
                    {
                         Promo_factor = (float)(reader["promo_factor"]);
                         UnsetNull(Fields.Promo_factor);
                    }
                    if(!HasField("target_knowledge_entertainment",reader) || reader.IsDBNull(reader.GetOrdinal("target_knowledge_entertainment"))) SetNull(Fields.Target_knowledge_entertainment);
                    else
                    {
                         Target_knowledge_entertainment = (float)(reader["target_knowledge_entertainment"]);
                         UnsetNull(Fields.Target_knowledge_entertainment);
                    }
                    if(!HasField("target_serious_humour",reader) || reader.IsDBNull(reader.GetOrdinal("target_serious_humour"))) SetNull(Fields.Target_serious_humour);
                    else
                    {
                         Target_serious_humour = (float)(reader["target_serious_humour"]);
                         UnsetNull(Fields.Target_serious_humour);
                    }
                    if(!HasField("target_age",reader) || reader.IsDBNull(reader.GetOrdinal("target_age"))) SetNull(Fields.Target_age);
                    else
                    {
                         Target_age = (float)(reader["target_age"]);
                         UnsetNull(Fields.Target_age);
                    }
                    if(!HasField("target_sex",reader) || reader.IsDBNull(reader.GetOrdinal("target_sex"))) SetNull(Fields.Target_sex);
                    else
                    {
                         Target_sex = (float)(reader["target_sex"]);
                         UnsetNull(Fields.Target_sex);
                    }
                    if(!HasField("target_adequation",reader) || reader.IsDBNull(reader.GetOrdinal("target_adequation"))) SetNull(Fields.Target_adequation);
                    else
                    {
                         Target_adequation = (float)(reader["target_adequation"]);
                         UnsetNull(Fields.Target_adequation);
                    }
                    if(!HasField("cam_resolution",reader) || reader.IsDBNull(reader.GetOrdinal("cam_resolution"))) SetNull(Fields.Cam_resolution);
                    else
                    {
                         Cam_resolution = (long)(reader["cam_resolution"]);
                         UnsetNull(Fields.Cam_resolution);
                    }
                    if(!HasField("mic_filter",reader) || reader.IsDBNull(reader.GetOrdinal("mic_filter"))) SetNull(Fields.Mic_filter);
                    else
                    {
                         Mic_filter = (long)(reader["mic_filter"]);
                         UnsetNull(Fields.Mic_filter);
                    }
                    if(!HasField("mic_recording",reader) || reader.IsDBNull(reader.GetOrdinal("mic_recording"))) SetNull(Fields.Mic_recording);
                    else
                    {
                         Mic_recording = (long)(reader["mic_recording"]);
                         UnsetNull(Fields.Mic_recording);
                    }
                    if(!HasField("energy_points",reader) || reader.IsDBNull(reader.GetOrdinal("energy_points"))) SetNull(Fields.Energy_points);
                    else
                    {
                         Energy_points = (long)(reader["energy_points"]);
                         UnsetNull(Fields.Energy_points);
                    }
                    if(!HasField("render_points",reader) || reader.IsDBNull(reader.GetOrdinal("render_points"))) SetNull(Fields.Render_points);
                    else
                    {
                         Render_points = (long)(reader["render_points"]);
                         UnsetNull(Fields.Render_points);
                    }
                    if(!HasField("total_score_contents",reader) || reader.IsDBNull(reader.GetOrdinal("total_score_contents"))) SetNull(Fields.Total_score_contents);
                    else
                    {
                         Total_score_contents = (float)(reader["total_score_contents"]);
                         UnsetNull(Fields.Total_score_contents);
                    }
                    if(!HasField("total_score_quality",reader) || reader.IsDBNull(reader.GetOrdinal("total_score_quality"))) SetNull(Fields.Total_score_quality);
                    else
                    {
                         Total_score_quality = (float)(reader["total_score_quality"]);
                         UnsetNull(Fields.Total_score_quality);
                    }
                    if(!HasField("total_score_edition",reader) || reader.IsDBNull(reader.GetOrdinal("total_score_edition"))) SetNull(Fields.Total_score_edition);
                    else
                    {
                         Total_score_edition = (float)(reader["total_score_edition"]);
                         UnsetNull(Fields.Total_score_edition);
                    }
                    if(!HasField("rendered_time",reader) || reader.IsDBNull(reader.GetOrdinal("rendered_time"))) SetNull(Fields.Rendered_time);
                    else
                    {
                         Rendered_time = (float)(reader["rendered_time"]);
                         UnsetNull(Fields.Rendered_time);
                    }
                    if(!HasField("uploaded_time",reader) || reader.IsDBNull(reader.GetOrdinal("uploaded_time"))) SetNull(Fields.Uploaded_time);
                    else
                    {
                         Uploaded_time = (float)(reader["uploaded_time"]);
                         UnsetNull(Fields.Uploaded_time);
                    }
                    if(!HasField("money_crowdfunding",reader) || reader.IsDBNull(reader.GetOrdinal("money_crowdfunding"))) SetNull(Fields.Money_crowdfunding);
                    else
                    {
                         Money_crowdfunding = (float)(reader["money_crowdfunding"]);
                         UnsetNull(Fields.Money_crowdfunding);
                    }
                    if(!HasField("interest",reader) || reader.IsDBNull(reader.GetOrdinal("interest"))) SetNull(Fields.Interest);
                    else
                    {
                         Interest = (float)(reader["interest"]);
                         UnsetNull(Fields.Interest);
                    }
                    if(!HasField("automatic",reader) || reader.IsDBNull(reader.GetOrdinal("automatic"))) SetNull(Fields.Automatic);
                    else
                    {
                         Automatic = (long)(reader["automatic"]);
                         UnsetNull(Fields.Automatic);
                    }
                    if(!HasField("publish_asap",reader) || reader.IsDBNull(reader.GetOrdinal("publish_asap"))) SetNull(Fields.Publish_asap);
                    else
                    {
                         Publish_asap = (long)(reader["publish_asap"]);
                         UnsetNull(Fields.Publish_asap);
                    }
                    if(!HasField("copyright",reader) || reader.IsDBNull(reader.GetOrdinal("copyright"))) SetNull(Fields.Copyright);
                    else
                    {
                         Copyright = (long)(reader["copyright"]);
                         UnsetNull(Fields.Copyright);
                    }
                    if(!HasField("strike",reader) || reader.IsDBNull(reader.GetOrdinal("strike"))) SetNull(Fields.Strike);
                    else
                    {
                         Strike = (long)(reader["strike"]);
                         UnsetNull(Fields.Strike);
                    }
                    if(!HasField("strike_fixed",reader) || reader.IsDBNull(reader.GetOrdinal("strike_fixed"))) SetNull(Fields.Strike_fixed);
                    else
                    {
                         Strike_fixed = (long)(reader["strike_fixed"]);
                         UnsetNull(Fields.Strike_fixed);
                    }
                    if(!HasField("views_organic",reader) || reader.IsDBNull(reader.GetOrdinal("views_organic"))) SetNull(Fields.Views_organic);
                    else
                    {
                         Views_organic = (long)(reader["views_organic"]);
                         UnsetNull(Fields.Views_organic);
                    }
                    if(!HasField("views_subcribers",reader) || reader.IsDBNull(reader.GetOrdinal("views_subcribers"))) SetNull(Fields.Views_subcribers);
                    else
                    {
                         Views_subcribers = (long)(reader["views_subcribers"]);
                         UnsetNull(Fields.Views_subcribers);
                    }
                    if(!HasField("id_interviewed",reader) || reader.IsDBNull(reader.GetOrdinal("id_interviewed"))) SetNull(Fields.Id_interviewed);
                    else
                    {
                         Id_interviewed = (long)(reader["id_interviewed"]);
                         UnsetNull(Fields.Id_interviewed);
                    }
                    if(!HasField("scene",reader) || reader.IsDBNull(reader.GetOrdinal("scene"))) SetNull(Fields.Scene);
                    else
                    {
                         Scene = (long)(reader["scene"]);
                         UnsetNull(Fields.Scene);
                    }
                    if(!HasField("publish_date",reader) || reader.IsDBNull(reader.GetOrdinal("publish_date"))) SetNull(Fields.Publish_date);
                    else
                    {
                         Publish_date = (float)(reader["publish_date"]);
                         UnsetNull(Fields.Publish_date);
                    }
                    if(!HasField("absolute_score",reader) || reader.IsDBNull(reader.GetOrdinal("absolute_score"))) SetNull(Fields.Absolute_score);
                    else
                    {
                         Absolute_score = (float)(reader["absolute_score"]);
                         UnsetNull(Fields.Absolute_score);
                    }
                    if(!HasField("percent_score",reader) || reader.IsDBNull(reader.GetOrdinal("percent_score"))) SetNull(Fields.Percent_score);
                    else
                    {
                         Percent_score = (float)(reader["percent_score"]);
                         UnsetNull(Fields.Percent_score);
                    }
                }
                // Cleared here because the setters called above marked the object dirty, so a
                // freshly loaded object starts clean.
                _isDirty = false;
                // Taken after the loop, so the snapshot holds the loaded values; for a partial
                // load the unloaded columns contribute their defaults.
                if(_concurrency != ConcurrencyOptions.Ignore) 
                    _concurrencyArray = GetSerializedObject(this);
            }
        }
    }
    /// <summary>
    /// Full-row load: passing null makes Get select every column.
    /// </summary>
    void Get(long id)
    {
        Get(id, null);
    }
    /// <summary>
    /// Only clears the flag; setters and loaders set dirtiness themselves.
    /// </summary>
    void UnsetNull(Fields field)
    {
        _nullDictionary[field] = false;
    }
    /// <summary>
    /// Also marks the object dirty, which is why Get clears _isDirty after loading and the DataRow
    /// constructors do so after Fill.
    /// </summary>
    void SetNull(Fields field)
    {
         _isDirty=true;
        _nullDictionary[field] = true;
    }
    /// <summary>
    /// Reports the flag, not the value: a numeric field reads 0 while flagged null, and after a
    /// partial load IsNull is true for every unselected column.
    /// </summary>
    public bool IsNull(Fields field)
    {
        return _nullDictionary[field];
    }
    /// <summary>
    /// Re-flags every column except Id as null. The field values and _id themselves stay in memory.
    /// Delete calls it once the row is gone.
    /// </summary>
    void ResetToDefault()
    {
        _nullDictionary[Fields.Id_savegame] = true;
        _nullDictionary[Fields.Id_channel] = true;
        _nullDictionary[Fields.Id_youtuber] = true;
        _nullDictionary[Fields.Video_type] = true;
        _nullDictionary[Fields.Title] = true;
        _nullDictionary[Fields.Status] = true;
        _nullDictionary[Fields.Views] = true;
        _nullDictionary[Fields.Subscribers] = true;
        _nullDictionary[Fields.Likes] = true;
        _nullDictionary[Fields.Dislikes] = true;
        _nullDictionary[Fields.Extra_id] = true;
        _nullDictionary[Fields.Channel_type] = true;
        _nullDictionary[Fields.Money] = true;
        _nullDictionary[Fields.Score_script] = true;
        _nullDictionary[Fields.Score_acting] = true;
        _nullDictionary[Fields.Score_audio] = true;
        _nullDictionary[Fields.Score_video] = true;
        _nullDictionary[Fields.Score_edition] = true;
        _nullDictionary[Fields.Render_time] = true;
        _nullDictionary[Fields.Upload_time] = true;
        _nullDictionary[Fields.Published_time] = true;
        _nullDictionary[Fields.Start_phase_time] = true;
        _nullDictionary[Fields.Subscribers_views] = true;
        _nullDictionary[Fields.Like_ratio_external_factor] = true;
        _nullDictionary[Fields.Like_ratio] = true;
        _nullDictionary[Fields.Video_age] = true;
        _nullDictionary[Fields.Last_total_views] = true;
        _nullDictionary[Fields.Progress_values] = true;
        _nullDictionary[Fields.Views_graf] = true;
        _nullDictionary[Fields.Video_effects] = true;
        _nullDictionary[Fields.Audio_effects] = true;
        _nullDictionary[Fields.Num_clips] = true;
        _nullDictionary[Fields.Id_group_pc] = true;
        _nullDictionary[Fields.Puntos_puzzle_edicion] = true;
        _nullDictionary[Fields.Virality] = true;
        _nullDictionary[Fields.Starting_trending_1] = true;
        _nullDictionary[Fields.Starting_trending_2] = true;
        _nullDictionary[Fields.Trending_video_type] = true;
        _nullDictionary[Fields.Last_subscribers_views] = true;
        _nullDictionary[Fields.Promo_factor] = true;
        _nullDictionary[Fields.Target_knowledge_entertainment] = true;
        _nullDictionary[Fields.Target_serious_humour] = true;
        _nullDictionary[Fields.Target_age] = true;
        _nullDictionary[Fields.Target_sex] = true;
        _nullDictionary[Fields.Target_adequation] = true;
        _nullDictionary[Fields.Cam_resolution] = true;
        _nullDictionary[Fields.Mic_filter] = true;
        _nullDictionary[Fields.Mic_recording] = true;
        _nullDictionary[Fields.Energy_points] = true;
        _nullDictionary[Fields.Render_points] = true;
        _nullDictionary[Fields.Total_score_contents] = true;
        _nullDictionary[Fields.Total_score_quality] = true;
        _nullDictionary[Fields.Total_score_edition] = true;
        _nullDictionary[Fields.Rendered_time] = true;
        _nullDictionary[Fields.Uploaded_time] = true;
        _nullDictionary[Fields.Money_crowdfunding] = true;
        _nullDictionary[Fields.Interest] = true;
        _nullDictionary[Fields.Automatic] = true;
        _nullDictionary[Fields.Publish_asap] = true;
        _nullDictionary[Fields.Copyright] = true;
        _nullDictionary[Fields.Strike] = true;
        _nullDictionary[Fields.Strike_fixed] = true;
        _nullDictionary[Fields.Views_organic] = true;
        _nullDictionary[Fields.Views_subcribers] = true;
        _nullDictionary[Fields.Id_interviewed] = true;
        _nullDictionary[Fields.Scene] = true;
        _nullDictionary[Fields.Publish_date] = true;
        _nullDictionary[Fields.Absolute_score] = true;
        _nullDictionary[Fields.Percent_score] = true;
        // _id is not cleared, so the recorded key keeps the deleted row's id.
        _oldPrimaryKeyValue = _id;
    }
    #endregion
    #region Delete Logic
    /// <summary>
    /// Removes the row whose id equals _id, then returns the object to the unsaved state: all
    /// non-Id columns flagged null, clean, and _isUpdate false. On a never-loaded object, _id is 0,
    /// so the statement targets id 0.
    /// </summary>
    public void Delete()
    {
        // _id is a long, so formatting it straight into the statement yields a plain integer.
        string strSQL = string.Format("DELETE FROM [video] WHERE [id]={0}",_id);
        Mono.Data.Sqlite.SqliteConnection cn = DAO.SingletonConnection.getConnection(_connectionString);
        using(Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand())
        {
            cmd.Connection=cn;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = strSQL;
            // An execution error propagates before the reset below, leaving the object's flags
            // unchanged.
            cmd.ExecuteNonQuery();
        }
        ResetToDefault();
        _isDirty = false;
        _isUpdate = false;
    }
    #endregion
    #region Save Logic
    /// <summary>
    /// Forwards to the Save(bool) overload with false.
    /// </summary>
    public void Save()
    {
        Save(false);
    }
    #endregion
    #region Static Methods
    /// <summary>
    /// Whole table with no arguments, so GetBySqlStatement performs no placeholder substitution.
    /// </summary>
    static internal System.Data.DataTable GetAll()
    {
        return GetBySqlStatement("SELECT * FROM [video]");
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
                // Quoted placeholders are replaced before bare ones. In the other order, '{0}'
                // would become '@val1', which SQLite reads as text rather than as a parameter.
                sql = sql.Replace("'{" + i + "}'", "@val" + j);
                sql = sql.Replace("{" + i + "}", "@val" + j);
                // The keys cannot collide, because j increases after every string argument.
                hashTable.Add("@val" + j, (string)o);
                j++;
            }
            else
            {
                // Non-string arguments are written with the invariant culture, so a float 0.5
                // appears as 0.5 whatever the system's decimal separator.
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
            // Every bound parameter carries a string value, whatever the column type.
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
                    // A command with no result set leaves the DataSet without tables, and the
                    // method then returns null.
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
    #region Static Helper Methods
    /// <summary>
    /// Builds the concurrency snapshot: every property of cls, in column order, is converted by
    /// ObjectToByteArray and the pieces are concatenated with no separators. Numbers are fixed
    /// width, so with all three strings null the result is 408 bytes (35 longs × 8 + 32 floats ×
    /// 4). A title of "ab" adds 6 bytes and shifts every later field. Values are read through the
    /// virtual properties, so a subclass override changes what is captured.
    /// </summary>
    byte[] GetSerializedObject(Video cls)
    {
        // we have to serialize each field
        byte[] temp_id = ObjectToByteArray(cls.Id);
        // Each property is boxed as object, so ObjectToByteArray's is-long and is-float tests see
        // the property's declared type.
        byte[] temp_id_savegame = ObjectToByteArray(cls.Id_savegame);
        byte[] temp_id_channel = ObjectToByteArray(cls.Id_channel);
        byte[] temp_id_youtuber = ObjectToByteArray(cls.Id_youtuber);
        byte[] temp_video_type = ObjectToByteArray(cls.Video_type);
        // Title is the first variable-length piece; when null it contributes zero bytes.
        byte[] temp_title = ObjectToByteArray(cls.Title);
        byte[] temp_status = ObjectToByteArray(cls.Status);
        byte[] temp_views = ObjectToByteArray(cls.Views);
        byte[] temp_subscribers = ObjectToByteArray(cls.Subscribers);
        byte[] temp_likes = ObjectToByteArray(cls.Likes);
        byte[] temp_dislikes = ObjectToByteArray(cls.Dislikes);
        byte[] temp_extra_id = ObjectToByteArray(cls.Extra_id);
        byte[] temp_channel_type = ObjectToByteArray(cls.Channel_type);
        byte[] temp_money = ObjectToByteArray(cls.Money);
        byte[] temp_score_script = ObjectToByteArray(cls.Score_script);
        byte[] temp_score_acting = ObjectToByteArray(cls.Score_acting);
        byte[] temp_score_audio = ObjectToByteArray(cls.Score_audio);
        byte[] temp_score_video = ObjectToByteArray(cls.Score_video);
        byte[] temp_score_edition = ObjectToByteArray(cls.Score_edition);
        byte[] temp_render_time = ObjectToByteArray(cls.Render_time);
        byte[] temp_upload_time = ObjectToByteArray(cls.Upload_time);
        byte[] temp_published_time = ObjectToByteArray(cls.Published_time);
        byte[] temp_start_phase_time = ObjectToByteArray(cls.Start_phase_time);
        byte[] temp_subscribers_views = ObjectToByteArray(cls.Subscribers_views);
        byte[] temp_like_ratio_external_factor = ObjectToByteArray(cls.Like_ratio_external_factor);
        byte[] temp_like_ratio = ObjectToByteArray(cls.Like_ratio);
        byte[] temp_video_age = ObjectToByteArray(cls.Video_age);
        byte[] temp_last_total_views = ObjectToByteArray(cls.Last_total_views);
        // Progress_values and Views_graf are the other two variable-length pieces.
        byte[] temp_progress_values = ObjectToByteArray(cls.Progress_values);
        byte[] temp_views_graf = ObjectToByteArray(cls.Views_graf);
        byte[] temp_video_effects = ObjectToByteArray(cls.Video_effects);
        byte[] temp_audio_effects = ObjectToByteArray(cls.Audio_effects);
        byte[] temp_num_clips = ObjectToByteArray(cls.Num_clips);
        byte[] temp_id_group_pc = ObjectToByteArray(cls.Id_group_pc);
        byte[] temp_puntos_puzzle_edicion = ObjectToByteArray(cls.Puntos_puzzle_edicion);
        byte[] temp_virality = ObjectToByteArray(cls.Virality);
        byte[] temp_starting_trending_1 = ObjectToByteArray(cls.Starting_trending_1);
        byte[] temp_starting_trending_2 = ObjectToByteArray(cls.Starting_trending_2);
        byte[] temp_trending_video_type = ObjectToByteArray(cls.Trending_video_type);
        byte[] temp_last_subscribers_views = ObjectToByteArray(cls.Last_subscribers_views);
        byte[] temp_promo_factor = ObjectToByteArray(cls.Promo_factor);
        byte[] temp_target_knowledge_entertainment = ObjectToByteArray(cls.Target_knowledge_entertainment);
        byte[] temp_target_serious_humour = ObjectToByteArray(cls.Target_serious_humour);
        byte[] temp_target_age = ObjectToByteArray(cls.Target_age);
        byte[] temp_target_sex = ObjectToByteArray(cls.Target_sex);
        byte[] temp_target_adequation = ObjectToByteArray(cls.Target_adequation);
        byte[] temp_cam_resolution = ObjectToByteArray(cls.Cam_resolution);
        byte[] temp_mic_filter = ObjectToByteArray(cls.Mic_filter);
        byte[] temp_mic_recording = ObjectToByteArray(cls.Mic_recording);
        byte[] temp_energy_points = ObjectToByteArray(cls.Energy_points);
        byte[] temp_render_points = ObjectToByteArray(cls.Render_points);
        byte[] temp_total_score_contents = ObjectToByteArray(cls.Total_score_contents);
        byte[] temp_total_score_quality = ObjectToByteArray(cls.Total_score_quality);
        byte[] temp_total_score_edition = ObjectToByteArray(cls.Total_score_edition);
        byte[] temp_rendered_time = ObjectToByteArray(cls.Rendered_time);
        byte[] temp_uploaded_time = ObjectToByteArray(cls.Uploaded_time);
        byte[] temp_money_crowdfunding = ObjectToByteArray(cls.Money_crowdfunding);
        byte[] temp_interest = ObjectToByteArray(cls.Interest);
        byte[] temp_automatic = ObjectToByteArray(cls.Automatic);
        byte[] temp_publish_asap = ObjectToByteArray(cls.Publish_asap);
        byte[] temp_copyright = ObjectToByteArray(cls.Copyright);
        byte[] temp_strike = ObjectToByteArray(cls.Strike);
        byte[] temp_strike_fixed = ObjectToByteArray(cls.Strike_fixed);
        byte[] temp_views_organic = ObjectToByteArray(cls.Views_organic);
        byte[] temp_views_subcribers = ObjectToByteArray(cls.Views_subcribers);
        byte[] temp_id_interviewed = ObjectToByteArray(cls.Id_interviewed);
        byte[] temp_scene = ObjectToByteArray(cls.Scene);
        byte[] temp_publish_date = ObjectToByteArray(cls.Publish_date);
        byte[] temp_absolute_score = ObjectToByteArray(cls.Absolute_score);
        byte[] temp_percent_score = ObjectToByteArray(cls.Percent_score);

        // now, concat them all together
        byte[] finalObject = new byte[temp_id.Length+temp_id_savegame.Length+temp_id_channel.Length+temp_id_youtuber.Length+temp_video_type.Length+temp_title.Length+temp_status.Length+temp_views.Length+temp_subscribers.Length+temp_likes.Length+temp_dislikes.Length+temp_extra_id.Length+temp_channel_type.Length+temp_money.Length+temp_score_script.Length+temp_score_acting.Length+temp_score_audio.Length+temp_score_video.Length+temp_score_edition.Length+temp_render_time.Length+temp_upload_time.Length+temp_published_time.Length+temp_start_phase_time.Length+temp_subscribers_views.Length+temp_like_ratio_external_factor.Length+temp_like_ratio.Length+temp_video_age.Length+temp_last_total_views.Length+temp_progress_values.Length+temp_views_graf.Length+temp_video_effects.Length+temp_audio_effects.Length+temp_num_clips.Length+temp_id_group_pc.Length+temp_puntos_puzzle_edicion.Length+temp_virality.Length+temp_starting_trending_1.Length+temp_starting_trending_2.Length+temp_trending_video_type.Length+temp_last_subscribers_views.Length+temp_promo_factor.Length+temp_target_knowledge_entertainment.Length+temp_target_serious_humour.Length+temp_target_age.Length+temp_target_sex.Length+temp_target_adequation.Length+temp_cam_resolution.Length+temp_mic_filter.Length+temp_mic_recording.Length+temp_energy_points.Length+temp_render_points.Length+temp_total_score_contents.Length+temp_total_score_quality.Length+temp_total_score_edition.Length+temp_rendered_time.Length+temp_uploaded_time.Length+temp_money_crowdfunding.Length+temp_interest.Length+temp_automatic.Length+temp_publish_asap.Length+temp_copyright.Length+temp_strike.Length+temp_strike_fixed.Length+temp_views_organic.Length+temp_views_subcribers.Length+temp_id_interviewed.Length+temp_scene.Length+temp_publish_date.Length+temp_absolute_score.Length+temp_percent_score.Length];
        // offset walks finalObject in the same order as the length sum above. Each copy writes at
        // offset, then advances it by that piece's length.
        int offset = 0;
        // Id fills bytes 0–7.
        Array.Copy(temp_id,0,finalObject,offset,temp_id.Length);
        offset += temp_id.Length;
        Array.Copy(temp_id_savegame,0,finalObject,offset,temp_id_savegame.Length);
        offset += temp_id_savegame.Length;
        Array.Copy(temp_id_channel,0,finalObject,offset,temp_id_channel.Length);
        offset += temp_id_channel.Length;
        Array.Copy(temp_id_youtuber,0,finalObject,offset,temp_id_youtuber.Length);
        offset += temp_id_youtuber.Length;
        Array.Copy(temp_video_type,0,finalObject,offset,temp_video_type.Length);
        offset += temp_video_type.Length;
        // With a null title this copies nothing, and status starts at 40, where video_type ended.
        Array.Copy(temp_title,0,finalObject,offset,temp_title.Length);
        offset += temp_title.Length;
        Array.Copy(temp_status,0,finalObject,offset,temp_status.Length);
        offset += temp_status.Length;
        Array.Copy(temp_views,0,finalObject,offset,temp_views.Length);
        offset += temp_views.Length;
        Array.Copy(temp_subscribers,0,finalObject,offset,temp_subscribers.Length);
        offset += temp_subscribers.Length;
        Array.Copy(temp_likes,0,finalObject,offset,temp_likes.Length);
        offset += temp_likes.Length;
        Array.Copy(temp_dislikes,0,finalObject,offset,temp_dislikes.Length);
        offset += temp_dislikes.Length;
        Array.Copy(temp_extra_id,0,finalObject,offset,temp_extra_id.Length);
        offset += temp_extra_id.Length;
        Array.Copy(temp_channel_type,0,finalObject,offset,temp_channel_type.Length);
        offset += temp_channel_type.Length;
        // Money starts at 96 when the title is null.
        Array.Copy(temp_money,0,finalObject,offset,temp_money.Length);
        offset += temp_money.Length;
        Array.Copy(temp_score_script,0,finalObject,offset,temp_score_script.Length);
        offset += temp_score_script.Length;
        Array.Copy(temp_score_acting,0,finalObject,offset,temp_score_acting.Length);
        offset += temp_score_acting.Length;
        Array.Copy(temp_score_audio,0,finalObject,offset,temp_score_audio.Length);
        offset += temp_score_audio.Length;
        Array.Copy(temp_score_video,0,finalObject,offset,temp_score_video.Length);
        offset += temp_score_video.Length;
        Array.Copy(temp_score_edition,0,finalObject,offset,temp_score_edition.Length);
        offset += temp_score_edition.Length;
        Array.Copy(temp_render_time,0,finalObject,offset,temp_render_time.Length);
        offset += temp_render_time.Length;
        Array.Copy(temp_upload_time,0,finalObject,offset,temp_upload_time.Length);
        offset += temp_upload_time.Length;
        Array.Copy(temp_published_time,0,finalObject,offset,temp_published_time.Length);
        offset += temp_published_time.Length;
        Array.Copy(temp_start_phase_time,0,finalObject,offset,temp_start_phase_time.Length);
        offset += temp_start_phase_time.Length;
        Array.Copy(temp_subscribers_views,0,finalObject,offset,temp_subscribers_views.Length);
        offset += temp_subscribers_views.Length;
        Array.Copy(temp_like_ratio_external_factor,0,finalObject,offset,temp_like_ratio_external_factor.Length);
        offset += temp_like_ratio_external_factor.Length;
        Array.Copy(temp_like_ratio,0,finalObject,offset,temp_like_ratio.Length);
        offset += temp_like_ratio.Length;
        Array.Copy(temp_video_age,0,finalObject,offset,temp_video_age.Length);
        offset += temp_video_age.Length;
        Array.Copy(temp_last_total_views,0,finalObject,offset,temp_last_total_views.Length);
        offset += temp_last_total_views.Length;
        // With both strings null, nothing is copied here or for views_graf, and video_effects
        // starts at 160.
        Array.Copy(temp_progress_values,0,finalObject,offset,temp_progress_values.Length);
        offset += temp_progress_values.Length;
        Array.Copy(temp_views_graf,0,finalObject,offset,temp_views_graf.Length);
        offset += temp_views_graf.Length;
        Array.Copy(temp_video_effects,0,finalObject,offset,temp_video_effects.Length);
        offset += temp_video_effects.Length;
        Array.Copy(temp_audio_effects,0,finalObject,offset,temp_audio_effects.Length);
        offset += temp_audio_effects.Length;
        Array.Copy(temp_num_clips,0,finalObject,offset,temp_num_clips.Length);
        offset += temp_num_clips.Length;
        Array.Copy(temp_id_group_pc,0,finalObject,offset,temp_id_group_pc.Length);
        offset += temp_id_group_pc.Length;
        Array.Copy(temp_puntos_puzzle_edicion,0,finalObject,offset,temp_puntos_puzzle_edicion.Length);
        offset += temp_puntos_puzzle_edicion.Length;
        // Virality starts at 200 when all strings are null.
        Array.Copy(temp_virality,0,finalObject,offset,temp_virality.Length);
        offset += temp_virality.Length;
        Array.Copy(temp_starting_trending_1,0,finalObject,offset,temp_starting_trending_1.Length);
        offset += temp_starting_trending_1.Length;
        Array.Copy(temp_starting_trending_2,0,finalObject,offset,temp_starting_trending_2.Length);
        offset += temp_starting_trending_2.Length;
        Array.Copy(temp_trending_video_type,0,finalObject,offset,temp_trending_video_type.Length);
        offset += temp_trending_video_type.Length;
        Array.Copy(temp_last_subscribers_views,0,finalObject,offset,temp_last_subscribers_views.Length);
        offset += temp_last_subscribers_views.Length;
        Array.Copy(temp_promo_factor,0,finalObject,offset,temp_promo_factor.Length);
        offset += temp_promo_factor.Length;
        Array.Copy(temp_target_knowledge_entertainment,0,finalObject,offset,temp_target_knowledge_entertainment.Length);
        offset += temp_target_knowledge_entertainment.Length;
        Array.Copy(temp_target_serious_humour,0,finalObject,offset,temp_target_serious_humour.Length);
        offset += temp_target_serious_humour.Length;
        Array.Copy(temp_target_age,0,finalObject,offset,temp_target_age.Length);
        offset += temp_target_age.Length;
        Array.Copy(temp_target_sex,0,finalObject,offset,temp_target_sex.Length);
        offset += temp_target_sex.Length;
        Array.Copy(temp_target_adequation,0,finalObject,offset,temp_target_adequation.Length);
        offset += temp_target_adequation.Length;
        // Cam_resolution starts at 256 when all strings are null.
        Array.Copy(temp_cam_resolution,0,finalObject,offset,temp_cam_resolution.Length);
        offset += temp_cam_resolution.Length;
        Array.Copy(temp_mic_filter,0,finalObject,offset,temp_mic_filter.Length);
        offset += temp_mic_filter.Length;
        Array.Copy(temp_mic_recording,0,finalObject,offset,temp_mic_recording.Length);
        offset += temp_mic_recording.Length;
        Array.Copy(temp_energy_points,0,finalObject,offset,temp_energy_points.Length);
        offset += temp_energy_points.Length;
        Array.Copy(temp_render_points,0,finalObject,offset,temp_render_points.Length);
        offset += temp_render_points.Length;
        Array.Copy(temp_total_score_contents,0,finalObject,offset,temp_total_score_contents.Length);
        offset += temp_total_score_contents.Length;
        Array.Copy(temp_total_score_quality,0,finalObject,offset,temp_total_score_quality.Length);
        offset += temp_total_score_quality.Length;
        Array.Copy(temp_total_score_edition,0,finalObject,offset,temp_total_score_edition.Length);
        offset += temp_total_score_edition.Length;
        Array.Copy(temp_rendered_time,0,finalObject,offset,temp_rendered_time.Length);
        offset += temp_rendered_time.Length;
        Array.Copy(temp_uploaded_time,0,finalObject,offset,temp_uploaded_time.Length);
        offset += temp_uploaded_time.Length;
        Array.Copy(temp_money_crowdfunding,0,finalObject,offset,temp_money_crowdfunding.Length);
        offset += temp_money_crowdfunding.Length;
        Array.Copy(temp_interest,0,finalObject,offset,temp_interest.Length);
        offset += temp_interest.Length;
        // Automatic starts at 324 when all strings are null.
        Array.Copy(temp_automatic,0,finalObject,offset,temp_automatic.Length);
        offset += temp_automatic.Length;
        Array.Copy(temp_publish_asap,0,finalObject,offset,temp_publish_asap.Length);
        offset += temp_publish_asap.Length;
        Array.Copy(temp_copyright,0,finalObject,offset,temp_copyright.Length);
        offset += temp_copyright.Length;
        Array.Copy(temp_strike,0,finalObject,offset,temp_strike.Length);
        offset += temp_strike.Length;
        Array.Copy(temp_strike_fixed,0,finalObject,offset,temp_strike_fixed.Length);
        offset += temp_strike_fixed.Length;
        Array.Copy(temp_views_organic,0,finalObject,offset,temp_views_organic.Length);
        offset += temp_views_organic.Length;
        Array.Copy(temp_views_subcribers,0,finalObject,offset,temp_views_subcribers.Length);
        offset += temp_views_subcribers.Length;
        Array.Copy(temp_id_interviewed,0,finalObject,offset,temp_id_interviewed.Length);
        offset += temp_id_interviewed.Length;
        Array.Copy(temp_scene,0,finalObject,offset,temp_scene.Length);
        offset += temp_scene.Length;
        Array.Copy(temp_publish_date,0,finalObject,offset,temp_publish_date.Length);
        offset += temp_publish_date.Length;
        Array.Copy(temp_absolute_score,0,finalObject,offset,temp_absolute_score.Length);
        offset += temp_absolute_score.Length;
        // Percent_score is last: bytes 404–407 with null strings, after which offset equals
        // finalObject.Length.
        Array.Copy(temp_percent_score,0,finalObject,offset,temp_percent_score.Length);
        offset += temp_percent_score.Length;

        return finalObject;
    }
    /// <summary>
    /// Compares the snapshot taken at load with one serialized from a DAO.Video built for the
    /// current Id. Any length or byte difference returns false, for example a title changed from
    /// "ab" (6 bytes) to "abc" (7 bytes). The stored snapshot exists only for objects loaded with a
    /// concurrency option other than Ignore.
    /// </summary>
    protected bool IsDataEqual()
    {
        DAO.Video cls = new DAO.Video(Id);
        
        byte[] temp1 = _concurrencyArray;
        byte[] temp2 = GetSerializedObject(cls);
        // The lengths can differ only when a string column changed length or nullness, since
        // numbers are fixed width.
        if (temp1.Length != temp2.Length) return false;
        // Byte-wise compare. Floats are compared by bit pattern, so 0.0 and -0.0 count as
        // different while a NaN matches an identical NaN.
        for (int i = 0; i < temp1.Length; i++)
            if (temp1[i] != temp2[i]) return false;
        return true;
    }
    /// <summary>
    /// Encodes one value. Null gives an empty array, a long gives 8 bytes and a float gives 4
    /// bytes. Anything else gives a 4-byte length followed by the UTF-8 bytes of ToString().
    /// Example: "ab" becomes length 2 in 4 bytes plus two text bytes, 6 in total, while "é" has
    /// length 2 because UTF-8 uses two bytes for it.
    /// </summary>
    byte[] ObjectToByteArray(Object obj)
    {
        // Null yields zero bytes, so a null string always serializes differently from a non-null
        // one, which carries at least the 4-byte prefix.
        if(obj == null)
            return new byte[0];
        if(obj is long)
            return BitConverter.GetBytes((long)obj);
        if(obj is float)
            return BitConverter.GetBytes((float)obj);
        // The prefix counts encoded bytes, not characters.
        byte[] text = System.Text.Encoding.UTF8.GetBytes(obj.ToString());
        byte[] result = new byte[4 + text.Length];
        // BitConverter writes the length prefix in machine byte order, the same order it uses for
        // the numeric fields.
        Array.Copy(BitConverter.GetBytes(text.Length), 0, result, 0, 4);
        Array.Copy(text, 0, result, 4, text.Length);
        return result;
    }
    #endregion
}
}
