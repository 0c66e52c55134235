using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Archer that climbs in through the window, walks to the computer set by SetObj, shoots an arrow
/// at it and leaves through the window again. The damage is done by the shot animation's
/// EventHideArrow on manager.currentObject.
/// </summary>
public class AI_Arrow : AI_Base
{
	private bool _once;

	private bool end;

	private TObject obj;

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
					// No orders are given while climbing in through the window.
					while (manager.currentStateEnum == EPlayerStates.PS_ArrowIn)
					{
						yield return null;
					}
					if (!_once)
					{
						// obj must be a TComputer: the shot is taken from its trStartShot point.
						OrderQueue newOrder = new OrderQueue(EOrderActions.OA_None, manager, obj, (obj as TComputer).trStartShot.position);
						manager.currentOrderQueue = newOrder;
						manager.currentObject = obj;
						manager.targetPlayer = newOrder.targetPlayer;
						manager.currentOrderQueue.wantedState = EPlayerStates.PS_ArrowShot;
						manager.currentAction = EPlayerActions.PA_Goto;
						manager.chrMoveto.GetAgent().obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
						_once = true;
					}
					yield return new WaitForEndOfFrame();
					// The shot counts as done on the change from PS_ArrowShot back to idle.
					if (manager.previousStateEnum == EPlayerStates.PS_ArrowShot && manager.currentStateEnum == EPlayerStates.PS_Idle)
					{
						end = true;
					}
					// If the order falls back to idle without the shot, it is issued again.
					else if (manager.currentAction == EPlayerActions.PA_None && manager.currentStateEnum == EPlayerStates.PS_Idle)
					{
						_once = false;
					}
				}
				if (end)
				{
					// Back to the window's inner point, where PS_ArrowOut climbs out and removes
					// the archer.
					TWindow window = Game.instance.tObjects.Find((TObject o) => o is TWindow) as TWindow;
					OrderQueue newOrder2 = new OrderQueue(EOrderActions.OA_None, manager, window, window.trEndInner.position);
					newOrder2.wantedState = EPlayerStates.PS_ArrowOut;
					manager.currentOrderQueue = newOrder2;
					manager.currentAction = EPlayerActions.PA_Goto;
					manager.chrMoveto.GetAgent().obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
					// Parks the coroutine for good after the exit order is sent.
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
