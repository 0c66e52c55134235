/*
 * Runs the study tutorial: an introduction popup, a titled tooltip for Estudiar, an untitled
 * follow-up for Estudiar2, and a second popup. After the sequence starts, it outlines the first
 * TDoor and moves the camera to its start point, with the same arguments the door-eating and work
 * tutorials use.
 */
using UnityEngine;

public class TutorialStateEstudiar : TutorialState
{
    public TutorialStateEstudiar() { }

    public override void Init()
    {
        base.Init();

        TutorialPopup step = new TutorialPopup(1, "tutorial_introduction_events_study_001", NextStep);

        steps.Add(step);

        TutorialTooltip step2 = new TutorialTooltip(1, "tutorial_task_information_study", 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.Estudiar, string.Empty, 10, "tutorial_reminder_study"));
        step2.AddTitle("tutorial_task_title_study");

        steps.Add(step2);

        step2 = new TutorialTooltip(1, string.Empty, 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.Estudiar2, string.Empty, 40, string.Empty));

        steps.Add(step2);

        // step is reused for a new popup with first argument 2, where the opening popup passes 1.
        // Both stay in steps.
        step = new TutorialPopup(2, "tutorial_introduction_events_study_002", NextStep);

        steps.Add(step);

        NextStep();

        // Expects a TDoor in the object list, since the result is used without a null check.
        TDoor door = (TDoor)Game.instance.tObjects.Find((TObject item) => { return item is TDoor; });

        OutlineObject outline = door.GetComponent<OutlineObject>();

        outline.SetTutorialOutline();

        Game.instance.cameras.mainCamera.GetComponent<CameraMove>().MoveTowardsNewCenter(door.trStart.position, -90, false);
    }
}
