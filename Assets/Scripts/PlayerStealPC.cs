/*
 * Player state in which the character takes a monitor. On entry it finds an active monitor in the
 * same group as the ordered target, records that monitor's parent and world transform, and fires
 * the take animation. Each update eases the character onto the target's start point. The state
 * returns to idle once the animator has passed through a takeMonitor-tagged state and settled in
 * idle. GetMonitorCopy builds its clone from the recorded transform, so it depends on OnEnterState
 * having found a monitor.
 */
using UnityEngine;

public class PlayerStealPC : BasePlayerState
{
    TObject tObject;
    bool didEnter;

    Animator animMonitor;

    Transform originalMonitorParent;
    Vector3 originalMonitorPosition;
    Quaternion originalMonitorRotation;
    Vector3 originalMonitorScale;

    /// <summary>
    /// Set in OnEnterState; it stays null when no active monitor shares the target's group.
    /// </summary>
    TMonitor activeMonitor;

    public GameObject GetMonitorCopy()
    {
        GameObject monitorCopy = GameObject.Instantiate(activeMonitor.gameObject);
        monitorCopy.transform.SetParent(originalMonitorParent);
        monitorCopy.transform.position = originalMonitorPosition;
        monitorCopy.transform.rotation = originalMonitorRotation;
        monitorCopy.transform.localScale = originalMonitorScale;
        return monitorCopy;
    }

    public TMonitor GetOriginalMonitor()
    {
        return activeMonitor;
    }
    
    public PlayerStealPC(PlayerStateManager m) : base(m){  }

    public override void OnEnterState()
    {
        manager.chrMoveto.Disable();

        tObject = manager.currentOrderQueue.targetObject;
        didEnter = false;

        // Find returns the first active TMonitor whose group matches the target's, or null, which
        // the next check turns into a return to idle.
        activeMonitor = Game.instance.tObjects.Find(o =>
            o is TMonitor && o.gameObject.activeSelf &&
            o.GetGroup() == manager.currentOrderQueue.targetObject.GetGroup()) as TMonitor;
        
        if (activeMonitor == null)
        {
            manager.currentAction = EPlayerActions.PA_None;
            manager.ChangeState(EPlayerStates.PS_Idle);
            return;
        }

        // These are captured before the animation can move the monitor, so a clone can be put back
        // at its starting spot.
        originalMonitorParent = activeMonitor.transform.parent;
        originalMonitorPosition = activeMonitor.transform.position;
        originalMonitorRotation = activeMonitor.transform.rotation;
        originalMonitorScale = activeMonitor.transform.localScale;

        if (manager.previousStateEnum == EPlayerStates.PS_Idle || manager.previousStateEnum == EPlayerStates.PS_Walk)
        {
            manager.AnimatorSetTrigger("take_monitor");
        }
    }

    public override void OnExitState()
    {
        manager.chrMoveto.MakeStatic();
    }

    public override void OnUpdate()
    {
        Vector3 targetPos = (tObject as TActionObject).trStart.position;
        manager.transform.position = Vector3.Lerp(manager.transform.position, targetPos, Time.deltaTime * 10f);
        Quaternion targetRot = Quaternion.LookRotation((tObject as TActionObject).trStart.forward);
        manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, targetRot, Time.deltaTime * 10f);

        AnimatorStateInfo animState = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

        // didEnter latches once the take animation is seen, so the idle check below can't end the
        // state on the idle it started from.
        if (animState.IsTag("takeMonitor") && !didEnter)
        {
            didEnter = true;
        }

        if (didEnter && animState.IsTag("idle") &&
                !manager.root_animator_player.IsInTransition(0))
        {
            manager.currentAction = EPlayerActions.PA_None;
            manager.ChangeState(EPlayerStates.PS_Idle);
        }
    }
}
