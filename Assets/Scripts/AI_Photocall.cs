using UnityEngine;

public class AI_Photocall : AI_Base
{
	private Vector3 startingPosition;

	private TFloor floor;

	public bool startPosing;

	/// <summary>
	/// Set by the first Update that runs while loaded and unpaused, which captures the anchor and
	/// the pose target.
	/// </summary>
	private bool once;

	private float timeWait;

	private float nextTime;

	private TPoseFor obj;

	public override void Init()
	{
		base.Init();
		once = false;
		timeWait = 0f;
		nextTime = UnityEngine.Random.Range(1f, 100f);
		floor = Game.instance.tObjects.Find((TObject o) => o is TFloor) as TFloor;
	}

	private void Update()
	{
		if (Game.instance.loading || Game.instance.GetEngine().game_paused)
		{
			return;
		}
		if (!once)
		{
			startingPosition = manager.transform.position;
			obj = Game.instance.tObjects.Find((TObject o) => o is TPoseFor) as TPoseFor;
			once = true;
		}
		// Nothing new is issued while a walk order runs, so a walk can't be cut short here.
		if (manager.currentAction == EPlayerActions.PA_Goto)
		{
			return;
		}
		if (startPosing)
		{
			// Moving the anchor also moves where later GoWalk targets land.
			startingPosition = new Vector3(-5.15f, 0f, -3f);
			if (manager.currentAction == EPlayerActions.PA_None)
			{
				GoPhoto();
			}
			// Cleared even when the character was busy, so a request made during an action is
			// dropped, not retried.
			startPosing = false;
			return;
		}
		else if (manager.hasDrink && manager.currentAction == EPlayerActions.PA_None && manager.currentStateEnum == EPlayerStates.PS_Idle)
		{
			OrderQueue currentOrderQueue = new OrderQueue(EOrderActions.OA_None, manager, (TObject)null);
			currentOrderQueue.wantedState = EPlayerStates.PS_Drink;
			manager.currentOrderQueue = currentOrderQueue;
			manager.currentAction = EPlayerActions.PA_RelaxDrink;
			return;
		}
		else if ((manager.currentStateEnum == EPlayerStates.PS_Idle && manager.currentAction == EPlayerActions.PA_None) || (manager.currentStateEnum == EPlayerStates.PS_Drink && manager.currentAction == EPlayerActions.PA_RelaxDrink))
		{
			timeWait += Time.deltaTime;
			if (timeWait >= nextTime)
			{
				// With nobody posing, the chances are: walk 1/2, pose 1/6, talk 1/6, hug 1/24,
				// nothing 1/8. When nothing is picked, timeWait is not reset, so the roll happens
				// again next frame.
				if (UnityEngine.Random.Range(0, 2) == 0)
				{
					GoWalk();
				}
				else if (obj.GetCurrentPosingCount() == 0 && UnityEngine.Random.Range(0, 3) == 0)
				{
					GoPhoto();
				}
				else if (UnityEngine.Random.Range(0, 2) == 0)
				{
					GoTalkToSomeone();
				}
				else if (UnityEngine.Random.Range(0, 4) == 0)
				{
					EasterEggsuperKiss();
				}
			}
		}
		// Posing shares timeWait with the idle branch; GoPhoto set nextTime to 4–10, which is how
		// long the pose lasts.
		if (manager.currentStateEnum == EPlayerStates.PS_Pose && manager.currentAction == EPlayerActions.PA_Pose)
		{
			timeWait += Time.deltaTime;
			if (timeWait >= nextTime)
			{
				GoWalk();
			}
		}
	}

	/// <summary>
	/// Finds the nearest other friend who is idle or drinking, by straight-line distance, and
	/// returns null if there is none; starting at 10000000 lets any real distance win.
	/// </summary>
	private PlayerStateManager GetBuddyDoingNothing()
	{
		PlayerStateManager result = null;
		float num = 10000000f;
		for (int i = 0; i < Game.instance.friends.Count; i++)
		{
			if (!(Game.instance.friends[i] == manager) && (Game.instance.friends[i].currentStateEnum == EPlayerStates.PS_Idle || Game.instance.friends[i].currentStateEnum == EPlayerStates.PS_Drink))
			{
				float num2 = Vector3.Distance(manager.transform.position, Game.instance.friends[i].transform.position);
				if (num2 < num)
				{
					num = num2;
					result = Game.instance.friends[i];
				}
			}
		}
		return result;
	}

