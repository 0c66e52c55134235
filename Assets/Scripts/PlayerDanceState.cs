/*
 * Plays one of two dance animations picked at random, turns the character toward a random heading,
 * and returns to idle once the action is no longer a dance.
 */
using UnityEngine;
public class PlayerDanceState : BasePlayerState
{
	Quaternion wantedRotation;
    public PlayerDanceState(PlayerStateManager m) : base(m)
    {
    }


	public override void OnEnterState()
	{
		manager.AnimatorSetBool("hasDrink",manager.hasDrink);

		// The integer Range excludes its upper bound, so rnd is 0 or 1, each about half the time.
		int rnd=UnityEngine.Random.Range(0,2);

		if(rnd==0)
			manager.AnimatorSetTrigger("dance_light");
		else
			manager.AnimatorSetTrigger("dance_disco");

		wantedRotation=Quaternion.Euler(0.0f,UnityEngine.Random.Range(0,360),0.0f);
	}

	public override void OnExitState()
	{
	}

	public override void OnUpdate()
	{
		var info=manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

		{
			manager.transform.rotation=Quaternion.Lerp(manager.transform.rotation,wantedRotation,Time.deltaTime*5.0f);
		}

		// The state can end only after the dance-tagged state is reached and no transition is
		// running.
		if(info.IsTag("dance"))
			if(!manager.root_animator_player.IsInTransition(0))
				if(manager.currentAction!=EPlayerActions.PA_Dance && manager.currentAction!=EPlayerActions.PA_DanceFloor)
					manager.ChangeState(EPlayerStates.PS_Idle);
	}
}
