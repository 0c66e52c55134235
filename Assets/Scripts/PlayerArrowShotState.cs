/*
 * Plays the arrow-shot moment at a computer. On entry it freezes movement and takes the target
 * from the current order. Each frame it turns the character to the computer's shot direction. The
 * first frame the shot clip plays, it shows a timed popup whose text depends on how many arrow
 * attempts the savegame records. The state ends back in idle when the animator settles.
 */
using UnityEngine;

public class PlayerArrowShotState : BasePlayerState
{
    TObject tObject;
    bool didEnter;

    public PlayerArrowShotState(PlayerStateManager m) : base(m)
    {

    }
    public override void OnEnterState()
    {
        manager.chrMoveto.Disable();
        tObject = manager.currentOrderQueue.targetObject;

        // didEnter is reset on every entry, so the popup can be shown again the next time this
        // state is used.
        didEnter = false;

        if (manager.previousStateEnum == EPlayerStates.PS_Idle || manager.previousStateEnum == EPlayerStates.PS_Walk)
        {
            manager.AnimatorSetTrigger("shoot");
        }

        manager.chrMoveto.MakeStatic();
    }

    public override void OnExitState()
    {

    }

    public override void OnUpdate()
    {
        Quaternion wanted = Quaternion.LookRotation((tObject as TComputer).trStartShot.forward);
        manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, wanted, Time.deltaTime * 10.0f);

        


            AnimatorStateInfo animatorState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

        // Worked values: Arrow_times 0 gives comment_arrow_1, 1 gives comment_arrow_2 and 2 gives
        // comment_arrow_3. Any value of 3 or more is held at comment_arrow_3.
        if (animatorState.IsName("anim_arrow_shot") && !didEnter)
        {
            didEnter = true;
            int attempts = (int)(Engine.Get().savegameData as DAOData.Savegame).Arrow_times;
            string message = string.Empty;

            if (attempts < 3)
            {
                message = "comment_arrow_" + (attempts + 1);
            }
            else
            {
                message = "comment_arrow_3";
            }

            // The popup closes by itself after 8 seconds and has no callback.
            UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("comment_arrow_title"), LocaleManager.getLiteral(message), AssetsLoader.images["Other/arrow_face"].sprite, genericPopupCallback: null, duration: 8.0f);

        }

        if (didEnter)
        {
            if (animatorState.IsTag("idle") && !manager.root_animator_player.IsInTransition(0))
            {
                manager.currentAction = EPlayerActions.PA_None;
                manager.ChangeState(EPlayerStates.PS_Idle);
            }
        }
    }
}
