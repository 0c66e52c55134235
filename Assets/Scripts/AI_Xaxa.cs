using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AI_Xaxa : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start; the coroutine checks it for null because OnEnable runs before Start.
	/// </summary>
	private PlayerStateManager manager;

	private bool _once;

	private float initTime;

	private float duration;

	private void Start()
	{
		manager = GetComponent<PlayerStateManager>();
		StartCoroutine(cUpdate());
	}

	private void OnEnable()
	{
		StartCoroutine(cUpdate());
	}

	private IEnumerator cUpdate()
	{
		while (true)
		{
			if (!_once && manager != null && manager.currentStateEnum == EPlayerStates.PS_Idle)
			{
				_once = true;
				Game.instance.player[0].PauseAllOrders_CancelOthers();
				UIController.instance.HideAllScreens();
				List<TObject> list = Game.instance.tObjects.FindAll((TObject o) => o is TActionObject && o.name.Contains("dace"));
				TObject tObject = list[UnityEngine.Random.Range(0, list.Count)];
				OrderQueue newOrder = new OrderQueue(EOrderActions.OA_WalkTo, manager, tObject, (tObject as TActionObject).trStart.position);
				newOrder.targetPosition = (tObject as TActionObject).trStart.position;
				newOrder.wantedState = EPlayerStates.PS_Idle;
				manager.currentOrderQueue = newOrder;
				manager.currentAction = EPlayerActions.PA_Goto;
				Game.instance.player[0].AnimatorSetTrigger("headache");
			}
			else if (_once && manager.previousStateEnum == EPlayerStates.PS_Walk && manager.currentStateEnum == EPlayerStates.PS_Idle && duration == 0f)
			{
				OrderQueue newOrder3 = new OrderQueue(EOrderActions.OA_None, manager);
				newOrder3.wantedState = EPlayerStates.PS_Idle;
				manager.currentOrderQueue = newOrder3;
				duration = UnityEngine.Random.Range(0.05f, 0.3f);
				initTime = Game.instance.GetEngine().current_day;
			}
			else if (_once && manager.previousStateEnum == EPlayerStates.PS_Idle && manager.currentStateEnum == EPlayerStates.PS_Idle && duration != 0f && Game.instance.GetEngine().current_day - initTime >= duration)
			{
				OrderQueue newOrder2 = new OrderQueue(EOrderActions.OA_None, manager, Game.instance.tObjects.Find((TObject o) => o is TDoor));
				newOrder2.wantedState = EPlayerStates.PS_ExitHouse;
				manager.currentOrderQueue = newOrder2;
				manager.currentAction = EPlayerActions.PA_ExitHouse;
				Game.instance.player[0].AnimatorSetTrigger("idle");
			}
			if (Game.instance.player[0].uiBubble.TimeSinceLast > 2f && !Game.instance.player[0].uiBubble.IsVisible(15))
			{
				Game.instance.player[0].uiBubble.Show(15, 3f, true);
			}
			yield return null;
		}
	}

	private void Update()
	{
	}
}
