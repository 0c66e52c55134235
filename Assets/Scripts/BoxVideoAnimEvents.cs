/*
 * Public hook that calls Disable on the UIGameBoxVideo assigned to box in the inspector.
 */
using UnityEngine;

public class BoxVideoAnimEvents : MonoBehaviour {
    public UIGameBoxVideo box;
    
    public void OnAnimationOutEnded()
    {
        box.Disable();
    }
}
