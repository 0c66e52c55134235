/*
 * Runs the sleeping tutorial: an introduction popup, a titled tooltip for Dormir, then an untitled
 * follow-up tooltip for Dormir2. After the sequence starts, it outlines the first TBed, moves the
 * camera to it and turns on the tutorial's stats frame.
 */
using UnityEngine;

public class TutorialStateDormir : TutorialState
{
    public TutorialStateDormir() { }

    public override void Init()
    {
        base.Init();

        TutorialPopup step = new TutorialPopup(1, "tutorial_introduction_stats", NextStep);

        // The popup and the first tooltip use the same title key.
        step.AddTitle("tutorial_task_title_sleep");

        steps.Add(step);

        TutorialTooltip step2 = new TutorialTooltip(1, "tutorial_task_sleep", 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.Dormir, string.Empty, 10, "tutorial_reminder_sleep"));
        step2.AddTitle("tutorial_task_title_sleep");

        steps.Add(step2);

        step2 = new TutorialTooltip(1, string.Empty, 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.Dormir2, string.Empty, 40, string.Empty));

        steps.Add(step2);

        NextStep();

        TBed bed = (TBed)Game.instance.tObjects.Find((TObject item) => { return item is TBed; });

        OutlineObject outline = bed.GetComponent<OutlineObject>();

        outline.SetTutorialOutline();

        Game.instance.cameras.mainCamera.GetComponent<CameraMove>().MoveTowardsNewCenter(bed.trStart.position, 5, false);

        // The stats frame is switched on as part of this state's setup. Nothing in this class
        // turns it off.
        UIController.instance.tutorial.marcoStats.SetActive(true);
    }
}
