/*
 * Sets up the eating tutorial: an introduction popup, then a tooltip with two objectives in order,
 * AbreNevera and ComeSandwich. After the sequence starts, it adds three purchased sandwiches
 * through FoodDAO, outlines the first TFreezer and moves the camera to it.
 */
using UnityEngine;

public class TutorialStateComer : TutorialState
{
    public TutorialStateComer() { }

    public override void Init()
    {
        base.Init();

        TutorialPopup step = new TutorialPopup(1, "tutorial_introduction_stats_eat", NextStep);

        steps.Add(step);

        TutorialTooltip step2 = new TutorialTooltip(1, "tutorial_task_eat_001", 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.AbreNevera, string.Empty, 10, "tutorial_reminder_eat_001"));
        step2.AddObjective(new TutorialObjective(EObjective.ComeSandwich, "tutorial_task_eat_002", 10, "tutorial_reminder_eat_002"));
        step2.AddTitle("tutorial_task_title_stats_eat");

        steps.Add(step2);

        NextStep();

        DAO.Food_data food = FoodDAO.GetFood(FoodData.TYPE.SANDWICH);

        FoodDAO.AddPurchaseFood(food, 3);

        // The cast always succeeds on a match, because the predicate tests the same type. The code
        // expects a TFreezer in the list, since the result is used without a null check.
        TFreezer freezer = (TFreezer)Game.instance.tObjects.Find((TObject item) => { return item is TFreezer; });

        OutlineObject outline = freezer.GetComponent<OutlineObject>();

        outline.SetTutorialOutline();

        Game.instance.cameras.mainCamera.GetComponent<CameraMove>().MoveTowardsNewCenter(freezer.trStart.position, -120, false);
    }
}
