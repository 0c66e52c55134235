/*
 * Convention play state: it triggers the convention animation and gives the player a hidden copy
 * of the ConsoleB3G5 console. Exit leaves the substate only from its idle animation, and updates
 * return to idle once the action changes.
 */
using UnityEngine;

public class PlayerPlayConventionState : BasePlayerState {

	public PlayerPlayConventionState(PlayerStateManager m) : base(m){}

	public override void OnEnterState(){
		manager.AnimatorSetTrigger("toPlayConvention");
		var console = Game.instance.itemsAssigner.GetcopyOfConsole(GamingPlatformDAO.GamingPlatform.ConsoleB3G5);
		console.SetActive(false);
		console.GetComponent<ConsolePlay>().Grab(manager);
	}

	public override void OnExitState(){
		if(manager.root_animator_player.GetCurrentAnimatorStateInfo(0).IsName("anim_convention_play_idle")){
            manager.AnimatorSetTrigger("exitSubstate");
		}
	}
	public override void OnUpdate(){
		if(manager.currentAction != EPlayerActions.PA_PlayConvention){
			manager.ChangeState(EPlayerStates.PS_Idle);
		}
	}
}
