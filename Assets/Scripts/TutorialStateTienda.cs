/*
 * Runs the store tutorial in five steps: an introduction popup, a tooltip for AbreTienda, a second
 * popup, a tooltip waiting on CierraTienda, and an ending popup. The first TComputer is outlined
 * and the camera centred on its start point.
 */
using UnityEngine;

public class TutorialStateTienda : TutorialState
{
    public TutorialStateTienda() { }

    public override void Init()
    {
        base.Init();

        TutorialPopup step = new TutorialPopup(1, "tutorial_introduction_store", NextStep);

        steps.Add(step);

        TutorialTooltip step2 = new TutorialTooltip(1, "tutorial_task_store_icon", 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.AbreTienda, string.Empty, 10, "tutorial_reminder_store_icon"));
        step2.AddTitle("tutorial_task_title_store");

        steps.Add(step2);

        step = new TutorialPopup(1, "tutorial_introduction_store_2", NextStep);

        steps.Add(step);

        step2 = new TutorialTooltip(1, string.Empty, 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.CierraTienda, string.Empty, 40, string.Empty));

        steps.Add(step2);

        step = new TutorialPopup(1, "tutorial_ending", NextStep);

        steps.Add(step);

        // Unlike the other states here, the outline and camera move come before NextStep. The
        // steps list is already complete at this point either way. A TComputer is expected in the
        // object list.
        TComputer computer = (TComputer)Game.instance.tObjects.Find((TObject item) => { return item is TComputer; });

        OutlineObject outline = computer.GetComponent<OutlineObject>();

        outline.SetTutorialOutline();

        Game.instance.cameras.mainCamera.GetComponent<CameraMove>().MoveTowardsNewCenter(computer.trStart.position, 75, false);

        NextStep();
    }
}
