/*
 * Single-button market popup showing a title, two texts and two images. In starts a string-named
 * coroutine that waits 8 seconds of unpaused game time and then closes the popup without calling
 * the result callback. OK reports true before closing. Out plays the exit sound and the out
 * animation.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UIGenericPopupMarketHomo : UIGenericPopup {
    public Image image;
    public Image imageMarket;
    public Text textTitle;
    public Text textDesUp;
    public Text textDeDown;
    public Animator animator;
    float timeToHide = 0;
    public override void In(delegate_InFinished callback, delegate_Result _callbackResult)
    {
        base.In(callback, _callbackResult);

        animator.Play("in", 0, 0);

        // Start and stop both use the name, so this restarts the 8-second countdown instead of
        // running two.
        StopCoroutine("cWaitAndClose");
        StartCoroutine("cWaitAndClose", 8f);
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
        textDesUp.text = _data.des;
        textDeDown.text = _data.des2;
        image.sprite = _data.sprite;
        imageMarket.sprite = _data.spriteMarket;

        In(null, _data.callbackResult);
    }
    void DelayedOut()
    {
        if (isVisible)
        {
            Out(null);
        }
    }
    IEnumerator cWaitAndClose(float seconds)
    {
        float t = seconds;

        // Paused frames yield without decrementing t, so the countdown only advances while the
        // game is unpaused.
        while (t >= 0)
        {
            if (Game.instance.GetEngine().game_paused)
            {
                yield return null;  //Nos esperamos al desbloqueo del juego
            }
            else
            {
                t -= Time.deltaTime;
            }
            yield return null;
        }

        // Closes only if nothing else closed the popup during the wait.
        if (isVisible)
        {

            Out(null);
        }

        yield break;
    }
}
