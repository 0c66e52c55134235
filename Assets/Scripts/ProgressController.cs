/*
 * Decides whether shop sections, video types, activities and homes are unlocked for the current
 * youtuber. CheckProgressElement reads the main level, the current house, owned gaming platforms,
 * existing channels, tutorial state and two cached event flags. CheckBDProgress has to run before
 * the Cinema and Disco checks, or those stay false. For some levels, ShowProgress shows popups or
 * starts a post-tutorial, and those levels line up with the level gates in CheckProgressElement.
 * One CheckProgressElement case also shows a popup, and instance state limits how often it
 * appears.
 */
using UnityEngine;
using DAO;

public class ProgressController
{
    public enum ProgressElement
    {
        DecoShop, VideoFirstImpresions, InfoParty,
        NextHome, MaxHome, VideoReview, VideoTutorials, FoodShop,
        GamesShop, ConsolesShop, CookShop, MusicShop, ClothShop,
        TechShop, MobileMuro, MobileSelfie, MobileFollow, NewColaborator,
        VideoInterview, VideoTAGs, Vlog, Noctambulo, Hashtag
        ,ActividadParaLaCaridad, ActividadConEstilo
        ,ActividadReferralMarketing, ActividadAmistades
        ,Disco, Cinema
    }

	// Variables de control:
	bool firstCinema = false;
	/// <summary>
	/// These flags only change from false to true. Once one is set, CheckBDProgress skips its event
	/// query.
	/// </summary>
	bool firstDisco = false;
    /// <summary>
    /// This is the highest current_house for which the max-level popup has been shown by this
    /// instance. The starting value of -1 lets house 0 trigger it the first time.
    /// </summary>
    int popupAvisoNoMasXp_porSesion = -1;

	public ProgressController()
	{
	}

    // Llamar a esto al cargar el juego para guardarlo en memoria:
    public void CheckBDProgress(){
		// Each flag becomes true when at least one event of its type has Assisted equal to 1.
		if (!firstCinema) {
			// ever assisted movie:
			int assisted = EventDAO.GetAllEventsByType (1).FindAll( o => o.Assisted==1).Count;
			firstCinema = assisted > 0;
		}
		if (!firstDisco) {
			// ever assisted disco:
			int assisted = EventDAO.GetAllEventsByType (0).FindAll( o => o.Assisted==1).Count;
			firstDisco = assisted > 0;
		}
    }

