/*
 * Plays the house scenes frame by frame through EngineHost and drives them with TestWorld.Play
 * lines such as "click name", "key K" and "wait N". The tests then read back engine values, player
 * and animator states, and UI text. Each test enters through TestWorld.ToHouse. The static helpers
 * either click through the circular menu to queue an order, or load another house by setting
 * current_house and calling Loader.LoadRoom. Every wait goes through RunUntil with a frame limit,
 * so a state that is never reached fails its assertion instead of stalling the run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	// The house, entered as the program enters it (a new game from the menu through
	// character creation), and played through Game with the program's input lines.
	public class HouseTests
	{
		/// <summary>
		/// The button of the circular menu's first item, which is the entry the tests pick after
		/// clicking an object.
		/// </summary>
		const string Menu = "/UISpawner/circularMenu/itemTemplate(Clone)/btn";

		[Fact]
		public void TheClockRunsStopsOnPauseAndANewMonthChargesTheExpenses()
		{
			Engine e = TestWorld.ToHouse().GetEngine();
			Assert.Equal("habitacio_marc_house0", SceneManager.GetActiveScene().name);
			float day = e.current_day;
			// The 300 frames are the ten seconds; 10 of the day's 600 seconds is about 0.0167 of a
			// day, which the range brackets.
			EngineHost.RunFrames(300);
			// Ten seconds of a day of ten minutes.
			Assert.InRange(e.current_day - day, 0.015f, 0.018f);
			// Escape opens the options screen, which stops the clock until it is closed.
			TestWorld.Play("key Escape");
			Assert.True(e.game_paused);
			day = e.current_day;
			EngineHost.RunFrames(30);
			// Thirty frames with the options screen open leave the day exactly unchanged.
			Assert.Equal(day, e.current_day);
			TestWorld.Play("click buttonClose");
			Assert.False(e.game_paused);

			// The last hour of a week, then of a month.
			e.current_day = 6.99f;
			// 0.01 of a day is six seconds of play, which fits well within the 600 frames allowed.
			Assert.True(EngineHost.RunUntil(() => e.current_day >= 7f, 600));
			int month = LocaleManager.getDateTime(e.current_day).Month;
			float end = e.current_day;
			while (LocaleManager.getDateTime(end + 1f).Month == month) end += 1f;
			// Steps one day at a time to the month's last day, then sets the clock to that day's
			// last hundredth so the month changes within the frame limit. For example, if day 30
			// is the month's last, the clock is set to 30.99.
			e.current_day = Mathf.Floor(end) + 0.99f;
			// Money and expenses are read before the change, so the month's charge is the only
			// drop expected.
			float money = e.Money, expenses = new WeeklyExpenses().GetMonthlyExpenses();
			Assert.True(EngineHost.RunUntil(() => LocaleManager.getDateTime(e.current_day).Month != month, 600));
			Assert.Equal(money - expenses, e.Money);
		}

		// Clicks the bed and picks its one entry, rest.
		static PlayerStateManager OrderRest(Game game)
		{
			// The title confirms that the bed's menu opened before its entry is clicked; player[0]
			// is the character who receives the order.
			TestWorld.Play("click bed");
			Assert.Equal("Bed", TestWorld.TextOf("/UISpawner/circularMenu/labelTitle"));
			TestWorld.Play("click " + Menu);
			return game.player[0];
		}

		[Fact]
		public void TheBedsMenuPutsTheOrderInTheQueueAndTheCharacterWalksToTheBed()
		{
			PlayerStateManager p = OrderRest(TestWorld.ToHouse());
			Assert.Equal(OrderActions.EOrderActions.OA_Rest, p.currentOrder);
			// Right after the click, the order sits alone in the queue and the character is
			// already walking.
			Assert.Single(p.actionQueue);
			Assert.Equal(EPlayerStates.PS_Walk, p.currentStateEnum);
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_BedUse, 300), "never reached the bed");
			// Arrival is checked against the bed's trStart point, within a distance of 0.05.
			Assert.True(Vector3.Distance(GameObject.Find("bed").GetComponent<TBed>().trStart.position, p.transform.position) < 0.05f);
		}

		[Fact]
		public void SleepingRestoresEnergyWhileTheClockRunsFast()
		{
			Game game = TestWorld.ToHouse();
			// Energy is lowered to 50 so the rest has something to restore.
			game.GetEngine().youtuber.energy = 50f;
			PlayerStateManager p = OrderRest(game);
			Assert.True(EngineHost.RunUntil(() => p.youtuber.action == YoutuberController.YoutuberAction.Resting, 600), "never slept");
			// The day is read once sleep has begun, so the gain counts only the time spent
			// sleeping.
			float day = game.GetEngine().current_day;
			// Up to 20000 frames are allowed for the whole sleep.
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_Idle, 20000), "never woke");
			Assert.True(p.youtuber.energy > 99f);
			Assert.True(game.GetEngine().current_day - day > 0.1f);
		}

		[Fact]
		public void TheKeysMoveRotateAndZoomTheCamera()
		{
			CameraMove camera = TestWorld.ToHouse().cameras.mainCamera.GetComponent<CameraMove>();
			Vector3 target = camera.target.position;
			// W moves the camera target forward along z, Q turns the view, and Minus zooms out;
			// the distance is read after ten more frames.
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
		public void MomLivesInTheFirstHouseAndComesToScoldForTooFewStudyHours()
		{
			Game game = TestWorld.ToHouse();
			Assert.NotNull(game.momReference.GetComponent<AI_MomInHouse>());
			// With no study hours counted, the weekly-pay visit is expected to end in a scolding.
			AI_Mom.numHoursStudy = 0;
			Assert.True(game.GetEngine().unexpectedIntruders.MakeMomAppearence(AI_Mom.WhatToDo.WEEKLY_PAY));
			// Arrival is detected by an AI_Mom component appearing on momReference.
			Assert.True(EngineHost.RunUntil(() => game.momReference.GetComponent<AI_Mom>() != null, 300), "mom never came");
			Assert.True(EngineHost.RunUntil(() => game.player[0].currentStateEnum == EPlayerStates.PS_Bronca, 3000), "no scolding");
			// Both characters must be in PS_Bronca at the same time.
			Assert.Equal(EPlayerStates.PS_Bronca, game.momReference.currentStateEnum);
		}
	
		[Fact]
		public void TheNextHouseIsComparedAndMovedToForItsPrice()
		{
			Engine e = TestWorld.ToHouse().GetEngine();
			// Completes the narrative step for changing house so the move is allowed, then adds
			// exactly moneyReq[1].
			e.narrativa.DEBUG_CompletarPaso(Narrativa.EPaso.Casa1_Cambiar);
			e.AddMoney(HouseData.moneyReq[1]);
			// What the door's "house info" entry opens.
			UIController.instance.ShowScreen(UIController.EPopup.InfoHouse);
			Assert.Equal("Shared flat", TestWorld.TextOf("titleCasa_der"));
			// The right-hand panel shows the next house, with its rent formatted as money.
			Assert.Equal("$80.00", TestWorld.TextOf("precioAlq_der"));
			float money = e.Money;
			TestWorld.Play("click move_button");
			// Allows up to 1000 frames for the new scene to load and for Game to report it as
			// loaded.
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house1" && Game.instance.loaded, 1000), "never moved");
			Assert.Equal(1, Engine.Get().current_house);
			Assert.Equal(Loader.Escenario.Casa2, Loader.ActualScene);
			// The move charges moneyReq[1], the same amount that was added above.
			Assert.Equal(money - HouseData.moneyReq[1], Engine.Get().Money);
		}
	
		[Fact]
		public void AHiredFriendWorksInTheBiggerHouseAndIsPaidMonthly()
		{
			Engine e = TestWorld.ToHouse().GetEngine();
			// Hired, the friend becomes a collaborator, who works in the third house.
			DAO.Friend_data friend = TestWorld.HireAndMoveToThirdHouse(e);
			// The friend becomes player[1] and is driven by AI_Colaborator.
			Assert.Equal(2, Game.instance.player.Length);
			Assert.NotNull(Game.instance.player[1].GetComponent<AI_Colaborator>());
			Assert.True(Engine.Get().collaborators.IsCollaborator((int)friend.Youtuber));

			// The engine is read again through Engine.Get after the move, as the helpers here do
			// after every scene load.
			e = Engine.Get();
			int month = LocaleManager.getDateTime(e.current_day).Month;
			float end = e.current_day;
			while (LocaleManager.getDateTime(end + 1f).Month == month) end += 1f;
			// As in the clock test, the clock is put at the last hundredth of the month's last
			// day.
			e.current_day = Mathf.Floor(end) + 0.99f;
			// Adds money before the rent and salary are charged.
			e.AddMoney(10000f);
			float money = e.Money, salary = e.collaborators.GetCollaboratorSalary((int)friend.Youtuber);
			Assert.True(salary > 0f);
			// Monthly expenses in the third house are its rent, alquiler[2], plus the one salary,
			// compared to two decimals.
			Assert.Equal(HouseData.alquiler[2] + salary, new WeeklyExpenses().GetMonthlyExpenses(), 2);
			Assert.True(EngineHost.RunUntil(() => LocaleManager.getDateTime(e.current_day).Month != month, 600));
			// The month's rent and salary go (the new day may take its own spending too).
			Assert.True(e.Money <= money - HouseData.alquiler[2] - salary + 0.01f);
		}

		// A new game moved to another house, as the house-info screen moves, with the tutorial
		// behind it.
		static Engine ToHouse(int number)
		{
			Engine e = TestWorld.ToHouse().GetEngine();
			// Marks Game as loading and hands it this engine before LoadRoom loads the room for
			// current_house.
			e.current_house = number;
			Game.instance.loading = true;
			Game.currentEngine = e;
			Loader.LoadRoom();
			// The scene name is built from the house number (1 gives habitacio_marc_house1), and
			// the loading screen must also be gone.
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house" + number && Game.instance.loaded && !UILoading.instance.IsShowing(), 1000), "never moved");
			TestWorld.Play("wait");
			// The tutorial is switched off on the engine read after the load.
			Engine.Get().tutorial.istutorialActive = false;
			return Engine.Get();
		}

		// Clicks the fridge, picks eat and waits for the food screen.
		static PlayerStateManager OrderEat()
		{
			TestWorld.Play("click freezer");
			Assert.Equal("Fridge", TestWorld.TextOf("/UISpawner/circularMenu/labelTitle"));
			TestWorld.Play("click " + Menu);
			PlayerStateManager p = Game.instance.player[0];
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_UseFreezer, 300), "never reached the fridge");
			return p;
		}

		/// <summary>
		/// The quantity in the save's owned row for that food.
		/// </summary>
		static long Owned(FoodData.TYPE type) { return FoodDAO.GetOwned(type).Quantity; }

		[Fact]
		public void EatingASandwichFromTheFridgeUsesOneUpFillsHungerAndEndsIdle()
		{
			Engine e = ToHouse(1);
			// Adds two sandwiches through FoodDAO instead of through the shop.
			FoodDAO.AddPurchaseFood(FoodDAO.GetFood(FoodData.TYPE.SANDWICH), 2);
			e.youtuber.hunger = 30f;
			PlayerStateManager p = OrderEat();
			// Water (free), coffee (none) and sandwich (two).
			Assert.Equal("2/10", TestWorld.TextOf("num#3"));
			// The sandwich count drops to 1 on the click itself, before the eating animation
			// plays.
			TestWorld.Play("click buttonEat#3");
			Assert.Equal(1, Owned(FoodData.TYPE.SANDWICH));
			Assert.True(EngineHost.RunUntil(() => p.root_animator_player.GetCurrentAnimatorStateInfo(0).IsName("anim_nevera_eat_idle"), 100), "never ate at the fridge");
			// The visit ends with no order left and the character idle.
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_Idle && p.currentOrder == OrderActions.EOrderActions.OA_None, 600), "never done eating");
			// Forty for the sandwich, less what the minutes at the fridge used.
			Assert.InRange(e.youtuber.hunger, 68f, 70f);
			Assert.True(p.root_animator_player.GetCurrentAnimatorStateInfo(0).IsTag("idle"));
		}

		[Fact]
		public void AFoodNoLongerOwnedCannotBeEatenAndClosingTheScreenEndsTheVisit()
		{
			Engine e = ToHouse(1);
			e.youtuber.hunger = 30f;
			PlayerStateManager p = OrderEat();
			Assert.Equal("0/10", TestWorld.TextOf("num#3"));
			// With none owned, the click and 150 frames leave hunger at 30 or below and the count
			// at 0, never negative.
			TestWorld.Play("click buttonEat#3", "wait 150");
			Assert.True(e.youtuber.hunger <= 30f);
			Assert.Equal(0, Owned(FoodData.TYPE.SANDWICH));
			// The numbered match of buttonClose under Food closes the food screen.
			TestWorld.Play("click Food/buttonClose#1");
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_Idle && p.currentOrder == OrderActions.EOrderActions.OA_None, 300), "never left the fridge");
		}

		[Fact]
		public void InTheFirstHouseTheFridgeFeedsWithoutAScreenAndTheCharacterGoesBackToIdle()
		{
			Engine e = TestWorld.ToHouse().GetEngine();
			// With the tutorial off and hunger at 20, two clicks (the object, then its entry) make
			// the character eat directly.
			e.tutorial.istutorialActive = false;
			e.youtuber.hunger = 20f;
			TestWorld.Play("click freezer", "click " + Menu);
			PlayerStateManager p = Game.instance.player[0];
			Assert.True(EngineHost.RunUntil(() => p.root_animator_player.GetCurrentAnimatorStateInfo(0).IsName("anim_nevera_eat_idle"), 600), "never reached the fridge");
			Assert.True(EngineHost.RunUntil(() => p.currentOrder == OrderActions.EOrderActions.OA_None && p.currentStateEnum == EPlayerStates.PS_Idle, 900), "never done eating");
			// Eating here raises hunger from 20 to above 99.
			Assert.True(e.youtuber.hunger > 99f);
		}
		[Fact]
		public void GoingUpTheStairsShowsTheUpperFloorAndComingDownHidesIt()
		{
			// House 4 has an upper floor, and its renderer starts hidden.
			ToHouse(4);
			PlayerStateManager p = Game.instance.player[0];
			Renderer upper = GameObject.Find("floorUpper").GetComponentInChildren<Renderer>();
			Assert.False(upper.enabled);
			TestWorld.Play("click stairs");
			// The stairs' single entry names the direction the character can go.
			Assert.Equal("Go upstairs", TestWorld.TextOf("/UISpawner/circularMenu/itemTemplate(Clone)/textFilter"));
			TestWorld.Play("click " + Menu);
			// Leaving the stairs' top trigger puts the character, and the view, on the upper floor.
			Assert.True(EngineHost.RunUntil(() => Game.instance.currentActiveFloor == 1, 600), "never went up");
			// Both Game's active floor and the character's own floor become 1.
			Assert.Equal(1, p.currentFloor);
			// The landing lies above a height of 2.9.
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_Idle && p.transform.position.y > 2.9f, 300), "never reached the landing");
			Assert.True(upper.enabled);
			// Up there, the upper floor's renderer and collider are both enabled.
			Assert.True(GameObject.Find("floorUpper").GetComponent<Collider>().enabled);

			TestWorld.Play("click stairs");
			Assert.Equal("Go downstairs", TestWorld.TextOf("/UISpawner/circularMenu/itemTemplate(Clone)/textFilter"));
			TestWorld.Play("click " + Menu);
			Assert.True(EngineHost.RunUntil(() => p.currentFloor == 0 && Game.instance.currentActiveFloor == 0, 600), "never came down");
			// Two extra frames pass before the renderer is checked as hidden again.
			EngineHost.RunFrames(2);
			Assert.False(upper.enabled);
		}
	}
}
