/*
 * Extends Unity's Dropdown so each option row can show extra per-option data: a background,
 * energy, FX and audio indicators, and their counts. ClearAndAddOptions stores a list of
 * dictionaries next to the options. When the list opens, CreateDropdownList starts a coroutine
 * that waits one frame, gathers the active row components under the spawned list, and applies the
 * n-th dictionary to the n-th row. DestroyDropdownList empties the gathered rows, so GetItemAt has
 * rows to return only while the list is open.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class DropDownImproved : Dropdown {
    public List<DropDownItemImproved> items;
    private List<Dictionary<string,object>> dataExtra;

    /// <summary>
    /// Returns null instead of throwing when the rows are not gathered yet, were cleared on close,
    /// or the index is outside 0..Count-1.
    /// </summary>
    public DropDownItemImproved GetItemAt(int index) {
        if(items == null) {
            return null;
        }
        if(items.Count == 0) {
            return null;
        }
        if(index < 0 || index >= items.Count) {
            return null;
        }
        return items[index];
    }

    /// <summary>
    /// The coroutine pairs dictionaries with rows by position, so _data must be in the same order
    /// as options.
    /// </summary>
    public void ClearAndAddOptions(OptionData[] options, List<Dictionary<string,object>> _data) {
        dataExtra = _data;

        base.ClearOptions();
        base.options.AddRange(options);
    }

    protected override void DestroyDropdownList(GameObject dropdownList) {
        base.DestroyDropdownList(dropdownList);

        // Leaves items empty rather than null, so GetItemAt hits its Count == 0 case after
        // closing.
        items.Clear();
    }

    protected override GameObject CreateDropdownList(GameObject template)
    {
        GameObject list = base.CreateDropdownList(template);

        StartCoroutine(cCreateDropDown(list));

        return list;
    }

    private IEnumerator cCreateDropDown(GameObject drop) {
        // Waits one frame before searching the spawned list; the false argument then skips
        // inactive children, so only visible rows are collected.
        yield return null;
        items = new List<DropDownItemImproved>(drop.GetComponentsInChildren<DropDownItemImproved>(false));

        int i = 0;
        foreach(Dictionary<string,object> dat in dataExtra) {
            // A "bg" value of 0 hides the background and any other number shows it; with no "bg"
            // key the background is shown tinted grey (0.7, 0.7, 0.7).
            if(items[i].imageBG && dat.ContainsKey( "bg" ) ) {
                items[i].imageBG.enabled = Convert.ToInt32( dat["bg"] ) == 0 ? false : true;
            } else if(items[i].imageBG) {
                items[i].imageBG.enabled = true;
                items[i].imageBG.color = new Color(0.7f, 0.7f, 0.7f);
            }

            // Each indicator group is hidden when its visibility key is missing.
            if( dat.ContainsKey( "energy_visible" ) && items[i].goEnergy ) {
                items[i].goEnergy.SetActive( Convert.ToBoolean( dat["energy_visible"] ) );
            } else {
                if(items[i].goEnergy) {
                    items[i].goEnergy.SetActive( false );
                }
            }

            int numEnergy = 0;
            // A count label is written only when its key is present, so otherwise it keeps
            // whatever text it already had.
            if( dat.ContainsKey( "numenergy" ) && items[i].labelEnergyNum != null ) {
                numEnergy = Convert.ToInt32( dat["numenergy"] );
                items[i].labelEnergyNum.text = numEnergy.ToString();
            }

            if( dat.ContainsKey( "fx_visible" ) && items[i].goFX ) {
                items[i].goFX.SetActive( Convert.ToBoolean( dat["fx_visible"] ) );
            } else {
                if(items[i].goFX) {
                    items[i].goFX.SetActive( false );
                }
            }

            if( dat.ContainsKey( "numfx" ) && items[i].labelFXNum != null ) {
                int n = Convert.ToInt32( dat["numfx"] );
                items[i].labelFXNum.text = n.ToString();
            }

            if( dat.ContainsKey( "audio_visible" ) && items[i].goAudio ) {
                items[i].goAudio.SetActive( Convert.ToBoolean( dat["audio_visible"] ) );
            } else {
                if(items[i].goAudio) {
                    items[i].goAudio.SetActive( false );
                }
            }

            if( dat.ContainsKey( "numaudio" ) && items[i].labelAudioNum != null ) {
                int n = Convert.ToInt32( dat["numaudio"] );
                items[i].labelAudioNum.text = n.ToString();
            }

            i++;
        }
    }
}
