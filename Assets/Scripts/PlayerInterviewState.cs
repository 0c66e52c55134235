/*
 * Interview state: it disables the movement controller and triggers the interview animation,
 * choosing the sitting variant by whether the player is the active participant.
 */
using UnityEngine;

public class PlayerInterviewState : BasePlayerState {

	public PlayerInterviewState(PlayerStateManager m) : base(m){}

	public override void OnEnterState(){
		manager.chrMoveto.Disable();
		manager.AnimatorSetTrigger("toInterview");
		if(manager.playerIsActive)
			manager.AnimatorSetTrigger("interview_sit_active");
		else
			manager.AnimatorSetTrigger("interview_sit_passive");
	}

	public override void OnExitState(){}

	public override void OnUpdate(){}

}
