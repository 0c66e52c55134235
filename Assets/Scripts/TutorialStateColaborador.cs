/*
 * Post-tutorial of three steps: a popup, a tooltip with SeleccionarColaborador and EscogeJuego,
 * and a tooltip waiting for Creatividad. After the first step starts, a second player, when one
 * exists, gets its outlines set through SetTutorialOutline(10f) and is framed by the camera.
 */
using UnityEngine;

public class TutorialStateColaborador : TutorialState {

    public TutorialStateColaborador() {
	}

    public override void Init() {

        base.Init();

        TutorialPopup p0 = new TutorialPopup(1, "tutorial_colab_contratado_1", new TutorialStep.OnStepCompleted(NextStep));
        steps.Add(p0);

        TutorialTooltip tt0 = new TutorialTooltip(2, "", 2, new TutorialStep.OnStepCompleted(NextStep));
        tt0.AddObjective(new TutorialObjective(TutorialState.EObjective.SeleccionarColaborador, 
            "tutorial_task_colab_contratado_1", 10f, "tutorial_reminder_colaborador_contratado_1"));
        tt0.AddObjective(new TutorialObjective(TutorialState.EObjective.EscogeJuego, 
            "tutorial_task_colab_contratado_2", 10f, "tutorial_reminder_colaborador_contratado_2"));
        tt0.AddTitle("tutorial_task_title_colab_contratado");
        steps.Add(tt0);

        tt0 = new TutorialTooltip(2, "tutorial_colab_contratado_2", 1, new TutorialStep.OnStepCompleted(NextStep));
        tt0.AddObjective(new TutorialObjective(TutorialState.EObjective.Creatividad, 
            "", 40f, "tutorial_reminder_colaborador_contratado_3"));
        steps.Add(tt0);

        NextStep();//init first step

        // Skipped when there is only one player; player[1] is the one outlined and framed.
        if(Game.instance.player.Length > 1) {
            PlayerStateManager colabState = Game.instance.player[1];
            
            foreach(OutlineObject outline in colabState.outlines) {
                outline.SetTutorialOutline(10f);
            }

            // Flattening and normalising the camera's forward gives a horizontal offset. For
            // example, (0, -0.6, 0.8) becomes (0, 0, 1), so the target lies 0.5 units past the
            // player along the view direction.
            Vector3 forward = Game.instance.cameras.mainCamera.transform.forward;
            forward.y = 0f;
            Game.instance.cameras.mainCamera.GetComponent<CameraMove>().MoveTowardsNewCenter(
                colabState.transform.position + forward.normalized * 0.5f, 0f, true, -1f, 2f);
        }
    }

}
