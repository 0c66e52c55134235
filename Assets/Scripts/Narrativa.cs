/*
 * Drives the game's story as a chain of numbered steps (EPaso) that unlock by house, subscribers,
 * money, days passed, events and ranking. Each step has three in-memory states: absent (not
 * started), false (started), and true (completed). The states are loaded from the narrativa_pasos
 * table by Init and written back row by row as steps start or finish. Callers feed
 * CheckEmpezarPaso from CheckLoadScene, CheckNewDay and step callbacks. That method tests a step's
 * prerequisites and hands it to InitPaso, which runs the step's effects, popups and rival visit,
 * then marks it started or completed. The rival and the "old me" avatar are cached in static
 * fields shared by all instances, so Init or Reset must clear them when the savegame changes.
 */
using System.Collections;
using System.Collections.Generic;
using DAO;
using UnityEngine;
using System.Linq;
using DAOData;

/// <summary>
/// Holds no Unity component state. It must be created and then given Init before any query, because
/// pasosCompletados stays null until then.
/// </summary>
public class Narrativa {
    /// <summary>
    /// Minimum ChannelDAO.total_subscribers for Casa1_Encargo; the next three gate
    /// Casa2_EventoblackBerry, Casa2_MasEspacio and Casa4_Cambiar in that order.
    /// </summary>
    private const int RequisitoSubscriptores1 = 400;
    private const int RequisitoSubscriptores2 = 25000;
    private const int RequisitoSubscriptores3 = 50000;
    private const int RequisitoSubscriptores4 = 1000000;
    /// <summary>
    /// Story data id and duration in days for the errand created by Casa1_Encargo.
    /// </summary>
    private const int Casa1_EngargoId = 1;
    private const int Casa1_EngargoDias = 5;
    /// <summary>
    /// Event data id of the fair. Casa1_Congreso creates that event and Casa1_CongresoFin and
    /// CheckLoadScene look it up again among past events. Casa1_FeriaDiaMaximo is the earliest day
    /// the fair can be scheduled.
    /// </summary>
    private const int Casa1_FeriaId = 6;
    private const int Casa1_FeriaDiaMaximo = 40;
    private const int Casa1_CostFeria = 100;
    private const int Casa2_CostPresentacion = 0;
    private const int Casa4_CostPresentacion = 0;
    private const int Casa5_CostPresentacion = 0;
    /// <summary>
    /// Days between a presentation's creation and its event day. The Casa2 value is also used to
    /// build the window in which Casa2_EventoblackBerryFin may fire.
    /// </summary>
    private const int Casa2_PresentacionSumaDias = 3;
    private const int Casa4_PresentacionSumaDias = 7;
    private const int Casa5_PresentacionSumaDias = 7;

    /// <summary>
    /// The numeric values are stored in the paso column, so renumbering would misread existing
    /// saves. Init relies on ascending order to pick the first unfinished step.
    /// </summary>
    public enum EPaso
    {
        None = 0,
        Casa1_Inicio = 1,
        Casa1_Trabajar = 2,
		Casa1_Encargo = 3,
        Casa1_EncargoFin = 4,
        Casa1_Congreso = 5,
        Casa1_Examen = 6,
        Casa1_CongresoFin = 7,
        Casa1_Cambiar = 8,
        Casa2_Inicio = 9,
        Casa2_EventoblackBerry = 10,
        Casa2_EventoblackBerryFin = 11,
        Casa2_EventoblackBerryBuy = 12,
        Casa2_Cambiar = 13,
        Casa2_MasEspacio = 14,
        Casa3_ContrataColaborador = 15,
        Casa3_ColaboradorContratado = 16,
        Casa3_AbreCanal = 17,
        Casa3_NuevoPC = 18,
        Casa3_NuevoPCComprado = 19,
        Casa3_Cambiar = 20,
        Casa4_Inicio = 21,
        Casa4_Presentacion = 22,
        Casa4_PresentacionFin = 23,
        Casa4_IPhoneBuy = 24,
        Casa4_Cambiar = 25,
        Casa5_Inicio = 26,
        Casa5_Presentacion = 27,
        Casa5_PresentacionFin = 28,
        Casa5_NumeroUno = 29,
		Casa5_Cambiar = 30,
		Casa6_Inicio = 31
    }
    
    /// <summary>
    /// A missing key means the step never started, false means started but unfinished, and true
    /// means completed.
    /// </summary>
    private Dictionary<EPaso, bool> pasosCompletados;
    /// <summary>
    /// Day of the most recently saved or completed step, or -1 before any. Casa3_AbreCanal,
    /// Casa3_Cambiar, Casa4_Presentacion and Casa5_Presentacion compare it with the current day.
    /// </summary>
    private float timeLastPaso = -1f;
    /// <summary>
    /// First unfinished step found in the save, retried once by CheckLoadScene and then reset to
    /// -1.
    /// </summary>
    private long pasoPendiente = -1;
    /// <summary>
    /// Kept only in memory, so after a reload Casa1_Encargo rebuilds the story when this is null.
    /// </summary>
    private Story primerEncargoRef;
    /// <summary>
    /// Static caches for the two NPC controllers used in popups. They survive instance changes
    /// until Init or Reset nulls them.
    /// </summary>
    private static YoutuberController oldMe;
    private static YoutuberController friend = null;
    /// <summary>
    /// AI_Talk of the spawned rival. The popup callbacks call CancelTalk on it so the visitor stops
    /// talking once the dialogue ends.
    /// </summary>
    private AI_Talk ai;
    /// <summary>
    /// Step whose rival visit was last triggered. StartFriendComeHome uses it to avoid spawning
    /// twice for the same step, and several callbacks reset it to None.
    /// </summary>
    private EPaso lastPasoSpawned;

    public Narrativa() {
        

    }

    /// <summary>
    /// Rebuilds the step states from the database for the current savegame.
    /// </summary>
    public void Init() {
        friend = null;
        oldMe = null;
        pasosCompletados = new Dictionary<EPaso, bool>();
        DAO.Narrativa_pasoss pasos = new DAO.Narrativa_pasoss();
        // Rows arrive in ascending paso order, which makes the first unfinished row the
        // lowest-numbered pending step.
        pasos.GetBySqlStatement("select * from narrativa_pasos where id_savegame={0} order by paso asc", Engine.GetSavegame());
        foreach (DAO.Narrativa_pasos narrativaPaso in pasos) {
            // A paso may appear in several rows. A later row can only upgrade false to true, so
            // one completed row is enough to count the step as completed.
            if (!pasosCompletados.ContainsKey((Narrativa.EPaso)narrativaPaso.Paso))
            {
                pasosCompletados.Add((Narrativa.EPaso)narrativaPaso.Paso, narrativaPaso.Completado == 1);
            }
            else if (!pasosCompletados[(Narrativa.EPaso)narrativaPaso.Paso])
            {
                pasosCompletados[(Narrativa.EPaso)narrativaPaso.Paso] = narrativaPaso.Completado == 1;
            }
            // Only the first unfinished row is kept, and only while pasoPendiente is still
            // negative.
            if (narrativaPaso.Completado == 0 && pasoPendiente < 0) {
                pasoPendiente = narrativaPaso.Paso;
            }

            // Keeps the largest stored Time; for rows at days 3, 9 and 7 the result is 9.
            if (narrativaPaso.Time > timeLastPaso) {
                timeLastPaso = narrativaPaso.Time;
            }
        }
    }

