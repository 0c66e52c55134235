/*
 * One channel option: Fill shows its localized name and sets up the toggle, and OnClick flips the
 * toggle only when it is interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICCCanalesBox : MonoBehaviour {

    public Text title;
    public Image image;
    public Toggle toggle;

    public void Fill(ChannelDAO.ChannelType channel, bool available, bool initialstate)
    {
        // The locale key is the enum name in lower case, so Gaming gives channel_gaming.
        title.text = LocaleManager.getLiteral("channel_" + channel.ToString().ToLower());

        toggle.interactable = available;
        toggle.isOn = initialstate;
    }

    public void OnClick()
    {
        // Selection is cleared before the interactable check, so a locked box also loses focus.
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);

        if(!toggle.interactable)
        {
            return;
        }
        
        toggle.isOn = !toggle.isOn;
    }
}
