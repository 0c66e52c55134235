/*
 * Runs the decoration store tutorial: an introduction popup, a tooltip whose objectives are
 * AbreTienda and then DecoracionSelecionar, and a closing popup. The first TComputer in the object
 * list is then outlined and the camera centred on its start point.
 */
using UnityEngine;

public class TutorialStateDecoracion : TutorialState
{
    public TutorialStateDecoracion() { }

    public override void Init()
    {
        base.Init();

        TutorialPopup step = new TutorialPopup(1, "tutorial_introduction_store_decoration", NextStep);

        steps.Add(step);

        // The tooltip's own text key is empty, so its wording comes from the two objective texts
        // and the title.
        TutorialTooltip step2 = new TutorialTooltip(1, string.Empty, 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.AbreTienda, "tutorial_task_store_deco_001",10, "tutorial_reminder_store_icon"));
        step2.AddObjective(new TutorialObjective(EObjective.DecoracionSelecionar, "tutorial_task_store_deco_002",10, "tutorial_reminder_store_deco"));
        step2.AddTitle("tutorial_task_title_store");

        steps.Add(step2);

        // step now refers to a new popup. The opening popup stays as the first entry in steps.
        step = new TutorialPopup(2, "tutorial_end_store_deco", NextStep);

        steps.Add(step);

        NextStep();

        TComputer computer = (TComputer)Game.instance.tObjects.Find((TObject item) => { return item is TComputer; });

        OutlineObject outline = computer.GetComponent<OutlineObject>();

        outline.SetTutorialOutline();

        Game.instance.cameras.mainCamera.GetComponent<CameraMove>().MoveTowardsNewCenter(computer.trStart.position, 75, false);
    }
}
