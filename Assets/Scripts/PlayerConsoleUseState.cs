/*
 * Handles a player playing a console by hand to record a video. Entry claims the ordered console
 * and settles conflicts with another queued user, or with the user of another console in use in
 * the same group, and marks the console in use only if the player stays. Each frame places the
 * player on the console's start transform. Once out of the playin and playout states, recording
 * starts as the mini-game for the game's genre. Exit restores the camera, frees the console and
 * ends any open mini-game, moving the video on.
 */
using UnityEngine;
public class PlayerConsoleUseState : BasePlayerState
{

    TObject tObject;
    bool onceGenericCameraChange;
    bool started;

    public PlayerConsoleUseState(PlayerStateManager m) : base(m)
    {

    }

    public override void OnEnterState()
    {

        onceGenericCameraChange = false;
        started = false;
        //precondiciones
        tObject = manager.currentOrderQueue.targetObject;
        manager.currentObject = tObject;


        tObject.AddToUseQueue(this.manager);
        // When nobody is queued on this console, the next user of another console in use in the
        // same group counts as the occupant.
        PlayerStateManager user = null;
        if (manager.currentOrderQueue != null)
        {
             user = tObject.NextUser();
            if(user == null)
            {
                TGenericConsole consoleUsed = Game.instance.GetUsedConsoleInGroup(manager, (TGenericConsole)tObject);
                if (consoleUsed != null)
                {
                    user = consoleUsed.NextUser();
                }
            }
        }
        // A friend always gives way. A user whose state enum name contains "Auto" makes this
        // player give way with a popup. Otherwise a non-collaborator takes over by cancelling the
        // other user, and a collaborator drops to no action and idle.
        if (user != null && user != this.manager)
        {
            if(this.manager.isFriend)
            {
          manager.CancelCurrentAction();
          return;
            }
            else if (user.currentStateEnum.ToString().Contains("Auto"))
            {
                 UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_computer_working_youtuber_title"), LocaleManager.getLiteral("_computer_working_youtuber_des"), Narrativa.GetOldMeController(), (ok) => {});
                if(manager.currentOrderQueue.order == EOrderActions.OA_CreateVideo  && !manager.isFriend && !manager.isCollaborator)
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
            else
            {
                if(!manager.isCollaborator)
                 user.CancelCurrentAction();
                 else
                 {
                     manager.currentAction = EPlayerActions.PA_None;
                     manager.ChangeState(EPlayerStates.PS_Idle);
                     return;
                 }
            }

        }       

        tObject.isBeingUsed = true;


        // The playin animation is requested only when arriving from idle or walking.
        if(manager.previousStateEnum == EPlayerStates.PS_Idle || manager.previousStateEnum == EPlayerStates.PS_Walk)
        {

        manager.AnimatorSetTrigger("playin");
        }








    }

    public override void OnExitState()
    {

        if (onceGenericCameraChange)
        {
            Game.instance.cameras.SetMainCamera();
        }



        
        tObject.isBeingUsed = false;
        tObject.RemoveFromQueue(this.manager);


        if(!manager.isFriend && MiniGameController.currentMiniGame != null && MiniGameController.currentMiniGame.gameObject.activeSelf)
        {
            MiniGameController.CloseCurrentMinigame();
        }

                // Re-checks for an open mini-game after the block above. Only then does it move
                // the video to its next step, notifying the engine when the order is still active,
                // the order queue is null, or the player is a friend.
                if (MiniGameController.currentMiniGame != null && MiniGameController.currentMiniGame.gameObject.activeSelf)
        {
            VideoMaker vm = Game.instance.GetEngine().GetCurrentWorkingVideo(manager.youtuberID);
            vm.NextStep();
            if(manager.isFriend || manager.currentOrderQueue == null || manager.currentOrderQueue.isActive)
            {
                Game.instance.GetEngine().OnVideoStateChanged((int)vm.data.Id_youtuber);
            }
        }

    }

    public override void OnUpdate()
    {
        // Placement on the table happens once, on the first update after entry marked the console
        // in use; after an early return from entry it does not happen.
        if (!started && tObject.isBeingUsed)
        {
            Game.instance.SetConsoleOntheTable((TGenericConsole)tObject);
            started = true;
        }


        //movimiento a posicion
        Vector3 t_dest = (tObject as TActionObject).trStart.position;
        manager.transform.position = Vector3.Lerp(manager.transform.position, t_dest, Time.deltaTime * 10);
        Quaternion t_rot = Quaternion.LookRotation((tObject as TActionObject).trStart.forward);
        manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, t_rot, Time.deltaTime * 10);



        // A per-frame chance of 0.001 means about 1000 frames between celebrations on average,
        // roughly 17 seconds at 60 fps.
        if (Random.value < 0.001f)
        {
            manager.AnimatorSetTrigger("consola_celebracio");
        }


        AnimatorStateInfo currentAnimatorState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
        // Once out of the entry and exit animations and not transitioning, a player whose action
        // has changed goes idle; otherwise the object's camera is used once while recording.
        if (
            !currentAnimatorState.IsTag("playin") && 
            !currentAnimatorState.IsTag("playout") &&
            !manager.root_animator_player.IsInTransition(0))
        {
            if (manager.currentAction == EPlayerActions.PA_UseConsole)
            {
                if(manager.isFriend)
                { return; }

                //porque se corte la animacion si esta aperturando, si no hay combinaciones de animaciones puntuales
                if (!onceGenericCameraChange  && tObject is TActionObject && (tObject as TActionObject).goCameraWhenUsed && manager.youtuber.action == YoutuberController.YoutuberAction.Recording)
                {
                    onceGenericCameraChange = true;
                    Game.instance.cameras.SetCamera((tObject as TActionObject).goCameraWhenUsed.GetComponent<Camera>());
                }
                if (manager.youtuber.nextAction == YoutuberController.YoutuberAction.Recording)
                {



                    manager.youtuber.JumpState(YoutuberController.YoutuberAction.Recording);
                    // The device's game is recorded as the mini-game of its genre; its end moves the video on.
                    MiniGameController.ShowMiniGame(MiniGameController.GetMiniGameByGenre((GamingGameLibraryDAO.GamingGameGenre)Game.instance.GetEngine().GetCurrentWorkingVideo(manager.youtuberID).game.Id_genre));

                }
            }
            else
            {
                manager.ChangeState(EPlayerStates.PS_Idle);
            }
        }

       
       

            CheckTechHealth();

    }

    /// <summary>
    /// Cancels the action and returns true when the console's tracked health is at most 0.001 and
    /// the player has an order queue, whether or not it is a friend. It returns false otherwise,
    /// including when the console is not in techHealth.
    /// </summary>
    private bool CheckTechHealth()
    {
        if (Game.instance.GetEngine().techHealth.objects.ContainsKey(tObject.GetUniqueID()))
        {
            float currentHealth = Game.instance.GetEngine().techHealth.objects[tObject.GetUniqueID()];
            if (currentHealth <= 0.001f && manager.currentOrderQueue != null)
            {
                if (manager.isFriend)
                {
                    manager.CancelCurrentAction();
                }
                else
                {
                    manager.CancelCurrentAction();
                }
                return true;
            }
        }

        return false;
    }
}
