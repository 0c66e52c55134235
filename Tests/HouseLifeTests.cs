using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	// The house's closet, bookshelf, armchair and the things the mother cleans,
	// played with the program's input lines in a new game's first house.
	public class HouseLifeTests
	{
		const string Menu = "/UISpawner/circularMenu/itemTemplate(Clone)/btn";

		// Lets frames pass as a player waits, the hand on the mouse (the game pauses itself after a
		// minute without movement), until done.
		static bool WaitFor(System.Func<bool> done, int frames)
		{
			for (int i = 0; i < frames && !done(); i += 30) TestWorld.Play("wait 30");
			return done();
		}

		static DAO.Avatar_piece Torso(int youtuber)
		{
			return AvataDataDAO.GetAvatarPieces(youtuber).Find(p => p.Enum_type == (int)PieceData.Type.torso);
		}

		// Opens the closet from the mirror's menu, as the player does, and goes to the torsos.
		static PlayerStateManager OpenCloset(Game game)
		{
			TestWorld.Play("click closet");
			Assert.Equal("Mirror", TestWorld.TextOf("/UISpawner/circularMenu/labelTitle"));
			TestWorld.Play("click " + Menu);
			PlayerStateManager p = game.player[0];
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_ClosetUse, 300), "never reached the closet");
			Assert.True(UIController.instance.popups[(int)UIController.EPopup.Closet].gameObject.activeSelf);
			TestWorld.Play("click section1");
			return p;
		}

		[Fact]
		public void ADressedPieceIsWornAndKeptInTheSave()
		{
			Game game = TestWorld.ToHouse();
			int me = game.GetEngine().youtuber.GetID();
			// A bought shirt, as a delivered box leaves it.
			ClothDAO.AddPurchaseCloth(29);
			PlayerStateManager p = OpenCloset(game);
			Assert.Equal(0, Torso(me).Type);
			// The shirt is the second torso; its hover names it.
			UICCEditorBox shirt = UIController.instance.popups[(int)UIController.EPopup.Closet].GetComponentsInChildren<UICCEditorBox>()[1];
			Assert.Equal("Shirt", shirt.hover.labelName.text);
			// The pointer over it (the scene's trigger calls the box) previews its formal code.
			shirt.onMouseEnter();
			Assert.Equal("1", TestWorld.TextOf("dresscodeTotal0"));
			Assert.Equal("(+1)", TestWorld.TextOf("dresscodeSum0"));
			TestWorld.Play("click /CommonClon/UI/Closet/content/closetItem(Clone)#2", "wait 5");
			Assert.Equal(1, game.GetEngine().youtuber.avatar.pieces.Find(x => x.Enum_type == (int)PieceData.Type.torso).Type);
			Assert.Equal(0, Torso(me).Type);
			TestWorld.Play("click buttonAccept", "wait 5");
			Assert.Equal(1, Torso(me).Type);
			Assert.Equal(1, p.customizer.GetCurrentAvatar().pieces.Find(x => x.Enum_type == (int)PieceData.Type.torso).Type);
			Assert.Contains(ClothDAO.GetClothEquipped(game.GetEngine().youtuber), c => c.Id == 29);
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_Idle, 100), "still at the closet");
			Assert.False(UIController.instance.popups[(int)UIController.EPopup.Closet].gameObject.activeSelf);
		}

		[Fact]
		public void ClosingTheClosetPutsTheOldClothesBack()
		{
			Game game = TestWorld.ToHouse();
			int me = game.GetEngine().youtuber.GetID();
			ClothDAO.AddPurchaseCloth(29);
			OpenCloset(game);
			TestWorld.Play("click /CommonClon/UI/Closet/content/closetItem(Clone)#2", "wait 5", "click buttonClose", "wait 5");
			Assert.Equal(0, Torso(me).Type);
			Assert.Equal(0, game.GetEngine().youtuber.avatar.pieces.Find(x => x.Enum_type == (int)PieceData.Type.torso).Type);
		}
	

		// Clicks the bookshelf and picks the entry with the given text (its button, as the n-th
		// button of that name shown).
		static void OrderAtBookshelf(string entry)
		{
			TestWorld.Play("click bookshelf");
			Assert.Equal("Bookshelf", TestWorld.TextOf("/UISpawner/circularMenu/labelTitle"));
			System.Collections.Generic.List<GameObject> buttons = EngineHost.AllObjects().Where(o => o.name == "btn" && o.activeInHierarchy).ToList();
			int n = buttons.FindIndex(b => b.transform.parent.Find("textFilter").GetComponent<UnityEngine.UI.Text>().text == entry);
			Assert.True(n >= 0, entry + " is not offered");
			TestWorld.Play("click btn#" + (n + 1));
		}

		// The course's box over the character names it while it runs; at its end the results show
		// the skills it gave, and their button completes it.
		[Fact]
		public void ABoughtCourseIsStudiedAtTheBookshelfThroughTheDaysAndItsResultsCompleteIt()
		{
			Game game = TestWorld.ToHouse();
			Engine e = game.GetEngine();
			int me = e.youtuber.GetID();
			// A popup that an earlier game left open in the interface (which outlives the games)
			// would hide the course's box.
			UIController.instance.HideAllPopups();
			OrderAtBookshelf("Start a course");
			float money = e.Money;
			TestWorld.Play("click buttonStart", "wait");
			PlayerStateManager p = game.player[0];
			Assert.True(e.Money < money, "money " + money + " queue " + p.actionQueue.Count + " " + e.courses.IsCourseActive(me));
			Assert.Equal(OrderActions.EOrderActions.OA_Course, p.currentOrder);
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_Study, 300), "never reached the bookshelf");
			Assert.True(EngineHost.RunUntil(() => p.youtuber.action == YoutuberController.YoutuberAction.Coursing, 300), "never started the course");
			UIBoxCourseStatus box = Object.FindObjectOfType<UIBoxCourseStatus>();
			Assert.True(WaitFor(() => box.thisCanvas.enabled, 60), "the course's box never showed");
			Assert.Equal("Scriptwriting, basic", TestWorld.TextOf("/UISpawner/uiBoxCourseStatus/nameText"));
			// Ten seconds of a three-day course.
			EngineHost.RunFrames(300);
			float progress = e.courses.GetActualProgress(me);
			Assert.InRange(progress, 0.001f, 0.01f);
			// The last moment of its days: the course ends, the character leaves the shelf and
			// the progress is in the save.
			DAO.Course_state state = e.courses.course_statesDAO[0];
			DAO.Course course = e.courses.GetCourse((Courses.CourseType)state.Course_type);
			float scripting = e.youtuber.scripting;
			state.Progress = course.Days - 0.0001f;
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_Idle, 300), "never left the bookshelf");
			Assert.Equal(YoutuberController.YoutuberAction.Idle, p.youtuber.action);
			DAO.Course_states saved = new DAO.Course_states();
			saved.GetBySqlStatement("select * from course_state where id_savegame={0};", Engine.GetSavegame());
			Assert.True(saved[0].Progress >= 3f);

			UICourseResult results = (UICourseResult)UIController.instance.popups[(int)UIController.EPopup.CourseResults];
			Assert.True(WaitFor(() => results.gameObject.activeInHierarchy, 300), "the results never showed");
			Assert.True(WaitFor(() => !box.thisCanvas.enabled, 30), "the course's box stayed over the results");
			Assert.Equal("Scriptwriting, basic", TestWorld.TextOf("/CommonClon/UI/CourseResults/titulo"));
			Assert.Equal("Basic", TestWorld.TextOf("/CommonClon/UI/CourseResults/labelStars"));
			Assert.Equal(scripting + course.Script, e.youtuber.scripting, 3);
			Assert.True(e.courses.IsCourseActive(me));
			// Its button comes once the bars have filled.
			Assert.True(WaitFor(() => results.goButton.activeInHierarchy, 300), "the button never came");
			TestWorld.Play("click /CommonClon/UI/CourseResults/buttonClose", "wait 30");
			Assert.False(results.gameObject.activeInHierarchy);
			Assert.True(e.courses.HasCourse((Courses.CourseType)state.Course_type, me));
			Assert.False(e.courses.IsCourseActive(me));
			Assert.Equal("Course finished!", TestWorld.TextOf("/UISpawner/labelComplete"));
		}

		[Fact]
		public void StudyingAtTheBookshelfCountsForTheExamAndTooLittleFailsIt()
		{
			Game game = TestWorld.ToHouse();
			Engine e = game.GetEngine();
			PlayerStateManager p = game.player[0];
			OrderAtBookshelf("Study");
			Assert.True(EngineHost.RunUntil(() => p.youtuber.action == YoutuberController.YoutuberAction.Studying, 300), "never studied");
			// A session is two hours of the clock.
			Assert.True(WaitFor(() => p.currentStateEnum == EPlayerStates.PS_Idle, 2000), "never ended the session");
			Assert.Equal(1, ExamDAO.GetNext().Times_study_week);
			OrderAtBookshelf("Exam info");
			Assert.Equal("1", TestWorld.TextOf("labelWeek"));
			TestWorld.Play("click /CommonClon/UI/ExamPreview/buttonClose");

			// The exam's day, past the tutorial: the character goes out to it and comes back with
			// a mark.
			e.tutorial.istutorialActive = false;
			e.current_day = (float)ExamDAO.GetNext().Day - 0.05f;
			Assert.True(WaitFor(() => p.youtuber.action == YoutuberController.YoutuberAction.Exam, 3000), "never went to the exam");
			Assert.True(WaitFor(() => UIController.instance.popMarkExam.gameObject.activeSelf, 4000), "no mark");
			Assert.Equal(LocaleManager.getLiteral("_mark_fail"), UIController.instance.popMarkExam.labelMarktext.text);
		}

		[Fact]
		public void TwentyHoursOfStudyInAWeekAreEnough()
		{
			Game game = TestWorld.ToHouse();
			PlayerStateManager p = game.player[0];
			ExamDAO.GetNext().Hours_study_week = 20f;
			OrderAtBookshelf("Study");
			EngineHost.RunFrames(5);
			Assert.True(UIController.instance.popRival.gameObject.activeSelf);
			Assert.Equal(LocaleManager.getLiteral("_study_maxed_title"), UIController.instance.popRival.textTitle.text);
			Assert.Null(p.currentOrderQueue);
			Assert.NotEqual(EPlayerStates.PS_Study, p.currentStateEnum);
		}

		[Fact]
		public void TheArmchairSeatsTheCharacterUntilAnotherOrder()
		{
			Game game = TestWorld.ToHouse();
			PlayerStateManager p = game.player[0];
			TMovieSeat seat = GameObject.Find("armchair").GetComponent<TMovieSeat>();
			TestWorld.Play("click armchair");
			Assert.Equal("Cinema seat", TestWorld.TextOf("/UISpawner/circularMenu/labelTitle"));
			TestWorld.Play("click " + Menu);
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_Butaca, 300), "never sat");
			Assert.True(seat.isBeingUsed);
			// The bed's order gets the character up.
			TestWorld.Play("click bed", "click " + Menu);
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_BedUse, 600), "never got up");
			Assert.False(seat.isBeingUsed);
			// Taken by someone else, it turns the character away and stays taken.
			seat.isBeingUsed = true;
			TestWorld.Play("click armchair", "click " + Menu);
			Assert.True(EngineHost.RunUntil(() => p.previousStateEnum == EPlayerStates.PS_Butaca, 600), "never tried the seat");
			Assert.True(seat.isBeingUsed);
		}

		[Fact]
		public void MomCleansTheHouseOneThingAfterAnother()
		{
			Game game = TestWorld.ToHouse();
			PlayerStateManager mom = game.momReference;
			Assert.True(EngineHost.RunUntil(() => mom.currentStateEnum == EPlayerStates.PS_Clean, 1000), "mom never cleaned");
			TObject first = mom.currentObject;
			Assert.IsType<TCleanable>(first);
			Assert.True(WaitFor(() => mom.currentStateEnum == EPlayerStates.PS_Clean && mom.currentObject != first, 3000), "mom never cleaned another thing");
		}
	}
}
