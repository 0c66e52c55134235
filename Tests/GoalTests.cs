using UnityEngine;
using Xunit;

namespace Tests
{
	// Missions, life objectives, courses and exams, work and the opening tutorial on a new game,
	// through the engine's subsystems as the house calls them. There is no house here: Game's
	// handlers of the engine's events, which walk the house's player, are off, and a house that
	// another test left loading is taken as loaded.
	public class GoalTests : System.IDisposable
	{
		Engine engine;
		bool loading;

		public GoalTests()
		{
			engine = TestWorld.NewGame();
			Game.instance.enabled = false;
			loading = Game.instance.loading;
			Game.instance.loading = false;
		}

		public void Dispose()
		{
			Game.instance.loading = loading;
			Game.instance.enabled = true;
			Loader.ActualScene = Loader.Escenario.Unknown;
			TestWorld.EndGame();
		}

		[Fact]
		public void MissionAndLifeObjectiveAreCompletedAndClaimed()
		{
			UISpawner.static_labelComplete = TestWorld.Make<UnityEngine.UI.Text>();
			engine.missions.ReloadMissions();
			DAO.Mission mission = engine.missions.activeMission;
			DAO.Mission_data data = new DAO.Mission_data(mission.Id_mission);
			MissionDAO.SetProgressByObjective(data.Objective, (int)data.Milestone);
			Assert.True(MissionDAO.CheckIfCompleted((int)mission.Id));
			Assert.Equal(1, new DAO.Mission(mission.Id).Completed);
			Assert.Equal(LocaleManager.getLiteral("_mission_completed"), UISpawner.static_labelComplete.text);

			// The second perk's objective: the cash box reaches its first milestone.
			engine.youtuber.perks = (YoutuberDAO.Perks)2;
			engine.lifeObjectives.Init();
			engine.lifeObjectives.SetValueObjective(LifeObjectivesDAO.OBJ_CAJA, 600f);
			Assert.Equal(1f, engine.lifeObjectives.GetObjectivePercentage(LifeObjectivesDAO.OBJ_CAJA));
		}

		[Fact]
		public void CourseIsStudiedToItsEndAndTheExamIsMarked()
		{
			// The exams are kept in the first house; the new game schedules the first one.
			Loader.ActualScene = Loader.Escenario.Casa1;
			ExamDAO.ScheduleNewExam(engine, engine.current_day);
			YoutuberController me = engine.youtuber;
			engine.courses.ReUpdate();
			engine.courses.StartCourse(engine.courses.GetCourse(Courses.CourseType.NarrationScript_bas));
			// The courses screen looks up the other courses; the active one stays.
			Assert.Null(engine.courses.GetCourseState(Courses.CourseType.Interpret_bas, me.GetID()));
			Assert.False(engine.courses.HasCourse(Courses.CourseType.Interpret_bas, me.GetID()));
			Assert.True(engine.courses.IsCourseActive(me.GetID()));
			me.JumpState(YoutuberController.YoutuberAction.Coursing);
			for (int i = 0; i < 100 && me.action == YoutuberController.YoutuberAction.Coursing; i++)
			{
				me.Sleep(100f);
				me.Update(0.1f);
			}
			Assert.Equal(YoutuberController.YoutuberAction.Idle, me.action);
			Assert.True(engine.courses.GetActualProgress(me.GetID()) >= 1f);
			engine.courses.CompleteCourse(me.GetID());
			Assert.True(engine.courses.HasCourse(Courses.CourseType.NarrationScript_bas, me.GetID()));

			// Five study sessions before the exam, then the exam is taken and marked.
			ExamDAO.Init();
			for (int i = 0; i < 5; i++)
			{
				me.JumpState(YoutuberController.YoutuberAction.Studying);
				me.Update(0.5f);
			}
			Assert.Equal(5, ExamDAO.GetNext().Times_study_month);
			DAO.Exam exam = ExamDAO.GetNext();
			ExamDAO.ExamFinished(true);
			float mark = ExamDAO.GetMark(exam);
			Assert.InRange(mark, 3f, 5f);
			// An exam not gone to is marked -99, and the next one comes a month after it.
			ExamDAO.ScheduleNewExam(engine, engine.current_day);
			DAO.Exam missed = ExamDAO.GetNext();
			missed.Done = 0;
			Assert.Equal(-99f, ExamDAO.GetMark(missed));
			missed.Mark = -99;
			missed.Save();
			ExamDAO.ScheduleNewExam(engine, engine.current_day);
			Assert.True(ExamDAO.GetNext().Day > missed.Day);
		}

