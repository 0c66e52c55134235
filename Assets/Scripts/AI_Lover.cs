/*
 * Drives a non-player character visiting the house. Each frame it adds to the time spent inside,
 * and it sends the character to the door once that time reaches timeExit or the friend record's
 * Relation is no longer 8. Otherwise it greets the player once and then keeps choosing solo
 * activities. Update and NewAction only issue orders by writing manager.currentOrderQueue and
 * manager.currentAction; the PlayerStateManager cached in Init carries them out, and Update reads
 * its currentAction and currentStateEnum back to decide the next step. Init must run before
 * Update, because it sets manager, floor and friendReference.
 */
using UnityEngine;
using System.Collections.Generic;

public class AI_Lover : AI_Base {
  public enum ECanDO
  {
    Console,
    PC,
    Sleep
  }
  /// <summary>
  /// Scratch list that each NewAction call rebuilds with the activities available right now; only
  /// Console and PC are ever added here.
  /// </summary>
  List<ECanDO> canDo;
  /// <summary>
  /// Seconds summed from the engine's delta_time on frames that are neither loading nor paused;
  /// compared with timeExit for the automatic exit.
  /// </summary>
  float timeInHouse;
  const float kMinTimeAction = 0.03f;
  const float kMaxTimeAction = 0.06f;
  /// <summary>
  /// Timer for leaving a busy solo activity: Update adds delta_time to it and calls NewAction once
  /// it passes 0.3, and NewAction resets it to 0.
  /// </summary>
  float timeAction;
  /// <summary>
  /// Limits the greeting branch to the first idle frame. It is set even when a popup blocks the
  /// greeting, so a skipped greeting is not retried.
  /// </summary>
  bool onceSalutation;
  /// <summary>
  /// Target object of the walk order that NewAction issues when no device is free.
  /// </summary>
  TFloor floor;
  DAO.Friend_data friendReference;

  //----------------------------------------------------------
  public override void Init()
  {
    manager = GetComponent<PlayerStateManager>();
    // With autoExit on, the character leaves once timeInHouse reaches 2.25 seconds.
    timeExit = 2.25f;
    onceSalutation = false;
    autoExit = true;
    canDo = new List<ECanDO>();
    timeInHouse = 0;
    floor = FindObjectOfType<TFloor>();
    timeAction = 0;
    friendReference = FriendData.GetByYoutuber(manager.youtuber.GetID());
  }

  //----------------------------------------------------------
  void Update () {
    // Nothing advances while loading or paused, including timeInHouse.
    if (Game.instance.loading || Game.instance.GetEngine().game_paused)
    {
      return;
    }

    //Control del tiempo que su pareja esta en casa

    timeInHouse += Game.instance.GetEngine().delta_time;

    // Any Relation value other than 8 forces an exit at once, whatever autoExit or the elapsed
    // time.
    if (friendReference.Relation != 8)
    {
      exitNow = true;
    }

    if (autoExit || exitNow)
    {
      if (timeInHouse >= timeExit || exitNow)
      {
        // This guard issues the exit order only once; later frames see PA_ExitHouse and skip it.
        if (manager.currentAction != EPlayerActions.PA_ExitHouse)
        {
          // The target is the first TDoor in the object list, and wantedState is the state
          // requested at that target.
          OrderQueue order = new OrderQueue (EOrderActions.OA_None, manager, Game.instance.tObjects.Find ((TObject o) => o is TDoor));
          order.wantedState = EPlayerStates.PS_ExitHouse;
          manager.currentOrderQueue = order;
          manager.currentAction = EPlayerActions.PA_ExitHouse;
          manager.chrMoveto.GetAgent().obstacleAvoidanceType = UnityEngine.ObstacleAvoidanceType.NoObstacleAvoidance;
        }
      }
    }

    // Once leaving, no greeting or new activity starts. This also returns on every frame after
    // exitNow is set.
    if (exitNow || manager.currentAction == EPlayerActions.PA_ExitHouse || manager.currentStateEnum == EPlayerStates.PS_ExitHouse)
    {
      return;
    }


    //Control de las acciones que el personaje quiere hacer solo

    if (!onceSalutation && manager.currentAction == EPlayerActions.PA_None && manager.currentStateEnum == EPlayerStates.PS_Idle)
    {
      // Preloads the timer so that, if the character is busy on the following frames, the busy
      // branch reaches its 0.3 threshold after only 0.1 more seconds.
      timeAction = 0.2f;
      onceSalutation = true;

      // If a popup is showing or queued, the greeting is dropped rather than deferred, because
      // onceSalutation is already true.
      if (!UIController.instance.IsTherePopupOrQueue() )
      {
        
        bool needsDefaultSalutation = true;
        // The int overload excludes the upper bound, so rnd is 1 to 6: 1 tries a cloth purchase, 2
        // tries a decoration purchase, and 3 to 6 go straight to the default greeting.
        int rnd = Random.Range(1, 7);

        if (rnd == 1)
        {
          DAO.Cloth_item pendientePurchase = Engine.Get().PurchaseRandomCloth();
          // A null purchase leaves needsDefaultSalutation true, so the plain greeting is shown
          // instead.
          if (pendientePurchase != null)
          {
            needsDefaultSalutation = false;
            UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_married_salutation_title", "name", Game.instance.player[0].youtuber.name), LocaleManager.getLiteral("_married_salutation_msg_cloth"),manager.youtuber);
          }
        }
        else if (rnd == 2)
        {
          DAO.Decoration_item pendientePurchase = Engine.Get().PurchaseRandomDecoration();
          if (pendientePurchase != null)
          {
            needsDefaultSalutation = false;
            UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_married_salutation_title", "name", Game.instance.player[0].youtuber.name), LocaleManager.getLiteral("_married_salutation_msg_deco"),manager.youtuber);
          }
        }

        if (needsDefaultSalutation)
        {
          // The message key suffix is 1, 2 or 3, since the upper bound 4 is excluded.
          UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_married_salutation_title", "name", Game.instance.player[0].youtuber.name), LocaleManager.getLiteral("_married_salutation_msg_" + Random.Range(1, 4)), manager.youtuber);
        }
      }
    }
    else if (manager.currentAction == EPlayerActions.PA_None && manager.currentStateEnum == EPlayerStates.PS_Idle)
    {
      NewAction ();
    }
    else if (!manager.currentAction.ToString ().Contains ("Duo") && 
      manager.currentStateEnum != EPlayerStates.PS_Walk &&
      manager.currentStateEnum != EPlayerStates.PS_Idle &&
      manager.currentAction != EPlayerActions.PA_ExitHouse &&
      manager.currentAction != EPlayerActions.PA_EnterHouse &&
      !manager.currentAction.ToString().Contains("Interaction"))
    {
      // Reached for a solo activity, meaning any action that is not a duo or interaction action,
      // not walking or idle, and not entering or leaving. After 0.3 seconds of it, NewAction picks
      // a new activity.
      timeAction += Engine.Get().delta_time;
      if (timeAction > 0.3f)
      {
        NewAction ();
      }
    }
  }

