/*
 * Two-button popup showing a title, a description and an optional sprite. OK reports true and
 * Cancel reports false through the stored result callback, then the popup closes. If exitTime is
 * positive, In schedules DelayedOut, which acts as Cancel when the popup is still visible, and Out
 * cancels that timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGenericPopupBi : UIGenericPopup {
    public Image image;
    public Text textTitle;
    public Text textDes;
    /// <summary>
    /// Seconds before the popup cancels itself; 0 or less disables the timer.
    /// </summary>
    public float exitTime = 15;
    public Animator animator;
    float timeToHide = 0;
    public override void In(delegate_InFinished callback, delegate_Result _callbackResult)
    {
        base.In(callback, _callbackResult);

        animator.Play("in", 0, 0);

        if (exitTime > 0)
        {
            CancelInvoke("DelayedOut");
            Invoke("DelayedOut", exitTime);
        }
    }


    public override void Out(delegate_OutFinished callback)
    {
        SoundManager.playSound("people_popup_exit");
        if (exitTime > 0)
            CancelInvoke("DelayedOut");
        base.Out(callback);
        animator.Play("out", 0, 0);
    }
    public void OnButtonOk()
    {
        if (callbackResult != null)
            callbackResult(true);
        Out(null);
    }
    public void OnButtonCancel()
    {
        if (callbackResult != null)
            callbackResult(false);
        Out(null);
    }


    public void Show(UIGenericPopup.Data _data)
    {
        textTitle.text = _data.title;
        textDes.text = _data.des;
        // A null sprite keeps whatever image was shown before.
        if (_data.sprite != null)
           image.sprite = _data.sprite;
        In(null, _data.callbackResult);
    }
    void DelayedOut()
    {
        if (isVisible)
           OnButtonCancel();
    }
}
