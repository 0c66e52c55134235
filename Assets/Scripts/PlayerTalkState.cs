/*
 * Runs the talk interaction between the player and another character, on top of the base
 * interaction state that the constructor configures. On entry it sets the low-relation animator
 * flag on both characters. For successful talks with ordinary characters it then either hands over
 * a presented game or runs the black-market cycle. In that cycle the first talk creates a
 * mini-mission and shows the offer, and later talks either urge the player on or offer the item
 * for sale once the missions are complete. On exit it shows a topic reply for channel, game and
 * platform talks. The talk subject, the friend flags and the success flag are all read when the
 * state is entered or left, so they must be set before then.
 */
using UnityEngine;

/// <summary>
/// Talk interaction; depending on the subject it shows chat replies, hands over a presented game,
/// or runs the black-market flow of mini-missions and purchase.
/// </summary>
public class PlayerTalkState : BasePlayerInteractionState
{
    /// <summary>
    /// Values are fixed integers; keep them stable where the subject is stored or compared by
    /// number.
    /// </summary>
    public enum ETalkSubject
    {
        /// <summary>
        /// None is the plain talk: during an event outside the house it adds a relation action
        /// instead of promotion score.
        /// </summary>
        None = 0,
        Game = 1,
        Platform = 2,
        Channel = 3,
        /// <summary>
        /// GamePresentation only has an effect on entry while the target still has a presentation
        /// pending.
        /// </summary>
        GamePresentation = 4,
        /// <summary>
        /// The three black-market values share one offer and purchase flow. Console and Game decide
        /// what is offered and priced, and plain BlackMarket falls back to the decoration or cloth
        /// reward.
        /// </summary>
        BlackMarket = 5,
        BlackMarketConsole = 6,
        BlackMarketGame = 7,
        Multiplayer = 8
    }

    /// <summary>
    /// Fills in the settings the base interaction state works from: the player state and action
    /// this talk stands for, the friend action, the animator trigger names for accepted and refused
    /// talks on each side, and the animation tag.
    /// </summary>
    public PlayerTalkState(PlayerStateManager m) : base(m)
    {
        associatedState = EPlayerStates.PS_Talk;
        associatedAction = EPlayerActions.PA_Talk_Interaction;
        associateFriendAction = FriendData.EFriendActions.Talk;
        trigger_yes_active = "talk_yes_active";
        trigger_yes_passive = "talk_yes_passive";
        trigger_no_active = "talk_no_active";
        trigger_no_passive = "talk_no_passive";
        animationTag = "talk";
    }


    /// <summary>
    /// Runs the base exit first, then shows a reply only for the Channel, Game and Platform
    /// subjects; every other subject shows nothing here.
    /// </summary>
    public override void OnExitState()
    {
        base.OnExitState();

        // Subject replies are shown only for successful talks with someone who is not a friend,
        // mom or Xaxa; at parties they are also posted as comments.
        if (!manager.isFriend && !manager.isMom && !manager.isXaxa && success)
        {
            // Each branch asks the social network data for an NPC message on its own topic, always
            // for the gaming channel type. The same text goes to the popup and, at parties, to the
            // event comments under the character's ID.
            if (manager.talkSubject == ETalkSubject.Channel)
            {
                string msg = Game.instance.GetEngine().socialNetworkDAO.GetMessageNPC(ChannelDAO.ChannelType.Gaming, SocialNetworkDAO.ESubject.MyChannel);
                UIController.instance.ShowGenericPopupHomoYoutuber(targetPlayer.youtuber.name, msg, targetPlayer.youtuber);

                // Both the indoor and the outdoor party flags count as a party here.
                if (Game.instance.isParty || Game.instance.isPartyOutside)
                {
                    Game.instance.GetEngine().eventController.AddComment(msg, targetPlayer.youtuber.GetID());
                }
            }
            else if (manager.talkSubject == ETalkSubject.Game)
            {
                // Same pattern as the channel branch, with the games topic.
                string msg = Game.instance.GetEngine().socialNetworkDAO.GetMessageNPC(ChannelDAO.ChannelType.Gaming, SocialNetworkDAO.ESubject.Games);
                UIController.instance.ShowGenericPopupHomoYoutuber(targetPlayer.youtuber.name, msg, targetPlayer.youtuber);

                if (Game.instance.isParty || Game.instance.isPartyOutside)
                {
                    Game.instance.GetEngine().eventController.AddComment(msg, targetPlayer.youtuber.GetID());
                }
            }
            else if (manager.talkSubject == ETalkSubject.Platform)
            {
                // Same pattern again, with the platforms topic.
                string msg = Game.instance.GetEngine().socialNetworkDAO.GetMessageNPC(ChannelDAO.ChannelType.Gaming, SocialNetworkDAO.ESubject.Platforms);
                UIController.instance.ShowGenericPopupHomoYoutuber(targetPlayer.youtuber.name, msg, targetPlayer.youtuber);

                if (Game.instance.isParty || Game.instance.isPartyOutside)
                {
                    Game.instance.GetEngine().eventController.AddComment(msg, targetPlayer.youtuber.GetID());
                }
            }
        }
    }

