/*
 * Each test drives the real game objects by hand. It sets up a world through TestWorld, edits
 * engine or DAO data directly to cause a visit, then advances the game with EngineHost.RunUntil,
 * which returns false if its condition is still unmet after the given limit. The tests then assert
 * on the visitor's and the player's states. Clicks are typed as play lines: menu entries are
 * "btn#n" counted from one, while TestWorld.MenuEntry returns a zero-based index, or a negative
 * one when the entry is missing. Game.instance, Engine.Get() and the DAO records are shared global
 * state, so a test sees the changes it makes to them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	// The house's visitors (mom's pocket money, the lover, the technician, the archer
	// through the window) and the relations played with a visitor, through Game and typed lines.
	public class VisitorTests
	{
		/// <summary>
		/// Path of the circular menu's entry button; the lover tests click it to pick the talk
		/// entry, whose label sits under the same item template.
		/// </summary>
		const string Menu = "/UISpawner/circularMenu/itemTemplate(Clone)/btn";

		// A friend engaged and married (the wedding's raise), back home: the lover is found when
		// the house loads and comes in once the random gap of days has passed.
		static DAO.Friend_data LoverComes()
		{
			// The engine is kept so that it can be handed back to Game before the room is
			// reloaded.
			Engine e = TestWorld.ToHouse().GetEngine();
			// The first friend at plain Friend relation; if there is none, Find gives null and the
			// next line throws.
			DAO.Friend_data friend = FriendData.FindFriends().Find(f => f.Relation == (long)FriendData.EFriendRelation.Friend);
			// The relation is set before IncreaseRelation, which raises from the current value;
			// the lover tests expect Married after this step.
			friend.Relation = (long)FriendData.EFriendRelation.Engaged;
			FriendData.IncreaseRelation(friend);
			// Flagging loading and handing the engine back before Loader.LoadRoom reloads the
			// room, the same steps the shared-flat test uses to move house.
			Game.instance.loading = true;
			Game.currentEngine = e;
			Loader.LoadRoom();
			// Waits both for the load to finish and for the loading screen to close, so that later
			// waits don't count loading time.
			Assert.True(EngineHost.RunUntil(() => Game.instance.loaded && !UILoading.instance.IsShowing(), 1000), "never back home");
			// Assumes 1.3 days is past the drawn gap; a longer gap would make the next wait time
			// out.
			Engine.Get().current_day += 1.3f;
			Assert.True(EngineHost.RunUntil(() => Game.instance.loverReference != null, 300), "the lover never came");
			Assert.NotNull(Game.instance.loverReference.GetComponent<AI_Lover>());
			// The visitor must be the friend married above, matched by youtuber id.
			Assert.Equal(friend.Youtuber, Game.instance.loverReference.youtuberID);
			// Returns only once she is past entering, so callers can click her while she is
			// inside.
			Assert.True(EngineHost.RunUntil(() => Game.instance.loverReference.currentStateEnum != EPlayerStates.PS_EnterHouse, 300), "the lover never came in");
			return friend;
		}

		[Fact]
		public void AfterAGoodExamMarkMomComesCongratulatesAndGivesFifty()
		{
			Game game = TestWorld.ToHouse();
			// The next exam taken and marked 9, as the correction leaves it.
			DAO.Exam exam = ExamDAO.GetNext();
			// Marking the exam as done with mark 9 and saving it before SyncLastExamDone makes it
			// the last exam done, which mom reacts to.
			exam.Done = 1;
			exam.Mark = 9;
			exam.Save();
			ExamDAO.SyncLastExamDone();
			// Money before the visit: the gift must add exactly 50, e.g. 1000 becoming 1050, so
			// any other spending during the visit would fail the check.
			float money = game.GetEngine().Money;
			Assert.True(EngineHost.RunUntil(() => game.momReference.GetComponent<AI_Mom>() != null, 300), "mom never came");
			Assert.True(EngineHost.RunUntil(() => game.player[0].currentStateEnum == EPlayerStates.PS_Congratulate, 3000), "no congratulations");
			Assert.True(EngineHost.RunUntil(() => game.momReference.currentStateEnum == EPlayerStates.PS_ExitHouse, 3000), "mom never left");
			Assert.Equal(money + 50f, game.GetEngine().Money);
			// The last exam done is cleared, so the same mark is not rewarded twice.
			Assert.Null(ExamDAO.GetLastExamDone());
		}

		[Fact]
		public void InTheSharedFlatTheFlatmateComesInAfterTwoOrThreeDaysAndGoesAbout()
		{
			Engine e = TestWorld.ToHouse().GetEngine();
			// Moving to the shared flat, as the house-info screen moves.
			e.current_house = 1;
			Game.instance.loading = true;
			Game.currentEngine = e;
			Loader.LoadRoom();
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house1" && Game.instance.loaded && !UILoading.instance.IsShowing(), 1000), "never moved");
			// A few frames after moving in there is still no flatmate, so she doesn't arrive on
			// load.
			EngineHost.RunFrames(5);
			Assert.Null(Game.instance.companionReference);
			// Just over three days, so the upper end of the two-to-three-day gap is passed too.
			Engine.Get().current_day += 3.01f;
			Assert.True(EngineHost.RunUntil(() => Game.instance.companionReference != null, 300), "the flatmate never came");
			PlayerStateManager flatmate = Game.instance.companionReference;
			Assert.NotNull(flatmate.GetComponent<AI_Companion>());
			Assert.Equal(EPlayerStates.PS_EnterHouse, flatmate.currentStateEnum);
			// The flatmate carries the youtuber id of Narrativa's youtuber controller.
			Assert.Equal(Narrativa.GetYoutuberController().GetID(), flatmate.youtuberID);
			// In, she goes about the flat on her own (to a free computer or console, or a walk).
			Assert.True(EngineHost.RunUntil(() => flatmate.currentStateEnum == EPlayerStates.PS_Walk && (flatmate.currentAction == EPlayerActions.PA_Goto || flatmate.currentAction == EPlayerActions.PA_UseComputer || flatmate.currentAction == EPlayerActions.PA_UseConsole), 600), "she never went about");
		}

		[Fact]
		public void ThePaidRepairsTechnicianComesInThroughTheDoorOnceAndCannotBeClicked()
		{
			Game game = TestWorld.ToHouse();
			TComputer pc = game.tObjects.Find(o => o is TComputer) as TComputer;
			UnexpectedIntruders visitors = game.GetEngine().unexpectedIntruders;
			// Asking twice in a row: the second call returns false while the first technician is
			// on his way, so only one comes.
			Assert.True(visitors.MakeTechnicianAppearence(pc));
			Assert.False(visitors.MakeTechnicianAppearence(pc));
			Assert.True(EngineHost.RunUntil(() => game.friends.Exists(f => f != null && f.isTechnician), 60), "the technician never came");
			PlayerStateManager technician = game.friends.Find(f => f != null && f.isTechnician);
			Assert.NotNull(technician.GetComponent<AI_Technician>());
			Assert.Equal(EPlayerStates.PS_EnterHouse, technician.currentStateEnum);
			// IsThereIntruder reports him while he is inside.
			Assert.True(visitors.IsThereIntruder());
			TDoor door = game.tObjects.Find(o => o is TDoor) as TDoor;
			// He starts within a metre of the door's end point.
			Assert.True(Vector3.Distance(door.trEndPosition.position, technician.transform.position) < 1f);
			// Clicking his body opens no circular menu, since the menu's title never appears.
			TestWorld.Play("click " + TestWorld.BodyOf(technician));
			Assert.Null(EngineHost.Find("/UISpawner/circularMenu/labelTitle"));
		}

		[Fact]
		public void TheArcherClimbsInThroughTheWindowOnce()
		{
			Game game = TestWorld.ToHouse();
			TComputer pc = game.tObjects.Find(o => o is TComputer) as TComputer;
			UnexpectedIntruders visitors = game.GetEngine().unexpectedIntruders;
			Assert.True(visitors.MakeArrowAppearence(pc));
			// As with the technician, a second archer is refused while the first is under way.
			Assert.False(visitors.MakeArrowAppearence(pc));
			Assert.True(EngineHost.RunUntil(() => game.friends.Exists(f => f != null && f.isArrow), 60), "the archer never came");
			PlayerStateManager archer = game.friends.Find(f => f != null && f.isArrow);
			Assert.NotNull(archer.GetComponent<AI_Arrow>());
			TWindow window = game.tObjects.Find(o => o is TWindow) as TWindow;
			Assert.Equal(EPlayerStates.PS_ArrowIn, archer.currentStateEnum);
			// He starts within half a unit of the window's outer start point.
			Assert.True(Vector3.Distance(window.trStartOuter.position, archer.transform.position) < 0.5f);
			// In through the window, to its inner point, until the climb's clip has played.
			Assert.True(EngineHost.RunUntil(() => archer.currentStateEnum != EPlayerStates.PS_ArrowIn, 120), "never climbed in");
			// A much tighter tolerance at the end: the climb leaves him on the window's inner end
			// point.
			Assert.True(Vector3.Distance(window.trEndInner.position, archer.transform.position) < 0.05f);
		}

		[Fact]
		public void AHomePartyBringsTheInvitedFriendInAndSendsHerOffWhenItEnds()
		{
			Game game = TestWorld.ToHouse();
			Engine e = game.GetEngine();
			e.tutorial.istutorialActive = false;
			// A house party as the agenda makes one, with a friend invited and paid for.
			DAO.Friend_data friend = FriendData.FindFriends().Find(f => f.Relation == (long)FriendData.EFriendRelation.Friend);
			// Due 0.01 day from now, so the party comes round after a short run of frames.
			DAO.Event party = e.events.createEventInBD(EventDAO.GetEventData(8), e.current_day + 0.01f);
			// The guest list is a string that starts with the friend's youtuber id; the guest is
			// later found by that id.
			party.Friends_ids = friend.Youtuber + "_x_x";
			party.Payed = 1;
			party.Save();
			// At its hour the player dresses for it first, then invites.
			PlayerStateManager p = game.player[0];
			// At the party's hour the player first heads for the closet; the closet's party button
			// is what starts it.
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_ClosetUse, 600), "never went to dress");
			TestWorld.Play("click /CommonClon/UI/Closet/buttonParty");
			Assert.True(EngineHost.RunUntil(() => game.isParty && game.friends.Exists(f => f != null && f.youtuberID == friend.Youtuber), 300), "no guest came");
			PlayerStateManager guest = game.friends.Find(f => f != null && f.youtuberID == friend.Youtuber);
			Assert.NotNull(guest.GetComponent<AI_Party>());
			Assert.Equal(EPlayerStates.PS_EnterHouse, guest.currentStateEnum);
			// The party's remaining time is positive while it runs.
			Assert.True(e.youtuber.partyRemainingTime > 0f);
			// The party's hours run out: the guests are sent off through the door.
			e.youtuber.SetPartyRemainingTime(0.001f);
			Assert.True(EngineHost.RunUntil(() => !game.isParty, 300), "the party never ended");
			// A guest already removed also counts as gone.
			Assert.True(EngineHost.RunUntil(() => guest == null || guest.currentStateEnum == EPlayerStates.PS_ExitHouse, 600), "the guest never left");
		}

		[Fact]
		public void ACollaboratorSentOnACourseStudiesAtTheBookshelfByHimself()
		{
			// Hired (as asking a friend to collaborate does), in the third house with its two desks.
			PlayerStateManager collaborator = TestWorld.ToThirdHouseWithCollaborator();
			TestWorld.Play("click " + TestWorld.BodyOf(collaborator));
			// MenuEntry gives a zero-based index while btn# counts from one, hence n + 1;
			// buttonStart then confirms the course.
			int n = TestWorld.MenuEntry("_select_youtuber_course");
			Assert.True(n >= 0, "no course entry");
			TestWorld.Play("click btn#" + (n + 1), "click buttonStart", "wait");
			Assert.True(Engine.Get().courses.IsCourseActive(collaborator.youtuberID));
			// His AI takes him to the bookshelf, where the course's days go by.
			Assert.True(EngineHost.RunUntil(() => collaborator.currentStateEnum == EPlayerStates.PS_Study, 900), "he never studied");
			// Progress above zero shows the course's days are passing while he studies.
			Assert.True(EngineHost.RunUntil(() => Engine.Get().courses.GetActualProgress(collaborator.youtuberID) > 0f, 600), "the course never went on");
		}

		[Fact]
		public void AFriendInvitedFromHisProfileComesHomeAndIsSentOffFromHisMenu()
		{
			Game game = TestWorld.ToHouse();
			DAO.Friend_data friend = FriendData.FindFriends().Find(f => f.Relation == (long)FriendData.EFriendRelation.Friend);
			friend.Affinity = 100;
			// His profile's relation actions, as the friends list opens it.
			UIMyInfoScreen info = (UIMyInfoScreen)UIController.instance.popups[(int)UIController.EPopup.Stats];
			info.SetYoutuber(YoutuberDAO.GetYoutuberController((int)friend.Youtuber));
			UIController.instance.ShowScreen(UIController.EPopup.Stats);
			EngineHost.RunFrames(5);
			// The active blue button whose Text child reads the localised invite literal; First
			// throws if none matches.
			GameObject invite = info.relationInfo.buttonBlues.First(b => b.activeSelf && b.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text == LocaleManager.getLiteral("OA_InviteParty"));
			TestWorld.Play("click /CommonClon/UI/Stats/relation/" + invite.name);
			Assert.True(EngineHost.RunUntil(() => game.friends.Exists(f => f != null && f.youtuberID == friend.Youtuber), 300), "he never came");
			PlayerStateManager guest = game.friends.Find(f => f != null && f.youtuberID == friend.Youtuber);
			// An invited friend runs AI_IntruderPlay, unlike the party guest's AI_Party.
			Assert.NotNull(guest.GetComponent<AI_IntruderPlay>());
			Assert.True(EngineHost.RunUntil(() => guest.currentStateEnum != EPlayerStates.PS_EnterHouse, 600), "he never came in");
			// His menu's "get out".
			TestWorld.Play("click " + TestWorld.BodyOf(guest));
			// Found by literal key, since the entry's position in the menu isn't fixed.
			int n = TestWorld.MenuEntry("_get_out");
			Assert.True(n >= 0, "no get out");
			TestWorld.Play("click btn#" + (n + 1));
			Assert.True(EngineHost.RunUntil(() => guest == null || guest.currentStateEnum == EPlayerStates.PS_ExitHouse, 600), "he never left");
		}


		[Fact]
		public void ALoverVisitsAndATalkWithHerRaisesTheRelation()
		{
			DAO.Friend_data friend = LoverComes();
			// Level and affinity before the talk, to check that both rise.
			float level = friend.Level, affinity = friend.Affinity;
			TestWorld.Play("click " + TestWorld.BodyOf(Game.instance.loverReference));
			// The menu is the lover's, titled with her name, and its first entry is Talk.
			Assert.Equal(Game.instance.loverReference.youtuber.name, TestWorld.TextOf("/UISpawner/circularMenu/labelTitle"));
			Assert.Equal(LocaleManager.getLiteral("OA_Talk"), TestWorld.TextOf("/UISpawner/circularMenu/itemTemplate(Clone)/textFilter"));
			TestWorld.Play("click " + Menu);
			PlayerStateManager p = Game.instance.player[0];
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_Talk, 1000), "never talked");
			// She must answer with the talk state herself within a short limit after the player
			// starts.
			Assert.True(EngineHost.RunUntil(() => Game.instance.loverReference.currentStateEnum == EPlayerStates.PS_Talk, 60), "she never listened");
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_Idle, 300), "the talk never ended");
			Assert.True(friend.Level > level);
			Assert.True(friend.Affinity > affinity);
			// A successful talk leaves the marriage as it was.
			Assert.Equal((long)FriendData.EFriendRelation.Married, friend.Relation);
		}

		[Fact]
		public void AFlirtFromTheLoversMenuRunsWithHerAndRaisesTheRelation()
		{
			DAO.Friend_data friend = LoverComes();
			// Affinity is set high before the flirt, and only the level's rise is checked.
			friend.Affinity = 100;
			float level = friend.Level;
			// The second entry: flirt.
			TestWorld.Play("click " + TestWorld.BodyOf(Game.instance.loverReference), "click btn#2");
			PlayerStateManager p = Game.instance.player[0];
			// The click queues the flirt as the player's order; the states follow later.
			Assert.Equal(OrderActions.EOrderActions.OA_Flirt, p.currentOrder);
			Assert.True(EngineHost.RunUntil(() => Game.instance.loverReference.currentStateEnum == EPlayerStates.PS_Flirt, 1000), "she never flirted back");
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_Idle, 300), "the flirt never ended");
			Assert.True(friend.Level > level);
		}

		[Fact]
		public void BreakingUpFromTheLoversMenuEndsTheMarriageAndSheLeaves()
		{
			DAO.Friend_data friend = LoverComes();
			PlayerStateManager lover = Game.instance.loverReference;
			// The third entry: break up.
			TestWorld.Play("click " + TestWorld.BodyOf(lover), "click btn#3");
			// The third entry queues OA_BreakRel.
			Assert.Equal(OrderActions.EOrderActions.OA_BreakRel, Game.instance.player[0].currentOrder);
			Assert.True(EngineHost.RunUntil(() => Game.instance.player[0].currentStateEnum == EPlayerStates.PS_BreakRelation, 1000), "never broke up");
			Assert.True(EngineHost.RunUntil(() => friend.Relation != (long)FriendData.EFriendRelation.Married, 100), "still married");
			// The break-up state takes the relation a step down for each side that reads the
			// interaction while it lasts: more than friends, or friends.
			EngineHost.RunFrames(5);
			// The bounds are inclusive: either one or two steps down from Married passes.
			Assert.InRange(friend.Relation, (long)FriendData.EFriendRelation.Friend, (long)FriendData.EFriendRelation.More_than_friends);
			Assert.True(EngineHost.RunUntil(() => lover == null || lover.currentStateEnum == EPlayerStates.PS_ExitHouse, 600), "she never left");
		}

		[Fact]
		public void ATalkRefusedByALoverWithNoAffinityLeftBreaksTheMarriageAndSheLeaves()
		{
			DAO.Friend_data friend = LoverComes();
			// No affinity left makes her refuse the talk; the level is set so that its reset can
			// be checked below.
			friend.Affinity = 0;
			friend.Level = 50f;
			TestWorld.Play("click " + TestWorld.BodyOf(Game.instance.loverReference), "click " + Menu);
			PlayerStateManager lover = Game.instance.loverReference;
			Assert.True(EngineHost.RunUntil(() => friend.Relation != (long)FriendData.EFriendRelation.Married, 1000), "never answered");
			// One step down from Married.
			Assert.Equal((long)FriendData.EFriendRelation.More_than_friends, friend.Relation);
			// The level is reset to exactly 90% of GetNextLevel for the new relation, computed
			// after the change.
			Assert.Equal(FriendData.GetNextLevel(friend) * 0.9f, friend.Level);
			DAO.Friend_datas saved = new DAO.Friend_datas();
			// Read back from the friend_data table by youtuber, so the new relation must be saved
			// and not only held in memory; saved[0] assumes the row exists.
			saved.GetBySqlStatement("select * from friend_data where youtuber={0}", (int)friend.Youtuber);
			Assert.Equal((long)FriendData.EFriendRelation.More_than_friends, saved[0].Relation);
			// Not married any more, she goes out through the door.
			Assert.True(EngineHost.RunUntil(() => lover == null || lover.currentStateEnum == EPlayerStates.PS_ExitHouse, 600), "she never left");
		}
	}
}
