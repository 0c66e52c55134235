/*
 * Two-player PC session, built like the console duo but with more checks before it starts. Entry
 * claims the computer and settles conflicts with another user. It then backs out if the PC group
 * is incomplete or, outside the tutorial, the computer is rendering or uploading. On success it
 * disables movement, marks the object used, loads its health status and fits any linked
 * headphones. It also closes an open generic popup for the main youtuber or a manual video.
 * Updates position and rotate the partners, start play_pc_duo with the stool animation, and stop
 * when the action changes or tech health hits zero.
 */
using UnityEngine;

public class PlayerPlayPcDuo : BasePlayerState
{
    TObject tObject;
    bool IAmActive = true;
    bool onceGenericCameraChange;
    THeadphone headphones;
    bool started;

    PlayerStateManager targetPlayer;


    public PlayerPlayPcDuo(PlayerStateManager m) : base(m) { }
    
    public override void OnEnterState()
    {
        base.OnEnterState();
        tObject = manager.currentOrderQueue.targetObject;
        tObject.AddToUseQueue(manager);
        onceGenericCameraChange = false;
        started = false;

        // Si ya hay alguien entonces no entrar
        targetPlayer = manager.targetPlayer;
        PlayerStateManager user = null;
        if (manager.currentOrderQueue != null && manager.currentOrderQueue.targetObject != null)
        {
            user = tObject.NextUser();
        }
        
        // A third user is handled as in the console duo: friends cancel, an Auto state shows a
        // popup and pauses or cancels, non-collaborators pause the other user, and collaborators
        // idle.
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

		// An incomplete PC group stops entry before movement is disabled; video orders are paused,
		// and other orders are cancelled.
		if (!Game.instance.IsPCGroupComplete(tObject.GetGroup()))
        {
            if (manager.currentOrderQueue.order == EOrderActions.OA_CreateVideo)
            {
                manager.PauseCurrentAction();
            }
            else
            {
                manager.CancelCurrentAction();
            }
            return;
		}

		// no grabar si el pc esta renderizando o subiendo
		bool working = IsComputerRenderingOrUploading(tObject as TComputer);
		// This block is skipped while the tutorial is active. Friends get no popup, and only video
		// orders of non-friend, non-collaborator players are paused.
		if ((!Engine.Get().tutorial.istutorialActive) && working )
        {
            if (!manager.isFriend)
            {
                UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_computer_working"), LocaleManager.getLiteral("_computer_working_desc"), Narrativa.GetOldMeController(), (bool ok) => {
                    return;
                });
            }

            if (manager.currentOrderQueue.order == EOrderActions.OA_CreateVideo && !manager.isFriend && !manager.isCollaborator)
            {
                manager.PauseCurrentAction();
            }
            else
            {
                manager.CancelCurrentAction();
            }

            manager.ChangeState(EPlayerStates.PS_Idle);

