/*
 * Idle state of a player character. On entry it halts the navigation agent and fires the animator
 * trigger that leaves whatever the previous state was doing. Each update eases the velocity blend
 * parameters toward zero. Once the animator has settled in an idle-tagged state, a pending action
 * is handed to CheckCurrentAction. That method works out where the action must be performed and
 * switches either to the order's wanted state or to walking. The animator and the queued order on
 * the manager are the state both halves share.
 */
using UnityEngine;

public class PlayerIdleState : BasePlayerState {

    public PlayerIdleState(PlayerStateManager _manager):base(_manager){}

	public override void OnEnterState(){

		// Without a root animator none of the triggers below can be set, so entry stops here and
		// the agent is left untouched.
		if (manager.root_animator_player == null)
			return;
		// Stop is only called while the agent is placed on the NavMesh; MakeAgent runs either way.
		if(manager.chrMoveto.GetAgent().isOnNavMesh){
			manager.chrMoveto.GetAgent().Stop();
		}
		manager.chrMoveto.MakeAgent();
		AnimatorStateInfo currentState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
        // The exit trigger depends on the state being left. PS_UseMobile and PS_Mobile clear
        // play_mobile and fire mobile_out, and PS_UseFreezer fires freezer_out. PS_Butaca and
        // PS_StealPC fire nothing. Any other previous state requests idle, or XaxaIdle when isXaxa
        // is set.
        if (manager.previousStateEnum == EPlayerStates.PS_UseMobile){
			manager.AnimatorSetBool("play_mobile", false);
			manager.AnimatorSetTrigger("mobile_out");
		}else if (manager.previousStateEnum == EPlayerStates.PS_UseFreezer){
			manager.AnimatorSetTrigger("freezer_out");
		}else if(manager.previousStateEnum == EPlayerStates.PS_Butaca
			|| manager.previousStateEnum == EPlayerStates.PS_StealPC){
			//do nothing
		}else if(manager.previousStateEnum == EPlayerStates.PS_Mobile){
			manager.AnimatorSetBool("play_mobile", false);
			manager.AnimatorSetTrigger("mobile_out");
		}else{
            if(!manager.isXaxa)
				manager.AnimatorSetTrigger("idle");
			else
				manager.AnimatorSetTrigger("XaxaIdle");
		}
	}

	public override void OnExitState(){
	}