    /// <summary>
    /// Clears only the static rival and old-me caches; step states and timers are untouched.
    /// </summary>
    public static void Reset() {
        friend = null;
        oldMe = null;
    }
    

    /// <summary>
    /// True only for a step that was started and is not yet completed; an absent step returns
    /// false.
    /// </summary>
    public bool IsPasoStarted(EPaso paso) {
        return pasosCompletados.ContainsKey(paso) && pasosCompletados[paso] == false;
    }

    public bool IsPasoCompleted(EPaso paso)
    {
        return pasosCompletados.ContainsKey(paso) && pasosCompletados[paso] == true;
    }

    /// <summary>
    /// Decides whether a step may run now and, if so, hands it to InitPaso with the outcome flag
    /// and number passed through. Completed steps, a loading game and being outside a house all
    /// stop it. Each branch then checks the step's own prerequisites. A branch whose condition
    /// fails does nothing, so callers can poll freely.
    /// </summary>
    public void CheckEmpezarPaso(EPaso paso, bool extraSuccess = true, long extraNum = 0)
    {
        if (IsPasoCompleted(paso))
        {
            return;
        }
        // Game.instance.loading is set to true while a new house loads, for example by
        // Casa2_Cambiar, so no step starts during the switch.
        if (Game.instance.loading)
        {
            return;
        }
        if (!Loader.IsInHouse())
        {
            return;
        }


		// Casa1_Inicio, Casa1_Trabajar, Casa1_Examen and Casa2_EventoblackBerryBuy have no
		// prerequisites here and start on any call that passes the guards above.
		if (paso == EPaso.Casa1_Inicio) {
			this.InitPaso (paso, extraSuccess, extraNum);
		}
		else if (paso == EPaso.Casa1_Trabajar) {
				this.InitPaso (paso, extraSuccess, extraNum);
		} else if (paso == EPaso.Casa1_Encargo) {
			// Needs Casa1_Inicio completed and at least 400 subscribers.
			if (IsPasoCompleted (EPaso.Casa1_Inicio) && ChannelDAO.total_subscribers >= RequisitoSubscriptores1) {
				InitPaso (paso, extraSuccess, extraNum);
			}
		} else if (paso == EPaso.Casa1_Congreso) {
			if (IsPasoCompleted (EPaso.Casa1_Encargo)) {
				InitPaso (paso, extraSuccess, extraNum);
			}
		} else if (paso == EPaso.Casa1_Examen) {
			InitPaso (paso, extraSuccess, extraNum);
		} else if (paso == EPaso.Casa1_EncargoFin) {
			if (IsPasoCompleted (EPaso.Casa1_Encargo)) {
				InitPaso (paso, extraSuccess, extraNum);
			}
		} else if (paso == EPaso.Casa1_CongresoFin) {
			// Only fires in Casa1, once the first past fair event has a day strictly before the
			// current day. With the fair on day 40, it can fire from day 41 on.
			if (IsPasoCompleted (EPaso.Casa1_Congreso) && Loader.ActualScene == Loader.Escenario.Casa1) {
				DAO.Events events = EventDAO.GetPastEventsByDataId(Casa1_FeriaId, 1);
				if (events.Count > 0 && ((DAO.Event)events [0]).Day < Engine.Get().current_day) {
					InitPaso (paso, extraSuccess, extraNum);
				}
			}
		} else if (paso == EPaso.Casa1_Cambiar) {
            // HouseData.moneyReq[1] is the money threshold for leaving the first house.
            if (IsPasoCompleted(EPaso.Casa1_CongresoFin) && Engine.Get().Money >= HouseData.moneyReq [1])
            {
                InitPaso(paso, extraSuccess, extraNum);
            }
		} else if (paso == EPaso.Casa2_Inicio) {
			if (Loader.ActualScene == Loader.Escenario.Casa2) {
				InitPaso (paso, extraSuccess, extraNum);
			}
		} else if (paso == EPaso.Casa2_EventoblackBerry) {
            if (IsPasoCompleted(EPaso.Casa2_Inicio) && ChannelDAO.total_subscribers >= RequisitoSubscriptores2)
            {
                InitPaso(paso, extraSuccess, extraNum);
            }
		} else if (paso == EPaso.Casa2_EventoblackBerryFin) {
			if (IsPasoCompleted (EPaso.Casa2_EventoblackBerry) && Loader.ActualScene == Loader.Escenario.Casa2) {
				// Looks up the most recent event of type 5, which the inline comment names as a
				// presentation.
				DAO.Event evento = EventDAO.GetLastEventByType (5); //5 -> Presentación
				// With a Casa2 offset of 3, the event day must lie strictly between current_day -
				// 5 and current_day - 3. On day 20, an event on day 16 qualifies, but days 15 and
				// 17 do not.
				if (evento != null && evento.Day > Engine.Get ().current_day - Casa2_PresentacionSumaDias -2 && evento.Day < Engine.Get ().current_day - Casa2_PresentacionSumaDias) {
					InitPaso (paso, extraSuccess, extraNum);
				}
			}
		} else if (paso == EPaso.Casa2_EventoblackBerryBuy) {
                InitPaso(paso, extraSuccess, extraNum);
        } else if (paso == EPaso.Casa2_MasEspacio) {
            // Checks only the subscriber count, with no earlier step required.
            if (ChannelDAO.total_subscribers >= RequisitoSubscriptores3)
            {
                InitPaso(paso, extraSuccess, extraNum);
            }
		} else if (paso == EPaso.Casa2_Cambiar) {
			if (IsPasoCompleted (EPaso.Casa2_MasEspacio)) {
				InitPaso (paso, extraSuccess, extraNum);
			}
		} else if (paso == EPaso.Casa3_ContrataColaborador) {
			if (Loader.ActualScene == Loader.Escenario.Casa3 && IsPasoCompleted (EPaso.Casa2_Cambiar)) {
				InitPaso (paso, extraSuccess, extraNum);
			}
		} else if (paso == EPaso.Casa3_ColaboradorContratado) {
            // Fires once more than one player is present in Game.instance.player after the hiring
            // step has completed.
            if (IsPasoCompleted(EPaso.Casa3_ContrataColaborador) && Game.instance.player.Length > 1)
            {
                InitPaso(paso, extraSuccess, extraNum);
            }
		} else if (paso == EPaso.Casa3_AbreCanal) {
            // Needs more than 15 days since the last completed step. If timeLastPaso is 30, the
            // current day must exceed 45.
            if (IsPasoCompleted(EPaso.Casa3_ColaboradorContratado) && timeLastPaso + 15 < Engine.Get().current_day)
                    {
                InitPaso(paso, extraSuccess, extraNum);
            }
        } else if (paso == EPaso.Casa3_NuevoPC)
        {
            if (IsPasoCompleted(EPaso.Casa3_AbreCanal))
            {
                InitPaso(paso, extraSuccess, extraNum);
            }
        } else if (paso == EPaso.Casa3_NuevoPCComprado)
        {
            if (IsPasoCompleted(EPaso.Casa3_NuevoPC))
            {
                InitPaso(paso, extraSuccess, extraNum);
            }
		} else if (paso == EPaso.Casa3_Cambiar) {
			// Uses the same 15-day gap, measured from the CompletarPaso of Casa3_NuevoPCComprado
			// or any step completed after it.
			if (IsPasoCompleted (EPaso.Casa3_NuevoPCComprado) && timeLastPaso + 15 < Engine.Get().current_day) {
				InitPaso (paso, extraSuccess, extraNum);
			}
		} else if (paso == EPaso.Casa4_Inicio) {
            if (Loader.ActualScene == Loader.Escenario.Casa4 &&IsPasoCompleted(EPaso.Casa3_Cambiar))
            {
                InitPaso(paso, extraSuccess, extraNum);
            }
        } else if (paso == EPaso.Casa4_Presentacion)
        {
			// Needs more than 3 days since the last completed step, which is normally
			// Casa4_Inicio.
			if (IsPasoCompleted (EPaso.Casa4_Inicio) && timeLastPaso + 3f < Engine.Get ().current_day) {
				InitPaso (paso, extraSuccess, extraNum);
			}
		} else if (paso == EPaso.Casa4_PresentacionFin) {
			if (IsPasoCompleted (EPaso.Casa4_Presentacion) && Loader.ActualScene == Loader.Escenario.Casa4) {
                DAO.Event evento = EventDAO.GetLastEventByType(5);
                // Uses the same (current_day - 5, current_day - 3) window as the Casa2 check,
                // written with literal numbers. An iPhone presentation created on day 10 is set
                // for day 17.2 and qualifies while the current day is between 20.2 and 22.2.
                if (evento != null && evento.Day > Engine.Get().current_day - 5 && evento.Day < Engine.Get().current_day - 3)
                {
                    InitPaso(paso, extraSuccess, extraNum);
                }
            }
        } else if (paso == EPaso.Casa4_IPhoneBuy)
        {
            if (IsPasoCompleted(EPaso.Casa4_PresentacionFin))
            {
                InitPaso(paso, extraSuccess, extraNum); 
            }
		} else if (paso == EPaso.Casa4_Cambiar) {
			// Needs Casa4_Inicio completed, at least 1,000,000 subscribers, and NetworkDAO
			// reporting the player in the best network for the Gaming channel.
			if (IsPasoCompleted (EPaso.Casa4_Inicio) && ChannelDAO.total_subscribers >= RequisitoSubscriptores4) {
				bool imGaming = NetworkDAO.ImInTheBestNetwork (ChannelDAO.getChannel (ChannelDAO.ChannelType.Gaming).Id);
				if (imGaming) {
					InitPaso (paso, extraSuccess, extraNum);	
				}
			}
		} else if (paso == EPaso.Casa5_Inicio) {
			if (Loader.ActualScene == Loader.Escenario.Casa5 && IsPasoCompleted(EPaso.Casa4_Cambiar))
			{
				InitPaso (paso, extraSuccess, extraNum);
			}
		} else if (paso == EPaso.Casa5_Presentacion) {
			// Needs more than 5 days since the last completed step.
			if (IsPasoCompleted (EPaso.Casa5_Inicio) && timeLastPaso + 5f < Engine.Get ().current_day) {
				InitPaso (paso, extraSuccess, extraNum);
			}
		} else if (paso == EPaso.Casa5_PresentacionFin) {
			if (IsPasoCompleted (EPaso.Casa5_Presentacion) && Loader.ActualScene == Loader.Escenario.Casa5) {
				DAO.Event evento = EventDAO.GetLastEventByType(5);
				if (evento != null && evento.Day > Engine.Get().current_day - 5f && evento.Day < Engine.Get().current_day - 3f) {
					InitPaso (paso, extraSuccess, extraNum);
				}
			}
		} else if (paso == EPaso.Casa5_NumeroUno) {
			if (Loader.ActualScene == Loader.Escenario.Casa5 && IsPasoCompleted(EPaso.Casa5_Inicio)) {
				// Fires when the player's ranking is 1 or lower.
				bool rank1 = YoutuberDAO.GetRanking (Engine.Get ().youtuber.data) <= 1;
				if (rank1) {
					InitPaso (paso, extraSuccess, extraNum);	
				}
			}
		} else if (paso == EPaso.Casa5_Cambiar) {
			if (IsPasoCompleted (EPaso.Casa5_NumeroUno) && Engine.Get().Money >= HouseData.moneyReq[5]) {
				InitPaso (paso, extraSuccess, extraNum);
			}
		} else if (paso == EPaso.Casa6_Inicio && IsPasoCompleted(EPaso.Casa5_Cambiar) && Loader.ActualScene == Loader.Escenario.Casa6) {
			InitPaso (paso, extraSuccess, extraNum);
		}
    }

