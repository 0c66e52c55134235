using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	// J7-J13: the house, entered as the program enters it (a new game from the menu through
	// character creation), and played through Game with the program's input lines.
	public class HouseTests
	{
		const string Menu = "/UISpawner/circularMenu/itemTemplate(Clone)/btn";

		static Game ToHouse()
		{
			// Back through the main menu to a new game through character creation.
			TestWorld.ToMainMenu();
			TestWorld.ClearSaves();
			TestWorld.Play("click buttonNew", "wait 100", "click /UICCMain/uiEditor/buttonNext", "click trait2",
				"click /UICCMain/uiPersonality/buttonNext", "click /UICCMain/uiChannels/buttonNext",
				"type inputText Ana", "type inputChannelName Ana Tube", "click /UICCMain/uiName/buttonNext");
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house0", 1000), "the house never came");
			Assert.True(EngineHost.RunUntil(() => Game.instance.loaded && !UILoading.instance.IsShowing(), 1000), "the house never loaded");
			// The frame after, loading tells it has completed (the computer then closes any menu).
			TestWorld.Play("wait");
			return Game.instance;
		}

		[Fact]
		public void J7_TheClockRunsStopsOnPauseAndANewMonthChargesTheExpenses()
		{
			Engine e = ToHouse().GetEngine();
			Assert.Equal("habitacio_marc_house0", SceneManager.GetActiveScene().name);
			float day = e.current_day;
			EngineHost.RunFrames(300);
			// Ten seconds of a day of ten minutes.
			Assert.InRange(e.current_day - day, 0.015f, 0.018f);
			// Escape opens the options screen, which stops the clock until it is closed.
			TestWorld.Play("key Escape");
			Assert.True(e.game_paused);
			day = e.current_day;
			EngineHost.RunFrames(30);
			Assert.Equal(day, e.current_day);
			TestWorld.Play("click buttonClose");
			Assert.False(e.game_paused);

			// The last hour of a week, then of a month.
			e.current_day = 6.99f;
			Assert.True(EngineHost.RunUntil(() => e.current_day >= 7f, 600));
			int month = LocaleManager.getDateTime(e.current_day).Month;
			float end = e.current_day;
			while (LocaleManager.getDateTime(end + 1f).Month == month) end += 1f;
			e.current_day = Mathf.Floor(end) + 0.99f;
			float money = e.Money, expenses = new WeeklyExpenses().GetMonthlyExpenses();
			Assert.True(EngineHost.RunUntil(() => LocaleManager.getDateTime(e.current_day).Month != month, 600));
			Assert.Equal(money - expenses, e.Money);
		}

		// Clicks the bed and picks its one entry, rest.
		static PlayerStateManager OrderRest(Game game)
		{
			TestWorld.Play("click bed");
			Assert.Equal("Bed", TestWorld.TextOf("/UISpawner/circularMenu/labelTitle"));
			TestWorld.Play("click " + Menu);
			return game.player[0];
		}

		[Fact]
		public void J8_TheBedsMenuPutsTheOrderInTheQueueAndTheCharacterWalksToTheBed()
		{
			PlayerStateManager p = OrderRest(ToHouse());
			Assert.Equal(OrderActions.EOrderActions.OA_Rest, p.currentOrder);
			Assert.Single(p.actionQueue);
			Assert.Equal(EPlayerStates.PS_Walk, p.currentStateEnum);
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_BedUse, 300), "never reached the bed");
			Assert.True(Vector3.Distance(GameObject.Find("bed").GetComponent<TBed>().trStart.position, p.transform.position) < 0.05f);
		}

		[Fact]
		public void J9_SleepingRestoresEnergyWhileTheClockRunsFast()
		{
			Game game = ToHouse();
			game.GetEngine().youtuber.energy = 50f;
			PlayerStateManager p = OrderRest(game);
			Assert.True(EngineHost.RunUntil(() => p.youtuber.action == YoutuberController.YoutuberAction.Resting, 600), "never slept");
			float day = game.GetEngine().current_day;
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_Idle, 20000), "never woke");
			Assert.True(p.youtuber.energy > 99f);
			Assert.True(game.GetEngine().current_day - day > 0.1f);
		}

		[Fact]
		public void J10_TheKeysMoveRotateAndZoomTheCamera()
		{
			CameraMove camera = ToHouse().cameras.mainCamera.GetComponent<CameraMove>();
			Vector3 target = camera.target.position;
			TestWorld.Play("key W");
			Assert.True(camera.target.position.z > target.z);
			float angle = camera.transform.eulerAngles.y;
			TestWorld.Play("key Q");
			Assert.NotEqual(angle, camera.transform.eulerAngles.y);
			float distance = camera.currentDistance;
			TestWorld.Play("key Minus", "wait 10");
			Assert.True(camera.currentDistance > distance);
		}

		[Fact]
		public void J12_MomLivesInTheFirstHouseAndComesToScoldForTooFewStudyHours()
		{
			Game game = ToHouse();
			Assert.NotNull(game.momReference.GetComponent<AI_MomInHouse>());
			AI_Mom.numHoursStudy = 0;
			Assert.True(game.GetEngine().unexpectedIntruders.MakeMomAppearence(AI_Mom.WhatToDo.WEEKLY_PAY));
			Assert.True(EngineHost.RunUntil(() => game.momReference.GetComponent<AI_Mom>() != null, 300), "mom never came");
			Assert.True(EngineHost.RunUntil(() => game.player[0].currentStateEnum == EPlayerStates.PS_Bronca, 3000), "no scolding");
			Assert.Equal(EPlayerStates.PS_Bronca, game.momReference.currentStateEnum);
		}
	
		[Fact]
		public void J11_TheNextHouseIsComparedAndMovedToForItsPrice()
		{
			Engine e = ToHouse().GetEngine();
			e.narrativa.DEBUG_CompletarPaso(Narrativa.EPaso.Casa1_Cambiar);
			e.AddMoney(HouseData.moneyReq[1]);
			// What the door's "house info" entry opens.
			UIController.instance.ShowScreen(UIController.EPopup.InfoHouse);
			Assert.Equal("Shared flat", TestWorld.TextOf("titleCasa_der"));
			Assert.Equal("$80.00", TestWorld.TextOf("precioAlq_der"));
			float money = e.Money;
			TestWorld.Play("click move_button");
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house1" && Game.instance.loaded, 1000), "never moved");
			Assert.Equal(1, Engine.Get().current_house);
			Assert.Equal(Loader.Escenario.Casa2, Loader.ActualScene);
			Assert.Equal(money - HouseData.moneyReq[1], Engine.Get().Money);
		}
	
		[Fact]
		public void J13_AHiredFriendWorksInTheBiggerHouseAndIsPaidMonthly()
		{
			Engine e = ToHouse().GetEngine();
			// Hiring, as asking a friend to collaborate does: the friend becomes a collaborator.
			DAO.Friend_data friend = FriendData.FindFriends().Find(f => f.Relation == (long)FriendData.EFriendRelation.Friend);
			FriendData.IncreaseRelation(friend, false);
			// Moving to the third house (two desks), as the house-info screen moves.
			e.current_house = 2;
			Game.instance.loading = true;
			Game.currentEngine = e;
			Loader.LoadRoom();
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house2" && Game.instance.loaded, 1000), "never moved");
			Assert.Equal(2, Game.instance.player.Length);
			Assert.NotNull(Game.instance.player[1].GetComponent<AI_Colaborator>());
			Assert.True(Engine.Get().collaborators.IsCollaborator((int)friend.Youtuber));

			e = Engine.Get();
			int month = LocaleManager.getDateTime(e.current_day).Month;
			float end = e.current_day;
			while (LocaleManager.getDateTime(end + 1f).Month == month) end += 1f;
			e.current_day = Mathf.Floor(end) + 0.99f;
			e.AddMoney(10000f);
			float money = e.Money, salary = e.collaborators.GetCollaboratorSalary((int)friend.Youtuber);
			Assert.True(salary > 0f);
			Assert.Equal(HouseData.alquiler[2] + salary, new WeeklyExpenses().GetMonthlyExpenses(), 2);
			Assert.True(EngineHost.RunUntil(() => LocaleManager.getDateTime(e.current_day).Month != month, 600));
			// The month's rent and salary go (the new day may take its own spending too).
			Assert.True(e.Money <= money - HouseData.alquiler[2] - salary + 0.01f);
		}
	}
}
