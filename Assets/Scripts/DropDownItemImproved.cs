/*
 * Holds the optional parts of one dropdown row, which DropDownImproved fills from per-option data.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropDownItemImproved : MonoBehaviour {
    public GameObject goFX;
    public Text labelFXNum;
    public GameObject goAudio;
    public Text labelAudioNum;
    public GameObject goEnergy;
    public Text labelEnergyNum;
    public Image imageBG;
}
