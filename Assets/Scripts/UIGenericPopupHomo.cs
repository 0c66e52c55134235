/*
 * Single-button popup with a title, a description and an image that reports true when dismissed,
 * whether by OK or automatically. Show copies the Data's waitTime. In then starts a coroutine that
 * counts that many seconds of unpaused game time before closing; a waitTime of 0 or less disables
 * it. Out plays the exit sound and the out animation.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UIGenericPopupHomo : UIGenericPopup {
    public Image image;
    public Text textTitle;
    public Text textDes;
    public Animator animator;
    float timeToHide = 0;
    Coroutine waitRoutine;
    public override void In(delegate_InFinished callback, delegate_Result _callbackResult)
    {
        base.In(callback, _callbackResult);

        animator.Play("in", 0, 0);

		// Stopping the previous routine first keeps a reopen from leaving two timers running.
		if (waitRoutine != null)
			StopCoroutine(waitRoutine);
		waitRoutine = null;
        if (timeToHide > 0)
			waitRoutine = StartCoroutine(cWaitAndClose(timeToHide));
    }


    public override void Out(delegate_OutFinished callback)
    {
        SoundManager.playSound("people_popup_exit");
		StopCoroutine("cWaitAndClose");
        base.Out(callback);
        animator.Play("out", 0, 0);
    }
    public void OnButtonOk()
    {
        if (callbackResult != null)
            callbackResult(true);
        Out(null);
    }

    public void Show(UIGenericPopup.Data _data)
    {
		textTitle.text = _data.title;
        textDes.text = _data.des;
        image.sprite = _data.sprite;

        timeToHide = _data.waitTime;
        In(null, _data.callbackResult);
    }
    void DelayedOut()
    {
        if (isVisible)
        {
            if (callbackResult != null)
                callbackResult(true);
            Out(null);
        }
    }
	IEnumerator cWaitAndClose(float seconds)
	{
		float t = seconds;
		// Paused frames yield without decrementing t, so only running time counts; e.g. 8 seconds
		// with a 2-second pause closes after about 10.
		while (t >= 0)
		{
			if (Game.instance.GetEngine().game_paused)
			{
				yield return null;	//Nos esperamos al desbloqueo del juego
			}
			else
			{
				t -= Time.deltaTime;
			}
			yield return null;
		}
		// The isVisible guard avoids running the callback again if the popup was closed during the
		// wait.
		if (isVisible)
		{
			if (callbackResult != null)
				callbackResult(true);
			Out(null);
		}

		yield break;
	}
}
