/*
 * A step without objectives whose Activate shows a popup and hands it callback. Complete never
 * finishes a popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialPopup : TutorialStep {
	
	public TutorialPopup(int _id, string _literal, OnStepCompleted _callback){
		id = _id;
		literal = _literal;
		miniObjectives = new Dictionary<TutorialState.EObjective, TutorialObjective>();
        callback = _callback;
    }
	public override void Activate(){
		base.Activate();
		UIController.instance.tutorial.ShowPopup(literalTitle, literal, callback);
	}
}
