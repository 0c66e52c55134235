/*
 * Receives animation events and forwards them to the linked BoxPresent, or hides its own object.
 */
using UnityEngine;

public class BoxAnimationEventReciever : MonoBehaviour
{
    public BoxPresent box;

    public void EventOnShowItem()
    {
        box.ShowItem();
    }

    public void EventHide()
    {
        this.gameObject.SetActive(false);
    }
    public void EventShowFXOpen()
    {
        this.box.fxOpenBox.SetActive(true);
    }
}
