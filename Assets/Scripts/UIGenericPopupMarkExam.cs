/*
 * Exam result popup. Show displays the localized mark and a band label with the envelope closed,
 * and ShowMark opens the envelope one second later. A mark of 5 or more counts as a pass, both for
 * the narrative step reported at show time and for the exam objective checked when the envelope
 * opens. It ignores In and Out callbacks and deactivates at once on Out.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGenericPopupMarkExam : UIGenericPopup {

    public Text labelMarktext;
    public Text labelMarkNum;
    public Animator animatorEnvelope;
    int mark = 0;
    public void Show(UIGenericPopup.Data _data)
    {
        mark = _data.mark;
        labelMarkNum.text = LocaleManager.getLiteral("nota_examen_"+mark.ToString());
        animatorEnvelope.Play("idle");
        // Bands: up to 4 fail, 5–6 ok, 7–8 good, 9 and above excellent; e.g. 6 is ok.
        if (mark <= 4)
            labelMarktext.text = LocaleManager.getLiteral("_mark_fail");
        else if (mark <= 6)
            labelMarktext.text = LocaleManager.getLiteral("_mark_ok");
        else if (mark <= 8)
            labelMarktext.text = LocaleManager.getLiteral("_mark_good");
        else
            labelMarktext.text = LocaleManager.getLiteral("_mark_excellent");
        In(null, _data.callbackResult);
        Invoke("ShowMark", 1f);

        Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa1_Examen, mark >= 5, mark);
        
    }
	public override void In(delegate_InFinished callback, delegate_Result _callbackResult)
	{
		base.In(null, null);
	}	
	public override void Out(delegate_OutFinished callback)
	{
        SoundManager.playSound("people_popup_exit");
        // Stops a pending ShowMark so the objective isn't checked after closing.
        CancelInvoke();
        base.Out(null);
        gameObject.SetActive(false);
	}
	public void ButtonClose()
	{
		Out(null);
	}
    void ShowMark()
    {
        animatorEnvelope.Play("Open");
        if(mark >= 5)
        {
            Game.instance.GetEngine().lifeObjectives.CheckObjective("obj_examen");
        }
    }
}
