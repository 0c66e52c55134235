/*
 * Two-button market offer. Show copies from Data a title, upper and lower texts, a main image, a
 * market image and a custom OK label. OK reports true and Cancel reports false through the result
 * callback before closing. With a positive exitTime the popup cancels itself after that many
 * seconds if still visible, using the same timer pattern as UIGenericPopupBi.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGenericPopupMarketBi : UIGenericPopup {
    public Text labelButtonOk;
    public Image image;
    public Image imageMarket;
    public Text textTitle;
    public Text textDes;
    public Text textDesDown;
    public float exitTime = 15;
    public Animator animator;
    float timeToHide = 0;
    public override void In(delegate_InFinished callback, delegate_Result _callbackResult)
    {
        base.In(callback, _callbackResult);

        animator.Play("in", 0, 0);

        if (exitTime > 0)
        {
            // Cancelling first restarts the countdown when In runs again while one is still
            // pending.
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
        textDesDown.text = _data.des2;
        imageMarket.sprite = _data.spriteMarket;
        image.sprite = _data.sprite;
        labelButtonOk.text = _data.buttonOkText;
        In(null, _data.callbackResult);
    }
    void DelayedOut()
    {
        if (isVisible)
            OnButtonCancel();
    }
}
