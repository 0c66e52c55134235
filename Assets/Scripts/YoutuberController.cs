using System.Collections.Generic;
using UnityEngine;
using DAO;

/// <summary>
/// One youtuber in play: the DAO.Youtuber row plus its avatar, its needs (energy, hunger,
/// motivation, social life, 0..100), its skills and experience, and what it is doing now
/// (action) and next (nextAction). The engine's own youtuber and the collaborators in the house
/// are advanced by Engine.Update through Update(delta_days).
/// </summary>
public class YoutuberController
{
	/// <summary>
	/// What a youtuber is doing. A class rather than an enum because an order may carry no action
	/// at all (OrderQueue.exitDoorAction starts as null); each value is one shared instance, so
	/// values compare by reference.
	/// </summary>
	public class YoutuberAction
	{
		public static readonly YoutuberAction NotSpecified = new YoutuberAction("NotSpecified");
		public static readonly YoutuberAction Idle = new YoutuberAction("Idle");
		public static readonly YoutuberAction Walking = new YoutuberAction("Walking");
		public static readonly YoutuberAction Thinking = new YoutuberAction("Thinking");
		public static readonly YoutuberAction Recording = new YoutuberAction("Recording");
		public static readonly YoutuberAction StopRecording = new YoutuberAction("StopRecording");
		public static readonly YoutuberAction Editing = new YoutuberAction("Editing");
		public static readonly YoutuberAction Resting = new YoutuberAction("Resting");
		public static readonly YoutuberAction Studying = new YoutuberAction("Studying");
		public static readonly YoutuberAction Coursing = new YoutuberAction("Coursing");
		public static readonly YoutuberAction Exam = new YoutuberAction("Exam");
		public static readonly YoutuberAction DoingJob = new YoutuberAction("DoingJob");
		public static readonly YoutuberAction VideoOutside = new YoutuberAction("VideoOutside");
		public static readonly YoutuberAction WaitingForPC = new YoutuberAction("WaitingForPC");
		public static readonly YoutuberAction ChatingFriend = new YoutuberAction("ChatingFriend");
		public static readonly YoutuberAction Interaction = new YoutuberAction("Interaction");
		public static readonly YoutuberAction EventParty = new YoutuberAction("EventParty");

		public static readonly YoutuberAction[] All = { NotSpecified, Idle, Walking, Thinking, Recording, StopRecording, Editing, Resting, Studying, Coursing, Exam, DoingJob, VideoOutside, WaitingForPC, ChatingFriend, Interaction, EventParty };

		readonly string name;

