/*
 * Drives a companion visiting the house. timeInHouse adds up engine time, and once it reaches
 * timeExit with autoExit on, or once exitNow is set, an exit order toward the door is given. Until
 * then, the first idle moment shows a one-time greeting popup. Later idle moments pick a free
 * console or computer at random, or a short straight nav-mesh walk. During other activities,
 * timeAction adds up and a new choice is made after it passes 0.3.
 */
using System.Collections.Generic;
using UnityEngine;

public class AI_Companion : AI_Base {

	public enum ECanDO{
		Console,
		PC,
		Sleep
	};

	List<ECanDO> canDo;

	/// <summary>
	/// Engine time since Init, compared against the inherited timeExit.
	/// </summary>
	float timeInHouse;

	/// <summary>
	/// Set to 0.2 at the greeting, added to during activities, and reset to 0 by NewAction.
	/// </summary>
	float timeAction;
	const float kMinTimeAction = 0.03f;
	const float kMaxTimeAction = 0.06f;
	/// <summary>
	/// Makes sure the greeting runs only once after Init.
	/// </summary>
	bool onceSalutation;
	TFloor floor;

	public override void Init(){
		manager = GetComponent<PlayerStateManager>();
		// With autoExit on and timeExit at 0.25, the companion leaves once 0.25 of engine time has
		// passed.
		timeExit = 0.25f;
		onceSalutation = false;
		autoExit = true;
		
		canDo = new List<ECanDO>();

		timeInHouse = 0;

		floor = (TFloor)FindObjectOfType(typeof(TFloor));

		timeAction = 0;

	}

	void Update()
	{		
		if( Game.instance.loading || Game.instance.GetEngine().game_paused )
			return;
		timeInHouse += Game.instance.GetEngine().delta_time;

		if(autoExit || exitNow)
		{
			if(timeInHouse >= timeExit || exitNow)
			{
				// Keeps the exit order from being rebuilt every frame once it has been given.
				if( manager.currentAction != EPlayerActions.PA_ExitHouse )
				{
					
					
					OrderQueue order = new OrderQueue( EOrderActions.OA_None, manager, Game.instance.tObjects.Find(o=>o is TDoor) );
					order.wantedState = EPlayerStates.PS_ExitHouse;
					
					
					manager.currentOrderQueue = order;
					manager.currentAction = EPlayerActions.PA_ExitHouse;
					manager.chrMoveto.GetAgent().obstacleAvoidanceType = UnityEngine.ObstacleAvoidanceType.NoObstacleAvoidance;
				}
			}
		}

		// Once leaving has started, no other behaviour runs.
		if(exitNow || manager.currentAction == EPlayerActions.PA_ExitHouse || manager.currentStateEnum == EPlayerStates.PS_ExitHouse)
			return;

		// The title uses player[0]'s name, and the text is one of the literals numbered 1 to 10
		// (the upper bound 11 is excluded). The greeting counts as done even if the popup is
		// skipped because another one is showing or queued.
		if( !onceSalutation && manager.currentAction == 0 && manager.currentStateEnum == EPlayerStates.PS_Idle )
		{
			timeAction = 0.2f;
			onceSalutation = true;
			if(!UIController.instance.IsTherePopupOrQueue())
				UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_friend_invite_salut_title","name",Game.instance.player[0].youtuber.name),LocaleManager.getLiteral("_comment_companyero_piso"+UnityEngine.Random.Range(1,11)),manager.youtuber);
		}
		else if( manager.currentAction == 0 && manager.currentStateEnum == EPlayerStates.PS_Idle )
			NewAction();
		else if( !manager.currentAction.ToString().Contains("Duo") && manager.currentStateEnum != EPlayerStates.PS_Walk && manager.currentStateEnum != EPlayerStates.PS_Idle && manager.currentAction != EPlayerActions.PA_ExitHouse && manager.currentAction != EPlayerActions.PA_EnterHouse && !manager.currentAction.ToString().Contains("Interaction") )
		{
			timeAction += Engine.Get().delta_time;
			if(timeAction > 0.3f)
				NewAction();
		}
	}

	bool IsThereAFreeComputer()
	{
		// A computer counts only if it is free, its PC group is complete, and no other player is
		// going to use it.
		List<TObject> l = Game.instance.tObjects.FindAll(o => o is TComputer && !o.isBeingUsed && Game.instance.IsPCGroupComplete(o.GetGroup()) && !Game.instance.CheckIfAnyPlayerIsWillBeUsing(o,manager));
		return l.Count>0;
	}

	bool IsThereAFreeConsole()
	{
		List<TObject> l = Game.instance.tObjects.FindAll(o => o is TConsole && !o.isBeingUsed && o.gameObject.activeSelf);
		return l.Count>0;
	}

	void NewAction()
	{

		canDo.Clear();

		if(IsThereAFreeConsole())
			canDo.Add(AI_Companion.ECanDO.Console);

		if(IsThereAFreeComputer())
			canDo.Add(AI_Companion.ECanDO.PC);

        timeAction = 0;
		if(canDo.Count>0)
		{
			switch(canDo[UnityEngine.Random.Range(0,canDo.Count)])
			{
				case ECanDO.Console:
					TConsole console = (TConsole)Game.instance.GetCloser(manager, typeof(TConsole), obj=> obj.gameObject.activeSelf && !obj.isBeingUsed && !Game.instance.CheckIfAnyPlayerIsWillBeUsing(obj,manager));
					if (console!=null)
					{
						OrderQueue o = new OrderQueue(EOrderActions.OA_None, manager, console);
						o.wantedState = EPlayerStates.PS_ConsoleUse;
						manager.currentOrderQueue = o;
						manager.currentAction = EPlayerActions.PA_UseConsole;
					}
					break;
				case ECanDO.PC:
					TComputer computador = (TComputer)Game.instance.GetCloser(manager, typeof(TComputer), obj=> !obj.isBeingUsed && !Game.instance.CheckIfAnyPlayerIsWillBeUsing(obj,manager) && Game.instance.IsPCGroupComplete(obj.GetGroup()));
					if (computador!=null)
					{
						OrderQueue o = new OrderQueue(EOrderActions.OA_None, manager, computador);
						o.wantedState = EPlayerStates.PS_ComputerUse;
						manager.currentOrderQueue = o;
						manager.currentAction = EPlayerActions.PA_UseComputer;
					}
					break;
			}
		}
		else
		{
			// Offset on the horizontal plane with a length of up to 2. The sampled point must lie
			// within 0.1 of the nav mesh, and the path must be complete with fewer than 3 corners,
			// meaning a straight line from start to end.
			Vector3 pos = UnityEngine.Random.onUnitSphere * 2;
			pos.y = 0;
			Vector3 newpos = transform.position + pos;
            NavMeshHit closestHit;
			if (NavMesh.SamplePosition(newpos, out closestHit, 0.1f, NavMesh.AllAreas))
			{
                NavMeshPath path = new NavMeshPath();
                bool log = NavMesh.CalculatePath(transform.position, closestHit.position, NavMesh.AllAreas, path);
                if (log && path != null && path.corners != null && path.status == NavMeshPathStatus.PathComplete && path.corners.Length < 3)
                {
                    OrderQueue order;
                    order = new OrderQueue(EOrderActions.OA_None, manager, floor, closestHit.position);

                    manager.currentOrderQueue = order;
                    manager.currentOrderQueue.targetPosition = closestHit.position;
                    manager.currentOrderQueue.wantedState = EPlayerStates.PS_Idle;
                    manager.currentAction = EPlayerActions.PA_Goto;
                }
			}
			else{
				timeAction = 0;
			}	
		}
	}
}