    /// <summary>
    /// Runs a step's effects. Steps that show a rival visit are first marked started with
    /// EmpezarPaso and only completed inside the popup callback, so an interrupted dialogue leaves
    /// them started. At that point a later CheckEmpezarPaso re-enters here. The !IsPasoStarted
    /// tests keep one-time effects, such as creating events or giving money, from repeating on
    /// re-entry.
    /// </summary>
    public void InitPaso(EPaso paso, bool extraSuccess = true, long extraNum = 0)
    {
		if (paso == EPaso.Casa1_Inicio) {
			CompletarPaso (paso);

		}
		
		// A separate if/else chain from the Casa1_Inicio test above and from the chain starting at
		// Casa2_Inicio below. Each step still matches only one branch.
		if (paso == EPaso.Casa1_Trabajar)
		{
            CompletarPaso(paso);
        } else if (paso == EPaso.Casa1_Encargo) {
			// Creates the errand story on first entry, or again after a reload when the in-memory
			// reference is lost.
			if (!IsPasoStarted (paso) || primerEncargoRef == null) {
				DAO.Story_data newStoryData = new DAO.Story_data (Casa1_EngargoId);
				newStoryData.Duration = Casa1_EngargoDias;
				primerEncargoRef = StoryFactory.createStory (newStoryData);

                EmpezarPaso(paso);
			}

			StartFriendComeHome (paso, () => {
				UIController.instance.GetFriendFace ((sprite, data) => {
					UIController.instance.ShowGenericPopupHomo (LocaleManager.getLiteral ("narrativa_encargo_1_title"), LocaleManager.getLiteral ("narrativa_encargo_1_1", "name", Engine.Get().youtuber.name), sprite, (ok) => {
						// Accepting the story happens only when the player closes the rival's
						// popup, which then completes the step and frees lastPasoSpawned for the
						// next visit.
						primerEncargoRef.AcceptStory ();
						if (ai != null) {
							ai.CancelTalk ();
						}
						CompletarPaso (paso);
						lastPasoSpawned = EPaso.None;
					});
				});
			} );

		}
        else if (paso == EPaso.Casa1_EncargoFin)
        {
            // Reward or penalty is applied once: 20 money when extraSuccess is true, otherwise the
            // rival's relation level is decremented by 0.5.
            if (!IsPasoStarted(paso))
            {
                YoutuberController rival = GetYoutuberController();
                if (extraSuccess)
                {
                    Game.instance.GetEngine().AddMoney(20);
                }
                else
                {
                    DAO.Friend_data friend = FriendData.GetByYoutuber(rival.GetID());
                    FriendData.DecrementRelationLevel(friend, 0.5f);
                }
                EmpezarPaso(paso);
            }

            StartFriendComeHome(paso, () => {
                UIController.instance.GetFriendFace ((sprite, data) => {
                    UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("narrativa_encargo_1_title"), LocaleManager.getLiteral(extraSuccess ? "narrativa_encargo_good_1" : "narrativa_encargo_bad_1", "name", Engine.Get().youtuber.name), sprite, (ok) =>
                    {
                        CompletarPaso(paso);
                        // Completing the errand's end immediately tries to start the congress
                        // step, which needs Casa1_Encargo completed.
                        CheckEmpezarPaso(EPaso.Casa1_Congreso);
                        lastPasoSpawned = EPaso.None;
                        if (ai != null) {
                            ai.CancelTalk();
                        }
                    });
                });
            } );
        }
		else if (paso == EPaso.Casa1_Congreso)
		{
			// Fallback literal key used when the fair already exists and this re-entry skips
			// creating it.
			string eventName = "_presentacion";
			if (!IsPasoStarted (paso)) {
				YoutuberController engagador = GetYoutuberController ();
				Engine.Get().objetivos.AddObjetivo(ObjetivosNarrativa.EObjetivoNarrativa.Casa1Congreso);
				ObjetivosNarrativa.needUpdate = true;
				DAO.Event_data eData = new DAO.Event_data (Casa1_FeriaId);
				eData.Cost_base = Casa1_CostFeria;
				// Schedules the fair at the later of seven days ahead and day 40. From day 10 it
				// goes on day 40, and from day 35 it goes on day 42.
				DAO.Event evento = Engine.Get ().events.createEventInBD (eData,(int)Mathf.Max(Engine.Get().current_day+7,Casa1_FeriaDiaMaximo));
				// Stores the rival's id as the first of three underscore-separated slots, with X
				// in the other two.
				evento.Friends_ids = engagador.GetID () + "_X_X";
				evento.Save();
				eventName = eData.Name_literal;
                CompletarPaso(paso);
            }

			UIController.instance.GetFriendFace ((sprite, data) => {
				UIController.instance.ShowGenericPopupHomo (LocaleManager.getLiteral ("narrativa_encargo_1_title"), LocaleManager.getLiteral ("narrativa_encargo_2", "feria_name", LocaleManager.getLiteral (eventName)), sprite, (ok2) => {
				});
			} );
			
		}
        else if (paso == EPaso.Casa1_Examen)
        {
            // The exam step completes at once and then retries the congress step, which only runs
            // when Casa1_Encargo is completed.
            CompletarPaso(paso);
            if (!IsPasoCompleted(EPaso.Casa1_Congreso))
            {
                CheckEmpezarPaso(EPaso.Casa1_Congreso);
            }
        }
        else if (paso == EPaso.Casa1_CongresoFin)
        {
			// extraSuccess comes from CheckLoadScene as whether the fair event was paid, and it
			// selects the good or bad congress text.
			EmpezarPaso (paso);
			StartFriendComeHome (paso, () => {
				UIController.instance.GetFriendFace ((sprite, data) => {
					UIController.instance.ShowGenericPopupHomo (LocaleManager.getLiteral ("narrativa_comp_piso_titulo"), LocaleManager.getLiteral (extraSuccess ? "narrativa_congreso_good" : "narrativa_congreso_bad", "name", Engine.Get().youtuber.name), sprite, (ok1) => {
						UIController.instance.ShowGenericPopupHomo (LocaleManager.getLiteral ("narrativa_comp_piso_titulo"), LocaleManager.getLiteral ("narrativa_comp_piso", "name", Engine.Get().youtuber.name), sprite, (ok2) => {
							if (ai != null) {
								ai.CancelTalk ();
							}
							CompletarPaso(paso);
                        	 // The congress goal is removed only after both popups are closed, and
                        	 // then the move-out step is tested against the money requirement.
                        	 Engine.Get().objetivos.DeleteObjetivo(ObjetivosNarrativa.EObjetivoNarrativa.Casa1Congreso);
							CheckEmpezarPaso(EPaso.Casa1_Cambiar);
							lastPasoSpawned = EPaso.None;
						});
					});
				});
			} );
        }
        else if (paso == EPaso.Casa1_Cambiar)
        {
            // Completes immediately and adds the shared-flat goal, which Casa2_Inicio deletes once
            // the new house is reached.
            CompletarPaso(paso);
            Engine.Get().tutorial.StartPostTutorial(TutorialManager.PostTutorial.House);
            Engine.Get().objetivos.AddObjetivo(ObjetivosNarrativa.EObjetivoNarrativa.Casa1ompartirPiso);
            ObjetivosNarrativa.needUpdate = true;

        }
        // A new if chain. Casa1_Cambiar falls into it too, but no branch here matches a Casa1
        // step.
        if (paso == EPaso.Casa2_Inicio)
        {
			// Marked started first, so completion and the goal swap to Casa2_100KSubs happen only
			// after both welcome popups are dismissed.
			EmpezarPaso (paso);
			UIController.instance.ShowGenericPopupRival (LocaleManager.getLiteral (""), LocaleManager.getLiteral ("narrativa_bienvenida_casa2_1"), GetOldMeController (), (ok) => {
				UIController.instance.ShowGenericPopupRival (LocaleManager.getLiteral (""), LocaleManager.getLiteral ("narrativa_bienvenida_casa2_2"), GetOldMeController (), (ok2) => {
					CompletarPaso (paso);
                    Engine.Get().objetivos.DeleteObjetivo(ObjetivosNarrativa.EObjetivoNarrativa.Casa1ompartirPiso);
                    Engine.Get().objetivos.AddObjetivo(ObjetivosNarrativa.EObjetivoNarrativa.Casa2_100KSubs);
                    ObjetivosNarrativa.needUpdate = true;
                    Engine.Get().tutorial.StartPostTutorial(TutorialManager.PostTutorial.Casa2Inicio);
				});
			});
		}
		else if (paso == EPaso.Casa2_EventoblackBerry)
		{
			if (!IsPasoStarted (paso)) {
				YoutuberController rival = GetYoutuberController ();
				// Platform 2 is announced 0.2 days from now, and its presentation event is placed
				// 3.2 days ahead. That offset is what the Casa2_EventoblackBerryFin window in
				// CheckEmpezarPaso expects.
				DAO.Gaming_platform p = GamingPlatformDAO.GetPlatformById (2); //2->blackberry
				p.Anounce_date = Engine.Get().current_day+0.2f;
				float newEventDay = Engine.Get().current_day + Casa2_PresentacionSumaDias + 0.2f;
				p.Save ();
				DAO.Event ev = EventDAO.CreatePresentation ((int)p.Id, newEventDay, false);
				ev.Name = GamingGameLibraryDAO.getConsoleFullName(p.Name);
				ev.Friends_ids = rival.GetID () + "_X_X";
				ev.Cost = 0;
				ev.Payed = 0;
				ev.Save ();
				// The new event is synced and added to the agenda under its own id, so the event
				// list and agenda both show it.
				Engine.Get().events.SyncEvents();
				Engine.Get().agendaDAO.InsertNewRow(newEventDay, (int) Engine.Get().current_day, ev.Name, AgendaDAO.RowType.evento, ev.Id.ToString());
				EmpezarPaso (paso);

            }
            
			StartFriendComeHome (paso, () => {
				UIController.instance.GetFriendFace ((sprite, data) => {
					UIController.instance.ShowGenericPopupHomo (LocaleManager.getLiteral ("presentacion"), LocaleManager.getLiteral ("narrativa_present_blackberry", "name", Engine.Get().youtuber.name), sprite, (ok2) => {
						CompletarPaso (paso);
                        if (ai != null)
                        {
                            ai.CancelTalk();
                        }
                        lastPasoSpawned = EPaso.None;
                    });
				});
			});
		}
        else if (paso == EPaso.Casa2_EventoblackBerryFin)
        {
			// Completes directly and grants 100 money; the date window was already checked by
			// CheckEmpezarPaso.
			CompletarPaso (paso);
            Engine.Get().AddMoney(100);
		}

