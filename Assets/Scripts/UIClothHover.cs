/*
 * Hover panel for one clothing item: Fill stores the item and the list of equipped items and shows
 * the item's localized title. Enabling the panel destroys previously spawned attribute rows and
 * scans the equipped list for an item of the same Type. Attribute rows are cloned from a hidden
 * template and parented under this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DAO;

public class UIClothHover : MonoBehaviour {

    public UIClothHoverAttribute originalHoverAttribute;
    public Text labelName;

    Cloth_item item;
    private List<Cloth_item> _equipped;

    private List<UIClothHoverAttribute> hoverAttributes = new List<UIClothHoverAttribute>();
   
    void Awake()
    {
        // The template itself stays hidden; only its clones are activated.
        originalHoverAttribute.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Fill must have run before this, because the scan reads both _equipped and item.
    /// </summary>
    void OnEnable()
    {
        Reset();

		DAO.Cloth_item[] equi = _equipped.ToArray();
		Cloth_item inter = null ;
			for (int i = 0; i<equi.Length; i++){
				if(equi[i].Type == item.Type){
					inter = equi[i];
					break;
				}
		}
    }

    void Reset()
    {
        for (int i = 0; i < hoverAttributes.Count; ++i)
        {
            if (hoverAttributes[i] == null)
                continue;

            Destroy(hoverAttributes[i].gameObject);
        }
    }

    public void Fill(Cloth_item _item, List<Cloth_item> e)
    {
        Reset();
         _equipped = e;
        item = _item;
        labelName.text = LocaleManager.getLiteral(item.Title);
    }

    UIClothHoverAttribute GetAttribute()
    {
        // The copy is reparented and reset to zero position and unit scale, so it sits at the
        // panel's origin at normal size.
        GameObject obj = GameObject.Instantiate(originalHoverAttribute.gameObject);
        obj.transform.SetParent(transform);
        obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
        obj.gameObject.SetActive(true);

        return obj.GetComponent<UIClothHoverAttribute>();
    }
}
