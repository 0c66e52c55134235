/*
 * Runs the wardrobe screen. On entry it switches to the closet camera, prepares the mirror effect
 * on the target object, freezes free movement and opens the Closet UI. Each frame it eases the
 * character onto the object's start point and facing. When the action changes it goes idle, and
 * exit undoes every setup step and returns the character to a navigation agent.
 */
using UnityEngine;

public class PlayerClosetUseState : BasePlayerState
{
    TObject tObject;


    public PlayerClosetUseState(PlayerStateManager m) : base(m)
    {

    }

    public override void OnEnterState()
    {
        tObject = manager.currentOrderQueue.targetObject;

        // Coming from idle or walk, the dressing idle clip is started directly at time 0 on layer
        // 0 instead of through a trigger.
        if (manager.previousStateEnum == EPlayerStates.PS_Idle || manager.previousStateEnum == EPlayerStates.PS_Walk)
        {
            manager.AnimatorPlay("Base Layer.Cloth.anim_dressing_idle", 0, 0.0f);
        }

        // El player estará mirando al mirror
        Game.instance.cameras.SetCamera(Game.instance.cameras.closetCamera);
        tObject.gameObject.GetComponent<MirrorEffect>().Prepare();

        manager.chrMoveto.Disable();

        UIController.instance.ShowScreen(UIController.EPopup.Closet);
    }

    public override void OnExitState()
    {
        // Cancelar la camara de cerca
        Game.instance.cameras.SetMainCamera();

        // Release pairs with the Prepare on entry, on the same MirrorEffect component of the
        // object.
        tObject.gameObject.GetComponent<MirrorEffect>().Release();

        // The stand idle clip is forced on exit so the character does not keep the dressing pose
        // after the camera returns.
        manager.AnimatorPlay("Base Layer.Idle.anim_stand_idle", 0, 0.0f);
        
        manager.chrMoveto.MakeAgent();
        
        UIController.instance.HideActiveScreen(true);
    }

    public override void OnUpdate()
    {
        Vector3 wanted = (tObject as TActionObject).trStart.position;
        manager.transform.position = Vector3.Lerp(manager.transform.position, wanted, Time.deltaTime * 10.0f);

        Quaternion wantedRot = Quaternion.LookRotation((tObject as TActionObject).trStart.forward);
        manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, wantedRot, Time.deltaTime * 10.0f);

        AnimatorStateInfo animatorState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

        if (manager.currentAction == EPlayerActions.PA_UseCloset)
        {
        }
        else
        {
            manager.ChangeState(EPlayerStates.PS_Idle);
        }
    }
}
