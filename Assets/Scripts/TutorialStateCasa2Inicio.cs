/*
 * Post-tutorial stored under Casa2Inicio. It runs two popups, a tooltip with AbreNevera and
 * ComeSandwich, one with AbreTiendaComida, one with CierraTienda and a closing popup. Init shows
 * the first popup at once, then adds sandwiches, outlines the freezer and moves the camera toward
 * it.
 */
using UnityEngine;

public class TutorialStateCasa2Inicio : TutorialState {
	
	public TutorialStateCasa2Inicio(){}
	
	public override void Init(){
		
		base.Init();

		TutorialPopup p0 = new TutorialPopup(1 , "tutorial_introduction_casa2", new TutorialStep.OnStepCompleted(NextStep));
		steps.Add(p0);

		p0 = new TutorialPopup(1 , "tutorial_introduction_stats_eat", new TutorialStep.OnStepCompleted(NextStep));
		steps.Add(p0);

		TutorialTooltip tt0 = new TutorialTooltip(1, "", 1, new TutorialStep.OnStepCompleted(NextStep));
		tt0.AddObjective(new TutorialObjective(TutorialState.EObjective.AbreNevera, "tutorial_task_eat_001", 10f, "tutorial_reminder_eat_001"));
		tt0.AddObjective(new TutorialObjective(TutorialState.EObjective.ComeSandwich, "tutorial_task_eat_002", 10f, "tutorial_reminder_eat_002"));
		tt0.AddTitle("tutorial_task_title_stats_eat");
		steps.Add(tt0);

		tt0 = new TutorialTooltip(1, "tutorial_task_buy_food", 1, new TutorialStep.OnStepCompleted(NextStep));
		tt0.AddObjective(new TutorialObjective(TutorialState.EObjective.AbreTiendaComida, "", 10f, "tutorial_reminder_buy_food"));
		tt0.AddTitle("tutorial_task_title_stats_eat");
		steps.Add(tt0);

		tt0 = new TutorialTooltip(1, "", 1, new TutorialStep.OnStepCompleted(NextStep));
		tt0.AddObjective(new TutorialObjective(TutorialState.EObjective.CierraTienda, "", 40f, ""));
		steps.Add(tt0);

		p0 = new TutorialPopup(1 , "tutorial_introduction_courses_001", new TutorialStep.OnStepCompleted(NextStep));
		steps.Add(p0);

		NextStep();//init first step

		// Runs on every Init of this state, after the first popup is already active.
		DAO.Food_data data = FoodDAO.GetFood(FoodData.TYPE.SANDWICH);
		FoodDAO.AddPurchaseFood(data, 3);//3 sandwich free

        // Needs a TFreezer in Game.instance.tObjects. Its outline is set with -1, and the camera
        // heads to its trStart position.
        TFreezer freezer = (TFreezer)Game.instance.tObjects.Find(item => item is TFreezer);
		OutlineObject freezerOutline = freezer.GetComponent<OutlineObject>();
		freezerOutline.SetTutorialOutline(-1f);

		Game.instance.cameras.mainCamera.GetComponent<CameraMove>().MoveTowardsNewCenter (freezer.trStart.position, 75f, false, 0.5f, 0.7f);
    }
	/// <summary>
	/// base.OnCompleted runs first, so the manager has ended the post-tutorial before the first
	/// TShelvesBooks loses its outline.
	/// </summary>
	public override void OnCompleted (){
        base.OnCompleted ();
		TShelvesBooks tsb = (TShelvesBooks) Game.instance.tObjects.Find(item => item is TShelvesBooks);
		OutlineObject tsbOutline = tsb.GetComponent<OutlineObject>();
		tsbOutline.DisableTutorialOutline();
	}
}
