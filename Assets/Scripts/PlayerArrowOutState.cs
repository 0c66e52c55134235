/*
 * Plays the character's exit through a window and then removes it. Each frame it turns the
 * character toward the facing of the first TWindow's inner end. After the arrow-out animation
 * starts, it also slides the character toward the window's outer start point. When the animator is
 * back in an idle-tagged state, it clears the action, drops the character from the friends list,
 * resets the arrow event and destroys the character's object.
 */
using UnityEngine;

public class PlayerArrowOutState : BasePlayerState
{
    public TObject tObject;
    bool didEnter;

    public PlayerArrowOutState(PlayerStateManager m) : base(m)
    {

    }
    public override void OnEnterState()
    {
        manager.chrMoveto.Disable();

        tObject = Game.instance.tObjects.Find(o => o is TWindow);

        if (manager.previousStateEnum == EPlayerStates.PS_Idle || manager.previousStateEnum == EPlayerStates.PS_Walk)
        {
            manager.AnimatorSetTrigger("out");
        }
    }

    public override void OnExitState()
    {

        manager.chrMoveto.MakeStatic();
    }

    public override void OnUpdate()
    {

        // The target is built from the window transform's forward only, so the character ends up
        // facing the same way as trEndInner rather than toward its position.
        Quaternion wanted = Quaternion.LookRotation((tObject as TWindow).trEndInner.forward);
        manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, wanted, Time.deltaTime * 10.0f);


        AnimatorStateInfo animatorState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

        if (animatorState.IsName("anim_arrow_out") && !didEnter)
        {
            didEnter = true;
        }

        // Moving toward the outer point waits for didEnter, so the character does not slide out
        // before the exit animation has begun.
        if (didEnter)
        {
            Vector3 destination = (tObject as TWindow).trStartOuter.position;

            manager.transform.position = Vector3.Lerp(manager.transform.position, destination, Time.deltaTime * 15.0f);

            // Teardown runs once the exit clip has finished and the animator is settled in idle,
            // not in transition.
            if (animatorState.IsTag("idle") && !manager.root_animator_player.IsInTransition(0))
            {
                manager.currentAction = EPlayerActions.PA_None;
                manager.ChangeState(EPlayerStates.PS_Idle);
                if (Game.instance.friends.Contains(manager))
                {
                    Game.instance.friends.Remove(manager);
                }

                Game.instance.GetEngine().unexpectedIntruders.ResetArrow();
                MonoBehaviour.Destroy(manager.gameObject);
            }
        }
    }
}
