/*
 * Single-choice perk picker. OnEnter shows each non-None perk in enum order, marking the one held
 * in cc.selectedPerks. Turning a toggle on stores its perk and recolors the boxes, and Update
 * shows "1/1" or "0/1" and enables Next only once a perk is chosen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UICCPersonality : MonoBehaviour
{
    public CharacterCreation cc;
    public Button buttonNext;
    public Text textCount;
    public UICCPersonalityBox[] boxes;

    public void OnEnter()
    {
        int i = 0;
        // Box i shows the i-th non-None perk, so boxes needs at least one entry per such perk.
        foreach (YoutuberDAO.Perks trait in System.Enum.GetValues(typeof(YoutuberDAO.Perks)))
        {
            if (trait == YoutuberDAO.Perks.None)
            {
                continue;
            }
            boxes[i].Fill(trait, cc.selectedPerks == trait);


            i++;
        }
    }
    public void OnToggleChanged(int index)
    {
        EventSystem.current.SetSelectedGameObject(null);
        // Turning a toggle off leaves selectedPerks unchanged; only turning one on replaces it.
        // OnEnter then refills every box from the stored perk.
        if (boxes[index].toggle.isOn)
        {
            cc.selectedPerks = boxes[index].perk;
           
        }

        foreach (UICCPersonalityBox box in boxes)
        {
            if (box.toggle.isOn)
            {
                box.img.color = box.colorSelected;
            }
            else
            {
                box.img.color = box.colorNormal;
            }
        }

        OnEnter();
    }
    void Update()
    {
        int count = 0;
        if (cc.selectedPerks != YoutuberDAO.Perks.None)
        {
            count++;
        }

        textCount.text = count + "/1";

        if (cc.selectedPerks != YoutuberDAO.Perks.None)
        {
            buttonNext.interactable = true;
        }
        else
        {
            buttonNext.interactable = false;
        }
    }
}
