/*
 * Seats the character in an armchair. On entry it claims the chair if it is free, turns off the
 * navigation agent and free movement, and remembers the standing position. Each frame it turns to
 * the chair's start facing and plays the sit animation once. When the action changes it goes idle,
 * and exit frees the chair and puts the character back where it stood.
 */
using UnityEngine;

public class PlayerButacaState : BasePlayerState
{
    Vector3 wantedPos;
    Vector3 originalPos;
    bool ok;
    bool once;

    TObject tObject;

    public PlayerButacaState(PlayerStateManager m) : base(m)
    {

    }

    public override void OnEnterState()
    {
        once = false;
        ok = false;
        // The target is read from the current order, so currentOrderQueue must be set before this
        // state is entered.
        tObject = manager.currentOrderQueue.targetObject;

        // Occupied chair: cancel and go idle; ok stays false so exit neither moves the character nor
        // frees the chair.
        if (tObject.isBeingUsed)
        {
            manager.currentAction = EPlayerActions.PA_None;
            manager.ChangeState(EPlayerStates.PS_Idle);
        }
        else
        {
            ok = true;
            tObject.isBeingUsed = true;
            manager.currentObject = tObject;

            // The NavMeshAgent is disabled so it does not pull the character back onto the mesh
            // while seated.
            NavMeshAgent agent = manager.GetComponent<NavMeshAgent>();
            agent.enabled = false;

            manager.chrMoveto.Disable();

            originalPos = manager.transform.position;
            wantedPos = manager.transform.position;
        }
    }

    public override void OnExitState()
    {
        if (ok)
        {
            tObject.isBeingUsed = false;
            manager.transform.position = originalPos;
        }
    }

    public override void OnUpdate()
    {
        Quaternion wanted =  Quaternion.LookRotation((manager.currentObject as TActionObject).trStart.forward);
        // RotateUpdate is the base-state helper; the sit trigger fires only when it returns true,
        // and once keeps it to a single trigger per entry.
        if (RotateUpdate(wanted) && !once)
        {
            once = true;
            manager.AnimatorSetTrigger("butaca_in");

        }

        if (manager.currentAction == EPlayerActions.PA_Butaca)
        {
           
        }
        else
        {
            manager.ChangeState(EPlayerStates.PS_Idle);
        }
    }

}