  //----------------------------------------------------------
  bool IsThereAFreeComputer()
  {
    return Game.instance.GetRealFreeComputer(manager) != null;
  }

  //----------------------------------------------------------
  bool IsThereAFreeConsole()
  {
    return Game.instance.GetRealFreeConsole(manager) != null;
  }

  //----------------------------------------------------------
  void NewAction()
  {
    // Cleared first so that options from an earlier call don't linger.
    canDo.Clear();

    if (IsThereAFreeConsole())
    {
      canDo.Add(ECanDO.Console);
    }
    if (IsThereAFreeComputer())
    {
      canDo.Add(ECanDO.PC);
    }

    timeAction = 0;
    if (canDo.Count > 0)
    {
      // Uniform choice among the options: with both a console and a computer free, Range(0, 2)
      // returns 0 or 1.
      switch (canDo[Random.Range(0, canDo.Count)])
      {
      case ECanDO.Console:
        // The lookup is repeated and null-checked; if it returns nothing, no order is issued for
        // this call.
        TConsole tc = Game.instance.GetRealFreeConsole(manager);
        if (tc != null)
        {
          OrderQueue order = new OrderQueue(EOrderActions.OA_None, manager, tc);
          order.wantedState = EPlayerStates.PS_ConsoleUse;
          manager.currentOrderQueue = order;
          manager.currentAction = EPlayerActions.PA_UseConsole;
        }
        break;
      case ECanDO.PC:

        TComputer tcomp = Game.instance.GetRealFreeComputer(manager);
        if (tcomp != null)
        {
            OrderQueue order = new OrderQueue(EOrderActions.OA_None, manager, tcomp);
          order.wantedState = EPlayerStates.PS_ComputerUse;
          manager.currentOrderQueue = order;
          manager.currentAction = EPlayerActions.PA_UseComputer;
        }
        break;
      default:
        break;
      }
    }
    else
    {
      // The unit-sphere point is scaled by 2 and flattened, so the horizontal offset is at most 2.
      // For example, (0, 0.6, 0.8) becomes (0, 0, 1.6).
      Vector3 circle = Random.onUnitSphere * 2;
      circle.y = 0;
      Vector3 point = transform.position + circle;
      NavMeshHit hit;
      // Only a NavMesh point within 0.1 of the target is accepted. If there is none, no order is
      // given, and the next idle frame calls NewAction again.
      if (NavMesh.SamplePosition(point, out hit, 0.1f, NavMesh.AllAreas))
      {
        NavMeshPath newPath = new NavMeshPath();
        // Only complete paths with fewer than three corners are accepted, so a route that has to
        // turn is rejected.
        if (NavMesh.CalculatePath(transform.position, hit.position, NavMesh.AllAreas, newPath) && newPath != null && newPath.corners != null && newPath.status == NavMeshPathStatus.PathComplete && newPath.corners.Length < 3)
        {
          OrderQueue order = new OrderQueue(EOrderActions.OA_None, manager, floor, hit.position);
          manager.currentOrderQueue = order;
          manager.currentOrderQueue.targetPosition = hit.position;
          manager.currentOrderQueue.wantedState = EPlayerStates.PS_Idle;
          manager.currentAction = EPlayerActions.PA_Goto;
        }
      }
      else
      {
        timeAction = 0;
      }
    }

  }

}
