/*
 * Public hook that finds the nearest UIGameBoxAction on this object or its parents and disables
 * it.
 */
using UnityEngine;

public class BoxActionAnimEvents : MonoBehaviour {

    public void EventOutEnd()
    {
        GetComponentInParent<UIGameBoxAction>().Disable();
    }
}
