/*
 * Runs the first social stats tutorial: an introduction popup, a tooltip with three objectives
 * (AbrirMobil, PerfilAmigo, ChatMobil), a follow-up tooltip waiting on FinChat, and a final popup.
 * The introduction popup's callback is StartNextStepShowMarco rather than NextStep, so leaving
 * that popup also turns on the tutorial's mobile frame.
 */
using UnityEngine;

public class TutorialStateSocial : TutorialState
{
    public TutorialStateSocial() { }

    public override void Init()
    {
        base.Init();

        TutorialPopup step = new TutorialPopup(1, "tutorial_introduction_stats_social1", StartNextStepShowMarco);

        steps.Add(step);

        TutorialTooltip step2 = new TutorialTooltip(2, string.Empty, 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.AbrirMobil, "tutorial_task_social1_001",10, "tutorial_reminder_social1_001"));
        step2.AddObjective(new TutorialObjective(EObjective.PerfilAmigo, "tutorial_task_social1_002",10, "tutorial_reminder_social1_002"));
        step2.AddObjective(new TutorialObjective(EObjective.ChatMobil, "tutorial_task_social1_003",10, "tutorial_reminder_social1_003"));
        step2.AddTitle("tutorial_task_title_stats_social_1");

        steps.Add(step2);

        step2 = new TutorialTooltip(1, "tutorial_information_stats_social1", 1, NextStep);

        step2.AddObjective(new TutorialObjective(EObjective.FinChat, string.Empty, 40, string.Empty));

        steps.Add(step2);

        step = new TutorialPopup(2, "tutorial_final_stats_social1", NextStep);

        steps.Add(step);

        NextStep();
    }

    /// <summary>
    /// Calls NextStep first and then shows marcoMobil. The frame is therefore switched on only when
    /// the introduction popup's callback runs, not during Init.
    /// </summary>
    public void StartNextStepShowMarco()
    {
        NextStep();

        UIController.instance.tutorial.marcoMobil.SetActive(true);
    }
}
