/*
 * Screen showing the next exam's predicted mark on a slider, along with the weekly and monthly
 * study counts, refilled on every In. With no next exam it closes itself straight away. It derives
 * from UIGenericScreen and runs its callbacks immediately rather than after an animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGenericPopupExam : UIGenericScreen {
    public Slider slider;
    public Text labelWeek;
    public Text labelMonth;
    float valuemin;
    float valuemax;
    float actualvalue;
    protected override void FillData()
    {
        if (ExamDAO.GetNext() == null)
        {
            OnButtonClose();
            return;
        }
        // The mark is truncated to int and divided by 10, so a mark of 7.8 becomes 7 and then 0.7
        // on the slider. valuemin and valuemax are that value ±0.1, clamped to 0–1.
        int media = (int)ExamDAO.GetMark(ExamDAO.GetNext(), true);
        float result = ((float)media) / 10f;
        valuemin = result - 0.1f;
        valuemax = result + 0.1f;
        actualvalue = result;
        valuemax = Mathf.Clamp(valuemax, 0f, 1f);
        valuemin = Mathf.Clamp(valuemin, 0f, 1f);
        slider.value = actualvalue;
        int weeks = (int)((DAOData.Exam)ExamDAO.GetNext()).Times_study_week;
        int months = (int)((DAOData.Exam)ExamDAO.GetNext()).Times_study_month;
        labelWeek.text = weeks.ToString();
        labelMonth.text = months.ToString();
    }
    public override void In(delegate_InFinished callback = null)
    {


        // base.In runs before FillData, and the caller's callback still runs even if FillData
        // closed the screen.
        base.In(null);
        FillData();
        if (callback != null)
            callback();
    }
    public override void Out(delegate_OutFinished callback = null)
    {
        base.Out(null);
        if (callback != null)
            callback();
    }
    public void OnButtonClose()
    {
        Out(null);
    }
    public void ButtonOpenHelp()
    {
        UIController.instance.ShowGenericPopupInfo(UIGenericPopupInfo.InfoKeyPoint.Exam);
    }
}
