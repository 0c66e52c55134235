/*
 * Fills one chart bar with a video's value as a fraction of the maximum, formats its label by data
 * type, and opens that video's details when clicked.
 */
using DAO;
using UnityEngine;
using UnityEngine.UI;

public class UIGraphicBar : MonoBehaviour
{
    public Text videoTitle;
    public Text videoData;
    public Image bar;
    Video video;

    public void FillBar(float _value, float _max, DAO.Video _video, int data_type)
    {
        video = _video;
        bar.fillAmount = _value / _max;
        videoTitle.text = video.Title;

        // 1 formats a plain count, 2 money, 3 a percentage truncated to int; any other type leaves
        // the label unchanged.
        if (data_type == 1)
        {
            videoData.text = LocaleManager.formatNumber(_value, 0);
        } else if (data_type == 2)
        {
            videoData.text = LocaleManager.formatMoney(_value);
        } else if (data_type == 3)
        {
            videoData.text = (int)_value + "%";
        }

        (GetComponent<Button>()).interactable = true;
    }

    public void OnVideoDetailsClick()
    {
        // The active popup is closed before the detail view opens.
        UIController.instance.activePopup.Out(null);

        UIController.instance.ShowVideoDetail(video);
    }
}
