/*
 * Stages the scolding scene between mom and the player. When mom enters this state she hides her
 * scrubber and pulls player 0 into the same state. Each side then waits until both are in an
 * idle-tagged animator state and fires its own clip. While that clip plays, each turns toward the
 * other. Mom ends the scene after a short countdown, and when she leaves she also returns player 0
 * to idle if it is still here.
 */
using UnityEngine;

public class PlayerBroncaState : BasePlayerState
{
    /// <summary>
    /// The partner in the scene: player 0 when this manager is mom, otherwise the game's mom
    /// reference.
    /// </summary>
    PlayerStateManager targetPlayer;
    float timeToExit;

	public PlayerBroncaState(PlayerStateManager m) : base(m)
    {}

    public override void OnEnterState()
    {
        if (manager.isMom)
        {
            if (manager.estropajo)
            {
                manager.estropajo.SetActive(false);
            }

            // targetPlayer is set on player 0 before ChangeState, so player 0's own entry already
            // sees mom as its partner.
            Game.instance.player[0].targetPlayer = manager;
            Game.instance.player[0].ChangeState(EPlayerStates.PS_Bronca);

            targetPlayer = Game.instance.player[0];
        }
        else
        {
            targetPlayer = Game.instance.momReference;
        }
    }

    public override void OnExitState()
    {
        if (manager.isMom && Game.instance.player[0].currentStateEnum == EPlayerStates.PS_Bronca)
        {
            Game.instance.player[0].ChangeState(EPlayerStates.PS_Idle);
        }

        if (manager.isMom && manager.estropajo)
        {
            manager.estropajo.SetActive(true);
        }
    }

    public override void OnUpdate()
    {
        AnimatorStateInfo animatorState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

        if (!manager.isMom)
        {
            // Any walk left over from arriving is switched to idle, because the start check below
            // needs both sides in an idle-tagged state.
            if (animatorState.IsTag("walk") && !manager.root_animator_player.IsInTransition(0))
            {
                manager.AnimatorSetTrigger("idle");
            }
        }
        else
        {
            if (animatorState.IsTag("walk") && !manager.root_animator_player.IsInTransition(0))
            {
                manager.AnimatorSetTrigger("idle");
            }
        }

        // Comenzar
        if (ReadyToStartAnimation()&& targetPlayer.currentState is PlayerBroncaState && (targetPlayer.currentState as PlayerBroncaState).ReadyToStartAnimation())
        {
            // Mom plays bronca and the other side plays humiliated. The trigger is fired on every
            // frame both sides stay ready, not just once.
            if (manager.isMom)
            {
                manager.AnimatorSetTrigger("bronca");
            }
            else
            {
                manager.AnimatorSetTrigger("humiliated");

            }



            // timeToExit is set again on every ready frame and only counts down later, while mom
            // is in the bronca-tagged clip. Example: with delta_time 0.016 it reaches -0.0035 on
            // the first counted frame, so mom leaves as soon as that clip is running and not in
            // transition.
            timeToExit = 0.0125f;
        }

        // Mirar al otro player
        if (!manager.root_animator_player.IsInTransition(0))
        {
            if (animatorState.IsTag("bronca"))
            {
                if (targetPlayer != null)
                {
                    Vector3 target = targetPlayer.transform.position;
                    Vector3 origin = manager.transform.position;
                    // Heights are flattened so LookRotation yields a turn around the vertical axis
                    // only.
                    target.y = 0.0f;
                    origin.y = 0.0f;

                    Vector3 wantedVec = (target - origin);
                    wantedVec.y = 0.0f;

                    Quaternion wantedRotation = Quaternion.LookRotation(wantedVec.normalized);
                    // Quaternion.Lerp clamps t to 1, so delta_time 0.016 gives 8 and the character
                    // snaps to face the partner rather than easing.
                    manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, wantedRotation, Game.instance.GetEngine().delta_time * 500.0f);
                }

                if (manager.isMom)
                {
                    timeToExit -= Game.instance.GetEngine().delta_time;

                    if (timeToExit <= 0)
                    {
                        manager.currentAction = EPlayerActions.PA_None;
                        manager.ChangeState(EPlayerStates.PS_Idle);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Also called on the partner's state, so the scene starts only when both animators are idle
    /// and not in transition.
    /// </summary>
    public bool ReadyToStartAnimation()
    {
        AnimatorStateInfo animatorState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

        return (animatorState.IsTag("idle") && !manager.root_animator_player.IsInTransition(0));
    }

    public bool IsInAnimation()
    {
        AnimatorStateInfo animatorState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
        return animatorState.IsTag("bronca");
    }

}
