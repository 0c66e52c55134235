using UnityEngine;

/// <summary>
/// Tracks one active camera on top of the main camera, plus the previous one so it can be switched
/// back to.
/// </summary>
public class CameraControllers : MonoBehaviour
{
    public Camera mainCamera;
    public Camera closetCamera;

    public Camera PreviousCamera;
    public Camera ActiveCamera;

    /// <summary>
    /// Replace the Active camera to new one
    /// </summary>
    /// <param name="cam">New camera to use</param>
    public void SetCamera(Camera cam)
    {
        SetCamera(cam, true);
    }

    /// <summary>
    /// Replace Active camera to the new one and remembers the active one for rollback
    /// </summary>
    /// <param name="cam">New camera to use</param>
    /// <param name="SetPrev">Remember active camera for future rollback</param>
    public void SetCamera(Camera cam, bool SetPrev)
    {
        if (ActiveCamera != null) {

            // Setting the camera that is already active does nothing, so PreviousCamera is left
            // unchanged.
            if(ActiveCamera == cam)
            {
                return;
            }

            ActiveCamera.gameObject.SetActive(false);
            if (SetPrev)
            {
                PreviousCamera = ActiveCamera;
            }
        }
        else
        {
            if (SetPrev)
            {
                // With no active camera the main camera was the one showing, so it becomes the
                // previous camera.
                PreviousCamera = mainCamera;
            }
        }

        // The main camera is always switched off, even when cam is the main camera itself.
        mainCamera.gameObject.SetActive(false);
        ActiveCamera = cam;
        ActiveCamera.gameObject.SetActive(true);

    }

    /// <summary>
    /// Replace the Active camera to main camera
    /// </summary>
    public void SetMainCamera()
    {
        SetMainCamera(true);
    }

    /// <summary>
    /// <see cref="SetMainCamera()"/>
    /// </summary>
    /// <param name="setPrev">Remember the active camera for future rollback</param>
    public void SetMainCamera(bool setPrev)
    {
        if(ActiveCamera != null)
        {
            ActiveCamera.gameObject.SetActive(false);
            if (setPrev)
            {
                PreviousCamera = ActiveCamera;
            }
            // A null ActiveCamera means the main camera is the one showing.
            ActiveCamera = null; 
        }

        mainCamera.gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns the active camera
    /// </summary>
    public Camera GetActiveCamera()
    {
        if (ActiveCamera == null)
        {
            return mainCamera;
        }

        return ActiveCamera;
    }
}
