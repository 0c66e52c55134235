/*
 * Picks short random story events ("mini histories") and shows them as a question dialog while the
 * player is at home, then applies the reward or penalty of the chosen answer. Update watches the
 * engine's current_day and fires a periodic check about three quarters of a day after arming;
 * callers can also trigger other key points through CheckKeyPoint. CheckKeyPoint filters the
 * records by key point, a random roll, level, scenario and the last id shown, then picks one at
 * random. GenerateNewMiniHistory stores the friend, game, cloth, decoration or event that the
 * record needs in shared fields, then builds the texts and sprite and opens the dialog. The answer
 * callback runs AnswerQuestion, which reads those same fields through PayHistory and ParsearTexto,
 * so they must stay unchanged until the player answers.
 */
using UnityEngine;
using System.Collections.Generic;
using DAO;

public class MiniHistorias  {

	/// <summary>
	/// Non-null while a dialog waits for an answer; CheckKeyPoint returns early while it is set, so
	/// only one history can be pending, and AnswerQuestion clears it.
	/// </summary>
	private Mini_historia activeHistory = null;
    private Mini_historias miniHistorias;
    /// <summary>
    /// Built lazily on the first non-friend sprite request, keyed by sprite name.
    /// </summary>
    private Dictionary<string, Sprite> historySprites;
    /// <summary>
    /// Maps a key point name to the id of the last history shown for it, so CheckKeyPoint never
    /// offers the same history twice in a row for one key point.
    /// </summary>
    private Dictionary<string, long> lastMiniHistorias;

	/// <summary>
	/// Context chosen by GenerateNewMiniHistory and read later by ParsearTexto, GetHistorySprite
	/// and PayHistory; all except canal are reset to null each time a history is generated.
	/// </summary>
	private Channel canal = null;
	private Friend_data friendHigh = null;
	private Friend_data friendLow = null;
	private Gaming_game gameMine = null;
	private Gaming_game gameOther = null;
	private Decoration_item decorationMine = null;
	private Decoration_item decorationOther = null;
	private Cloth_item clothMine = null;
	private Cloth_item clothOther = null;
	private Event evento = null;

    /// <summary>
    /// Engine day at which the next periodic check fires; -1 means not yet armed.
    /// </summary>
    private float nextTimeCheck = -1;

	/// <summary>
	/// These enum names are compared through ToString() against string columns of the history
	/// record, so renaming a member stops matching records that use the old text.
	/// </summary>
	public enum Escenario {Cualquiera, CasaCualquiera, Casa1, Casa2, Casa3, Casa4, Casa5, Casa6,cine,FeriaCualquiera,Feria1,Feria2,Feria3, Presentacion, Disco, Boda, FiestaEnCasa}
	public enum Imagen {TimbreCasa,MensajeMovil,LlamadaMovil,Mail,PaginaInternet,Carta,AlguienDice,Amigo}
	public enum Item {Ninguno, Amigo, JuegoPropio,JuegoGeneral,Ropa,ObjetoDecoracion,Consola, Tecnologia, Evento}
    public enum KeyPoint { Periodico, PublicarVideo, FinVideo, InicioEvento, AfterEvento, AfterEstudiar, AfterExamen, AfterTienda }

    public MiniHistorias() {
        miniHistorias = new Mini_historias();
        lastMiniHistorias = new Dictionary<string, long>();
    }
    
    /// <summary>
    /// Calls GetAll on the collection that CheckKeyPoint later searches with FindAll.
    /// </summary>
    public void Init() {
        miniHistorias.GetAll();
    }

    /// <summary>
    /// Example: armed at day 2.0, the check is due at 2.75; once current_day passes that,
    /// CheckKeyPoint(Periodico) runs and resets the field to -1, and the next frame re-arms it 0.75
    /// days ahead.
    /// </summary>
    public void Update() {
        if(Game.instance.loading) {
            return;
        }

        if (this.nextTimeCheck < 0 && Game.instance.GetEngine().current_day > 0.01f) {
            this.nextTimeCheck = Game.instance.GetEngine().current_day + (0.75f);
        }
        else if(this.nextTimeCheck < Game.instance.GetEngine().current_day) {
            this.CheckKeyPoint(KeyPoint.Periodico);
        }
    }

    /// <summary>
    /// Gates run in order: tutorial, narrative step, pending history. Returning at any gate also
    /// skips the timer reset at the end, so a due periodic check is retried every frame until the
    /// gates open.
    /// </summary>
    public void CheckKeyPoint(KeyPoint key) {
        if ( Engine.Get().tutorial.istutorialActive ) {
            return;
        }

        if ( !Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa1_Encargo) ) {
            return;
        }

