/*
 * Base for popup screens. In shows the object and, when StopsTime is set, records whether the
 * engine was already paused, then pauses it. Out hides the object and clears the controller's
 * active popup. It resumes the engine only if In found it running.
 */
using UnityEngine;

public class UIGenericScreen : MonoBehaviour
{
	public UIController.EPopup parentScreen;
	public bool StopsTime = false;

	delegate_InFinished callbackIn = null;
	delegate_OutFinished callbackOut = null;

    public delegate void delegate_InFinished();
	public delegate void delegate_OutFinished();

    public bool wasTimeStoppedBefore = false;

    public virtual void In(delegate_InFinished callback = null)
    {
		if (gameObject!=null)
			this.gameObject.SetActive(true);

		if (StopsTime)
        {
			wasTimeStoppedBefore = false;
			wasTimeStoppedBefore = Game.instance.GetEngine().game_paused;
			Game.instance.GetEngine().pause();
		}
    }

	public virtual void Out(delegate_OutFinished callback = null)
    {
		if (gameObject!=null)
			this.gameObject.SetActive(false);
        UIController.instance.activePopup = null;
		if (StopsTime && !wasTimeStoppedBefore)
        {
			Game.instance.GetEngine().resume();
		}
	}
	protected virtual void FillData(){

	}

	public virtual void OnDisable()
    {
		// Passing true includes inactive children, so hover effects on hidden sub-objects are
		// cleared too.
		NewHover[] tHovers = GetComponentsInChildren<NewHover>(true);
		foreach (NewHover h in tHovers)
		{
			h.DisableHover();
		}
	}


}
