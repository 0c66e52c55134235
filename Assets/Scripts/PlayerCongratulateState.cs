/*
 * Plays a two-character congratulation: when the mom enters this state, she makes player 0 target
 * her and enter it too. Each side triggers the congratulate animation once both it and its partner
 * are idle with no transition. Each side then turns to face the partner while that animation runs.
 * The mom sends both back to idle once her animation has returned to idle.
 */
using UnityEngine;

public class PlayerCongratulateState : BasePlayerState {

    PlayerStateManager targetPlayer;
    /// <summary>
    /// Set once the congratulate animation is reached. It stops the trigger being sent again and
    /// lets the mom end the state.
    /// </summary>
    bool didEnter;

    public PlayerCongratulateState(PlayerStateManager m) : base(m)
    {

    }

    public override void OnEnterState()
    {
        didEnter = false;
        targetPlayer = manager.targetPlayer;
        if(manager.isMom)
        {

            Game.instance.player[0].targetPlayer = manager;
            Game.instance.player[0].ChangeState(EPlayerStates.PS_Congratulate);



        }
    }

    public override void OnExitState()
    {
        if (manager.isMom)
        {

            Game.instance.player[0].ChangeState(EPlayerStates.PS_Idle);

        }
        
    }

    public override void OnUpdate()
    {
        AnimatorStateInfo currentAnimatorState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
        if(!manager.isMom)
        {
            //transiciones
           if (currentAnimatorState.IsTag("walk") && !manager.root_animator_player.IsInTransition(0))
            {
                    manager.AnimatorSetTrigger("idle");
                
                
                
            }
            
            
        }

        // Each side checks its own readiness and its partner's, so the trigger fires only while
        // both are idle together.
        if(!didEnter && ReadyToStartAnimation() && targetPlayer.currentState is PlayerCongratulateState && (targetPlayer.currentState as PlayerCongratulateState).ReadyToStartAnimation())
        {
            if (manager.isMom)
            {
                manager.AnimatorSetTrigger("congratulate");
            }
            else
            {
                manager.AnimatorSetTrigger("congratulate");


            }
        }


        if(!manager.root_animator_player.IsInTransition(0) && currentAnimatorState.IsTag("congratulate"))
        {
            didEnter = true;
            if(targetPlayer != null)
            {
                Vector3 _target = targetPlayer.transform.position - manager.transform.position;
                _target.y = 0;
                Quaternion t_rot = Quaternion.LookRotation(_target.normalized);
                // Quaternion.Lerp clamps t to 1, so with delta_time * 500 any delta_time of 0.002
                // or more completes the turn that frame. y was zeroed so the turn stays
                // horizontal.
                manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, t_rot, Game.instance.GetEngine().delta_time * 500);
            }
        }

            if(didEnter && manager.isMom && currentAnimatorState.IsTag("idle") && !manager.root_animator_player.IsInTransition(0))
            {
                manager.currentAction = EPlayerActions.PA_None;
                manager.ChangeState(EPlayerStates.PS_Idle);
            }

    }

    public bool ReadyToStartAnimation()
    {

        return manager.root_animator_player.GetCurrentAnimatorStateInfo(0).IsTag("idle") && !manager.root_animator_player.IsInTransition(0);

    }

    public bool IsInAnimation()
    {
        return manager.root_animator_player.GetCurrentAnimatorStateInfo(0).IsTag("congratulate");
    }

}
