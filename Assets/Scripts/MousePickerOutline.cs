/*
 * Outlines the object under the mouse each frame. It chooses among ray hits with the same
 * floor-and-stairs rule as MousePick and calls SetOutline on the hit's OutlineObject. When nothing
 * with an OutlineObject is hovered, or the pointer is over UI, the previous outline is turned off
 * and forgotten.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class MousePickerOutline : MonoBehaviour
{
    public LayerMask mask;
    private Camera cam;
    private List<RaycastHit> hits;
    
    private OutlineObject outline;

    void Start()
    {
        hits = new List<RaycastHit>();
        outline = null;
        cam = GetComponent<Camera>();
    }

    void LateUpdate()
    {
        // When this returns, the current outline is left as it is until a later frame or
        // OnDisable.
        if (
            Game.instance == null || Game.instance.loading ||
            UIController.instance == null ||
            (UIController.instance.IsThereScreenVisible() && !(UIController.instance.activePopup is UIConsolesCollection) && !(UIController.instance.activePopup is UIMobileDevice))
        )
        {
            return;
        }

        bool found = false;
        // Unlike MousePick, this also checks EventSystem.current, so no outline is drawn without
        // an event system.
        if(cam != null && cam.enabled && EventSystem.current != null && !EventSystem.current.IsPointerOverGameObject())
        {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);

            hits.Clear();
            hits.AddRange(Physics.RaycastAll(ray, float.MaxValue, mask));

            if(hits.Count > 0)
            {
                RaycastHit hit;
                bool unexpectedWall = false, floorNear = false;

                hit = hits[0];
                float dist = 99999;

                // Makes the same choice as MousePick: the nearest hit, except that stairs beat a
                // floor hit whatever their order or distance.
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

                OutlineObject _temp = hit.collider.GetComponent<OutlineObject>();

                if (_temp != null)
                {
                    // Also runs when the same object is hovered again, so each frame it is
                    // disabled here and re-set below. SetOutline then decides the final cursor.
                    if (outline != null)
                    {
                        outline.DisableOutline();
                    }
                    outline = _temp;
                    found = true;
                }
            }
        }
        
        if (found)
        {
            if (outline != null)
            {
                // Called on every hovered frame. OutlineObject's LateUpdate reads the resulting
                // isOutlined flag.
                outline.SetOutline();
            }
        }
        else
        {
            if (outline != null)
            {
                outline.DisableOutline();
                outline = null;
            }
        }
    }

    void OnDisable()
    {
        if (outline != null)
        {
            outline.DisableOutline();
            // Clears the outline when MiniGameController disables this component.
            outline = null;
        }
    }
}
