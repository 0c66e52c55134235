/*
 * A Unity UI row that shows one agenda entry (date, message, colour, icon) and, for event and exam
 * rows, an expandable detail panel. Init fills everything from an Agenda record by branching on
 * its row type. For events it also loads the event record and its event data, which Update,
 * toggleDetail, toggleAssistEvent and the friend handlers all read afterwards, so Init must run
 * before any of them. Invited friends live in the event's '_'-separated Friends_ids string, where
 * an entry containing "x" is an empty slot. buttonFriendClicked records which slot is being
 * filled, and buttonAddFriendClicked writes the chosen friend into it and saves.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using DAO;

public class UIMobileAgendaBox : MonoBehaviour {

	/// <summary>
	/// Guards the one-time hiding of the detail panels on the first Init.
	/// </summary>
	private bool initialized = false;
	/// <summary>
	/// Agenda row from the last Init; while it is null, Update and toggleDetail do nothing.
	/// </summary>
	private Agenda entry;

	public UIMobileEventFriends eventFriendsScreen;

	public Color ExamColor;
	public Color NewConsoleColor;
	public Color NewGameColor;
	public Color EventColor;
	public Color MissionColor;
	public Color NewEventColor;
	public Color AssistEventColor;
	public Color NotAssistEventColor;

	public Text dayText;
	public Text monthText;
	public Text message;
	public Text second_line_message;
	public Image backgroundImage;
	public Image icon;
	public Button detailButton;
	public Image detailButtonImage;
	public Sprite detailButtonPlus;
	public Sprite detailButtonLess;

	[Header("Event")]
	public Sprite[] eventImages;

	public GameObject eventDetails;

	public GameObject eventRewardsAlone;
	public GameObject eventRewardsWithRequeriments;

	public Toggle eventAssistToggle;
	public Toggle eventNotAssistToggle;

	public Sprite [] relationIcons;

	public Text [] hoverRelations;
	public GameObject friendsBox;
	public Button friend1Button;
	public Button friend2Button;
	public Button friend3Button;	
	public Image friend1Relation;
	public Image friend2Relation;
	public Image friend3Relation;

	public GameObject friendsGObject;
	public Transform friendsparent;
	public List<Image> avatarFriend;
	public List<Text> plusFriends;

	public Text durationText;
	public Text costText;
	public Text dressCodeText;
	public Text dressCodeText2;
	public Image dressCodeImage;
	public Image dressCodeImage2;

	public Sprite[] dressCodes;
	public Sprite[] dressColors;

	public Button buyButton;

	[Header("Exam")]
	public GameObject topExam;
	public Image[] topExamLevel;

	public GameObject examDetails;

	public Text examWeek;
	public Text examMonth;
	public Slider examSlider;

	/// <summary>
	/// Set only by Init for event rows; Update returns early while it is null.
	/// </summary>
	private DAO.Event eventReference;
	private Event_data evRef;
	private EventDAO.EType type;
	private Exam examReference;
	/// <summary>
	/// Friend slot index passed to buttonFriendClicked, later used by buttonAddFriendClicked to
	/// place the chosen friend.
	/// </summary>
	private int buttonFriend;
	/// <summary>
	/// Cost text colour captured in Init and restored whenever the player can afford the event.
	/// </summary>
	private Color originalEventColorCost;

	/// <summary>
	/// False while Init is building the row, so toggleAssistEvent ignores calls until Init has
	/// finished.
	/// </summary>
	private bool initToggles = false;
	/// <summary>
	/// Seconds left before Update rechecks affordability; starts at 0, so the first check runs
	/// after the first frame.
	/// </summary>
	private float timeCount;

	private void Update() {

		if (Game.instance.loading || eventReference == null || entry == null) {
			return;
		}

		// Throttles the money check to about once per second. Outside the tutorial and
		// post-tutorial, the cost turns red while money is below the event's base Cost, and the
		// saved colour returns otherwise.
		if (timeCount < 0) {

			if (entry.Type == (long)AgendaDAO.RowType.evento) {

				if (Engine.Get().Money < eventReference.Cost && 
					!Engine.Get().tutorial.istutorialActive && 
					!Engine.Get().tutorial.isPostTutorial) 
				{
					costText.color = Color.red;
				}else{
					costText.color = originalEventColorCost;
				}
			}

			timeCount = 1.0f;
		}
		timeCount -= Time.deltaTime;
	}

	/// <summary>
	/// Opens or closes the detail panel that matches the row type and swaps the plus/minus sprite.
	/// Opening an event marks it read and saves it. The buy button is enabled only when the event
	/// is affordable (or a tutorial phase is running) and still unpaid. For example, money 50
	/// against a computed cost of 80 outside the tutorial gives red text and a disabled button.
	/// </summary>
	public void toggleDetail() {
		if (entry == null) {
			return;
		}
		if (entry.Type == (long)AgendaDAO.RowType.evento) {
			if (eventDetails.activeSelf) {
				detailButtonImage.sprite = this.detailButtonPlus;
				eventDetails.SetActive(false);
			} else {
				detailButtonImage.sprite = this.detailButtonLess;
				eventDetails.SetActive(true);
				eventReference.Read = 1;
				eventReference.Save();
				buyButton.interactable = false;

				if(Game.instance.GetEngine().Money < calculateEventCost() && 
					!Game.instance.GetEngine().tutorial.istutorialActive && 
					!Game.instance.GetEngine().tutorial.isPostTutorial)
				{
					costText.color = Color.red;
				}else{
					if (eventReference.Payed == 0) {
						buyButton.interactable = true;
					}
					costText.color = originalEventColorCost;
				}
			}
		} else if (entry.Type == (long)AgendaDAO.RowType.exam) {
			if (examDetails.activeSelf) {
				detailButtonImage.sprite = this.detailButtonPlus;
				examDetails.SetActive(false);
			} else {
				detailButtonImage.sprite = this.detailButtonLess;
				examDetails.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Rebuilds the whole row for the given agenda entry, so a box can be reused for another entry.
	/// Shared defaults are set first, then the switch on the row type overrides colour, icon,
	/// second line and details.
	/// </summary>
	public void Init(Agenda ag) {
		initToggles = false;

		if (!initialized) {
			initialized = true;
			eventDetails.SetActive(false);
			examDetails.SetActive(false);
		}

		this.entry = ag;
		originalEventColorCost = costText.color;
		
		dayText.text = LocaleManager.formatDate(entry.Day, "dd");
		int month = Game.instance.GetEngine().agendaDAO.GetMonthFromDate(entry.Day);
		int year = Game.instance.GetEngine().agendaDAO.GetYearFromDate(entry.Day);
		// Builds the month name plus a year suffix, but the Substring below keeps only the first
		// three characters, so the label ends up as the first three letters of the localized month
		// name.
		monthText.text = LocaleManager.getLiteral(LocaleManager.months[month - 1]) + " '" + ((year < 10) ? "0" : string.Empty) + (LocaleManager.formatDate(1, year).Year - 2000);
		monthText.text = monthText.text.Substring(0, 3);

		string literal = string.Empty;
		if (entry.Type == (long)AgendaDAO.RowType.release_game) {
			// For release rows, Extra_data holds the item id as JSON, and the item name is put
			// into the localized message.
			Gaming_game g = new Gaming_game(Utils.GetFromJson<int>(entry.Extra_data));
			if (g != null) {
				literal = LocaleManager.getLiteral(entry.Literal, "game", g.Name);
			}
		} else if (entry.Type == (long)AgendaDAO.RowType.release_platform) {
			Gaming_platform gp = new Gaming_platform(Utils.GetFromJson<int>(entry.Extra_data));
			if (gp != null) {
				literal = LocaleManager.getLiteral(entry.Literal, "console", gp.Name.ToLower());
			}
		} else {
			literal = LocaleManager.getLiteral(entry.Literal);
		}
		message.text = literal;

		// Defaults for every row: detail button hidden and icon eventImages[1]; the cases below
		// replace these where needed.
		detailButton.gameObject.SetActive(false);
		icon.sprite = eventImages[1];
		switch ((AgendaDAO.RowType)entry.Type) {
		case AgendaDAO.RowType.release_platform:
			backgroundImage.color = NewConsoleColor;
			break;
		case AgendaDAO.RowType.release_game:
			backgroundImage.color = NewGameColor;
			break;
		case AgendaDAO.RowType.wedding:
			second_line_message.gameObject.SetActive(false);
			icon.sprite = eventImages[15];
			break;
		case AgendaDAO.RowType.delivery:
			second_line_message.gameObject.SetActive(true);
			// Delivery Extra_data has the form kind_id, e.g. "deco_12" splits to ["deco", "12"].
			// With fewer than two parts the case stops early, so the second line keeps its old
			// text and the icon stays the default.
			string[] extraParts = entry.Extra_data.Split('_');
			if (extraParts.Length == 0 || extraParts.Length == 1) {
				break;
			}
			int id = int.Parse(extraParts[1]);
			if (extraParts[0] == "game") {
				Gaming_game g = new Gaming_game(id);
				if (g == null) {
					second_line_message.text = string.Empty;
				}
				else {
					second_line_message.text = LocaleManager.getLiteral("agenda_delivery_game_name", "game", g.Name);
				}
			} else if (extraParts[0] == "console") {
				// Console deliveries get their name through the platform and library lookups
				// instead of an item object.
				second_line_message.text = LocaleManager.getLiteral("agenda_delivery_console_name", "console", GamingGameLibraryDAO.getConsoleFullName(GamingPlatformDAO.GetConsoleEnumName(id)));
			} else if (extraParts[0] == "deco") {
				Decoration_item decoItem = new Decoration_item(id);
				if (decoItem == null) {
					second_line_message.text = string.Empty;
				} else {
					second_line_message.text = LocaleManager.getLiteral("agenda_delivery_deco_name", "deco", DecorationDAO.GetItemName(decoItem));
				}
			} else if (extraParts[0] == "tech") {
				Technology_item techItem = new Technology_item(id);
				if (techItem == null) {
					second_line_message.text = string.Empty;
				} else {
					second_line_message.text = LocaleManager.getLiteral("agenda_delivery_tech_name", "tech", TechnologyDAO.GetItemName(techItem));
				}
			}
			icon.sprite = eventImages[14];
			break;
		case AgendaDAO.RowType.exam:

			detailButton.gameObject.SetActive(true);
			detailButtonImage.sprite = detailButtonPlus;
			backgroundImage.color = ExamColor;

			topExam.SetActive(true);

			int mark;
			float actualPosition, barMin, barMax;
			int weeks, months;

			foreach (Image importance in topExamLevel) {
				importance.gameObject.SetActive(false);
			}

			// The star count is the next exam's mark halved and rounded. Mathf.RoundToInt rounds
			// halves to even, so mark 7 gives 3.5, which becomes 4 stars, while mark 5 gives 2.
			// topExamLevel needs at least that many images.
			mark = (int)ExamDAO.GetMark(ExamDAO.GetNext(), true);

			int idx = Mathf.RoundToInt(mark / 2f);
			for (int i = 0; i < idx; i++) {
				topExamLevel[i].gameObject.SetActive(true);
			}
			

			// The slider shows the mark as a fraction of 10, e.g. mark 7 gives 0.7.
			actualPosition = (float)mark / 10f;

			barMin = actualPosition - 0.1f;
			barMax = actualPosition + 0.1f;
			actualPosition = mark / 10f;

			barMax = Mathf.Clamp(barMax, 0f, 1f);
			barMin = Mathf.Clamp(barMin, 0f, 1f);

			examSlider.value = actualPosition;

			// Study counts for the current week and month, taken from the next exam.
			weeks = (int)ExamDAO.GetNext().Times_study_week;
			months = (int)ExamDAO.GetNext().Times_study_month;

			examWeek.text = weeks.ToString();
			examMonth.text = months.ToString();
			second_line_message.gameObject.SetActive(false);
			icon.sprite = eventImages[12];
			break;
		case AgendaDAO.RowType.evento:
			detailButton.gameObject.SetActive(true);
			detailButtonImage.sprite = detailButtonPlus;
			backgroundImage.color = EventColor;

			// For events, Extra_data holds the event id as number text; the event's static data
			// then gives its type and limits.
			eventReference = Game.instance.GetEngine().events.GetEvent((int)long.Parse(ag.Extra_data));
			this.evRef = new Event_data(this.eventReference.Id_event);
			this.type = (EventDAO.EType)this.evRef.Type;

			UpdateSecondLineEvent();

			if (this.type == EventDAO.EType.Cine) {
				icon.sprite = eventImages[0];
			} else if (this.type == EventDAO.EType.Disco) {
				if (this.eventReference.Dresscode == -1) {
					icon.sprite = eventImages[5];
				} else {
					// Disco icons are offset by the dress code, e.g. dress code 2 selects
					// eventImages[7]; -1 uses the base image at index 5.
					icon.sprite = eventImages[5 + this.eventReference.Dresscode];
				}
			} else if (this.type == EventDAO.EType.Feria1) {
				icon.sprite = eventImages[2];
			} else if (this.type == EventDAO.EType.Feria2) {
				icon.sprite = eventImages[3];
			} else if (this.type == EventDAO.EType.Feria3) {
				icon.sprite = eventImages[4];
			} else if (this.type == EventDAO.EType.Presentacion) {
				icon.sprite = eventImages[13];
			}

			costText.text = LocaleManager.formatMoney(calculateEventCost());
			durationText.text = LocaleManager.formatTime(evRef.Time/24.0f);

			// Dress code 0 or -1 means no requirement, so the plain rewards block is shown instead
			// of the one with requirements.
			if (this.eventReference.Dresscode == 0 || this.eventReference.Dresscode == -1) { // Nada
				this.eventRewardsAlone.SetActive(true);
				this.eventRewardsWithRequeriments.SetActive(false);
				this.dressCodeText.gameObject.SetActive(false);
				this.dressCodeImage.gameObject.SetActive(false);
			} else {
				this.eventRewardsAlone.SetActive(false);
				this.eventRewardsWithRequeriments.SetActive(true);
				this.dressCodeText.gameObject.SetActive(true);
				this.dressCodeImage.gameObject.SetActive(true);
				this.dressCodeText.text = LocaleManager.getLiteral("_dress_code_" + this.eventReference.Dresscode);
				if (this.dressCodes.Length > this.eventReference.Dresscode) {
					this.dressCodeImage.sprite = this.dressCodes[this.eventReference.Dresscode];
				}
			}

			// The colour requirement is shown only when it is set and has a sprite at that index;
			// otherwise it is hidden.
			if (this.eventReference.Dresscode_color == 0 || this.eventReference.Dresscode_color == -1) { // Nada
				this.dressCodeText2.gameObject.SetActive(false);
				this.dressCodeImage2.gameObject.SetActive(false);
			} else if (this.dressColors.Length > this.eventReference.Dresscode_color) {
				this.dressCodeText2.gameObject.SetActive(true);
				this.dressCodeImage2.gameObject.SetActive(true);
				this.dressCodeText2.text = LocaleManager.getLiteral("_dress_code_" + this.eventReference.Dresscode_color);
				this.dressCodeImage2.sprite = this.dressColors[this.eventReference.Dresscode_color];
			} else {
				this.dressCodeText2.gameObject.SetActive(false);
				this.dressCodeImage2.gameObject.SetActive(false);
			}

			// All friend buttons start hidden; Num_friends below decides which ones reappear.
			this.friend1Button.gameObject.SetActive(false);
			this.friend2Button.gameObject.SetActive(false);
			this.friend3Button.gameObject.SetActive(false);

			string[] friendIdsSplitted = this.eventReference.Friends_ids.Split('_');

			YoutuberController [] allYoutubersFromEvents = new YoutuberController[3];

			// Friend ids are '_'-separated; an entry containing "x" marks an empty slot. Valid ids
			// are stored in allYoutubersFromEvents at their own slot position.
			for (int i = 0; i < friendIdsSplitted.Length; i++) {

				// Filled slots lock their button so an invited friend cannot be replaced from
				// here.
				if (!friendIdsSplitted[i].ToLower().Contains("x")) {

					if (i == 0) {
						this.friend1Button.interactable = false;
					} else if (i == 1) {
						this.friend2Button.interactable = false;
					} else if (i == 2) {
						this.friend3Button.interactable = false;
					}

					if (i < allYoutubersFromEvents.Length) {
						allYoutubersFromEvents[i] = YoutuberDAO.GetYoutuberController(int.Parse(friendIdsSplitted[i]));
					}
				}
			}

			// Avatars are cleared and the "+" placeholders shown before the photos load, so a
			// reused box does not keep the previous event's faces.
			avatarFriend[0].sprite = null;
			avatarFriend[1].sprite = null;
			avatarFriend[2].sprite = null;

			plusFriends[0].gameObject.SetActive(true);
			plusFriends[1].gameObject.SetActive(true);
			plusFriends[2].gameObject.SetActive(true);

			// Empty slots are null in the array and are skipped.
			for (int allYoutubers = 0; allYoutubers < allYoutubersFromEvents.Length; allYoutubers++) {

				if (allYoutubersFromEvents[allYoutubers] == null) {
					continue;
				}

				// The callback captures the slot index, so each avatar is shown in the slot its
				// friend occupies in Friends_ids.
				int slot = allYoutubers;
				Game.instance.youtubeGen.GetPhoto(allYoutubersFromEvents[allYoutubers], delegate(Sprite s, UnityEngine.Object d) { 

					avatarFriend[slot].sprite = s;	
					plusFriends [slot].gameObject.SetActive (false);

		        }, null);
			}

			// Num_friends sets how many slot buttons are visible, e.g. 2 shows the first two.
			if (evRef.Num_friends > 0) {
				this.friend1Button.gameObject.SetActive(true);
			}

			if (evRef.Num_friends > 1) {
				this.friend2Button.gameObject.SetActive(true);
			}

			if (evRef.Num_friends > 2) {
				this.friend3Button.gameObject.SetActive(true);
			}

			// All three slots show the same minimum-relation icon and hover text from the event
			// data.
			this.friend1Relation.sprite = getRelationIcon(evRef.Min_relation);
			this.friend2Relation.sprite = getRelationIcon(evRef.Min_relation);
			this.friend3Relation.sprite = getRelationIcon(evRef.Min_relation);

			this.hoverRelations[0].text = LocaleManager.getLiteral(FriendData.SFriendRelationDescriptions[evRef.Min_relation]);
			this.hoverRelations[1].text = LocaleManager.getLiteral(FriendData.SFriendRelationDescriptions[evRef.Min_relation]);
			this.hoverRelations[2].text = LocaleManager.getLiteral(FriendData.SFriendRelationDescriptions[evRef.Min_relation]);

			break;
		case AgendaDAO.RowType.mision:
			backgroundImage.color = MissionColor;
			second_line_message.text = LocaleManager.getLiteral("_in_progress");
			Storys stories = new Storys();
			long storyId;
			long.TryParse(ag.Extra_data, out storyId);
			stories.GetBySqlStatement("SELECT * FROM story WHERE id = " + storyId);
			if (stories == null || stories.Count <= 0) {
				break;
			}
			DAO.Story story = stories[0];
			if (story.Complete == 1) {
				second_line_message.text = LocaleManager.getLiteral("_completed");
			}
			break;
		}

		eventDetails.SetActive(false);
		examDetails.SetActive(false);
		initToggles = true;
		this.gameObject.SetActive(true);
	}

	/// <summary>
	/// Maps relation levels 0 to 7 to the icon at the same index; any other value returns null.
	/// </summary>
	private Sprite getRelationIcon(long min_relation)
	{
		
		if(min_relation == 0)
		{
			return this.relationIcons[0];
		}
		else if(min_relation == 1)
		{
			return this.relationIcons[1];
		}
		else if(min_relation == 2)
		{
			return this.relationIcons[2];
		}
		else if(min_relation == 3)
		{
			return this.relationIcons[3];
		}
		else if(min_relation == 4)
		{
			return this.relationIcons[4];
		}
		else if(min_relation == 5)
		{
			return this.relationIcons[5];
		}
		else if(min_relation == 6)
		{
			return this.relationIcons[6];
		}else if(min_relation == 7)
		{
			return this.relationIcons[7];
		}

		return null;
	}

	/// <summary>
	/// Sets the event's status line and button states. An unread event shows "new". A paid event
	/// disables buying and enables only the friend buttons whose slot is still empty ("x"). An
	/// unpaid read event shows "not assisting" and keeps buying enabled.
	/// </summary>
	private void UpdateSecondLineEvent() {

		this.buyButton.interactable = true;
		this.friend1Button.interactable = false;
		this.friend2Button.interactable = false;
		this.friend3Button.interactable = false;

		if (this.eventReference.Read == 0) {
			second_line_message.text = LocaleManager.getLiteral("_new_event");
			second_line_message.color = NewEventColor;
		} else if (this.eventReference.Payed == 1) {
			this.buyButton.interactable = false;
			this.friend1Button.interactable = true;
			this.friend2Button.interactable = true;
			this.friend3Button.interactable = true;

			string friends_id = this.eventReference.Friends_ids;
			string[] friendIdsSplitted = friends_id.Split('_');

			for (int i = 0; i < friendIdsSplitted.Length; i++) {

				if (!friendIdsSplitted[i].ToLower().Contains("x")) {

					if (i == 0) {
						this.friend1Button.interactable = false;
					} else if (i == 1) {
						this.friend2Button.interactable = false;
					} else if (i == 2) {
						this.friend3Button.interactable = false;
					}
				}
			}

			second_line_message.text = LocaleManager.getLiteral("_assist_event");
			second_line_message.color = AssistEventColor;
		} else {
			second_line_message.text = LocaleManager.getLiteral("_not_assist_event");
			second_line_message.color = NotAssistEventColor;
		}
	}

	/// <summary>
	/// Adds the chosen friend to the slot stored in buttonFriend, unless that friend's id already
	/// appears in any slot. For example, Friends_ids "x_x_x" with slot 1 and id 42 becomes "x_42_x"
	/// and is saved. Friends_ids must have more parts than the slot index. The photo arrives
	/// through a callback, and the friends screen is then hidden.
	/// </summary>
	public void buttonAddFriendClicked(YoutuberController youtuber) {

		string friends_id = this.eventReference.Friends_ids;
		string[] friendIdsSplitted = friends_id.Split('_');

		bool YTCExists = Array.Exists(friendIdsSplitted, str => str == youtuber.GetID().ToString());

		if (!YTCExists) {

			Game.instance.youtubeGen.GetPhoto(youtuber, delegate(Sprite s, UnityEngine.Object d) { 

				avatarFriend[buttonFriend].sprite = s;	
				plusFriends [buttonFriend].gameObject.SetActive (false);

			}, null);

			friendIdsSplitted[buttonFriend] = youtuber.GetID().ToString();
			this.eventReference.Friends_ids = string.Join("_", friendIdsSplitted);
			this.eventReference.Save();

			this.eventFriendsScreen.gameObject.SetActive(false);
		}
	}

	public void toggleAssistEvent() {

		// Ignores calls made before Init has finished setting up the row.
		if (initToggles == false) {
			return;
		}
			
		float cost = calculateEventCost();
		// The buy button is disabled before the spend is tried, so it stays disabled even when
		// SpendMoney returns false.
		this.buyButton.interactable = false;
		if (this.eventReference.Payed == 0) {
			// Only an unpaid event can be bought. On success it is marked paid and saved, and the
			// same empty-slot rule as UpdateSecondLineEvent enables the friend buttons.
			if (Game.instance.GetEngine().SpendMoney(cost)) {

				this.eventReference.Payed = 1;
				this.eventReference.Save();
				second_line_message.text = LocaleManager.getLiteral("_assist_event");
				second_line_message.color = AssistEventColor;
				this.friend1Button.interactable = true;
				this.friend2Button.interactable = true;
				this.friend3Button.interactable = true;

				string friends_id = this.eventReference.Friends_ids;
				string[] friendIdsSplitted = friends_id.Split('_');

				for (int i = 0; i < friendIdsSplitted.Length; i++) {

					if (!friendIdsSplitted[i].ToLower().Contains("x")) {

						if (i == 0) {
							this.friend1Button.interactable = false;
						} else if (i == 1) {
							this.friend2Button.interactable = false;
						} else if (i == 2) {
							this.friend3Button.interactable = false;
						}
					}
				}

				Event_data ev = EventDAO.GetEventData((int)this.eventReference.Id_event);

				// Buying a cinema or disco event cancels the matching post-tutorial step.
				if (ev.Type == (long)EventDAO.EType.Cine) {
					Game.instance.GetEngine().tutorial.CancelPostTutorial(TutorialManager.PostTutorial.Cine);
				} else if (ev.Type == (long)EventDAO.EType.Disco) {
					Game.instance.GetEngine().tutorial.CancelPostTutorial(TutorialManager.PostTutorial.Fiesta);
				}
			}

			// Runs whenever the event was unpaid, whether or not the money was spent: an active
			// purchase objective is completed and motivation is raised by 50.
			if (Game.instance.GetEngine().tutorial.IsActiveObjective(TutorialState.EObjective.ComprarEvento)) {
				Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.ComprarEvento);
				Game.instance.GetEngine().youtuber.motivationIncrease(50);
			}
		}
	}

	/// <summary>
	/// Scales the base Cost by 1 plus the shop-price perk value. A perk of -0.2 turns 100 into 80,
	/// and a positive value raises the price.
	/// </summary>
	private float calculateEventCost() {
		float discount = 1f + Engine.Get().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);
		return this.eventReference.Cost * discount;
	}

	/// <summary>
	/// Records which slot was pressed and starts the friends screen's FillData coroutine with the
	/// event id, that slot, this row's icon, texts and colour, and this box.
	/// </summary>
	public void buttonFriendClicked(int numButton) {

		this.buttonFriend = numButton;
		StartCoroutine(this.eventFriendsScreen.FillData(this.eventReference.Id, 
														numButton, 
														this.icon.sprite, 
														this.message.text, 
														this.second_line_message.text, 
														this.dayText.text,
														this.backgroundImage.color, this));
	}
}
