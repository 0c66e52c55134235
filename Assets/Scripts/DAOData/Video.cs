/*
 * Writes one video record to an SQLite table, either inserting it as a new row or overwriting its
 * existing row, depending on flags kept in the other parts of this partial class. Save returns at
 * once unless the object is marked dirty. It refuses to write a read-only object unless forced,
 * then builds a parameterised command in which each of the 69 non-key columns is bound to @val1
 * through @val69, in the same alphabetical order as the form listing. Fields that IsNull reports
 * as null are written as 0, 0f or an empty string, never as NULL. After a successful write it
 * clears the dirty flag, refreshes the key used by later updates and, when concurrency checking is
 * on, stores a serialized snapshot of the object.
 */
using System;
using System.Data;
using Mono.Data.Sqlite;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using DAO;

namespace DAOData{
	public abstract partial class Video
	{
		#region form
        /*
        <form xmlns="http://schemas.microsoft.com/ado/2007/12/edm" Name="video">
          <field Name="absolute_score" type="float" required="False" />
          <field Name="audio_effects" type="int" required="False" />
          <field Name="automatic" type="int" required="False" />
          <field Name="cam_resolution" type="int" required="False" />
          <field Name="channel_type" type="int" required="False" />
          <field Name="copyright" type="int" required="False" />
          <field Name="dislikes" type="int" required="False" />
          <field Name="energy_points" type="int" required="False" />
          <field Name="extra_id" type="int" required="False" />
          <field Name="id" primarykey="True" type="long" />
          <field Name="id_channel" type="int" required="False" />
          <field Name="id_group_pc" type="int" required="False" />
          <field Name="id_interviewed" type="int" required="False" />
          <field Name="id_savegame" type="int" required="False" />
          <field Name="id_youtuber" type="int" required="False" />
          <field Name="interest" type="float" required="False" />
          <field Name="last_subscribers_views" type="int" required="False" />
          <field Name="last_total_views" type="int" required="False" />
          <field Name="like_ratio" type="float" required="False" />
          <field Name="like_ratio_external_factor" type="float" required="False" />
          <field Name="likes" type="int" required="False" />
          <field Name="mic_filter" type="int" required="False" />
          <field Name="mic_recording" type="int" required="False" />
          <field Name="money" type="float" required="False" />
          <field Name="money_crowdfunding" type="float" required="False" />
          <field Name="num_clips" type="int" required="False" />
          <field Name="percent_score" type="float" required="False" />
          <field Name="progress_values" required="False" type="string" xml:space="preserve" />
          <field Name="promo_factor" type="float" required="False" />
          <field Name="publish_asap" type="int" required="False" />
          <field Name="publish_date" type="float" required="False" />
          <field Name="published_time" type="float" required="False" />
          <field Name="puntos_puzzle_edicion" type="int" required="False" />
          <field Name="render_points" type="int" required="False" />
          <field Name="render_time" type="float" required="False" />
          <field Name="rendered_time" type="float" required="False" />
          <field Name="scene" type="int" required="False" />
          <field Name="score_acting" type="float" required="False" />
          <field Name="score_audio" type="float" required="False" />
          <field Name="score_edition" type="float" required="False" />
          <field Name="score_script" type="float" required="False" />
          <field Name="score_video" type="float" required="False" />
          <field Name="start_phase_time" type="float" required="False" />
          <field Name="starting_trending_1" type="int" required="False" />
          <field Name="starting_trending_2" type="int" required="False" />
          <field Name="status" type="int" required="False" />
          <field Name="strike" type="int" required="False" />
          <field Name="strike_fixed" type="int" required="False" />
          <field Name="subscribers" type="int" required="False" />
          <field Name="subscribers_views" type="float" required="False" />
          <field Name="target_adequation" type="float" required="False" />
          <field Name="target_age" type="float" required="False" />
          <field Name="target_knowledge_entertainment" type="float" required="False" />
          <field Name="target_serious_humour" type="float" required="False" />
          <field Name="target_sex" type="float" required="False" />
          <field Name="title" required="False" type="string" xml:space="preserve" />
          <field Name="total_score_contents" type="float" required="False" />
          <field Name="total_score_edition" type="float" required="False" />
          <field Name="total_score_quality" type="float" required="False" />
          <field Name="trending_video_type" type="float" required="False" />
          <field Name="upload_time" type="float" required="False" />
          <field Name="uploaded_time" type="float" required="False" />
          <field Name="video_age" type="float" required="False" />
          <field Name="video_effects" type="int" required="False" />
          <field Name="video_type" type="int" required="False" />
          <field Name="views" type="int" required="False" />
          <field Name="views_graf" required="False" type="string" xml:space="preserve" />
          <field Name="views_organic" type="int" required="False" />
          <field Name="views_subcribers" type="int" required="False" />
          <field Name="virality" type="float" required="False" />
        </form>
        */
		#endregion form

