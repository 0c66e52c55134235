/*
 * Walks the character in through a window. On entry it turns off free movement and takes the first
 * TWindow in the game's object list. Each frame it then pulls the character toward that window's
 * inner end point. It returns to idle once the arrow-in animation has played and the animator has
 * settled into an idle-tagged state.
 */
using UnityEngine;

public class PlayerArrowInState : BasePlayerState
{
    public TObject tObject;
    bool didEnter;

    public PlayerArrowInState(PlayerStateManager m) : base(m)
    {

    }
    public override void OnEnterState()
    {
        manager.chrMoveto.Disable();

        tObject = Game.instance.tObjects.Find(o => o is TWindow);


        // The "in" trigger is only fired when coming from idle or walk; from any other state the
        // animator is left as it is.
        if (manager.previousStateEnum == EPlayerStates.PS_Idle || manager.previousStateEnum == EPlayerStates.PS_Walk)
        {
            manager.AnimatorSetTrigger("in");
        }
    }

    public override void OnExitState()
    {

        manager.chrMoveto.MakeStatic();
    }

    public override void OnUpdate()
    {
        Vector3 destination = (tObject as TWindow).trEndInner.position;

        manager.transform.position = Vector3.Lerp(manager.transform.position, destination, Time.deltaTime * 10.0f);


        AnimatorStateInfo animatorState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

        // didEnter stays false until the animator really reaches anim_arrow_in, so the idle clip
        // still playing before the trigger takes effect cannot end the state on its first frames.
        if (animatorState.IsName("anim_arrow_in") && !didEnter)
        {
            didEnter = true;
        }

        if (didEnter)
        {
            if (animatorState.IsTag("idle") && !manager.root_animator_player.IsInTransition(0))
            {
                manager.ChangeState(EPlayerStates.PS_Idle);
            }
        }
    }
}
