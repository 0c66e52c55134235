/*
 * Data for one objective: its id, task text key, hint delay in seconds and hint text.
 * TutorialStep.Complete sets completed.
 */
using UnityEngine;

public class TutorialObjective {
	
	public TutorialState.EObjective id;
	public string literal;//description or "progress bar"?
	
	public float hintTime;
	public string hintLiteral;

    public bool completed;

    public TutorialObjective(TutorialState.EObjective _id, string _literal, float _hintTime, string _hintLiteral){
		id = _id;
		literal = _literal;
		hintTime = _hintTime;
		hintLiteral = _hintLiteral;
    }

}
