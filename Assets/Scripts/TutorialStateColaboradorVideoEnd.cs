/*
 * Builds the tutorial run after a video with a collaborator. Two tooltips, for
 * SeleccionarColaborador and then Publicar, are followed by a closing popup. Once the steps are
 * queued, it outlines the second player entry and moves the camera toward it.
 */
using UnityEngine;

public class TutorialStateColaboradorVideoEnd : TutorialState
{
    public TutorialStateColaboradorVideoEnd() { }

    public override void Init()
    {
        base.Init();

        TutorialTooltip step = new TutorialTooltip(1, "tutorial_colab_contratado_3_1", 1, NextStep);

        step.AddObjective(new TutorialObjective(EObjective.SeleccionarColaborador, string.Empty, 10, "tutorial_reminder_colab_contratado_3_1"));
        step.AddTitle(string.Empty);

        steps.Add(step);

        step = new TutorialTooltip(2, "tutorial_colab_contratado_3_2", 2, NextStep);

        step.AddObjective(new TutorialObjective(EObjective.Publicar, string.Empty, 10, "tutorial_reminder_colab_contratado_3_2"));
        step.AddTitle(string.Empty);

        steps.Add(step);

        TutorialPopup step4 = new TutorialPopup(1, "tutorial_colab_contratado_4", NextStep);

        steps.Add(step4);

        // Called once, only after all three steps are in steps.
        NextStep();

        // Index 1 is read only when the player array has at least two entries. With fewer entries
        // there is no outline and no camera move.
        if (Game.instance.player.Length > 1)
        {
            PlayerStateManager player = Game.instance.player[1];

            foreach (OutlineObject outline in player.outlines)
                outline.SetTutorialOutline(10);

            // Zeroing y and normalizing gives a flat offset 0.5 units long. A forward of (0, -0.6,
            // 0.8) becomes (0, 0, 0.8), then (0, 0, 1), so the target is the player's position
            // plus (0, 0, 0.5).
            Vector3 forward = Game.instance.cameras.mainCamera.transform.forward;
            forward.y = 0.0f;
            Game.instance.cameras.mainCamera.GetComponent<CameraMove>().MoveTowardsNewCenter(player.transform.position + forward.normalized * 0.5f, 0, true, -1, 2);
        }
    }
}
