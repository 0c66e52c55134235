using System.Collections.Generic;
using UnityEngine;

public class AI_Party : AI_Base
{
	public enum ECanDO
	{
		Dance = 0,
		UseFreezer = 1,
		StandStillLikeAStatue = 2
	}

	private const float kMinTimeAction = 0.06f;

	private const float kMaxTimeAction = 0.1f;

	/// <summary>
	/// Set by NewAction to a random value from kMinTimeAction to kMaxTimeAction, and Update
	/// reselects at 0.06, so a draw of 0.09 lasts 0.03 engine time units.
	/// </summary>
	private float timeAction;

	private float timeInHouse;

	private float timeSinceLastFreezer;

	private float timeWithoutDancing;

	private List<Transform> availableDanceSpots;

	private List<ECanDO> canDo;

	public bool onlyDance;

	public bool onlyDrink;

	/// <summary>
	/// True once the guest has spent more than 0.02 engine time units outside the dance state;
	/// reset only when NewAction picks dancing.
	/// </summary>
	public bool TooMuchTimeWithoutDancing()
	{
		return timeWithoutDancing > 0.02f;
	}

	public override void Init()
	{
		timeSinceLastFreezer = 0f;
		timeWithoutDancing = 0f;
		canDo = new List<ECanDO>();
		manager = GetComponent<PlayerStateManager>();
		availableDanceSpots = new List<Transform>();
		timeInHouse = 0f;
	}

	private void Update()
	{
		if (Game.instance.loading)
		{
			return;
		}
		if (autoExit || exitNow)
		{
			if (timeInHouse >= timeExit || exitNow)
			{
				// The guard stops the exit order from being rebuilt on every frame; later frames
				// still pass through, but the countdown below skips guests who are leaving.
				if (manager.currentAction != EPlayerActions.PA_ExitHouse)
				{
					OrderQueue currentOrderQueue = new OrderQueue(EOrderActions.OA_None, manager, Game.instance.tObjects.Find((TObject o) => o is TDoor));
					currentOrderQueue.wantedState = EPlayerStates.PS_ExitHouse;
					manager.currentOrderQueue = currentOrderQueue;
					manager.currentAction = EPlayerActions.PA_ExitHouse;
					return;
				}
			}
		}
		// Runs before the onlyDance/onlyDrink return so that pinned guests still get their one
		// action back each time they fall idle.
		if (manager.currentAction == EPlayerActions.PA_None && manager.currentStateEnum == EPlayerStates.PS_Idle)
		{
			NewAction();
		}
		if (onlyDance || onlyDrink)
		{
			return;
		}
		if (manager.currentStateEnum != EPlayerStates.PS_Walk && manager.currentStateEnum != EPlayerStates.PS_Idle && manager.currentAction != EPlayerActions.PA_ExitHouse)
		{
			timeAction -= Game.instance.GetEngine().delta_time;
			if (timeAction <= 0.06f)
			{
				NewAction();
			}
		}
		if (manager.currentStateEnum != EPlayerStates.PS_Dance)
		{
			timeWithoutDancing += Game.instance.GetEngine().delta_time;
		}
		timeInHouse += Game.instance.GetEngine().delta_time;
		timeSinceLastFreezer += Game.instance.GetEngine().delta_time;
	}

	private void NewAction()
	{
		if (onlyDance)
		{
			OrderQueue currentOrderQueue = new OrderQueue(EOrderActions.OA_None, manager, null);
			currentOrderQueue.wantedState = EPlayerStates.PS_Dance;
			manager.currentOrderQueue = currentOrderQueue;
			manager.currentAction = EPlayerActions.PA_Dance;
		}
		else if (onlyDrink)
		{
			OrderQueue currentOrderQueue2 = new OrderQueue(EOrderActions.OA_None, manager, null);
			currentOrderQueue2.wantedState = EPlayerStates.PS_Drink;
			manager.currentOrderQueue = currentOrderQueue2;
			manager.currentAction = EPlayerActions.PA_RelaxDrink;
		}
		else
		{
			canDo.Clear();
			// A dance floor spot is free with no other friend within 0.12 of it, as the collaborator's
			// search.
			availableDanceSpots.Clear();
			foreach (Transform t in Game.instance.actionPositions.trDanceFloor)
			{
				if (!Game.instance.friends.Exists((PlayerStateManager p) => p != manager && Vector3.Distance(p.transform.position, t.position) < 0.12f))
				{
					availableDanceSpots.Add(t);
				}
			}
			if (availableDanceSpots.Count > 0)
			{
				canDo.Add(ECanDO.Dance);
			}
			// The freezer is not offered: a guest there neither eats (PlayerUseFreezerState feeds only
			// collaborators) nor is let go (its close event never comes for him), so he would stay.
			if (canDo.Count <= 0)
			{
				return;
			}
			// Picks uniformly among the offered options; with only Dance offered, the guest always
			// dances.
			switch (canDo[Random.Range(0, canDo.Count)])
			{
			case ECanDO.Dance:
			{
				timeWithoutDancing = 0f;
				// Indexes the list rebuilt just above, so the chosen spot was free when it was
				// picked.
				TActionObject component = availableDanceSpots[Random.Range(0, availableDanceSpots.Count)].gameObject.GetComponent<TActionObject>();
				OrderQueue currentOrderQueue3 = new OrderQueue(EOrderActions.OA_None, manager, component);
				currentOrderQueue3.wantedState = EPlayerStates.PS_Dance;
				manager.currentOrderQueue = currentOrderQueue3;
				manager.currentAction = EPlayerActions.PA_DanceFloor;
				break;
			}
			case ECanDO.UseFreezer:
			{
				timeSinceLastFreezer = 0f;
				TFreezer freezer = Game.instance.tObjects.Find((TObject o) => o is TFreezer) as TFreezer;
				OrderQueue currentOrderQueue3 = new OrderQueue(EOrderActions.OA_None, manager, freezer);
				currentOrderQueue3.wantedState = EPlayerStates.PS_UseFreezer;
				manager.currentOrderQueue = currentOrderQueue3;
				manager.currentAction = EPlayerActions.PA_UseFreezer;
				break;
			}
			}
		}
		// Skipped when canDo is empty, since that path returns earlier, so timeAction keeps its
		// old value until a later call succeeds.
		timeAction = Random.Range(0.06f, 0.1f);
	}
}
