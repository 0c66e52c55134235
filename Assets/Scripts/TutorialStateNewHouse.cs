/*
 * Runs the houses tutorial: a tooltip for AbreHouse followed by an information popup. After the
 * sequence starts, it outlines the first TDoor and moves the camera to its start point.
 */
using UnityEngine;

public class TutorialStateNewHouse : TutorialState
{
    public TutorialStateNewHouse() { }

    public override void Init()
    {
        base.Init();

        TutorialTooltip step = new TutorialTooltip(1, "tutorial_task_houses", 1, NextStep);

        // The tooltip text and the objective text share one key.
        step.AddObjective(new TutorialObjective(EObjective.AbreHouse, "tutorial_task_houses",10, "tutorial_reminder_houses"));
        step.AddTitle("tutorial_task_title_houses");

        steps.Add(step);

        TutorialPopup step2 = new TutorialPopup(1, "tutorial_information_houses_001", NextStep);

        steps.Add(step2);

        NextStep();

        // Expects a TDoor in the object list, since the result is used without a null check.
        TDoor door = (TDoor)Game.instance.tObjects.Find((TObject item) => { return item is TDoor; });

        OutlineObject outline = door.GetComponent<OutlineObject>();

        outline.SetTutorialOutline();

        Game.instance.cameras.mainCamera.GetComponent<CameraMove>().MoveTowardsNewCenter(door.trStart.position, -90, false);
    }
}