	private void EasterEggsuperKiss()
	{
		// The timer is reset before the search, so if no buddy is found the character still waits
		// 10–12 before the next roll.
		timeWait = 0f;
		nextTime = UnityEngine.Random.Range(10f, 12f);
		PlayerStateManager buddyDoingNothing = GetBuddyDoingNothing();
		if (buddyDoingNothing == null)
		{
			return;
		}
		TPlayer component = buddyDoingNothing.GetComponentInChildren<TPlayer>();
		// The order is built on the buddy's manager and its TPlayer child, and targetPlayer is
		// copied from the new queue.
		OrderQueue currentOrderQueue = new OrderQueue(EOrderActions.OA_None, buddyDoingNothing, component, true, PlayerTalkState.ETalkSubject.None);
		manager.currentOrderQueue = currentOrderQueue;
		manager.targetPlayer = currentOrderQueue.targetPlayer;
		manager.currentOrderQueue.targetObject = component;
		manager.currentOrderQueue.wantedState = EPlayerStates.PS_Hug;
		manager.currentAction = EPlayerActions.PA_Hug_Interaction;
		manager.playerIsActive = true;
	}

	private void GoTalkToSomeone()
	{
		timeWait = 0f;
		nextTime = UnityEngine.Random.Range(45f, 12f);
		PlayerStateManager buddyDoingNothing = GetBuddyDoingNothing();
		if (buddyDoingNothing == null)
		{
			return;
		}
		TPlayer component = buddyDoingNothing.GetComponentInChildren<TPlayer>();
		OrderQueue currentOrderQueue = new OrderQueue(EOrderActions.OA_None, buddyDoingNothing, component, true, PlayerTalkState.ETalkSubject.None);
		manager.currentOrderQueue = currentOrderQueue;
		manager.talkSubject = currentOrderQueue.talkSubject;
		manager.targetPlayer = currentOrderQueue.targetPlayer;
		manager.currentOrderQueue.targetObject = component;
		manager.currentOrderQueue.wantedState = EPlayerStates.PS_Talk;
		manager.currentAction = EPlayerActions.PA_Talk_Interaction;
		manager.playerIsActive = true;
	}

	private void GoPhoto()
	{
		// If someone is already posing, the next try is put off by 10–20 with no order given.
		if (obj.GetCurrentPosingCount() > 0)
		{
			timeWait = 0f;
			nextTime = UnityEngine.Random.Range(10f, 20f);
			return;
		}
		timeWait = 0f;
		nextTime = UnityEngine.Random.Range(4f, 10f);
		OrderQueue currentOrderQueue = new OrderQueue(EOrderActions.OA_None, manager, obj);
		manager.currentOrderQueue = currentOrderQueue;
		manager.currentOrderQueue.wantedState = EPlayerStates.PS_Pose;
		manager.currentAction = EPlayerActions.PA_Pose;
	}

	private void GoWalk()
	{
		timeWait = 0f;
		nextTime = UnityEngine.Random.Range(-5f, 120f);
		// Zeroing y shortens the offset: a direction of (0.6, 0.8, 0) scaled by 1.5 becomes (0.9,
		// 0, 0), so the horizontal distance is at most 2.
		Vector3 vector = UnityEngine.Random.onUnitSphere * UnityEngine.Random.Range(1f, 2f);
		vector.y = 0f;
		Vector3 vector2 = startingPosition + vector;
		Debug.DrawRay(vector2, Vector3.up, Color.red, 5f);
		NavMeshHit hit;
		// Snaps the target to the nearest navmesh point within 1 unit; if there is none, no order
		// is given, but the timer has already been reset.
		if (NavMesh.SamplePosition(vector2, out hit, 1f, NavMesh.AllAreas))
		{
			OrderQueue currentOrderQueue = new OrderQueue(EOrderActions.OA_None, manager, floor, hit.position);
			manager.currentOrderQueue = currentOrderQueue;
			manager.currentOrderQueue.targetPosition = hit.position;
			manager.currentOrderQueue.wantedState = EPlayerStates.PS_Idle;
			manager.didUpdateGoToPosition = true;
			manager.currentAction = EPlayerActions.PA_Goto;
		}
	}

}