		YoutuberAction(string _name)
		{
			name = _name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public enum YoutuberMotivationLevels
	{
		Bad,
		Good
	}

	/// <summary>
	/// Below this energy the youtuber is tired; the tired alert fires once when crossing it.
	/// </summary>
	const float kTiredEnergy = 20f;
	/// <summary>
	/// Length of one study session at the book shelf, in days (two hours).
	/// </summary>
	const float kStudySessionDays = 2f / 24f;
	/// <summary>
	/// Length of an exam away from home when nothing else was set, in days (three hours).
	/// </summary>
	const float kExamDays = 3f / 24f;
	/// <summary>
	/// Views needed for one point of channel experience.
	/// </summary>
	const float kViewsPerExp = 100f;
	/// <summary>
	/// A job's energy (WorkData.Work.awardEnergy, which sets the DoingJob rate) is counted in
	/// tenths of the energy bar, as the job offer's check reads it.
	/// </summary>
	const float kJobEnergyScale = 10f;

	public DAO.Youtuber data;
	public AvatarData avatar;
	public string name;
	public Sprite spritePhoto;

	public YoutuberAction action = YoutuberAction.Idle;
	public YoutuberAction nextAction = YoutuberAction.Idle;

	public float energy = 100f;
	public float hunger = 100f;
	public float motivation = 100f;
	public float social_life = 100f;

	/// <summary>
	/// Drift per day that does not depend on the action (set from an event's per-hour rates).
	/// </summary>
	public float base_energy_speed = 0f;
	public float base_hunger_speed = 0f;
	public float base_motivation_speed = 0f;
	public float base_social_speed = 0f;

	/// <summary>
	/// Drift per day while doing each action.
	/// </summary>
	public Dictionary<YoutuberAction, float> energy_speed;
	public Dictionary<YoutuberAction, float> social_speed;
	Dictionary<YoutuberAction, float> hunger_speed;
	Dictionary<YoutuberAction, float> motivation_speed;

	public float scripting;
	public float acting;
	public float editing;
	public float sound;
	public float effects;

	public int mainLevel = 1;
	public int talentPoints = 0;
	public YoutuberDAO.Perks perks = YoutuberDAO.Perks.None;
	public int voiceType = 1;
	/// <summary>
	/// The type of the youtuber's first channel, or -1 without channel.
	/// </summary>
	public int currentChannelIndex = -1;

	public DAO.Friend_data currentFriendInteraction;
	public DAO.Friend_data[] currentFriendsParty;
	public DAO.Npc_response_action currentNPCResponse;
	public DAO.Course futureCourse;

	/// <summary>
	/// Days left of the current party.
	/// </summary>
	public float partyRemainingTime = 0f;

	DAO.Event futureParty;
	DAO.Friend_data friendChat;
	WorkData.Work futureWork;
	float jobRemainingTime = 0f;
	float clothesMotivation = 0f;
	float clothesSocial = 0f;
	float studyTime = 0f;
	bool tiredAlerted = false;

	public YoutuberController()
	{
		energy_speed = CreateSpeeds(-30f);
		hunger_speed = CreateSpeeds(-50f);
		motivation_speed = CreateSpeeds(-10f);
		social_speed = CreateSpeeds(-20f);

		// Sleeping refills energy in about eight hours and slows hunger down.
		energy_speed[YoutuberAction.Resting] = 300f;
		hunger_speed[YoutuberAction.Resting] = -25f;
		motivation_speed[YoutuberAction.Resting] = 0f;
		social_speed[YoutuberAction.Resting] = 0f;

		energy_speed[YoutuberAction.Thinking] = -50f;
		energy_speed[YoutuberAction.Recording] = -60f;
		energy_speed[YoutuberAction.Editing] = -50f;
		energy_speed[YoutuberAction.Studying] = -50f;
		energy_speed[YoutuberAction.Coursing] = -50f;
		energy_speed[YoutuberAction.Exam] = -50f;
		energy_speed[YoutuberAction.VideoOutside] = -60f;
		energy_speed[YoutuberAction.ChatingFriend] = -20f;
		energy_speed[YoutuberAction.Interaction] = -20f;

		motivation_speed[YoutuberAction.Recording] = 10f;
		motivation_speed[YoutuberAction.Editing] = 5f;

		social_speed[YoutuberAction.ChatingFriend] = 100f;
		social_speed[YoutuberAction.Interaction] = 0f;

		// While waiting without a PC, at a party or with no action set the stats only follow the
		// base speeds.
		foreach (YoutuberAction a in new YoutuberAction[] { YoutuberAction.WaitingForPC, YoutuberAction.EventParty, YoutuberAction.NotSpecified })
		{
			energy_speed[a] = 0f;
			hunger_speed[a] = 0f;
			motivation_speed[a] = 0f;
			social_speed[a] = 0f;
		}
	}

	static Dictionary<YoutuberAction, float> CreateSpeeds(float value)
	{
		Dictionary<YoutuberAction, float> d = new Dictionary<YoutuberAction, float>();
		foreach (YoutuberAction a in YoutuberAction.All)
			d[a] = value;
		return d;
	}

	#region Init and save

	/// <summary>
	/// Takes its state from a youtuber row and loads its avatar pieces.
	/// </summary>
	public void Init(DAO.Youtuber y)
	{
		data = y;
		if (y == null)
			return;
		name = y.Name;
		scripting = y.Scripting;
		acting = y.Acting;
		editing = y.Editing;
		sound = y.Sound;
		effects = y.Effects;
		energy = y.Energy;
		hunger = y.Hunger;
		motivation = y.Motivation;
		social_life = y.Social_life;
		talentPoints = (int)y.Talent_points;
		perks = (YoutuberDAO.Perks)(int)y.Perks;
		voiceType = (int)y.Voice_type;
		UpdateYoutuberMainLevel(y);
		mainLevel = (int)y.Main_level;

		Avatar_pieces pieces = AvataDataDAO.GetAvatarPieces((int)y.Id);
		if (pieces.Count == 0)
			pieces = AvataDataDAO.CreateRandom(y);
		avatar = new AvatarData(pieces, (int)y.Sex);

		Channels channels = new Channels();
		channels.GetBySqlStatement("select * from channel where id_savegame={0} and id_youtuber={1} order by type asc", y.Id_savegame, y.Id);
		currentChannelIndex = channels.Count > 0 ? (int)channels[0].Type : -1;
	}

	/// <summary>
	/// A new youtuber from character creation; its row is written by Save once the savegame
	/// exists (Engine.createNewGame).
	/// </summary>
	public void Init(string _name, AvatarData _avatar, YoutuberDAO.Perks _perks)
	{
		name = _name;
		avatar = _avatar;
		perks = _perks;
		energy = 100f;
		hunger = 100f;
		motivation = 100f;
		social_life = 100f;
		// Each skill weighs its raw score in a video's totals (score x skill), and grows from
		// there with videos and courses.
		scripting = acting = editing = sound = effects = 1f;
		mainLevel = 1;
		talentPoints = 0;
		voiceType = _avatar != null && _avatar.sex == AvatarData.ESex.Female ? 2 : 1;

		data = new DAO.Youtuber();
		data.Name = _name;
		data.Sex = _avatar != null ? (long)_avatar.sex : 0;
		data.Main_level = 1;
		data.Main_exp = 0;
		data.Is_professional = 0;
		data.Player_controlled = 0;
	}

	public int GetID()
	{
		return data == null ? -1 : (int)data.Id;
	}

	/// <summary>
	/// Writes the live state into the row and saves it with the avatar (the closet's accept keeps the
	/// outfit through it).
	/// </summary>
	public void Save()
	{
		if (data == null)
			return;
		data.Name = name;
		data.Id_savegame = Engine.GetSavegame();
		data.Scripting = scripting;
		data.Acting = acting;
		data.Editing = editing;
		data.Sound = sound;
		data.Effects = effects;
		data.Energy = energy;
		data.Hunger = hunger;
		data.Motivation = motivation;
		data.Social_life = social_life;
		data.Talent_points = talentPoints;
		data.Perks = (long)perks;
		data.Voice_type = voiceType;
		data.Main_level = mainLevel;
		data.Save();
		if (avatar != null)
			AvataDataDAO.SaveAvatar(avatar, (int)data.Id);
	}

	/// <summary>
	/// The clothes worn give their motivation and social rewards as a daily drift of those needs;
	/// called when the outfit changes.
	/// </summary>
	public void SetOffsetAttributes()
	{
		clothesMotivation = 0f;
		clothesSocial = 0f;
		if (avatar == null || data == null)
			return;
		foreach (Cloth_item c in ClothDAO.GetClothEquipped(this))
		{
			clothesMotivation += c.Reward_motivation;
			clothesSocial += c.Reward_social;
		}
	}

	#endregion

	#region Actions

	public void setAction(YoutuberAction a)
	{
		action = a;
	}

	public void SetFutureAction(YoutuberAction a)
	{
		nextAction = a;
	}

	/// <summary>
	/// Starts the action that was planned; the plan is used up so nextAction goes back to Idle.
	/// </summary>
	public void JumpState(YoutuberAction a)
	{
		action = a;
		// Stopping the recording is planned as StopRecording and started as Editing.
		if (nextAction == a || (nextAction == YoutuberAction.StopRecording && a == YoutuberAction.Editing))
			nextAction = YoutuberAction.Idle;

		if (a == YoutuberAction.Studying)
			studyTime = 0f;
		else if (a == YoutuberAction.Exam && jobRemainingTime <= 0f)
			jobRemainingTime = kExamDays;
	}

	public void SetFutureWork(WorkData.Work work)
	{
		futureWork = work;
	}

	public void SetJobRemainningTime(float days)
	{
		jobRemainingTime = days;
	}

	public DAO.Event GetFutureParty()
	{
		return futureParty;
	}

	public void SetFutureParty(DAO.Event e)
	{
		futureParty = e;
	}

	public void SetPartyRemainingTime(float days)
	{
		partyRemainingTime = days;
	}

	public void SetFutureCourse(DAO.Course c)
	{
		futureCourse = c;
	}

	public DAO.Course GetFutureCocurse()
	{
		return futureCourse;
	}

	public void SetFutureFriendChat(DAO.Friend_data fd)
	{
		friendChat = fd;
	}

	public DAO.Friend_data GetFriendChat()
	{
		return friendChat;
	}

	#endregion

	#region Needs

	public float GetCurrentSpeedEnergy()
	{
		return base_energy_speed + (action == YoutuberAction.DoingJob ? energy_speed[action] / kJobEnergyScale : energy_speed[action]);
	}

	public float GetCurrentSpeedFood()
	{
		return base_hunger_speed + hunger_speed[action];
	}

	public float GetCurrentSpeedMoti()
	{
		return base_motivation_speed + clothesMotivation + motivation_speed[action];
	}

	public float GetCurrentSpeedSocial()
	{
		return base_social_speed + clothesSocial + social_speed[action];
	}

	public void Eat(float amount)
	{
		hunger = Mathf.Clamp(hunger + amount, 0f, 100f);
	}

	public void Sleep(float amount)
	{
		energy = Mathf.Clamp(energy + amount, 0f, 100f);
	}

	public void motivationIncrease(float amount)
	{
		motivation = Mathf.Clamp(motivation + amount, 0f, 100f);
	}

	public void socialLifeIncrease(float amount)
	{
		social_life = Mathf.Clamp(social_life + amount, 0f, 100f);
	}

	/// <summary>
	/// Good comments on a video raise motivation, bad ones lower it.
	/// </summary>
	public void motivationAction(YoutuberMotivationLevels level)
	{
		motivationIncrease(level == YoutuberMotivationLevels.Good ? 10f : -10f);
	}

	public void IncreaseFriendLevelRelation(DAO.Friend_data fd, float amount, bool autoSave)
	{
		if (fd == null)
			return;
		FriendData.IncreaseLevel(fd, amount, autoSave);
	}

	/// <summary>
	/// Advances the needs and the running action by delta_days of game time.
	/// </summary>
	public void Update(float delta_days)
	{
		if (delta_days <= 0f)
			return;

		energy = Mathf.Clamp(energy + GetCurrentSpeedEnergy() * delta_days, 0f, 100f);
		hunger = Mathf.Clamp(hunger + GetCurrentSpeedFood() * delta_days, 0f, 100f);
		motivation = Mathf.Clamp(motivation + GetCurrentSpeedMoti() * delta_days, 0f, 100f);
		social_life = Mathf.Clamp(social_life + GetCurrentSpeedSocial() * delta_days, 0f, 100f);

		if (energy < kTiredEnergy && !tiredAlerted)
		{
			tiredAlerted = true;
			Engine.FireTiredAlert(GetID(), energy < 1f);
		}
		else if (energy >= kTiredEnergy)
		{
			tiredAlerted = false;
		}

		if (partyRemainingTime > 0f)
			partyRemainingTime = Mathf.Max(0f, partyRemainingTime - delta_days);

		if (action == YoutuberAction.Resting)
		{
			if (energy >= 100f)
			{
				action = YoutuberAction.Idle;
				Engine.FireRestingCompleted(GetID());
			}
		}
		else if (action == YoutuberAction.DoingJob || action == YoutuberAction.VideoOutside || action == YoutuberAction.Exam)
		{
			jobRemainingTime -= delta_days;
			if (jobRemainingTime <= 0f)
				FinishOutsideAction();
		}
		else if (action == YoutuberAction.Coursing)
		{
			if (Engine.Get().courses.Update(delta_days, energy, GetID()))
			{
				Engine.Get().courses.Save(GetID());
				action = YoutuberAction.Idle;
				Engine.Get().OnCourseComplete(GetID());
			}
		}
		else if (action == YoutuberAction.Studying)
		{
			studyTime += delta_days;
			ExamDAO.AddWeekHours(delta_days * 24f);
			if (studyTime >= kStudySessionDays)
			{
				CountStudySession();
				action = YoutuberAction.Idle;
				Engine.FireFriendComplete(GetID());
			}
		}
		else if (action == YoutuberAction.ChatingFriend)
		{
			if (friendChat != null)
				IncreaseFriendLevelRelation(friendChat, delta_days * 10f, false);
			if (social_life >= 100f)
			{
				action = YoutuberAction.Idle;
				Engine.FireFriendComplete(GetID());
			}
		}
	}

	/// <summary>
	/// One more study session for the next exam, this week and this month.
	/// </summary>
	static void CountStudySession()
	{
		DAO.Exam exam = ExamDAO.GetNext();
		if (exam == null)
			return;
		exam.Times_study_week++;
		ExamDAO.AddTimesMonth(1);
		ExamDAO.Save();
	}

	/// <summary>
	/// A job, an exam or a video outside has run its time: the job is paid, the exam is handed in,
	/// and the youtuber comes back home.
	/// </summary>
	void FinishOutsideAction()
	{
		jobRemainingTime = 0f;
		if (action == YoutuberAction.DoingJob && futureWork != null)
		{
			// A job without pay is studying away from home (the house door's study order).
			if (futureWork.awardMoney > 0f)
			{
				Engine.Get().AddMoney(futureWork.awardMoney);
				Engine.Get().numHoursWork += futureWork.time;
			}
			else
			{
				ExamDAO.AddWeekHours(futureWork.time);
				CountStudySession();
				Engine.Get().missions.SetProgressByObjective("mis_go_school", 1);
			}
			futureWork = null;
		}
		else if (action == YoutuberAction.Exam)
		{
			ExamDAO.ExamFinished(true);
		}
		action = YoutuberAction.Idle;
		Engine.Get().OnJobFinished(GetID());
	}

	#endregion

	#region Skills and experience

	public int GetLevel()
	{
		return mainLevel;
	}

	public long GetCurrentMainExp()
	{
		return data == null ? 0 : data.Main_exp;
	}

	public void AddMainExp(float exp)
	{
		if (data == null)
			return;
		int before = mainLevel;
		data.Main_exp += Mathf.RoundToInt(exp);
		UpdateYoutuberMainLevel(data);
		mainLevel = (int)data.Main_level;
		if (mainLevel > before)
		{
			// One talent point for each level gained.
			talentPoints += mainLevel - before;
			UIInfoLevelUp notice = Object.FindObjectOfType<UIInfoLevelUp>();
			if (notice != null)
				notice.OpenNotification();
		}
		Save();
	}

	/// <summary>
	/// A finished video of the player gives channel and main experience from its views and score.
	/// </summary>
	public void AddVideoExp(VideoMaker v)
	{
		long exp = (long)(v.data.Views / kViewsPerExp + v.getAbsoluteScore());
		incYoutuberChannelExperience(data, v.channelType, exp * (long)kViewsPerExp);
		AddMainExp(exp);
	}

	public void AddVideoSkills(VideoMaker v)
	{
		scripting += v.getSkillIncrementScripting();
		acting += v.getSkillIncrementActing();
		editing += v.getSkillIncrementEditing();
		sound += v.getSkillIncrementSound();
		effects += v.getSkillIncrementEffects();
		Save();
	}

	public void AwardCourseSkills(DAO.Course_state state)
	{
		DAO.Course c = Engine.Get().courses.GetCourse((Courses.CourseType)(int)state.Course_type);
		if (c == null)
			return;
		scripting += c.Script;
		acting += c.Interpret;
		editing += c.Edition;
		sound += c.Audio;
		effects += c.Effects;
		Save();
	}

	public bool spendTalent()
	{
		if (talentPoints <= 0)
			return false;
		talentPoints--;
		Save();
		return true;
	}

	public float getChannelExperience(ChannelDAO.ChannelType type)
	{
		return GetChannelExp(data, type);
	}

	public int getChannelLevel(ChannelDAO.ChannelType type)
	{
		return (int)getYoutuberChannelLevel(data, type);
	}

	/// <summary>
	/// Experience needed to reach a level: level 1 needs 0, level 2 needs 100, level 3 needs 250,
	/// and each level after that needs 50 more than the step before.
	/// </summary>
	public static int getExperienciePerLevel(int level)
	{
		if (level <= 1)
			return 0;
		return 25 * (level - 1) * (level + 2);
	}

	static int LevelFromExp(float exp)
	{
		int level = 1;
		while (getExperienciePerLevel(level + 1) <= exp)
			level++;
		return level;
	}

	static float GetChannelExp(DAO.Youtuber y, ChannelDAO.ChannelType type)
	{
		if (y == null)
			return 0f;
		switch (type)
		{
			case ChannelDAO.ChannelType.Gaming: return y.Exp_gaming;
			case ChannelDAO.ChannelType.Fashion: return y.Exp_fashion;
			case ChannelDAO.ChannelType.Life: return y.Exp_life;
			case ChannelDAO.ChannelType.Gastronomy: return y.Exp_gastronomy;
			default: return y.Exp_music;
		}
	}

	public static long getYoutuberChannelLevel(DAO.Youtuber y, ChannelDAO.ChannelType type)
	{
		return LevelFromExp(GetChannelExp(y, type));
	}

	/// <summary>
	/// Views of a channel's video turn into experience of that channel and of the youtuber.
	/// </summary>
	public static void incYoutuberChannelExperience(DAO.Youtuber y, ChannelDAO.ChannelType type, long views)
	{
		float exp = views / kViewsPerExp;
		switch (type)
		{
			case ChannelDAO.ChannelType.Gaming: y.Exp_gaming += exp; break;
			case ChannelDAO.ChannelType.Fashion: y.Exp_fashion += exp; break;
			case ChannelDAO.ChannelType.Life: y.Exp_life += exp; break;
			case ChannelDAO.ChannelType.Gastronomy: y.Exp_gastronomy += exp; break;
			default: y.Exp_music += exp; break;
		}
		if (y.Player_controlled != 0)
			y.Main_exp += (long)exp;
	}

	public static void UpdateYoutuberMainLevel(DAO.Youtuber y)
	{
		y.Main_level = LevelFromExp(y.Main_exp);
	}

	/// <summary>
	/// A rival's video trains it a little in every skill, more the higher its main level.
	/// </summary>
	public static void AddVideoSkillsIA(DAO.Youtuber y)
	{
		float inc = 0.05f * y.Main_level;
		y.Scripting += inc * Random.Range(0.5f, 1.5f);
		y.Acting += inc * Random.Range(0.5f, 1.5f);
		y.Editing += inc * Random.Range(0.5f, 1.5f);
		y.Sound += inc * Random.Range(0.5f, 1.5f);
		y.Effects += inc * Random.Range(0.5f, 1.5f);
	}

	#endregion

	static readonly string[] maleNames = { "Alex", "Marc", "Leo", "Hugo", "Dani", "Pablo", "Adrian", "Mario", "Sergio", "Ivan", "Oscar", "Victor", "Raul", "Jorge", "Diego", "Max", "Nico", "Bruno", "Eric", "Sam" };
	static readonly string[] femaleNames = { "Laura", "Marta", "Julia", "Alba", "Paula", "Sara", "Lucia", "Emma", "Nora", "Irene", "Clara", "Elena", "Ana", "Carla", "Noa", "Vera", "Lia", "Mia", "Eva", "Olivia" };
	static readonly string[] nickEnds = { "", "", "Gamer", "Play", "TV", "Pro", "XD", "Live", "99", "HD" };

	/// <summary>
	/// A first name for the sex, sometimes with a channel-style ending.
	/// </summary>
	public static string GetRandomName(AvatarData.ESex sex)
	{
		string[] names = sex == AvatarData.ESex.Female ? femaleNames : maleNames;
		return names[Random.Range(0, names.Length)] + nickEnds[Random.Range(0, nickEnds.Length)];
	}
}
