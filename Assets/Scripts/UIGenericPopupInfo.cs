/*
 * Help popup for a topic key. The title and description are the Data title prefixed with
 * "info_title_" and "info_desc_". A character render texture is requested for the portrait, which
 * stays hidden until the render callback supplies the texture and its id; Out hides it again and
 * releases that id. Callbacks passed to In or Out are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGenericPopupInfo : UIGenericPopup {

    public enum InfoKeyPoint {
        Shop,
        Creativity,
        Work,
        MiniGame,
        EditorVideo,
        Fridge,
        Closet,
        State,
        ChannelInfo,
        ChannelArchives,
        ChannelPopular,
        Events,
        Exam,
        Course,
        Options,
        InfoPC
    }
    public Text textTitle;
    public Text textDes;
    public RawImage imagePerson;
    public Animator animator;
    /// <summary>
    /// Holds the id from the latest render callback so Out can release it.
    /// </summary>
    int renderTextureId = 0;
	float timeToHide = 0;
	public override void In(delegate_InFinished callback, delegate_Result _callbackResult)
	{
		base.In(null, null);

        animator.Play("in", 0, 0);
	}	
	
	
	public override void Out(delegate_OutFinished callback)
	{
        SoundManager.playSound("people_popup_exit");
        base.Out(null);
        animator.Play("out", 0, 0);
        imagePerson.enabled = false;
        RealtimeCharacterGenerator.Instance.Release(renderTextureId);
	}
	public void OnButtonClose()
	{
		Out(null);
	}
    public void Show(UIGenericPopup.Data _data)
    {
        imagePerson.enabled = false;
        UIController.instance.GetPersonRender(Narrativa.GetOldMeController(), delegate (RenderTexture rt, int id) {
            imagePerson.enabled = true;
            imagePerson.texture = rt;
            renderTextureId = id;
        });
        textTitle.text = "info_title_" + _data.title;
        textDes.text = "info_desc_" + _data.title;
        In(null, null);
    }
    void DelayedOut()
    {
        if (isVisible)
        {
            Out(null);
        }
    }
}
