/*
 * Base for one tutorial step that holds its objectives by id. Complete marks an objective done and
 * updates the UI. Once every objective is done, it returns true and fires callback at most once,
 * two seconds later while a TutorialStateMove runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialStep{

	public int id;//sirve para collocar correctamente las casillaz
	public string literal;//generic description
	public string literalTitle;
	public Dictionary<TutorialState.EObjective, TutorialObjective> miniObjectives;

    public delegate void OnStepCompleted();
    public OnStepCompleted callback;
    private bool _is_callbackCalled = false;

    public void AddObjective(TutorialObjective to){
		// Dictionary.Add throws if the same objective id is added twice to one step.
		miniObjectives.Add(to.id, to);
	}
	public void AddTitle(string title) {
		literalTitle = title;
    }
	public bool Complete(TutorialState.EObjective id){
		// Popups never complete through objectives.
		if(this is TutorialPopup){
			return false;
        }
		// A null or empty objective set counts as finished: any id returns true and fires the
		// callback.
		if(miniObjectives != null){
			if(miniObjectives.Count > 0){
				if(miniObjectives.ContainsKey(id)){
					if(!miniObjectives[id].completed){
						miniObjectives[id].completed = true;
                        UIController.instance.tutorial.CompleteObjective(id);
						UIController.instance.tutorial.HideHint();
                        Engine.Get().tutorial.UpdateReferencesState();
                    }
                }
				foreach(TutorialObjective to in miniObjectives.Values){
					if(!to.completed){
						return false;
                    }
                }
            }
        }

        if(callback != null && !_is_callbackCalled) {
            if(Engine.Get().tutorial.actualTutorial is TutorialStateMove) {
                Game.instance.StartCoroutine(FireCallbackDelayed(2f));
            } else {
                callback();
            }
        }
        // Set even when callback is null, so later calls return true without firing anything.
        _is_callbackCalled = true;

		return true;
    }
	
	public virtual void Activate(){
        Engine.Get().tutorial.UpdateReferencesState();
		// Objective slots use id-1, so an id of 1 means slot 0.
		UIController.instance.tutorial.InitObjectives(id-1, miniObjectives);
		UIController.instance.tutorial.HideHint();
	}
	
	public void ShowHint(){
		foreach(TutorialObjective to in miniObjectives.Values){
			if(!to.completed){
				UIController.instance.tutorial.ShowHint(to.hintLiteral);
				break;
            }
        }
    }

    public IEnumerator FireCallbackDelayed(float time) {
        yield return new WaitForSeconds(time);
        callback();
        yield return null;
    }

}
