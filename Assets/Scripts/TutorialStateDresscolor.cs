/*
 * Queues one popup for the dress colour tutorial and calls NextStep, with no outline or camera
 * move.
 */
using UnityEngine;

public class TutorialStateDresscolor : TutorialState
{
    public TutorialStateDresscolor() { }

    public override void Init()
    {
        base.Init();

        TutorialPopup step = new TutorialPopup(1, "tutorial_dresscolor", NextStep);

        steps.Add(step);

        NextStep();
    }
}
