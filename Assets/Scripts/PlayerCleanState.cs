/*
 * Plays the cleaning action beside the target object. On entry it picks a left or right clip from
 * which side the object's start facing points relative to the character. Each frame it eases the
 * character onto the start point, turned 90 degrees so it faces sideways. It leaves for idle when
 * the action changes and clears both triggers on exit.
 */
using UnityEngine;

public class PlayerCleanState : BasePlayerState
{
    TObject tObject;
    int dir;

    public PlayerCleanState(PlayerStateManager m) : base(m)
    {

    }

    public override void OnEnterState()
    {
        tObject = manager.currentOrderQueue.targetObject;
        manager.currentObject = tObject;

        // The start facing is converted into the character's local space, and a negative x means
        // it points to the character's left, so the left clip and dir -1 are chosen.
        if (manager.transform.InverseTransformVector((tObject as TActionObject).trStart.forward).x < 0.0f)
        {
            manager.AnimatorSetTrigger("clean_left");
            dir = -1;
        }
        else
        {
            manager.AnimatorSetTrigger("clean_right");
            dir = 1;
        }

    }

    public override void OnExitState()
    {
        manager.AnimatorResetTrigger("clean_left");
        manager.AnimatorResetTrigger("clean_right");
    }

    public override void OnUpdate()
    {
        manager.transform.position = Vector3.Lerp(manager.transform.position, (tObject as TActionObject).trStart.position, Time.deltaTime * 10.0f);
        
        Quaternion wanted = Quaternion.LookRotation((tObject as TActionObject).trStart.forward);
        // For dir -1 the facing is the start forward turned +90 degrees about Y, and for dir 1 it
        // is turned -90 degrees, so the character stands side-on to the object.
        if (dir == -1)
        {
            wanted *= Quaternion.Euler(0.0f, 90.0f, 0.0f);
        }
        else
        {
            wanted *= Quaternion.Euler(0.0f, -90.0f, 0.0f);
        }

        // With a factor of deltaTime 0.016 times 10, each frame closes about 16 percent of the
        // remaining gap in rotation, and the position above eases the same way.
        manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, wanted, Time.deltaTime * 10.0f);


        if (manager.currentAction == EPlayerActions.PA_Clean)
        {

        }
        else
        {
            manager.ChangeState(EPlayerStates.PS_Idle);
        }
    }

}
