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
			// An exam not gone to is marked -99.
			exam.Done = 0;
			Assert.Equal(-99f, ExamDAO.GetMark(exam));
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
			TestWorld.ToMainMenu();
			TestWorld.ClearSaves();
			TestWorld.Play("click buttonNew", "wait 100", "click /UICCMain/uiEditor/buttonNext", "click trait2",
				"click /UICCMain/uiPersonality/buttonNext", "click /UICCMain/uiChannels/buttonNext",
				"type inputText Ana", "type inputChannelName Ana Tube", "click /UICCMain/uiName/buttonNext");
			Assert.True(EngineHost.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "habitacio_marc_house0", 1000), "the house never came");
			Assert.True(EngineHost.RunUntil(() => Game.instance.loaded && !Game.instance.loading, 2000), "the house never loaded");
			return Game.instance.GetEngine();
		}

		[Fact]
		public void J35_TheFirstLessonIsPlayedWithTypedLinesAndTheVideoLessonFollows()
		{
			Engine e = ToHouse();
			TutorialManager tutorial = e.tutorial;
			UITutorial ui = UIController.instance.tutorial;
			Assert.True(tutorial.IsActive<TutorialStateMove>());
			// The old me welcomes the player by name.
			Assert.True(EngineHost.RunUntil(() => ui.popup.activeInHierarchy, 100), "the welcome never showed");
			Assert.Equal("Hi, Ana! I am you, some years from now. I have come back to help you become a great youtuber.", TestWorld.TextOf(UI + "tutorial/popup/text"));
			TestWorld.Play("click " + UI + "tutorial/popup/buttonOk", "wait 20");
			// The lesson's four objectives, in the tooltip's box.
			Assert.True(EngineHost.RunUntil(() => ui.tooltips[0].activeInHierarchy, 100), "the lesson's tooltip never showed");
			Assert.Equal(4, System.Linq.Enumerable.Count(ui.boxObjectsContainer[0].GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.name == "objective0(Clone)"));

			// The door's entries wait for their own lessons: its menu offers nothing now.
			TestWorld.Play("click door");
			Assert.Equal("Door", TestWorld.TextOf("/UISpawner/circularMenu/labelTitle"));
			Assert.Null(EngineHost.Find("/UISpawner/circularMenu/itemTemplate(Clone)"));
			TestWorld.Play("click /UISpawner/circularMenu/buttonCancel");

			// Pan, rotate and zoom the camera, and walk to a point of the floor.
			TestWorld.Play("key W", "key Q", "key Plus", "click floor");
			Assert.True(EngineHost.RunUntil(() => tutorial.IsActive<TutorialStateVideo>(), 300), "the first lesson never ended");
			Assert.Equal("0", e.savegameData.Tutorial);
			Assert.True(EngineHost.RunUntil(() => ui.popup.activeInHierarchy, 100), "the video lesson never showed");
			Assert.Equal(LocaleManager.getLiteral("tutorial_introduction_creation"), TestWorld.TextOf(UI + "tutorial/popup/text"));
		}
	}
}