    /// <summary>
    /// True for any of the three black-market subjects, which share the offer and purchase flow in
    /// OnEnterState.
    /// </summary>
    bool IsSubjectBlackMarket()
    {
        return manager.talkSubject == ETalkSubject.BlackMarket || manager.talkSubject == ETalkSubject.BlackMarketConsole ||
            manager.talkSubject == ETalkSubject.BlackMarketGame;
    }

    /// <summary>
    /// Calls the base entry before anything else, then runs the subject's effects at once; only the
    /// chat replies wait for exit.
    /// </summary>
    public override void OnEnterState()
    {
        base.OnEnterState();

        // Relation values 0, 1 and 7 select the low-relation talk animation on both players.
        if (Engine.Get().youtuber != null && Engine.Get().youtuber.currentFriendInteraction != null && (Engine.Get().youtuber.currentFriendInteraction.Relation == 0 || 
            Engine.Get().youtuber.currentFriendInteraction.Relation == 1 || Engine.Get().youtuber.currentFriendInteraction.Relation == 7))
        {
            // Both animators get the same value so the two sides of the talk play matching
            // animations.
            manager.root_animator_player.SetBool("isLowFriendRelation", true);
            targetPlayer.root_animator_player.SetBool("isLowFriendRelation", true);
        }
        else
        {
            // Cleared explicitly because the animator keeps a bool set by an earlier talk.
            manager.root_animator_player.SetBool("isLowFriendRelation", false);
            targetPlayer.root_animator_player.SetBool("isLowFriendRelation", false);
        }

        // Same gate as the exit replies: a failed talk, or one where any of the three flags is
        // set, skips every effect below, event scoring included.
        if (!manager.isFriend && !manager.isMom && !manager.isXaxa && success)
        {
            // Counts successful talks with this character during its current appearance.
            targetPlayer.timesTalkedInCurrentAppearence++;
            if (!manager.isFriend)
            {
                // The presentation is used up here: hasGamePresentation is cleared, so a second
                // talk on this subject gives nothing more.
                if (manager.talkSubject == ETalkSubject.GamePresentation && targetPlayer.hasGamePresentation)
                {
                    UIController.instance.ShowGenericPopupHomoYoutuber(targetPlayer.youtuber.name,
                        LocaleManager.getLiteral("_special_action_ask_game_message"), targetPlayer.youtuber);
                    targetPlayer.hasGamePresentation = false;
                    // The game is looked up by the presentation ID and recorded as owned in the
                    // delivering state before its delivery and agenda rows are written.
                    DAO.Gaming_game gameDAO = GamingGameLibraryDAO.GetGameForID(targetPlayer.gamePresentationID);
                    GamingGamesOwnedDAO.AddPurchasedGame(targetPlayer.gamePresentationID, StoreDAO.PuchaseState.Delivering);
                    // The game is delivered a hair after the current moment (0.001 of a day), and
                    // the agenda row is filed under the current whole day.
                    DeliveryDataDAO.AddGameDelivery(gameDAO, Game.instance.GetEngine().current_day + 0.001f);

                    // For example, at current_day 12.4 the row time is 12.401 and its day is 12;
                    // the row is tagged with "game_" followed by the game's ID.
                    Engine.Get().agendaDAO.InsertNewRow(Engine.Get().current_day + 0.001f, Mathf.FloorToInt(Engine.Get().current_day), "agenda_delivery",
                        AgendaDAO.RowType.delivery, "game_" + gameDAO.Id);

                }
                else if (IsSubjectBlackMarket() && targetPlayer.sellsStuff)
                {
                    // No pending mini-mission yet: create the offer. Otherwise check whether the
                    // missions are done and offer the purchase.
                    if (targetPlayer.eventMinigameController.Count == 0)
                    {
                        if (targetPlayer.sellType == 0)
                        {
                            // sellType 0 creates a random mission only while the character still
                            // has quests left.
                            if (targetPlayer.completedQuest < targetPlayer.questNumber)
                            {
                                // GenerateRandom picks the mission, and its subject is stored as
                                // plain BlackMarket whatever the talk subject was.
                                EventMiniGameController mini = new EventMiniGameController();
                                mini.GenerateRandom();
                                mini.subject = ETalkSubject.BlackMarket;
                                targetPlayer.eventMinigameController.Add(mini);
                            }
                        }
                        else if (targetPlayer.sellType == 1 || targetPlayer.sellType == 2 || targetPlayer.sellType == 3)
                        {
                            EventMiniGameController mini = new EventMiniGameController();
                            // sellType 1 to 3 always create a play mini-game mission with a
                            // parameter of 1000.
                            mini.SetupMinigame(EventMiniGameController.MinigameType.PlayeMinigame, 1000);
                            // Unlike sellType 0, this mini-mission keeps the actual talk subject.
                            mini.subject = manager.talkSubject;
                            targetPlayer.eventMinigameController.Add(mini);

                            // Fair scenes must contain a TRecreativa that carries an
                            // OutlineObject, because both lookups are used directly.
                            if (Loader.ActualScene == Loader.Escenario.Feria1 || Loader.ActualScene == Loader.Escenario.Feria2 || Loader.ActualScene == Loader.Escenario.Feria3)
                            {
                                //Setup arcade in tutorial mode, highlighted for the player
                                TRecreativa arcadeMachine = Game.instance.tObjects.Find(item => item is TRecreativa) as TRecreativa;
                                // Highlights the arcade machine in fair scenes as the place to
                                // play the mini-game.
                                OutlineObject outline = arcadeMachine.GetComponent<OutlineObject>();
                                outline.SetTutorialOutline();
                            }
                        }

                        // The intro popup shows even when no mission was added, as with sellType 0
                        // after every quest is done. The offer popup then gets an empty mission
                        // name, and the next talk comes back to this branch because the list is
                        // still empty.
                        UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_disco_blackmarket_intro_title"),
                        LocaleManager.getLiteral("_disco_blackmarket_intro_des"), targetPlayer.youtuber);

                        // message stays empty for plain BlackMarket when the character has neither
                        // a decoration nor a cloth reward.
                        string message = string.Empty;

                        if (manager.talkSubject == ETalkSubject.BlackMarketConsole)
                        {
                            // The console name passes through two lookups, ID to enum name and
                            // then to a full-name key, before it is localised.
                            message = LocaleManager.getLiteral("_disco_blackmarket_offer_item_down_console",
                                "name", LocaleManager.getLiteral(GamingGameLibraryDAO.getConsoleFullName(GamingPlatformDAO.GetConsoleEnumName(targetPlayer.consoleForSell.Id))));
                        }
                        else if (manager.talkSubject == ETalkSubject.BlackMarketGame)
                        {
                            // All genres are loaded so the random game generator can choose from
                            // them; the new game is tied to the console on sale and to the current
                            // day.
                            DAO.Gaming_genres genresDAO = new DAO.Gaming_genres();
                            genresDAO.GetBySqlStatement("select * from gaming_genre;", new object[] { });
                            DAO.Gaming_game gameDAO = GamingGameLibraryDAO.GenerateNewRandomgame(targetPlayer.consoleForSell,
                                Game.instance.GetEngine().current_day, genresDAO, Engine.GetSavegame());
                            // Stored so that a later purchase prices and delivers this same
                            // generated game.
                            targetPlayer.gameForSell = gameDAO;

                            // The cover is generated asynchronously, so for game offers the offer
                            // popup is shown from the callback, which reads message after it is
                            // set below.
                            CaratulaGenerator.Instance.GetCaratulaForGame(gameDAO, null, delegate (Texture tex, System.Object data)
                            {
                                // The cover sprite drops the top 28 pixels of the texture height.
                                targetPlayer.caratulaGameForSell = Sprite.Create((Texture2D)tex, new Rect(0, 0, tex.width, tex.height - 28), new Vector2(0f, 0f), 128f);

                                // The title line uses the name of the first unfinished
                                // mini-mission, or empty text when none is pending.
                                UIController.instance.ShowGenericPopupSuperHomoYoutuber(LocaleManager.getLiteral("_disco_blackmarket_intro_title"),
                                     targetPlayer.eventMinigameController.Find(m => !m.IsComplete())?.GetMiniMisisonName() ?? string.Empty, message, GetSpriteRewardItemMarket(), targetPlayer.youtuber);
                            });

                            message = LocaleManager.getLiteral("_disco_blackmarket_offer_item_down_game",
                                "name", gameDAO.Name);
                        }
                        else if (targetPlayer.rewardDeco != null)
                        {
                            // For plain BlackMarket the decoration reward is checked first, so it
                            // wins when both rewards are set.
                            message = LocaleManager.getLiteral("_disco_blackmarket_offer_item_down_deco",
                                "name", DecorationDAO.GetItemName(targetPlayer.rewardDeco));
                        }
                        else if (targetPlayer.rewardCloth != null)
                        {
                            // Cloth titles are locale keys, so they are translated before going
                            // into the message.
                            message = LocaleManager.getLiteral("_disco_blackmarket_offer_item_down_cloth",
                                "name", LocaleManager.getLiteral(targetPlayer.rewardCloth.Title));
                        }

                        // Game offers show their popup from the cover callback instead.
                        if(manager.talkSubject != ETalkSubject.BlackMarketGame)
                            UIController.instance.ShowGenericPopupSuperHomoYoutuber(LocaleManager.getLiteral("_disco_blackmarket_intro_title"),
                                targetPlayer.eventMinigameController.Find(m => !m.IsComplete())?.GetMiniMisisonName() ?? string.Empty, message, GetSpriteRewardItemMarket(), targetPlayer.youtuber);
                    }
                    else
                    {
                        // With missions still pending, the player is told to hurry instead of
                        // getting a price.
                        bool complete = targetPlayer.HasCompletedMarketMiniMissions();

                        if (complete)
                        {
                            // price is the display text and fPrice the amount charged; both keep
                            // their empty and zero starting values when no branch matches.
                            string price = string.Empty;
                            float fPrice = 0f;

                            if (manager.talkSubject == ETalkSubject.BlackMarketConsole)
                            {
                                price = LocaleManager.formatMoneyShort(targetPlayer.consoleForSell.Price);
                                fPrice = targetPlayer.consoleForSell.Price;
                            }
                            else if (manager.talkSubject == ETalkSubject.BlackMarketGame)
                            {
                                price = LocaleManager.formatMoneyShort(targetPlayer.gameForSell.Price);
                                fPrice = targetPlayer.gameForSell.Price;
                            }
                            else if (targetPlayer.rewardDeco != null)
                            {
                                price = LocaleManager.formatMoneyShort(targetPlayer.rewardDeco.Price);
                                fPrice = targetPlayer.rewardDeco.Price;
                            }
                            else if (targetPlayer.rewardCloth != null)
                            {
                                price = LocaleManager.formatMoneyShort(targetPlayer.rewardCloth.Price);
                                fPrice = targetPlayer.rewardCloth.Price;
                            }

                            // The callback runs when the player answers, and only a yes does
                            // anything. The mission name comes from entry 0, which exists because
                            // the list was non-empty to reach this branch.
                            UIController.instance.ShowGenericPopupSuperBiYoutuber(LocaleManager.getLiteral("_disco_blackmarket_offer_complete_title"),
                                    targetPlayer.eventMinigameController[0].GetMiniMisisonName(), LocaleManager.getLiteral("_disco_blackmarket_offer_complete"),
                                    price, GetSpriteRewardItemMarket(), targetPlayer.youtuber, delegate (bool ok)
                                    {
                                        if (ok)
                                        {
                                            // Money is spent before the item is granted; the
                                            // missions are cleared and the quest counter raised
                                            // right after the payment.
                                            bool noSpace = (manager.talkSubject == ETalkSubject.BlackMarketConsole && GamingPlatformDAO.FreeConsolesSpace() <= 0) ||
                                                (manager.talkSubject == ETalkSubject.BlackMarketGame && GamingGamesOwnedDAO.FreeGamesSpace() <= 0);
                                            // Because noSpace comes first in the OR, SpendMoney is
                                            // not called when storage is full. For example, buying
                                            // a console with 0 free slots skips the payment, keeps
                                            // the missions and reaches the no-space popup.
                                            if (noSpace || Game.instance.GetEngine().SpendMoney(fPrice))
                                            {
                                                if (!noSpace)
                                                {
                                                    targetPlayer.eventMinigameController.Clear();
                                                    targetPlayer.completedQuest++;
                                                }

                                                if (manager.talkSubject == ETalkSubject.BlackMarketConsole)
                                                {
                                                    // With no free console slot the console is neither
                                                    // charged nor delivered; a popup is
                                                    // shown only if no other popup is visible.
                                                    if (GamingPlatformDAO.FreeConsolesSpace() <= 0)
                                                    {
                                                        if (!UIController.instance.IsTherePopupVisible())
                                                        {
                                                            UIController.instance.GetFriendFace(delegate (Sprite s, UnityEngine.Object data)
                                                            {
                                                                UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_shop_no_console_space_title"), 
                                                                LocaleManager.getLiteral("_shop_no_console_space_text"), s);
                                                            });
                                                        }

                                                    }
                                                    else
                                                    {
                                                        // Registers the console as purchased and schedules
                                                        // its delivery for the current day.
                                                        GamingPlatformDAO.PurchaseConsole((int)targetPlayer.consoleForSell.Id, 0);
                                                        DeliveryDataDAO.AddConsoleDelivery(targetPlayer.consoleForSell, 0, Game.instance.GetEngine().current_day);
                                                        
                                                        // At a presentation, hides the display console whose
                                                        // lowercased name matches the sold console's name.
                                                        if (Game.instance.place is Presentacio && (Game.instance.place as Presentacio).goConsoleToSell.name.ToLower() ==
                                                        targetPlayer.consoleForSell.Name.ToString())
                                                        {
                                                            (Game.instance.place as Presentacio).goConsoleToSell.SetActive(false);
                                                        }
                                                    }
                                                }
                                                else if (manager.talkSubject == ETalkSubject.BlackMarketGame)
                                                {
                                                    // Same rule for games: with no free game slot the
                                                    // game is neither charged nor delivered.
                                                    if (GamingGamesOwnedDAO.FreeGamesSpace() <= 0)
                                                    {
                                                        if (!UIController.instance.IsTherePopupVisible())
                                                        {
                                                            UIController.instance.GetFriendFace(delegate (Sprite s, UnityEngine.Object data)
                                                            {
                                                                UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_shop_no_game_space_title"), 
                                                                    LocaleManager.getLiteral("_shop_no_game_space_text"), s);
                                                            });
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Unlike the presentation path, this delivery is due
                                                        // on the current day with no offset, and the
                                                        // buy-game mission gains one step of progress.
                                                        DeliveryDataDAO.AddGameDelivery(targetPlayer.gameForSell, Game.instance.GetEngine().current_day);
                                                        GamingGamesOwnedDAO.AddPurchasedGame((int)targetPlayer.gameForSell.Id, StoreDAO.PuchaseState.Delivering);
                                                        Game.instance.GetEngine().missions.SetProgressByObjective("mis_buy_game", 1);
                                                    }
                                                }
                                                else if (targetPlayer.rewardCloth != null)
                                                {
                                                    // Clothes and decorations are granted as owned
                                                    // straight away, with no delivery step.
                                                    ClothDAO.AddPurchaseCloth((int)targetPlayer.rewardCloth.Id);
                                                }
                                                else if (targetPlayer.rewardDeco != null)
                                                {
                                                    // The decoration ID is cast to the decoration type
                                                    // enum, so stored IDs must match that enum's values.
                                                    DecorationDAO.AddOwned((DecorationDAO.TYPE)(int)targetPlayer.rewardDeco.Id, StoreDAO.PuchaseState.Purchased);
                                                }
                                            }
                                            else
                                            {
                                                // Reached when storage had room but SpendMoney
                                                // returned false. Nothing is granted and the
                                                // missions stay, so a later talk offers the purchase
                                                // again.
                                                UIController.instance.GetOldMeFace(delegate (Sprite s, UnityEngine.Object data)
                                                {
                                                    UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_no_money_black_market"), 
                                                        LocaleManager.getLiteral("_no_money_black_market_desc"), s);
                                                });
                                            }
                                        }
                                    });
                        }
                        else
                        {
                            // Uses the name of the first mini-mission, as the price popup does.
                            UIController.instance.ShowGenericPopupSuperHomoYoutuber(LocaleManager.getLiteral("_disco_blackmarket_intro_title"),
                                    targetPlayer.eventMinigameController[0].GetMiniMisisonName(), LocaleManager.getLiteral("_disco_blackmarket_hurry"), GetSpriteRewardItemMarket(), targetPlayer.youtuber);
                        }
                    }
                }

