using UnityEngine;

public class AI_Talk : AI_Base
{
	public delegate void OnFaceToFace();

	/// <summary>
	/// Init clears it, so it must be set after Init to fire.
	/// </summary>
	public OnFaceToFace callback;

	private bool end;

	private bool _once;

	public bool isNarrativa;

	private float timePassedUntilTalked;

	public override void Init()
	{
		base.Init();
		end = false;
		_once = false;
		timePassedUntilTalked = 0f;
		callback = null;
		manager.currentAction = EPlayerActions.PA_None;
	}

	private void Update()
	{
		if (!(Game.instance == null) && !Game.instance.loading && !Game.instance.GetEngine().game_paused)
		{
			Step();
		}
	}

	private void Step()
	{
		if (end || exitNow)
		{
			if (manager.currentAction != EPlayerActions.PA_ExitHouse)
			{
				OrderQueue currentOrderQueue = new OrderQueue(EOrderActions.OA_None, manager);
				manager.currentOrderQueue = currentOrderQueue;
				manager.currentOrderQueue.wantedState = EPlayerStates.PS_ExitHouse;
				manager.currentAction = EPlayerActions.PA_ExitHouse;
			}
			return;
		}
		if (manager.currentStateEnum == EPlayerStates.PS_EnterHouse || manager.currentStateEnum == EPlayerStates.PS_ExitHouse)
		{
			return;
		}
		// Once the order is issued, the timer runs no matter what the talk is doing, so the visit
		// ends 0.25 engine time units later.
		if (_once)
		{
			timePassedUntilTalked += Engine.Get().delta_time;
			if (timePassedUntilTalked >= 0.25f)
			{
				CancelTalk();
			}
		}
		else if (Game.instance.player[0].currentStateEnum == EPlayerStates.PS_EnterHouse || Game.instance.player[0].currentStateEnum == EPlayerStates.PS_ExitHouse || Game.instance.player[0].currentOrder == EOrderActions.OA_CreateVideo || Game.instance.player[0].currentOrder == EOrderActions.OA_WaitVideo || Game.instance.player[0].currentAction.ToString().Contains("Interaction"))
		{
			// Drops any pending action while the player is busy; the talk order is tried again on
			// a later frame.
			manager.currentAction = EPlayerActions.PA_None;
			_once = false;
		}
		else if (!_once)
		{
			TPlayer componentInChildren = Game.instance.player[0].GetComponentInChildren<TPlayer>();
			OrderQueue currentOrderQueue = new OrderQueue(EOrderActions.OA_None, Game.instance.player[0], componentInChildren, true, PlayerTalkState.ETalkSubject.None);
			manager.currentOrderQueue = currentOrderQueue;
			manager.talkSubject = currentOrderQueue.talkSubject;
			manager.targetPlayer = currentOrderQueue.targetPlayer;
			manager.currentOrderQueue.targetObject = componentInChildren;
			manager.currentOrderQueue.wantedState = EPlayerStates.PS_Talk;
			manager.currentAction = EPlayerActions.PA_Talk_Interaction;
			manager.playerIsActive = true;
			_once = true;
			if (callback != null)
			{
				callback();
			}
		}
	}

	public void CancelTalk()
	{
		end = true;
	}

}
