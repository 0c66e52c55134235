/*
 * Tooltip that appears after a delay while the mouse is over the parent's rectangle and hides when
 * the mouse leaves. ShowHover caches the parent and schedules ShowHoverDelay, which shows the
 * object only if the pointer is still inside. It can optionally move the object under a shared
 * hover container so it draws above other UI. Update hides it once the pointer is outside and at
 * least 0.15 seconds have passed since it opened, and HideHover restores the original parent.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Hover : MonoBehaviour
{
    public bool InFrontOfEverything;         // if true will move the object to the top before activating

    private Transform parent;
    private GameObject myObject;
    private EventSystem eventSys;
    private RectTransform parentRT;
    private RectTransform myRT;

    private bool isOpen;                             // tiene el objeto ya abierto
    private Vector3 boxPos;
    private Vector2 boxSize;
    private float timeCount;                            // tiempo para controlar el fadeout automático
    private Transform hoverContainer;
    private Camera cameraui;

    public float ShowDelay = 0.2f;

    private Vector2 startPos = Vector2.zero;
    private Vector3 tempPos = Vector2.zero;

    public void Awake()
    {
        myObject = gameObject;
        // Needs a scene object named EventSystem. The camera and container come from UIController
        // when it exists, and otherwise from the HoverContainer singleton.
        eventSys = GameObject.Find("EventSystem").GetComponent<EventSystem>();
        if (UIController.instance == null)
        {
            cameraui = HoverContainer.Instance.theCamera;
            hoverContainer = HoverContainer.Instance.transform;
        }
        else
        {
            cameraui = UIController.instance.uiCamera;
            hoverContainer = UIController.instance.HoverContainer;
        }
    }

    void Update()
    {
        if (isOpen)
        {
            bool inside = isInRect();

            // Condiciones para hacer fadeout
            if (timeCount + 0.15f < Time.timeSinceLevelLoad && !inside)
            {
                HideHover();
            }
        }
    }

    public void ShowHover()
    {
        // The parent is cached on the first call only, so HideHover can return the object there
        // after it has been moved into the hover container.
        if (parent == null)
        {
            parent = transform.parent;
            parentRT = parent.GetComponent<RectTransform>();
            myRT = GetComponent<RectTransform>();
        }
        Invoke("ShowHoverDelay", ShowDelay);
    }

    void ShowHoverDelay()
    {
        CancelInvoke("ShowHoverDelay");
        if (isInRect())
        {
            timeCount = Time.timeSinceLevelLoad;
            if (!myObject.activeSelf) myObject.SetActive(true);

            if (InFrontOfEverything)
            {
                transform.SetParent(hoverContainer, true);
            }
            isOpen = true;
        }
    }

    public void HideHover()
    {
        CancelInvoke("ShowHoverDelay");
        if (InFrontOfEverything) transform.SetParent(parent, true);
        if (myObject.activeSelf) myObject.SetActive(false);
        isOpen = false;
    }

    /// <summary>
    /// Tests the pointer against the parent's rect, not this object's own, after converting it to
    /// the parent's local space through the UI camera.
    /// </summary>
    public bool isInRect()
    {
        Vector2 localMousePos;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(
             parentRT,
             Input.mousePosition,
             cameraui,
             out localMousePos))
        {
            if (parentRT.rect.Contains(localMousePos))
            {
                return true;
            }
        }
        return false;
    }
}