		// The cash box's every tier claimed: the objectives are all done and the percentage reads.
		[Fact]
		public void EveryTierOfTheCashBoxIsClaimed()
		{
			engine.youtuber.perks = (YoutuberDAO.Perks)2;
			engine.lifeObjectives.Init();
			foreach (float milestone in new[] { 500f, 5000f, 50000f })
			{
				engine.lifeObjectives.SetValueObjective(LifeObjectivesDAO.OBJ_CAJA, milestone);
				Assert.Equal(1f, engine.lifeObjectives.GetObjectivePercentage(LifeObjectivesDAO.OBJ_CAJA));
				// What ClaimReward stores: the tier's row is complete.
				DAO.Life_objective_count count = engine.lifeObjectives.GetObjectiveCount(LifeObjectivesDAO.OBJ_CAJA);
				count.Complete = 1;
				count.Save();
				engine.lifeObjectives.RechargeMyData();
			}
			Assert.True(engine.lifeObjectives.CheckAllObjectivesCompleted());
			Assert.Equal(0f, engine.lifeObjectives.GetObjectivePercentage(LifeObjectivesDAO.OBJ_CAJA));
		}

		[Fact]
		public void DaysWorkIsDoneAndPaid()
		{
			WorkData.Work[] jobs = engine.jobs.GetDailyJobs();
			Assert.Equal(WorkData.MaxJobsPerDay, jobs.Length);
			Assert.All(jobs, j => Assert.Equal(0, j.scenary));
			float money = engine.Money;
			YoutuberController me = engine.youtuber;
			me.SetFutureWork(jobs[0]);
			me.SetJobRemainningTime(jobs[0].time / 24f);
			me.JumpState(YoutuberController.YoutuberAction.DoingJob);
			me.Update(jobs[0].time / 24f + 0.01f);
			Assert.Equal(money + jobs[0].awardMoney, engine.Money, 2);
			Assert.Equal(YoutuberController.YoutuberAction.Idle, me.action);
		}

		[Fact]
		public void NewsWaitForTheTutorialsEndAndOneAtATimeWaitsToBeShown()
		{
			SystemNotifications news = engine.notifications;
			SystemNotifications.NotificationType type = SystemNotifications.NotificationType.News;
			engine.tutorial.istutorialActive = true;
			news.addMessage(type, "dropped", null, 0);
			Assert.Equal(0, news.GetNumMessages(type));
			engine.tutorial.istutorialActive = false;
			news.addMessage(type, "first", null, 0);
			news.addMessage(type, "second", null, 0);
			Assert.Equal(2, news.GetNumMessages(type));
			// The first is shown for three seconds, the same meanwhile; the second never waited.
			Assert.Equal("first", news.getMessage(type).text);
			Assert.Equal("first", news.getMessage(type).text);
			Assert.Empty(news.system_messages[type.ToString()]);
		}

		[Fact]
		public void OpeningLessonsRunInOrderAndASaveThatFinishedThemKeepsTheTutorialOff()
		{
			TutorialManager tutorial = engine.tutorial;
			Assert.Equal(new[] { typeof(TutorialStateMove), typeof(TutorialStateVideo), typeof(TutorialStateEstudiar), typeof(TutorialStateTienda) }, tutorial.tutorialsStart.ConvertAll(t => t.GetType()));
			Assert.Equal(string.Empty, engine.savegameData.Tutorial);

			// The save records the last lesson finished; the fourth ends the opening lessons.
			engine.savegameData.Tutorial = "3";
			tutorial.Init();
			Assert.False(tutorial.istutorialActive);
			Assert.True(tutorial.IsCompleted<TutorialStateEstudiar>());
			tutorial.CompleteObjective(TutorialState.EObjective.MuevePersonaje);
			Assert.Null(tutorial.actualTutorial);
		}
	}

