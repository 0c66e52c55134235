/*
 * Shows a rival with a live character render. Show hides the image until UIController supplies a
 * render texture, then fills the title and description, and hides the title's parent when the
 * title is empty. Out plays the exit sound and animation, releases the render by the id it
 * received, and then reports true through callbackResult.
 */
using UnityEngine;
using UnityEngine.UI;
using DAO;

public class UIGenericPopupRival : UIGenericPopup
{
    public Text textTitle;
    public Text textDes;
    public RawImage imagePerson;
    public Animator animator;

    YoutuberController yc;
    public int renderTextureId;
    float timeToHide;

    public void Show(UIGenericPopup.Data _data)
    {
        imagePerson.enabled = false;
        yc = _data.youtuber;

        UIController.instance.GetPersonRender(yc, delegate (RenderTexture rt, int id) {
            imagePerson.enabled = true;
            imagePerson.texture = rt;
            renderTextureId = id;
        });

        textTitle.text = _data.title;
        textDes.text = _data.des;

        callbackResult = _data.callbackResult;

        if (string.IsNullOrEmpty(_data.title)) {
            textTitle.transform.parent.gameObject.SetActive(false);
        } else {
            textTitle.transform.parent.gameObject.SetActive(true);
        }

        In(null, callbackResult);
    }

   

    public override void In(delegate_InFinished callback, delegate_Result _callbackResult)
    {
        // Passes the callbackResult field that Show set, rather than the parameter.
        base.In(null, callbackResult);

        animator.Play("in", 0, 0);
    }

    public override void Out(delegate_OutFinished callback)
    {
        SoundManager.playSound("people_popup_exit");
        base.Out(callback);

        animator.Play("out", 0, 0);

        imagePerson.enabled = false;
        // The id is the one stored by the render callback in Show.
        RealtimeCharacterGenerator.Instance.Release(renderTextureId);

        if (callbackResult != null) callbackResult(true);
    }

    public void OnButtonClose()
    {
        Out(null);
    }

    void DelayedOut()
    {
        if (isVisible)
        {
            Out(null);
        }
    }
}