                // Characters that sell nothing count as talked-with for events.
                if (!targetPlayer.sellsStuff)
                {
                    // Runs for every successful talk with a character that sells nothing, whatever
                    // the subject, game presentations included.
                    PlayerStateManager.OnEvent_event_TalkedWith(targetPlayer.youtuber.GetID());
                }
            }

            // Outside the house during an event, a plain talk raises relation and a subject talk
            // raises the promotion score.
            if (!Loader.IsInHouse() && Game.instance.GetEngine().eventController.GetEvent() != null)
            {
                if (manager.talkSubject == ETalkSubject.None)
                {
                    Game.instance.GetEngine().eventController.AddRelationAction(FriendData.EFriendActions.Talk);
                }
                else
                {
                    // The subject is passed unchanged, so black-market and presentation subjects
                    // also add promotion score here.
                    Game.instance.GetEngine().eventController.AddPromotionScore(manager.talkSubject);
                }
            }
        }
    }

    /// <summary>
    /// Picks the image for the offered item in the same order as the offer text: console, game,
    /// decoration, cloth; null if the image is not loaded.
    /// </summary>
    Sprite GetSpriteRewardItemMarket()
    {
        // Also stays null when no branch matches, such as plain BlackMarket with no reward set.
        Sprite image = null;

        if (manager.talkSubject == ETalkSubject.BlackMarketConsole)
        {
            // Console images come from the platform data, with no loaded check here.
            image = GamingPlatformDAO.GetPlatformImage(targetPlayer.consoleForSell);
        }
        else if (manager.talkSubject == ETalkSubject.BlackMarketGame)
        {
            // Set by the cover callback; null until that callback has run.
            image = targetPlayer.caratulaGameForSell;
        }
        else if (targetPlayer.rewardDeco != null)
        {
            // Decoration images are keyed by their stored path as is.
            if (AssetsLoader.images.ContainsKey(targetPlayer.rewardDeco.Image_path))
            {
                image = AssetsLoader.images[targetPlayer.rewardDeco.Image_path].sprite;
            }
        }
        else if (targetPlayer.rewardCloth != null)
        {
            // Cloth icons are keyed under a prefix; for example, an icon path shirt.png is looked
            // up as Store/Cloth/shirt.png.
            if (AssetsLoader.images.ContainsKey("Store/Cloth/" + targetPlayer.rewardCloth.Store_icon_path))
            {
                image = AssetsLoader.images["Store/Cloth/" + targetPlayer.rewardCloth.Store_icon_path].sprite;
            }
        }

        return image;
    }
}
