/*
 * Drives one video of the simulation from planning to payout, keeping everything in the Video
 * record held in data. A constructor or Load sets the channel, video type and game. CreateVideo
 * fills the recording setup, setEditionScore turns the chosen clips and effects into scores, and
 * getVideoTreding stores the interest. NextStep then moves status through the EState steps; after
 * finishPublish, UpdateCurrentState advances rendering, uploading and the published phase on each
 * tick. The published phase adds views, subscribers, likes and money, and comments are made when
 * the upload ends. Save writes nothing until status has moved past Editing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Linq;
using DAO;
using ChannelType = ChannelDAO.ChannelType;

/// <summary>
/// Class for create videos. 
/// 
/// Public, attributes and constructors.
/// </summary>
public class VideoMaker {

		#region PUBLIC ATTRIBUTES ENUMS AND CLASS CLIP AND DELEGATES

		/// <summary>
		/// The ordinal is stored in data.Cam_resolution and passed as the level to
		/// GetResolutionBonus, so Off (0) gives a negative bonus and each higher entry adds half
		/// the clamped clip count.
		/// </summary>
		public enum VideoResolutions { Off, Low_Resolution, Standard_resolution, FullHD, Video_2K, Video_4K, Video_360, Video_3D_true, Holocam };

		/// <summary>
		/// The ordinal is stored in data.Mic_filter and passed to GetMicFilterBonus, so Off (0)
		/// lowers the audio score and each step up adds a third of the clamped clip count.
		/// </summary>
		public enum MicFilters { Off, No_filter, Pop_filter, Pop_filter_pro, Ambient_noise_reduction, Exterior_recording };

		/// <summary>
		/// Numbering starts at 1 so the stored value can be compared directly with the video type's
		/// Best_sound_set in GetMicDirectionBonus.
		/// </summary>
		public enum MicRecording { Monodirectional=1, Bidirectional, Omnidirectional, Cardiod_mode, Stereo_recording};

		/// <summary>
		/// The explicit values double as Video_type ids: the constructors build Video_type from
		/// this number and getInterest branches on the same ids (1 Vlog through 10 Game_Unboxing).
		/// </summary>
		public enum VideoType { AllVideoTypes = 0, Vlog = 1, TAG = 2, Interview = 3, Gameplay = 4, FirstImpressions = 5, Review = 6, Tutorial = 7, Live_GamingWFriends = 8, Proeza = 9, Game_Unboxing = 10, };

		public enum StrikeResolutionStatus { Pending, Ignored, NetworkTried, Resolved };

		/// <summary>
		/// The order of values matters: Save skips every state up to Editing, IsVideoPublished
		/// treats every state past Editing as published, and the integer is what Load reads back
		/// from data.Status.
		/// </summary>
		public enum EState {None = -1, Thinking = 0, Recording=1, Editing=2, Rendering=3, Uploading=4, Pending=5, Published=6, Ended=7, Reward=8, Finish=9, Comments=10 };

		/// <summary>
		/// Raised by CreateVideo and by NextStep when entering Thinking, and in both places only
		/// when the video belongs to the engine's own youtuber.
		/// </summary>
		public static event System.Action event_VideoStart;

		/// <summary>
		/// One chosen clip: its card, sprite, cost and multipliers, plus the in_val and out_val
		/// transition strings that the constructor picks from the card's Section.
		/// </summary>
		public class ClipData {
				public DAO.Action_card card;
				public string in_val;
				public string out_val;
				public Sprite sprite;
				public int cost;

				public bool situation_match;
				public long skill_multiplier;
				public long value_multiplier;

				/// <summary>
				/// Section 2 gets one fixed side and one random side, Section 1 gets a fixed
				/// in_val, Section 4 a fixed out_val, and every other side is taken from
				/// getConfigString for the card's section.
				/// </summary>
				public ClipData(DAO.Action_card _card, Sprite _sprite, int _cost, bool _situation_match, long _skill_multiplier, long _value_multiplier) {
						card = _card;
						cost = _cost;
						sprite = _sprite;

						situation_match = _situation_match;

						value_multiplier = _value_multiplier;
						skill_multiplier = _skill_multiplier;

						// segun escena elegir la forma de los cortes
						if (card.Section == 2) {
								// es un corte del medio, hay que meter configuraciones aleatorias independientes
								int rnd_in = Random.Range(0, 2); // 50% de fundirse de blanco y 50% de aparecer de negro
								// Random.Range with int arguments excludes the upper bound, so
								// rnd_in is 0 or 1 with equal odds and exactly one side of a
								// middle clip is fixed.
								if (rnd_in == 0) {
										this.in_val = "100"; // blanco, completamente opaco, aparece en la escena
										this.out_val = getConfigString2Slots(); // deja la escena como estaba
								}
								else {
										this.in_val = getConfigString2Slots(); // igual de aleatoria que el out
										this.out_val = "001"; // negro, completamente opaco, desaparece de la escena
								}
						}
						else {
								// el comportamiento de la entrada está configurado en función de la escena del corte
								if (card.Section == 4) {
										// A Section 4 card always gets this fixed out_val; its
										// in_val still goes through getConfigString below, since
										// Section 4 is not 1.
										this.out_val = "000";
								}
								else {
										// The section number is cast to CardsDAO.CardSection;
										// false requests the outgoing side.
										this.out_val = getConfigString((CardsDAO.CardSection)card.Section, false);
								}
								// es el corte de inicio
								if (card.Section == 1) {
										// A Section 1 card always gets this fixed in_val
										// regardless of what getConfigString would return.
										this.in_val = "000";
								}
								else {
										this.in_val = getConfigString((CardsDAO.CardSection)card.Section, true);
								}
						}
				}

				/// <summary>
				/// Start and EndVideo return fixed patterns; MidVideo, Transition and any other
				/// section get a fresh random pick from getConfigString2Slots, so two calls may
				/// differ.
				/// </summary>
				private string getConfigString(CardsDAO.CardSection section, bool is_in) {
						// se devuelve el ajuste de transición dependiendo de la escena
						if (section == CardsDAO.CardSection.Start) {
								return "100"; // aparece completamente el fondo
						}
						else if (section == CardsDAO.CardSection.MidVideo) {
								return getConfigString2Slots(); // cualquier cosa menos lo primero y lo último, siempre que no se repita
						}
						else if (section == CardsDAO.CardSection.EndVideo) {
								return "001"; // negro-opaco
						}
						else if (section == CardsDAO.CardSection.Transition) {
								return getConfigString2Slots(); // cualquier cosa menos lo primero y lo último, siempre que no se repita
						}
						else
								return getConfigString2Slots(); // da igual
				}

				/// <summary>
				/// Random.Range(0, 3) yields 0, 1 or 2, so each of the three patterns is returned
				/// with one-third probability and the two fixed edge patterns are never produced
				/// here.
				/// </summary>
				private string getConfigString2Slots() {
						// si se pide una configuración aleatoria, el caso del inicio o del fin no entra
						string aux = string.Empty;
						int rnd_in = Random.Range(0, 3);
						if (rnd_in == 0) {
								aux = "110";
						}
						else if (rnd_in == 1) {
								aux = "011";
						}
						else {
								aux = "101";
						}
						return aux;
				}

				private string getTutorialString(int index) {
						if (index == 0)
								return "001";  // de negro a video luz
						else if (index == 1)
								return "010";  // de video a luz
						else if (index == 2)
								return "010"; // de luz a video
						else if (index == 3)
								return "100";
						else 
								return "100"; // de video a blanco

				}

		}

		/// <summary>
		/// The persisted row for this video; every phase writes its results here and Save or
		/// data.Save stores it.
		/// </summary>
		public Video data;

		/// <summary>
		/// Filled through addClip and emptied, together with scores, by ResetClips.
		/// </summary>
		public List<ClipData> clips;
		public List<float> scores;
		public float clip_stars;
		/// <summary>
		/// Reset and then summed from the effects' Render_points on every setEditionScore call.
		/// </summary>
		public int render_points_used;
		public VideoType videoType;
		public Video_type vTypeDAO;
		public ChannelType channelType;
		public Gaming_game game;
		public Channel channel;
		/// <summary>
		/// Owned PC group loaded from data.Id_group_pc; its Reward_rendering sets the render points
		/// and divides the render time.
		/// </summary>
		Technology_item pc_data;
		public EState status;
		/// <summary>
		/// Curve whose current_value scales organic views while published; Save writes it as text
		/// into Views_graf and Load parses it back.
		/// </summary>
		JumpingSharkGrafData views_graf;
		/// <summary>
		/// Per-interval view gains of the published phase; Save joins them with commas and stores
		/// them before '#', with progress_values_subs after it.
		/// </summary>
		public List<int> progress_values;
		public List<int> progress_values_subs;

		// subscribers per view factor
		private float default_audience;

		/// <summary>
		/// Set by loadTrending and never below 5; trending_uncapped keeps the value before that
		/// floor and decides whether the published phase goes on.
		/// </summary>
		public float trending;

		/// <summary>
		/// All static targets data depending on market data.
		/// </summary>
		private TargetPublic[] target_calc;

		/// <summary>
		/// The reference of computer. If its 0 the video was made in smartphone.
		/// </summary>
		private TComputer relatedComputer = null;

		#endregion

		#region PRIVATE CONSTS ATRIBUTES

		/// <summary>
		/// The default time for calculate subscribers per views and estimate views per time. 
		/// </summary>
		const float default_video_life_time = 4;

		/// <summary>
		/// The factor video life time. Is used for calculate all hardskills matrix simulations.
		/// </summary>
		const float factor_video_life_time = 1000;

		/// <summary>
		/// The time of rendering per clip.
		/// </summary>
		const float time_render_per_clip = 1.0f;

		/// <summary>
		/// The time for upload per clip.
		/// </summary>
		const float time_upload_per_clip = 0.1f;

		#endregion 



		#region PRIVATE ATRIBUTES

		/// <summary>
		/// DAO record of the video's owner, reloaded by the constructors, Load and CreateVideo; its
		/// skills feed the skill increments.
		/// </summary>
		Youtuber youtuber;
		/// <summary>
		/// Assigned from outside; IsWithFriend needs it, getFriendInterest reads its data, and Save
		/// copies its id into Id_interviewed.
		/// </summary>
		public YoutuberController collaborator = null;
		/// <summary>
		/// Filled by LoadNetworkCPM when the channel belongs to a network, otherwise null.
		/// </summary>
		DAO.Network network;

		/// <summary>
		/// Collects every comment made by saveComment; generateComments shuffles them and stores at
		/// most five.
		/// </summary>
		List<Video_comment> generated_comments;
		/// <summary>
		/// Pool of other youtubers used as comment authors; GetOneRandom and GenerateHaterComments
		/// remove whoever they take, so one video never gets two comments from the same pooled
		/// author.
		/// </summary>
		List<Youtuber> users;

		PlayerStateManager _playerManager = null;
		/// <summary>
		/// Looked up from data.Id_youtuber on first access and then cached, so a later change to
		/// Id_youtuber does not change the returned manager.
		/// </summary>
		public PlayerStateManager PlayerManager {
				get {
						if (_playerManager == null) {
								_playerManager = Game.instance.GetPlayerFromId(data.Id_youtuber, true);
						}
						return _playerManager;
				}
		}

		/// <summary>
		/// Cleared by setPromoPercent and by Load when a stored promotion factor is found, so a
		/// video is promoted at most once.
		/// </summary>
		public bool isPromobable = true;
		/// <summary>
		/// Multiplier on organic views; 1 means no promotion, setPromoPercent raises it to between
		/// 1.1 and 1.6.
		/// </summary>
		float promote = 1.0f;
		/// <summary>
		/// Multiplier on video money; LoadNetworkCPM sets it to the network's Cpm or back to 1.
		/// </summary>
		float network_cpm = 1.0f;
		float trending_uncapped; 
		/// <summary>
		/// Countdown for periodic saves in the published phase: starting at 5, the first save comes
		/// on the seventh tick and then every sixth tick, since the reset to 5 is followed at once
		/// by the decrement.
		/// </summary>
		int timeSaveCount = 5;

		#endregion 

		#region PUBLIC CONSTRUCTORS


		/// <summary>
		/// Base setup shared by the other constructors: a blank Video tagged with the current scene
		/// (read later by getInterest for vlogs), empty clip lists and the pool of comment authors.
		/// </summary>
		public VideoMaker() {

				data = new Video();
				data.Scene = (int) Loader.ActualScene;

				clips = new List<ClipData>();
				scores = new List<float>();
				status = EState.None;

				generated_comments = new List<Video_comment>();
				users = YoutuberDAO.GetOtherYoutubers();

		}
		/// <summary>
		/// Loads the channel and the Video_type for the chosen type; channelType comes from the
		/// channel's own Type here, and the gaming constructor overrides it.
		/// </summary>
		public VideoMaker(VideoType vType, int id_chanel, long yt_id) : this() {

				videoType = vType;
				status = EState.None;

				data.Id_channel = id_chanel;
				data.Video_type = (int)videoType;
				channel = ChannelDAO.getChannel(data.Id_channel);
				vTypeDAO = new Video_type((long)videoType);
				channelType = (ChannelType)channel.Type;

				data.Id_youtuber = yt_id;

				youtuber = YoutuberDAO.GetYoutuber(data.Id_youtuber);
		}


		/// <summary>
		/// Forces the Gaming channel type and keeps the game; loadTarget then copies the game's
		/// genre targets, and Extra_id records the game only for channel-specific types, which is
		/// what Load uses to rebuild it.
		/// </summary>
		public VideoMaker(VideoType vType, int id_chanel, long yt_id, Gaming_game _game) : this(vType, id_chanel, yt_id) {



				channelType = ChannelType.Gaming;
				game = _game;
				loadTarget();

				if (channelType == ChannelType.Gaming && vTypeDAO.Channel_type != -1) {
						data.Extra_id = game.Id;
				}

				data.Id_youtuber = yt_id;

				youtuber = YoutuberDAO.GetYoutuber(data.Id_youtuber);

		}

		#endregion

		#region PUBLIC STATICS FUNCTION

				// guarda a un colaborador y lo asigna al próximo vídeo
				static long collaboratorSelected = 0;

				/// <summary>
				/// get video type name.
				/// </summary>
				/// <returns>The video type name.</returns>
				/// <param name="vt">Vt.</param>
				public static string GetVideoTypeName(VideoType vt) {
						// Builds a locale key from the lowercase enum name, e.g. Game_Unboxing
						// gives "video_type_game_unboxing".
						return "video_type_" + vt.ToString().ToLower();
				}
				public static string GetVideoTypeName(long vt_id) {
						// An id with no matching enum name prints as its number, so 11 would give
						// "video_type_11".
						return GetVideoTypeName((VideoType)vt_id);
				}

				public static Video_type getVideoType(VideoType type) {
						Video_type vDAO = new Video_type((long) type);

						return vDAO;
				}

				/// <summary>
				/// The {0} placeholder is filled with id_video by GetBySqlStatement, returning
				/// every stored comment of that video.
				/// </summary>
				public static Video_comments GetVideoComments(long id_video){
						Video_comments vc = new Video_comments();
						vc.GetBySqlStatement("select * from video_comment where id_video={0}", id_video);
						return vc;
				}

				#endregion

				/// <summary>
				/// Save the instance state.
				/// </summary>
				public void Save() {

						// The collaborator id is written to data before the early return, so it is
						// kept in memory even when nothing is stored yet.
						if (collaborator != null)
								data.Id_interviewed = collaborator.GetID();

						//if do not is started no save
						if (status <= VideoMaker.EState.Editing) {
								// None, Thinking, Recording and Editing are all at or below
								// Editing, so a video is first stored once it reaches Pending or
								// later.
								return;
						}

						if (views_graf == null)
								data.Views_graf = string.Empty;
						else
								data.Views_graf = views_graf.ToString();


						data.Status = (int)status;

						// Example of the stored text: views [3, 5] and subscribers [1] become
						// "3,5#1"; two null or empty lists become "#".
						string progress_str = string.Empty;
						if (progress_values != null) {
								for (int i = 0; i < progress_values.Count; i++) {
										if (i != 0)
												progress_str += ",";
										progress_str += progress_values[i];
								}

						}

						progress_str += "#";
						if (progress_values_subs != null) {
								for (int i = 0; i < progress_values_subs.Count; i++) {
										if (i != 0)
												progress_str += ",";
										progress_str += progress_values_subs[i];
								}
						}
						data.Progress_values = progress_str;
						// Load reads 0 or 1 here as "never promoted", so any other value also
						// blocks a second promotion.
						data.Promo_factor = this.promote;

						data.Save();

				}

				public void Load(Video _video, float current_date) {

						// Rebuilds the working state from a stored row; game must exist before
						// loadTrending, which reloads it for channel-specific gaming types, and
						// channel must exist before loadAudience.
						data = _video;

						channel = ChannelDAO.getChannel(data.Id_channel);
						channelType = (ChannelType) data.Channel_type;
						videoType = (VideoType) data.Video_type;
						vTypeDAO = new Video_type((long)videoType);

						if (channelType == ChannelType.Gaming && vTypeDAO.Channel_type != -1) {
								game = new Gaming_game(data.Extra_id);
						}

						if (data.Views_graf == string.Empty)
								views_graf = null;
						else
								views_graf = JumpingSharkGrafData.Parse(data.Views_graf);

						status = (EState)data.Status;
						loadTrending(current_date);
						loadAudience();

						// A stored factor other than 0 or 1 means a promotion was already applied,
						// so it is restored and promoting again is disabled.
						if (data.Promo_factor != 0 && data.Promo_factor != 1) {
								promote = data.Promo_factor;
								isPromobable = false;
						}
						else {
								promote = 1;
						}
						progress_values = new List<int>();
						progress_values_subs = new List<int>();

						// The text is split at '#' into views and subscriber parts; empty pieces
						// are skipped, so "#" yields two empty lists, while a non-numeric piece
						// makes int.Parse throw a FormatException.
						if (!string.IsNullOrEmpty(data.Progress_values)) {
								string[] progress = data.Progress_values.Split("#".ToCharArray());
								if (progress.Length >= 1) {
										string[] progress_num = progress[0].Split(",".ToCharArray());
										foreach (string str in progress_num) {
												if (!string.IsNullOrEmpty(str)) {
														progress_values.Add(int.Parse(str));
												}
										}
								}

								if (progress.Length >= 2) {
										string[] progress_num2 = progress[1].Split(",".ToCharArray());
										foreach (string str2 in progress_num2) {
												if (!string.IsNullOrEmpty(str2)) {
														progress_values_subs.Add(int.Parse(str2));
												}
										}
								}
						}

						// The PC group is reloaded so later render time work has its
						// Reward_rendering.
						pc_data = TechnologyDAO.GetPCGroupOwned(data.Id_group_pc);


						youtuber = YoutuberDAO.GetYoutuber(data.Id_youtuber);

						Debug.Log("Youtuber level=" + youtuber.Main_level);

						// Fresh slots for the five segments; they are filled when an upload
						// completes.
						target_calc = new TargetPublic[5];

						// Reloaded on every Load, so a channel that joins or leaves a network has
						// its money multiplier updated.
						LoadNetworkCPM();

				}

				private void LoadNetworkCPM() {
						// Starts from the no-network state, then if a Network_user row exists for
						// the channel, that network's Cpm becomes the money multiplier.
						network = null;
						network_cpm = 1.0f;
						Network_user nu = NetworkDAO.GetNetworkChannel(channel.Id);
						if (nu != null) {
								network = NetworkDAO.GetNetwork(nu.Id_network);
								network_cpm = network.Cpm;
						}

				}
				/// <summary>
				/// Create one video.
				/// </summary>
				/// <param name="like_external">Like external.</param>
				/// <param name="id_group_pc">Group of the computer.</param>
				/// <param name="cam_res">Camera resolution.</param>
				/// <param name="mic_fil">Mic filter.</param>
				/// <param name="mic_rec">Mic recording configuration.</param>
				public void CreateVideo(float like_external, int id_group_pc, int cam_res, int mic_fil, int mic_rec) {

						// Zeroes every counter, score and timer before storing the recording
						// setup, so the later phases add onto a clean record.
						data.Id_savegame = Game.instance.GetEngine().savegameData.Id;
						data.Id_youtuber = data.Id_youtuber;
						data.Views = 0;
						data.Subscribers = 0;
						data.Likes = 0;
						data.Dislikes = 0;
						data.Money = 0;
						data.Money_crowdfunding = 0;
						data.Publish_asap = 0;
						data.Score_script = 0;
						data.Score_acting = 0;
						data.Score_audio = 0;
						data.Score_video = 0;
						data.Score_edition = 0;
						data.Render_time = 0;
						data.Upload_time = 0;

						data.Id_group_pc = id_group_pc;

						channel = ChannelDAO.getChannel(data.Id_channel);
						data.Channel_type = (int)channelType;
						data.Video_type = (int)videoType;
						data.Like_ratio_external_factor = like_external;

						data.Cam_resolution = cam_res;
						data.Mic_filter = mic_fil;
						data.Mic_recording = mic_rec;

						pc_data = TechnologyDAO.GetPCGroupOwned(data.Id_group_pc);

						youtuber = YoutuberDAO.GetYoutuber(data.Id_youtuber);

						// Only the engine's own youtuber triggers the start event; other
						// youtubers' videos start silently.
						if (youtuber.Id == Engine.Get().youtuber.GetID()) {
								if (event_VideoStart != null) {
										event_VideoStart();
								}
						}

						// Five target slots are allocated here as in Load; energy and render
						// points are then set from the owner's state and the PC's
						// Reward_rendering.
						target_calc = new TargetPublic[5];

						// hunger and energy
						data.Energy_points = GetCurrentEnergyYoutuber(this.PlayerManager.youtuber);

						// render points available, it depends on your pc
						data.Render_points = pc_data.Reward_rendering;

						// Same network lookup as in Load, made after channel was reloaded above.
						LoadNetworkCPM();
				}

				/// <summary>
				/// Channel level of the video's owner for this channel type; it sets the clip limit
				/// and the best-score reference used across the scoring methods.
				/// </summary>
				public long getYoutuberChannelLevel() {
						return YoutuberController.getYoutuberChannelLevel(youtuber, channelType);
				}

				public int getChannelSpecificFilter() {
						// Only a channel-specific gaming video with a game returns the game's
						// genre id; everything else gives 0.
						if (game != null && channelType == ChannelType.Gaming && vTypeDAO.Channel_type != -1) {
								return (int)game.Id_genre;
						}
						return 0;
				}

				public static int GetMaxClips(int level) {
						// Half the level plus two, clamped to 2..12: level 7 gives 5, level 0
						// gives 2, level 25 would give 14 and is cut to 12.
						int maxClips = (level / 2) + 2;
						maxClips = Mathf.Clamp(maxClips, 2, 12);

						return maxClips;
				}

				public int GetMaxClips() {
						// Same rule as the static overload but fed with the owner's channel level,
						// truncated to int before the halving.
						int maxClips = (int) getYoutuberChannelLevel() / 2 + 2;
						maxClips = Mathf.Clamp(maxClips, 2, 12);

						return maxClips;
				}

				/// <summary>
				/// Gets the resolution bonus applied to the skill evaluation.
				/// </summary>
				/// <returns>The resolution bonus.</returns>
				/// <param name="level">Level.</param>
				public int GetResolutionBonus(int level) {
						// The clip limit is cut to 7 (it is already at least 2); integer math then
						// gives (level-1)*max/2, e.g. max 7 and level 3 give 7, while Off (0)
						// gives -7/2 = -3.
						int maxSkillPoints = GetMaxClips();
						maxSkillPoints = Mathf.Clamp(maxSkillPoints, 1, 7);
						return (level - 1) * maxSkillPoints / 2;
				}

				/// <summary>
				/// Gets the mic filter bonus applied to the skill evaluation.
				/// </summary>
				/// <returns>The mic filter bonus.</returns>
				/// <param name="level">Level.</param>
				public int GetMicFilterBonus(int level) {
						// Same scheme divided by 3: with max 6 and filter level 5 the bonus is
						// 4*6/3 = 8.
						int maxSkillPoints = GetMaxClips();
						maxSkillPoints = Mathf.Clamp(maxSkillPoints, 1, 7);
						return (level - 1) * maxSkillPoints / 3;
				}

				/// <summary>
				/// Gets the mic direction bonus applied to the skill evaluation.
				/// </summary>
				/// <returns>The mic direction bonus.</returns>
				/// <param name="level">Selected level of device.</param>
				public int GetMicDirectionBonus(int level) {
						int maxSkillPoints = GetMaxClips();
						maxSkillPoints = Mathf.Clamp(maxSkillPoints, 1, 7);
						// inv is 1 when the chosen recording mode equals Best_sound_set, 0 one
						// step away and negative further away; e.g. best 3, level 1 and max 4 give
						// -1*4/2 = -2, while vlogs always get 0.
						int inv = 1 - Mathf.Abs((int)vTypeDAO.Best_sound_set - level);
						if (this.videoType == VideoType.Vlog) {
								inv = 0;
						}
						return inv * maxSkillPoints / 2;
				}

				/// <summary>
				/// Returns maximum energy points depending on the level of the youtuber.
				/// </summary>
				/// <returns>The max energy points.</returns>
				/// <param name="current_channel_level">Current channel level.</param>
				public static float getMaxEnergyPoints(float current_channel_level) {
						// floor(10*(level/2)^0.7), capped at 100: level 10 gives floor(30.85) =
						// 30, and the cap is first hit around level 54.
						float val = Mathf.Floor(10f * Mathf.Pow(current_channel_level * 0.5f, 0.7f));
						if (val > 100) {
								val = 100f;
						}
						return val;
				}

				public static long GetCurrentEnergyYoutuber(YoutuberController ytb) {
						// The average of energy and hunger acts as a percentage, and mainLevel
						// goes in as getEnergyPoints's first argument, which is forwarded to
						// getMaxEnergyPoints.
						float hungerEnergy = (ytb.energy + ytb.hunger) / 2;
						return getEnergyPoints(ytb.mainLevel, hungerEnergy / 100f);
				}

				public static long getEnergyPoints(float current_energy, float percent) {
						// The first argument is used as the level for the maximum energy.
						float mp = getMaxEnergyPoints(current_energy);

						float minVal = 2;
						float maxUsage = 0.9f;

						float minUsage = 0f;

						if (percent > maxUsage) {
								percent = maxUsage;
						}

						// percent above 0.9 counts as 0.9 and is divided by 0.9, so 90% or more
						// yields the full maximum; Mathf.Lerp clamps its factor, so 0 or below
						// yields 2. Example: max 30 at 45% gives Lerp(2, 30, 0.5) = 16.
						return (long) Mathf.Lerp(minVal, mp, (percent-minUsage)/(maxUsage-minUsage));
				}

				/// <summary>
				/// Updates the state of the current video.
				/// </summary>
				public void UpdateVideo(float delta_time, YoutuberController youtuber) {

						if (status == EState.Thinking) {


						}
				}

				public void readyToPublish() {
						// getVideoTreding stores the final interest in data.Interest before the
						// channel's Video_needed is reset to 100 and saved.
						getVideoTreding();

						channel = ChannelDAO.getChannel(data.Id_channel);
						channel.Video_needed = 100f;
						channel.Save();

				}

				/// <summary>
				/// Go to next step.
				/// </summary>
				public void NextStep() {
						// Looked up here because the Pending and Reward branches below need the
						// player's controller.
						PlayerStateManager player = Game.instance.GetPlayerFromId(data.Id_youtuber, false);

						// Vlogs and interviews record before thinking, other types think first;
						// Pending, Rendering and Published have no step here because finishPublish
						// and the update methods move them on.
						if (videoType == VideoType.Vlog || videoType == VideoType.Interview) {
								if (status == VideoMaker.EState.None) {
										this.status = VideoMaker.EState.Recording;
								}
								else if (status == VideoMaker.EState.Recording) {
										this.status = VideoMaker.EState.Thinking;
								}
								else if (status == VideoMaker.EState.Thinking) {
										this.status = VideoMaker.EState.Editing;
								}
								else if (status == VideoMaker.EState.Editing) {
										this.status = VideoMaker.EState.Pending;
								}
								else if (status == VideoMaker.EState.Uploading) {
										this.status = VideoMaker.EState.Comments;
								}
								else if (status == VideoMaker.EState.Comments) {
										this.status = VideoMaker.EState.Published;
								}
								else if (status == VideoMaker.EState.Ended) {
										this.status = VideoMaker.EState.Reward;
								}
								else if (status == VideoMaker.EState.Reward) {
										this.status = VideoMaker.EState.Finish;
								}

						}
						else {

								if (status == VideoMaker.EState.None) {
										this.status = VideoMaker.EState.Thinking;
								}
								else if (status == VideoMaker.EState.Thinking) {
										this.status = VideoMaker.EState.Recording;
								}
								else if (status == VideoMaker.EState.Recording) {
										this.status = VideoMaker.EState.Editing;
								}
								else if (status == VideoMaker.EState.Editing) {
										this.status = VideoMaker.EState.Pending;
								}
								else if (status == VideoMaker.EState.Uploading) {
										this.status = VideoMaker.EState.Comments;
								}
								else if (status == VideoMaker.EState.Comments) {
										this.status = VideoMaker.EState.Published;
								}
								else if (status == VideoMaker.EState.Ended) {
										this.status = VideoMaker.EState.Reward;
								}
								else if (status == VideoMaker.EState.Reward) {
										this.status = VideoMaker.EState.Finish;
								}
						}

						// Runs the side effects of the state just entered, so these checks see the
						// new status.
						if (status == VideoMaker.EState.Thinking) {
								// The top steps panel is filled only inside the listener check, so
								// with no subscriber to event_VideoStart it is not filled.
								if (youtuber.Id == Game.instance.GetEngine().youtuber.GetID()) {
										if (event_VideoStart != null) {
												event_VideoStart();
												UIPanelTopPasosVideo.instance.Fill(game, channelType, videoType);
										}
								}

						}
						else if (status == VideoMaker.EState.Recording) {
								// Entering Recording completes the tutorial's Bombillas objective.
								Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.Bombillas);
								// video recording
						}
						else if (status == VideoMaker.EState.Pending) {

								// if youre a collab, the player doesnt add nothing. Give money
								if (data.Automatic > 0) {

										// A video made automatically by a collaborator gets random
										// scores here, because no clips were edited for it.
										SetScoreVideoAutomatic();
										Engine.Get().tutorial.StartPostTutorial(TutorialManager.PostTutorial.ColaboradorVideoEnd);
								}

								// startPublish sets status to Pending again and updates the
								// channel records from the totals just computed.
								startPublish(Game.instance.GetEngine().current_day);
							
								if (player != null) {
										// Skill gains are added through the player's controller
										// only when a player was found for this youtuber.
										player.youtuber.AddVideoSkills(this);
								}

								//move computer to red, exclam, etc..
								if (data != null) {
										// The computer used for this video, if any, is found by
										// its group and its health tracking is started.
										relatedComputer = Game.instance.tObjects.Find(o => o is TComputer && o.GetGroup() == data.Id_group_pc) as TComputer;
										if (relatedComputer != null)
												relatedComputer.initHealthStatus();
								}
								
								// Both timers start at zero so UpdateRenderingState and
								// UpdateUploadingState measure this video's progress from the
								// beginning.
								data.Rendered_time = 0;
								data.Uploaded_time = 0;

						}
						else if (status == VideoMaker.EState.Comments) {
								// regenerate healt pc
								if (relatedComputer != null) {
										// Entering Comments stores the computer's health state set
										// up when the video entered Pending.
										relatedComputer.saveNewHealthStatus();
								}

								// StoryFactory gets a chance to react to this video as soon as its
								// comments stage starts.
								StoryFactory.CheckVideoGaming(this);
						}
						else if (status == VideoMaker.EState.Reward) {
								if (player != null) {
										// Payment, experience and the move to Finish all run in
										// the callback after the effect, so with no player found
										// no money is added and status stays at Reward.
										UISpawner.StartExpFX(player.gameObject.GetComponentInChildren<BipedBones>().transform.position + Vector3.up, () => {
												// no se pagan los videos de las demandas pq están desmonetizados, los de ganarse al público sí.
												if (ChannelDAO.GetStrikedVideos(data.Id_channel).Count > 0)
														data.Money = 0;

												// Any struck video on the channel zeroed data.Money
												// just above, but the crowdfunding money is still
												// paid.
												Game.instance.GetEngine().AddMoney(data.Money + data.Money_crowdfunding);
												Game.instance.GetEngine().lifeObjectives.SetValueObjective("obj_caja", data.Money);
												if (!Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.MaxHome))
														player.youtuber.AddVideoExp(this);
												// Network stats get this video's final views,
												// subscribers and money, including a zeroed money
												// value.
												NetworkDAO.UpdateNetworkMemberStats(data.Id_channel, data.Views, data.Subscribers, data.Money);

												// From Reward this moves to Finish, whose branch
												// stores the video.
												this.NextStep();

						});
								}

						}
						else if (status == VideoMaker.EState.Finish) {
								// data.Save writes the row as it is; Save then adds the graph,
								// status and progress text and writes it again.
								data.Save();
								this.Save();
						}
				}

				private float getSkillIncrementFactor(float skill) {
						// 100 minus 0.00009*skill^3, kept within 10..100 and scaled to 0..1: skill
						// 50 gives 0.8875, skill 100 and above give 0.1, so high skills grow
						// slowly.
						float factor = 100f - 0.00009f * Mathf.Pow(skill, 3);
						factor = Mathf.Clamp(factor, 10, 100) / 100f;

						return factor;
		}

		public static void testSkills() {
				// Logs the best reachable skill score for levels 1 to 19 using the same clip clamp
				// as the scoring code.
				for(int i = 1; i < 20; i++) {
						int maxClips = GetMaxClips(i);
						maxClips = Mathf.Clamp(maxClips, 1, 7);

						float best = CardsDAO.GetBestSkillScore(i, maxClips);

						Debug.Log("L=" + i + " " + best);
				}
			}

				public float getSkillIncrement(float skill_value, float youtuber_skill, float interest, float adjust) {

						// The reference is the best card score reachable at the owner's level with
						// at most seven clips, the same reference getPercentualScore uses.
						int maxSkillPoints = GetMaxClips();
			maxSkillPoints = Mathf.Clamp(maxSkillPoints, 1, 7);

						int minYoutuberLevel = (int)getYoutuberChannelLevel();
						float bestScore = CardsDAO.GetBestSkillScore(minYoutuberLevel, maxSkillPoints);

						// Example: factor 0.8875, a score equal to the best, interest 50 and
						// adjust 1 give 0.8875*1*0.5*1*2 = 0.8875.
						return getSkillIncrementFactor(youtuber_skill) * (skill_value / bestScore) * (interest / 100) * adjust * 2.0f;
				}

				public float getSkillIncrementScripting() {
						// Each area has its own weight: script 0.9, acting 1.0, editing 0.5, sound
						// and effects 1.5.
						return getSkillIncrement(data.Score_script, youtuber.Scripting, data.Interest, 0.9f);

				}

				public float getSkillIncrementActing() {
						return getSkillIncrement(data.Score_acting, youtuber.Acting, data.Interest, 1.0f);
				}

				public float getSkillIncrementEditing() {
						return getSkillIncrement(data.Score_edition, youtuber.Editing, data.Interest, 0.5f);
				}
				public float getSkillIncrementSound() {
						// The microphone bonuses added in setEditionScore are taken off first, so
						// the equipment bonus does not count toward skill growth.
						float bonus = GetMicFilterBonus((int)data.Mic_filter) + GetMicDirectionBonus((int)data.Mic_recording);
						float skill = data.Score_audio - bonus;
						return getSkillIncrement(skill, youtuber.Sound, data.Interest, 1.5f);
				}
				public float getSkillIncrementEffects() {
						// The camera bonus is removed for the same reason before the effects skill
						// gain is computed.
						float bonus = GetResolutionBonus((int)data.Cam_resolution);
						float skill = data.Score_video - bonus;
						return getSkillIncrement(skill, youtuber.Effects, data.Interest, 1.5f);
				}


				#region ADD CLIP INFO


				/// <summary>
				/// Resets the clips.
				/// </summary>
				public void ResetClips() {
						// Both lists are emptied together so a new clip selection starts with no
						// leftover scores.
						clips.Clear();
						scores.Clear();
				}

				/// <summary>
				/// Adds the clip.
				/// </summary>
				/// <param name="card">Card.</param>
				public void addClip(ClipData card) {
						clips.Add(card);

				}

				void AddCardPoints(long skill, long points) {
						// Skill ids map 1 to script, 2 acting, 3 video, 4 audio and 5 edition; any
						// other id, such as an empty second skill, adds nothing.
						if (skill == 1) {
								data.Score_script += points;
						}
						else if (skill == 2) {
								data.Score_acting += points;
						}
						else if (skill == 3) {
								data.Score_video += points;
						}
						else if (skill == 4) {
								data.Score_audio += points;
						}
						else if (skill == 5) {
								data.Score_edition += points;
						}
				}

				/// <summary>
				/// Sets the edition score.
				/// </summary>
				/// <param name="clips">Clips.</param>
				/// <param name="effects">Effects.</param>
				public void setEditionScore(List<ClipMaker> clips, List<Video_editor_effects> effects) {

						// Puzzle points add the first clip's start points, each adjacent pair's
						// combination points and the last clip's ending points; three clips give
						// start(0)+pair(0,1)+pair(1,2)+end(2), and no clips give 0.
						int center_pts = 0;
						render_points_used = 0;

						// All scores are rebuilt from scratch on each call, with audio and video
						// starting from the equipment bonuses rather than 0.
						data.Score_acting = 0;
						data.Score_audio = GetMicFilterBonus((int)data.Mic_filter) + GetMicDirectionBonus((int)data.Mic_recording);
						data.Score_edition = 0;
						data.Score_script = 0;
						data.Score_video = GetResolutionBonus((int)data.Cam_resolution);
						data.Copyright = 0;


			
						for (int i = 0; i < clips.Count; i++) {

								if (i == 0) {
										center_pts += clips[i].getStartingClipPoints();
								}

								if (clips.Count > i + 1) {
										center_pts += clips[i].getCombinationPoints(clips[i + 1]);
								}
								else {
										center_pts += clips[i].getEndingClipPoints();
								}

								AddCardPoints(clips[i].card.Skill, clips[i].card.Skill_points);
								AddCardPoints(clips[i].card.Skill2, clips[i].card.Skill2_points);
								data.Copyright += clips[i].card.Copyright;
						}

						int render_effects_points = 0;
						for (int i = 0; i < effects.Count; i++) {
								// Effects add their render cost to both counters and their
								// improvement to the skill they name.
								render_effects_points += (int)effects[i].Render_points;
								render_points_used += (int)effects[i].Render_points;
								AddCardPoints(effects[i].Skill, effects[i].Improvement);
						}

						if (center_pts < 0) {
								// A negative combination total is floored at 0 so bad pairings
								// cannot lower the edition score below the card points.
								center_pts = 0;
						}

						if (pc_data.Reward_rendering < 1) {
								// This raises the PC group's own Reward_rendering in memory so the
								// division below never uses less than 1; render time is
								// clips*(1+effects/25)/reward/0.6, e.g. 6 clips, 25 effect points
								// and reward 2 give 10.
								pc_data.Reward_rendering = 1;
						}
						//randering and upload time
						data.Render_time = clips.Count * (1 + (render_effects_points / 25.0f)) / pc_data.Reward_rendering * (1/0.6f);
						// Upload time is clips*0.1/0.6 divided by the current house's internet
						// value, e.g. 6 clips at speed 2 take 0.5.
						data.Upload_time = clips.Count * time_upload_per_clip * (1/0.6f) / HouseData.internet[Game.instance.GetEngine().current_house];

						data.Video_effects = 0;
						data.Audio_effects = 0;

						data.Num_clips = clips.Count;

						// Puzzle points are kept on their own and also added to the edition score
						// before the totals are taken.
						data.Puntos_puzzle_edicion = center_pts;
						data.Score_edition += center_pts;

						float c, a, v, p, e;

			// Raw scores are weighted by the player manager's skills; contents sums script and
			// acting, quality sums video and audio.
			c = data.Score_script * PlayerManager.youtuber.scripting;
			a = data.Score_acting * PlayerManager.youtuber.acting;
			v = data.Score_video * PlayerManager.youtuber.effects;
			p = data.Score_audio * PlayerManager.youtuber.sound;
			e = data.Score_edition * PlayerManager.youtuber.editing;

						data.Total_score_contents = a + c;
						data.Total_score_quality = v + p;
						data.Total_score_edition = e;


		}

		public float getAbsoluteScore() {
			// Weighted 40/30/30: contents 100, edition 50 and quality 50 give 40+15+15 = 70.
			return data.Total_score_contents * 0.4f + data.Total_score_edition * 0.3f + data.Total_score_quality * 0.3f;

		}

				/// <summary>
				/// -1 marks "not computed"; the first read caches the result, so score changes made
				/// after that do not change PercentualScore.
				/// </summary>
				float _percentualScore = -1;
				float PercentualScore {
						get {
								if (_percentualScore == -1)
										_percentualScore = getPercentualScore();
								return _percentualScore;
						}
				}

		/// <summary>
		/// Gets the percentual score.
		/// </summary>
		/// <returns>The percentual score.</returns>
		float getPercentualScore() {
								// Each raw score is divided by the best reachable score, kept
								// within 0..1 and averaged, e.g. best 40 with scores 40, 20, 40, 0
								// and 60 gives (1+0.5+1+0+1)/5 = 0.7.
								int maxSkillPoints = GetMaxClips();
								maxSkillPoints = Mathf.Clamp(maxSkillPoints, 1, 7);

								int minYoutuberLevel = (int)getYoutuberChannelLevel();
								float bestScore = CardsDAO.GetBestSkillScore(minYoutuberLevel, maxSkillPoints);

								float p_contents = Mathf.Clamp01((data.Score_script) / bestScore);
								float p_acting = Mathf.Clamp01((data.Score_acting) / bestScore);
								float p_quality_audio = Mathf.Clamp01((data.Score_audio) / bestScore);
								float p_quality_video = Mathf.Clamp01((data.Score_video) / bestScore);
								float p_editing = Mathf.Clamp01((data.Score_edition) / bestScore);

				return Mathf.Clamp01((p_contents + p_acting + p_quality_audio + p_quality_video + p_editing) / 5);
		}

			/// <summary>
			/// Sets the promo percent.
			/// </summary>
			/// <param name="promotype">Promotion type.</param>
			public void setPromoPercent(int promotype) {
					// Type 1 uses 20..40%, type 2 40..60% and any other value 10..20%,
					// interpolated by the cached score; type 1 at a score of 0.5 gives 1.3.
					int min_promote_value = 10;
					int max_promote_value = 20;

					if (promotype == 1) {
							min_promote_value = 20;
							max_promote_value = 40;
					}
					else if (promotype == 2) {
							min_promote_value = 40;
							max_promote_value = 60;
					}

					float promo_excess = Mathf.Lerp((1 + (min_promote_value * 0.01f)), (1 + (max_promote_value * 0.01f)), PercentualScore);
					promote = promo_excess;

					isPromobable = false;
					// Save stores the new factor only once status is past Editing; before that it
					// lives only in memory.
					Save();
			}



			#endregion

			#region GENERATE STATS IN VIDEO PROGRESS

			/// <summary>
			/// Gets the interest for category.
			/// </summary>
			/// <returns>The interest for category.</returns>
			public float getInterest() {
						// 100 is kept for any type that no branch below matches.
						float result = 100;
				Debug.Log("vtype = "+vTypeDAO.Channel_type);
				Debug.Log("vTypeDAO.Id = " + vTypeDAO.Id + " " + 1 + " " + VideoMaker.VideoType.Vlog.ToString());

						// No channel specific video
						if (vTypeDAO.Channel_type == -1) {

								if (vTypeDAO.Id == 1) {
										Debug.Log("channel status = " + channel.Status);
										switch ((Loader.Escenario)data.Scene) {
										case Loader.Escenario.Unknown:
												// Each scene sets the low and high end reached at
												// status 0 and 100, e.g. Casa6 goes from 50 to 100
												// and Feria3 from 70 to 100.
												result = Mathf.Lerp(00, 50, channel.Status / 100);
												break;
										case Loader.Escenario.Casa1:
												result = Mathf.Lerp(00, 50, channel.Status / 100);
												break;
										case Loader.Escenario.Casa2:
												result = Mathf.Lerp(10, 60, channel.Status / 100);
												break;
										case Loader.Escenario.Casa3:
												result = Mathf.Lerp(20, 70, channel.Status / 100);
												break;
										case Loader.Escenario.Casa4:
												result = Mathf.Lerp(30, 80, channel.Status / 100);
												break;
										case Loader.Escenario.Casa5:
												result = Mathf.Lerp(40, 90, channel.Status / 100);
												break;
										case Loader.Escenario.Casa6:
												result = Mathf.Lerp(50, 100, channel.Status / 100);
												break;
										case Loader.Escenario.cine:
												result = Mathf.Lerp(30, 60, channel.Status / 100);
												break;
										case Loader.Escenario.Feria1:
												result = Mathf.Lerp(50, 80, channel.Status / 100);
												break;
										case Loader.Escenario.Feria2:
												result = Mathf.Lerp(60, 90, channel.Status / 100);
												break;
										case Loader.Escenario.Feria3:
												result = Mathf.Lerp(70, 100, channel.Status / 100);
												break;

										case Loader.Escenario.Presentacion:
												result = Mathf.Lerp(70, 90, channel.Status / 100);
												break;

										case Loader.Escenario.Disco:
												result = Mathf.Lerp(30, 70, channel.Status / 100);
												break;

										case Loader.Escenario.Boda:
												result = Mathf.Lerp(30, 70, channel.Status / 100);
												break;

										case Loader.Escenario.Photocall_Cine:
												result = Mathf.Lerp(50, 80, channel.Status / 100);
												break;
	
										case Loader.Escenario.Photocall_Present:
												result = Mathf.Lerp(70, 100, channel.Status / 100);
												break;

										default:
												result = Mathf.Lerp(00, 50, channel.Status / 100);
												break;
										}
								}else if (vTypeDAO.Id == 2) {
										result = Mathf.Lerp(25, 75, channel.Status / 100);
								}
								else if (vTypeDAO.Id == 3) {
										result = Mathf.Lerp(25, 75, channel.Status / 100);
								}



								// Passing -1 as the user flags these as interest comments while
								// still picking a random author.
								if (channel.Status > 70) {
										saveComment("comment_good_subscribers_status_", 1, 3, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), string.Empty, string.Empty, 1, -1);
								}
								else if (channel.Status < 30) {
										saveComment("comment_bad_subscribers_status_", 1, 3, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), string.Empty, string.Empty, -1, -1);
								}

						}
						else if (channelType == ChannelType.Gaming) {
								// Gaming types scale interest by how often this game was already
								// covered, compared with the type's Max_videos_per_item.
								long max_videos_per_item = vTypeDAO.Max_videos_per_item;


								if (vTypeDAO.Id == 4) {
										// GAMEPLAY
										int num_video_done = ChannelDAO.GetNumberGamingVideosDone(data.Id_channel, (int)game.Id, this.videoType);
										if (max_videos_per_item > num_video_done) {
												//lo hacesbién
												saveComment("comment_good_interest_", 1, 8, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, 1, -1);
												// Under the limit interest falls from 70 toward 50,
												// e.g. 2 of 4 gives 60; at or over the limit it
												// falls from 35 by (done-max)/2, so 5 of 4 gives
												// 22.5.
												result = Mathf.Lerp(70, 50, (float)num_video_done / ((float)max_videos_per_item));
										}
										else {
												//como mucho un 35
												saveComment("comment_bad_interest_", 1, 8, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, -1, -1);
												result = Mathf.Lerp(35, 10, (num_video_done - max_videos_per_item) / 2f);
										}
								}
								else if (vTypeDAO.Id == 5) {
										int num_video_done = ChannelDAO.GetNumberVideosDonePerGame(data.Id_channel, (int)game.Id);
										// life_time counts days since the game's launch.
										float life_time = Game.instance.GetEngine().current_day - (float)game.Launch_date;

										//mas factor por la vida del juego
										result = Mathf.Lerp(100, 10, ((float)life_time - 7f) / 15.0f);

										if (life_time <= 8) {
												saveComment("comment_good_juego_recien_lanzado_", 1, 3, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, 1, -1);
										}
										else if (life_time <= 15) {
												saveComment("comment_medium_juego_recien_lanzado_", 1, 3, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, 1, -1);
										}
										else {
												saveComment("comment_bad_juego_recien_lanzado_", 1, 3, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, -1, -1);
								}

										//menos factor por las videos hechos
										if (num_video_done > 0) {
												saveComment("comment_bad_primeras_imprs_mas_videos_hechos_", 1, 3, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, -1, -1);
												// Any earlier video on this game takes off 50, and
												// the final clamp stops the result at 0.
												result -= 50;
										}

								}
								else if (vTypeDAO.Id == 6) {

										// gameplay_video_done counts reviews of this game,
										// video_gameplay_done counts gameplays and num_video_done
										// counts every video on the game.
										int gameplay_video_done = ChannelDAO.GetNumberGamingVideosDone(data.Id_channel, (int)game.Id, this.videoType);
										int video_gameplay_done = ChannelDAO.GetNumberGamingVideosDone(data.Id_channel, (int)game.Id, VideoType.Gameplay);
										int num_video_done = ChannelDAO.GetNumberVideosDonePerGame(data.Id_channel, (int)game.Id);

										int video_gameplayKept = video_gameplay_done;

										// The first two videos cost nothing, only those beyond two
										// take 5 each, and at most two gameplays add 30 each.
										num_video_done -= 2;
										if (num_video_done < 0) {
												num_video_done = 0;
										}

										if (video_gameplay_done > 2) {
												video_gameplay_done = 2;
										}


										// Example: two gameplays and five videos in all give
										// 40+60-15 = 85.
										result = 40 + (video_gameplay_done * 30) - (num_video_done * 5);

										if (video_gameplay_done < 2) {
												saveComment("comment_bad_review_too_few_gameplays_", 1, 3, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, -1, -1);
										}
										else if (video_gameplayKept >= 3) {
												saveComment("comment_good_review_too_many_gameplays_", 1, 3, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, 1, -1);
										}


										if (num_video_done >= 4) {
												saveComment("comment_bad_review_too_many_videos_done_", 1, 3, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, -1, -1);
										}


										//menos factor por las visiones del juego

										if (gameplay_video_done > 0) {
												saveComment("comment_bad_review_del_juego_ya_hecha_", 1, 3, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, -1, -1);
												// A review already made for this game takes off 60.
												result -= 60;
										}

								}
								else if (vTypeDAO.Id == 7) {

										int num_video_done = ChannelDAO.GetNumberGamingVideosDone(data.Id_channel, (int)game.Id, this.videoType);
										int gameplay_done = ChannelDAO.GetNumberGamingVideosDone(data.Id_channel, (int)game.Id, VideoType.Gameplay);
										// TUTORIAL

										if (gameplay_done < 3) {
												saveComment("comment_bad_tutorial_too_few_gameplays_", 1, 3, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, -1, -1);
										}
										else {
												saveComment("comment_good_tutorial_too_many_gameplays_", 1, 3, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, 1, -1);
										}


										if (max_videos_per_item > num_video_done) {
												//lo hacesbién
												saveComment("comment_good_interest_", 1, 8, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, 1, -1);
												// Under the limit interest starts at 20 plus 20 per
												// gameplay and falls to 20, e.g. three gameplays and
												// no tutorials give 80; over the limit it starts at
												// 10 plus 5 per gameplay.
												result = Mathf.Lerp(20 + (gameplay_done * 20), 20, ((float)num_video_done) / ((float)max_videos_per_item));
										}
										else {
												//como mucho un 35
												saveComment("comment_bad_interest_", 1, 8, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, -1, -1);
												result = Mathf.Lerp(10 + (gameplay_done * 5), 10, (num_video_done - max_videos_per_item) / 2f);
										}

								} else if (vTypeDAO.Id == 8) {
										int num_video_done = ChannelDAO.GetNumberGamingVideosDone(data.Id_channel, (int)game.Id, this.videoType);
										if (max_videos_per_item > num_video_done) {
												//lo hacesbién
												saveComment("comment_good_interest_", 1, 8, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, 1, -1);
												// Live videos with friends start higher: 100 falling
												// to 70 under the limit, and the same 35 to 10 slope
												// over it.
												result = Mathf.Lerp(100, 70, (float)num_video_done / ((float)max_videos_per_item));
										}
										else {
												//como mucho un 35
												saveComment("comment_bad_interest_", 1, 8, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, -1, -1);
												result = Mathf.Lerp(35, 10, (num_video_done - max_videos_per_item) / 2f);
										}
		}
		else if (vTypeDAO.Id == 9) {
				int num_video_done = ChannelDAO.GetNumberGamingVideosDone(data.Id_channel, (int) game.Id, this.videoType);
				int gameplay_video_done = ChannelDAO.GetNumberGamingVideosDone(data.Id_channel, (int) game.Id, VideoType.Gameplay);

				float life_time = Game.instance.GetEngine().current_day - (float) game.Launch_date;

				//mas factor por antiguedad de juego, es proeza, si el juego ha salido ya, es mas fácil hacer una proeza
				result = Mathf.Lerp(10, 100, (life_time - 30f) / 90.0f);

				if (life_time < 30) {
						saveComment("comment_bad_proeza_game_life_", 1, 3, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, -1, -1);
				} else {
						saveComment("comment_good_proeza_game_life_", 1, 3, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, 1, -1);
				}

				if (num_video_done < 1) {
						// No earlier video of this type takes off 20.
						result -= 20;
						saveComment("comment_bad_proeza_no_tutorials_", 1, 3, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, -1, -1);
				}

				if (gameplay_video_done < 3) {
						// With fewer than three gameplays the penalty is (2 - gameplays)*20: 40
						// for none, 20 for one and 0 for two, though the comment is still added.
						result -= (2 - gameplay_video_done) * 20;
						saveComment("comment_bad_proeza_no_gameplays_", 1, 3, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, -1, -1);
				}
		}
		else if (vTypeDAO.Id == 10) {
				// UNBOXING
				int trending = GamingGameLibraryDAO.GetCurrentTrending(game, Engine.Get().current_day);
				// GamingGameLibraryDAO.GetCurrentTrending returns 1, 0 or -1 for these branches;
				// each maps the 0..10 rating into its own band, e.g. rating 8 during the hype
				// gives 95.
				if (trending == 1) {
						//esta en pleno hype 
						result = Mathf.Lerp(75, 100, game.Rating / 10f);
						saveComment("comment_good_unboxing_juego_trending_", 1,3, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, 1, -1);
				}
				else if(trending == 0) {
						//no esta en hype ni pasdo
						result = Mathf.Lerp(50, 75, game.Rating / 10f);
						saveComment("comment_medium_unboxing_juego_pse_", 1, 3, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, 1, -1);
				}
				else if(trending == -1) {
						//esta morido
						result = Mathf.Lerp(0, 25, game.Rating / 10f);
						saveComment("comment_bad_unboxing_juego_pasado_", 1, 3, LocaleManager.getLiteral(GetVideoTypeName(this.videoType)), game.Name, string.Empty, -1, -1);
				}
						}
				}

				// Stored in Trending_video_type, which later scales trending in loadTrending and
				// new subscribers in the published phase.
				result = Mathf.Clamp(result, 0, 100);
		data.Trending_video_type = result;

				return result;
			}

			/// <summary>
			/// When you choose a friend to make a collab video, YOU and your FRIEND have an interest boost.
			/// This factor affect to congruence.
			/// </summary>
			/// <returns>The friend interest.</returns>
			public float getFriendInterest() {
					// Only Live_GamingWFriends and Interview videos with a collaborator get a
					// friend effect.
					if (!IsWithFriend()) {
							return 0;
					}
					int rk_friend = YoutuberDAO.GetRanking(collaborator.data);

					int rk_youtuber = YoutuberDAO.GetRanking(youtuber);

					int diff_rk = rk_youtuber - rk_friend;

					// The rank difference is kept within -5..10 and multiplied by 5, giving
					// -25..50; e.g. your rank 12 and the friend's 4 give 8, so 40.
					float interestFreindEffect = Mathf.Clamp(diff_rk , -5, 10) * 5;

					Debug.Log("RANKING COLLAB=" + rk_friend + " YOURS=" + rk_youtuber + " dif=" + diff_rk +" inc=" + interestFreindEffect);

					// For channel-specific types a positive effect is scaled down by repeats, from
					// 1.0 to 0.7 under the limit and from 0.35 to 0.10 over it; negative effects
					// are kept in full.
					if (vTypeDAO.Channel_type != -1 && interestFreindEffect > 0) {
							long max_videos_per_item = vTypeDAO.Max_videos_per_item;


							int num_video_done = ChannelDAO.GetNumberGamingVideosDone(data.Id_channel, (int)game.Id, this.videoType);
							if (max_videos_per_item > num_video_done) {
									interestFreindEffect *= Mathf.Lerp(1.0f, 0.7f, ((float)num_video_done) / ((float)max_videos_per_item));
							}
							else {
					interestFreindEffect *= Mathf.Lerp(0.35f, 0.10f, (num_video_done - max_videos_per_item) / 2f);
				}
				Debug.Log("num=" + num_video_done + " max=" + max_videos_per_item + " inc=" + interestFreindEffect);
		}

		return interestFreindEffect;
		}

		/// <summary>
		/// gets the video treding. This is a factor before you publish the video.
		/// </summary>
		/// <returns>The video treding.</returns>
		public int getVideoTreding() {
		// The starting trendings are refreshed first because the interest formula below averages
		// them.
		loadBaseTrending(Game.instance.GetEngine().current_day);

				float interest = getInterest();
				float interestFreindEffect = getFriendInterest();
				float fullInterest = interest + interestFreindEffect;
				// Example: interest 60 plus friend 20 with trendings 50 and 80 gives 0.8*65 = 52.
				data.Interest = (fullInterest / 100) * ((data.Starting_trending_1 + data.Starting_trending_2) / 2f);

				Debug.Log("intbase=" + interest + " intfriend=" + interestFreindEffect + " trend1=" + data.Starting_trending_1 + " trend2=" + data.Starting_trending_2 + " int=" + data.Interest);
				// The stored interest keeps its decimals; only the return value is truncated.
				return (int)data.Interest;
		}

		/// <summary>
		/// Starts the publish.
		/// </summary>
		public void startPublish(float current_time) {

						// Each channel record keeps the higher of its old value and this video's
						// total, truncated to int.
						status = EState.Pending;

				// update channel records
				channel.Record_creativity = (int) Mathf.Max(data.Total_score_contents, channel.Record_creativity);
				channel.Record_recording = (int) Mathf.Max(data.Total_score_quality, channel.Record_recording);
				channel.Record_edition = (int) Mathf.Max(data.Total_score_edition, channel.Record_edition);
				channel.Save();
				// Setting this flag tells ChannelDAO that the channel stats have changed.
				ChannelDAO.ChannelStatsNeedsUpdate = true;


				StoryEventPresentation.CheckCreateNewEventPresentation();
		}

		/// <summary>
		/// Finishs the publish.
		/// </summary>
		public void finishPublish(float current_time){

								Debug.Log("***** video score percentual = " + PercentualScore);
								Debug.Log("video score = " + getAbsoluteScore());

				//current phase time
				data.Start_phase_time = current_time;

				//reduce your energy
				float max_eng = VideoMaker.getMaxEnergyPoints(getYoutuberChannelLevel());
				// Energy is rewritten as the percentage of the maximum for the owner's level, e.g.
				// 15 of 30 becomes 50; generateComments compares it with 60.
				float engUsed = data.Energy_points / max_eng;
				data.Energy_points = (int)(engUsed * 100);


				//Rendering time
				status = VideoMaker.EState.Rendering;

				// The video objective is checked once per published video, when rendering starts.
				Game.instance.GetEngine().lifeObjectives.CheckObjective("obj_videos");


				// Status is now Rendering, so this Save stores the row.
				Save();
		}

			#endregion

			#region PUBLIC UPDATE

			/// <summary>
			/// Updates the current state.
			/// </summary>
			/// <param name="current_time">Current time.</param>
			public void UpdateCurrentState(float current_time, float delta_time) {
				// Only Rendering, Uploading and Published advance on their own; every other state
				// waits for NextStep.
				switch (status) {

					case VideoMaker.EState.Rendering:
						UpdateRenderingState(current_time, delta_time);
						break;

					case VideoMaker.EState.Uploading:
						UpdateUploadingState(current_time, delta_time);
						break;

					case VideoMaker.EState.Published:
						UpdatePublishedState(current_time, delta_time);
						break;
				}

			}

		/// <summary>
		/// Updates the rendering state.
		/// </summary>
		/// <param name="current_time">Current time.</param>
		void UpdateRenderingState(float current_time, float delta_time) {

			// With a known computer whose health is below 0.0001 the method returns before adding
			// time, so rendering waits until the computer recovers; while the game is paused
			// health is left alone but render time still grows.
			if (relatedComputer != null && !Engine.Get().game_paused) {
				int index = relatedComputer.GetUniqueID();
				if (Game.instance.GetEngine().techHealth.objects[index] < 0.0001f) {
					return;
				}
				var val = Game.instance.GetEngine().techHealth.objects[index];
				// Health changes by the engine's delta_time times the computer's rate and is kept
				// within -0.01..100, so a falling rate can take it below the stop threshold.
				val += Game.instance.GetEngine().delta_time * relatedComputer.GetComputerHealthRate();
				val = Mathf.Clamp(val, -0.01f, 100);
				Game.instance.GetEngine().techHealth.objects[index] = val;
			}

			data.Rendered_time += delta_time;
				// Finishing rendering goes straight to Uploading and resets the phase clock, which
				// getPhaseElapsedTime later measures from.
				if (data.Rendered_time >= data.Render_time) {
						status = VideoMaker.EState.Uploading;
						data.Start_phase_time = current_time;

						Save();
				}
		}

			/// <summary>
			/// Load video targets.
			/// </summary>
			void loadTarget() {

			// prepare target segment
			if (vTypeDAO.Channel_type == -1) {
				// random target
				data.Target_knowledge_entertainment = Random.Range(0f, 1f);
				// Types without a channel get four random targets in 0..1; gaming types copy them
				// from the game's genre.
				data.Target_serious_humour = Random.Range(0f, 1f);
				data.Target_age = Random.Range(0f, 1f);
				data.Target_sex = Random.Range(0f, 1f);
			}
			else if (channelType == ChannelType.Gaming) {
				Gaming_genre gen = new Gaming_genre(game.Id_genre);
				data.Target_knowledge_entertainment = gen.Target_know_entertain;
				data.Target_serious_humour = gen.Target_serious_humor;
				data.Target_age = gen.Target_age;
				data.Target_sex = gen.Target_sex;
			}

		}

		/// <summary>
		/// Base trending consists in:
		/// Starting_trending_1: For gaming category this param is affected by game hype (launch video) or game rating (for others kind of videos)
		/// Starting_trending_2: For gaming category this param is affected by console hype and console
		/// </summary>
		/// <param name="current_time">Current time.</param>
		void loadBaseTrending(float current_time) {

			if (vTypeDAO.Channel_type == -1) {
				// Random.Range with ints excludes the top, so the first trending is 20..79 and the
				// second is fixed at 80.
				data.Starting_trending_1 = Random.Range(20, 80);
				data.Starting_trending_2 = 80;
			}
			else if (channelType == ChannelType.Gaming) {
				// The game is reloaded so hype, rating and trending are current.
				game = new Gaming_game(game.Id);
				Gaming_platform plat = new Gaming_platform(game.Id_platform);
				float trending_game = game.Trending_current * 2f;

				// Within three days of launch hype counts, afterwards rating; e.g. trending 30 and
				// rating 8 give (60+80)/3 = 46.67, stored as 46.
				if (current_time < game.Launch_date + 3f) {
					// hype
					trending_game += game.Hype * 10;
					trending_game /= 3.0f;
				}
				else {
					// rating
					trending_game += game.Rating * 10;
					trending_game /= 3.0f;
				}

				// GAMING VIDEO
				data.Starting_trending_1 = (long) trending_game;
				// The console's trending is scaled by 100 to match the first value.
				data.Starting_trending_2 = (long) (GamingGameLibraryDAO.getConsoleTrending(plat, current_time) * 100);
			}

		}
		void loadAudience() {
			// Each 10,000 subscribers take 1 off the market's potential audience, e.g. 20,000
			// subscribers take off 2, and the result never drops below 0.1.
			default_audience = MarketData.PotentialAudience[(int)channel.Language] - channel.Subscribers / 10000f;
			if (default_audience < 0.1f) {
				default_audience = 0.1f;
			}
		}

		/// <summary>
		/// Updates the uploading state.
		/// </summary>
		/// <param name="current_time">Current time.</param>
		void UpdateUploadingState(float current_time, float delta_time) {

			// Same health gate as rendering: uploading stops while the known computer's health is
			// below 0.0001.
			if (relatedComputer != null && !Engine.Get().game_paused) {
				int index = relatedComputer.GetUniqueID();
				if (Game.instance.GetEngine().techHealth.objects[index] < 0.0001f) {
					return;
				}
				var val = Game.instance.GetEngine().techHealth.objects[index];
				val += Game.instance.GetEngine().delta_time * relatedComputer.GetComputerHealthRate();
				val = Mathf.Clamp(val, -0.01f, 100);
				Game.instance.GetEngine().techHealth.objects[index] = val;
			}

			data.Uploaded_time += delta_time;
				// Completing the upload starts the published phase with a fresh channel, cleared
				// progress lists and zeroed counters.
				if (data.Uploaded_time >= data.Upload_time) {

						//finish upload video
						// Reload current channel first
						channel = ChannelDAO.getChannel(data.Id_channel);

						// reload default autience
						loadAudience();

						// reset video progress
						progress_values = new List<int>();
						progress_values_subs = new List<int>();

						data.Video_age = 0;
						data.Subscribers = 0;
						data.Views = 0;
						data.Subscribers_views = 0;
						data.Virality = 0;

						// define pubilc date 
						data.Publish_date = Engine.Get().current_day;

						data.Save();

						// The row is read back after saving, so the following steps use what was
						// stored, including Virality.
						data = new Video(data.Id);

						Debug.Log("viral=" + data.Virality);

						loadBaseTrending(current_time);

						//model of behavior ---- 4 target classes, final video adequacy.
						data.Target_adequation=0;
						// For each segment, closeness 1-|reference-target| is multiplied by the
						// channel's share in that segment; all twenty products are summed and
						// divided by 4.
						for (int i = 0; i < 5; i++) {
								target_calc[i] = new TargetPublic(
										(1f - Mathf.Abs(MarketData.reference_values[i] - data.Target_serious_humour)) * ChannelDAO.getChannelSerious(channel, i),
										(1f - Mathf.Abs(MarketData.reference_values[i] - data.Target_knowledge_entertainment)) * ChannelDAO.getChannelKnow(channel, i),
										(1f - Mathf.Abs(MarketData.reference_values[i] - data.Target_age)) * ChannelDAO.getChannelAge(channel, i),
										(1f - Mathf.Abs(MarketData.reference_values[i] - data.Target_sex)) * ChannelDAO.getChannelSex(channel, i));


								data.Target_adequation += (target_calc[i].serious_humour + target_calc[i].knowledge_entertainment + target_calc[i].age + target_calc[i].sex);
						}
						data.Target_adequation /= 4f;

						
						// The like ratio is (interest/100)^0.4 times the external factor, capped
						// at 1; interest 32 and factor 1.2 give about 0.634*1.2 = 0.76.
						data.Like_ratio = Mathf.Pow((data.Interest/100), 0.4f);
			data.Like_ratio *= data.Like_ratio_external_factor;

						if (data.Like_ratio > 1) data.Like_ratio = 1;
						


						data.Absolute_score = getAbsoluteScore();
						// Percent_score is computed directly here, not through the cached
						// PercentualScore.
						data.Percent_score = getPercentualScore();
						//time
						data.Published_time = (2+2*getAbsoluteScore()/VideoMaker.factor_video_life_time)*0.4f;

						// Published time is (2+2*score/1000)*0.4, e.g. score 500 gives 1.2; any
						// score of 1500 or more reaches the cap of 2.
						if (data.Published_time > 2) {
								data.Published_time = 2;
						}

						// GENERATE JUMPING RANDOM SHARK DATA VIEWS.
						views_graf = new JumpingSharkGrafData(0, 0, 0, 0);

						// copyright generation
						if (data.Copyright > 0 && MathFuncs.CheckProbability(60 + (int)data.Copyright * 2)) {
								data.Strike = 1;
								data.Strike_fixed = 0;
					ChannelDAO.num_strikes++;
						}

						// Stored before comments are made, since generateComments saves comments
						// under data.Id.
						Save();

						// HAS TO GO BEFORE OF NEXTSTEP (PROGRESS POINTS)

						//YOUTUBERS COMMENTS VIDEO
						int bueno = generateComments();

						// good comments make el jumping shark
						float factor_graf = bueno / 5f;

						// factor_graf is the share of good comments among at most five, so five
						// good comments move the first two parameters up by 40 and 20 and the
						// third down by 10.
						views_graf = new JumpingSharkGrafData(
								UnityEngine.Random.Range(30, 40) + Mathf.Lerp(0, 40, factor_graf),
								UnityEngine.Random.Range(10, 20) + Mathf.Lerp(0, 20, factor_graf), 
								UnityEngine.Random.Range(30, 50) + Mathf.Lerp(0, 10, 1 - factor_graf),
								data.Published_time * (0.2f + factor_graf * 0.3f));

						// From Uploading this moves to Comments.
						NextStep();
				}
		}

		void loadTrending(float current_date) {
			if (vTypeDAO.Channel_type == -1) {
				// The draw is 0.2..3.0, so trending is always set to 5 here while
				// trending_uncapped keeps the draw; a draw of 1 or less ends the published phase
				// once the video is one unit old.
				trending = UnityEngine.Random.Range(0.2f, 3.0f);
				trending_uncapped = trending;
				if (trending < 5) {
					trending = 5;
				}
			}
			else if (channelType == ChannelType.Gaming) {
				// refresh game, platform, trendings.

				game = new Gaming_game(game.Id);
				Gaming_platform plat = new Gaming_platform(game.Id_platform);
				// Example: game trending 40, console trending 0.5 and type interest 60 give
				// 40*0.5*(0.3+0.42) = 14.4.
				trending = game.Trending_current * GamingGameLibraryDAO.getConsoleTrending(plat, current_date);
				trending *= (0.3f + 0.7f * (data.Trending_video_type / 100));
				trending_uncapped = trending;
				if (trending < 5) {
					trending = 5;
				}
			}
		}

		/// <summary>
		/// Scales the channel level for the audience calculation.
		/// </summary>
		/// <param name="lev">Lev.</param>
		float levelFactor(float lev) {
			// Compresses the level, e.g. 10 becomes about 6.31.
			return Mathf.Pow(lev, 0.8f);
		}

		/// <summary>
		/// Generates the video money.
		/// </summary>
		/// <returns>The video money.</returns>
		public float CalculateVideoMoney() {
			// Each of the four target axes uses the CPM weight of the segment holding the video's
			// target, times total views and the language's CPM over 1000; the four results are
			// averaged.
			float cpm_val = MarketData.MarketCPM[channel.Language];
			float e_x = data.Views * MarketData.cpm_weight[MarketData.getReferenceSegment(data.Target_serious_humour)].serious_humour *
			            cpm_val / VideoMaker.factor_video_life_time;
			float e_y = data.Views * MarketData.cpm_weight[MarketData.getReferenceSegment(data.Target_knowledge_entertainment)].knowledge_entertainment *
			            cpm_val / VideoMaker.factor_video_life_time;
			float e_z = data.Views * MarketData.cpm_weight[MarketData.getReferenceSegment(data.Target_age)].age *
			            cpm_val / VideoMaker.factor_video_life_time;
			float e_t = data.Views * MarketData.cpm_weight[MarketData.getReferenceSegment(data.Target_sex)].sex *
			            cpm_val / VideoMaker.factor_video_life_time;

												float bonus_video_money = 1 + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.VideoRewrds);
												long lv = youtuber.Main_level;
												if(lv < 1) {
																lv = 1;
												}
												// The level factor works out to 2*level^-0.225:
												// level 1 gives 2 and level 10 about 1.19, so higher
												// levels earn less per view.
												float lerp_factor = 1.0f / Mathf.Pow((lv * 1.0f), 1.5f);
											lerp_factor = 2.0f * Mathf.Pow(lerp_factor, 0.15f);
			// Money is recomputed from the total views on each call rather than added up.
			data.Money = network_cpm * lerp_factor * bonus_video_money * (e_x + e_y + e_z + e_t) / 4f;
			
			return data.Money;
		}

		public float getPhaseElapsedTime(float current_time) {
			// Start_phase_time is set when rendering starts and when rendering ends, not when the
			// upload ends, so the published phase counts from the start of the upload.
			return current_time - data.Start_phase_time;
		}

		/// <summary>
		/// Based on skill score, channel level and how many subscribers a video can claim from a viewer base.
		/// </summary>
		/// <returns>The new subscribers per views factor.</returns>
		float getNewSubscribersPerViewsFactor() {
			//level fact
			float lv_add = 0.9f;
			float lv_exp = 0.6f;

			float lv = getYoutuberChannelLevel();

			// 0.9*level^0.6, e.g. level 10 gives about 3.58 views per subscriber.
			float retfactor = lv_add * Mathf.Pow(lv * 1, lv_exp);
			return retfactor;
		}

		void UpdatePublishedState(float current_time, float delta_time) {

			// Trending is refreshed every tick so game and console changes reach a published
			// video.
			loadTrending(current_time);
			// A video loaded with an empty graph gets a random one here.
			if (views_graf == null) {
				views_graf = new JumpingSharkGrafData(UnityEngine.Random.Range(30, 80), UnityEngine.Random.Range(10, 40), UnityEngine.Random.Range(30, 60),
						UnityEngine.Random.Range(data.Published_time * time_upload_per_clip, data.Published_time * 0.7f));
			}
			// && binds tighter than ||, so the phase goes on while both the graph and the raw
			// trending are above 1, or in any case for the first unit of video age.
			if (views_graf.current_value > 1 && trending_uncapped > 1 || data.Video_age < 1) {

				//update channels - used for visual effects progress and updated status depending on video data
				channel = ChannelDAO.getChannel(channelType);

				// LIFE OF VIDEO, MORE TIME, LESS OF THE VIDEO IS DONE
				data.Video_age += delta_time;
				// Age stops at 4, so the age factor (4-age)/4 below reaches 0 and new subscriber
				// views stop.
				if (data.Video_age > default_video_life_time) {
					// NO MORE VIEWS / SUBS
					data.Video_age = default_video_life_time;
				}

									// The gap between adequacy times score and subscriber views
									// already gained; it shrinks as views come in.
									float target_subscribers = (data.Target_adequation * PercentualScore - (float)data.Subscribers_views);

				// Example: gap 2, type interest 50, score 0.6, age 2, trending 5 and status 50
				// give 2*0.65*0.8*0.5*0.7625*0.625, about 0.25 per time unit.
				float factor = (target_subscribers 
					* (0.3f + 0.7f * (data.Trending_video_type / 100f)) 
					* (0.5f + 0.5f * PercentualScore) 
					* ((default_video_life_time - data.Video_age) / default_video_life_time) 
					* (0.75f + (0.25f * trending / 100f)) 
					* (0.25f + (0.75f * channel.Status / 100f)));

				float new_subs = factor * delta_time;
				data.Subscribers_views += new_subs;



				// video popularity 
				loadAudience();


				// Uses the engine youtuber's channel level for this channel's type, times audience
				// and trending.
				float v_reduce = default_audience * levelFactor(Game.instance.GetEngine().youtuber.getChannelLevel((ChannelDAO.ChannelType)channel.Type)) * trending * 0.002f;

				
				// r is 1 minus the mean distance between the video's targets and the market
				// weights, so a perfect match gives 1.
				float r = Mathf.Abs(data.Target_serious_humour - MarketData.market_weight.serious_humour);
				r += Mathf.Abs(data.Target_knowledge_entertainment - MarketData.market_weight.knowledge_entertainment);
				r += Mathf.Abs(data.Target_age - MarketData.market_weight.age);
				r += Mathf.Abs(data.Target_sex - MarketData.market_weight.sex);

				r /= 4f;
				r = 1 - r;

				// Views grow with the perk bonus, the square root of the absolute score and a
				// factor of 5.
				float bonus_video_views = 1 + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.PercentageVideoViews);
				float video_ratio = bonus_video_views * (v_reduce * r * delta_time) * Mathf.Pow(getAbsoluteScore(),0.5f)*5f;


				//threat area
				float threat_filter = 1.0f;
				
				// With the Viciadillo talent each earlier video of this type on the game adds 5%
				// views, up to 20%.
				if (game != null 
					&& channelType == ChannelType.Gaming 
					&& vTypeDAO.Channel_type != -1 
					&& Engine.Get().talentController.gamingTalents.GetUnlockedValue(TalentTreeGaming.TalentType.Viciadillo)) {
					int game_video_done = ChannelDAO.GetNumberGamingVideosDone(data.Id_channel, (int)game.Id, this.videoType);

					int factor_point = Mathf.Min(game_video_done * 5, 20);
					threat_filter = (factor_point + 100f) / 100f;
					
				}
				video_ratio *= threat_filter;

				// Organic views are scaled by promotion and by the graph's current value in
				// percent; both parts are truncated before being added.
				long organic_views = (long)(promote * video_ratio * (views_graf.current_value / 100f));
				long new_views = organic_views + (long)new_subs;
				data.Views_organic += organic_views;
				data.Views_subcribers += (long)new_subs;
				data.Views += new_views;

				channel.Views += new_views;

				//strike value
				float strike_value = 0.2f;

				// With L2 = like_ratio^0.2, likes are L4*like_ratio*views/100 and dislikes
				// L4*(1-L2)*views/100; like ratio 0.76 gives about 0.72% likes and 0.05% dislikes.
				float LIKE_MEANING1 = strike_value;
				float LIKE_MEANING2 = Mathf.Pow(data.Like_ratio, LIKE_MEANING1);
				float LIKE_MEANING3 = 1.0f - LIKE_MEANING2;
				if (LIKE_MEANING3 < 0) {
					LIKE_MEANING3 = 0;
				}
				float LIKE_MEANING4 = Mathf.Abs(LIKE_MEANING2 - 0.5f) * 2 * 0.5f + 0.5f;

				data.Likes = (int) (LIKE_MEANING4 * data.Like_ratio * data.Views * 0.01f);
				data.Dislikes = (int) Mathf.Max(0, LIKE_MEANING4 * LIKE_MEANING3 * data.Views * 0.01f);

				if (channelType == ChannelType.Gaming && vTypeDAO.Channel_type != -1) {
						float likeePointFactor = 1.0f;

						// One set of genre ids is scaled by the Casual talent and the other by
						// Hardcore.
						if (game.Id_genre == 7 || game.Id_genre == 9 || game.Id_genre == 5 || game.Id_genre == 8 || game.Id_genre == 12 || game.Id_genre == 11) {
							likeePointFactor = (100f + Engine.Get().talentController.gamingTalents.getValue(TalentTreeGaming.TalentType.Casual)) /100;
						} else if (game.Id_genre == 2 || game.Id_genre == 1 || game.Id_genre == 4 || game.Id_genre == 10 || game.Id_genre == 6 || game.Id_genre == 3) {
							likeePointFactor = (100f + Engine.Get().talentController.gamingTalents.getValue(TalentTreeGaming.TalentType.Hardcore)) / 100;
						}

						// The likes are scaled by the talent; with no talent the factor is 1.
						data.Likes = (int)(data.Likes * likeePointFactor);
				}

				// A like ratio under 0.5 makes sub_value negative, which lowers the channel's
				// subscribers below.
				float sub_ratio = data.Like_ratio - 0.5f;

				// Example: 10,000 organic views, like ratio 0.76 and level 10 give
				// 10000*0.26/3.58, about 726 subscribers.
				float sub_value = (data.Views_organic * sub_ratio / getNewSubscribersPerViewsFactor());

				//mas factor por relevancia del video
				float achivementFactor = 1;

				// Each group of video types uses its own talent as a percentage bonus on
				// subscribers.
				if (videoType == VideoType.FirstImpressions || videoType == VideoType.Review || videoType == VideoType.Game_Unboxing) {
					achivementFactor = (100f + Engine.Get().talentController.gamingTalents.getValue(TalentTreeGaming.TalentType.Lavia)) / 100f;

				}
				else if (videoType == VideoType.Gameplay || videoType == VideoType.Tutorial || videoType == VideoType.Proeza) { 
					achivementFactor = (100f + Engine.Get().talentController.gamingTalents.getValue(TalentTreeGaming.TalentType.EasterEgg)) / 100f;

				}
				else if (videoType == VideoType.Live_GamingWFriends) {
					achivementFactor = (100f + Engine.Get().talentController.gamingTalents.getValue(TalentTreeGaming.TalentType.Patino)) / 100f;
				}

				sub_value *= achivementFactor;

				// data.Subscribers is replaced each tick, so the channel gets only the difference
				// and the same subscribers are not counted twice; channel subscribers never drop
				// below 0.
				long old_subscribers_amount = data.Subscribers;
				data.Subscribers = (long)sub_value;
				long dif_subscribers = data.Subscribers - old_subscribers_amount;
				channel.Subscribers += dif_subscribers;
				if (channel.Subscribers < 0) channel.Subscribers = 0;

				//money
				CalculateVideoMoney();

				// Six slots per time unit: elapsed 0.5 gives slot 3; one slot is added per tick,
				// snapshotting totals so each slot holds the gain since it opened.
				int factor_progress = ((int)(getPhaseElapsedTime(current_time)*6));
				if (progress_values.Count < factor_progress + 1)
				{
					data.Last_total_views = data.Views;
					progress_values.Add(0);
					data.Last_subscribers_views = (long) data.Subscribers_views;
					progress_values_subs.Add(0);
				}

				// Only an index inside the list is written, so a jump of several slots in one tick
				// fills in over the following ticks.
				if (factor_progress < progress_values.Count && factor_progress >= 0)
				{
					progress_values[factor_progress] = (int)(data.Views - data.Last_total_views);
					progress_values_subs[factor_progress] = (int)(data.Subscribers_views - data.Last_subscribers_views);
				}

				// video graf
				views_graf.Update(delta_time);



								// The countdown keeps saving to a periodic rhythm instead of
								// writing on every tick.
								if (timeSaveCount < 0) {
										Save();
					channel.Save();
					ChannelDAO.ChannelStatsNeedsUpdate = true;
										timeSaveCount = 5;
								}
								timeSaveCount--;


						}
						else {

								// The published phase ends: money is finalised and the video's
								// subscribers are spread over the channel's segments.
								status = EState.Ended;

								channel = ChannelDAO.getChannel(data.Id_channel);


								CalculateVideoMoney();

								//change subcribers status from channel
								//get compatiblitly all subs
								float total_serious = 0;
								float total_know = 0;
								float total_age = 0;
								float total_sex = 0;

								for (int i = 0; i < 5; i++) {
										// Closeness totals for each axis across the five segments,
										// used as the denominators of the split below.
										total_serious += (1f - Mathf.Abs(MarketData.reference_values[i] - data.Target_serious_humour));
										total_know += (1f - Mathf.Abs(MarketData.reference_values[i] - data.Target_knowledge_entertainment));
										total_age += (1f - Mathf.Abs(MarketData.reference_values[i] - data.Target_age));
										total_sex += (1f - Mathf.Abs(MarketData.reference_values[i] - data.Target_sex));

								}

								//assign all new subscribers proporcionally
								for (int i = 0; i < 5; i++) {
										// Each segment gets its share of the video's subscribers,
										// e.g. closeness 0.8 out of a total 3.2 with 400
										// subscribers gives 100.
										if (total_serious > 0)
												ChannelDAO.incChannelSerious(channel, i, Mathf.RoundToInt((1f - Mathf.Abs(MarketData.reference_values[i] - data.Target_serious_humour)) * data.Subscribers / total_serious));
										if (total_know > 0)
												ChannelDAO.incChannelKnow(channel, i, Mathf.RoundToInt((1f - Mathf.Abs(MarketData.reference_values[i] - data.Target_knowledge_entertainment)) * data.Subscribers / total_know));
										if (total_age > 0)
												ChannelDAO.incChannelAge(channel, i, Mathf.RoundToInt((1f - Mathf.Abs(MarketData.reference_values[i] - data.Target_age)) * data.Subscribers / total_age));
										if (total_sex > 0)
												ChannelDAO.incChannelSex(channel, i, Mathf.RoundToInt((1f - Mathf.Abs(MarketData.reference_values[i] - data.Target_sex)) * data.Subscribers / total_sex));
								}

								//new channel status
								float like_ratio = 0;
								if (data.Likes + data.Dislikes > 0) {
										// From -1 to 1; 90 likes and 10 dislikes give 0.8, so
										// status_video is 90.
										like_ratio = ((float)(data.Likes - data.Dislikes) / (float)(data.Likes + data.Dislikes));
								}
								float status_video = 100f * (1 + like_ratio) / 2f;

								if (channel.Subscribers > 0) {
										// evaluar el impacto de los subscribers poco compatibles
										if (data.Subscribers_views > channel.Subscribers) {
												// Subscriber views are capped at the channel's
												// subscribers so the weights stay non-negative.
												data.Subscribers_views = channel.Subscribers;
										}
										long stat_underscore = channel.Subscribers - (long)data.Subscribers_views;
										float cur_stat = channel.Status;
										long stat_vals = (long)data.Subscribers_views;
										float factor_status = (channel.Status + status_video) / 2f;

										// Subscriber viewers move halfway toward the video's
										// status: 1000 subscribers, status 50, 200 subscriber
										// views and video status 90 give (800*50+200*70)/1000 =
										// 54.
										channel.Status = (stat_underscore * cur_stat + stat_vals * factor_status) / channel.Subscribers;
								}

								long stat_underscore_2 = data.Subscribers;
								long stat_vals_2 = channel.Subscribers - stat_underscore_2;

								if (channel.Subscribers > 0) {
										// New subscribers bring the video's status directly;
										// continuing, 100 new subscribers give
										// (900*54+100*90)/1000 = 57.6, and the result stays within
										// 0..99.
										channel.Status = (stat_vals_2 * channel.Status + stat_underscore_2 * status_video) / channel.Subscribers;
										channel.Status = Mathf.Clamp(channel.Status, 0, 99);

								}

								//read datetime of last video and render nexts
								channel.Last_video_date = current_time;
								// The channel remembers this video's end time and views and counts
								// one more video.
								channel.Last_video_views = data.Views;
								channel.Num_videos ++;

								channel.Save();

								//crowfounding
								if (Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.ActividadParaLaCaridad)) {
										// Crowdfunding is total_subscribers^0.2 times status/100
										// times 2.5, e.g. 100,000 subscribers at status 50 give
										// 10*0.5*2.5 = 12.5.
										float channel_stat = channel.Status / 100f;
										data.Money_crowdfunding = Mathf.Pow(ChannelDAO.total_subscribers, 0.20f) * channel_stat * 2.5f;
								}
								else {
										data.Money_crowdfunding = 0;
								}

								Save();
				ChannelDAO.ChannelStatsNeedsUpdate = true;

				//video game by channel
				if (channelType == ChannelType.Gaming && vTypeDAO.Channel_type != -1) {
					game = new Gaming_game(data.Extra_id);
					// Each million views adds 1 to the game's trending, kept within 0..100, and
					// the same amount to Trending_date_change, which is not clamped.
					float video_hype_factor = (data.Views / 1000000.0f) * 1;

					game.Trending_current += video_hype_factor;
					game.Trending_current = Mathf.Clamp(game.Trending_current, 0, 100);
					game.Trending_date_change += video_hype_factor;


					if (vTypeDAO.Id == (long)VideoType.Review) {
						float rating_increment = 0;

						// A review moves the rating by (score-0.5)*hype*2 truncated to int, e.g.
						// score 0.8 and 2 million views give +1; the rating stays within 0..10.
						rating_increment = (PercentualScore - 0.5f) * video_hype_factor * 2;

						game.Rating += (int)rating_increment;
						game.Rating = Mathf.Clamp((int)game.Rating, 0, 10);
					}

					game.Save();
				}


				// Life objectives take the channel totals after this video's views and subscribers
				// were added.
				Game.instance.GetEngine().lifeObjectives.SetValueObjective("obj_visualizaciones", ChannelDAO.total_views);
				Game.instance.GetEngine().lifeObjectives.SetValueObjective("obj_subscriptores", channel.Subscribers);
			}
		}

		#endregion

		#region PRIVATE METHODS

		/// <summary>
		/// Generate the comments.
		/// </summary>
		int generateComments() {
			// External factor comments are added first, so with the other fixed comments they can
			// fill some of the five slots.
			if (data.Like_ratio_external_factor <= 0.5f) {
				saveComment("comment_bad_external_factor", 0, 0, string.Empty, string.Empty, string.Empty, -1, 0);
			}
			else if (data.Like_ratio_external_factor >= 1.4f) {
				saveComment("comment_good_external_factor", 0, 0, string.Empty, string.Empty, string.Empty, 1, 0);
			}

			// Shares of each total in the sum pick good comments at 0.5 or more and bad ones at
			// 0.15 or less.
			float total_avg = data.Total_score_contents + data.Total_score_quality + data.Total_score_edition;
			if (total_avg > 0) {
				float n_contents = data.Total_score_contents / total_avg;
				float n_quality = data.Total_score_quality / total_avg;
				float n_edition = data.Score_edition / total_avg;

				if (n_contents >= 0.5f) {
					saveComment("comment_good_creativity_", 1, 3, string.Empty, string.Empty, string.Empty, 1);
				}
				else if (n_contents <= 0.15f) {
					saveComment("comment_bad_creativity_", 1, 3, string.Empty, string.Empty, string.Empty, -1);
				}
				if (n_quality >= 0.5f) {
					saveComment("comment_good_recording_", 1, 3, string.Empty, string.Empty, string.Empty, 1);
				}
				else if (n_quality <= 0.15f) {
					saveComment("comment_bad_recording_", 1, 3, string.Empty, string.Empty, string.Empty, -1);
				}
				if (n_edition >= 0.5f) {
					saveComment("comment_good_edition_", 1, 3, string.Empty, string.Empty, string.Empty, 1);
				}
				else if (n_edition <= 0.15f) {
					saveComment("comment_bad_edition_", 1, 3, string.Empty, string.Empty, string.Empty, -1);
				}
			}

				if(data.Virality > 0.25f) {
					saveComment("comment_video_viral", 0, 0, string.Empty, string.Empty, string.Empty, 1);
				}


			if (vTypeDAO.Channel_type == -1) {

			}
			else if (channelType == ChannelType.Gaming) {
					// Only gaming videos get game trending comments; console comments use
					// Starting_trending_2, which the fixed 80 of non-gaming types keeps between
					// the 50 and 90 thresholds.
					if (data.Starting_trending_1 > 75) {
							saveComment("comment_gaming_game_trending", 0, 0, game.Name, string.Empty, string.Empty, 1);

					} else if (data.Starting_trending_1 < 25) {
							saveComment("comment_gaming_game_not_trending", 0, 0, game.Name, string.Empty, string.Empty, -1);
					}
			}
			if (data.Starting_trending_2 > 90) {
					saveComment("comment_gaming_console_trending",0, 0, GamingGameLibraryDAO.getConsoleFullName(GamingPlatformDAO.GetConsoleEnumName(game.Id_platform)), string.Empty, string.Empty, 1);

			} else if (data.Starting_trending_2 < 50) {
					saveComment("comment_gaming_console_not_trending", 0, 0, GamingGameLibraryDAO.getConsoleFullName(GamingPlatformDAO.GetConsoleEnumName(game.Id_platform)), string.Empty, string.Empty, -1);
			}

			//Energy Comments
			if (data.Energy_points < 60) {
					// Energy_points holds the percentage set in finishPublish, so less than 60%
					// adds a bad energy comment.
					saveComment("comment_bad_energy_", 1, 3, string.Empty, string.Empty, string.Empty, -1);
			}

			// HATERS
			GenerateHaterComments();

			// GENERATE RANDOM
			GenerateRandomComments();

			// The fixed, hater and random comments are mixed before the cut, so any of them may be
			// among the five stored.
			generated_comments.Shuffle();

			int good = 0;
			int num_comments = generated_comments.Count;
			if (num_comments > 5) {
				num_comments = 5;
			}
			// Only the first five get the video id and are saved; good means positive karma.
			for (int i = 0; i < num_comments; i++) {
				generated_comments[i].Id_video = data.Id;
				generated_comments[i].Save();
				if (generated_comments[i].Karma > 0) {
					good++;
				}
			}

			// No good comment while in an early house and not leaving it makes an arrow appear at
			// the first computer found.
			if (good == 0 && Engine.Get().current_house <= 1 && Loader.IsInHouse() && Game.instance.GetSelectedPlayerStateManager().currentStateEnum != EPlayerStates.PS_ExitHouse) {

					// spawn arrow (flecha) and open dialogue
					TComputer comp = Game.instance.tObjects.Find(o=>o is TComputer) as TComputer;
					Game.instance.GetEngine().unexpectedIntruders.MakeArrowAppearence(comp);

			}
	return good;
		}

		private void GenerateHaterComments() {

			// At most one hater comment is made: the first shuffled hater found in the author
			// pool, who is then removed from the pool.
			List<Friend_data> haters = FriendData.FindFriends(FriendData.EFriendRelation.Hater);
			haters.Shuffle();

			foreach(Friend_data hater in haters) {
					Youtuber y = users.Find(o=>o.Id == hater.Youtuber);

					if(y != null) {
							saveComment("comment_hater_", 1, 5, string.Empty, string.Empty, string.Empty, -1, y.Id);
							users.Remove(y);
							break;
					}
			}

		}

		private void GenerateRandomComments() {
			//generate random remaining comments
			int remaining = 5 - generated_comments.Count;
			if (remaining <= 0)
				return;

			// Example: like ratio 0.3 gives 30, so num_good 27 and num_mid 52, meaning rolls 0-26
			// are good, 27-51 medium and 52-99 bad; at 0.76 num_mid is 18 and every roll of 68 or
			// more is bad.
			int factor_good = Mathf.RoundToInt(data.Like_ratio * 100);

			//get randoms comments
			int num_good = (int)(factor_good * 0.9f);
			int num_mid = (int)((100 - factor_good) * 0.75f);

            for (int i = 0; i < remaining; i++)
            {
                int rnd_comment = Random.Range(0, 100);
                if (rnd_comment < num_good)
                {
                    saveComment("comment_good_video_", 1, 10, string.Empty, string.Empty, string.Empty, 1);
                }
                else if (rnd_comment < num_mid)
                {
                    saveComment("comment_medium_video_", 1, 10, string.Empty, string.Empty, string.Empty, 0);
                }
                else
                {
                    saveComment("comment_bad_video_", 1, 10, string.Empty, string.Empty, string.Empty, -1);
                }
            }
		}

								void saveComment(string text, int random_min, int random_max, string param1, string param2, string param3, int karma, long custom_id_user = 0) {
										//prepare ramdom youtuber
										long id = 0;


										// Any value of 0 or below takes a random author out of the
										// pool; -1 also marks the comment as an interest comment.
										if (custom_id_user <= 0) {
												id = GetOneRandom(users);
										}
										else {
												id = custom_id_user;
										}

										Video_comment comm = new Video_comment();


										if (random_min > 0) {
												// A key ending in '_' gets a suffix from random_min
												// to random_max inclusive, e.g. "comment_hater_"
												// plus 1..5.
												comm.Comment = text + Random.Range(random_min, random_max + 1);
										}
										else {
												comm.Comment = text;
										}


										comm.Param1 = param1;
										comm.Param2 = param2;
										comm.Param3 = param3;

										comm.Id_user = id;
										comm.Id_savegame = Game.instance.GetEngine().savegameData.Id;
										comm.Karma = karma;
										comm.Is_interest = custom_id_user == -1 ? 1 : 0;

										generated_comments.Add(comm);
								}

						long GetOneRandom(List<Youtuber> youtubers) {

							// The chosen author is removed so later comments pick someone else;
							// with an empty list Random.Range(0, 0) returns 0 and indexing throws
							// ArgumentOutOfRangeException.
							int ind = Random.Range(0, youtubers.Count);
							long id = youtubers[ind].Id;
							youtubers.RemoveAt(ind);
							return id;
			}

		#endregion

		#region PUBLIC ACCESS

		/// <summary>
		/// Video progress
		/// </summary>
		/// <returns>The progress.</returns>
		/// <param name="current_time">Current time.</param>
		public float getRenderProgress(float current_time) {
			// Rendered fraction kept within 0..1 while rendering; every other state, including
			// those before rendering, reports 1.
			if (status == EState.Rendering)
			{
				float ret = data.Rendered_time / data.Render_time;
				ret = Mathf.Clamp01(ret);
				return ret;
			}
			return 1;
		}

		/// <summary>
		/// Gets the uploading progress.
		/// </summary>
		/// <returns>The progress.</returns>
		/// <param name="current_time">Current time.</param>
		public float getUploadingProgress(float current_time) {
			// 0 during rendering, the uploaded fraction while uploading and 1 in any other state.
			if (status == EState.Rendering) return 0;
			if (status == EState.Uploading)
			{
				float ret = data.Uploaded_time / data.Upload_time;
				ret = Mathf.Clamp01(ret);
				return ret;
			}
			return 1;
		}

		public static bool IsVideoPublished(VideoMaker v) {
						if (v == null) {
								return false;
						}
						// Counts every state after Editing, Pending included, as published; null
						// counts as not published.
						return v.status != VideoMaker.EState.None && v.status != VideoMaker.EState.Thinking && v.status != VideoMaker.EState.Recording && v.status != VideoMaker.EState.Editing;
				}



		/// <summary>
		/// Determines whether this instance can create new video the specified _state.
		/// </summary>
		/// <returns><c>true</c> if this instance can create new video the specified _state; otherwise, <c>false</c>.</returns>
		/// <param name="_state">State.</param>
		public static bool CanCreateNewVideo(VideoMaker.EState _state) {
						// Returns false for Thinking, Recording and Editing, and for any value
						// outside the listed names.
						return _state == VideoMaker.EState.None ||
				_state == VideoMaker.EState.Uploading ||
				_state == VideoMaker.EState.Rendering ||
				_state == VideoMaker.EState.Pending ||
				_state == VideoMaker.EState.Published ||
				_state == VideoMaker.EState.Ended ||
				_state == VideoMaker.EState.Reward ||
				_state == VideoMaker.EState.Finish ||
				_state == VideoMaker.EState.Comments;
			}


			#endregion


			#region PUBLIC METHODS

			public bool IsWithFriend() {
					// Needs both a collaborative video type and a collaborator.
					return (this.videoType == VideoType.Live_GamingWFriends || this.videoType == VideoType.Interview) && collaborator!=null;
			}


			/// <returns>The recording time of an automatic video.</returns>
			public float GetTimeRecordingAutomatic() {
					return 0.5f;
			}

			public float GetTimeEditionAutomatic() {
					return 0.5f;
			}

			public void SetScoreVideoAutomatic() {
					// These locals hide the fields of the same name, so the skill weights below
					// come from the collaborator's controller.
					YoutuberController youtuber = YoutuberDAO.GetYoutuberController(data.Id_youtuber);
					Channel channel = ChannelDAO.getChannel((ChannelDAO.ChannelType)data.Channel_type);

					int maxSkillPoints = GetMaxClips();
					maxSkillPoints = Mathf.Clamp(maxSkillPoints, 1, 7);

					int minYoutuberLevel = (int)getYoutuberChannelLevel();
					float bestScore = CardsDAO.GetBestSkillScore(minYoutuberLevel, maxSkillPoints);

					float lyr = YoutuberController.getYoutuberChannelLevel(Engine.Get().youtuber.data, (ChannelDAO.ChannelType)data.Channel_type);
					float lyc = YoutuberController.getYoutuberChannelLevel(youtuber.data, (ChannelDAO.ChannelType)data.Channel_type);


					// Clips are the average of both channel levels times 0.5..0.8, truncated and
					// raised to at least 3; levels 10 and 6 with a draw of 0.65 give 5.
					data.Num_clips = (int)Mathf.Min(((lyr + lyc) / 2) * UnityEngine.Random.Range(0.5f, 0.8f));
					if (data.Num_clips < 3) {
							data.Num_clips = 3;
					}
					float mediaColabo = (lyr + lyc) / 2;
					float boniMic = GetMicFilterBonus((int)data.Mic_filter) + GetMicDirectionBonus((int)data.Mic_recording);
					float boniCam = GetResolutionBonus((int)data.Cam_resolution);
					// Puzzle points are drawn around the average level, 15 either way, never below
					// 0.
					data.Puntos_puzzle_edicion = (int)GetAutoRandom(mediaColabo , 15);



					//set scores
					data.Score_script = bestScore * UnityEngine.Random.Range(0.5f, 1.1f);
					// Scores are random fractions of the best reachable score; video and audio
					// also get the equipment bonuses, as in setEditionScore.
					data.Score_acting = bestScore * UnityEngine.Random.Range(0.5f, 1.1f);
					data.Score_video = bestScore * UnityEngine.Random.Range(0.4f, 1.0f) + boniCam;
					data.Score_audio = bestScore * UnityEngine.Random.Range(0.4f, 1.0f) + boniMic;
					data.Score_edition = bestScore * UnityEngine.Random.Range(0.5f, 1.1f);


					//generate total scores
					float c, a, i, p, e;

					// re-calc with area skill
					c = youtuber.scripting * data.Score_script;
					// Totals are weighted by this controller's skills instead of the player
					// manager's used in setEditionScore.
					a = youtuber.acting * data.Score_acting;
					i = youtuber.effects * data.Score_video;
					p = youtuber.sound * data.Score_audio;
					e = youtuber.editing * data.Score_edition;

					data.Total_score_contents = a + c;
					data.Total_score_quality = i + p;
					data.Total_score_edition = e;

			

					// others
					data.Energy_points = (int)GetAutoRandom(80, 20);
					// Render time has no effects term here: clips*1/reward/0.6; energy was drawn
					// from 60..100.
					data.Render_time = data.Num_clips * time_render_per_clip /  pc_data.Reward_rendering * (1/0.6f);
					data.Upload_time = data.Num_clips * time_upload_per_clip * (1/0.6f) / HouseData.internet[Game.instance.GetEngine().current_house];
					// The current status, Pending when NextStep calls this, is copied into the
					// row.
					data.Status = (int)this.status;
			}

			float GetAutoRandom(float b, float d) {
				// Uniform value between b-d and b+d with the lower end floored at 0, e.g. (80, 20)
				// gives 60..100.
				return UnityEngine.Random.Range(Mathf.Max(b - d, 0), b + d);
			}

					#endregion

			/// <summary>
			/// Stored statically and kept until changed again.
			/// </summary>
			public static void SetYoutuberForVideo(long youtuberID) {
				// guarda a un colaborador y lo asigna al próximo vídeo
				collaboratorSelected = youtuberID;
			}
			
			public static long GetSelectedYoutuber() {
				// 0 means none was set, so the engine's own youtuber is returned instead.
				return collaboratorSelected == 0 ? Engine.Get().youtuber.GetID() : collaboratorSelected;
			}

			#region public

			/// <summary>
			/// Self video counter. This statement get this channel video count.
			/// </summary>
			/// <returns>The videos done.</returns>
			/// <param name="channelId">Channel identifier.</param>
			/// <param name="maxResults">Max results. -1 is disable feature.</param>
			public static Videos GetVideosDone(long channelId, int maxResults = -1) {

					string limit_str = string.Empty;
					// The limit clause is added only for a positive maxResults; publish_date>0
					// leaves out unpublished videos and newest ids come first.
					if (maxResults > 0) {
							limit_str = "limit " + maxResults;
					}

				Videos videos = new Videos();
				videos.GetBySqlStatement("select * from video where id_channel={0} and publish_date>0 order by id desc " + limit_str, channelId);

				return videos;
			}

			public static void CheckEngineStuff_EndVideo() {

					// Several narrative steps and then presentation events are checked once a
					// video ends.
					Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa1_Encargo, true);

					Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa2_EventoblackBerry, true);
					Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa2_MasEspacio, true);


					Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa4_Cambiar, true);

					//ensure complete the numero uno missions
					Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa5_NumeroUno, true);


					//celebrity events and secondary objectives
					StoryEventPresentation.CheckCreateNewEventPresentation();

			}
			#endregion

	}
