/*
 * Builds the door's radial menu from tutorial, narrative, house and exam state, and turns the
 * choice into player orders or screens. Study queues an OA_Job order carrying a generated study
 * work, job opens the Work popup through ShowJobs, and the remaining ids go to the exam, eat and
 * house info actions. Ids 0, 1, 2, 4 and 5 are used, and each branch in the handler checks for the
 * id given when its item was added.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using OrderActions;

public class TDoor : TActionObject
{
  [Header("Door")]
  public Transform trEndPosition;
  public Transform trStartOuter;

  private List<string> actions;
  private Vector3 world;

  public override void Start()
  {
    base.Start();

    literalName = LocaleManager.getLiteral("door");
  }

  public override void ClickedObject(Vector3 world)
  {
    if (!Engine.Get().IsSelectedYoutuberInteractable())
      return;

    base.ClickedObject(world);

    if (!canDoClick)
      return;

    // Multiplier for study length: a StudyTime perk of 0.2 gives 1.2, which the menu callback
    // below captures.
    float powerUp = 1 + Engine.Get().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.StudyTime);

    this.world = world;

    actions = new List<string>();

    bool[] enabled = new bool[3];
    List<UICircularMenu.MenuData> items = new List<UICircularMenu.MenuData>();

    float current_time = Engine.Get().current_day % 1;

    // Each gated item follows one pattern: it is shown when the tutorial is off, or during the
    // tutorial only while its own objective is active. Study, exam and eat are also limited to
    // house 0.
    if (!Engine.Get().tutorial.istutorialActive || Engine.Get().tutorial.IsActiveObjective(TutorialState.EObjective.Estudiar))
      if (Engine.Get().current_house == 0)
        items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("OA_Study"), 0, true));
    
    // The job entry also needs the Casa1_Trabajar narrative step, and the house entry needs
    // Casa1_Cambiar.
    if(Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa1_Trabajar))
      if (!Engine.Get().tutorial.istutorialActive || Engine.Get().tutorial.IsActiveObjective(TutorialState.EObjective.Trabajar))
        items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("OA_Job"), 1, true));

    if (!Engine.Get().tutorial.istutorialActive && Engine.Get().current_house == 0 && Game.instance.player[0].canGoToExam)
      items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_go_exam"), 2, true));

    if (!Engine.Get().tutorial.istutorialActive || Engine.Get().tutorial.IsActiveObjective(TutorialState.EObjective.ComePuerta1))
      if (Engine.Get().current_house == 0)
        items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("OA_Eat"), 4));

    if (!Engine.Get().tutorial.istutorialActive || Engine.Get().tutorial.IsActiveObjective(TutorialState.EObjective.AbreHouse))
      if (Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa1_Cambiar))
        items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_info_house_title"), 5));

    UISpawner.CreateMenu(world, items.ToArray(), (index) =>
    {
      NotClickedObject();

      //Study
      if (index == 0)
      {
        OrderQueue studyOrder = new OrderQueue(EOrderActions.OA_Job, Game.instance.player[0], this);
        studyOrder.jobData = new OrderQueue.JobData();
        // Study length is 5 * powerUp divided by 24: with powerUp 1.2 this is 6 / 24 = 0.25, and
        // during the tutorial it is divided by 5 again to 0.05.
        studyOrder.jobData.remaining = (5 * powerUp) / 24f;

        if (Engine.Get().tutorial.istutorialActive)
          studyOrder.jobData.remaining /= 5;

        // The same 5 * powerUp value is passed into the work data alongside the -50 value.
        studyOrder.jobData.work = new WorkData.Work("OA_Study", 0f, -50f, 5 * powerUp, 0, string.Empty);
        Game.instance.player[0].EnqueueAction(studyOrder);
        Engine.Get().tutorial.CompleteObjective(TutorialState.EObjective.Estudiar);
        OutlineObject outlineObject  = GetComponent<OutlineObject>();
        outlineObject.DisableTutorialOutline();
      }

      // Show trabajos      
      if (index == 1)
      {
        Engine.Get().tutorial.CompleteObjective(TutorialState.EObjective.Trabajar);
        ShowJobs();
        OutlineObject outlineObject = GetComponent<OutlineObject>();
        outlineObject.DisableTutorialOutline();
      }

      //Exam
      if (index == 2)
      {
        OrderQueue examOrder = new OrderQueue(EOrderActions.OA_GoExam, Game.instance.player[0], this);
        Game.instance.player[0].EnqueueAction(examOrder);
      }

      if (index == 4)
      {
        Engine.Get().tutorial.CompleteObjective(TutorialState.EObjective.ComePuerta1);
        Engine.Get().tutorial.CancelPostTutorial(TutorialManager.PostTutorial.ComerInicio);
        Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Eat, Game.instance.player[0], this));
      }

      if (index == 5)
      {
        Engine.Get().tutorial.CompleteObjective(TutorialState.EObjective.AbreHouse);
        UIController.instance.ShowScreen(UIController.EPopup.InfoHouse);
        // Also hides the tutorial home frame once the house info screen is open.
        UIController.instance.tutorial.marcoHome.SetActive(false);
        
        OutlineObject outlineObject = GetComponent<OutlineObject>();
        outlineObject.DisableTutorialOutline();
        
      }

    }, this);
  }

  private void ShowJobs()
  {
    // The clicked door is published through a static field before the Work popup is shown.
    UIWork.lastSelectedDoor = this;
    UIController.instance.ShowScreen(UIController.EPopup.Work);
  }

  public override void Update()
  {
    base.Update();
  }
}