	// The tutorial, the narrative and its mini stories, and the notices, in the house entered as
	// the program enters it (a new game from the menu through character creation), played with
	// the program's input lines.
	public class GoalHouseTests
	{
		const string UI = "/CommonClon/UI/";

		static Engine ToHouse()
		{
			TestWorld.ToHouse();
			return Game.instance.GetEngine();
		}

		[Fact]
		public void TheFirstLessonIsPlayedWithTypedLinesAndTheVideoLessonFollows()
		{
			Engine e = ToHouse();
			TutorialManager tutorial = e.tutorial;
			UITutorial ui = UIController.instance.tutorial;
			Assert.True(tutorial.IsActive<TutorialStateMove>());
			// The old me welcomes the player by name.
			Assert.True(EngineHost.RunUntil(() => tutorial.actualTutorial != null && tutorial.actualTutorial.actualStep != null && ui.popup.activeInHierarchy, 100), "the welcome never showed");
			Assert.Equal("Hi, Ana! I am you, some years from now. I have come back to help you become a great youtuber.", TestWorld.TextOf(UI + "tutorial/popup/text"));
			TestWorld.Play("click " + UI + "tutorial/popup/buttonOk", "wait 20");
			// The lesson's four objectives, in the tooltip's box.
			Assert.True(EngineHost.RunUntil(() => ui.tooltips[0].activeInHierarchy, 100), "the lesson's tooltip never showed");
			Assert.Equal(4, System.Linq.Enumerable.Count(ui.boxObjectsContainer[0].GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.name == "objective0(Clone)"));

			// The door's and the fridge's entries wait for their own lessons: their menus offer nothing now.
			foreach (string furniture in new[] { "door", "freezer" })
			{
				TestWorld.Play("click " + furniture);
				Assert.NotNull(EngineHost.Find("/UISpawner/circularMenu/labelTitle"));
				Assert.Null(EngineHost.Find("/UISpawner/circularMenu/itemTemplate(Clone)"));
				TestWorld.Play("click /UISpawner/circularMenu/buttonCancel");
			}

			// Pan, rotate and zoom the camera, and walk to a point of the floor.
			TestWorld.Play("key W", "key Q", "key Plus", "click floor");
			Assert.True(EngineHost.RunUntil(() => tutorial.IsActive<TutorialStateVideo>(), 300), "the first lesson never ended");
			Assert.Equal("0", e.savegameData.Tutorial);
			Assert.True(EngineHost.RunUntil(() => ui.popup.activeInHierarchy, 100), "the video lesson never showed");
			Assert.Equal(LocaleManager.getLiteral("tutorial_introduction_creation"), TestWorld.TextOf(UI + "tutorial/popup/text"));
			TestWorld.Play("wait 1");
		}

