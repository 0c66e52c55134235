/*
 * Level-up popup. Show fills pooled item boxes in list from Data's items, hides the rest and opens
 * the popup. One second later LevelUp switches the shown level from the previous to the new one
 * and sets one animator bool per box. A horizontal snap scroller is attached: Initscroll samples
 * content positions at evenly spaced normalized scroll values. Dragging stops the lerp, releasing
 * snaps to the closest sample, the arrow buttons step through samples, and Update lerps content
 * toward the target.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class UIGenericPopupLevelup : UIGenericPopup {
    
    public Animator animator;
    public Transform content;
    public GameObject prefabBox;
    public Text level;
    public Text level2;
    public List<GameObject> list;
    public List<Sprite> listSprites;
    /// <summary>
    /// New level kept for LevelUp, which runs later via Invoke.
    /// </summary>
    int lvl;
    /// <summary>
    /// One flag per box, eight in all, indexed like list. LevelUp passes them as animator bools
    /// "caja1" to "caja8". Show resets all of them to true before clearing those whose box
    /// shouldn't animate.
    /// </summary>
    bool[] boolsAnims = new bool[] {
        true,true,true,true,true,true,true,true
    };

    public ScrollRect _scroll_rect;

    /// <summary>
    /// Content x positions sampled by Initscroll, one per snap point.
    /// </summary>
    private float[] _positions;
    private float _lerp_target;
    private bool _lerp;
    /// <summary>
    /// Index of the current snap target, updated by FindClosestFrom and the arrow buttons.
    /// </summary>
    int lastTargetIndex = 0;

    public void Show(UIGenericPopup.Data _data)
    {

        lvl = _data.level;
        // Shows the previous level first; e.g. for level 5 it reads 4 until LevelUp writes 5.
        level.text = (_data.level - 1).ToString();
        level2.text = LocaleManager.getLiteral("_nivel") + " " + lvl.ToString();
        for(int i =0;i <= 7; i++)
        {
            boolsAnims[i] = true;
        }
        int k = 0;
        // Items map to boxes by position, so the item count must not exceed list's count or the
        // eight boolsAnims entries.
        foreach (UIGenericPopup.Data.DataLevelUpItem d in _data.datalevelupItems)
        {
            GameObject obj = list[k];
            UILevelUpItem item = obj.GetComponent<UILevelUpItem>();
            // No sprite and no icon type: a text-only box with the up and down strings and no
            // count badge.
            if (d.sprite == null && d.iconType == UIGenericPopup.Data.DataLevelUpItem.IconTypes.None)
            {
                boolsAnims[k] = false;
                item.image.enabled = false;
                item.textNum.transform.parent.gameObject.SetActive(false);
                item.textup.text = d.sUp;
                item.textDown.text = d.sDown;
            }
            else if (d.iconType == UIGenericPopup.Data.DataLevelUpItem.IconTypes.None)
            {
                boolsAnims[k] = false;
                item.image.enabled = true;
                item.textNum.transform.parent.gameObject.SetActive(false);
                item.image.sprite = d.sprite;
                item.textup.text = string.Empty;
                item.textDown.text = string.Empty;
            }
            else
            {
                // These five icon types keep their box animation off, while Comida through
                // Ordenadores animate; all of them show a count.
                if(d.iconType == UIGenericPopup.Data.DataLevelUpItem.IconTypes.Bombillas 
                    || d.iconType == UIGenericPopup.Data.DataLevelUpItem.IconTypes.Cartas 
                    || d.iconType == UIGenericPopup.Data.DataLevelUpItem.IconTypes.Clips
                    || d.iconType == UIGenericPopup.Data.DataLevelUpItem.IconTypes.Talent
                    || d.iconType == UIGenericPopup.Data.DataLevelUpItem.IconTypes.Skill
                    )
                {
                    boolsAnims[k] = false;
                }
                item.image.enabled = true;
                // The enum value indexes listSprites, so its order must match IconTypes; e.g.
                // Arcade uses entry 2.
                item.image.sprite = listSprites[(int)d.iconType];
                item.textNum.transform.parent.gameObject.SetActive(true);
                item.textNum.text = d.numItems.ToString();
                item.textup.text = string.Empty;
                item.textDown.text = string.Empty;
            }

            if (!string.IsNullOrEmpty(d.extraText))
            {
                item.textExtra.text = d.extraText;
            }
            else
            {
                item.textExtra.text = string.Empty;
            }
            obj.SetActive(true);
            k++;
        }

        // Boxes past the item count are hidden so leftovers from a previous show don't appear.
        for(int i = k; i < list.Count; i++)
        {
            list[i].SetActive(false);
        }
        In(null, _data.callbackResult);
        // Delayed so the level swap and box animations come after the popup starts opening; Out
        // cancels it if the popup closes first.
        Invoke("LevelUp", 1f);
        SoundManager.playSound("levelup");
        
    }
    /// <summary>
    /// Fires the early-end trigger when box numAnim is inactive, that is, beyond the items shown.
    /// </summary>
    public void CheckIfOut(int numAnim)
    {
        if (!list[numAnim].activeSelf)
        {
            animator.SetTrigger("endAnimationNow");
        }
    }
    public override void In(delegate_InFinished callback, delegate_Result _callbackResult)
    {
        base.In(callback, _callbackResult);
    }
    public void MakeInvisible()
    {
        Out(null);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Unlike the base, this deactivates at once, and CancelInvoke stops a pending LevelUp.
    /// </summary>
    public override void Out(delegate_OutFinished callback)
    {
        SoundManager.playSound("people_popup_exit");
        CancelInvoke();
        base.Out(callback);
        gameObject.SetActive(false);
    }
    public void ButtonClose()
    {
        Out(null);
        // Closing by this button also triggers the player's level celebration; MakeInvisible does
        // not.
        Game.instance.player[0].TriggerCelebrateLevel();
    }
    void LevelUp()
    {
        level.text = lvl.ToString();
        // Plays the state only if the animator is ready and has it.
        if (animator.isInitialized && animator.HasState(0,Animator.StringToHash("LevelUp")))
        {
            animator.Play("LevelUp", 0);
        }
        for (int i =0;i < 8; i++)
            animator.SetBool("caja" + (i + 1), boolsAnims[i]);
    }
    void Initscroll()
    {
        _scroll_rect.inertia = false;
        _lerp = false;

        // One snap point per child minus three, at least one; e.g. 7 children give 4 points, at
        // normalized 0, 1/3, 2/3 and 1.
        _positions = new float[Mathf.Max(1, content.childCount - 3)];
        int len = _positions.Length;
        int i = 0;
        foreach (Transform child in content)
        {
            if (i < len)
            {
                // Setting the normalized position moves content, and the resulting x is recorded;
                // the children themselves are only counted.
                _scroll_rect.horizontalNormalizedPosition = (float)i / (float)(len - 1);
                _positions[i] = content.localPosition.x;
                i++;
            }
        }

        // Returns the scroll to the start after sampling.
        _scroll_rect.horizontalNormalizedPosition = 0;
        lastTargetIndex = 0;
    }
    private Vector3 vAux = Vector3.zero;
    void Start()
    {
        Initscroll();
    }
    void Update()
    {
        if (_lerp)
        {
            vAux = content.localPosition;
            // Each frame covers 10 × deltaTime of the remaining distance, and the lerp stops once
            // within 0.001.
            vAux.x = Mathf.Lerp(content.localPosition.x, _lerp_target,
                10 * Time.deltaTime);
            content.localPosition = vAux;

            if (Mathf.Abs(content.localPosition.x - _lerp_target) < 0.001f)
                _lerp = false;
        }

    }
    public void DragEnd(BaseEventData basedata)
    {
        if (list.Count > 0)
        {
            float _target = _positions[lastTargetIndex];
            // Snaps to the nearest sampled position, which also updates lastTargetIndex.
            _lerp_target = FindClosestFrom(content.localPosition.x);
            _lerp = true;
        }
    }
    public void OnDrag()
    {
        _lerp = false;
    }

    private float FindClosestFrom(float start)
    {
        float _closest = 0;
        float min = float.PositiveInfinity;
        lastTargetIndex = 0;
        int i = 0;
        foreach (float child in _positions)
        {
            // Points at index list.Count or higher are never chosen, and ties keep the earlier
            // index. If none qualifies, 0 is returned with index 0.
            if (Mathf.Abs(start - child) < min && i < list.Count)
            {
                min = Mathf.Abs(start - child);
                _closest = child;
                lastTargetIndex = i;
            }
            i++;
        }
        return _closest;
    }

    /// <summary>
    /// Steps back one snap point, stopping at 0; the target is reapplied even at the first point.
    /// </summary>
    public void ButtonArrowPrevious()
    {
        if(lastTargetIndex > 0)
        {
            lastTargetIndex--;
        }
        
        if (lastTargetIndex < _positions.Length)
        {
            _lerp = true;
            _lerp_target = _positions[lastTargetIndex];
        }
    }

    /// <summary>
    /// Steps forward one snap point, stopping at the last; the target is reapplied even there.
    /// </summary>
    public void ButtonArrowNext()
    {
        if (lastTargetIndex < _positions.Length-1)
        {
            lastTargetIndex++;
        }

        if (lastTargetIndex < _positions.Length)
        {
            _lerp = true;
            _lerp_target = _positions[lastTargetIndex];
        }
    }
}
