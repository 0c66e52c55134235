/*
 * Scripts a parent character's visit, whose behaviour depends on the WhatToDo value given through
 * SetTodo: weekly pay, a talk before or after an exam, monitoring study hours, or handing back a
 * monitor. Init starts cUpdate, a coroutine that loops for the object's lifetime. It waits while
 * either character is entering or leaving the house, while this character is cleaning, and while
 * the player can't be interrupted. It then issues one opening order, guarded by _once. At each end
 * of frame it inspects the manager's previous and current state pair to tell when an animated
 * state has finished, and chains the next step. Orders are issued by writing
 * manager.currentOrderQueue, targetPlayer and currentAction. Once end is true, the coroutine sends
 * the character to the door and stops deciding.
 */
using UnityEngine;
using System.Collections;

public class AI_Mom : AI_Base {
  public enum WhatToDo      // INSPECTOR ASIGN
  {
    WEEKLY_PAY,
    BEFORE_EXAM,
    AFTER_EXAM,
    GIVE_MONITOR,
    MONITORING
  }
  /// <summary>
  /// Guards the opening order. It is cleared while the player is entering or leaving and whenever
  /// this character is idle with no action.
  /// </summary>
  bool _once = false;
  /// <summary>
  /// Set by any branch that finishes the visit; cUpdate then issues the exit order.
  /// </summary>
  public bool end;
  float initTime;
  /// <summary>
  /// Static, so every instance reads the same value. Thresholds used here: WEEKLY_PAY 15 and 5,
  /// MONITORING 10.
  /// </summary>
  public static float numHoursStudy;
  WhatToDo toDo;
  /// <summary>
  /// nextExamMark is the rounded mark of the last finished exam. StartConsequence, AfterBronca and
  /// AddCastigs read it.
  /// </summary>
  int nextExamMark, currentNextExam;
  /// <summary>
  /// Loaded only in the AFTER_EXAM opening; ShowAfterMomPopupAndEnd reads its mark and saves it.
  /// </summary>
  DAO.Exam exam;
  bool playerLocked;
  /// <summary>
  /// When not null and the mark is 4 or lower, AddCastigs records this monitor through
  /// TechnologyDAO.SetHasMom(1, ...).
  /// </summary>
  public TMonitor monitorToSteal;
  /// <summary>
  /// True when the player is in a state this character may start an interaction in; recomputed
  /// while waiting.
  /// </summary>
  bool conditionToAttack;

  //----------------------------------------------------------
  public override void Init()
  {
    base.Init();
    // A set trigger stays pending until an animator transition consumes it, so clearing both keeps
    // a leftover cleaning trigger from firing.
    manager.root_animator_player.ResetTrigger("clean_right");
    manager.root_animator_player.ResetTrigger("clean_left");
    StartCoroutine(cUpdate());
  }

  //----------------------------------------------------------
  public void SetTodo(WhatToDo _todo)
  {
    toDo = _todo;
  }

