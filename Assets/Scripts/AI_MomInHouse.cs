/*
 * Drives a cleaning character. Init starts a coroutine that runs one step per unpaused frame. In
 * each step an idle character is sent to clean a random cleanable object, or its action is cleared
 * once the cleaning animation is back in an idle-tagged state and not transitioning. Setting end
 * freezes the loop with no action.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class AI_MomInHouse : AI_Base
{
	private float timeIdle;

	public bool end;

	/// <summary>
	/// Left out of the next pick so the same object is never chosen twice in a row; with a single
	/// cleanable object, nothing is picked after the first time.
	/// </summary>
	private TObject lastcleaned;

	private float time;

	public override void Init()
	{
		base.Init();
		end = false;
		timeIdle = float.MaxValue;
		time = UnityEngine.Random.Range(10, 20);
		StartCoroutine(cUpdate());
	}

	private IEnumerator cUpdate()
	{
		while (true)
		{
			if (!Game.instance.GetEngine().game_paused)
			{
				// Waiting on the step coroutine keeps two steps from running at once.
				yield return StartCoroutine(cStep());
			}
			yield return null;
		}
	}

	private IEnumerator cStep()
	{
		if (end)
		{
			manager.currentAction = EPlayerActions.PA_None;
			while (true)
			{
				yield return null;
			}
		}
		if (manager.currentStateEnum == EPlayerStates.PS_Idle && manager.currentAction != EPlayerActions.PA_Clean)
		{
			timeIdle += Time.deltaTime;
			GoClean();
		}
		else if (manager.currentStateEnum == EPlayerStates.PS_Clean)
		{
			AnimatorStateInfo info = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
			if (info.IsTag("idle") && !manager.root_animator_player.IsInTransition(0))
			{
				manager.currentAction = EPlayerActions.PA_None;
			}
		}
		yield break;
	}

	private void GoClean()
	{
		TObject[] array = Game.instance.tObjects.FindAll((TObject o) => o is TCleanable && o != lastcleaned).ToArray();
		TObject tObject = array.Length > 0 ? array[UnityEngine.Random.Range(0, array.Length)] : null;
		if (tObject != null)
		{
			lastcleaned = tObject;
			OrderQueue currentOrderQueue = new OrderQueue(EOrderActions.OA_None, manager, tObject);
			currentOrderQueue.wantedState = EPlayerStates.PS_Clean;
			manager.currentOrderQueue = currentOrderQueue;
			manager.currentAction = EPlayerActions.PA_Clean;
			timeIdle = 0f;
		}
	}

}
