/*
 * Waits a random delay, then plays the drinking idle and triggers a sip at random intervals while
 * the action stays PA_RelaxDrink. Once the action changes, it returns to idle.
 */
using UnityEngine;
public class PlayerDrinkState : BasePlayerState
{
    public PlayerDrinkState(PlayerStateManager m) : base(m)
    {
    }

	private float lastTimeDrink;
	private float nextTimeDrink;
	float time;
	bool init;
	public override void OnEnterState()
	{
		init=false;
		// The start delay is 0 to 2 seconds. During it the update only counts down and returns
		// early.
		time=Random.Range(0.0f,2.0f);
	}

	public override void OnExitState()
	{
	}

	public override void OnUpdate()
	{
		if(!init)
		{
			time-=Time.deltaTime;
			if(time<0.0f)
			{	init=true;
				manager.AnimatorSetTrigger("drinkIdle");

				lastTimeDrink=0.0f;
				nextTimeDrink=UnityEngine.Random.Range(0.003f,0.02f);
			}

			return;
		}

		var info=manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

		if(info.IsTag("drinkIdle"))
			if(!manager.root_animator_player.IsInTransition(0))
			{
				if(manager.currentAction==EPlayerActions.PA_RelaxDrink)
				{
					// The sip timer counts the engine's delta_time, not Time.deltaTime, toward a
					// target of 0.003 to 0.02 that is redrawn after each sip.
					lastTimeDrink+=Game.instance.GetEngine().delta_time;

					if(lastTimeDrink>=nextTimeDrink)
					{
						lastTimeDrink=0.0f;
						nextTimeDrink=UnityEngine.Random.Range(0.003f,0.02f);
						manager.AnimatorSetTrigger("drink");
					}
				}
				else
					manager.ChangeState(EPlayerStates.PS_Idle);
			}
	}
}