    /// <summary>
    /// CheckProgressElement, comprueba si el youtuber tiene el lvl suficiente para mirar un elemento de la tienda
    /// </summary>
    public bool CheckProgressElement (ProgressElement element) {
        // Elements with no case, such as VideoFirstImpresions and MobileB cases not listed, return
        // false. So does InfoParty, whose case never sets il.
        bool il = false;
        switch(element){
            case ProgressElement.DecoShop:
                if(Game.instance.GetEngine().youtuber.mainLevel >= 4){
                    il = true;
                }
                break;
            case ProgressElement.InfoParty:
                break;
            case ProgressElement.VideoReview:
                if(Game.instance.GetEngine().youtuber.mainLevel >= 9){
                    il = true;
                }
                break;
            case ProgressElement.VideoTutorials:
                if(Game.instance.GetEngine().youtuber.mainLevel >= 12){
                    il = true;
                }
                break;
            case ProgressElement.NextHome:
                // Each house has its own level threshold. For example, at house 2 a level of 20
                // gives true and 19 gives false. No current_house outside 0 to 4 ever passes.
                if((Game.instance.GetEngine().youtuber.mainLevel >= 5 && Game.instance.GetEngine().current_house == 0) ||
                    (Game.instance.GetEngine().youtuber.mainLevel >= 10 && Game.instance.GetEngine().current_house == 1) ||
                    (Game.instance.GetEngine().youtuber.mainLevel >= 20 && Game.instance.GetEngine().current_house == 2) ||
                    (Game.instance.GetEngine().youtuber.mainLevel >= 30 && Game.instance.GetEngine().current_house == 3) ||
                    (Game.instance.GetEngine().youtuber.mainLevel >= 50 && Game.instance.GetEngine().current_house == 4)
                ){
                    il = true;
                }
                break;
            case ProgressElement.MaxHome:
                // These thresholds are above the NextHome ones for the same house. For example, at
                // house 1, NextHome opens at level 10 and MaxHome at level 15.
                if((Game.instance.GetEngine().youtuber.mainLevel >= 8 && Game.instance.GetEngine().current_house == 0) ||
                    (Game.instance.GetEngine().youtuber.mainLevel >= 15 && Game.instance.GetEngine().current_house == 1) ||
                    (Game.instance.GetEngine().youtuber.mainLevel >= 25 && Game.instance.GetEngine().current_house == 2) ||
                    (Game.instance.GetEngine().youtuber.mainLevel >= 40 && Game.instance.GetEngine().current_house == 3) ||
                    (Game.instance.GetEngine().youtuber.mainLevel >= 60 && Game.instance.GetEngine().current_house == 4)
                ){
                    il = true;

                    // avisar una vez por casa cuando haya llegado a su Xp máxima de casa:
                    if( popupAvisoNoMasXp_porSesion < Engine.Get().current_house ){

                        UIController.instance.ShowGenericPopupRival(LocaleManager.getLiteral("_title_max_lvl_house"),
                          LocaleManager.getLiteral("_desc_max_lvl_house"),
                          Narrativa.GetOldMeController(), null);

                        popupAvisoNoMasXp_porSesion = Engine.Get().current_house;
                    }
                }
                break;
            case ProgressElement.FoodShop:
                if(Game.instance.GetEngine().current_house > 0){
                    il = true;
                }
                break;
            case ProgressElement.MobileMuro:
            case ProgressElement.MobileSelfie:
            case ProgressElement.MobileFollow:
                // Platform ids are checked in the order 6, 5, 2, and the first one purchased picks
                // the enum value. If none is purchased, MobileB1G1 stays.
                GamingPlatformDAO.GamingPlatform aux_platform = GamingPlatformDAO.GamingPlatform.MobileB1G1;
                if(GamingPlatformDAO.isGamingPlatformOwned(6) == StoreDAO.PuchaseState.Purchased){
                    aux_platform = GamingPlatformDAO.GamingPlatform.MobileB2G2;
                }
                else if(GamingPlatformDAO.isGamingPlatformOwned(5) == StoreDAO.PuchaseState.Purchased){
                    aux_platform = GamingPlatformDAO.GamingPlatform.MobileB1G2;
                }
                else if(GamingPlatformDAO.isGamingPlatformOwned(2) == StoreDAO.PuchaseState.Purchased){
                    aux_platform = GamingPlatformDAO.GamingPlatform.MobileB2G1;
                }
                // MobileSelfie needs platform 6 or 5. MobileMuro and MobileFollow accept any of 6,
                // 5 or 2.
                if(element == ProgressElement.MobileSelfie){
                    if(aux_platform == GamingPlatformDAO.GamingPlatform.MobileB2G2 || aux_platform == GamingPlatformDAO.GamingPlatform.MobileB1G2){
                        il = true;
                    }
                }
                else{
                    if(aux_platform != GamingPlatformDAO.GamingPlatform.MobileB1G1){
                        il = true;
                    }
                }
                break;
            case ProgressElement.NewColaborator:
                // For example, with current_house 4 and player.Length 1, 2 > 0 gives true. With
                // current_house 2 and the same length, 0 > 0 gives false.
                if(Game.instance.GetEngine().current_house - 2 > Game.instance.player.Length - 1){
                    il = true;
                }
                break;
            case ProgressElement.ClothShop:
                // The shop also unlocks while the Fiesta tutorial state is the active tutorial,
                // before that post-tutorial is marked finished.
                if (Engine.Get().tutorial.IsPostTutorialfinished (TutorialManager.PostTutorial.Fiesta)) {
					il = true;
				}else if (Engine.Get().tutorial.istutorialActive && Engine.Get().tutorial.actualTutorial is TutorialStateFiesta) {
					il = true;
				}
				break;
            case ProgressElement.TechShop:
                il = true;
                break;
            case ProgressElement.GamesShop:
            case ProgressElement.ConsolesShop:
                // The shop unlocks as soon as a channel of the matching type exists, whatever the
                // level.
                if(ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming) != null){
                    il = true;
                }
                break;
            case ProgressElement.MusicShop:
                if(ChannelDAO.getChannel(ChannelDAO.ChannelType.Music) != null){
                    il = true;
                }
                break;
            case ProgressElement.CookShop:
                if(ChannelDAO.getChannel(ChannelDAO.ChannelType.Gastronomy) != null){
                    il = true;
                }
                break;
            case ProgressElement.ActividadParaLaCaridad:
				if(Game.instance.GetEngine().youtuber.mainLevel >= 4){
					il = true;
				}
				break;
			case ProgressElement.ActividadConEstilo:
				if(Game.instance.GetEngine().youtuber.mainLevel >= 18){
					il = true;
				}
				break;
			case ProgressElement.ActividadAmistades:
				if(Game.instance.GetEngine().youtuber.mainLevel >= 2){
					il = true;
				}
				break;
			case ProgressElement.ActividadReferralMarketing:
				if(Game.instance.GetEngine().youtuber.mainLevel >= 26){
					il = true;
				}
				break;
            case ProgressElement.Vlog:
                if(Game.instance.GetEngine().youtuber.mainLevel >= 6){
                    il = true;
                }
                break;
            case ProgressElement.Noctambulo:
                if(Game.instance.GetEngine().youtuber.mainLevel >= 8){
                    il = true;
                }
                break;
            case ProgressElement.Hashtag:
                if(Game.instance.GetEngine().youtuber.mainLevel >= 10){
                    il = true;
                }
                break;
            case ProgressElement.VideoInterview:
                if(Game.instance.GetEngine().youtuber.mainLevel >= 14){
                    il = true;
                }
                break;
            case ProgressElement.VideoTAGs:
                if(Game.instance.GetEngine().youtuber.mainLevel >= 22){
                    il = true;
                }
                break;
			// This reads the cached flag only, so it reflects the database as of the last
			// CheckBDProgress call.
			case ProgressElement.Cinema:
				il = firstCinema;
				break;
			case ProgressElement.Disco:
				il = firstDisco;
				break;
        }
        return il;
    }

    /// <summary>
    /// GetProgressValue, retorna un valor númerico segons a lo que se ha de mirar el progrés dins del juego
    /// Per al Noctambulo es 20, sino es 0.
    /// </summary>
    public int GetProgressValue(ProgressElement element) {
        if(element == ProgressElement.Noctambulo){
            return 20;
        }
        return 0;
    }

    /// <summary>
    /// Levels 2, 3, 6 and 14 show a popup, level 4 starts the Decoracion post-tutorial, and any
    /// other level does nothing.
    /// </summary>
    public void ShowProgress(int lvl){
        if(lvl == 2){
			UIController.instance.ShowGenericPopupRival (LocaleManager.getLiteral ("_nuevo_nivel_title"),
				LocaleManager.getLiteral ("tutorial_cambio_nivel"), Narrativa.GetOldMeController (), null);
        }
        else if(lvl == 3){
			UIController.instance.ShowGenericPopupRival (LocaleManager.getLiteral ("_nuevo_nivel_title"),
				LocaleManager.getLiteral ("tutorial_nuevo_talento"), Narrativa.GetOldMeController (), null);
        }
        else if(lvl == 4){
            // Level 4 is also the DecoShop gate in CheckProgressElement.
            Game.instance.GetEngine ().tutorial.StartPostTutorial (TutorialManager.PostTutorial.Decoracion);
        }
        else if(lvl == 6){
            // Levels 6 and 14 match the Vlog and VideoInterview gates in CheckProgressElement.
            UIController.instance.ShowGenericPopupRival (LocaleManager.getLiteral ("_title_new_video_vlog"),
                LocaleManager.getLiteral ("_desc_new_video_vlog"),
                Narrativa.GetOldMeController (), null);
        }
        else if(lvl == 14){
            UIController.instance.ShowGenericPopupRival (LocaleManager.getLiteral ("_title_new_video_interview"),
                LocaleManager.getLiteral ("_desc_new_video_interview"),
                Narrativa.GetOldMeController(), null);
        }
    }
}
