/*
 * Collects the row components under a dropdown template's content transform and returns them
 * sorted by name.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DropDownTemplateImproved : MonoBehaviour {
    public DropDownImproved dropdown;
    public Transform content;

    public DropDownItemImproved[] GetItems() {
        System.Collections.Generic.List<DropDownItemImproved> list = new System.Collections.Generic.List<DropDownItemImproved>();

        foreach(Transform child in content) {
            // Only children whose names contain a colon count as rows; other children under
            // content are skipped.
            if(child.name.Contains(":") == false) {
                continue;
            }
            list.Add(child.gameObject.GetComponent<DropDownItemImproved>());
        }

        // Names are compared as strings, not numbers, so "Item 10: a" sorts before "Item 2: b".
        list.Sort(delegate(DropDownItemImproved x, DropDownItemImproved y){
            return x.name.CompareTo(y.name);
        });

        return list.ToArray();
    }
}
