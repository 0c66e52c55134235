/*
 * Drives a visiting guest: once first idle it shows a one-time greeting popup, then counts down a
 * short timer and picks at random between a free console and a free computer, falling back to a
 * walk toward an open dance floor spot. Update routes control into NewAction, which sets the
 * manager's order and action, and into ForceWalk. The forceMove flag links them, so after a
 * console or computer choice the next idle moment sends the guest walking. Leaving is driven by
 * exitNow, or by autoExit with timeExit, which issues one door order and then blocks every other
 * choice.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives a guest who greets, then alternates between free consoles, computers and walks to open
/// dance floor spots.
/// </summary>
public class AI_IntruderPlay : AI_Base {

	public enum ECanDO{
		Console,
		PC,
		Sleep,
		Walk
	};

	List<ECanDO> canDo;

	/// <summary>
	/// Engine time added on each unpaused frame; it is compared with timeExit only while autoExit
	/// is set.
	/// </summary>
	float timeInHouse;

	/// <summary>
	/// Countdown in engine time: it starts at 0.4 from Init, becomes 0.2 after the greeting, and
	/// becomes 0.08 to 0.15 after each NewAction.
	/// </summary>
	float timeAction;
	const float kMinTimeAction = 0.08f;
	const float kMaxTimeAction = 0.15f;
	bool onceSalutation;
	TFloor floor;
	bool forceMove;

	public override void Init(){
		manager = GetComponent<PlayerStateManager>();
		// autoExit is set and then cleared, so the guest only leaves when exitNow is set.
		autoExit = true;
		timeExit = 2f;
		onceSalutation = false;
		autoExit = false;
		
		canDo = new List<ECanDO>();

		timeInHouse = 0;

		timeAction = 0.4f;

		floor = (TFloor)FindObjectOfType(typeof(TFloor));
	}

	void Update()
	{		
		// Loading or a pause freezes the guest entirely, including timeInHouse.
		if( Game.instance.loading || Game.instance.GetEngine().game_paused )
			return;
		timeInHouse += Game.instance.GetEngine().delta_time;

		if(autoExit || exitNow)
		{
			if(timeInHouse >= timeExit || exitNow)
			{
				// This check keeps the door order from being rebuilt every frame once leaving has
				// started.
				if( manager.currentAction != EPlayerActions.PA_ExitHouse )
				{
					
					
					OrderQueue order = new OrderQueue( EOrderActions.OA_None, manager, Game.instance.tObjects.Find(o=>o is TDoor) );
					order.wantedState = EPlayerStates.PS_ExitHouse;
					
					
					manager.currentOrderQueue = order;
					manager.currentAction = EPlayerActions.PA_ExitHouse;
					// The agent stops steering around other agents for the walk out.
					manager.chrMoveto.GetAgent().obstacleAvoidanceType = UnityEngine.ObstacleAvoidanceType.NoObstacleAvoidance;
				}
			}
		}

		// Once the guest is exiting, no branch below may replace the exit order.
		if(exitNow || manager.currentAction == EPlayerActions.PA_ExitHouse || manager.currentStateEnum == EPlayerStates.PS_ExitHouse)
			return;

		// The branches run in priority order: greeting, forced walk, idle countdown, busy
		// countdown. For example, after the greeting the first choice comes after 0.2 engine
		// seconds of idling.
		if( !onceSalutation && manager.currentAction == 0 && manager.currentStateEnum == EPlayerStates.PS_Idle )
		{
			timeAction = 0.2f;
			onceSalutation = true;
			UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_friend_invite_salut_title","name",Game.instance.player[0].youtuber.name),LocaleManager.getLiteral("_friend_invite_salut_msg"),manager.youtuber);
		}
		else if( forceMove && manager.currentAction == 0 && manager.currentStateEnum == EPlayerStates.PS_Idle)
			NewAction(true);
		else if( manager.currentAction == 0 && manager.currentStateEnum == EPlayerStates.PS_Idle )
		{
			timeAction -= Engine.Get().delta_time;
			if(timeAction <= 0)
				NewAction();
		}
		else if( !manager.currentAction.ToString().Contains("Duo") && manager.currentStateEnum != EPlayerStates.PS_Walk && manager.currentStateEnum != EPlayerStates.PS_Idle && manager.currentAction != EPlayerActions.PA_ExitHouse && manager.currentAction != EPlayerActions.PA_EnterHouse && !manager.currentAction.ToString().Contains("Interaction") )
		{
			// NewAction only offers objects to an idle guest, so a guest still on a console or
			// computer when this timer runs out is sent on a walk instead.
			timeAction -= Engine.Get().delta_time;
			if(timeAction <= 0)
				NewAction();
		}
	}

	bool IsThereAFreeComputer()
	{
		// A computer counts only when its group is complete and no other player is heading to it,
		// the same filter the PC case uses.
		List<TObject> l = Game.instance.tObjects.FindAll(o => o is TComputer && !o.isBeingUsed && Game.instance.IsPCGroupComplete(o.GetGroup()) && !Game.instance.CheckIfAnyPlayerIsWillBeUsing(o,manager));
		return l.Count>0;
	}

	bool IsThereAFreeConsole()
	{
		List<TObject> l = Game.instance.tObjects.FindAll(o => o is TConsole && !o.isBeingUsed && o.gameObject.activeSelf);
		return l.Count>0;
	}

	void NewAction(bool forceWalk=false)
	{

		// Duo actions involve another character and are left untouched.
		if( manager.currentAction.ToString().Contains("Duo") )
			return;
		
		canDo.Clear();

		// The timer is reset before the forced walk returns, so every path through here waits 0.08
		// to 0.15 before choosing again.
		timeAction = Random.Range(kMinTimeAction,kMaxTimeAction);

		if(forceWalk)
		{
			forceMove = false;
			ForceWalk();
			return;
		}

		if(IsThereAFreeConsole() && manager.currentStateEnum == EPlayerStates.PS_Idle)
			canDo.Add(AI_IntruderPlay.ECanDO.Console);

		if(IsThereAFreeComputer() && manager.currentStateEnum == EPlayerStates.PS_Idle)
			canDo.Add(AI_IntruderPlay.ECanDO.PC);

		if(canDo.Count>0)
		{
			// With both options free, each has a one in two chance, since the integer Random.Range
			// excludes its upper bound.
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
					// forceMove is set even when no object was found, so the next idle moment
					// still forces a walk.
					forceMove = true;
					break;
				case ECanDO.PC:
					TComputer computador =(TComputer)Game.instance.GetCloser(manager, typeof(TComputer), obj=> !obj.isBeingUsed && !Game.instance.CheckIfAnyPlayerIsWillBeUsing(obj,manager) && Game.instance.IsPCGroupComplete(obj.GetGroup()));
					if (computador!=null)
					{
						OrderQueue o = new OrderQueue(EOrderActions.OA_None, manager, computador);
						o.wantedState = EPlayerStates.PS_ComputerUse;
						manager.currentOrderQueue = o;
						manager.currentAction = EPlayerActions.PA_UseComputer;
					}
					forceMove = true;
					break;
			}
		}
		else
		{
			ForceWalk();
		}
	}

	/// <summary>
	/// Same spot search as the collaborator's: a free dance floor spot with nobody but this guest
	/// or player[0] within 0.12 units.
	/// </summary>
	void ForceWalk()
	{
		List<Transform> walterSpots = new List<Transform>();
		bool check2 = false;
		// Without action positions or a dance floor list, nothing happens and forceMove keeps its
		// value.
		if( Game.instance.actionPositions!=null && Game.instance.actionPositions.trDanceFloor!=null )
		{
			foreach(Transform t in Game.instance.actionPositions.trDanceFloor)
			{
				bool checkDance = false;
				foreach( PlayerStateManager psm in Game.instance.friends )
				{
					if(psm==manager)continue;

					if( Vector3.Distance(psm.transform.position,t.position)<0.12f )
						checkDance = true;

					if(checkDance==true)break;
				}

				foreach( PlayerStateManager psm in Game.instance.player )
				{
					// Other players are checked too, but player[0] is skipped, so a spot next to
					// player[0] still counts as free.
					if(psm==manager || psm == Game.instance.player[0])continue;

					if( Vector3.Distance(psm.transform.position,t.position)<0.12f )
						checkDance = true;

					if(checkDance==true)break;
				}
				if(checkDance==false)
					walterSpots.Add(t);

				check2 = check2 || checkDance==false;
			}    

			if(walterSpots.Count==0)
				return;

			int v = UnityEngine.Random.Range(0,walterSpots.Count);

			// The floor is the order's target object, and the chosen spot's position is the
			// destination.
			OrderQueue order = new OrderQueue(EOrderActions.OA_None,manager, floor,walterSpots[v].position);
			manager.currentOrderQueue = order;
			manager.currentOrderQueue.targetPosition = walterSpots[v].position;
			manager.currentOrderQueue.wantedState = EPlayerStates.PS_Idle;
			manager.currentAction = EPlayerActions.PA_Goto;
			forceMove = false;
		}
	}
}