  //----------------------------------------------------------
  IEnumerator cUpdate()
  {
    while(true)
    {
      // While paused, the loop only yields once per frame.
      if(!Game.instance.GetEngine().game_paused)
      {
        if(!end)
        {
          // While this character is entering or leaving, its action is held at PA_None so that no
          // order starts during the transition.
          while (manager.currentStateEnum == EPlayerStates.PS_EnterHouse ||
            manager.currentStateEnum == EPlayerStates.PS_ExitHouse)
          {
            manager.currentAction = EPlayerActions.PA_None;
            yield return null;
          }

          // While the player is entering or leaving, _once is cleared so the opening order is
          // chosen again afterwards, and polling slows to about once a second.
          while (Game.instance.player[0].currentStateEnum == EPlayerStates.PS_EnterHouse ||
            Game.instance.player[0].currentStateEnum == EPlayerStates.PS_ExitHouse)
          {
            manager.currentAction = EPlayerActions.PA_None;
            _once = false;
            yield return new WaitForSeconds(1.0f);
            yield return null;
          }

          // While cleaning, the action is cleared once animator layer 0 is in an idle-tagged state
          // and not transitioning. The loop ends only when the manager leaves PS_Clean.
          while(manager.currentStateEnum == EPlayerStates.PS_Clean)
          {
            AnimatorStateInfo info = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
            if(info.IsTag("idle") && !manager.root_animator_player.IsInTransition(0))
            {
              manager.currentAction = EPlayerActions.PA_None;
            }
            yield return null;
          }

          AnimatorStateInfo infoPlayer = Game.instance.player[0].root_animator_player.GetCurrentAnimatorStateInfo(0);

          // The player counts as interruptible only when in one of these states, active, not
          // entering or leaving, and not running an OA_CreateVideo order.
          conditionToAttack = (Game.instance.player[0].currentStateEnum == EPlayerStates.PS_Walk ||
                                             Game.instance.player[0].currentStateEnum == EPlayerStates.PS_Idle ||
                                             Game.instance.player[0].currentStateEnum == EPlayerStates.PS_Bronca ||
                                             Game.instance.player[0].currentStateEnum == EPlayerStates.PS_Congratulate ||
                                             Game.instance.player[0].currentStateEnum == EPlayerStates.PS_Paga ||
                                             Game.instance.player[0].currentStateEnum == EPlayerStates.PS_Present ||
                                             Game.instance.player[0].currentStateEnum == EPlayerStates.PS_GiveMonitor)
                                             && Game.instance.player[0].gameObject.activeSelf 
                                             && Game.instance.player[0].currentAction != EPlayerActions.PA_EnterHouse
                                             && Game.instance.player[0].currentAction != EPlayerActions.PA_ExitHouse
                                             && !(Game.instance.player[0].currentOrderQueue != null && Game.instance.player[0].currentOrderQueue.order == EOrderActions.OA_CreateVideo);

          while(!conditionToAttack)
          {
            manager.currentAction = EPlayerActions.PA_None;
            infoPlayer = Game.instance.player[0].root_animator_player.GetCurrentAnimatorStateInfo(0);
            // This recheck leaves out PS_Walk, so once the character has had to wait, a walking
            // player no longer qualifies.
            conditionToAttack = (Game.instance.player[0].currentStateEnum == EPlayerStates.PS_Idle ||
                                            Game.instance.player[0].currentStateEnum == EPlayerStates.PS_Bronca ||
                                            Game.instance.player[0].currentStateEnum == EPlayerStates.PS_Congratulate ||
                                            Game.instance.player[0].currentStateEnum == EPlayerStates.PS_Paga ||
                                            Game.instance.player[0].currentStateEnum == EPlayerStates.PS_Present ||
                                            Game.instance.player[0].currentStateEnum == EPlayerStates.PS_GiveMonitor)
                                            && Game.instance.player[0].gameObject.activeSelf
                                            && Game.instance.player[0].currentAction != EPlayerActions.PA_EnterHouse
                                            && Game.instance.player[0].currentAction != EPlayerActions.PA_ExitHouse
                                            && !(Game.instance.player[0].currentOrderQueue != null && Game.instance.player[0].currentOrderQueue.order == EOrderActions.OA_CreateVideo);
            yield return null;
          }
          if (!_once)
          {
            if (toDo == WhatToDo.BEFORE_EXAM)
            {
              // BEFORE_EXAM scolds when the next exam's predicted mark is below 6: 5.9 gives
              // Bronca and 6.0 gives Congratulations.
              float notaprevista = ExamDAO.GetMark(ExamDAO.GetNext(), true);
              if (notaprevista < 6)
              {
                Bronca();
              }
              else 
              {
                Congratulations();
              }
            }
            else if (toDo == WhatToDo.WEEKLY_PAY)
            {
              // WEEKLY_PAY goes by hours studied: 15 or more congratulates, above 5 pays, and 5 or
              // less scolds. For example, 5 gives Bronca and 5.5 gives Paga.
              if (numHoursStudy >= 15)
              {
                Congratulations();
              }
              else if (numHoursStudy > 5)
              {
                Paga();
              }
              else
              {
                Bronca();
              }
            }
            else if (toDo == WhatToDo.GIVE_MONITOR)
            {
              // If the record is missing, or no scene object matches its id and group, the visit
              // simply ends.
              DAO.Technology_owned techOwned = TechnologyDAO.GetTechHasMom();
              if (techOwned == null)
              {
                end = true;
                manager.currentAction = EPlayerActions.PA_None;
              }
              else
              {
                TComputerPart part = Game.instance.tObjects.Find((TObject o) => o.id == techOwned.Id_technology && o.GetGroup() == techOwned.Id_group) as TComputerPart;
                if (part == null)
                {
                  end = true;
                  manager.currentAction = EPlayerActions.PA_None;
                }
                else
                {
                  // A copy is attached to the left hand bone with zero local offset, rotation and
                  // unit scale. The scene object itself goes to monitorToGive for
                  // AfterGiveMonitor.
                  GameObject copy = GameObject.Instantiate(part.gameObject);
                  copy.transform.SetParent(manager.gameObject.GetComponentInChildren<BipedBones>().handBoneL);
                  copy.transform.localPosition = Vector3.zero;
                  copy.transform.localRotation = Quaternion.identity;
                  copy.transform.localScale = Vector3.one;
                  copy.SetActive(true);
                  manager.monitorToGive = part.gameObject;
                  // Starts the holding-monitor animation state on layer 0 from its beginning
                  // before the give order.
                  manager.AnimatorPlay("anim_mom_TakeMonitor_idle",0,0);
                  GiveMonitor();
                }
              }
            }
            else if (toDo == WhatToDo.MONITORING)
            {
              float notaprevista = ExamDAO.GetMark(ExamDAO.GetNext(), true);
              // MONITORING goes by study hours alone: under 10 scolds, otherwise congratulates.
              if (numHoursStudy < 10)
              {
                Bronca();
              }
              else 
              {
                Congratulations();
              }
            }
            else
            {
              // AFTER_EXAM ends the visit if no exam is finished. Otherwise the mark is rounded
              // with Mathf.RoundToInt, which sends halves to even: 4.5 becomes 4 and 5.5 becomes
              // 6.
              exam = ExamDAO.GetLastExamDone();
              if (exam == null)
              {
                end = true;
                manager.currentAction = EPlayerActions.PA_None;
              }
              else
              {
                nextExamMark = Mathf.RoundToInt(exam.Mark);
                currentNextExam = 0;
                StartConsequence();
              }
            }
            // Set after every branch, including those that only set end.
            _once = true;
          }
          // Resumes after this frame's Update calls, so the checks below see states set during the
          // frame.
          yield return new WaitForEndOfFrame();
          if (toDo == WhatToDo.BEFORE_EXAM)
          {
            // Bronca followed by Idle means the scolding finished. The next exam is flagged and
            // saved, a popup shows, and closing it starts the Casa1_Trabajar narrative step with
            // its own popup if that step is not completed. The visit ends two seconds later.
            if (manager.previousStateEnum == EPlayerStates.PS_Bronca && manager.currentStateEnum == EPlayerStates.PS_Idle)
            {
              ExamDAO.GetNext().Mom_appeared = 1;
              ExamDAO.GetNext().Save();
              // The description key takes a suffix from 0 to 2, because the upper bound 3 is
              // excluded.
              UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_title_mom_before_exam"), LocaleManager.getLiteral("_des_mom_angry_before_exam_" + Random.Range(0, 3)), AssetsLoader.images["Other/" + "mama_face"].sprite, (bool ok) => {
                if (!Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa1_Trabajar))
                {
                    Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa1_Trabajar, true);
                    UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("narrativa_trabajar_title"), LocaleManager.getLiteral("narrativa_trabajar"), AssetsLoader.images["Other/" + "mama_face"].sprite, (bool ok2) => { });
                }
                
              }, 8.0f);
              yield return new WaitForSeconds(2.0f);
              end = true;
              manager.currentAction = EPlayerActions.PA_None;
            }
            // Same sequence after a congratulation, with the happy face and happy message keys.
            if (manager.previousStateEnum == EPlayerStates.PS_Congratulate && manager.currentStateEnum == EPlayerStates.PS_Idle)
            {
              ExamDAO.GetNext().Mom_appeared = 1;
              ExamDAO.GetNext().Save();
              UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_title_mom_before_exam"), LocaleManager.getLiteral("_des_mom_happy_before_exam_" + Random.Range(0, 3)), AssetsLoader.images["Other/" + "mama_happy"].sprite, (bool ok) => {
                if (!Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa1_Trabajar))
                {
                  Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa1_Trabajar, true);
                  UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("narrativa_trabajar_title"), LocaleManager.getLiteral("narrativa_trabajar"), AssetsLoader.images["Other/" + "mama_happy"].sprite, (bool ok2) => { }, 8.0f);
                }
              }, 8.0f);
              yield return new WaitForSeconds(2.0f);
              end = true;
              manager.currentAction = EPlayerActions.PA_None;
            }
          }
          else if (toDo == WhatToDo.WEEKLY_PAY)
          {
            // After a congratulation or scolding ends with no pending action, the pay interaction
            // follows, and the player is put into PS_Paga with this character as target.
            if (manager.previousStateEnum == EPlayerStates.PS_Congratulate && manager.currentStateEnum == EPlayerStates.PS_Idle && manager.currentAction == EPlayerActions.PA_None)
            {
              Paga();
              Game.instance.player[0].targetPlayer = manager;
              Game.instance.player[0].ChangeState(EPlayerStates.PS_Paga);
            }
            if (manager.previousStateEnum == EPlayerStates.PS_Bronca && manager.currentStateEnum == EPlayerStates.PS_Idle && manager.currentAction == EPlayerActions.PA_None)
            {
              Paga();
              Game.instance.player[0].targetPlayer = manager;
              Game.instance.player[0].ChangeState(EPlayerStates.PS_Paga);
            }
            // Once the pay state has finished and the character is idle, the visit ends.
            if (manager.previousStateEnum == EPlayerStates.PS_Paga && manager.currentStateEnum == EPlayerStates.PS_Idle && manager.currentAction == EPlayerActions.PA_None)
            {
              end = true;
              manager.currentAction = EPlayerActions.PA_None;
            }
          }
          else if (toDo == WhatToDo.AFTER_EXAM)
          {
            // AFTER_EXAM chain: a finished scolding goes to AfterBronca, and a finished
            // congratulation goes to the closing popup.
            if (manager.previousStateEnum == EPlayerStates.PS_Bronca && manager.currentStateEnum == EPlayerStates.PS_Idle && manager.currentAction == EPlayerActions.PA_None)
            {
              AfterBronca();
            }
            else if (manager.previousStateEnum == EPlayerStates.PS_Congratulate && manager.currentStateEnum == EPlayerStates.PS_Idle && manager.currentAction == EPlayerActions.PA_None)
            {
              AfterCongratulate();
            }
            else if (manager.previousStateEnum == EPlayerStates.PS_StealPC && manager.currentStateEnum == EPlayerStates.PS_Idle && manager.currentAction == EPlayerActions.PA_None)
            {
              yield return new WaitForSeconds(1.0f);
              ShowAfterMomPopupAndEnd();
            }
            else if (manager.previousStateEnum == EPlayerStates.PS_Present && manager.currentStateEnum == EPlayerStates.PS_Idle && manager.currentAction == EPlayerActions.PA_None)
            {
              yield return new WaitForSeconds(1.0f);
              ShowAfterMomPopupAndEnd();
            }
          }
          else if (toDo == WhatToDo.MONITORING)
          {
            // Same pattern as BEFORE_EXAM, with the monitoring popup keys; it also flags and saves
            // the next exam.
            if (manager.previousStateEnum == EPlayerStates.PS_Bronca && manager.currentStateEnum == EPlayerStates.PS_Idle)
            {
              ExamDAO.GetNext().Mom_appeared = 1;
              ExamDAO.GetNext().Save();
              UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("title_mom_monitoring"), LocaleManager.getLiteral("des_mom_monitoring_bad_" + Random.Range(0, 3)), AssetsLoader.images["Other/" + "mama_face"].sprite, (bool ok) => {
                if (!Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa1_Trabajar))
                {
                  Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa1_Trabajar, true);
                  UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("narrativa_trabajar_title"), LocaleManager.getLiteral("narrativa_trabajar"), AssetsLoader.images["Other/" + "mama_face"].sprite, (bool ok2) => { }, 8.0f);
                }

              }, 8.0f);
              yield return new WaitForSeconds(2.0f);
              end = true;
              manager.currentAction = EPlayerActions.PA_None;
            }
            if (manager.previousStateEnum == EPlayerStates.PS_Congratulate && manager.currentStateEnum == EPlayerStates.PS_Idle)
            {
              ExamDAO.GetNext().Mom_appeared = 1;
              ExamDAO.GetNext().Save();
              UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("title_mom_monitoring"), LocaleManager.getLiteral("des_mom_monitoring_good_" + Random.Range(0, 3)), AssetsLoader.images["Other/" + "mama_happy"].sprite, (bool ok) => {
                if (!Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa1_Trabajar))
                {
                  Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa1_Trabajar, true);
                  UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("narrativa_trabajar_title"), LocaleManager.getLiteral("narrativa_trabajar"), AssetsLoader.images["Other/" + "mama_happy"].sprite, (bool ok2) => { }, 8.0f);
                }
              }, 8.0f);
              yield return new WaitForSeconds(2.0f);
              end = true;
              manager.currentAction = EPlayerActions.PA_None;
            }
          }
          else if (toDo == WhatToDo.GIVE_MONITOR)
          {
            // When the give-monitor state has finished, AfterGiveMonitor runs after a one-second
            // pause.
            if (manager.previousStateEnum == EPlayerStates.PS_GiveMonitor && manager.currentStateEnum == EPlayerStates.PS_Idle && manager.currentAction == EPlayerActions.PA_None)
            {
              yield return new WaitForSeconds(1.0f);
              AfterGiveMonitor();
            }
          }

          // When this character is idle with no action, _once is cleared so the next pass issues
          // the opening order again.
          if (manager.currentAction == EPlayerActions.PA_None && manager.currentStateEnum == EPlayerStates.PS_Idle)
          {
            _once = false;
          }
        }
        if(end)
        {
          // The exit order targets the first TDoor in the object list.
          OrderQueue newOrder = new OrderQueue(EOrderActions.OA_None, manager, Game.instance.tObjects.Find((TObject o) => o is TDoor));
          newOrder.wantedState = EPlayerStates.PS_ExitHouse;
          manager.currentOrderQueue = newOrder;
          manager.currentAction = EPlayerActions.PA_ExitHouse;
          manager.chrMoveto.GetAgent().obstacleAvoidanceType = UnityEngine.ObstacleAvoidanceType.NoObstacleAvoidance;
          
          // Keeps the coroutine alive without making any more decisions for the rest of the
          // object's life.
          while(true)
          {
            yield return null;
          }
        }
      }


      yield return null;
    }
  }

  //---------------------------------------------------------
  void ShowAfterMomPopupAndEnd()
  {
    // The face uses the unrounded mark: above 6 is happy, below 5 is the angry face, otherwise
    // neutral. The message key uses the rounded mark, so 6.4 gives the neutral face and suffix 6.
    string mamaface = "mama_neutral";
    if (exam.Mark > 6) mamaface = "mama_happy"; else if (exam.Mark < 5) mamaface = "mama_face";
    UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_exam_consec_title"), LocaleManager.getLiteral("_exam_consec_mark_" + (Mathf.RoundToInt(exam.Mark))), AssetsLoader.images["Other/" + mamaface].sprite, (bool ok) => { }, 8.0f);
    end = true;
    manager.currentAction = EPlayerActions.PA_None;
    // Marks the exam as visited afterwards and saves it before the rewards or punishments in
    // AddCastigs are applied.
    exam.Mom_appeared_after = 1;
    exam.Save();
    AddCastigs();
    Game.instance.player[0].ChangeState(EPlayerStates.PS_Idle);
  }

  //---------------------------------------------------------
  void AfterGiveMonitor()
  {
    // Calls recoverSmokeState on every object, the counterpart of the forceStopSmoke loop in
    // AddCastigs. It then clears the flag for the given monitor, removes the active-monitor
    // castig, ends the visit and returns the player to idle.
    var comp = manager.monitorToGive.GetComponent<TMonitor>();
    foreach(TObject t in Game.instance.tObjects)
    {
      t.recoverSmokeState();
      
    }
    TechnologyDAO.SetHasMom(0, comp.id, comp.GetGroup());
    CastigDAO.RemoveCastig(CastigDAO.idCastigMonitorActive);
    end = true;
    manager.currentAction = EPlayerActions.PA_None;
    Game.instance.player[0].ChangeState(EPlayerStates.PS_Idle);
  }

  //---------------------------------------------------------
  void AfterCongratulate()
  {
    ShowAfterMomPopupAndEnd();
  }

  //---------------------------------------------------------
  void AfterBronca()
  {
    // A mark of 5 or lower puts the player into PS_Paga and sends this character to take a
    // computer; the closing popup comes later through the PS_StealPC branch. A higher mark closes
    // at once.
    if (nextExamMark <= 5)
    {
      Game.instance.player[0].ChangeState(EPlayerStates.PS_Paga);
      RobarPC();
    }
    else
    {
      ShowAfterMomPopupAndEnd();
    }
  }

  //---------------------------------------------------------
  void AddCastigs()
  {
    // A mark of 4 or lower adds castig 1 with current_day + 2 as its second argument (day 10 gives
    // 12), stops smoke on every object, and records monitorToSteal. A mark of 5 to 7 adds 25
    // money, and 8 or more adds 50.
    if(nextExamMark <= 4)
    {
      CastigDAO.AddCastig(1, Engine.Get().current_day + 2);
      foreach (TObject t in Game.instance.tObjects)
      {
        t.forceStopSmoke();

      }
      if (monitorToSteal != null)
      {
        TechnologyDAO.SetHasMom(1,monitorToSteal.id, monitorToSteal.GetGroup());
      }
    }
    else if (nextExamMark <= 7)
    {
      Game.instance.GetEngine().AddMoney(25.0f);
    }
    else
    {
      Game.instance.GetEngine().AddMoney(50.0f);
    }
  }

  //---------------------------------------------------------
  void StartConsequence()
  {
    // StartConsequence congratulates for a mark above 4 and scolds otherwise: 5 gives
    // Congratulations and 4 gives Bronca.
    if (nextExamMark > 4)
    {
      Congratulations();
    }
    else
    {
      Bronca();
    }
  }

  //---------------------------------------------------------
  void GiveMonitor()
  {
    // The player is put into PS_Paga while this character heads for the first TComputer in the
    // object list, to enter PS_GiveMonitor there.
    Game.instance.player[0].ChangeState(EPlayerStates.PS_Paga);
    OrderQueue newOrder = new OrderQueue(EOrderActions.OA_None, manager, Game.instance.tObjects.Find((TObject o) => (o is TComputer)));
    manager.currentOrderQueue = newOrder;
    manager.targetPlayer = newOrder.targetPlayer;
    manager.currentOrderQueue.wantedState = EPlayerStates.PS_GiveMonitor;
    manager.currentAction = EPlayerActions.PA_GiveMonitor;
  }

  //---------------------------------------------------------
  void RobarPC()
  {
    // Sends this character to the first TComputer in the object list to enter PS_StealPC, with
    // obstacle avoidance off on its nav agent.
    OrderQueue newOrder = new OrderQueue(EOrderActions.OA_None, manager, Game.instance.tObjects.Find((TObject o) => (o is TComputer)));
    manager.currentOrderQueue = newOrder;
    manager.targetPlayer = newOrder.targetPlayer;
    manager.currentOrderQueue.wantedState = EPlayerStates.PS_StealPC;
    manager.currentAction = EPlayerActions.PA_StealPC;
    manager.chrMoveto.GetAgent().obstacleAvoidanceType = UnityEngine.ObstacleAvoidanceType.NoObstacleAvoidance;
  }

  //---------------------------------------------------------
  void Bronca()
  {
    // The order is built from the player's manager and its TPlayer child, and targetPlayer is
    // copied from the order so the interaction knows its partner.
    OrderQueue newOrder = new OrderQueue(EOrderActions.OA_None, Game.instance.player[0], Game.instance.player[0].GetComponentInChildren<TPlayer>());
    manager.currentOrderQueue = newOrder;
    manager.targetPlayer = newOrder.targetPlayer;
    manager.currentOrderQueue.wantedState = EPlayerStates.PS_Bronca;
    manager.currentAction = EPlayerActions.PA_Bronca_Interaction;
  }
  //---------------------------------------------------------
  void Present()
  {
    OrderQueue newOrder = new OrderQueue(EOrderActions.OA_None, Game.instance.player[0], Game.instance.player[0].GetComponentInChildren<TPlayer>());
    manager.currentOrderQueue = newOrder;
    manager.targetPlayer = newOrder.targetPlayer;
    manager.currentOrderQueue.wantedState = EPlayerStates.PS_Present;
    manager.currentAction = EPlayerActions.PA_Present_Interaction;
  }

  //---------------------------------------------------------
  void Congratulations()
  {
    OrderQueue newOrder = new OrderQueue(EOrderActions.OA_None, Game.instance.player[0], Game.instance.player[0].GetComponentInChildren<TPlayer>());
    manager.currentOrderQueue = newOrder;
    manager.targetPlayer = newOrder.targetPlayer;
    manager.currentOrderQueue.wantedState = EPlayerStates.PS_Congratulate;
    manager.currentAction = EPlayerActions.PA_Congratulate_Interaction;
    
  }

  //---------------------------------------------------------
  void Paga()
  {
    // While castig 7 is active, no payment or popup happens and the visit ends immediately.
    if (CastigDAO.GetIsCastigActive(7))
    {
      end = true;
      manager.currentAction = EPlayerActions.PA_None;
      return;
    }
    OrderQueue newOrder = new OrderQueue(EOrderActions.OA_None, Game.instance.player[0], Game.instance.player[0].GetComponentInChildren<TPlayer>());
    manager.currentOrderQueue = newOrder;
    manager.targetPlayer = newOrder.targetPlayer;
    manager.currentOrderQueue.wantedState = EPlayerStates.PS_Paga;
    manager.currentAction = EPlayerActions.PA_Paga_Interaction;

    // The money is added when the order is issued, before the pay animation plays.
    Game.instance.GetEngine().AddMoney(WeeklyExpenses.payToShowPopup);

    if (!Game.instance.GetEngine().tutorial.istutorialActive)
    {
      string mamaface = "mama_neutral";
      // The face depends on the amount: above 50 is happy, between 0 and 50 exclusive is the angry
      // face, and exactly 50 or 0 and below is neutral. For example, 20 gives mama_face and 50
      // gives mama_neutral.
      if (WeeklyExpenses.payToShowPopup > 50) mamaface = "mama_happy"; else if (WeeklyExpenses.payToShowPopup < 50 && WeeklyExpenses.payToShowPopup > 0) mamaface = "mama_face";
      UIController.instance.ShowGenericPopupHomo(LocaleManager.formatMoney(WeeklyExpenses.payToShowPopup), LocaleManager.getLiteral("_noti_paga_description"), AssetsLoader.images["Other/" + mamaface].sprite, null, 8.0f);
    }
  }
}
