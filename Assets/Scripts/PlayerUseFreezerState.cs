/*
 * Drives a character eating at the target object. Entering claims the object from the order queue
 * and then starts a timed eat, opens the food popup or picks an owned food. While eating, OnUpdate
 * feeds hunger in per-frame slices until the reward is spent or hunger is full. It then grants
 * motivation, clears the action and saves.
 */
using UnityEngine;

public class PlayerUseFreezerState : BasePlayerState
{
	public float totalHungerReward;
	public float totalMotivationReward;
	public bool is_good;
	
	float current;
	public float hungerPerSecond;
	public bool isEating;
	
	TObject tObject;

	public PlayerUseFreezerState(PlayerStateManager m) : base(m)
	{
	}

	public override void OnEnterState()
	{
		isEating = false;
		tObject = manager.currentOrderQueue.targetObject;
		manager.currentObject = tObject;
		tObject.isBeingUsed = true;

		if(manager.previousStateEnum == EPlayerStates.PS_Idle || manager.previousStateEnum == EPlayerStates.PS_Walk)
		{
			manager.AnimatorSetBool("freezerBig",false);
			if(manager.isFriend)
			{
				if(manager.GetComponent<AI_Colaborator>()!=null){
					PlayerStateManager psm = manager;
					(psm.currentState as PlayerUseFreezerState).totalHungerReward=100;
					(psm.currentState as PlayerUseFreezerState).StartIncrement();
					manager.AnimatorSetTrigger("freezer_in");
				}
			}
			else{		
				if(manager.GetComponent<AI_Colaborator>()!=null)
				{
					PlayerStateManager psm = manager;
					(psm.currentState as PlayerUseFreezerState).totalHungerReward=100;
					(psm.currentState as PlayerUseFreezerState).StartIncrement();
					manager.AnimatorSetTrigger("freezer_in");
				}
				else if((manager == Game.instance.player[0] && !manager.autoEat)
				        || manager != Game.instance.player[0])
					UIController.instance.ShowScreen(UIController.EPopup.Food);
				else
				{
					// Random.Range with ints excludes the upper bound, so any owned food can be
					// drawn; with none owned the action is cancelled instead.
					DAO.Food_datas ds = FoodDAO.GetOwnedFoods();
					if(ds.Count > 0)
						Game.instance.GetEngine().EatFood(ds[Random.Range(0,ds.Count)]);
					if(ds.Count == 0)
						manager.CancelCurrentAction();
				}
			}
		}

		Game.instance.GetEngine().tutorial.CancelPostTutorial(TutorialManager.PostTutorial.ComerNevera);
	}

	public override void OnExitState()
	{
		// Clearing autoEat means the first player's next visit shows the food popup again.
		manager.autoEat = false;
		tObject.isBeingUsed = false;
	}

	public override void OnUpdate()
	{
		Vector3 v = (tObject as TActionObject).trStart.position;
		manager.transform.position = Vector3.Lerp(manager.transform.position, v, Time.deltaTime * 5f);
		Quaternion r = Quaternion.LookRotation((tObject as TActionObject).trStart.forward);
		manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, r, Time.deltaTime * 10f);

		AnimatorStateInfo dinfo = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
		// Leaves only when no in/out clip or transition is playing, no action is set and no eating
		// is under way, so an active eat holds the state.
		if(!dinfo.IsTag("in") && !dinfo.IsTag("out") && !manager.root_animator_player.IsInTransition(0) &&
			manager.currentAction == EPlayerActions.PA_None && !isEating)
		{
			manager.ChangeState(EPlayerStates.PS_Idle);
			return;
		}

		if(isEating)
		{
			float delta = hungerPerSecond * Time.deltaTime;
			current += delta;
			// Trims the last slice so the total fed equals totalHungerReward: with a reward of
			// 100, current at 98 and a slice of 5, current reaches 103 and only 2 is fed.
			if(current > totalHungerReward)
				delta = totalHungerReward - (current - delta);
			
			manager.youtuber.Eat(delta);

			if(current >= totalHungerReward || manager.youtuber.hunger >= 99.99f)
			{
				manager.youtuber.motivationIncrease(totalMotivationReward);
				manager.currentAction = EPlayerActions.PA_None;
				isEating = false;
				Game.instance.GetEngine().save();
			}
		}
	}

	public void StartIncrement()
	{
		// Must run after totalHungerReward is set, since it spreads that reward over four seconds:
		// a reward of 100 feeds 25 hunger per second.
		hungerPerSecond = totalHungerReward / 4f;
		current = 0f;
		isEating = true;
	}
}
