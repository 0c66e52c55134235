/*
 * Runs the work tutorial: a tooltip for Trabajar followed by a closing popup. After the sequence
 * starts, it outlines the first TDoor and moves the camera to its start point.
 */
using UnityEngine;

public class TutorialStateTrabajar : TutorialState
{
    public TutorialStateTrabajar() { }


    public override void Init()
    {
        base.Init();

        TutorialTooltip step = new TutorialTooltip(1, "tutorial_task_works", 1, NextStep);

        // The objective text is the works reminder key, and its reminder is the key the study
        // tutorial uses. Both are passed as they stand.
        step.AddObjective(new TutorialObjective(EObjective.Trabajar, "tutorial_reminder_works",10, "tutorial_reminder_study"));
        step.AddTitle("tutorial_task_title_works");

        steps.Add(step);

        TutorialPopup step2 = new TutorialPopup(2, "tutorial_end_works", NextStep);

        steps.Add(step2);

        NextStep();

        TDoor door = (TDoor)Game.instance.tObjects.Find((TObject item) => { return item is TDoor; });

        OutlineObject outline = door.GetComponent<OutlineObject>();

        outline.SetTutorialOutline();

        Game.instance.cameras.mainCamera.GetComponent<CameraMove>().MoveTowardsNewCenter(door.trStart.position, -90, false);
    }
}