		public void Save(bool forceSave){
			// When _isDirty is false, Save does nothing, so calling it twice in a row costs at
			// most one database write. forceSave does not bypass this test; it only affects the
			// read-only check below, and a clean object returns here even when forced.
			if(!_isDirty){
				return;
			}
			// The exception message ties the read-only state to a partial load of fields. Both
			// statements below write all 69 columns, so forceSave=true is the caller's way of
			// accepting a full-column write anyway. Because this check comes after the dirty test,
			// a clean read-only object returns quietly instead of throwing.
			if(this._isReadOnly && !forceSave){
				throw new DAO.ReadOnlyException("video is in a read-only state because only partial fields have been loaded!");
			}
			// When _isUpdate is false, the object has no row yet and takes the INSERT branch. That
			// branch sets _isUpdate to true on success, so the next Save of the same object goes
			// to the UPDATE branch.
			if(!_isUpdate){
				SqliteConnection sqlite_conn;
				// The connection is fetched from DAO.SingletonConnection by connection string and
				// is not part of the using block below, so only the command object is disposed
				// when the branch ends; the connection is not disposed here.
				sqlite_conn = DAO.SingletonConnection.getConnection(_connectionString);
				// The command is disposed at the end of this block even when ExecuteScalar throws.
				// In that case none of the flags below are changed, so the object stays dirty with
				// _isUpdate false, and the next Save attempts the INSERT again.
				using (SqliteCommand sqlite_cmd = new SqliteCommand()){
					sqlite_cmd.Connection = sqlite_conn;
					sqlite_cmd.CommandType = CommandType.Text;
					// The column list leaves out id and names the other 69 columns in the form's
					// alphabetical order, each paired with @val1 to @val69 by position. The
					// trailing SELECT last_insert_rowid() runs on the same connection straight
					// after the INSERT, which is how one ExecuteScalar call both adds the row and
					// hands back the rowid SQLite gave it.
					sqlite_cmd.CommandText = "INSERT INTO [video] ([absolute_score],[audio_effects],[automatic],[cam_resolution],[channel_type],[copyright],[dislikes],[energy_points],[extra_id],[id_channel],[id_group_pc],[id_interviewed],[id_savegame],[id_youtuber],[interest],[last_subscribers_views],[last_total_views],[like_ratio],[like_ratio_external_factor],[likes],[mic_filter],[mic_recording],[money],[money_crowdfunding],[num_clips],[percent_score],[progress_values],[promo_factor],[publish_asap],[publish_date],[published_time],[puntos_puzzle_edicion],[render_points],[render_time],[rendered_time],[scene],[score_acting],[score_audio],[score_edition],[score_script],[score_video],[start_phase_time],[starting_trending_1],[starting_trending_2],[status],[strike],[strike_fixed],[subscribers],[subscribers_views],[target_adequation],[target_age],[target_knowledge_entertainment],[target_serious_humour],[target_sex],[title],[total_score_contents],[total_score_edition],[total_score_quality],[trending_video_type],[upload_time],[uploaded_time],[video_age],[video_effects],[video_type],[views],[views_graf],[views_organic],[views_subcribers],[virality]) VALUES (@val1,@val2,@val3,@val4,@val5,@val6,@val7,@val8,@val9,@val10,@val11,@val12,@val13,@val14,@val15,@val16,@val17,@val18,@val19,@val20,@val21,@val22,@val23,@val24,@val25,@val26,@val27,@val28,@val29,@val30,@val31,@val32,@val33,@val34,@val35,@val36,@val37,@val38,@val39,@val40,@val41,@val42,@val43,@val44,@val45,@val46,@val47,@val48,@val49,@val50,@val51,@val52,@val53,@val54,@val55,@val56,@val57,@val58,@val59,@val60,@val61,@val62,@val63,@val64,@val65,@val66,@val67,@val68,@val69); SELECT last_insert_rowid();";

                    // Every parameter line follows one pattern. If IsNull reports the field as
                    // null, the parameter gets a typed default; otherwise it gets the backing
                    // field's value. For example, with _absolute_score holding 3.5f and not null,
                    // @val1 is bound as DbType.Single 3.5; with the field null, it is bound as 0f.
                    sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Absolute_score)) ? new SqliteParameter("@val1", DbType.Single) {Value = 0f} : new SqliteParameter("@val1", DbType.Single) {Value = _absolute_score});
					// Columns listed as int in the form are bound with DbType.Int64 and a default
					// of the int literal 0. Float columns use DbType.Single and 0f, and the three
					// string columns (progress_values, title, views_graf) use DbType.String and
					// string.Empty.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Audio_effects)) ? new SqliteParameter("@val2", DbType.Int64) {Value = 0} : new SqliteParameter("@val2", DbType.Int64) {Value = _audio_effects});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Automatic)) ? new SqliteParameter("@val3", DbType.Int64) {Value = 0} : new SqliteParameter("@val3", DbType.Int64) {Value = _automatic});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Cam_resolution)) ? new SqliteParameter("@val4", DbType.Int64) {Value = 0} : new SqliteParameter("@val4", DbType.Int64) {Value = _cam_resolution});
					// The conditional operator evaluates only the chosen branch, so exactly one
					// SqliteParameter is created and added per column, never two.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Channel_type)) ? new SqliteParameter("@val5", DbType.Int64) {Value = 0} : new SqliteParameter("@val5", DbType.Int64) {Value = _channel_type});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Copyright)) ? new SqliteParameter("@val6", DbType.Int64) {Value = 0} : new SqliteParameter("@val6", DbType.Int64) {Value = _copyright});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Dislikes)) ? new SqliteParameter("@val7", DbType.Int64) {Value = 0} : new SqliteParameter("@val7", DbType.Int64) {Value = _dislikes});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Energy_points)) ? new SqliteParameter("@val8", DbType.Int64) {Value = 0} : new SqliteParameter("@val8", DbType.Int64) {Value = _energy_points});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Extra_id)) ? new SqliteParameter("@val9", DbType.Int64) {Value = 0} : new SqliteParameter("@val9", DbType.Int64) {Value = _extra_id});
					// The id_ columns follow the same rule. A null reference field is stored as 0,
					// so the stored row cannot tell a null field from one that really holds 0.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Id_channel)) ? new SqliteParameter("@val10", DbType.Int64) {Value = 0} : new SqliteParameter("@val10", DbType.Int64) {Value = _id_channel});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Id_group_pc)) ? new SqliteParameter("@val11", DbType.Int64) {Value = 0} : new SqliteParameter("@val11", DbType.Int64) {Value = _id_group_pc});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Id_interviewed)) ? new SqliteParameter("@val12", DbType.Int64) {Value = 0} : new SqliteParameter("@val12", DbType.Int64) {Value = _id_interviewed});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Id_savegame)) ? new SqliteParameter("@val13", DbType.Int64) {Value = 0} : new SqliteParameter("@val13", DbType.Int64) {Value = _id_savegame});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Id_youtuber)) ? new SqliteParameter("@val14", DbType.Int64) {Value = 0} : new SqliteParameter("@val14", DbType.Int64) {Value = _id_youtuber});
					// A float field such as interest is bound as DbType.Single, so it reaches the
					// provider as a 32-bit value, matching the float type of the backing field.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Interest)) ? new SqliteParameter("@val15", DbType.Single) {Value = 0f} : new SqliteParameter("@val15", DbType.Single) {Value = _interest});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Last_subscribers_views)) ? new SqliteParameter("@val16", DbType.Int64) {Value = 0} : new SqliteParameter("@val16", DbType.Int64) {Value = _last_subscribers_views});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Last_total_views)) ? new SqliteParameter("@val17", DbType.Int64) {Value = 0} : new SqliteParameter("@val17", DbType.Int64) {Value = _last_total_views});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Like_ratio)) ? new SqliteParameter("@val18", DbType.Single) {Value = 0f} : new SqliteParameter("@val18", DbType.Single) {Value = _like_ratio});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Like_ratio_external_factor)) ? new SqliteParameter("@val19", DbType.Single) {Value = 0f} : new SqliteParameter("@val19", DbType.Single) {Value = _like_ratio_external_factor});
					// The choice between value and default depends only on IsNull for that field,
					// not on the backing field's contents. A null field and a field holding 0
					// therefore produce the same bound value, here 0 for @val20.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Likes)) ? new SqliteParameter("@val20", DbType.Int64) {Value = 0} : new SqliteParameter("@val20", DbType.Int64) {Value = _likes});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Mic_filter)) ? new SqliteParameter("@val21", DbType.Int64) {Value = 0} : new SqliteParameter("@val21", DbType.Int64) {Value = _mic_filter});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Mic_recording)) ? new SqliteParameter("@val22", DbType.Int64) {Value = 0} : new SqliteParameter("@val22", DbType.Int64) {Value = _mic_recording});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Money)) ? new SqliteParameter("@val23", DbType.Single) {Value = 0f} : new SqliteParameter("@val23", DbType.Single) {Value = _money});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Money_crowdfunding)) ? new SqliteParameter("@val24", DbType.Single) {Value = 0f} : new SqliteParameter("@val24", DbType.Single) {Value = _money_crowdfunding});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Num_clips)) ? new SqliteParameter("@val25", DbType.Int64) {Value = 0} : new SqliteParameter("@val25", DbType.Int64) {Value = _num_clips});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Percent_score)) ? new SqliteParameter("@val26", DbType.Single) {Value = 0f} : new SqliteParameter("@val26", DbType.Single) {Value = _percent_score});
					// progress_values is a string column. When null it is written as an empty
					// string, so after a save the column holds an empty string rather than NULL.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Progress_values)) ? new SqliteParameter("@val27", DbType.String) {Value = string.Empty} : new SqliteParameter("@val27", DbType.String) {Value = _progress_values});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Promo_factor)) ? new SqliteParameter("@val28", DbType.Single) {Value = 0f} : new SqliteParameter("@val28", DbType.Single) {Value = _promo_factor});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Publish_asap)) ? new SqliteParameter("@val29", DbType.Int64) {Value = 0} : new SqliteParameter("@val29", DbType.Int64) {Value = _publish_asap});
					// publish_date is declared float in the form and bound as DbType.Single like
					// the other time-like columns here, not as a date type.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Publish_date)) ? new SqliteParameter("@val30", DbType.Single) {Value = 0f} : new SqliteParameter("@val30", DbType.Single) {Value = _publish_date});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Published_time)) ? new SqliteParameter("@val31", DbType.Single) {Value = 0f} : new SqliteParameter("@val31", DbType.Single) {Value = _published_time});
					// Column names inside the square brackets of the SQL text must match the
					// table's column names exactly. The Fields member and backing field on this
					// line are used under the same name.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Puntos_puzzle_edicion)) ? new SqliteParameter("@val32", DbType.Int64) {Value = 0} : new SqliteParameter("@val32", DbType.Int64) {Value = _puntos_puzzle_edicion});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Render_points)) ? new SqliteParameter("@val33", DbType.Int64) {Value = 0} : new SqliteParameter("@val33", DbType.Int64) {Value = _render_points});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Render_time)) ? new SqliteParameter("@val34", DbType.Single) {Value = 0f} : new SqliteParameter("@val34", DbType.Single) {Value = _render_time});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Rendered_time)) ? new SqliteParameter("@val35", DbType.Single) {Value = 0f} : new SqliteParameter("@val35", DbType.Single) {Value = _rendered_time});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Scene)) ? new SqliteParameter("@val36", DbType.Int64) {Value = 0} : new SqliteParameter("@val36", DbType.Int64) {Value = _scene});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Score_acting)) ? new SqliteParameter("@val37", DbType.Single) {Value = 0f} : new SqliteParameter("@val37", DbType.Single) {Value = _score_acting});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Score_audio)) ? new SqliteParameter("@val38", DbType.Single) {Value = 0f} : new SqliteParameter("@val38", DbType.Single) {Value = _score_audio});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Score_edition)) ? new SqliteParameter("@val39", DbType.Single) {Value = 0f} : new SqliteParameter("@val39", DbType.Single) {Value = _score_edition});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Score_script)) ? new SqliteParameter("@val40", DbType.Single) {Value = 0f} : new SqliteParameter("@val40", DbType.Single) {Value = _score_script});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Score_video)) ? new SqliteParameter("@val41", DbType.Single) {Value = 0f} : new SqliteParameter("@val41", DbType.Single) {Value = _score_video});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Start_phase_time)) ? new SqliteParameter("@val42", DbType.Single) {Value = 0f} : new SqliteParameter("@val42", DbType.Single) {Value = _start_phase_time});
					// Parameters are bound by name, so the order of these Add calls does not
					// matter to SQLite, but the name-to-column pairing does. @val43 here must be
					// the placeholder that sits against starting_trending_1 in the INSERT text,
					// and the UPDATE branch repeats that same pairing.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Starting_trending_1)) ? new SqliteParameter("@val43", DbType.Int64) {Value = 0} : new SqliteParameter("@val43", DbType.Int64) {Value = _starting_trending_1});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Starting_trending_2)) ? new SqliteParameter("@val44", DbType.Int64) {Value = 0} : new SqliteParameter("@val44", DbType.Int64) {Value = _starting_trending_2});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Status)) ? new SqliteParameter("@val45", DbType.Int64) {Value = 0} : new SqliteParameter("@val45", DbType.Int64) {Value = _status});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Strike)) ? new SqliteParameter("@val46", DbType.Int64) {Value = 0} : new SqliteParameter("@val46", DbType.Int64) {Value = _strike});
					// As with every int column, strike_fixed goes in as Int64 even though the form
					// types it int; an int backing value fits in Int64 without loss.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Strike_fixed)) ? new SqliteParameter("@val47", DbType.Int64) {Value = 0} : new SqliteParameter("@val47", DbType.Int64) {Value = _strike_fixed});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Subscribers)) ? new SqliteParameter("@val48", DbType.Int64) {Value = 0} : new SqliteParameter("@val48", DbType.Int64) {Value = _subscribers});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Subscribers_views)) ? new SqliteParameter("@val49", DbType.Single) {Value = 0f} : new SqliteParameter("@val49", DbType.Single) {Value = _subscribers_views});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Target_adequation)) ? new SqliteParameter("@val50", DbType.Single) {Value = 0f} : new SqliteParameter("@val50", DbType.Single) {Value = _target_adequation});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Target_age)) ? new SqliteParameter("@val51", DbType.Single) {Value = 0f} : new SqliteParameter("@val51", DbType.Single) {Value = _target_age});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Target_knowledge_entertainment)) ? new SqliteParameter("@val52", DbType.Single) {Value = 0f} : new SqliteParameter("@val52", DbType.Single) {Value = _target_knowledge_entertainment});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Target_serious_humour)) ? new SqliteParameter("@val53", DbType.Single) {Value = 0f} : new SqliteParameter("@val53", DbType.Single) {Value = _target_serious_humour});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Target_sex)) ? new SqliteParameter("@val54", DbType.Single) {Value = 0f} : new SqliteParameter("@val54", DbType.Single) {Value = _target_sex});
					// title, like progress_values and views_graf, falls back to string.Empty when
					// null.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Title)) ? new SqliteParameter("@val55", DbType.String) {Value = string.Empty} : new SqliteParameter("@val55", DbType.String) {Value = _title});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Total_score_contents)) ? new SqliteParameter("@val56", DbType.Single) {Value = 0f} : new SqliteParameter("@val56", DbType.Single) {Value = _total_score_contents});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Total_score_edition)) ? new SqliteParameter("@val57", DbType.Single) {Value = 0f} : new SqliteParameter("@val57", DbType.Single) {Value = _total_score_edition});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Total_score_quality)) ? new SqliteParameter("@val58", DbType.Single) {Value = 0f} : new SqliteParameter("@val58", DbType.Single) {Value = _total_score_quality});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Trending_video_type)) ? new SqliteParameter("@val59", DbType.Single) {Value = 0f} : new SqliteParameter("@val59", DbType.Single) {Value = _trending_video_type});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Upload_time)) ? new SqliteParameter("@val60", DbType.Single) {Value = 0f} : new SqliteParameter("@val60", DbType.Single) {Value = _upload_time});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Uploaded_time)) ? new SqliteParameter("@val61", DbType.Single) {Value = 0f} : new SqliteParameter("@val61", DbType.Single) {Value = _uploaded_time});
					// video_age is bound from its float field as Single; a null video_age is
					// written as 0f, the same stored value as a real age of zero.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Video_age)) ? new SqliteParameter("@val62", DbType.Single) {Value = 0f} : new SqliteParameter("@val62", DbType.Single) {Value = _video_age});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Video_effects)) ? new SqliteParameter("@val63", DbType.Int64) {Value = 0} : new SqliteParameter("@val63", DbType.Int64) {Value = _video_effects});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Video_type)) ? new SqliteParameter("@val64", DbType.Int64) {Value = 0} : new SqliteParameter("@val64", DbType.Int64) {Value = _video_type});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Views)) ? new SqliteParameter("@val65", DbType.Int64) {Value = 0} : new SqliteParameter("@val65", DbType.Int64) {Value = _views});
					// views_graf is the last of the three string columns and uses the same
					// empty-string default.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Views_graf)) ? new SqliteParameter("@val66", DbType.String) {Value = string.Empty} : new SqliteParameter("@val66", DbType.String) {Value = _views_graf});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Views_organic)) ? new SqliteParameter("@val67", DbType.Int64) {Value = 0} : new SqliteParameter("@val67", DbType.Int64) {Value = _views_organic});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Views_subcribers)) ? new SqliteParameter("@val68", DbType.Int64) {Value = 0} : new SqliteParameter("@val68", DbType.Int64) {Value = _views_subcribers});
					// virality closes the list. The INSERT branch binds 69 parameters in total,
					// one per placeholder, and none for id.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Virality)) ? new SqliteParameter("@val69", DbType.Single) {Value = 0f} : new SqliteParameter("@val69", DbType.Single) {Value = _virality});
					
