/*
 * Runs the video creation tutorial, the longest sequence here. It has an introduction popup, a
 * tooltip with two objectives (Estanteria, then EscogeJuego), four single-objective tooltips for
 * Creatividad, MiniJuego, Editar and Publicar, and a closing popup. Each step advances through
 * NextStep. After the sequence starts, the first TCollectionGames in the object list is outlined
 * and the camera moved to its start point. That camera call passes an extra 0.1 argument that the
 * other states' calls leave out.
 */
using UnityEngine;

public class TutorialStateVideo : TutorialState
{
    public TutorialStateVideo() { }

    public override void Init()
    {
        base.Init();

        TutorialPopup step = new TutorialPopup(1, "tutorial_introduction_creation", NextStep);

        step.AddTitle("tutorial_task_title_creation");

        steps.Add(step);

        // step2 is reassigned for each of the five tooltips. Each object is added to steps before
        // the next one replaces it, so all five stay in order.
        TutorialTooltip step2 = new TutorialTooltip(2, "tutorial_information_icon_creation", 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.Estanteria, "tutorial_task_creation_stand",10, "tutorial_reminder_creation_stand"));
        step2.AddObjective(new TutorialObjective(EObjective.EscogeJuego, "tutorial_task_creation_start",10, "tutorial_reminder_creation_start"));
        step2.AddTitle("tutorial_task_title_creation");

        steps.Add(step2);

        step2 = new TutorialTooltip(2, "tutorial_instructions_creativity", 1, NextStep);

        // Creatividad and MiniJuego are passed 15, where the other objectives in this sequence are
        // passed 10.
        step2.AddObjective(new TutorialObjective(EObjective.Creatividad, string.Empty,15, "tutorial_reminder_creation_creativity"));
        step2.AddTitle("tutorial_instructions_creativity_title");

        steps.Add(step2);

        step2 = new TutorialTooltip(2, "tutorial_instructions_gameplay", 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.MiniJuego, string.Empty,15, "tutorial_reminder_creation_gameplay"));
        step2.AddTitle("tutorial_instructions_gameplay_title");

        steps.Add(step2);

        step2 = new TutorialTooltip(2, "tutorial_instructions_edition", 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.Editar, string.Empty,10, "tutorial_reminder_instructions_edition"));
        step2.AddTitle("tutorial_instructions_edition_title");

        steps.Add(step2);

        step2 = new TutorialTooltip(2, "tutorial_instructions_publicar", 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.Publicar, string.Empty, 10, "tutorial_reminder_instructions_publicar"));
        step2.AddTitle("tutorial_instructions_publicar_title");

        steps.Add(step2);

        // The closing popup gets no title, unlike the opening one.
        step = new TutorialPopup(1, "tutorial_instructions_end_video", NextStep);

        steps.Add(step);

        NextStep();

        // Expects a TCollectionGames in the object list. The cast cannot fail on a match, because
        // the predicate tests the same type.
        TCollectionGames collection = (TCollectionGames)Game.instance.tObjects.Find((TObject item) => { return item is TCollectionGames; });

        OutlineObject outline = collection.GetComponent<OutlineObject>();

        outline.SetTutorialOutline();

        Game.instance.cameras.mainCamera.GetComponent<CameraMove>().MoveTowardsNewCenter(collection.trStart.position, 210, false, 0.1f);
    }
}
