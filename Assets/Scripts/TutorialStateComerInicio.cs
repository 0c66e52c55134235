/*
 * Sets up the door-eating tutorial: an introduction popup, a titled tooltip for ComePuerta1, then
 * an untitled follow-up tooltip for ComePuerta2. After the sequence starts, the first TDoor in the
 * object list is outlined and the camera moves to its start point.
 */
using UnityEngine;

public class TutorialStateComerInicio : TutorialState
{
    public TutorialStateComerInicio() { }

    public override void Init()
    {
        base.Init();

        TutorialPopup step = new TutorialPopup(1, "tutorial_introduction_stats_eat_door", NextStep);

        steps.Add(step);

        TutorialTooltip step2 = new TutorialTooltip(1, "tutorial_task_eat_door", 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.ComePuerta1, string.Empty, 10, "tutorial_reminder_eat_door_001"));
        step2.AddTitle("tutorial_task_title_stats_eat_door");

        steps.Add(step2);

        // step2 now refers to a new tooltip with no text key or title. The first tooltip stays in
        // steps unchanged.
        step2 = new TutorialTooltip(1, string.Empty, 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.ComePuerta2, string.Empty, 40, string.Empty));

        steps.Add(step2);

        NextStep();

        // Expects a TDoor to exist, since Find's result is cast and dereferenced without a check.
        TDoor door = (TDoor)Game.instance.tObjects.Find((TObject item) => { return item is TDoor; });

        OutlineObject outline = door.GetComponent<OutlineObject>();

        outline.SetTutorialOutline();

        Game.instance.cameras.mainCamera.GetComponent<CameraMove>().MoveTowardsNewCenter(door.trStart.position, -90, false);
    }
}
