/*
 * Paired paga animation between two players. When the manager is mom, entering makes player 0
 * target mom and enter this state too, and leaving returns player 0 to idle. Each update fires the
 * paga trigger only when both sides are in PlayerPagaState and in a settled idle animation. During
 * the animation it turns toward the partner. For mom, the state ends once the animation has
 * returned to idle.
 */
using UnityEngine;

public class PlayerPagaState : BasePlayerState {

	PlayerStateManager targetPlayer;
	/// <summary>
	/// didEnter becomes true once the paga animation is reached. It stops the trigger from firing
	/// again and lets mom detect the return to idle.
	/// </summary>
	bool didEnter;
    

	public PlayerPagaState(PlayerStateManager m) : base(m){}

	public override void OnEnterState(){
		didEnter = false;
		targetPlayer = manager.targetPlayer;
        
		if(manager.isMom){
			Game.instance.player[0].targetPlayer = manager;
            Game.instance.player[0].ChangeState(EPlayerStates.PS_Paga);
        }
    }

	public override void OnExitState(){
		if(manager.isMom){
			Game.instance.player[0].ChangeState(EPlayerStates.PS_Idle);
		}
	}

	public override void OnUpdate(){

		AnimatorStateInfo currentState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

		if(!manager.isMom && currentState.IsTag("walk") && !manager.root_animator_player.IsInTransition(0)){
            manager.AnimatorSetTrigger("idle");
		}
		
		// Nothing is synchronized until the partner is in this state too.
		if(targetPlayer == null || !(targetPlayer.currentState is PlayerPagaState)){
			return;
		}

		if(!didEnter && ReadyToStartAnimation() && targetPlayer.currentState is PlayerPagaState && ((targetPlayer.currentState as PlayerPagaState).ReadyToStartAnimation())){
			if(manager.isMom){
                manager.AnimatorSetTrigger("paga");
			}else{
                manager.AnimatorSetTrigger("paga");
			}
		}

		if(!manager.root_animator_player.IsInTransition(0) &&  currentState.IsTag("paga")){
			didEnter = true;
			// Turning is skipped within 0.05 units, where the direction would be nearly zero.
			if( targetPlayer != null && Vector3.Distance(targetPlayer.transform.position, manager.transform.position) > 0.05f ){
				Vector3 direction = targetPlayer.transform.position - manager.transform.position;
				direction.y = 0f;
				Quaternion lookToTarget = Quaternion.LookRotation(direction.normalized);
				// Quaternion.Lerp clamps t to 1, so any delta_time of 0.002 or more snaps straight
				// to the target rotation.
				manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, lookToTarget, Game.instance.GetEngine().delta_time * 500f);
			}
		}

		if(didEnter && manager.isMom){
			if(currentState.IsTag("idle") && !manager.root_animator_player.IsInTransition(0)){
				manager.currentAction = EPlayerActions.PA_None;
				manager.ChangeState(EPlayerStates.PS_Idle);
			}
		}
        

    }



	public bool ReadyToStartAnimation(){
		AnimatorStateInfo currentState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

		return currentState.IsTag("idle") && !manager.root_animator_player.IsInTransition(0);
	}

	public bool IsInAnimation(){
		AnimatorStateInfo currentState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
		return currentState.IsTag("paga");
	}

}