		else if (paso == EPaso.Casa2_EventoblackBerryBuy) {
			CompletarPaso (paso);
            Engine.Get().tutorial.StartPostTutorial(TutorialManager.PostTutorial.Muro);
		}
        else if (paso == EPaso.Casa2_MasEspacio)
        {
			// Completed before the popup, then the goal is removed. Closing the popup outlines the
			// door, and a coroutine removes the outline five seconds later.
			CompletarPaso (paso);

			UIController.instance.GetFriendFace ((sprite, data) => {
			UIController.instance.ShowGenericPopupRival (LocaleManager.getLiteral (""), LocaleManager.getLiteral ("narrativa_alcanza_100k_1"), GetOldMeController (), (ok) => {
                TDoor door = (TDoor) Game.instance.tObjects.Find((item) => item is TDoor);
                OutlineObject oodoor = door.GetComponent<OutlineObject>();
                oodoor.SetTutorialOutline(-1f);
                Game.instance.StartCoroutine(cDisableOutlineDoor_Delayed());
            });
			});
            Engine.Get().objetivos.DeleteObjetivo(ObjetivosNarrativa.EObjetivoNarrativa.Casa2_100KSubs);
        }

		else if (paso == EPaso.Casa2_Cambiar) {
				// The old-me popup leads into a rival visit with a two-choice popup; the branch
				// stays uncompleted until the last popup closes.
				UIController.instance.GetFriendFace ((sprite, data) => {
				UIController.instance.ShowGenericPopupRival ("", LocaleManager.getLiteral ("narrativa_alcanza_100k_2"), GetOldMeController (), (ok2) => {
					StartFriendComeHome (paso, () => {
						UIController.instance.ShowGenericPopupBi (LocaleManager.getLiteral ("narrativa_alcanza_100k_3_title"), LocaleManager.getLiteral ("narrativa_alcanza_100k_3", "name", Engine.Get().youtuber.name), sprite, (ok3) => {
							if (ai != null) {
								ai.CancelTalk ();
							}
							YoutuberController rival = GetYoutuberController ();
							// Choosing to collaborate changes nothing. Refusing sets the rival's
							// relation to 7 with level 0, and later steps read that value to pick
							// hater texts, drop the rival from presentations, or end a
							// collaboration.
							if (ok3) {
								//collaborate!
							} else {
								//ghost!
								DAO.Friend_data friend_data = FriendData.GetByYoutuber(rival.GetID());
								friend_data.Relation = 7; //avoid
								friend_data.Level = 0;
								friend_data.Save();
							}
							UIController.instance.ShowGenericPopupHomo (LocaleManager.getLiteral ("narrativa_alcanza_100k_3_title"), LocaleManager.getLiteral (ok3 ? "narrativa_alcanza_100k_conmigo" : "narrativa_alcanza_100k_solo"), sprite, (ok4) => {
								// Advances to the next house and reloads the room with loading
								// set, so CheckEmpezarPaso ignores calls until loading ends. The
								// step is completed right after the load is requested.
								Engine.Get().current_house++;
								Game.instance.loading = true;
								Game.currentEngine = Engine.Get();
								Loader.LoadRoom();
								CompletarPaso (paso);
							});
						});
					});
				});
			});
		}