					// ExecuteScalar runs both statements. The INSERT yields no rows, so the scalar
					// returned is the single value produced by the trailing SELECT, which is the
					// new row's rowid.
					object ret = sqlite_cmd.ExecuteScalar();
					// The unboxing cast requires the returned object to be a boxed Int64, which is
					// how this provider returns SQLite integer results. The value then becomes the
					// object's in-memory key.
					this._id = (Int64) ret;
					// The UPDATE branch's WHERE clause reads _oldPrimaryKeyValue, so recording the
					// new key here makes a later Save of this object rewrite the row just
					// inserted.
					_oldPrimaryKeyValue = _id;
					// Setting _isUpdate routes every later Save of this object to the UPDATE
					// branch; the object never goes back to inserting.
					_isUpdate = true;
					// Clearing _isDirty makes the next Save return early until the flag is set
					// again.
					_isDirty = false;
					
					// When concurrency checking is on, both branches take a serialized snapshot of
					// the object right after a successful write. _concurrencyArray therefore
					// reflects the last state this object wrote. With ConcurrencyOption.Ignore, no
					// snapshot is taken.
					if(_concurrency != ConcurrencyOption.Ignore){
						_concurrencyArray = GetSerializedObject(this);
					}
				}
			}else{
				//we are updating an existing row
				SqliteConnection sqlite_conn;
				// The UPDATE branch uses the same connection lookup and the same command lifetime.
				// The row it targets is chosen by _oldPrimaryKeyValue, not by _id.
				sqlite_conn = DAO.SingletonConnection.getConnection(_connectionString);
				using (SqliteCommand sqlite_cmd = new SqliteCommand()){
					sqlite_cmd.Connection = sqlite_conn;
					sqlite_cmd.CommandType = CommandType.Text;
					// The SET list binds the same 69 columns to the same @val1 to @val69 names as
					// the INSERT, and @val70 is the extra parameter for the WHERE clause. id
					// itself is not in the SET list, so this statement never changes the stored
					// key.
					sqlite_cmd.CommandText = "UPDATE [video] SET [absolute_score]=@val1,[audio_effects]=@val2,[automatic]=@val3,[cam_resolution]=@val4,[channel_type]=@val5,[copyright]=@val6,[dislikes]=@val7,[energy_points]=@val8,[extra_id]=@val9,[id_channel]=@val10,[id_group_pc]=@val11,[id_interviewed]=@val12,[id_savegame]=@val13,[id_youtuber]=@val14,[interest]=@val15,[last_subscribers_views]=@val16,[last_total_views]=@val17,[like_ratio]=@val18,[like_ratio_external_factor]=@val19,[likes]=@val20,[mic_filter]=@val21,[mic_recording]=@val22,[money]=@val23,[money_crowdfunding]=@val24,[num_clips]=@val25,[percent_score]=@val26,[progress_values]=@val27,[promo_factor]=@val28,[publish_asap]=@val29,[publish_date]=@val30,[published_time]=@val31,[puntos_puzzle_edicion]=@val32,[render_points]=@val33,[render_time]=@val34,[rendered_time]=@val35,[scene]=@val36,[score_acting]=@val37,[score_audio]=@val38,[score_edition]=@val39,[score_script]=@val40,[score_video]=@val41,[start_phase_time]=@val42,[starting_trending_1]=@val43,[starting_trending_2]=@val44,[status]=@val45,[strike]=@val46,[strike_fixed]=@val47,[subscribers]=@val48,[subscribers_views]=@val49,[target_adequation]=@val50,[target_age]=@val51,[target_knowledge_entertainment]=@val52,[target_serious_humour]=@val53,[target_sex]=@val54,[title]=@val55,[total_score_contents]=@val56,[total_score_edition]=@val57,[total_score_quality]=@val58,[trending_video_type]=@val59,[upload_time]=@val60,[uploaded_time]=@val61,[video_age]=@val62,[video_effects]=@val63,[video_type]=@val64,[views]=@val65,[views_graf]=@val66,[views_organic]=@val67,[views_subcribers]=@val68,[virality]=@val69 WHERE id=@val70";
					// Parameter construction repeats the INSERT branch line for line, including
					// the null-to-default substitution. A change to a column's type, default or
					// name in one branch has to be made in the other as well.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Absolute_score)) ? new SqliteParameter("@val1", DbType.Single) {Value = 0f} : new SqliteParameter("@val1", DbType.Single) {Value = _absolute_score});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Audio_effects)) ? new SqliteParameter("@val2", DbType.Int64) {Value = 0} : new SqliteParameter("@val2", DbType.Int64) {Value = _audio_effects});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Automatic)) ? new SqliteParameter("@val3", DbType.Int64) {Value = 0} : new SqliteParameter("@val3", DbType.Int64) {Value = _automatic});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Cam_resolution)) ? new SqliteParameter("@val4", DbType.Int64) {Value = 0} : new SqliteParameter("@val4", DbType.Int64) {Value = _cam_resolution});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Channel_type)) ? new SqliteParameter("@val5", DbType.Int64) {Value = 0} : new SqliteParameter("@val5", DbType.Int64) {Value = _channel_type});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Copyright)) ? new SqliteParameter("@val6", DbType.Int64) {Value = 0} : new SqliteParameter("@val6", DbType.Int64) {Value = _copyright});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Dislikes)) ? new SqliteParameter("@val7", DbType.Int64) {Value = 0} : new SqliteParameter("@val7", DbType.Int64) {Value = _dislikes});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Energy_points)) ? new SqliteParameter("@val8", DbType.Int64) {Value = 0} : new SqliteParameter("@val8", DbType.Int64) {Value = _energy_points});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Extra_id)) ? new SqliteParameter("@val9", DbType.Int64) {Value = 0} : new SqliteParameter("@val9", DbType.Int64) {Value = _extra_id});
					// The id_ columns again store 0 for a null field, exactly as in the INSERT.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Id_channel)) ? new SqliteParameter("@val10", DbType.Int64) {Value = 0} : new SqliteParameter("@val10", DbType.Int64) {Value = _id_channel});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Id_group_pc)) ? new SqliteParameter("@val11", DbType.Int64) {Value = 0} : new SqliteParameter("@val11", DbType.Int64) {Value = _id_group_pc});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Id_interviewed)) ? new SqliteParameter("@val12", DbType.Int64) {Value = 0} : new SqliteParameter("@val12", DbType.Int64) {Value = _id_interviewed});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Id_savegame)) ? new SqliteParameter("@val13", DbType.Int64) {Value = 0} : new SqliteParameter("@val13", DbType.Int64) {Value = _id_savegame});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Id_youtuber)) ? new SqliteParameter("@val14", DbType.Int64) {Value = 0} : new SqliteParameter("@val14", DbType.Int64) {Value = _id_youtuber});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Interest)) ? new SqliteParameter("@val15", DbType.Single) {Value = 0f} : new SqliteParameter("@val15", DbType.Single) {Value = _interest});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Last_subscribers_views)) ? new SqliteParameter("@val16", DbType.Int64) {Value = 0} : new SqliteParameter("@val16", DbType.Int64) {Value = _last_subscribers_views});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Last_total_views)) ? new SqliteParameter("@val17", DbType.Int64) {Value = 0} : new SqliteParameter("@val17", DbType.Int64) {Value = _last_total_views});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Like_ratio)) ? new SqliteParameter("@val18", DbType.Single) {Value = 0f} : new SqliteParameter("@val18", DbType.Single) {Value = _like_ratio});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Like_ratio_external_factor)) ? new SqliteParameter("@val19", DbType.Single) {Value = 0f} : new SqliteParameter("@val19", DbType.Single) {Value = _like_ratio_external_factor});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Likes)) ? new SqliteParameter("@val20", DbType.Int64) {Value = 0} : new SqliteParameter("@val20", DbType.Int64) {Value = _likes});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Mic_filter)) ? new SqliteParameter("@val21", DbType.Int64) {Value = 0} : new SqliteParameter("@val21", DbType.Int64) {Value = _mic_filter});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Mic_recording)) ? new SqliteParameter("@val22", DbType.Int64) {Value = 0} : new SqliteParameter("@val22", DbType.Int64) {Value = _mic_recording});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Money)) ? new SqliteParameter("@val23", DbType.Single) {Value = 0f} : new SqliteParameter("@val23", DbType.Single) {Value = _money});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Money_crowdfunding)) ? new SqliteParameter("@val24", DbType.Single) {Value = 0f} : new SqliteParameter("@val24", DbType.Single) {Value = _money_crowdfunding});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Num_clips)) ? new SqliteParameter("@val25", DbType.Int64) {Value = 0} : new SqliteParameter("@val25", DbType.Int64) {Value = _num_clips});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Percent_score)) ? new SqliteParameter("@val26", DbType.Single) {Value = 0f} : new SqliteParameter("@val26", DbType.Single) {Value = _percent_score});
					// progress_values again falls back to an empty string, so an UPDATE also
					// overwrites an existing non-empty value with an empty string whenever IsNull
					// reports this field as null.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Progress_values)) ? new SqliteParameter("@val27", DbType.String) {Value = string.Empty} : new SqliteParameter("@val27", DbType.String) {Value = _progress_values});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Promo_factor)) ? new SqliteParameter("@val28", DbType.Single) {Value = 0f} : new SqliteParameter("@val28", DbType.Single) {Value = _promo_factor});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Publish_asap)) ? new SqliteParameter("@val29", DbType.Int64) {Value = 0} : new SqliteParameter("@val29", DbType.Int64) {Value = _publish_asap});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Publish_date)) ? new SqliteParameter("@val30", DbType.Single) {Value = 0f} : new SqliteParameter("@val30", DbType.Single) {Value = _publish_date});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Published_time)) ? new SqliteParameter("@val31", DbType.Single) {Value = 0f} : new SqliteParameter("@val31", DbType.Single) {Value = _published_time});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Puntos_puzzle_edicion)) ? new SqliteParameter("@val32", DbType.Int64) {Value = 0} : new SqliteParameter("@val32", DbType.Int64) {Value = _puntos_puzzle_edicion});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Render_points)) ? new SqliteParameter("@val33", DbType.Int64) {Value = 0} : new SqliteParameter("@val33", DbType.Int64) {Value = _render_points});
					// Every column in the SET list is written on each update, whether or not its
					// field changed. An UPDATE therefore replaces the whole row's content with the
					// object's current values.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Render_time)) ? new SqliteParameter("@val34", DbType.Single) {Value = 0f} : new SqliteParameter("@val34", DbType.Single) {Value = _render_time});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Rendered_time)) ? new SqliteParameter("@val35", DbType.Single) {Value = 0f} : new SqliteParameter("@val35", DbType.Single) {Value = _rendered_time});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Scene)) ? new SqliteParameter("@val36", DbType.Int64) {Value = 0} : new SqliteParameter("@val36", DbType.Int64) {Value = _scene});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Score_acting)) ? new SqliteParameter("@val37", DbType.Single) {Value = 0f} : new SqliteParameter("@val37", DbType.Single) {Value = _score_acting});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Score_audio)) ? new SqliteParameter("@val38", DbType.Single) {Value = 0f} : new SqliteParameter("@val38", DbType.Single) {Value = _score_audio});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Score_edition)) ? new SqliteParameter("@val39", DbType.Single) {Value = 0f} : new SqliteParameter("@val39", DbType.Single) {Value = _score_edition});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Score_script)) ? new SqliteParameter("@val40", DbType.Single) {Value = 0f} : new SqliteParameter("@val40", DbType.Single) {Value = _score_script});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Score_video)) ? new SqliteParameter("@val41", DbType.Single) {Value = 0f} : new SqliteParameter("@val41", DbType.Single) {Value = _score_video});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Start_phase_time)) ? new SqliteParameter("@val42", DbType.Single) {Value = 0f} : new SqliteParameter("@val42", DbType.Single) {Value = _start_phase_time});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Starting_trending_1)) ? new SqliteParameter("@val43", DbType.Int64) {Value = 0} : new SqliteParameter("@val43", DbType.Int64) {Value = _starting_trending_1});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Starting_trending_2)) ? new SqliteParameter("@val44", DbType.Int64) {Value = 0} : new SqliteParameter("@val44", DbType.Int64) {Value = _starting_trending_2});
					// status is bound as Int64 with a default of 0, the same as in the INSERT
					// branch.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Status)) ? new SqliteParameter("@val45", DbType.Int64) {Value = 0} : new SqliteParameter("@val45", DbType.Int64) {Value = _status});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Strike)) ? new SqliteParameter("@val46", DbType.Int64) {Value = 0} : new SqliteParameter("@val46", DbType.Int64) {Value = _strike});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Strike_fixed)) ? new SqliteParameter("@val47", DbType.Int64) {Value = 0} : new SqliteParameter("@val47", DbType.Int64) {Value = _strike_fixed});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Subscribers)) ? new SqliteParameter("@val48", DbType.Int64) {Value = 0} : new SqliteParameter("@val48", DbType.Int64) {Value = _subscribers});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Subscribers_views)) ? new SqliteParameter("@val49", DbType.Single) {Value = 0f} : new SqliteParameter("@val49", DbType.Single) {Value = _subscribers_views});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Target_adequation)) ? new SqliteParameter("@val50", DbType.Single) {Value = 0f} : new SqliteParameter("@val50", DbType.Single) {Value = _target_adequation});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Target_age)) ? new SqliteParameter("@val51", DbType.Single) {Value = 0f} : new SqliteParameter("@val51", DbType.Single) {Value = _target_age});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Target_knowledge_entertainment)) ? new SqliteParameter("@val52", DbType.Single) {Value = 0f} : new SqliteParameter("@val52", DbType.Single) {Value = _target_knowledge_entertainment});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Target_serious_humour)) ? new SqliteParameter("@val53", DbType.Single) {Value = 0f} : new SqliteParameter("@val53", DbType.Single) {Value = _target_serious_humour});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Target_sex)) ? new SqliteParameter("@val54", DbType.Single) {Value = 0f} : new SqliteParameter("@val54", DbType.Single) {Value = _target_sex});
					// title uses string.Empty when null, so the UPDATE never sets this column to
					// NULL either.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Title)) ? new SqliteParameter("@val55", DbType.String) {Value = string.Empty} : new SqliteParameter("@val55", DbType.String) {Value = _title});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Total_score_contents)) ? new SqliteParameter("@val56", DbType.Single) {Value = 0f} : new SqliteParameter("@val56", DbType.Single) {Value = _total_score_contents});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Total_score_edition)) ? new SqliteParameter("@val57", DbType.Single) {Value = 0f} : new SqliteParameter("@val57", DbType.Single) {Value = _total_score_edition});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Total_score_quality)) ? new SqliteParameter("@val58", DbType.Single) {Value = 0f} : new SqliteParameter("@val58", DbType.Single) {Value = _total_score_quality});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Trending_video_type)) ? new SqliteParameter("@val59", DbType.Single) {Value = 0f} : new SqliteParameter("@val59", DbType.Single) {Value = _trending_video_type});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Upload_time)) ? new SqliteParameter("@val60", DbType.Single) {Value = 0f} : new SqliteParameter("@val60", DbType.Single) {Value = _upload_time});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Uploaded_time)) ? new SqliteParameter("@val61", DbType.Single) {Value = 0f} : new SqliteParameter("@val61", DbType.Single) {Value = _uploaded_time});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Video_age)) ? new SqliteParameter("@val62", DbType.Single) {Value = 0f} : new SqliteParameter("@val62", DbType.Single) {Value = _video_age});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Video_effects)) ? new SqliteParameter("@val63", DbType.Int64) {Value = 0} : new SqliteParameter("@val63", DbType.Int64) {Value = _video_effects});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Video_type)) ? new SqliteParameter("@val64", DbType.Int64) {Value = 0} : new SqliteParameter("@val64", DbType.Int64) {Value = _video_type});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Views)) ? new SqliteParameter("@val65", DbType.Int64) {Value = 0} : new SqliteParameter("@val65", DbType.Int64) {Value = _views});
					// views_graf keeps the empty-string default on update.
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Views_graf)) ? new SqliteParameter("@val66", DbType.String) {Value = string.Empty} : new SqliteParameter("@val66", DbType.String) {Value = _views_graf});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Views_organic)) ? new SqliteParameter("@val67", DbType.Int64) {Value = 0} : new SqliteParameter("@val67", DbType.Int64) {Value = _views_organic});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Views_subcribers)) ? new SqliteParameter("@val68", DbType.Int64) {Value = 0} : new SqliteParameter("@val68", DbType.Int64) {Value = _views_subcribers});
					sqlite_cmd.Parameters.Add((IsNull(DAO.Video.Fields.Virality)) ? new SqliteParameter("@val69", DbType.Single) {Value = 0f} : new SqliteParameter("@val69", DbType.Single) {Value = _virality});

					// @val70 is added with AddWithValue, so unlike the other 69 parameters its
					// DbType is inferred from the boxed value of _oldPrimaryKeyValue rather than
					// set explicitly.
					sqlite_cmd.Parameters.AddWithValue("@val70", _oldPrimaryKeyValue);

					// The concurrency check runs after all parameters are built but before
					// anything executes. An OutOfSyncException therefore leaves the row untouched
					// and the object still dirty, and a later Save repeats the same check.
					if(_concurrency != ConcurrencyOption.Ignore){
						// IsDataEqual decides whether the object still matches the database. A
						// false result stops the write with an exception instead of overwriting
						// the row.
						if(!this.IsDataEqual()){
							throw new OutOfSyncException("video: Row is out of sync with database! Changes not written to database!");
						}
					}
					
					// If ExecuteNonQuery throws, the flags and snapshot below keep their previous
					// values, so the object stays dirty and the next Save retries the same UPDATE.
					sqlite_cmd.ExecuteNonQuery();
					// Copying _id into _oldPrimaryKeyValue keeps the WHERE key aligned with the
					// in-memory key for the next UPDATE.
					_oldPrimaryKeyValue = _id;
					// _isUpdate is already true in this branch. Clearing _isDirty makes the next
					// Save a no-op until the object is marked dirty again.
					_isUpdate = true;
					_isDirty = false;

					// Refreshing the snapshot after the write means the next concurrency check
					// compares against the values just stored, not the ones loaded or saved
					// before.
					if(_concurrency != ConcurrencyOption.Ignore){
						_concurrencyArray = GetSerializedObject(this);
					}


				}
			}
		}
	}
}
