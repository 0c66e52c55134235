/*
 * Phone call state: it plays phone_in only when entering from idle or walk. It returns to idle
 * once the call action ends and the animator is outside in- and out-tagged states and transitions.
 */
using UnityEngine;

public class PlayerPhoneCallState : BasePlayerState {

	public PlayerPhoneCallState(PlayerStateManager m) : base(m){}

	public override void OnEnterState(){
		if(manager.previousStateEnum == EPlayerStates.PS_Idle || manager.previousStateEnum == EPlayerStates.PS_Walk){
            manager.AnimatorSetTrigger("phone_in");
        }
    }

	public override void OnExitState(){}

	public override void OnUpdate(){
		AnimatorStateInfo currentState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
		if(!currentState.IsTag("in") && !currentState.IsTag("out") && !manager.root_animator_player.IsInTransition(0)){
			if(manager.currentAction != EPlayerActions.PA_PhoneCall)
                manager.ChangeState(EPlayerStates.PS_Idle);
		}

	}


}
