/*
 * A step shown as a tooltip: Activate sets up the objectives, then shows the title and text in
 * tooltip slot id-1. tooltipNum is stored alongside.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialTooltip : TutorialStep {
	
	public int tooltipNum;//0,1,2,3,4--posiciones

	public TutorialTooltip(int _id, string _literal, int _tooltipNum, OnStepCompleted _callback){
		id = _id;
		literal = _literal;
		tooltipNum = _tooltipNum;
		miniObjectives = new Dictionary<TutorialState.EObjective, TutorialObjective>();
        callback = _callback;
    }
	
	public override void Activate(){
		base.Activate();
		UIController.instance.tutorial.ShowTooltip(id-1, literalTitle, literal);
	}
}