        if (this.activeHistory != null)
            return;         

        // The integer Range excludes its upper bound, so the roll is 0 to 98, and one roll is
        // shared by every candidate. A candidate with Probabilidad 30 passes on 31 of the 99
        // values; 98 or more always passes.
        int random = UnityEngine.Random.Range(0, 99);
        int level = Game.instance.GetEngine().youtuber.mainLevel;
        List<Mini_historia> results = new List<Mini_historia>();
        
        List<Mini_historia> allhis = this.miniHistorias.FindAll(h => h.Keypoint == key.ToString() );
        foreach(Mini_historia presel in allhis) {
            bool correct = true;
            if (random > presel.Probabilidad)
                correct = false;

            if (level < presel.Level_min || level > presel.Level_max)
                correct = false;

			correct &= this.IsCorrectEscenario(presel);
            // GetLastMiniFromKeyPoint returns 0 when nothing was shown yet for this key point, so
            // on the first check only a record with id 0 would be excluded.
            correct &= presel.Id != GetLastMiniFromKeyPoint(key);

            if (correct)
                results.Add(presel);
        }

        if(results.Count > 0) {
            // Candidates are filtered in any scene, but one is only shown in one of the six
            // houses.
            if ( Loader.ActualScene == Loader.Escenario.Casa1 || Loader.ActualScene == Loader.Escenario.Casa2 || Loader.ActualScene == Loader.Escenario.Casa3 || Loader.ActualScene == Loader.Escenario.Casa4 || Loader.ActualScene == Loader.Escenario.Casa5 || Loader.ActualScene == Loader.Escenario.Casa6) { // Si no estamos en casa no salen las mini-historias.
                int resultindex = Random.Range(0, results.Count);
                Mini_historia his = results[resultindex];
                this.GenerateNewMiniHistory(his);
            }            
        }            

