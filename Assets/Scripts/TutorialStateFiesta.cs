/*
 * Runs the party tutorial: two popups, a tooltip whose objectives are AbreTienda and then
 * RopaSelecionar, and a closing popup. Unlike the door, computer and bed tutorials, it outlines
 * nothing and leaves the camera where it is.
 */
using UnityEngine;

public class TutorialStateFiesta : TutorialState
{
    public TutorialStateFiesta() { }

    public override void Init()
    {
        base.Init();

        TutorialPopup step = new TutorialPopup(1, "tutorial_events_party_available", NextStep);

        steps.Add(step);

        step = new TutorialPopup(1, "tutorial_introduction_events_party_003", NextStep);

        steps.Add(step);

        // Uses the same AbreTienda objective and reminder key as the decoration tutorial, but asks
        // for RopaSelecionar in place of DecoracionSelecionar.
        TutorialTooltip step2 = new TutorialTooltip(1, string.Empty, 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.AbreTienda, "tutorial_task_events_party_006",10, "tutorial_reminder_store_icon"));
        step2.AddObjective(new TutorialObjective(EObjective.RopaSelecionar, "tutorial_task_events_party_007",10, "tutorial_reminder_store_ropa"));
        step2.AddTitle("tutorial_task_title_store");

        steps.Add(step2);

        step = new TutorialPopup(1, "tutorial_end_events_party", NextStep);

        steps.Add(step);

        NextStep();
    }
}
