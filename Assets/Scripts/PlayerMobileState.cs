/*
 * Mobile-phone state. Entering from idle, walk or selfie picks a free, owned TMobile for the
 * current order, plays mobile_in and turns off the main camera. Each update waits for the armless
 * phone idle animation. Then, once per entry, it posts a selfie message, sends player 0 to the
 * selfie state, or shows the mobile popup. When the action is no longer PA_Mobile, the popup is
 * hidden; screen is read in that step and reset to Wall on exit.
 */
using UnityEngine;

public class PlayerMobileState : BasePlayerState {

	/// <summary>
	/// _once guards the one-time popup step and is reset only on entries from idle, walk or selfie.
	/// </summary>
	private bool _once;
	public UIMobileDevice.ScreenType screen;

	public PlayerMobileState(PlayerStateManager m) : base(m){}

	public override void OnEnterState(){
		manager.AnimatorResetTrigger("mobile_out");

        if (manager.previousStateEnum == EPlayerStates.PS_Idle
            || manager.previousStateEnum == EPlayerStates.PS_Walk 
            || manager.previousStateEnum == EPlayerStates.PS_Selfie) 
        {
			_once = false;

            var platformsOwned = GamingPlatformDAO.GetPlatformsOwned(StoreDAO.PuchaseState.Purchased);

            TGenericConsole target = null;
            // A mobile qualifies only if no player is using it or about to, and an owned platform
            // matches both its group and its platform id; the result is null if none qualifies.
            target = Game.instance.tObjects.Find((TObject obj) => { 
                
                return
                    obj is TMobile 
                    && !Game.instance.CheckIfAnyPlayerIsWillBeUsing(obj, manager)
                    && platformsOwned.Find((p) => p.Id_group == obj.GetGroup() && p.Id_platform == (int)(obj as TMobile).platform) != null;
                
            }) as TGenericConsole;
		    
            if (manager.currentOrderQueue != null) {
                manager.currentOrderQueue.targetObject = target;
                manager.AnimatorSetBool ("play_mobile", false);
            }
            // Returning from a selfie skips mobile_in.
            if (manager.previousStateEnum != EPlayerStates.PS_Selfie)
                manager.AnimatorSetTrigger("mobile_in");
            Game.instance.cameras.SetMainCamera (false);
            Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.AbrirMobil);
		}
	}

	public override void OnExitState() 
    {
        screen = UIMobileDevice.ScreenType.Wall;
    }

    public override void OnUpdate(){
		AnimatorStateInfo currentState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
        UIMobileDevice mobile = (UIMobileDevice)UIController.instance.popups[(int)UIController.EPopup.Mobile];
        if (manager.currentAction == EPlayerActions.PA_Mobile)
        {
            // The step waits for the named idle animation with no transition in progress, so the
            // popup never opens mid-blend.
            if (currentState.IsName("anim_mobil_idle_noArm") && !_once && !manager.root_animator_player.IsInTransition(0))
            {
				_once = true;
                if (manager.previousStateEnum == EPlayerStates.PS_Selfie && mobile.selfieCam.photo != null)
                {
                    // Random.Range with int bounds excludes the upper bound, so literal suffix 1
                    // to 5 is chosen.
                    mobile.PrepareNewMessage(LocaleManager.getLiteral("_social_selfie_random_message_" + Random.Range(1, 6)), mobile.selfieCam.photo);
                }
                else
                {
                    if (screen == UIMobileDevice.ScreenType.Selfie)
                        Game.instance.player[0].ChangeState(EPlayerStates.PS_Selfie);
                    else
                        UIController.instance.ShowScreen(UIController.EPopup.Mobile);
                }
            }
        }
        else 
        {
            mobile.HideMobile();
        }
	}


}
