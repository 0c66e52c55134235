/*
 * Runs the selfie tutorial: an introduction popup, a tooltip for AbreSelfie, an untitled follow-up
 * for CierraSelfie, and two closing popups. Nothing is outlined and the camera is not moved.
 */
using UnityEngine;

public class TutorialStateSelfie : TutorialState
{
    public TutorialStateSelfie() { }

    public override void Init()
    {
        base.Init();

        TutorialPopup step = new TutorialPopup(1, "tutorial_introduction_social_selfie", NextStep);

        steps.Add(step);

        TutorialTooltip step2 = new TutorialTooltip(1, "tutorial_task_social_selfie_001", 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.AbreSelfie, "tutorial_task_social_selfie_001",10, "tutorial_reminder_selfie_wall_001"));
        step2.AddTitle("tutorial_task_title_social_selfie");

        steps.Add(step2);

        // This tooltip has no text or reminder key, only the CierraSelfie objective, which is
        // queued after AbreSelfie.
        step2 = new TutorialTooltip(1, string.Empty, 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.CierraSelfie, string.Empty,10, string.Empty));
        
        steps.Add(step2);

        // Both closing popups are queued after the CierraSelfie tooltip.
        step = new TutorialPopup(1, "tutorial_information_social_selfie", NextStep);

        steps.Add(step);

        step = new TutorialPopup(1, "tutorial_end_social_selfie", NextStep);

        steps.Add(step);

        NextStep();
    }
}
