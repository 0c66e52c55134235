/*
 * Runs the social wall tutorial: an introduction popup, a tooltip for AbreMuro, then two more
 * popups, each advancing through NextStep. No object is outlined and the camera is not moved.
 */
using UnityEngine;

public class TutorialStateMuro : TutorialState
{
    public TutorialStateMuro() { }

    public override void Init()
    {
        base.Init();

        TutorialPopup step = new TutorialPopup(1, "tutorial_introduction_social_wall", NextStep);

        steps.Add(step);

        TutorialTooltip step2 = new TutorialTooltip(1, "tutorial_task_social_wall_001", 1, NextStep);

        // The objective text and the tooltip text use the same key.
        step2.AddObjective(new TutorialObjective(EObjective.AbreMuro, "tutorial_task_social_wall_001",10, "tutorial_reminder_social_wall_001"));
        step2.AddTitle("tutorial_task_title_social_wall");

        steps.Add(step2);

        step = new TutorialPopup(1, "tutorial_information_social_wall_002", NextStep);

        steps.Add(step);

        step = new TutorialPopup(1, "tutorial_end_social_wall", NextStep);

        steps.Add(step);

        NextStep();
    }
}
