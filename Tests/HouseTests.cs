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
			// Back through the main menu: a new game the first time (through character creation),
			// then Continue, which loads the newest save, so the save slots do not fill up.
			TestWorld.ToMainMenu();
			if (SqliteDatabase.getSavegamesList().Count > 0)
				TestWorld.Play("click buttonContinue");
			else
			{
				TestWorld.Play("click buttonNew", "wait 100", "click /UICCMain/uiEditor/buttonNext", "click trait2",
					"click /UICCMain/uiPersonality/buttonNext", "click /UICCMain/uiChannels/buttonNext",
					"type inputText Ana", "click /UICCMain/uiName/buttonNext");
			}
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house0", 1000), "the house never came");
			Assert.True(EngineHost.RunUntil(() => Game.instance.loaded && !UILoading.instance.IsShowing(), 1000), "the house never loaded");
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
			e.pause();
			day = e.current_day;
			EngineHost.RunFrames(30);
			Assert.Equal(day, e.current_day);
			e.resume();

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

		[Fact]
		public void J8_J9_TheBedsMenuOrdersASleepThatRestsAndSpeedsTheClock()
		{
			Game game = ToHouse();
			PlayerStateManager p = game.player[0];
			p.youtuber.energy = 50f;
			TestWorld.Play("click bed");
			Assert.Equal("Bed", TestWorld.TextOf("/UISpawner/circularMenu/labelTitle"));
			TestWorld.Play("click " + Menu);
			Assert.Equal(OrderActions.EOrderActions.OA_Rest, p.currentOrder);
			Assert.Equal(EPlayerStates.PS_Walk, p.currentStateEnum);
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_BedUse, 300), "never reached the bed");
			Assert.True(EngineHost.RunUntil(() => p.youtuber.action == YoutuberController.YoutuberAction.Resting, 300), "never slept");
			float day = game.GetEngine().current_day;
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_Idle, 20000), "never woke");
			Assert.True(p.youtuber.energy > 99f);
			Assert.True(game.GetEngine().current_day - day > 0.1f);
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
	}
}
