/*
 * Runs a player's session at a computer. Entry claims the ordered object and settles conflicts
 * with other queued users, and it stops early if the computer's group is incomplete or the
 * computer is rendering or uploading. Each frame, OnUpdate eases the character onto trStart and
 * branches on the animator's layer-0 tag: playing_pc drives recording, and sit_idle or untagged
 * states drive the store, the editor, energy poses, thinking and chatting. The UIController flags
 * openStore and openVideoEditor are shared with other code, and they are opened once per session
 * through _shop_once. OnExitState undoes queue membership, triggers, movement, camera, monitor UI,
 * mini-game and headphones.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerComputerUseState : BasePlayerState
{
    float boostTime;

    bool boostItem = false;
    /// <summary>
    /// Becomes true once the group's monitor UI (store or editor) has been activated, so OnUpdate
    /// does not call ActivateUI again every frame. It is reset on entry and when the store or
    /// editor is closed on exit.
    /// </summary>
    bool _shop_once;

    /// <summary>
    /// Set when OnUpdate switches to the object's own camera. OnExitState restores the main camera
    /// only when this is true.
    /// </summary>
    bool onceGenericCameraChange = false;

    /// <summary>
    /// The object being used, taken from the order queue's target on entry and released on exit.
    /// </summary>
    TObject tObject;
    /// <summary>
    /// Headphone object linked to this computer, if any. It is put on the main player on entry and
    /// removed on exit.
    /// </summary>
    THeadphone headphones;
    /// <summary>
    /// Fetched only for create-video, wait-video and recreativa orders, and cleared on exit. Each
    /// read of its data in this class sits behind a null check.
    /// </summary>
    VideoMaker tempVideoMaker;

    public PlayerComputerUseState(PlayerStateManager _manager) : base(_manager) { }

    public override void OnEnterState()
    {
        //precondiciones
        tObject = manager.currentOrderQueue.targetObject;
        // The player joins the queue before the occupancy check, so the queue already contains it
        // when NextUser is asked who should use the object.
        tObject.AddToUseQueue(this.manager);

        // For any other order, tempVideoMaker keeps the null it was left with by OnExitState.
        if (manager.currentOrderQueue.order == EOrderActions.OA_CreateVideo || manager.currentOrderQueue.order == EOrderActions.OA_WaitVideo || manager.currentOrderQueue.order == EOrderActions.OA_Recreativa)
        {
            tempVideoMaker = Engine.Get().GetCurrentWorkingVideo(manager.youtuber.GetID());
        }

        // Per-session flags start clear, because the checks below may return before OnUpdate ever
        // runs.
        onceGenericCameraChange = false;
        _shop_once = false;
        //si no esta completo el grupo sal de preocesar video
        if(Game.instance.IsPCGroupComplete(manager.currentOrderQueue.targetObject.GetGroup()) == false )
        {
            // With the group incomplete, a create-video order is paused and any other order is
            // cancelled. Unlike the later exits, no change to idle is requested here.
            if(manager.currentOrderQueue.order == EOrderActions.OA_CreateVideo)
            {
                manager.PauseCurrentAction();
            }
            else
            {
                manager.CancelCurrentAction();
            }
            return;
        }
       //check si algun otro usuario lo esta utilizando
           PlayerStateManager user = tObject.NextUser();
            // Another player heads the queue. A friend always gives way. If the other user's state
            // enum name contains "Auto", this player shows a popup and gives way. Otherwise a
            // non-collaborator takes the object by cancelling the other user's action, and a
            // collaborator gives way by dropping to no action and idle.
            if (user != null && user != this.manager)
            {
                if(this.manager.isFriend)
                {
                manager.CancelCurrentAction();
                return;
                }
                else if (user.currentStateEnum.ToString().Contains("Auto"))
                {
                    UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_computer_working_youtuber_title"), LocaleManager.getLiteral("_computer_working_youtuber_des"), Narrativa.GetOldMeController(), (ok) => { });
                    // Only the main player's own create-video order is paused; a friend's or
                    // collaborator's order is cancelled.
                    if(manager.currentOrderQueue.order == EOrderActions.OA_CreateVideo && !manager.isFriend && !manager.isCollaborator)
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
            // When IsComputerRenderingOrUploading returns true, the session ends before any
            // animation starts. During the tutorial this exit is skipped.
            bool workingObjectBroke = IsComputerRenderingOrUploading(tObject as TComputer);

           if (Engine.Get().tutorial.istutorialActive == false && workingObjectBroke == true)
            {
                // The popup is shown only to the player whose ID is the engine's current youtuber;
                // the pause or cancel below applies to every player reaching this point.
                if (manager == Game.instance.GetPlayerFromId(Engine.Get().youtuber.GetID(), true))
                {
                UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_computer_working"), LocaleManager.getLiteral("_computer_working_desc"), Narrativa.GetOldMeController(), (ok) => { });

                }

                // Only isFriend is tested here, so a collaborator's create-video order is paused
                // as well.
                if (manager.currentOrderQueue.order == EOrderActions.OA_CreateVideo && !manager.isFriend)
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

            // Re-read from the same order entry as at the top. The object is marked in use only
            // after every early exit has been passed.
            tObject = manager.currentOrderQueue.targetObject;
            tObject.isBeingUsed = true;
     
        // Animator triggers stay set until consumed, so leftovers from an earlier session are
        // cleared before the entry animation is chosen.
        manager.AnimatorResetTrigger("tired");
        manager.AnimatorResetTrigger("sleepy");
        manager.AnimatorResetTrigger("normal");
        manager.AnimatorResetTrigger("boost");


        boostTime = -1;


        (tObject).initHealthStatus();

        // think mirrors whether the next action is Thinking; OnUpdate clears it when recording
        // starts.
        manager.AnimatorSetBool("think", (manager.youtuber.nextAction == YoutuberController.YoutuberAction.Thinking));
        // A youtuber about to record gets play_pc and anyone else sits. OnUpdate handles recording
        // under the playing_pc tag and everything else under sit_idle.
        if (manager.youtuber.nextAction == YoutuberController.YoutuberAction.Recording)
        {
            manager.AnimatorSetTrigger("play_pc");

        }
        else
        {
            manager.AnimatorSetTrigger("sit");
        }




        // List.Find returns the first active headphone whose computer is this object, or null.
        // Only the main player wears it; friends and collaborators do not.
        headphones = Game.instance.tObjects.Find(o => o is THeadphone && o.gameObject.activeSelf && (o as THeadphone).computer == tObject) as THeadphone;
        if(headphones != null && !manager.isFriend && !manager.isCollaborator)
        {
        
        
        headphones.PutOnPlayer(manager);
        }
        // && binds tighter than ||, so this reads as "the current youtuber, or a manual video
        // (Automatic == 0)". In either case, an active popup at index 30 makes the active screen
        // close.
        if (manager.youtuberID == Engine.Get().youtuber.GetID() || tempVideoMaker != null && tempVideoMaker.data.Automatic == 0)
        {
            if(UIController.instance.popups[30].gameObject.activeInHierarchy)
       {
           UIController.instance.HideActiveScreen(); }

        }

        // Movement is switched off while seated because OnUpdate places the character itself.
        // OnExitState calls MakeAgent to restore it.
        manager.chrMoveto.Disable();

    }

    public override void OnExitState()
    {
        // Frees the object and takes this player out of its use queue, mirroring AddToUseQueue on
        // entry.
        tObject.isBeingUsed = false;
        tObject.RemoveFromQueue(this.manager);

        //iddle animations
        manager.AnimatorResetTrigger("tired");
        // Pending pose triggers, sit included, are cleared so none of them fires after the player
        // has left the computer.
        manager.AnimatorResetTrigger("sleepy");
        manager.AnimatorResetTrigger("normal");
        manager.AnimatorResetTrigger("boost");
        manager.AnimatorResetTrigger("sit");

        
        manager.chrMoveto.MakeAgent();

        // Stores the health tracked since initHealthStatus was called on entry.
        tObject.saveNewHealthStatus();
        // Friend chat is saved only for a non-friend player and only when a chat exists.
        if (!manager.isFriend && Engine.Get().youtuber.GetFriendChat() != null)
        {
            Engine.Get().youtuber.GetFriendChat().Save();


            //comprobando el tutorial
            if (!Engine.Get().tutorial.IsActiveObjective(TutorialState.EObjective.Reparar))
            {
                // Outside the Reparar objective, the tutorial outline is removed from the first
                // computer found in the scene. The tObject declared here is a local that hides the
                // field inside this block.
                TComputer tObject = (TComputer)Game.instance.tObjects.Find(item => item is TComputer);
                OutlineObject oObject = tObject.GetComponent<OutlineObject>();


                oObject.DisableTutorialOutline();



            }

        }


            // Closing the store clears the flag and resets _shop_once so a later session can open
            // it again, and the active monitor of the same group hides its UI.
            if (UIController.instance.openStore && !manager.isFriend && !manager.isCollaborator)
        {
            UIController.instance.openStore = false;
            _shop_once = false;
            TMonitor m = Game.instance.tObjects.Find(o => o is TMonitor && o.GetGroup() == tObject.GetGroup() && o.isActiveAndEnabled) as TMonitor;

            if (m != null)
            {
                m.DisableUI();
            }
            // In this tutorial step the player is led next to the bookshelf, which gets an outline
            // while the camera moves toward its start point.
            if ((Game.instance.GetEngine().tutorial.actualTutorial is TutorialStateCasa2Inicio))
            {
                TShelvesBooks tShelvesBooks = (TShelvesBooks)Game.instance.tObjects.Find(item => item is TShelvesBooks);
                OutlineObject oObject = tShelvesBooks.GetComponent<OutlineObject>();


                oObject.SetTutorialOutline();

                Game.instance.cameras.mainCamera.GetComponent<CameraMove>().MoveTowardsNewCenter(tShelvesBooks.trStart.position, 200, false, 0.5f, 0.7f);
            }

            Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.CierraTienda);
        }

        // An editor phase is only closed for the current youtuber or a manual video; for others
        // openVideoEditor stays set.
        if (UIController.instance.openVideoEditor && !manager.isFriend)
        {
//al cerrar una fase del montaje
            if (manager.youtuberID == Engine.Get().youtuber.GetID() || tempVideoMaker != null && tempVideoMaker.data.Automatic == 0)
            {
                UIController.instance.openVideoEditor = false;
                _shop_once = false;

                TMonitor m = Game.instance.tObjects.Find(o => o is TMonitor && o.GetGroup() == tObject.GetGroup() && o.isActiveAndEnabled) as TMonitor;
                if (m != null)
                {
                    m.DisableUI();
                }
            }

        }

        if (onceGenericCameraChange && !manager.isFriend)
        {
            Game.instance.cameras.SetMainCamera();
        }


//al acabar la grabacion
        if (MiniGameController.currentMiniGame != null && MiniGameController.currentMiniGame.gameObject.activeSelf && !manager.isFriend)
        {
            // Leaving with a mini-game open ends it and moves the video to its next step. The
            // engine is told the video changed when the order is still active, the order queue is
            // null, or the player is a friend.
            MiniGameController.CloseCurrentMinigame();
            if (tempVideoMaker != null)
                tempVideoMaker.NextStep();

            if(tempVideoMaker != null && (manager.isFriend || manager.currentOrderQueue == null || manager.currentOrderQueue.isActive))
            {
                Game.instance.GetEngine().OnVideoStateChanged((int)tempVideoMaker.data.Id_youtuber);
            }
        }
       
        // For the main player, leaving completes FinChat. In the Social post-tutorial, the speed
        // factor raised to 10 during a chat goes back to 1.
        if(!manager.isFriend && !manager.isCollaborator)
        {
        Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.FinChat);

        if(Game.instance.GetEngine().tutorial.istutorialActive && 
        Game.instance.GetEngine().tutorial.actualPostTutorialKey == TutorialManager.PostTutorial.Social)
        {
            Game.instance.GetEngine().speed_factor = 1f;
        }
        }

        if (headphones != null)
        {
            headphones.Remove();
        }

        // Cleared so the next session has no video unless its order fetches one.
        tempVideoMaker = null;

    }

    public override void OnUpdate()
    {
        // Without a computer that has a start transform, the action is cancelled. Returning here
        // also skips the idle switch and health check at the end of this frame. The trStart test
        // uses Unity's Object-to-bool conversion, which is false for null or destroyed objects.
        if (tObject == null || !(tObject is TActionObject) || !(tObject as TActionObject).trStart || !(tObject is TComputer))
        {
            manager.CancelCurrentAction();
            return;
        }
        //movimiento a posicion
        Vector3 t_dest = (tObject as TActionObject).trStart.position;
        // Each frame covers a share of the remaining gap. At 60 fps, Time.deltaTime * 10 ≈ 0.17,
        // so about 17% of the distance closes per frame and the character eases into place. The
        // rotation below works the same way.
        manager.transform.position = Vector3.Lerp(manager.transform.position, t_dest, Time.deltaTime * 10);
        Quaternion t_rot = Quaternion.LookRotation((tObject as TActionObject).trStart.forward);
        manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, t_rot, Time.deltaTime * 10);



        AnimatorStateInfo currentAnimatorState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

        // Recording branch; it acts only once the animator has fully settled in a
        // playing_pc-tagged state.
        if (currentAnimatorState.IsTag("playing_pc") && !manager.root_animator_player.IsInTransition(0))
        {
            if (manager.currentAction == EPlayerActions.PA_UseComputer)
            {
                // Friends return before any UI or state logic, which also skips the idle switch
                // and health check below.
                if (manager.isFriend)
                { return; }


                //porque se corte la animacion si esta aperturando, si no hay combinaciones de animaciones puntuales
                if (!onceGenericCameraChange && tObject is TActionObject && (tObject as TActionObject).goCameraWhenUsed && !UIController.instance.openStore && !UIController.instance.openVideoEditor && manager.youtuber.action == YoutuberController.YoutuberAction.Recording)
                {
                    // The object's own camera is used only while actually recording, with no store
                    // or editor open, and only once per session.
                    onceGenericCameraChange = true;
                    Game.instance.cameras.SetCamera((tObject as TActionObject).goCameraWhenUsed.GetComponent<Camera>());
                }

                // Opens the editor on the group's active monitor once; _shop_once stops it from
                // being re-activated every frame.
                if (UIController.instance.openVideoEditor && !_shop_once)
                {
                    _shop_once = true;
                    TMonitor m = Game.instance.tObjects.Find(o => o is TMonitor && o.GetGroup() == tObject.GetGroup() && o.isActiveAndEnabled) as TMonitor;

                    if (m != null)
                    {
                        m.ActivateUI(TMonitor.UIType.Editor, tempVideoMaker);

                    }
                }

                // The youtuber jumps to Recording only once the playing pose is reached. play_pc
                // and standup are cleared so they do not fire again.
                if (manager.youtuber.nextAction == YoutuberController.YoutuberAction.Recording)
                {
                    manager.AnimatorResetTrigger("play_pc");
                    manager.AnimatorResetTrigger("standup");
                    manager.AnimatorSetBool("think", false);
                    manager.youtuber.JumpState(YoutuberController.YoutuberAction.Recording);
                    // A manual video records on the card game: each card played is a clip of the video.
                    if (tempVideoMaker != null && tempVideoMaker.data.Automatic == 0)
                    {
                        Engine.Get().currentWorkingVideoMaker = tempVideoMaker;
                        (UIController.instance.activePopup = UIController.instance.GetComponentInChildren<UIVideoCardsGame>(true)).In();
                    }
                }

                // When recording stops, a manual video raises openVideoEditor, which the sitting
                // branch turns into the editor UI once the sit animation has settled.
                if (manager.youtuber.nextAction == YoutuberController.YoutuberAction.StopRecording)
                {
                    if(tempVideoMaker != null && tempVideoMaker.data.Automatic == 0)
                    {
                    UIController.instance.openVideoEditor = true;
                    }
                    manager.youtuber.JumpState(YoutuberController.YoutuberAction.Editing);
                    manager.AnimatorSetTrigger("sit");

                    manager.gameObject.GetComponentInChildren<CharacterAnimationEventsHandler>().EventLeaveMandoPC();
                }
                
            }
            else
            {
                // A player in the playing pose with any other action leaves the computer.
                manager.ChangeState(EPlayerStates.PS_Idle);
            }
        }
        else if (
              currentAnimatorState.IsTag("sit_idle")
            || currentAnimatorState.IsTag("") /* Casos de transición*/)
        {
            // Sitting branch, also taken for untagged states. Nothing below runs while a
            // transition is in progress.
            if (!manager.root_animator_player.IsInTransition(0) && manager.currentAction == EPlayerActions.PA_UseComputer)
            {
                if (manager.isFriend)
                { return; }

                // The store opens once per session on the group's active monitor, never for
                // collaborators. In the tutorial it also completes the open-store objectives,
                // removing the freezer outline or moving the camera.
                if (UIController.instance.openStore && !_shop_once && !manager.isCollaborator)
                {
                    _shop_once = true;
                    TMonitor m = Game.instance.tObjects.Find(o => o is TMonitor && o.GetGroup() == tObject.GetGroup() && o.isActiveAndEnabled) as TMonitor;

                    if (m != null)
                    {
                        m.ActivateUI(TMonitor.UIType.Shop, null);

                    }
                    if (Game.instance.GetEngine().tutorial.IsActiveObjective(TutorialState.EObjective.AbreTiendaComida))
                    {
                        Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.AbreTiendaComida);

                        TFreezer tFreezer = (TFreezer)Game.instance.tObjects.Find(item => item is TFreezer);
                        OutlineObject oObject = tFreezer.GetComponent<OutlineObject>();

                        oObject.DisableTutorialOutline();
                    }
                    if (Game.instance.GetEngine().tutorial.IsActiveObjective(TutorialState.EObjective.AbreTienda))
                    {
                        Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.AbreTienda);

                        Game.instance.cameras.mainCamera.GetComponent<CameraMove>().MoveTowardsNewCenter(new Vector3(0.761f, 0, -0.45f), 140, false, 0.2f, 0.7f);
                    }
                }

                // The editor needs a video: without one, nothing is shown and an error is logged.
                if (UIController.instance.openVideoEditor && !_shop_once)
                {
                    _shop_once = true;
                    TMonitor m = Game.instance.tObjects.Find(o => o is TMonitor && o.GetGroup() == tObject.GetGroup() && o.isActiveAndEnabled) as TMonitor;
                    if (m != null && tempVideoMaker != null)
                    {
                        m.ActivateUI(TMonitor.UIType.Editor, tempVideoMaker);
                    }
                    if (tempVideoMaker == null)
                    {
                        Debug.LogError("VIDEOMAKER NULL!!!! POR FAVOR RECUERDA BIEN QUE ESTABAS HACIENDO Y CON QUE YOUTUBER!!! (PlayerComputerUseState:318)");
                    }

                }



                // Energy picks the typing pose: below 1 is sleepy, below 20 is tired, otherwise
                // normal. For example, energy 15 gives tired and 0.5 gives sleepy. Each trigger is
                // set only when the matching state is not already playing and no transition runs,
                // so it is not re-queued every frame.
                if (manager.youtuber.energy < 1.0f)
                {
                    if (
                        !manager.root_animator_player.GetCurrentAnimatorStateInfo(0).IsName("anim_sit_typing_sleepy")
                        && !manager.root_animator_player.IsInTransition(0))
                    {

                        manager.AnimatorSetTrigger("sleepy");
                    }
                }
                else if (manager.youtuber.energy < 20.0f)
                {
                    if (
                        !manager.root_animator_player.GetCurrentAnimatorStateInfo(0).IsName("anim_sit_typing_tired")
                        && !manager.root_animator_player.IsInTransition(0))
                    {
                        manager.root_animator_player.SetTrigger("tired");

                    }
                }
                else
                {
                    if (
                        !manager.root_animator_player.GetCurrentAnimatorStateInfo(0).IsName("anim_sit_idle")
                        && !manager.root_animator_player.IsInTransition(0))
                    {
                        manager.root_animator_player.SetTrigger("normal");

                    }
                }
                if (manager.youtuber.nextAction == YoutuberController.YoutuberAction.Thinking)
                {
                    manager.youtuber.JumpState(YoutuberController.YoutuberAction.Thinking);
                    // A manual video is thought on the planning screen, for the video being made here.
                    if (tempVideoMaker != null && tempVideoMaker.data.Automatic == 0)
                    {
                        Engine.Get().currentWorkingVideoMaker = tempVideoMaker;
                        UIController.instance.ShowScreen(UIController.EPopup.VideoPlanning);
                    }
                }

                // Requests the stand-up and playing animations. The JumpState to Recording follows
                // in the playing_pc branch once that pose is reached.
                if (manager.youtuber.nextAction == YoutuberController.YoutuberAction.Recording)
                {
                    manager.AnimatorSetBool("think", false);
                    manager.AnimatorSetTrigger("play_pc");
                    manager.AnimatorSetTrigger("standup");



                }

                // Stopping while sitting moves straight to Editing. A manual video also flags the
                // editor, which the check above opens on a later frame while _shop_once is still
                // false.
                if (manager.youtuber.nextAction == YoutuberController.YoutuberAction.StopRecording)
                {

                    if(tempVideoMaker != null && tempVideoMaker.data.Automatic == 0)
                    {
                    UIController.instance.openVideoEditor = true;
                    }

                    manager.youtuber.JumpState(YoutuberController.YoutuberAction.Editing);
                }




                // Starting a friend chat counts toward obj_chats. During the FinChat tutorial
                // objective the game runs at speed factor 10, and OnExitState sets it back to 1
                // under its own tutorial check.
                if (manager.youtuber.nextAction == YoutuberController.YoutuberAction.ChatingFriend)
                {

                    manager.youtuber.JumpState(YoutuberController.YoutuberAction.ChatingFriend);
                    Game.instance.GetEngine().lifeObjectives.CheckObjective("obj_chats");
                    if(Game.instance.GetEngine().tutorial.istutorialActive && 
                    Game.instance.GetEngine().tutorial.IsActiveObjective(TutorialState.EObjective.FinChat))
                    {
                        Game.instance.GetEngine().speed_factor = 10f;
                    }

                }

             }
        }

        // Any change of action made elsewhere ends the session by switching to idle.
        if (manager.currentAction != EPlayerActions.PA_UseComputer)
        {
            manager.ChangeState(EPlayerStates.PS_Idle);
        }

        if (CheckTechHealth())
            return;
    }

    /// <summary>
    /// Returns true when the object's tracked health is 3 or less and the action was stopped.
    /// Friends and collaborators cancel; a create-video order pauses and hides the monitor UI for
    /// the current youtuber or a manual video; any other order cancels. It returns false when the
    /// object is not in techHealth, when health is above 3, or during the tutorial. Example: health
    /// 2.5 on a create-video order outside the tutorial pauses and returns true.
    /// </summary>
    private bool CheckTechHealth()
    {
        if (Game.instance.GetEngine().techHealth.objects.ContainsKey(tObject.GetUniqueID()))
        {
            float currentHealth = Game.instance.GetEngine().techHealth.objects[tObject.GetUniqueID()];
            if (currentHealth <= 3f)
            {
                //en tutorial no se puede romper nada
                if(Game.instance.GetEngine().tutorial.istutorialActive)
                {
                    return false;
                }
                if (manager.isFriend || manager.isCollaborator)
                {
                    manager.CancelCurrentAction();
                }
                else if (manager.currentOrderQueue != null && manager.currentOrderQueue.order == EOrderActions.OA_CreateVideo)
                {
                    TMonitor m = Game.instance.tObjects.Find(o => o is TMonitor && o.GetGroup() == tObject.GetGroup() && o.isActiveAndEnabled) as TMonitor;

                    if (m != null)
                    {
                        if (manager.youtuberID == Engine.Get().youtuber.GetID() || tempVideoMaker != null && tempVideoMaker.data.Automatic == 0)
                        {
                            m.DisableUI();
                        }

                    }
                     manager.PauseCurrentAction();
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