		[Fact]
		public void TheOldMeHasAFaceOfItsOwnAndAMiniStoryIsOfferedAndPaidAsAnswered()
		{
			Engine e = ToHouse();
			// The old me is the player some years on: the player's name and sex, a face of its own.
			YoutuberController oldMe = Narrativa.GetOldMeController();
			Assert.Equal("Ana", oldMe.data.Name);
			Assert.Equal(e.youtuber.data.Sex, oldMe.data.Sex);
			Assert.NotEqual(Game.instance.youtubeGen.getYoutuberFileName(e.youtuber.data), Game.instance.youtubeGen.getYoutuberFileName(oldMe.data));
			Sprite face = null;
			UIController.instance.GetOldMeFace((s, d) => face = s);
			Assert.True(EngineHost.RunUntil(() => face != null, 100), "the old me's face never came");

			// Mini stories wait for the end of the tutorial and for the story's first commission.
			UIGenericPopupMiniHistoria story = UIController.instance.popMiniHistoria;
			e.miniHistorias.CheckKeyPoint(MiniHistorias.KeyPoint.PublicarVideo);
			Assert.False(story.isVisible);
			e.tutorial.istutorialActive = false;
			e.miniHistorias.CheckKeyPoint(MiniHistorias.KeyPoint.PublicarVideo);
			Assert.False(story.isVisible);
			e.narrativa.DEBUG_CompletarPaso(Narrativa.EPaso.Casa1_Encargo);

			// Publishing a video offers the story; accepting it pays and tells what it changed.
			float money = e.Money;
			e.miniHistorias.CheckKeyPoint(MiniHistorias.KeyPoint.PublicarVideo);
			Assert.True(story.isVisible);
			Assert.Equal(LocaleManager.getLiteral("minihistoria_pregunta_1"), story.pregunta.text);
			TestWorld.Play("click " + UI + "popMiniHistoria/question/buttonOk");
			Assert.Equal(money + 50f, e.Money);
			Assert.True(story.panelAnswer.activeSelf);
			Assert.Equal(LocaleManager.getLiteral("minihistoria_positive_1"), story.respuesta.text);
			Assert.Equal(LocaleManager.formatMoneyShort(50), story.cambios[0].text);
			TestWorld.Play("click " + UI + "popMiniHistoria/answer/buttonExit");
			Assert.True(EngineHost.RunUntil(() => !story.gameObject.activeSelf, 60), "the story never closed");
			// The story just told is not told again at the next video.
			e.miniHistorias.CheckKeyPoint(MiniHistorias.KeyPoint.PublicarVideo);
			Assert.False(story.isVisible);
			// Told again and declined, it pays its other side.
			money = e.Money;
			e.miniHistorias.GenerateNewMiniHistory(new DAO.Mini_historia(1));
			Assert.True(story.isVisible);
			TestWorld.Play("click " + UI + "popMiniHistoria/question/buttonCancel");
			Assert.Equal(money, e.Money);
			Assert.Equal(LocaleManager.getLiteral("minihistoria_negative_1"), story.respuesta.text);
			TestWorld.Play("click " + UI + "popMiniHistoria/answer/buttonExit");
		}

		[Fact]
		public void ACommissionIsCompletedByItsVideoAndNarrativeObjectivesFollowTheSteps()
		{
			Engine e = ToHouse();
			// A friend's commission: a video of a game, by a date.
			Story story = StoryFactory.createStory(new DAO.Story_data(1));
			story.AcceptStory();
			Assert.Contains(story, StoryFactory.activeStories);
			Assert.NotEqual(StoreDAO.PuchaseState.NotOwned, GamingGamesOwnedDAO.isGameOwned((int)story.data.Param1));
			TestWorld.Play("click " + UI + "lifeObjectives/tab1");
			Assert.NotEmpty(story.GetBrief());
			Assert.Equal(story.GetBrief(), TestWorld.TextOf(UI + "lifeObjectives/row0/title"));

			// The video it asks for, published, completes it.
			DAO.Video video = new DAO.Video();
			video.Id_savegame = Engine.GetSavegame();
			video.Extra_id = story.data.Param1;
			video.Video_type = story.data.Param2;
			video.Status = (long)DAO.Video.ePublishStatus.published;
			video.Publish_date = e.current_day;
			video.Save();
			StoryFactory.CheckStories();
			Assert.DoesNotContain(story, StoryFactory.activeStories);
			Assert.Equal(1, new DAO.Story(story.data.Id).Complete);

			// A narrative objective is listed from its step's start to its end.
			TestWorld.Play("click " + UI + "lifeObjectives/tab0");
			Assert.Null(EngineHost.Find(UI + "lifeObjectives/row0"));
			e.narrativa.DEBUG_CompletarPaso(Narrativa.EPaso.Casa1_Congreso);
			TestWorld.Play("click " + UI + "lifeObjectives/tab0");
			Assert.Equal(LocaleManager.getLiteral("Casa1Congreso_title"), TestWorld.TextOf(UI + "lifeObjectives/row0/title"));
			e.narrativa.DEBUG_CompletarPaso(Narrativa.EPaso.Casa1_CongresoFin);
			TestWorld.Play("click " + UI + "lifeObjectives/tab0");
			Assert.Equal(LocaleManager.getLiteral("Casa1ompartirPiso_title"), TestWorld.TextOf(UI + "lifeObjectives/row0/title"));
			Assert.Null(EngineHost.Find(UI + "lifeObjectives/row1"));
		}

