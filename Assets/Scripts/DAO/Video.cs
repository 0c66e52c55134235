/*
 * Wraps the DAOData.Video data-access class for the DAO namespace. Each constructor only forwards
 * its arguments to the matching base constructor, and the static properties re-expose the
 * inherited table and primary-key names. The nested ConcurrencyOptions value is passed down to the
 * base, and the Fields enum lists 70 field identifiers. Videos builds instances of this class from
 * data rows through the protected internal DataRow constructor.
 */
using System;
using System.Collections.Generic;

namespace DAO
{
    [Serializable]
    public class Video : DAOData.Video
    {
        public Video() : base() { }

        public Video(long id)
            : base(id) { }

        /// <summary>
        /// fields is passed to the base unchanged, and each member's numeric value comes from its
        /// position in the Fields enum.
        /// </summary>
        public Video(long id, List<Fields> fields)
            : base(id, fields) { }

        /// <summary>
        /// Value constructor which takes a DataRow
        /// </summary>
        protected internal Video(System.Data.DataRow dr)
            : base(dr) { }

        /// <summary>
        /// These three overloads and the DataRow one below mirror the constructors above, adding a
        /// ConcurrencyOptions value for the base.
        /// </summary>
        public Video(ConcurrencyOptions concurrency)
            : base(concurrency) { }

        public Video(long id, ConcurrencyOptions concurrency)
            : base(id, concurrency) { }

        public Video(long id, List<Fields> fields, ConcurrencyOptions concurrency)
            : base(id, fields, concurrency) { }

        /// <summary>
        /// Value constructor which takes a DataRow and sets concurrency option.
        /// </summary>
        protected internal Video(System.Data.DataRow dr, ConcurrencyOptions concurrency)
            : base(dr, concurrency) { }

        /// <summary>
        /// Quick access to the Table Name without delimiters (may not be SQL safe)
        /// </summary>
        public static string LgTableName
        {
            // The static member is inherited from DAOData.Video and read through the derived name,
            // so both names give the same value.
            get { return Video.LayerGenTableName; }
        }

        /// <summary>
        /// Quick access to the delimited Table Name (SQL safe)
        /// </summary>
        public static string LgTableNameDelimited
        {
            get { return Video.LayerGenTableNameDelimited; }
        }

        /// <summary>
        /// This method retrieves the _isUpdate flag of the base Video DAO.
        /// </summary>
        protected internal bool IsUpdate()
        {
            // Lets other code in the same assembly read the inherited flag through this method.
            return base._isUpdate;
        }

        /// <summary>
        /// Quick access to the Primary Key name
        /// </summary>
        public static string LgPrimaryKeyName
        {
            get { return Video.LayerGenPrimaryKey; }
        }

        /// <summary>
        /// Optimistic concurrency options.
        /// </summary>
        public enum ConcurrencyOptions
        {
            /// <summary>
            /// Ignore is 0, so it is also the value of a ConcurrencyOptions field that was never
            /// set. Videos() picks it explicitly.
            /// </summary>
            Ignore = 0,
            Strict = 1
        }

        /// <summary>
        /// The 70 members get implicit values 0 to 69 in declaration order, so Id is 0 and
        /// Percent_score is 69. Inserting or reordering members shifts the number of every member
        /// after that point.
        /// </summary>
        public enum Fields
        {
            Id,
            Id_savegame,
            Id_channel,
            Id_youtuber,
            Video_type,
            Title,
            Status,
            Views,
            Subscribers,
            Likes,
            Dislikes,
            Extra_id,
            Channel_type,
            Money,
            Score_script,
            Score_acting,
            Score_audio,
            Score_video,
            Score_edition,
            Render_time,
            Upload_time,
            Published_time,
            Start_phase_time,
            Subscribers_views,
            Like_ratio_external_factor,
            Like_ratio,
            Video_age,
            Last_total_views,
            Progress_values,
            Views_graf,
            Video_effects,
            Audio_effects,
            Num_clips,
            Id_group_pc,
            Puntos_puzzle_edicion,
            Virality,
            Starting_trending_1,
            Starting_trending_2,
            Trending_video_type,
            Last_subscribers_views,
            Promo_factor,
            Target_knowledge_entertainment,
            Target_serious_humour,
            Target_age,
            Target_sex,
            Target_adequation,
            Cam_resolution,
            Mic_filter,
            Mic_recording,
            Energy_points,
            Render_points,
            Total_score_contents,
            Total_score_quality,
            Total_score_edition,
            Rendered_time,
            Uploaded_time,
            Money_crowdfunding,
            Interest,
            Automatic,
            Publish_asap,
            Copyright,
            Strike,
            Strike_fixed,
            Views_organic,
            Views_subcribers,
            Id_interviewed,
            Scene,
            Publish_date,
            Absolute_score,
            Percent_score,
        }
    }
}
