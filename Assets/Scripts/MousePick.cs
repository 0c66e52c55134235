/*
 * Turns a left click in the world into a selection. It raycasts through the cursor, picks one hit
 * with a floor-and-stairs rule and tells the hit's interactable TObject it was clicked. Right or
 * middle clicks, left clicks that hit nothing, and disabling the component all tell the remembered
 * object it was deselected. Input is ignored while loading or while a screen is up, except for the
 * consoles collection and mobile device popups.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class MousePick : MonoBehaviour
{
    public LayerMask mask;
    private Camera cam;
    private List<RaycastHit> hits;

    /// <summary>
    /// The last object sent ClickedObject. It stays set when a later click lands on something
    /// non-interactable.
    /// </summary>
    TObject currentTObject;

    void Start()
    {
        hits = new List<RaycastHit>();
        cam = GetComponent<Camera>();
    }

    void Update()
    {
        if (
            Game.instance == null || Game.instance.loading ||
            UIController.instance == null ||
            (UIController.instance.IsThereScreenVisible() && !(UIController.instance.activePopup is UIConsolesCollection) && !(UIController.instance.activePopup is UIMobileDevice))
        )
        {
            return;
        }

        if (cam != null && cam.enabled)
        {
            // Ignores left clicks while the right button is held or when the pointer is over UI.
            if (Input.GetMouseButtonDown(0) && !Input.GetMouseButton(1) && !EventSystem.current.IsPointerOverGameObject())
            {
                Ray ray = cam.ScreenPointToRay(Input.mousePosition);

                hits.Clear();
                hits.AddRange(Physics.RaycastAll(ray, float.MaxValue, mask));

                if (hits.Count > 0)
                {
                    RaycastHit hit;
                    bool unexpectedWall = false, floorNear = false;

                    hit = hits[0];
                    // Hits at 99999 or farther can never be chosen; if every hit is that far, hit
                    // stays as hits[0].
                    float dist = 99999;

                    // RaycastAll returns hits in no set order, so the loop searches for the
                    // nearest, and stairs beat a floor in either order. Floor at 5 then stairs at
                    // 7: the floor is taken, then the stairs replace it at 7. Stairs at 7 then
                    // floor at 5: the stairs are taken and the floor is skipped.
                    for (int i = 0; i < hits.Count; i++)
                    {
                        if (floorNear)
                        {
                            Collider currentCollider = hits[i].collider;
                            if (currentCollider != null && currentCollider.GetComponent<TStairs>() != null)
                            {
                                hit = hits[i];
                                dist = hits[i].distance;
                                floorNear = false;
                                unexpectedWall = true;
                                continue;
                            }
                        }

                        if (unexpectedWall)
                        {
                            Collider currentCollider = hits[i].collider;
                            if (currentCollider != null && currentCollider.GetComponent<TFloor>() != null) continue;
                        }

                        if (hits[i].distance < dist)
                        {
                            dist = hits[i].distance;
                            hit = hits[i];
                            floorNear = false;
                            unexpectedWall = false;

                            Collider currentCollider = hits[i].collider;
                            if (currentCollider != null && currentCollider.GetComponent<TFloor>() != null)
                            {
                                floorNear = true;
                            }
                            else if (currentCollider != null && currentCollider.GetComponent<TStairs>() != null)
                            {
                                unexpectedWall = true;
                            }
                        }
                    }

                    TObject _temp = hit.collider.GetComponent<TObject>();

                    // Only interactable TObjects that IsActiveByFloor accepts get clicked. Other
                    // hits change nothing.
                    if (_temp != null && _temp is IInteractable && _temp.IsActiveByFloor())
                    {
                        currentTObject = _temp;
                        (_temp as IInteractable).ClickedObject(hit.point);
                    }
                }
                else
                {
                    if (currentTObject != null && currentTObject is IInteractable)
                    {
                        (currentTObject as IInteractable).NotClickedObject();
                        currentTObject = null;
                    }
                }
            }
            else if (Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(2))
            {
                if (currentTObject != null && currentTObject is IInteractable)
                {
                    (currentTObject as IInteractable).NotClickedObject();

                    currentTObject = null;
                }
            }
        }
    }

    void OnDisable()
    {
        // Runs when ShowMiniGame disables this component, so the selection is dropped when a
        // mini-game opens.
        if (currentTObject != null && Game.instance != null && Game.instance.GetEngine() != null && currentTObject is IInteractable)
        {
            (currentTObject as IInteractable).NotClickedObject();


            currentTObject = null;
        }
    }
}
