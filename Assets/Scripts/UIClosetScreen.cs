/*
 * Lets the selected youtuber try on purchased clothing one section at a time and previews each
 * piece on the avatar. It also keeps running totals of how many worn items match each dress code
 * and dress color. In() loads the purchased pieces for every piece type into currentPieces and
 * captures the player's youtuber and customizer. FillData() then rebuilds the totals from the
 * saved equipped items and, through FillGeneric, spawns one box per piece of the current section.
 * Each box's click handler swaps the piece on the avatar and in equippedClothItems, while its
 * hover handlers move the totals and show +/- deltas. Update plays a change animation once the
 * customizer has finished, and Close reverts the avatar while Accept saves it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIClosetScreen : UIGenericScreen
{
    /// <summary>
    /// Template for each listed piece; GetBoxItem clones it under trContent.
    /// </summary>
    public GameObject prefabEditorBoxItem;

    public Transform trContent;

    /// <summary>
    /// Indexed by section number; FillData maps sections 0 to 6 onto hat, torso, legs, shoes,
    /// glasses, neck and piercing, and any button past index 6 fills no list.
    /// </summary>
    public Button[] sectionsButtonsSelected;

    public Button shopButton;

    public Sprite iconParties;

    /// <summary>
    /// Index into sectionsButtonsSelected; In resets it to 0 and OnButtonSectionClicked changes it.
    /// </summary>
    int current_section;

    /// <summary>
    /// Built in In(), one entry per value of PieceData.PieceDataValuesHelper; FillGeneric indexes
    /// it directly, so In must run before FillData fills a section.
    /// </summary>
    Dictionary<PieceData.Type, DAO.Cloth_items> currentPieces = null;

    List<UICCEditorBox> shownItems = new List<UICCEditorBox>();

    /// <summary>
    /// Working copy of what is worn, seeded from ClothDAO in FillData; the click handler replaces
    /// the entry of the clicked type, and the hover handlers read it to find the item being
    /// replaced.
    /// </summary>
    List<DAO.Cloth_item> equippedClothItems = new List<DAO.Cloth_item>();

    /// <summary>
    /// Points each matching item adds to a total: 1 by default, 2 once the ActividadConEstilo
    /// progress element is unlocked.
    /// </summary>
    int dressCodeTalentMultiplier = 1;

    /// <summary>
    /// Set by the customizer callback and consumed by Update, which uses typeToTrigger to pick the
    /// animator trigger.
    /// </summary>
    bool triggerClothanimWhenPossible = false;
    PieceData.Type typeToTrigger;

    YoutuberController yc = null;
    PlayerCustomizer customizer = null;

    #region Dresscodes
    /// <summary>
    /// The four total and sum lists share one index: a dress code or color value v from 1 to 4 maps
    /// to slot v-1. Totals hold plain integers as text and are read back with int.Parse, so they
    /// must always contain a number.
    /// </summary>
    public List<Text> dresscodeTotals;

    public List<Text> dresscolorTotals;

    public List<Text> dresscodeSums;

    public List<Text> dresscolorSums;

    /// <summary>
    /// Taken in OnEnable from the first total label, and used to restore sum labels after a red or
    /// green delta.
    /// </summary>
    Color startingColorSum;

    public Color colorGreen;
    public Color colorRed;
    #endregion
    public GameObject buttonClose;
    public GameObject buttonInfo;
    public GameObject buttonStore;
    public GameObject buttonAccept;

    public GameObject buttonParty;
    public GameObject buttonCancelParty;


    #region onClick

    /// <summary>
    /// When the first player is in the pre-party clothing order, swaps the normal buttons for the
    /// party and cancel-party ones and pops up the party's dress requirements; otherwise it shows
    /// the normal set.
    /// </summary>
    void OnEnable()
    {
        if (Game.instance.loading)
            return;

        // Captured before any sum label can be recoloured, so the restore colour is the designer's
        // own.
        startingColorSum = dresscodeTotals[0].color;

        if(Game.instance.player[0].currentOrderQueue != null
            && Game.instance.player[0].currentOrderQueue.order == EOrderActions.OA_ClothingPreparty)
        {
            buttonClose.SetActive(false);
            buttonInfo.SetActive(false);
            buttonStore.SetActive(false);
            buttonAccept.SetActive(false);

            buttonParty.SetActive(true);
            buttonCancelParty.SetActive(true);
            DAO.Event party = Game.instance.GetEngine().youtuber.GetFutureParty();

            // Without a future party the party buttons stay visible but no requirement popup is
            // shown.
            if (party == null)
                return;

            DAO.Event_data eventData = EventDAO.GetEventData((int)party.Id_event);

            string dresscodeString = string.Empty;
            string dresscodecolorString = string.Empty;


            // For both the dress code and the color, -1 and 0 mean no requirement, giving four
            // cases: both, code only, color only, or neither, which shows no popup.
            if (eventData.Dresscode != -1 && eventData.Dresscode != 0)
            {
                if (eventData.Dresscode_color != -1 && eventData.Dresscode_color != 0)
                {
                    UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("event_dress_title", "nameParty", party.Name.ToUpper()),
                        LocaleManager.getLiteral("event_dress_bothCodecolor", "dresscode", LocaleManager.getLiteral("_dress_code_" + eventData.Dresscode).ToUpper(), "dresscolor", LocaleManager.getLiteral("_dress_code_color_" + eventData.Dresscode_color).ToUpper()), iconParties, null);
                }
                else
                {
                    UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("event_dress_title", "nameParty", party.Name.ToUpper()),
                        LocaleManager.getLiteral("event_dress_onlyDresscode", "dresscode", LocaleManager.getLiteral("_dress_code_" + eventData.Dresscode).ToUpper()), iconParties, null);
                }
            }
            else if (eventData.Dresscode_color != -1 && eventData.Dresscode_color != 0)
            {
                UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("event_dress_title", "nameParty", party.Name.ToUpper()),
                    LocaleManager.getLiteral("event_dress_onlyDresscolor", "dresscolor", LocaleManager.getLiteral("_dress_code_color_" + eventData.Dresscode_color).ToUpper()), iconParties, null);
            }
        }
        else
        {
            buttonClose.SetActive(true);
            buttonInfo.SetActive(false);
            buttonStore.SetActive(true);
            buttonAccept.SetActive(true);

            buttonParty.SetActive(false);
            buttonCancelParty.SetActive(false);
        }
    }
    /// <summary>
    /// Destroys every spawned box and forgets it, so each fill starts from an empty list.
    /// </summary>
    void emptyList()
    {
        foreach (UICCEditorBox box in shownItems)
        {
            Destroy(box.gameObject);
        }

        shownItems.Clear();

    }

    public void reset()
    {
        emptyList();
    }

    /// <summary>
    /// Recomputes both tallies from the equipped items read from ClothDAO, then fills the list for
    /// current_section. It bails out while the game is loading, like In.
    /// </summary>
    protected override void FillData()
    {
        if (Game.instance.loading)
            return;

        emptyList();
        UIController.instance.uiGame.HideVideos();

        equippedClothItems.Clear();
        equippedClothItems.AddRange(ClothDAO.GetClothEquipped(Game.instance.GetEngine().youtuber));

        if(Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.ActividadConEstilo))
        {
            // Example: with the multiplier at 2, two equipped items with Dresscode 3 make
            // dresscodeTotals[2] read "4".
            dressCodeTalentMultiplier = 2;
        }

        {
            #region Fill Dresscodes
            // The count comes from dresscolorTotals but all four lists are indexed, so each must
            // be at least that long.
            for (int i = 0; i < dresscolorTotals.Count; ++i)
            {
                dresscodeSums[i].text = string.Empty;
                dresscodeSums[i].color = startingColorSum;
                dresscodeTotals[i].text = "0";
                dresscolorSums[i].text = string.Empty;
                dresscolorSums[i].color = startingColorSum;
                dresscolorTotals[i].text = "0";
            }

            for (int i = 0; i < equippedClothItems.Count; ++i)
            {
                // Only values 1 to 4 count; for example, Dresscode_color 2 adds the multiplier to
                // dresscolorTotals[1].
                if (equippedClothItems[i].Dresscode_color != -1 && equippedClothItems[i].Dresscode_color != 0 && equippedClothItems[i].Dresscode_color < 5)
                {
                    int dressCodeColorNumber = int.Parse(dresscolorTotals[(int)equippedClothItems[i].Dresscode_color - 1].text) + (1 * dressCodeTalentMultiplier);
                    dresscolorTotals[(int)equippedClothItems[i].Dresscode_color - 1].text = dressCodeColorNumber.ToString();
                }

                if (equippedClothItems[i].Dresscode != -1 && equippedClothItems[i].Dresscode != 0 && equippedClothItems[i].Dresscode < 5)
                {
                    int dressCodeNumber = int.Parse(dresscodeTotals[(int)equippedClothItems[i].Dresscode - 1].text) + (1 * dressCodeTalentMultiplier);
                    dresscodeTotals[(int)equippedClothItems[i].Dresscode - 1].text = dressCodeNumber.ToString();
                }
                
            }
            #endregion
        }

        // The current section's button is selected and made non-interactable, and the others are
        // re-enabled; only the current section fills the list.
        for (int i = 0; i < sectionsButtonsSelected.Length; ++i)
        {
            if (i == current_section)
            {
                sectionsButtonsSelected[i].Select();
                sectionsButtonsSelected[i].interactable = false;
                if (current_section == 0)
                {   FillGeneric(PieceData.Type.hat);    }
                else if (current_section == 1)
                {   FillGeneric(PieceData.Type.torso);  }
                else if (current_section == 2)
                {   FillGeneric(PieceData.Type.legs);   }
                else if (current_section == 3)
                {   FillGeneric(PieceData.Type.shoes);  }
                else if (current_section == 4)
                {   FillGeneric(PieceData.Type.glasses);}
                else if (current_section == 5)
                {   FillGeneric(PieceData.Type.neck);   }
                else if (current_section == 6)
                {   FillGeneric(PieceData.Type.piercing);}
            }
            else
            {
                sectionsButtonsSelected[i].interactable = true;
            }

        }

        // The shop button shows only when not loading, the ClothShop element is unlocked, and the
        // selected player is not in the pre-party clothing order.
        if (Game.instance.loading)
        {
            if (shopButton != null)
            {
                shopButton.gameObject.SetActive(false);
            }
        }
        else if(Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.ClothShop))
        {
            if (Game.instance.GetSelectedPlayerStateManager().currentOrderQueue != null
                && Game.instance.GetSelectedPlayerStateManager().currentOrderQueue.order == EOrderActions.OA_ClothingPreparty)
            {
                if (shopButton != null)
                    shopButton.gameObject.SetActive(false);
            }
            else if (shopButton != null)
                shopButton.gameObject.SetActive(true);
        }
        else
        {
            if (shopButton != null)
            {
                shopButton.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Spawns one box per purchased piece of _type and wires its click and hover handlers; it
    /// relies on In having added _type to currentPieces.
    /// </summary>
    void FillGeneric(PieceData.Type _type)
    {
        emptyList();
        DAO.Cloth_items listItems = currentPieces[_type];

        for (int i = 0; i < listItems.Count; ++i)
        {
            DAO.Cloth_item iItemNC = listItems[i];
            UICCEditorBox box = GetBoxItem();
            // iItemNC is itself in listItems, so Find always returns a match, whose
            // Store_icon_path decides whether the placeholder icon is used.
            string storeIconPath = listItems.Find(p =>
                p.Model == iItemNC.Model
                &&
                p.Sex == iItemNC.Sex
                &&
                p.Variation == iItemNC.Variation
                &&
                p.Color == iItemNC.Color
                &&
                p.Type == p.Type
                ).Store_icon_path;
            
            // Defaults to the item's own icon; an empty path or the bare "store_" switches to a
            // per-type placeholder, and types with no placeholder listed (such as torso, legs and
            // shoes) keep the default.
            string fullPath = "Store/Cloth/" + iItemNC.Store_icon_path;
            if (storeIconPath == string.Empty || storeIconPath == "store_")
            {
                if(_type == PieceData.Type.hair)
                {
                    fullPath = "Store/Cloth/store_hair_b_empty";
                }
                else if (_type == PieceData.Type.beard)
                {
                    fullPath = "Store/Cloth/store_beard_m_00_empty";
                }
                else if (_type == PieceData.Type.glasses)
                {
                    fullPath = "Store/Cloth/store_comple_gafas_b_00_empty";
                }
                else if (_type == PieceData.Type.hat)
                {
                    fullPath = "Store/Cloth/store_hat_b_00_empty";
                }
                else if (_type == PieceData.Type.neck)
                {
                    fullPath = "Store/Cloth/store_neck_b_00_empty";
                }
                else if (_type == PieceData.Type.piercing)
                {
                    fullPath = "Store/Cloth/store_piercing_b_empty";
                }
            }
            // Only sprites already preloaded in AssetsLoader.images are used; otherwise the box
            // shows no sprite.
            if (AssetsLoader.images.ContainsKey(fullPath))
                box.image.sprite = AssetsLoader.images[fullPath].sprite;
            else
                box.image.sprite = null;
            // On click, re-enables the previously chosen box, applies model, variation and color
            // to the avatar, and replaces the same-type entry in equippedClothItems; List.Remove
            // with no match simply removes nothing.
            box.Fill(iItemNC, (data) =>
            {
                DAO.Cloth_item iItemC = (DAO.Cloth_item)data;
                if (lastItemSelected != null)
                {
                    lastItemSelected.button.interactable = true;
                }
                lastItemSelected = box;
                yc.avatar.SetPiece(_type, (int)iItemC.Model);
                yc.avatar.SetVariation(_type, (int)iItemC.Variation);
                yc.avatar.SetColor(_type, (int)iItemC.Color);
                equippedClothItems.Remove(equippedClothItems.Find(c => c.Type == (int)_type));
                equippedClothItems.Add(iItemC);
                // The customizer calls back once the avatar is rebuilt; the flag lets Update start
                // the change animation on a later frame.
                customizer.Customize(yc.avatar, () =>
                {
                    triggerClothanimWhenPossible = true;
                    typeToTrigger = _type;
                });

                // Only the delta labels are cleared; the totals keep the values the hover-enter
                // gave them, which now match the newly worn item.
                for (int j = 0; j < dresscolorTotals.Count; ++j)
                {
                    dresscodeSums[j].text = string.Empty;
                    dresscodeSums[j].color = startingColorSum;
                    dresscolorSums[j].text = string.Empty;
                    dresscolorSums[j].color = startingColorSum;
                }

                return;
            }, equippedClothItems);
            // On hover, previews the swap: the worn item of the same type loses its points and the
            // hovered item gains them.
            box.SetPointerEnter((data) =>
            {
                DAO.Cloth_item itemToEquip = (DAO.Cloth_item)data;
                DAO.Cloth_item itemInteventory = null;

                for(int j = 0; j < equippedClothItems.Count; ++j)
                {
                    if(equippedClothItems[j].Type == itemToEquip.Type)
                    {
                        itemInteventory = equippedClothItems[j];
                        break;
                    }
                }

                // Example: worn item with code 1 and hovered item with code 2 at multiplier 1 move
                // totals[0] down by 1 and totals[1] up by 1, showing "(-1)" red and "(+1)" green.
                checkDressCodeColorTexts(itemInteventory, itemToEquip);
                checkDressCodeTexts(itemInteventory, itemToEquip);
            });
            // On leave, the argument order is reversed to undo the preview. If the box was
            // clicked, the worn item is now the hovered one, so its slot gets -n then +n and the
            // new totals stay.
            box.SetPointerExit((data) =>
            {
                DAO.Cloth_item itemToEquip = (DAO.Cloth_item)data;
                DAO.Cloth_item itemInteventory = null;

                for (int j = 0; j < equippedClothItems.Count; ++j)
                {
                    if (equippedClothItems[j].Type == itemToEquip.Type)
                    {
                        itemInteventory = equippedClothItems[j];
                        break;
                    }
                }

                checkDressCodeColorTexts(itemToEquip, itemInteventory, false);
                checkDressCodeTexts(itemToEquip, itemInteventory, false);
            });

            shownItems.Add(box);
        }
    }

    /// <summary>
    /// Subtracts the multiplier from the first item's color slot and adds it to the second's. On
    /// enter it labels the gain green and the loss red; on exit it clears both labels.
    /// </summary>
    void checkDressCodeColorTexts(DAO.Cloth_item itemEquipped, DAO.Cloth_item theItem_selected, bool isEntering = true) //IN = true; OUT = false;
    {
        int indexForward = -1;
        int indexBackward = -1;

        if (itemEquipped.Dresscode_color != -1 && itemEquipped.Dresscode_color != 0 && itemEquipped.Dresscode_color < 5)
        {
            int dressCodecolorNumber = int.Parse(dresscolorTotals[(int)itemEquipped.Dresscode_color - 1].text) - (1 * dressCodeTalentMultiplier);
            dresscolorTotals[(int)itemEquipped.Dresscode_color - 1].text = dressCodecolorNumber.ToString();
            indexForward = (int)itemEquipped.Dresscode_color - 1;
        }

        if (theItem_selected.Dresscode_color != -1 && theItem_selected.Dresscode_color != 0 && theItem_selected.Dresscode_color < 5)
        {
            int dressCodecolorNumber = int.Parse(dresscolorTotals[(int)theItem_selected.Dresscode_color - 1].text) + (1 * dressCodeTalentMultiplier);
            dresscolorTotals[(int)theItem_selected.Dresscode_color - 1].text = dressCodecolorNumber.ToString();
            indexBackward = (int)theItem_selected.Dresscode_color - 1;
        }

        // When both items share a slot, or neither counts, the totals net to zero and no label is
        // shown.
        if (indexForward != indexBackward && isEntering == true)
        {
            if (indexBackward != -1)
            {
                dresscolorSums[indexBackward].text = "(+" + (1 * dressCodeTalentMultiplier) + ")";
                dresscolorSums[indexBackward].color = colorGreen;
            }

            if (indexForward != -1)
            {
                dresscolorSums[indexForward].text = "(-" + (1 * dressCodeTalentMultiplier) + ")";
                dresscolorSums[indexForward].color = colorRed;
            }
        }
        else if (isEntering == false)
        {
            if (indexForward != -1)
            {
                dresscolorSums[indexForward].text = string.Empty;
                dresscolorSums[indexForward].color = startingColorSum;
            }

            if (indexBackward != -1)
            {
                dresscolorSums[indexBackward].text = string.Empty;
                dresscolorSums[indexBackward].color = startingColorSum;
            }
        }
    }

    /// <summary>
    /// Same bookkeeping as checkDressCodeColorTexts, applied to Dresscode and the dresscode lists.
    /// </summary>
    void checkDressCodeTexts(DAO.Cloth_item itemEquipped, DAO.Cloth_item theItem_selected, bool isEntering = true) //IN = true; OUT = false;
    {
        int indexForward = -1;
        int indexBackward = -1;

        if (itemEquipped.Dresscode != -1 && itemEquipped.Dresscode != 0 && itemEquipped.Dresscode < 5)
        {
            int dressCodeNumber = int.Parse(dresscodeTotals[(int)itemEquipped.Dresscode - 1].text) - (1 * dressCodeTalentMultiplier);
            dresscodeTotals[(int)itemEquipped.Dresscode - 1].text = dressCodeNumber.ToString();
            indexForward = (int)itemEquipped.Dresscode - 1;
        }

        if (theItem_selected.Dresscode != -1 && theItem_selected.Dresscode != 0 && theItem_selected.Dresscode < 5)
        {
            int dressCodeNumber = int.Parse(dresscodeTotals[(int)theItem_selected.Dresscode - 1].text) + (1 * dressCodeTalentMultiplier);
            dresscodeTotals[(int)theItem_selected.Dresscode - 1].text = dressCodeNumber.ToString();
            indexBackward = (int)theItem_selected.Dresscode - 1;
        }

        if (indexForward != indexBackward && isEntering == true)
        {
            if (indexBackward != -1)
            {
                dresscodeSums[indexBackward].text = "(+" + (1 * dressCodeTalentMultiplier) + ")";
                dresscodeSums[indexBackward].color = colorGreen;
            }

            if (indexForward != -1)
            {
                dresscodeSums[indexForward].text = "(-" + (1 * dressCodeTalentMultiplier) + ")";
                dresscodeSums[indexForward].color = colorRed;
            }
        }
        else if (isEntering == false)
        {
            if (indexForward != -1)
            {
                dresscodeSums[indexForward].text = string.Empty;
                dresscodeSums[indexForward].color = startingColorSum;
            }

            if (indexBackward != -1)
            {
                dresscodeSums[indexBackward].text = string.Empty;
                dresscodeSums[indexBackward].color = startingColorSum;
            }
        }
    }

    /// <summary>
    /// Polls each frame for a pending change animation requested by the click handler's customizer
    /// callback.
    /// </summary>
    void Update()
    {
        if (triggerClothanimWhenPossible)
        {
            // While the customizer has no animators yet, the flag stays set and the check repeats
            // next frame.
            if (customizer.animatorsBasic.Count > 0)
            {
                // Cleared before the state check, so if any animator is already playing a change
                // animation the new trigger is dropped rather than retried.
                triggerClothanimWhenPossible = false;

                bool triggerIt = true;
                Animator[] animators = customizer.animatorsBasic.ToArray();
                //Checkin if any animator is in any of the changing states
                for (int i = 0; i < animators.Length; ++i)
                {
                    AnimatorStateInfo iCurrentStateInfo = animators[i].GetCurrentAnimatorStateInfo(0);
                    if (iCurrentStateInfo.shortNameHash == Animator.StringToHash("anim_changeLegs") ||
                        iCurrentStateInfo.shortNameHash == Animator.StringToHash("anim_changeShoes") ||
                        iCurrentStateInfo.shortNameHash == Animator.StringToHash("anim_changeTorso") ||
                        iCurrentStateInfo.shortNameHash == Animator.StringToHash("anim_changeHair"))
                    {
                        triggerIt = false;
                    }
                }
                if (triggerIt)
                {
                    // Hat changes use the "changed_hair" trigger; glasses, neck and piercing
                    // changes set no trigger.
                    if (typeToTrigger == PieceData.Type.torso)
                    {
                        //Trigger change
                        for (int i = 0; i < animators.Length; ++i)
                        {
                            animators[i].SetTrigger("changed_torso");
                        }
                    }
                    else if (typeToTrigger == PieceData.Type.legs)
                    {
                        //Trigger change
                        for (int i = 0; i < animators.Length; ++i)
                        {
                            animators[i].SetTrigger("changed_legs");
                        }
                    }
                    else if (typeToTrigger == PieceData.Type.shoes)
                    {
                        //Trigger change
                        for (int i = 0; i < animators.Length; ++i)
                        {
                            animators[i].SetTrigger("changed_shoes");
                        }
                    }
                    else if (typeToTrigger == PieceData.Type.hat)
                    {
                        //Trigger change
                        for (int i = 0; i < animators.Length; ++i)
                        {
                            animators[i].SetTrigger("changed_hair");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clicking the open section does nothing; any other index refills, and FillData re-reads the
    /// equipped items from ClothDAO to recompute the tallies.
    /// </summary>
    public void OnButtonSectionClicked(int i)
    {
        if (i == current_section)
            return;
        current_section = i;
        FillData();
    }

    /// <summary>
    /// Restores the avatar's stored pieces for this youtuber id and rebuilds it with an empty
    /// callback, so no change animation is queued; it then restores videos and colliders and
    /// leaves.
    /// </summary>
    public void OnButtonClose()
    {
        yc.avatar.BackToOriginalPieces((int)yc.data.Id);
        customizer.Customize(yc.avatar, () => { });
        UIController.instance.uiGame.ShowVideos();
        PlayerStateManager player = Game.instance.GetPlayerFromId(Engine.Get().youtuberSelected);
        player.SetUpColliders();
        Out();
    }

    /// <summary>
    /// Persists the avatar through yc.Save before leaving, then refreshes colliders and the
    /// youtuber's offset attributes.
    /// </summary>
    public void OnButtonAccept()
    {

        yc.Save();
        Out();
        UIController.instance.uiGame.ShowVideos();
        PlayerStateManager player = Game.instance.GetPlayerFromId(Engine.Get().youtuberSelected);
        player.SetUpColliders();
        Game.instance.GetEngine().youtuber.SetOffsetAttributes();
        
    }

    /// <summary>
    /// Cancels the player's orders before closing, then marks the future party as unpaid, saves it
    /// and records attendance through the events controller.
    /// </summary>
    public void OnButtonCancelParty()
    {
        PlayerStateManager player = Game.instance.GetPlayerFromId(Engine.Get().youtuberSelected);
        player.CancelAllOrders();

        OnButtonClose();

        DAO.Event Party = Engine.Get().youtuber.GetFutureParty();
        Party.Payed = 0;
        Party.Save();
        Game.instance.GetEngine().events.PlayerAssistedToEvent((int)Party.Id);

        Engine.Get().narrativa.CheckLoadScene(); //Important to not to cause a null ref because the assisted event
    }

    public void ScrollDown()
    {

    }
    public void ScrollUp()
    {

    }

    #endregion
    #region InOut


    /// <summary>
    /// Returns right after base.In while loading, and then the callback is not invoked. Otherwise
    /// it loads purchased pieces per type for the youtuber's sex and save id, resumes the engine,
    /// opens section 0 and fills.
    /// </summary>
    public override void In(delegate_InFinished callback = null)
    {
        base.In();
        if (Game.instance.loading)
            return;

        currentPieces = new Dictionary<PieceData.Type, DAO.Cloth_items>();

        PlayerStateManager player = Game.instance.GetPlayerFromId(Engine.Get().youtuberSelected);
        yc = player.youtuber;
        customizer = player.customizer;

        foreach (PieceData.Type aux in PieceData.PieceDataValuesHelper)
        {
            DAO.Cloth_items purchased = ClothDAO.GetClothPurchased(aux, true, (int)yc.data.Sex, (int)Game.instance.GetEngine().savegameData.Id);
            currentPieces.Add(aux, purchased);
        }
        Game.instance.GetEngine().resume();
        current_section = 0;

        FillData();

        if (callback != null)
            callback();
    }

    /// <summary>
    /// Leaving cancels the first player's current order when not loading, which also ends a
    /// pre-party clothing order; the callback runs in every case.
    /// </summary>
    public override void Out(delegate_OutFinished callback = null)
    {
        base.Out();

        if (!Game.instance.loading)
        {
            if (Game.instance.player[0].currentOrderQueue != null)
                Game.instance.player[0].CancelCurrentAction(-1);
        }

        if (callback != null)
            callback();
    }
    #endregion

    /// <summary>
    /// Box whose click last applied a piece; its button is re-enabled on the next click.
    /// </summary>
    UICCEditorBox lastItemSelected;
    #region Private Methods

    /// <summary>
    /// Resets local position and scale after SetParent, because SetParent(Transform) keeps the
    /// world transform and would otherwise leave the box offset or scaled.
    /// </summary>
    UICCEditorBox GetBoxItem()
    {

        GameObject theBoxItem = Instantiate(prefabEditorBoxItem, Vector3.zero, Quaternion.identity);
        theBoxItem.transform.SetParent(trContent);
        theBoxItem.transform.localPosition = Vector3.zero;
        theBoxItem.transform.localScale = Vector3.one;
        theBoxItem.SetActive(true);
        return theBoxItem.GetComponent<UICCEditorBox>();
    }
    #endregion

    /// <summary>
    /// Only acts when the clothing shop is unlocked: it leaves this screen, hides all screens,
    /// marks the store to open directly, and queues a shop order on the first player.
    /// </summary>
    public void OnButtonStore()
    {
        if (Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.ClothShop))
        {
            Game.instance.player[0].CancelCurrentAction(-1);
            Out();
            UIController.instance.HideAllScreens();

            UIWebShopScreen.directOpenStore = UIWebShopScreen.StoreType.Tobby;
            Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Shop, Game.instance.player[0]));
        }
    }

    /// <summary>
    /// Opens the info popup keyed to the closet.
    /// </summary>
    public void ButtonOpenHelp()
    {
        UIController.instance.ShowGenericPopupInfo(UIGenericPopupInfo.InfoKeyPoint.Closet);
    }
}
