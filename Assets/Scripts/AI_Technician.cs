using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AI_Technician : AI_Base
{
	private bool _once;

	private bool end;

	private TObject obj;

	private bool conditionToAttack;

	public override void Init()
	{
		base.Init();
		StartCoroutine(cUpdate());
	}

	public void SetObj(TObject _obj)
	{
		obj = _obj;
	}

	private IEnumerator cUpdate()
	{
		while (true)
		{
			if (!Game.instance.GetEngine().game_paused)
			{
				if (!end)
				{
					while (manager.currentStateEnum == EPlayerStates.PS_EnterHouse || manager.currentStateEnum == EPlayerStates.PS_ExitHouse)
					{
						yield return null;
					}
					if (!_once)
					{
						Debug.Log("Technician ONCE!!!");
						OrderQueue newOrder = new OrderQueue(EOrderActions.OA_None, manager, obj, (obj as TComputer).trStartRepair.position);
						manager.currentOrderQueue = newOrder;
						manager.currentObject = obj;
						manager.targetPlayer = newOrder.targetPlayer;
						manager.currentOrderQueue.wantedState = EPlayerStates.PS_Repair;
						manager.currentAction = EPlayerActions.PA_Repair;
						manager.chrMoveto.GetAgent().obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
						_once = true;
					}
					// Resuming at the end of the frame lets this frame's state updates run before
					// the state checks below.
					yield return new WaitForEndOfFrame();
					if (manager.previousStateEnum == EPlayerStates.PS_Repair && manager.currentStateEnum == EPlayerStates.PS_Idle)
					{
						obj.Repair();
						Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.Reparar3);
						end = true;
						manager.currentAction = EPlayerActions.PA_None;
					}
					// An idle character with no action gets the order again on the next pass.
					if (manager.currentAction == EPlayerActions.PA_None && manager.currentStateEnum == EPlayerStates.PS_Idle)
					{
						_once = false;
					}
				}
				// Reached on the same pass that sets end, so the exit order follows the repair at
				// once.
				if (end)
				{
					Debug.Log("Technician END!!");
					OrderQueue newOrder2 = new OrderQueue(EOrderActions.OA_None, manager, Game.instance.tObjects.Find((TObject o) => o is TDoor));
					newOrder2.wantedState = EPlayerStates.PS_ExitHouse;
					manager.currentOrderQueue = newOrder2;
					manager.currentAction = EPlayerActions.PA_ExitHouse;
					manager.chrMoveto.GetAgent().obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
					while (true)
					{
						yield return null;
					}
				}
			}
			yield return null;
		}
	}
}
