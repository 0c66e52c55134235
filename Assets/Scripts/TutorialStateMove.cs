/*
 * Opens the tutorial with a welcome popup, then a tooltip with four objectives: rotate, zoom and
 * move the camera, and move the character. After the sequence starts, it calls Eat and Sleep with
 * 100 on the engine's youtuber controller.
 */
using UnityEngine;

public class TutorialStateMove : TutorialState
{
    public TutorialStateMove() { }

    public override void Init()
    {
        base.Init();

        TutorialPopup step = new TutorialPopup(1, "tutorial_bienvenida", NextStep);

        steps.Add(step);

        TutorialTooltip step2 = new TutorialTooltip(1, "tutorial_information_control", 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.RotaCamara,"tutorial_task_cam_rotate", 10, "tutorial_reminder_cam_rotate"));
        step2.AddObjective(new TutorialObjective(EObjective.HazZoom, "tutorial_task_cam_zoom",10, "tutorial_reminder_cam_zoom"));
        step2.AddObjective(new TutorialObjective(EObjective.DesplazaCamara, "tutorial_task_cam_move", 10, "tutorial_reminder_cam_move"));
        step2.AddObjective(new TutorialObjective(EObjective.MuevePersonaje, "tutorial_task_char_move",10, "tutorial_reminder_char_move"));
        step2.AddTitle("tutorial_task_title_controls");

        steps.Add(step2);

        NextStep();

        // The variable is named rival but holds the engine's youtuber. These two calls are the
        // only setup besides the steps; nothing is outlined and the camera is not moved.
        YoutuberController rival = Game.instance.GetEngine().youtuber;
        rival.Eat(100);
        rival.Sleep(100);
    }
}
