/*
 * Takes a selfie with the phone. On entry from Idle, Walk or Mobile, it plays the selfie pose with
 * a happy face, hides the active screen and switches off the main camera. The selfie camera starts
 * once the pose idle is reached. When that camera is no longer active, the player returns to Idle
 * and player[0]'s action is cancelled.
 */
using UnityEngine;

public class PlayerSelfieState : BasePlayerState
{
	private bool _once = false;

	UIMobileDevice mobilescreen;

	public PlayerSelfieState(PlayerStateManager m) : base(m){}
	public override void OnEnterState()
	{
		// The mobile device popup is taken from fixed slot 23 of the UI popups.
		mobilescreen = ((UIMobileDevice)UIController.instance.popups[23]);
		_once = false;
		// Entering from any other state skips the pose, face and camera setup.
		if(manager.previousStateEnum == EPlayerStates.PS_Idle || manager.previousStateEnum == EPlayerStates.PS_Walk || manager.previousStateEnum == EPlayerStates.PS_Mobile)
		{
			
			manager.AnimatorSetBool ("mobile_active",false);
			manager.AnimatorSetTrigger("selfie_in");

			Animator expressionAni = manager.customizer.GetAnimatorExpression();
			if(expressionAni!=null)
			{
				expressionAni.Play("face_neutralHAPPY",0,0f);
			}
            UIController.instance.HideActiveScreen(false);
            Game.instance.cameras.SetMainCamera(false);
        }
    }
	

	public override void OnExitState()
	{

        
		// Exit always plays "selfie_out" and clears mobile_active, however the state ended.
		manager.AnimatorSetBool ("mobile_active",false);
        manager.AnimatorSetTrigger("selfie_out");
	}
	
	public override void OnUpdate()
	{
        AnimatorStateInfo animatorStateInfo = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

        // The first frame in the selfie idle animation activates the selfie camera once.
        if (animatorStateInfo.IsName("anim_stand_selfie_idle") && !_once)
        {
            _once = true;
            mobilescreen.selfieCam.ActivateSelfie();
        }
        else if (animatorStateInfo.IsName("anim_stand_selfie_idle") && _once && !mobilescreen.selfieCam.IsActive())
        {
            manager.ChangeState(EPlayerStates.PS_Idle);
            Game.instance.player[0].CancelCurrentAction();

        }
	}
}
