/*
 * Post-tutorial of one popup, shown as soon as Init runs.
 */
using UnityEngine;

public class TutorialStateCine : TutorialState {
	
	public TutorialStateCine(){}
	
	public override void Init(){
		
		base.Init();

		TutorialPopup p0 = new TutorialPopup(1 , "tutorial_events_cine_available", new TutorialStep.OnStepCompleted(NextStep));
		steps.Add(p0);
		NextStep();
	}
}
