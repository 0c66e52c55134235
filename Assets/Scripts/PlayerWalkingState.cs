using UnityEngine;

/// <summary>
/// Walks the character with its NavMeshAgent to the point the current order needs (the object's
/// start point, the order's own position, or talking distance from the other character) and goes
/// back to Idle there, where PlayerIdleState starts the order's wanted state. The point is taken
/// again every frame, so a moved target or a new order (didUpdateGoToPosition) turns the walk.
/// </summary>
public class PlayerWalkingState : BasePlayerState
{
	/// <summary>
	/// What follows a finished walk or job; None when nothing does.
	/// </summary>
	public enum WalkingFinishedAction
	{
		None
	}

	Vector3 destination;
	Vector3 lastPosition;

	public PlayerWalkingState(PlayerStateManager _manager) : base(_manager) {}

	public override void OnEnterState()
	{
		base.OnEnterState();
		lastPosition = manager.transform.position;

		manager.AnimatorResetTrigger("idle");
		AnimatorStateInfo info = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
		if (!info.IsTag("walk"))
		{
			if (manager.isXaxa)
				manager.AnimatorSetTrigger("XaxaWalk");
			else
				manager.AnimatorSetTrigger("walk");
		}

		manager.chrMoveto.GetAgent().updateRotation = true;
		// Forces the first SetDestination in OnUpdate.
		manager.didUpdateGoToPosition = true;
	}

	public override void OnExitState()
	{
		manager.AnimatorResetTrigger("walk");
	}

	public override void OnUpdate()
	{
		base.OnUpdate();

		// A cancelled or paused order clears the action (or the order): the walk ends where it is.
		if (manager.currentOrderQueue == null || manager.currentAction == EPlayerActions.PA_None)
		{
			manager.ChangeState(EPlayerStates.PS_Idle);
			return;
		}

		NavMeshAgent agent = manager.chrMoveto.GetAgent();
		Vector3 target = GetTarget();
		Vector3 wanted = target;

		// Interactions stop at casting distance from the other character, on the line between them,
		// which is the distance PlayerIdleState checks before starting the interaction.
		bool interaction = manager.currentAction.ToString().Contains("Interaction");
		float castingDist = 0f;
		if (interaction)
		{
			castingDist = PlayerStateManager.DISTANCE_TALK;
			if (manager.currentAction == EPlayerActions.PA_Talk_Interaction
				&& (manager.talkSubject == PlayerTalkState.ETalkSubject.BlackMarket
					|| manager.currentOrderQueue.targetPlayer.talkSubject == PlayerTalkState.ETalkSubject.BlackMarket))
			{
				castingDist = PlayerStateManager.DISTANCE_BLACKMARKET;
			}
			Vector3 away = manager.transform.position - target;
			away.y = 0f;
			wanted = target + away.normalized * castingDist;
		}

		// The agent gets a new destination only for a new order or when the point moved 5 cm.
		if (manager.didUpdateGoToPosition || (wanted - destination).sqrMagnitude > 0.0025f)
		{
			manager.didUpdateGoToPosition = false;
			destination = wanted;
			agent.SetDestination(destination);
			agent.Resume();
		}

		bool arrived;
		if (interaction)
		{
			float dist = Vector3.Distance(target, manager.transform.position);
			arrived = dist < castingDist + 0.01f && dist > castingDist - 0.01f;
		}
		else
		{
			arrived = agent.remainingDistance <= 0.05f;
		}

		if (arrived)
		{
			// The player's walk to a point of the floor is the opening lesson's character move.
			if (manager.currentOrderQueue.order == EOrderActions.OA_WalkTo && manager == Game.instance.GetSelectedPlayerStateManager())
				Engine.Get().tutorial.CompleteObjective(TutorialState.EObjective.MuevePersonaje);
			manager.ChangeState(EPlayerStates.PS_Idle);
			return;
		}

		UpdateSpeed();

		Vector3 forward = agent.velocity;
		if (forward.magnitude > .01f)
			manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, Quaternion.LookRotation(forward.normalized), Time.deltaTime * 5.0f);

		// The blend tree follows the distance actually moved, as in the house door walks.
		float forwardSpeed = (manager.transform.position - lastPosition).magnitude / Time.deltaTime;
		manager.root_animator_player.SetFloat("vely", Mathf.Lerp(manager.root_animator_player.GetFloat("vely"), forwardSpeed, Time.deltaTime * 4));
		manager.root_animator_player.SetFloat("velx", Mathf.Lerp(manager.root_animator_player.GetFloat("velx"), 0f, Time.deltaTime * 4));

		lastPosition = manager.transform.position;
	}

	/// <summary>
	/// The same point PlayerIdleState measures the order's distance to.
	/// </summary>
	Vector3 GetTarget()
	{
		OrderQueue order = manager.currentOrderQueue;
		Vector3 target = Vector3.zero;
		bool duo = manager.currentAction.ToString().Contains("Duo");

		if (duo && order.playerIsActive)
			target = ((TActionObject)order.targetObject).trStart.position;
		else if (duo)
			target = ((TGenericConsole)order.targetObject).trDuoPassive.position;
		else if (order.wantedState == EPlayerStates.PS_Repair && order.targetObject as TComputer && ((TComputer)order.targetObject).trStartRepair)
			target = ((TComputer)order.targetObject).trStartRepair.position;
		else if (order.wantedState == EPlayerStates.PS_ArrowShot && order.targetObject as TComputer && ((TComputer)order.targetObject).trStartShot)
			target = ((TComputer)order.targetObject).trStartShot.position;
		else if (order.targetObject as TActionObject && ((TActionObject)order.targetObject).trStart)
			target = ((TActionObject)order.targetObject).trStart.position;

		if (manager.currentAction == EPlayerActions.PA_Goto)
			target = order.targetPosition;

		if (order.order == EOrderActions.OA_GoParty && Loader.ActualScene == Loader.Escenario.Casa1)
			target += Vector3.right * 0.3f - Vector3.forward;

		return target;
	}

	/// <summary>
	/// Agent speed follows the animator speed (zero while the game is paused), slower for Xaxa and
	/// a tired player, faster for Arrow.
	/// </summary>
	void UpdateSpeed()
	{
		NavMeshAgent agent = manager.chrMoveto.GetAgent();
		if (Game.instance.GetEngine().game_paused)
		{
			agent.speed = 0.0f;
			return;
		}

		agent.speed = PlayerStateManager.defaultSpeed * manager.root_animator_player.speed;
		if (manager.isXaxa)
			agent.speed = 0.6f * manager.root_animator_player.speed;
		else if (manager.isArrow)
			agent.speed = 2.0f * manager.root_animator_player.speed;
		else if (!manager.isFriend && !manager.isMom && !manager.isTechnician && manager.youtuber.energy < 20.0f)
			agent.speed = 0.77f * manager.root_animator_player.speed;
	}
}
