/*
 * Enables or disables the Button, the TActionObject click flag and the Dropdown object on its own
 * GameObject according to the tutorial. Everything is enabled when no tutorial runs. Otherwise a
 * control is enabled only when one of workingTutorials is End or is an objective of the current
 * step. TutorialManager calls Checkavailability on every button it collected.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class TutorialButton : MonoBehaviour {

	/// <summary>
	/// An empty list keeps the controls disabled for as long as any tutorial runs.
	/// </summary>
	public List<TutorialState.EObjective> workingTutorials;
	
	private Button button;
	private TActionObject tAction;
	private Dropdown dropdown;

	public void Awake(){
    }

    public void Checkavailability(){
		if(this.gameObject == null) {
			return;
        }
		button = this.gameObject.GetComponent<Button>();
		tAction = this.gameObject.GetComponent<TActionObject>();
		dropdown = this.gameObject.GetComponent<Dropdown>();
		
		if(workingTutorials == null){
			workingTutorials = new List<TutorialState.EObjective>();
        }
		bool active = false;
		if(!Engine.Get().tutorial.istutorialActive) {
			active = true;
        } else {
            foreach(TutorialState.EObjective eo in workingTutorials) {
				if (eo == TutorialState.EObjective.End || Game.instance.GetEngine().tutorial.IsActiveObjective(eo)) {
					active = true;
					break;
                }
            }
        }
		// Components the object lacks are skipped, so a button may carry any mix of the three.
		if(active) {
			if(button != null) {
				button.interactable = true;
			}                 
			if (tAction != null) {
				tAction.canDoClick = true;
			}
			if (dropdown != null) {
				dropdown.gameObject.SetActive(true);
			}
		}else{
			if (button != null) {
				button.interactable = false;
			}
			if (tAction != null) {
				tAction.canDoClick = false;
			}
			if (dropdown != null) {
				dropdown.gameObject.SetActive(false);
			}
		}

    }
}
