/*
 * Runs the PC repair tutorial in five steps: titled tooltips for Reparar and Reparar2, an untitled
 * tooltip for Reparar3, a titled tooltip for MejorarPC, and a closing popup. Once the sequence
 * starts, it outlines the first TComputer and centres the camera on its start point.
 */
using UnityEngine;

public class TutorialStateReparar : TutorialState
{
    public TutorialStateReparar() { }

    public override void Init()
    {
        base.Init();

        // The first, second and fourth tooltips pass 2 in both numeric arguments, where the
        // untitled third passes 1. The numbers go to TutorialTooltip as they stand.
        TutorialTooltip step = new TutorialTooltip(2, "tutorial_task_repairPC_001", 2, NextStep);

        step.AddObjective(new TutorialObjective(EObjective.Reparar, string.Empty,10, "tutorial_reminder_repairPC_001"));
        step.AddTitle("tutorial_task_title_repairPC_001");

        steps.Add(step);

        step = new TutorialTooltip(2, "tutorial_task_repairPC_002", 2, NextStep);

        step.AddObjective(new TutorialObjective(EObjective.Reparar2, string.Empty,10, "tutorial_reminder_repairPC_002"));
        step.AddTitle("tutorial_task_title_repairPC_002");

        steps.Add(step);

        // Reparar3 is the only objective in these tutorial states given 100; the others get 10, 15
        // or 40.
        step = new TutorialTooltip(1, string.Empty, 1, NextStep);

        step.AddObjective(new TutorialObjective(EObjective.Reparar3, string.Empty, 100, string.Empty));

        steps.Add(step);

        step = new TutorialTooltip(2, "tutorial_task_repairPC_003", 2, NextStep);

        step.AddObjective(new TutorialObjective(EObjective.MejorarPC, string.Empty,10, "tutorial_reminder_repairPC_003"));
        step.AddTitle("tutorial_task_title_repairPC_003");

        steps.Add(step);

        // The closing step is a TutorialPopup, so it needs its own variable rather than reusing
        // the tooltip variable step.
        TutorialPopup step2 = new TutorialPopup(1, "tutorial_end_repairPC", NextStep);

        steps.Add(step2);

        NextStep();

        TComputer computer = (TComputer)Game.instance.tObjects.Find((TObject item) => { return item is TComputer; });

        OutlineObject outline = computer.GetComponent<OutlineObject>();

        outline.SetTutorialOutline();

        Game.instance.cameras.mainCamera.GetComponent<CameraMove>().MoveTowardsNewCenter(computer.trStart.position, 75, false);
    }
}
