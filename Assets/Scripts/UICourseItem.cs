/*
 * Fills one course card: title, star level with its label, duration, price, up to three attribute
 * badges and the start button. SetData also stores the course id and a callback. ButtonClick
 * forwards the id to that callback only while no collaborator is taking a course, so SetData has
 * to run before a click can do anything.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UICourseItem : MonoBehaviour {

    public Image imageIcon;
    public Text[] textHovers;
    public Text labelTitle;
    public Text labelDuration;
    public Image[] imageAttributes;
    public Text[] labelAttributes;
    public Text labelPrice;
    public Button buttonStartCourse;
    public Text buttonLabel;
    public GameObject[] stars;
    public Text labelStars;
    public Image[] BgAttributes;
    public Color32[] colorAttributes;

    /// <summary>
    /// Course id, passed back through the callback on click.
    /// </summary>
    private int id;

    public void SetData(
        string title, 
        int level, 
        int duration, 
        string priceText, 
        UICorusesScreen.AttributeCourse[] attributes, 
        string buttonText, 
        bool buttonInteractable,
        int _id,
        OnButtonClick _callback)
    {
        id = _id;
        callback = _callback;

        labelTitle.text = title;
        // A level of 0 is shown as 1, so at least one star is visible.
        if(level == 0) {
            level = 1;
        }
        // Shows the first level stars and hides the rest; for example, level 2 with three stars
        // shows two.
        for(int i=0; i<stars.Length; i++) {
            if(i < level) {
                stars[i].SetActive(true);
            } else {
                stars[i].SetActive(false);
            }
        }
        // Only levels 1 to 3 set the star label; any other level leaves the previous text.
        if(level == 1) {
            labelStars.text = LocaleManager.getLiteral("_course_basic");
        }
        if(level == 2) {
            labelStars.text = LocaleManager.getLiteral("_course_med");
        }
        if(level == 3) {
            labelStars.text = LocaleManager.getLiteral("_course_adv");
        }
        // The duration replaces the "n" placeholder in the localized text.
        labelDuration.text = LocaleManager.getLiteral("_duration_days_n", "n", duration.ToString());
        labelPrice.text = priceText;

        // Attributes past the third are ignored. For each used slot, bgColor is an index into
        // colorAttributes.
        Sprite sp1 = null;
        int value1 = 0;
        if(attributes.Length > 0) {
            sp1 = attributes[0].sprite;
            value1 = attributes[0].num;
            textHovers[0].text = attributes[0].hoverString;
            BgAttributes[0].color = colorAttributes[attributes[0].bgColor];
        }

        Sprite sp2 = null;
        int value2 = 0;
        if(attributes.Length > 1) {
            sp2 = attributes[1].sprite;
            value2 = attributes[1].num;
            textHovers[1].text = attributes[1].hoverString;
            BgAttributes[1].color = colorAttributes[attributes[1].bgColor];
        }

        Sprite sp3 = null;
        int value3 = 0;
        if(attributes.Length > 2) {
            sp3 = attributes[2].sprite;
            value3 = attributes[2].num;
            textHovers[2].text = attributes[2].hoverString;
            BgAttributes[2].color = colorAttributes[attributes[2].bgColor];
        }

        // A slot shows its number and background only when it has a sprite; a missing attribute or
        // a null sprite clears the number and hides the background.
        if(sp1 != null) {
            labelAttributes[0].text = value1.ToString();
        } else {
            labelAttributes[0].text = string.Empty;
        }
        imageAttributes[0].sprite = sp1;
        if(imageAttributes[0].sprite == null) {
            BgAttributes[0].gameObject.SetActive(false);
        } else {
            BgAttributes[0].gameObject.SetActive(true);
        }

        if(sp2 != null) {
            labelAttributes[1].text = value2.ToString();
        } else {
            labelAttributes[1].text = string.Empty;
        }
        imageAttributes[1].sprite = sp2;
        if(imageAttributes[1].sprite == null) {
            BgAttributes[1].gameObject.SetActive(false);
        } else {
            BgAttributes[1].gameObject.SetActive(true);
        }

        if(sp3 != null) {
            labelAttributes[2].text = value3.ToString();
        } else {
            labelAttributes[2].text = string.Empty;
        }
        imageAttributes[2].sprite = sp3;
        if(imageAttributes[2].sprite == null) {
            BgAttributes[2].gameObject.SetActive(false);
        } else {
            BgAttributes[2].gameObject.SetActive(true);
        }

        buttonLabel.text = buttonText;
        buttonStartCourse.interactable = buttonInteractable;
    }

    public delegate void OnButtonClick(int id);
    private OnButtonClick callback;

    /// <summary>
    /// Looks for any collaborator whose action is Coursing. If one is found, the click is ignored.
    /// Otherwise the stored callback gets the id, and a null callback makes the click do nothing.
    /// </summary>
    public void ButtonClick() {
        List<YoutuberController> listYoutubers = Engine.Get().collaborators.Get();
        YoutuberController y = listYoutubers.Find(delegate(YoutuberController yc){
            return yc.action == YoutuberController.YoutuberAction.Coursing;
        });
        bool isCursando = y != null;
        if(!isCursando) {
            if(callback != null) {
                callback(id);
            }
        }
    }

    public void RemovePrice() {
    }
}