		else if (paso == EPaso.Casa3_ContrataColaborador) {
			// Completes immediately; the two old-me popups are informational only, and the hiring
			// goal stays until Casa3_ColaboradorContratado deletes it.
			CompletarPaso (paso);
			UIController.instance.ShowGenericPopupRival (LocaleManager.getLiteral (""), LocaleManager.getLiteral ("narrativa_colaborador_1"), GetOldMeController (), (ok1) => {
				UIController.instance.ShowGenericPopupRival (LocaleManager.getLiteral (""), LocaleManager.getLiteral ("narrativa_colaborador_2"), GetOldMeController (), (ok2) => {

				});
			});
			Engine.Get().objetivos.AddObjetivo(ObjetivosNarrativa.EObjetivoNarrativa.Casa3ContrataColaborador);
			ObjetivosNarrativa.needUpdate = true;
		}

		else if (paso == EPaso.Casa3_ColaboradorContratado) {
			CompletarPaso(paso);
            Engine.Get().tutorial.StartPostTutorial(TutorialManager.PostTutorial.ColaboradorVideo);
            Engine.Get().objetivos.DeleteObjetivo(ObjetivosNarrativa.EObjetivoNarrativa.Casa3ContrataColaborador);
        }
		else if (paso == EPaso.Casa3_AbreCanal) {
			CompletarPaso(paso);
            // Chains straight into Casa3_NuevoPC, whose only prerequisite is this step.
            CheckEmpezarPaso(EPaso.Casa3_NuevoPC);
        }
        else if (paso == EPaso.Casa3_NuevoPC)
        {
            CompletarPaso(paso);
            Engine.Get().objetivos.AddObjetivo(ObjetivosNarrativa.EObjetivoNarrativa.Casa3NuevoPC);
            ObjetivosNarrativa.needUpdate = true;
            UIController.instance.ShowGenericPopupRival(LocaleManager.getLiteral(""), LocaleManager.getLiteral("narrativa_nuevo_pc_1"), GetOldMeController(), (ok2) => {
               
            });
            // Collects scene ghosts that have a TBasicPCBuyer in zone 1, makes each visible, and
            // pans the main camera to the start point of the last one processed.
            if (Game.instance.ghosts != null) {
                List<GameObject> newPcBuyers = new List<GameObject>();
                foreach (var ghost in Game.instance.ghosts) {
                    if (ghost == null)
                    {
                        continue;
                    }
                    if (ghost.GetComponent<TBasicPCBuyer>() != null && ghost.GetComponent<TBasicPCBuyer>().GetZone() == 1)
                    {
                        newPcBuyers.Add(ghost);
                    }
                }

                Vector3 newPosition = Vector3.zero;
                TBasicPCBuyer pcBuyer = null;
                if (newPcBuyers != null && newPcBuyers.Count > 0) {
                    foreach (GameObject newBuyer in newPcBuyers) {
                        pcBuyer = newBuyer.GetComponent<TBasicPCBuyer>();
                        if (pcBuyer != null)
                        {
                            pcBuyer.UpdateVisibility(true);
                            newPosition = pcBuyer.trStart.position;
                        }
                    }
                    if (Game.instance.cameras.mainCamera != null && Game.instance.cameras.mainCamera.GetComponent<CameraMove>() != null)
                    {
                        Game.instance.cameras.mainCamera.GetComponent<CameraMove>().MoveTowardsNewCenter(pcBuyer.trStart.position, 180, false, 0.5f, 0.7f);
                    }
                }
            }
        }
        else if (paso == EPaso.Casa3_NuevoPCComprado)
        {
            // Completing this step sets timeLastPaso, which starts the 15-day wait checked by
            // Casa3_Cambiar.
            CompletarPaso(paso);
            Engine.Get().objetivos.DeleteObjetivo(ObjetivosNarrativa.EObjetivoNarrativa.Casa3NuevoPC);
            UIController.instance.ShowGenericPopupRival(LocaleManager.getLiteral(""), LocaleManager.getLiteral("narrativa_nuevo_pc_2"), GetOldMeController(), (ok2) => {

            });
        }
		else if (paso == EPaso.Casa3_Cambiar) {
            CompletarPaso(paso);
            UIController.instance.ShowGenericPopupRival(LocaleManager.getLiteral(""), LocaleManager.getLiteral("narrativa_necesito_nuevos_colabs"), GetOldMeController(), (ok2) => {
                //change house
                TDoor door = (TDoor) Game.instance.tObjects.Find((item) => item is TDoor);
                OutlineObject oodoor = door.GetComponent<OutlineObject>();
                oodoor.SetTutorialOutline(-1f);
                Game.instance.StartCoroutine(cDisableOutlineDoor_Delayed());
            });

		} else if (paso == EPaso.Casa4_Inicio) {
			// Adds the Casa4Requisitos goal, which Casa4_Cambiar deletes after the subscriber and
			// network checks pass.
			CompletarPaso (paso);
            Engine.Get().objetivos.AddObjetivo(ObjetivosNarrativa.EObjetivoNarrativa.Casa4Requisitos);
            ObjetivosNarrativa.needUpdate = true;
            UIController.instance.ShowGenericPopupRival(LocaleManager.getLiteral(""), LocaleManager.getLiteral("narrativa_network_1", "name", Engine.Get().youtuber.name), GetOldMeController(), (ok) => {
                UIController.instance.ShowGenericPopupRival(LocaleManager.getLiteral(""), LocaleManager.getLiteral("narrativa_network_2", "name", Engine.Get().youtuber.name), GetOldMeController(), (ok2) => {
                    UIController.instance.ShowGenericPopupRival(LocaleManager.getLiteral(""), LocaleManager.getLiteral("narrativa_network_3", "name", Engine.Get().youtuber.name), GetOldMeController(), (ok3) => {
                    });
                });
            });
			
		} else if (paso == EPaso.Casa4_Presentacion) {
			// The rival and its relation are read before the started check because both the event
			// guests and the popup text depend on relation 7.
			YoutuberController colaborador = GetYoutuberController ();
			DAO.Friend_data friend_Data = FriendData.GetByYoutuber (colaborador.GetID ());
			if (!IsPasoStarted (paso)) {
				// Platform 6 is announced 0.2 days ahead, and its presentation is set 7.2 days
				// ahead. For a presentation created on day 10, that makes day 17.2.
				DAO.Gaming_platform p = GamingPlatformDAO.GetPlatformById (6); //6->Iphone 6
				p.Anounce_date = Engine.Get().current_day+0.2f;
				float newEventDay = Engine.Get().current_day + Casa4_PresentacionSumaDias + 0.2f;
				p.Save ();
				DAO.Event ev = EventDAO.CreatePresentation ((int)p.Id, newEventDay, false);
				ev.Name = GamingGameLibraryDAO.getConsoleFullName(p.Name);
				ev.Friends_ids = colaborador.GetID () + "_X_X";
				// A rival with relation 7 is left out of the guest slots entirely.
				if (friend_Data.Relation == 7) {
					ev.Friends_ids = "X_X_X";
				}
				ev.Cost = 0;
				ev.Payed = 0;
				ev.Save ();
				Engine.Get().events.SyncEvents();
				Engine.Get().agendaDAO.InsertNewRow(newEventDay, (int) Engine.Get().current_day, ev.Name, AgendaDAO.RowType.evento, ev.Id.ToString());
				EmpezarPaso (paso);
			}
			string texto1 = "narrativa_present_appeal_amigo";
			if (friend_Data.Relation == 7) {
				texto1 = "narrativa_present_appeal_hater_1";
			}
			StartFriendComeHome (paso, () => {
				UIController.instance.GetFriendFace ((sprite, data) => {
					UIController.instance.ShowGenericPopupHomo (LocaleManager.getLiteral ("presentacion"), LocaleManager.getLiteral (texto1, "name", Engine.Get().youtuber.name), sprite, (ok2) => {
						CompletarPaso (paso);
					});
				});
			});
		} else if (paso == EPaso.Casa4_PresentacionFin) {
			// The most recent type-5 event decides the outcome. With no such event, the step is
			// neither started nor completed.
			DAO.Event evento = EventDAO.GetLastEventByType(5);
			if (evento != null) {
				if (!IsPasoStarted (paso)) {
					// The 100 money bonus is given once, and only if that event was paid.
					if (evento.Payed == 1) {
						Engine.Get ().AddMoney (100);
					}
					EmpezarPaso (paso);
				}
				YoutuberController colaborador = GetYoutuberController ();
				DAO.Friend_data friend_Data = FriendData.GetByYoutuber (colaborador.GetID ());
				//fail
				if (friend_Data.Relation == 7) {
					List<YoutuberController> colls = Engine.Get().collaborators.Get();
					if (colls != null && colls.Count >= 2){
					StartFriendComeHome (paso, () => {
						UIController.instance.GetFriendFace((sprite, data) =>{
							UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_shop_no_money_title"), LocaleManager.getLiteral("narrativa_present_appeal_hater_2", "name", Engine.Get().youtuber.name), sprite, (ok2) =>{
                                DAO.Friend_data f;
                                f = FriendData.GetByYoutuber(colls[1].GetID());
								Engine.Get ().npc.PerformAction (Game.instance.player [0], null, FriendData.EFriendActions.StopColaboration, null, f, PlayerTalkState.ETalkSubject.None);
								CompletarPaso (paso);
								if (ai != null) {
									ai.CancelTalk ();
								}
							});
						});
					});
						}
				} else {
					//success
					CompletarPaso (paso);
				}
			}
		} else if (paso == EPaso.Casa4_IPhoneBuy) {
			CompletarPaso (paso);
            Engine.Get().tutorial.StartPostTutorial(TutorialManager.PostTutorial.Selfie);
        } else if (paso == EPaso.Casa4_Cambiar) {
            // Completed and the Casa4 goal removed before the popup; closing the popup outlines
            // the door for five seconds.
            CompletarPaso(paso);
            Engine.Get().objetivos.DeleteObjetivo(ObjetivosNarrativa.EObjetivoNarrativa.Casa4Requisitos);
            UIController.instance.ShowGenericPopupRival(LocaleManager.getLiteral(""), LocaleManager.getLiteral("narrativa_network_objetivo_cumplido"), GetOldMeController(), (ok2) => {
                TDoor door = (TDoor) Game.instance.tObjects.Find((item) => item is TDoor);
                OutlineObject oodoor = door.GetComponent<OutlineObject>();
                oodoor.SetTutorialOutline(-1f);
                Game.instance.StartCoroutine(cDisableOutlineDoor_Delayed());
            });
		} else if (paso == EPaso.Casa5_Inicio) {
            // Completes at once, and adds the Casa5NumeroUno goal that Casa5_NumeroUno later swaps
            // for Casa5Espacio.
            UIController.instance.ShowGenericPopupRival("", LocaleManager.getLiteral("narrativa_rank1"), GetOldMeController(), (ok2) => {
            });
            CompletarPaso(paso);
			Engine.Get ().objetivos.AddObjetivo(ObjetivosNarrativa.EObjetivoNarrativa.Casa5NumeroUno);
			ObjetivosNarrativa.needUpdate = true;

		} else if (paso == EPaso.Casa5_Presentacion) {
                // Platform 5 presentation is set 7.2 days ahead with no guests. Unlike Casa4, this
                // step completes in the same call.
                DAO.Gaming_platform p = GamingPlatformDAO.GetPlatformById(5); //5->Iphone 6plus
                p.Anounce_date = Engine.Get().current_day + 0.2f;
                float newEventDay = Engine.Get().current_day + Casa5_PresentacionSumaDias + 0.2f;
                p.Save();
                DAO.Event ev = EventDAO.CreatePresentation((int)p.Id, newEventDay, false);
                ev.Name = GamingGameLibraryDAO.getConsoleFullName(p.Name);
                ev.Friends_ids = "X_X_X";
                ev.Cost = 0;
                ev.Payed = 0;
                ev.Save();
                Engine.Get().events.SyncEvents();
                Engine.Get().agendaDAO.InsertNewRow(newEventDay, (int)Engine.Get().current_day, ev.Name, AgendaDAO.RowType.evento, ev.Id.ToString());
                CompletarPaso(paso);
            
		} else if (paso == EPaso.Casa5_PresentacionFin) {
				// Completes when any type-5 event exists; the date window was already enforced by
				// CheckEmpezarPaso.
				DAO.Event evento = EventDAO.GetLastEventByType(5);
				if (evento != null) {
					CompletarPaso (paso);
				}
		} else if (paso == EPaso.Casa5_NumeroUno) {
			// The goal swap and the first popup happen once. Re-entry only repeats the rival
			// visit.
			if (!IsPasoStarted (paso)) {
				UIController.instance.ShowGenericPopupRival("", LocaleManager.getLiteral("narrativa_rank1_objetivo_cumplido"), GetOldMeController(), (ok) => {
				});
				EmpezarPaso (paso);
				Engine.Get ().objetivos.DeleteObjetivo (ObjetivosNarrativa.EObjetivoNarrativa.Casa5NumeroUno);
				Engine.Get ().objetivos.AddObjetivo (ObjetivosNarrativa.EObjetivoNarrativa.Casa5Espacio);
				ObjetivosNarrativa.needUpdate = true;
			}
			StartFriendComeHome (paso, () => {
				YoutuberController colaborador = GetYoutuberController ();
				DAO.Friend_data friend_Data = FriendData.GetByYoutuber (colaborador.GetID ());
				// The rival's relation picks the friendly or hater dialogue; both mention the
				// youtuber currently at ranking 2.
				bool success = friend_Data.Relation != 7;
				string text1 = string.Empty;
				string text2 = string.Empty;
				string titleText = LocaleManager.getLiteral ("_title_casa_5");
				YoutuberController n2 = YoutuberDAO.GetYoutuberAtRanking(2);
				if (success) {
					text1 = LocaleManager.getLiteral ("narrativa_rank1_amigo_1", "name", Engine.Get().youtuber.name);
					text2 = LocaleManager.getLiteral ("narrativa_rank1_amigo_2", "name_youtuber_2", n2.name);
				} else {
					text1 = LocaleManager.getLiteral ("narrativa_rank1_hater_1", "name", Engine.Get().youtuber.name);
					text2 = LocaleManager.getLiteral ("narrativa_rank1_hater_2", "name_youtuber_2", n2.name);
				}
				UIController.instance.GetFriendFace ((sprite, data) => {
					UIController.instance.ShowGenericPopupHomo (titleText, text1, sprite, (ok2) => {
						UIController.instance.ShowGenericPopupHomo (titleText, text2, sprite, (ok3) => {
							if (ai != null) {
								ai.CancelTalk ();
							}
						});
					});
				});
				// Completion happens when the visit callback runs, while the two popups are still
				// open.
				CompletarPaso (paso);
			});
		} else if (paso == EPaso.Casa5_Cambiar) {
			// Completes and removes Casa5Espacio; the door outline is shown after the popup is
			// closed.
			CompletarPaso(paso);
			Engine.Get().objetivos.DeleteObjetivo(ObjetivosNarrativa.EObjetivoNarrativa.Casa5Espacio);
            UIController.instance.ShowGenericPopupRival(LocaleManager.getLiteral(""), LocaleManager.getLiteral("narrativa_rank1_espacio_objetivo_cumplido"), GetOldMeController(), (ok2) => {
                //change house
				TDoor door = (TDoor) Game.instance.tObjects.Find((item) => item is TDoor);
                OutlineObject oodoor = door.GetComponent<OutlineObject>();
                oodoor.SetTutorialOutline(-1f);
                Game.instance.StartCoroutine(cDisableOutlineDoor_Delayed());
            });
        } else if (paso == EPaso.Casa6_Inicio) {
			// Final step shown: completes at once and shows two old-me popups.
			CompletarPaso (paso);
			UIController.instance.ShowGenericPopupRival (LocaleManager.getLiteral (""), LocaleManager.getLiteral ("narrativa_gestiona_casa6_1"), GetOldMeController (), (ok) => {
				UIController.instance.ShowGenericPopupRival (LocaleManager.getLiteral (""), LocaleManager.getLiteral ("narrativa_gestiona_casa6_2"), GetOldMeController (), (ok2) => {
				});
			});
		}

    }


    /// <summary>
    /// Marks a step as started without finishing it. A completed step is left alone. A new step is
    /// added as false and a row with Completado 0 and the current day is saved. A step already
    /// present as false changes nothing, so repeated calls add no rows.
    /// </summary>
    private void EmpezarPaso(EPaso paso) {
        if (!IsPasoCompleted(paso))
        {
            if (pasosCompletados.ContainsKey(paso))
            {
                pasosCompletados[paso] = false;
            }
            else
            {
                pasosCompletados.Add(paso, false);
                DAO.Narrativa_pasos np = new DAO.Narrativa_pasos();
                np.Paso = (long)paso;
                np.Time = Engine.Get().current_day;
                np.Id_savegame = Engine.GetSavegame();
                np.Completado = 0;
                np.Save();
            }
        }
    }

    /// <summary>
    /// Public wrapper exposing CompletarPaso, with no prerequisite checks.
    /// </summary>
    public void DEBUG_CompletarPaso(EPaso paso) {
        CompletarPaso(paso);
    }

    /// <summary>
    /// Sets the step to completed in memory, then updates its saved row or creates one if none
    /// exists, with Completado 1 and the current day. Resetting timeLastPaso here restarts every
    /// "days since last step" gate in CheckEmpezarPaso.
    /// </summary>
    private void CompletarPaso(EPaso paso)
    {
        if (pasosCompletados.ContainsKey(paso))
        {
            pasosCompletados[paso] = true;
        }
        else
        {
            pasosCompletados.Add(paso, true);
        }
        DAO.Narrativa_pasoss np = new DAO.Narrativa_pasoss();
        // Only the first matching row is updated; any other rows for the same paso keep their
        // values.
        np.GetBySqlStatement("select * from narrativa_pasos where id_savegame={0} and paso={1};",Engine.GetSavegame(),(int)paso);
        DAO.Narrativa_pasos pAnt = null;
        if (np.Count > 0)
        {
            pAnt = np[0];
        }
        else
        {
            pAnt = new DAO.Narrativa_pasos();
        }
        pAnt.Paso = (long)paso;
        pAnt.Time = Engine.Get().current_day;
        pAnt.Id_savegame = Engine.GetSavegame();
        pAnt.Completado = 1;
        pAnt.Save();
        timeLastPaso = Engine.Get().current_day;
    }

    /// <summary>
    /// Called after a scene loads. Tries every house's opening step, each of which checks the
    /// current scene itself, and then the steps that depend on past events or counters. It ends by
    /// retrying the first unfinished step found by Init.
    /// </summary>
    public void CheckLoadScene() {
        Engine.Get().narrativa.CheckEmpezarPaso(EPaso.Casa1_Inicio);
		Engine.Get().narrativa.CheckEmpezarPaso(EPaso.Casa2_Inicio);
		Engine.Get().narrativa.CheckEmpezarPaso(EPaso.Casa3_ContrataColaborador);
		Engine.Get().narrativa.CheckEmpezarPaso(EPaso.Casa4_Inicio);
		Engine.Get().narrativa.CheckEmpezarPaso(EPaso.Casa5_Inicio);
		Engine.Get().narrativa.CheckEmpezarPaso(EPaso.Casa6_Inicio);

		// The first past fair event decides whether the congress ending counts as success, through
		// its Payed flag.
		DAO.Events events = EventDAO.GetPastEventsByDataId(Casa1_FeriaId, 1);
		if (events.Count > 0) {
			CheckEmpezarPaso (EPaso.Casa1_CongresoFin, ((DAO.Event)events[0]).Payed == 1);
		}
		if (IsPasoCompleted (EPaso.Casa1_EncargoFin)) {
			CheckEmpezarPaso (EPaso.Casa1_Congreso);
		}
        CheckEmpezarPaso(EPaso.Casa1_Cambiar);
        CheckEmpezarPaso(EPaso.Casa3_ColaboradorContratado);

		if (IsPasoCompleted (EPaso.Casa2_EventoblackBerry)) {
			CheckEmpezarPaso (EPaso.Casa2_EventoblackBerryFin);
		}
		if (IsPasoCompleted (EPaso.Casa4_Presentacion)) {
			CheckEmpezarPaso (EPaso.Casa4_PresentacionFin);
		}
		if (IsPasoCompleted (EPaso.Casa5_Presentacion)) {
			CheckEmpezarPaso (EPaso.Casa5_PresentacionFin);
		}
		// Consumed after one attempt, whether or not the step actually starts.
		if (pasoPendiente >= 0)
        {
            CheckEmpezarPaso((EPaso)pasoPendiente);
            pasoPendiente = -1;
        }
    }

    /// <summary>
    /// The three presentation endings depend on the day number, so they are re-checked on each new
    /// day as well as on scene load.
    /// </summary>
    public void CheckNewDay() {
		if (IsPasoCompleted (EPaso.Casa2_EventoblackBerry)) {
			CheckEmpezarPaso (EPaso.Casa2_EventoblackBerryFin);
		}
		if (IsPasoCompleted (EPaso.Casa4_Presentacion)) {
			CheckEmpezarPaso (EPaso.Casa4_PresentacionFin);
		}
		if (IsPasoCompleted (EPaso.Casa5_Presentacion)) {
			CheckEmpezarPaso (EPaso.Casa5_PresentacionFin);
		}
	}

    /// <summary>
    /// Builds the "old me" controller once from the player's name, avatar and perks. The avatar is
    /// rebuilt via GetNewAvatarFromDresscodes with arguments 1 and 2, then glasses piece 1 is set
    /// and neck and hat are set to 0. The result is reused until Init or Reset clears it.
    /// </summary>
    public static YoutuberController GetOldMeController()
    {
        if (oldMe == null)
        {
            oldMe = new YoutuberController();
            oldMe.name = Engine.Get().youtuber.name;
            oldMe.avatar = Game.instance.GetNewAvatarFromDresscodes(Engine.Get().youtuber.avatar, 1, 2);
            oldMe.Init(oldMe.name, oldMe.avatar, Engine.Get().youtuber.perks);
            oldMe.avatar.SetPiece(PieceData.Type.glasses, 1);
            oldMe.avatar.SetPiece(PieceData.Type.neck, 0);
            oldMe.avatar.SetPiece(PieceData.Type.hat, 0);

        }
        return oldMe;
    }


    /// <summary>
    /// Returns the cached rival, loading it by the savegame's Id_archienemigo. When no id greater
    /// than zero is stored, it picks a random other youtuber, sets relation 2 with level 100, adds
    /// them as a follower if needed, and saves the id in the savegame. Later calls and sessions
    /// then reuse the same rival.
    /// </summary>
    public static YoutuberController GetYoutuberController()
    {
        if (friend == null) {
			int id_archienemigo = (int)Engine.Get ().savegameData.Id_archienemigo;
			if (id_archienemigo <= 0) {
				DAO.Youtuber newArchienemigo = YoutuberDAO.GetRandomOtherYoutuber (-1);
				if (newArchienemigo != null) {
					friend = new YoutuberController ();
					friend.Init (newArchienemigo);

					DAO.Friend_data friendData = FriendData.GetByYoutuber (friend.GetID ());
					friendData.Relation = 2/*Rival*/; friendData.Level = 100;
					friendData.Save ();
					if (!Engine.Get ().socialNetworkDAO.IsFollower (friend.GetID ())) {
						Engine.Get ().socialNetworkDAO.CreateNewFollower (friend.GetID ());
					}
				}
				Engine.Get ().savegameData.Id_archienemigo = friend.GetID ();
				Engine.Get ().save ();


			} else {
				friend = YoutuberDAO.GetYoutuberController ((int)id_archienemigo);


			}
		}
        return friend;
    }

    /// <summary>
    /// Brings the rival into the scene and runs callback when the face-to-face talk happens. A
    /// repeat call for the same step as lastPasoSpawned returns at once, so per-frame or repeated
    /// checks do not spawn duplicates. If the rival is already present as an AI_Colaborator,
    /// callback runs immediately instead.
    /// </summary>
    public void StartFriendComeHome(EPaso fromPaso, AI_Talk.OnFaceToFace callback)
    {
        if (fromPaso == lastPasoSpawned)
        {
            return;
        }
        YoutuberController yc = GetYoutuberController();
        PlayerStateManager psm = Game.instance.GetPlayerFromId(yc.GetID(), true);
        if (psm != null && psm.GetComponent<AI_Colaborator>() != null) {
            if (callback != null) {
                callback();
            }
			lastPasoSpawned = fromPaso;
            return;
        }

		// Spawns the rival with an AI_Talk component. When the spawned player's id matches, it
		// stores that AI_Talk in ai, flags it as narrative, and adds the callback to its event.
		Game.instance.StartCoroutine(Game.instance.SpawnPlayer(GetYoutuberController().data, typeof(AI_Talk), -1,-1,(psm2)=> {
			lastPasoSpawned = fromPaso;
			if (psm2.youtuberID == yc.GetID()) {
				ai = psm2.gameObject.GetComponent<AI_Talk>();
				ai.isNarrativa = true;
				ai.callback += callback;
			}            
        }));
    }

    /// <summary>
    /// Coroutine started after the door outline is turned on. It waits five seconds and then finds
    /// the scene's first TDoor and switches its tutorial outline off.
    /// </summary>
    public IEnumerator cDisableOutlineDoor_Delayed()
    {
        Game.instance.StopCoroutine(cDisableOutlineDoor_Delayed());
        yield return new WaitForSeconds(5);
        TDoor door = (TDoor)Game.instance.tObjects.Find((item) => item is TDoor);
        OutlineObject oodoor = door.GetComponent<OutlineObject>();
        oodoor.DisableTutorialOutline();
        yield return null;
    }
}