        // Only the periodic key resets the timer, so Update re-arms it; other key points leave the
        // schedule alone. The reset happens whether or not a history was shown.
        if(key == MiniHistorias.KeyPoint.Periodico) {
            this.nextTimeCheck = -1;
        }
    }

    private long GetLastMiniFromKeyPoint(KeyPoint key ) {
        string skey = key.ToString();
        if(this.lastMiniHistorias.ContainsKey(skey)) {
            return this.lastMiniHistorias[skey];
        }
        return 0;
    }

   
    /// <summary>
    /// Insert or overwrite, so each key point keeps only its latest id.
    /// </summary>
    private void SetLastMiniFromKeyPoint(string key, long miniID) {
        if(this.lastMiniHistorias.ContainsKey(key)) {
            this.lastMiniHistorias[key] = miniID;
        }
        else {
            this.lastMiniHistorias.Add(key, miniID);
        }
    }

    /// <summary>
    /// Each branch looks up the context the record refers to and returns if it is missing. The
    /// return comes before activeHistory and the last id are set, so nothing is shown and the
    /// history can be tried again. Fields filled before a failed lookup, such as friendHigh, stay
    /// set until the next call.
    /// </summary>
    public void GenerateNewMiniHistory(Mini_historia his) {
        if (his == null)
            return;
		this.canal = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming);
		this.friendHigh = null;
		this.friendLow = null;
		this.gameMine = null;
		this.gameOther = null;
		this.decorationMine = null;
		this.decorationOther = null;
		this.clothMine = null;
		this.clothOther = null;
        this.evento = null;

        // A record whose render image is Amigo takes this friend path whatever its Item value, and
        // needs both a good friend and a known one.
        if (his.Item == Item.Amigo.ToString() || his.Render_imagen == Imagen.Amigo.ToString()) {
			friendHigh = FriendData.GetRandomGoodFriend();
			if (friendHigh == null) {
				return;
			}

			friendLow = FriendData.GetRandomKnown();
			if (friendLow == null) {
				return;
			}
		}
		else if (his.Item == Item.JuegoPropio.ToString()) {
			Gaming_game_owneds games = GamingGamesOwnedDAO.GetGamesOwned();
			if (games.Count <= 0) {
				return;
			}

			// The owned entry only carries a game id, so the full game is fetched from the
			// library.
			this.gameMine = GamingGameLibraryDAO.GetGameForID(games[Random.Range(0, games.Count)].Id_game);
		}
		else if (his.Item == Item.JuegoGeneral.ToString()) {
			Gaming_games games = GamingGameLibraryDAO.GetActiveNotOwnedGames();
			if (games.Count <= 0) {
				return;
			}
            this.gameOther = games[Random.Range(0, games.Count)];

        }
		else if (his.Item == Item.Ropa.ToString()) {
			Cloth_items forSaleClothes = new Cloth_items();
            // Clothes for sale are narrowed in SQL by current house, player level and sex.
            forSaleClothes.GetBySqlStatement("select * from cloth_item where num_house<={0} and level<={1} and sex={2} and type in(0,1,3); ", Engine.Get().current_house, Engine.Get().youtuber.GetLevel(), Engine.Get().youtuber.data.Sex);
            Cloth_owneds ownedClothes = ClothDAO.GetOwned();
			List<Cloth_item> cloths_equips = new List<Cloth_item>(ClothDAO.GetClothEquipped(Engine.Get().youtuber));
			List<Cloth_item> notOwned = new List<Cloth_item>();
			List<Cloth_item> owned = new List<Cloth_item>();
			// Splits the clothes for sale into ones not owned and owned ones that are not in the
			// equipped list. Owned clothes found in that list go into neither pool, so a negative
			// outcome never removes clothing the player is wearing.
			foreach (Cloth_item cloth in forSaleClothes) {
				if (ownedClothes.Find(co => co.Id_cloth == cloth.Id) == null) {
					notOwned.Add(cloth);
				}
				else if (!cloths_equips.Contains(cloth)) {
					owned.Add(cloth);
				}
			}
			// Both pools must be non-empty because the outcome can either remove an owned piece or
			// grant a new one.
			if (owned.Count <= 0 || notOwned.Count <= 0) {
				return;
			}
			clothMine = owned[Random.Range(0, owned.Count)];
			clothOther = notOwned[Random.Range(0, notOwned.Count)];

        }
		else if (his.Item == Item.ObjetoDecoracion.ToString()) {
			Decoration_items forSale = new Decoration_items();
            forSale.GetBySqlStatement("select * from decoration_item where num_house<={0} and level<={1}", Engine.Get().current_house, Engine.Get().youtuber.GetLevel());
            Decoration_owneds owneds = DecorationDAO.GetOwned();
			List<Decoration_item> notOwned = new List<Decoration_item>();
			List<Decoration_item> owned = new List<Decoration_item>();
			// Unlike clothes, decorations have no equipped check, so any owned one in range can be
			// picked for removal.
			foreach (Decoration_item decoration in forSale) {
				if (owneds.Find(co => co.Id_decoration == decoration.Id) == null) {
					notOwned.Add(decoration);
				}
				else {
					owned.Add(decoration);
				}

			}
			if (owned.Count <= 0 || notOwned.Count <= 0) {
				return;
			}
			decorationMine = owned[Random.Range(0, owned.Count)];
			decorationOther = notOwned[Random.Range(0, notOwned.Count)];
		}
        else if(his.Item == Item.Evento.ToString() ) {
            List<Event> eventos = EventDAO.GetAllIncomingEvents();

            if(eventos.Count <= 0) {
                return;
            }

            // Only events with Payed equal to 0 qualify, because a positive payout marks the
            // chosen event as paid.
            List<Event> filtered = new List<Event>();
            foreach(Event e in eventos) {
                if(e.Payed == 0)
                    filtered.Add(e);
            }

            if(filtered.Count <= 0) {
                return;
            }

            this.evento = filtered[UnityEngine.Random.Range(0, filtered.Count)];
        }

        // Set only after all context is found, which blocks further histories until AnswerQuestion
        // runs.
        this.activeHistory = his;
		string pregunta = ParsearTexto("minihistoria_pregunta_",his);
		string textoOk = ParsearTexto("minihistoria_positive_button_",his);
		string textoNO = ParsearTexto("minihistoria_negative_button_",his);
		string title = LocaleManager.getLiteral("_titulo_mini_historias_" + his.Render_imagen);
		
		// The sprite callback can fire later (friend photos are generated), so the dialog may open
		// after this method returns. The texts are already built, and the last id below is
		// recorded without waiting.
		this.GetHistorySprite(his, delegate(Sprite sp, Object da) {
			UIController.instance.ShowMiniHistoria(title, pregunta,textoOk,textoNO,sp, delegate(bool positive) {
				this.AnswerQuestion(positive);
			});
		});
        this.SetLastMiniFromKeyPoint(his.Keypoint, his.Id);
    }

    /// <summary>
    /// PayHistory must run before activeHistory is cleared; the result text uses the same context
    /// fields as the question.
    /// </summary>
    public void AnswerQuestion(bool positive) {        
		this.PayHistory(this.activeHistory, positive);
		string sresult = positive ? "minihistoria_positive_" : "minihistoria_negative_";
		sresult = this.ParsearTexto(sresult, this.activeHistory);
        UIController.instance.ShowMiniHistoriaResult(this.activeHistory, sresult, positive);
        this.activeHistory = null;
    }

    /// <summary>
    /// Each effect reads the positive or the negative column of the record, depending on the
    /// answer.
    /// </summary>
    public void PayHistory(Mini_historia his, bool positive) {
        long money = positive ? his.Money_positivo : his.Money_negativo;
		long fama = positive ? his.Fama_positivo : his.Fama_negativo;
		long cansancio = positive ? his.Cansancio_positivo : his.Cansancio_negativo;
		long hambre = positive ? his.Hambre_positivo : his.Hambre_negativo;
		long motivacion = positive ? his.Motivacion_positivo : his.Motivacion_negativo;
		long vida = positive ? his.Vida_social_positivo : his.Vida_social_negativo;
		long subs_num = positive ? his.Subscriptores_positivo : his.Subscriptores_negativo;
		long subs_status = positive ? his.Status_subscriptores_positivo : his.Status_subscriptores_negativo;
		long friend_lvl = positive ? his.Nivel_amigo_positivo : his.Nivel_amigo_negativo;
		long item = positive ? his.Item_positivo : his.Item_negativo;

        YoutuberController youtuber = Engine.Get().youtuber;
        // Negative money is spent with SpendWithoutCheck, so a penalty is applied even when it
        // exceeds the player's funds.
        if (money > 0) {
			Engine.Get().AddMoney(money);
        }
        if (money < 0) {
			Engine.Get().SpendWithoutCheck(-money);
        }
        if (fama != 0) {
            // Fame is a percentage of the experience gap to the next level. If the current level
            // needs 1000 and the next 1500, the gap is 500, and fama 20 adds 500 * 0.2 = 100
            // experience. A negative value subtracts.
            float expYoutuber = YoutuberController.getExperienciePerLevel(youtuber.GetLevel()+1) - YoutuberController.getExperienciePerLevel(youtuber.GetLevel());
			Engine.Get().youtuber.AddMainExp(expYoutuber*(fama/100f));
        }
        // Stat deltas are added directly, with no clamping in this method.
        if (cansancio != 0) {
			youtuber.energy += cansancio;
        }
        if (hambre != 0) {
			youtuber.hunger += hambre;
        }
        if (motivacion != 0) {
			youtuber.motivation += motivacion;
        }
        if (vida != 0) {
			youtuber.social_life += vida;
        }

        if (subs_num != 0 || subs_status != 0) {
			Channel channel = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming);
            if (channel != null) {
				// subs_num is a percent change: 10000 subscribers with 5 becomes 10500, and with
				// -5 becomes 9500. The cast truncates fractions, and the status delta is added
				// unscaled.
				channel.Subscribers = (long)(channel.Subscribers*(1+(subs_num/100f)));
				channel.Status += subs_status;
                channel.Save();
				// Setting the flag makes the main UI refresh the channel values after the save.
				ChannelDAO.ChannelStatsNeedsUpdate = true; //Cosas de la UI principal para que sepa que se han actualizado los valores

            }
        }



		// The sign of item matters for friends, clothes and decorations. For own games, general
		// games and events, any non-zero value removes the game, adds the game or marks the event
		// paid.
		if (item != 0) {
			if (his.Item == Item.Amigo.ToString() || his.Render_imagen == Imagen.Amigo.ToString()) {
				if (item < 0) { //Se cabreao con ella
					// A loss hurts the relation with the good friend, while a gain improves the
					// relation with the merely known one.
					FriendData.DecreaseRelation(this.friendHigh);
				}
				if (item > 0) { //Se reconcilia con él
					FriendData.IncreaseRelation(this.friendLow, true);
				}

			}
			else if (his.Item == Item.JuegoPropio.ToString()) {
				GamingGamesOwnedDAO.RemoveGame(this.gameMine.Id);
			}
			else if (his.Item == Item.JuegoGeneral.ToString()) {
				GamingGamesOwnedDAO.AddPurchasedGame((int)this.gameOther.Id, StoreDAO.PuchaseState.Purchased);
			}
			else if (his.Item == Item.Ropa.ToString()) {
				if (item < 0) {
					ClothDAO.RemoveCloth(this.clothMine.Id);
				}
				if (item > 0) {
					ClothDAO.AddPurchaseCloth((int)this.clothOther.Id);
				}
			}
			else if (his.Item == Item.ObjetoDecoracion.ToString()) {
				if (item < 0) {
					DecorationDAO.RemoveDecoration(this.decorationMine.Id);
				}
				if (item > 0) {
					DecorationDAO.AddOwned((DecorationDAO.TYPE)this.decorationOther.Id, StoreDAO.PuchaseState.Purchased);
				}
				// Decorations are reassigned after any non-zero change, so the scene reflects the
				// added or removed item.
				Game.instance.itemsAssigner.ReUpdateDecoration();
            } else if(his.Item == Item.Evento.ToString()) {
                EventDAO.SetHasPayed((int)this.evento.Id);
            }
		}
    }

    /// <summary>
    /// Starts true, so Cualquiera and any unlisted value pass. Each specific scene check can only
    /// set false; CasaCualquiera takes Loader.IsInHouse() and FiestaEnCasa requires
    /// Game.instance.isParty.
    /// </summary>
    public bool IsCorrectEscenario(Mini_historia presel) {
        bool result = true;
        if (presel.Escenario == Escenario.CasaCualquiera.ToString()) {
            result = Loader.IsInHouse();
        }
        if (presel.Escenario == Escenario.Casa1.ToString() && Loader.ActualScene != Loader.Escenario.Casa1) {
            result = false;
        }
        if (presel.Escenario == Escenario.Casa2.ToString() && Loader.ActualScene != Loader.Escenario.Casa2) {
            result = false;
        }
        if (presel.Escenario == Escenario.Casa3.ToString() && Loader.ActualScene != Loader.Escenario.Casa3) {
            result = false;
        }
        if (presel.Escenario == Escenario.Casa4.ToString() && Loader.ActualScene != Loader.Escenario.Casa4) {
            result = false;
        }
        if (presel.Escenario == Escenario.Casa5.ToString() && Loader.ActualScene != Loader.Escenario.Casa5) {
            result = false;
        }
        if (presel.Escenario == Escenario.Casa6.ToString() && Loader.ActualScene != Loader.Escenario.Casa6) {
            result = false;
        }
        if (presel.Escenario == Escenario.cine.ToString() && Loader.ActualScene != Loader.Escenario.cine)
        {
			result = false;
		}
		if (presel.Escenario == Escenario.Feria1.ToString() && Loader.ActualScene != Loader.Escenario.Feria1)
		{
			result = false;
		}
		if (presel.Escenario == Escenario.Feria2.ToString() && Loader.ActualScene != Loader.Escenario.Feria2)
		{
			result = false;
		}
		if (presel.Escenario == Escenario.Feria3.ToString() && Loader.ActualScene != Loader.Escenario.Feria3)
		{
			result = false;
		}
		if (presel.Escenario == Escenario.Presentacion.ToString() && Loader.ActualScene != Loader.Escenario.Presentacion)
		{
			result = false;
		}
		if (presel.Escenario == Escenario.Disco.ToString() && Loader.ActualScene != Loader.Escenario.Disco)
		{
			result = false;
		}
		if (presel.Escenario == Escenario.Boda.ToString() && Loader.ActualScene != Loader.Escenario.Boda)
		{
			result = false;
		}
		// FeriaCualquiera passes in any of the three fair scenes and fails elsewhere.
		if (presel.Escenario == Escenario.FeriaCualquiera.ToString() && Loader.ActualScene != Loader.Escenario.Feria1 && Loader.ActualScene != Loader.Escenario.Feria2 && Loader.ActualScene != Loader.Escenario.Feria3)
		{
			result = false;
		}
		if (presel.Escenario == Escenario.FiestaEnCasa.ToString() && !Game.instance.isParty)
		{
			result = false;
		}
		return result;
    }

	/// <summary>
	/// Looks up the localized literal baseText + his.Id, e.g. "minihistoria_pregunta_" with id 12
	/// gives key "minihistoria_pregunta_12". It fills the placeholders name, item_name,
	/// friend_relation, subscribers_num and subscribers_status, using empty strings when the
	/// context is absent.
	/// </summary>
	public string ParsearTexto(string baseText, Mini_historia his) {
		string name = Game.instance.GetEngine().youtuber.name;
		string item_name = "";
		string relation = "";
		string subs_num = "";
		string subs_status = "";

		if (canal != null) {
			subs_num = LocaleManager.formatNumber(canal.Subscribers);
			subs_status = ChannelDAO.GetStatusString(canal);
		}
		
		if (his.Item == Item.Amigo.ToString() || his.Render_imagen == Imagen.Amigo.ToString())
		{
			if (friendLow != null) {
				Youtuber you = YoutuberDAO.GetYoutuber((int)friendLow.Youtuber);
				item_name = you.Name;
				relation = LocaleManager.getLiteral(((FriendData.EFriendRelation)friendLow.Relation).ToString());
			}
			// Checked after friendLow, so when both friends are set the text names the good friend
			// and that friend's relation.
			if (friendHigh != null) {
				Youtuber you = YoutuberDAO.GetYoutuber((int)friendHigh.Youtuber);
				item_name = you.Name;
				relation = LocaleManager.getLiteral(((FriendData.EFriendRelation)friendHigh.Relation).ToString());
			}
        }
		else if (his.Item == Item.JuegoPropio.ToString())
		{
			if (gameMine != null) {
				item_name = gameMine.Name;
			}
		}
		else if (his.Item == Item.JuegoGeneral.ToString())
		{
			if (gameOther != null) {
				item_name = gameOther.Name;
			}
		}
		else if (his.Item == Item.Ropa.ToString())
		{
			if (clothMine != null) {
				item_name = LocaleManager.getLiteral(clothMine.Title);
			}
			// The owned piece's name is replaced by the not-owned one unless Item_positivo is
			// negative, so the name follows the item that the positive outcome acts on.
			if (his.Item_positivo >= 0) {
				if (clothOther != null) {
					item_name = LocaleManager.getLiteral(clothOther.Title);
				}
			}
		}
		else if (his.Item == Item.ObjetoDecoracion.ToString())
		{
			if (decorationMine != null) {
				item_name = DecorationDAO.GetItemName(decorationMine);
			}
			if (his.Item_positivo >= 0) {
				if (decorationOther != null) {
					item_name = DecorationDAO.GetItemName(decorationOther);
				}
			}
        }
        else if (his.Item == Item.Evento.ToString()) {
            if(this.evento != null) {
                item_name = this.evento.Name;
            }
        }
		
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("name", name);
		parameters.Add("item_name", item_name);
		parameters.Add("friend_relation", relation);
		parameters.Add("subscribers_num", subs_num);
		parameters.Add("subscribers_status", subs_status);

		string news_final = LocaleManager.getLiteral(baseText + his.Id, parameters);
		return news_final;
	}



    /// <summary>
    /// Friend histories use a generated photo of the friend, preferring friendHigh as ParsearTexto
    /// does. Other histories use a sprite whose name equals Render_imagen. A missing friend or
    /// sprite calls back with null, so the dialog still opens.
    /// </summary>
    public void GetHistorySprite(Mini_historia historia, GenerateYoutubers.OnComplete callback) {
        if (historia.Item == Item.Amigo.ToString() || historia.Render_imagen == Imagen.Amigo.ToString()) {
            YoutuberController youtuber = null;
            if (friendLow != null) {
                youtuber = YoutuberDAO.GetYoutuberController((int)friendLow.Youtuber);
            }
            if (friendHigh != null) {
                youtuber = YoutuberDAO.GetYoutuberController((int)friendHigh.Youtuber);
            }

            if (youtuber != null) {
				Game.instance.youtubeGen.GetPhoto(youtuber, delegate (Sprite s, Object d) {
                    callback(s, d);
                }, null);
            }
            else {
                callback(null,null);
            }

        } else {
            string imagen = historia.Render_imagen;

            if(this.historySprites == null) {
                this.historySprites = new Dictionary<string,Sprite>();
                // All icons are loaded once and cached by name. Two sprites with the same name
                // would make Add throw.
                Sprite[] list = Resources.LoadAll<Sprite>("MiniHistorias/icons_historias");
                for(int i = 0; i< list.Length; ++i) {
                    this.historySprites.Add(list[i].name, list[i]);
                }
                Resources.UnloadUnusedAssets();
            }
            if(this.historySprites.ContainsKey(imagen)) {
                callback(this.historySprites[imagen], null);
            }
            else {
                Debug.LogError("historySprites not found: " + imagen );
                callback(null,null);
            }
            
        }
    }

}