    /// <summary>
    /// Chooses the point where the queued action is performed and decides between entering the
    /// order's wanted state now or walking there first.
    /// </summary>
    private void CheckCurrentAction()
    {

        // An order with no target object has no place to reach, so its wanted state is entered at
        // once.
        if (manager.currentOrderQueue != null && manager.currentOrderQueue.targetObject == null)
        {
            manager.ChangeState(manager.currentOrderQueue.wantedState);
            return;
        }

        // The target stays at the origin when no branch matches. For actions whose name contains
        // "Duo", the active partner uses trStart and the passive one uses trDuoPassive. Repair and
        // arrow-shot orders on a TComputer use its dedicated start transforms when assigned.
        // Otherwise the start point of any TActionObject is used.
        Vector3 target = Vector3.zero;
        if (manager.currentAction.ToString().Contains("Duo") && manager.currentOrderQueue.playerIsActive)
        {
            target = ((TActionObject)manager.currentOrderQueue.targetObject).trStart.position;
        }
        else if (manager.currentAction.ToString().Contains("Duo") && !manager.currentOrderQueue.playerIsActive)
        {
            target = ((TGenericConsole)manager.currentOrderQueue.targetObject).trDuoPassive.position;
        }
        else if (manager.currentOrderQueue.wantedState == EPlayerStates.PS_Repair
            && manager.currentOrderQueue.targetObject as TComputer && ((TComputer)manager.currentOrderQueue.targetObject).trStartRepair)
        {
            target = ((TComputer)manager.currentOrderQueue.targetObject).trStartRepair.position;
        }
        else if (manager.currentOrderQueue.wantedState == EPlayerStates.PS_ArrowShot
            && manager.currentOrderQueue.targetObject as TComputer && ((TComputer)manager.currentOrderQueue.targetObject).trStartShot)
        {
            target = ((TComputer)manager.currentOrderQueue.targetObject).trStartShot.position;
        }
        else if (manager.currentOrderQueue.targetObject as TActionObject && ((TActionObject)manager.currentOrderQueue.targetObject).trStart)
        {
            target = ((TActionObject)manager.currentOrderQueue.targetObject).trStart.position;
        }

        // A plain goto overrides every object-based point with the order's stored position.
        if (manager.currentAction == EPlayerActions.PA_Goto)
        {
            target = manager.currentOrderQueue.targetPosition;
        }


        // For OA_GoParty in the Casa1 scene, the point is shifted 0.3 units along +x and 1 unit
        // along -z.
        if (manager.currentOrderQueue.order == EOrderActions.OA_GoParty && Loader.ActualScene == Loader.Escenario.Casa1)
        {
            target += Vector3.right * 0.3f -Vector3.forward;
        }
        
        // Height is zeroed so only the horizontal gap is compared with min_distance. For example,
        // an offset of (0.1, 2, 0.15) gives about 0.18, which is inside the 0.2 radius.
        Vector3 distance = manager.transform.position - target; 
        distance.y = 0f;
        float min_distance = 0.2f;

        // Interactions with another player use the full 3D distance instead, and nothing is
        // decided while that player is entering or leaving a house.
        if (manager.currentAction.ToString().Contains("Interaction"))
        {
            if (manager.targetPlayer.currentStateEnum != EPlayerStates.PS_EnterHouse && manager.targetPlayer.currentStateEnum != EPlayerStates.PS_ExitHouse)
            {
                float castingDist;
                // Talk on the BlackMarket subject, from either side, is held at 2 units; every
                // other interaction uses 0.6.
                if (manager.currentAction == EPlayerActions.PA_Talk_Interaction
                    && (manager.talkSubject == PlayerTalkState.ETalkSubject.BlackMarket
                        || manager.currentOrderQueue.targetPlayer.talkSubject == PlayerTalkState.ETalkSubject.BlackMarket))
                {
                    castingDist = 2f;
                }
                else
                {
                    castingDist = 0.6f;
                }

                float dist = Vector3.Distance(target, manager.transform.position);
                // The player must stand within 0.01 of that exact distance, not merely closer. At
                // 0.6, only 0.59 to 0.61 (exclusive) counts, so a player at 0.3 is also sent to
                // PS_Walk.
                if (dist < castingDist + 0.01f && dist > castingDist - 0.01f)
                    manager.ChangeState(manager.currentOrderQueue.wantedState);
                else
                    manager.ChangeState(EPlayerStates.PS_Walk);
                
            }
        }
        else if (manager.currentAction == EPlayerActions.PA_Collection)
        {
            // Collection orders skip the distance test entirely.
            manager.ChangeState(manager.currentOrderQueue.wantedState);
        }
        else if (distance.magnitude <= min_distance)
        {
            // An arrived goto whose wanted state is idle clears currentAction, so OnUpdate stops
            // calling this check; youtuberID 200 is excluded.
            if (manager.currentAction == EPlayerActions.PA_Goto && manager.currentOrderQueue.wantedState == EPlayerStates.PS_Idle && manager.youtuberID != 200)
            {
                manager.currentAction = EPlayerActions.PA_None;
            }
            manager.ChangeState(manager.currentOrderQueue.wantedState);
        }
        else
        {
            manager.ChangeState(EPlayerStates.PS_Walk);
        }
    }


    


	public override void OnUpdate(){
		// Lerping by deltaTime*5 decays the blend smoothly. For example, at 60 fps a vely of 1.0
		// drops to about 0.92 on the first frame.
		manager.root_animator_player.SetFloat("vely", Mathf.Lerp(manager.root_animator_player.GetFloat("vely"), 0, Time.deltaTime * 5 ));
		manager.root_animator_player.SetFloat("velx", Mathf.Lerp(manager.root_animator_player.GetFloat("velx"), 0, Time.deltaTime * 5 ));
		AnimatorStateInfo currentState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);


		// Pending actions are checked only once idle has settled, or in butaca_idle even
		// mid-transition. The idle trigger is reset first so it does not fire again later.
		if((currentState.IsTag("idle") && !manager.root_animator_player.IsInTransition(0)) || currentState.IsTag("butaca_idle")){
            if(manager.isXaxa)
				manager.AnimatorResetTrigger("XaxaIdle");
			else
			    manager.AnimatorResetTrigger("idle");
			if(manager.currentAction != EPlayerActions.PA_None)
			{
				// A talk interaction starting from butaca_idle goes straight to its wanted state
				// without a distance check.
				if (manager.currentAction == EPlayerActions.PA_Talk_Interaction && currentState.IsTag("butaca_idle"))
				{
					manager.ChangeState(manager.currentOrderQueue.wantedState);
					return;
				}
				else{
					CheckCurrentAction();
				}
			}
		}

		// Any animator state that is not idle, walk or butaca_idle is pushed back toward idle.
		if(!currentState.IsTag("butaca_idle") && !currentState.IsTag("walk") && !currentState.IsTag("idle")){
            manager.AnimatorSetTrigger("idle");
		}

		// A walk-tagged state also gets the idle trigger, so walking blends out while this state
		// is active.
		if(!currentState.IsTag("butaca_idle") && currentState.IsTag("walk")){
            manager.AnimatorSetTrigger("idle");
		}

     

	}



}