            return;
        }

        manager.chrMoveto.Disable();

        tObject.isBeingUsed = true;
        // Health is loaded here and saved again on exit, so the session's wear is recorded.
        tObject.initHealthStatus();
       
        manager.root_animator_player.SetBool("isActive", manager.playerIsActive);
        IAmActive = manager.playerIsActive;

        // Only active headphones whose computer is this object are used, and the first match is
        // taken.
        headphones = Game.instance.tObjects.Find((TObject o) =>
        {
            return o is THeadphone
                && o.gameObject.activeSelf
                && (o as THeadphone).computer == tObject;
        }) as THeadphone;

        if(headphones != null)
        {
            headphones.PutOnPlayer(manager);
        }

		// The popup is closed for the engine's own youtuber, or when the working video has
		// Automatic equal to 0.
		VideoMaker workingVideo = Game.instance.GetEngine().GetCurrentWorkingVideo(manager.youtuberID);
		if(manager.youtuberID == Engine.Get().youtuber.GetID()
		   || (workingVideo != null && workingVideo.data.Automatic == 0)){
			if(UIController.instance.popups[(int)UIController.EPopup.GenericPopup].gameObject.activeInHierarchy){
				UIController.instance.HideActiveScreen(false);
			}
		}
   }
    
    public override void OnExitState()
    {
        base.OnExitState();
        // Exit reverses entry: it leaves the queue, frees the object, restores the NavMesh agent
        // and saves health. The main camera is restored only if onceGenericCameraChange was set.
        tObject.RemoveFromQueue(manager);
        tObject.isBeingUsed = false;
        manager.chrMoveto.MakeAgent();
        tObject.saveNewHealthStatus(true);
        if (onceGenericCameraChange && !manager.isFriend)
        {
            Game.instance.cameras.SetMainCamera();
        }

        if(headphones != null)
        {
            headphones.Remove();
        }
		if(targetPlayer != null && !manager.isFriend){
			targetPlayer.currentAction = EPlayerActions.PA_None;
        }

        // The stool animator is hidden only when leaving from the active side.
        if(IAmActive && tObject is TComputer)
            ((TComputer)tObject).animatorTaburete.SetTrigger("hide");
    }

	void DoItWithMe() {		
		var order = new OrderQueue(EOrderActions.OA_None, targetPlayer, tObject);
		order.wantedState = EPlayerStates.PS_PlayComputerDuo; 
		order.playerIsActive = false;
		order.targetPlayer = manager;
		targetPlayer.playerIsActive = false;
		targetPlayer.targetPlayer = manager;
		targetPlayer.currentOrderQueue = order;
		targetPlayer.currentAction = EPlayerActions.PA_PlayComputerDuo;
	}

    public override void OnUpdate()
    {
        base.OnUpdate();
        
        // A missing object, a non-TActionObject, or a missing start point cancels the current
        // action.
        if (tObject == null || tObject as TActionObject == null || ((TActionObject)tObject).trStart == null)
        {
            manager.CancelCurrentAction();
        }

        AnimatorStateInfo currentState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

        // Until the duo starts, the partner is re-drafted whenever its action is not
        // PA_PlayComputerDuo.
        if(!started && !manager.isFriend && targetPlayer.currentAction != EPlayerActions.PA_PlayComputerDuo){
			DoItWithMe();
		}

		Vector3 target;
		if(IAmActive){
			target = ((TGenericConsole)tObject).trStart.position;
		}else{
			target = ((TGenericConsole)tObject).trDuoPassive.position;
		}
        // Lerp by deltaTime*10 moves about a sixth of the remaining gap per frame at 60 fps.
        manager.transform.position = Vector3.Lerp(manager.transform.position, target, Time.deltaTime * 10f);
		
        Quaternion lookToTarget = Quaternion.LookRotation(IAmActive ? ((TActionObject)tObject).trStart.forward : ((TGenericConsole)tObject).trDuoPassive.forward);
        // Both partners must be rotated and ready. The stool is then activated, its hide trigger
        // is cleared, and it is replayed from frame 0 to line up with the start.
        if (!started && RotateUpdate(lookToTarget) && ReadyToStartDuo() && targetPlayer.currentState.ReadyToStartDuo()){
			manager.AnimatorSetTrigger("play_pc_duo");
			targetPlayer.AnimatorSetTrigger("play_pc_duo");
			if(tObject is TComputer)
			{
				TComputer computer = tObject as TComputer;
				computer.animatorTaburete.gameObject.SetActive(true);
				computer.animatorTaburete.ResetTrigger("hide");
				computer.animatorTaburete.Play("anim_colaborator_pc_ini_taburete", 0, 0f);
			}
			started = true;
		}

		// Once the duo animation is running, the start trigger is reset so it cannot fire again; a
		// non-friend whose next action is recording jumps to it.
		if(currentState.IsTag("playing_pc_duo") && started){
			manager.AnimatorResetTrigger("play_pc_duo");
			if(!manager.isFriend && manager.youtuber.nextAction == YoutuberController.YoutuberAction.Recording){
				manager.youtuber.JumpState(YoutuberController.YoutuberAction.Recording);
			}
		}

		if (manager.currentAction != EPlayerActions.PA_PlayComputerDuo)
			manager.ChangeState(EPlayerStates.PS_Idle);

		// The tech-health check runs every frame after the other steps.
		if(CheckTechHealth()){
			return;
		}

    }

	/// <summary>
	/// Returns true when the object's stored health is at or below 0.001. In that case friends
	/// cancel, video orders pause and all others cancel; objects without a health entry never stop
	/// here.
	/// </summary>
	private bool CheckTechHealth(){
		if(Game.instance.GetEngine().techHealth.objects.ContainsKey(tObject.GetUniqueID())){
			float techHealth = Game.instance.GetEngine().techHealth.objects[tObject.GetUniqueID()];
			if(techHealth <= 0.001f){
				if(manager.isFriend){
					manager.CancelCurrentAction();
				}else if(manager.currentOrderQueue != null && manager.currentOrderQueue.order == EOrderActions.OA_CreateVideo){
					manager.PauseCurrentAction();
				}else{
					manager.CancelCurrentAction();
				}
				return true;
			}
		}
		return false;
	}

}
