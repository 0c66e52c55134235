/*
 * Two-player console session. Entry claims the console in its use queue and resolves conflicts
 * with a player already using it or a console in the same group. It also stores whether this side
 * is active. Each update slides the player onto the active or passive point and drafts the partner
 * into a passive order when needed. Once both sides are rotated and ready, it fires
 * play_console_duo on both animators. Exit releases the console and clears the partner's action.
 */
using UnityEngine;

public class PlayerPlayConsoleDuo : BasePlayerState{

    TObject tObject;
    bool onceGenericCameraChange;
    bool started;
    bool IAmActive = true;

    PlayerStateManager targetPlayer;

	public PlayerPlayConsoleDuo(PlayerStateManager m) : base(m){}

    /// <summary>
    /// Gives the partner a passive PS_PlayConsoleDuo order pointing back at this manager, so both
    /// join the same session.
    /// </summary>
    void DoItWithMe() {		
		var order = new OrderQueue(EOrderActions.OA_None, targetPlayer, tObject);
		order.wantedState = EPlayerStates.PS_PlayConsoleDuo; 
		order.playerIsActive = false;
		order.targetPlayer = manager;
		targetPlayer.playerIsActive = false;
		targetPlayer.targetPlayer = manager;
		targetPlayer.currentOrderQueue = order;
		targetPlayer.currentAction = EPlayerActions.PA_PlayConsoleDuo;
	}

    public override void OnEnterState(){
		started = false;
        onceGenericCameraChange = false;
		tObject = manager.currentOrderQueue.targetObject;

		tObject.AddToUseQueue(manager);
		manager.currentObject = tObject;
		targetPlayer = manager.targetPlayer;

		// Si ya hay alguien entonces no entrar
		PlayerStateManager user = null;
		if(manager.currentOrderQueue != null && manager.currentOrderQueue.targetObject != null)
        {
			// When this console has no next user, a console in use elsewhere in the same group is
			// checked instead.
			user = tObject.NextUser();

            if (user == null)
            {
                TObject consoleUsedInGroup = Game.instance.GetUsedConsoleInGroup(manager, (TGenericConsole)tObject);
                if (consoleUsedInGroup != null)
                {
                    user = consoleUsedInGroup.NextUser();
                }
            }
		}

		// Conflict with a third player: friends cancel. An Auto state shows a busy popup, then
		// pauses a video order or cancels anything else. Non-collaborators pause the other user
		// and carry on, and collaborators give up and idle.
		if(user != null && user != targetPlayer && user != manager){
			if(manager.isFriend){
				manager.CancelCurrentAction();
				return;
			}else if (user.currentStateEnum.ToString().Contains("Auto")){
				UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_computer_working_youtuber_title"), LocaleManager.getLiteral("_computer_working_youtuber_des"), Narrativa.GetOldMeController(), (bool ok) => {
					return;
				});
				if(manager.currentOrderQueue.order == EOrderActions.OA_CreateVideo && !manager.isFriend){
					manager.PauseCurrentAction();
				}else{
					manager.CancelCurrentAction();
				}
				manager.ChangeState (EPlayerStates.PS_Idle);
				return;
			}else if(!manager.isCollaborator){
				user.PauseCurrentAction();
			}else{
				manager.currentAction = EPlayerActions.PA_None;
				manager.ChangeState (EPlayerStates.PS_Idle);
                return;
			}
		}
		
		manager.root_animator_player.SetBool("isActive", manager.playerIsActive);
		tObject.isBeingUsed = true;
		// IAmActive keeps the side chosen at entry for the position and rotation targets used in
		// every update.
		IAmActive = manager.playerIsActive;
    }

    public override void OnExitState(){
        tObject.isBeingUsed = false;
        tObject.RemoveFromQueue(manager);
		if(targetPlayer != null && !manager.isFriend){
			targetPlayer.currentAction = EPlayerActions.PA_None;
        }
    }

	public override void OnUpdate(){

        Vector3 target;
        if (IAmActive)
        {
            target = ((TGenericConsole)tObject).trStart.position;
        }
        else
        {
            target = ((TGenericConsole)tObject).trDuoPassive.position;
        }

        // Lerp by deltaTime*10 closes about a sixth of the remaining gap per frame at 60 fps.
        manager.transform.position = Vector3.Lerp(manager.transform.position, target, Time.deltaTime * 10f);
		// Until the duo starts, the partner is re-drafted whenever its action is not the duo
		// action.
		if(!started && !manager.isFriend && targetPlayer.currentAction != EPlayerActions.PA_PlayConsoleDuo){
			DoItWithMe();
        }
		AnimatorStateInfo currentState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

        Quaternion lookToTarget = Quaternion.LookRotation(IAmActive ? ((TActionObject)tObject).trStart.forward : ((TGenericConsole)tObject).trDuoPassive.forward);
        // Both sides must finish rotating and report ReadyToStartDuo before the shared trigger
        // fires; started then blocks a second start.
        if (!started && RotateUpdate(lookToTarget) && ReadyToStartDuo() && targetPlayer.currentState.ReadyToStartDuo())
        {
            Game.instance.SetConsoleOntheTable((TGenericConsole)tObject);
			manager.AnimatorSetTrigger("play_console_duo");
			targetPlayer.AnimatorSetTrigger("play_console_duo");
			started = true;
		}

		if(currentState.IsTag("playing_console_duo") && started){
			manager.AnimatorResetTrigger("play_console_duo");
			// Once playing has begun, a non-friend whose next youtuber action is recording jumps
			// straight to it.
			if(!manager.isFriend && manager.youtuber.nextAction == YoutuberController.YoutuberAction.Recording){
                manager.youtuber.JumpState(YoutuberController.YoutuberAction.Recording);
			}
		}
		if (manager.currentAction != EPlayerActions.PA_PlayConsoleDuo)
			manager.ChangeState(EPlayerStates.PS_Idle);

	}

}
