/*
 * Queues a single tooltip for the Dormir objective and calls NextStep. It passes literal strings
 * where the other states pass locale keys.
 */
using UnityEngine;

public class TutorialStateMobil : TutorialState
{
    public TutorialStateMobil() { }

    public override void Init()
    {
        base.Init();

        TutorialTooltip step = new TutorialTooltip(1, "dormir 1", 1, NextStep);

        step.AddObjective(new TutorialObjective(EObjective.Dormir, "A dormir", 10, "a dormir hint"));

        steps.Add(step);

        NextStep();
    }
}