		// An accepted commission is looked at in its details, which are closed: it stays.
		[Fact]
		public void AnAcceptedCommissionStaysWhenLookedAt()
		{
			ToHouse();
			Story story = StoryFactory.createStory(new DAO.Story_data(1));
			story.AcceptStory();
			TestWorld.Play("click " + UI + "lifeObjectives/tab1", "click " + UI + "lifeObjectives/row0/buttonPlus");
			Assert.Equal(story.data.Id, StoryFactory.activeStories[0].data.Id);
			TestWorld.Play("click " + UI + "missionBrief/buttonClose");
			Assert.Contains(StoryFactory.activeStories, s => s.data.Id == story.data.Id);
			Assert.Single(StoryDAO.GetAllStories());
		}

		// The go-school mission is completed by the door's study, once over, and claimed.
		[Fact]
		public void TheGoSchoolMissionIsCompletedByAStudyAndClaimed()
		{
			Engine e = PhoneTests.ToHouse();
			// The mission the new game drew is done with, and the go-school one is the active one.
			MissionDAO.SetCompleted((int)e.missions.activeMission.Id);
			MissionDAO.SetClaimed((int)e.missions.activeMission.Id);
			DAO.Mission_datas school = new DAO.Mission_datas();
			school.GetBySqlStatement("SELECT * FROM mission_data WHERE objective = {0}", MissionDAO.MIS_GO_SCHOOL);
			DAO.Mission mission = MissionDAO.CreateMissionFromData(school[0]);
			e.missions.ReloadMissions();
			TestWorld.Play("click door", "click /UISpawner/circularMenu/itemTemplate(Clone)/btn");
			Assert.True(PhoneTests.Until(() => new DAO.Mission(mission.Id).Completed == 1, 4500), "the study never completed the mission");
			TestWorld.Play("click " + UI + "lifeObjectives/tab2", "click " + UI + "lifeObjectives/row0/buttonReward");
			Assert.Equal(1, new DAO.Mission(mission.Id).Claimed);
		}

		[Fact]
		public void PopupsShowOneAtATimeAndAMarketOfferIsAnsweredOrLetPass()
		{
			ToHouse();
			UIController ui = UIController.instance;
			ui.ShowGenericPopupHomo("first", "one", null);
			ui.ShowGenericPopupHomo("second", "two", null);
			Assert.Equal("first", ui.popHomo.textTitle.text);
			Assert.True(ui.IsPopupQueued(UIGenericPopup.EType.HOMO));
			// Closing one shows the next.
			TestWorld.Play("click " + UI + "popHomo/buttonOk");
			Assert.True(ui.popHomo.isVisible);
			Assert.Equal("second", ui.popHomo.textTitle.text);
			Assert.False(ui.IsTherePopupOrQueue() && ui.IsPopupQueued(UIGenericPopup.EType.HOMO));
			TestWorld.Play("click " + UI + "popHomo/buttonOk");
			Assert.True(EngineHost.RunUntil(() => !ui.popHomo.gameObject.activeSelf, 60), "the popup never closed");

			// An offer with the seller's face and the price on its accept button.
			bool? answer = null;
			ui.ShowGenericPopupSuperBiYoutuber("offer", "mission", "message", "$100", null, Narrativa.GetOldMeController(), ok => answer = ok);
			Assert.True(EngineHost.RunUntil(() => ui.popMarketBi.isVisible, 100), "the offer never showed");
			Assert.Equal("$100", TestWorld.TextOf(UI + "popMarketBi/buttonOk/label"));
			Assert.NotNull(ui.popMarketBi.image.sprite);
			TestWorld.Play("click " + UI + "popMarketBi/buttonOk");
			Assert.True(answer);
			// One let pass declines itself.
			answer = null;
			ui.ShowGenericPopupSuperBiYoutuber("offer", "mission", "message", "$100", null, Narrativa.GetOldMeController(), ok => answer = ok);
			Assert.True(EngineHost.RunUntil(() => answer != null, 600), "the offer never went");
			Assert.False(answer);
			// The player's hand moves after the wait, or the next house would start paused (UIRec).
			TestWorld.Play("wait 1");
		}
	}
}
