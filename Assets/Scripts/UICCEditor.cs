/*
 * Runs the appearance step of character creation: a grid of piece thumbnails and a row of color
 * swatches that edit the avatar held by cc. Awake caches the cloth catalogs for each piece type
 * (male, female and all) and pre-creates 100 hidden thumbnail boxes. Each tab button enables all
 * eleven tab buttons, disables its own, and calls FillSex or Fill. Those methods hide every pooled
 * box, hand boxes out again through GetAvailableBox, rebuild the swatches from scratch, and wire
 * click callbacks that change cc.avatar and call cc.Apply. The completion callback of cc.Apply
 * refills the same view. A piece pick also sets a flag that Update consumes on the first frame the
 * preview animators exist, firing a change trigger only if none of them is in a change animation.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UICCEditor : MonoBehaviour
{
    public CharacterCreation cc;
    public GameObject originalEditorBox;
    public Transform trContent;
    public GameObject originalColorBox;
    public Transform trContentColor;
    public GameObject goColors;

    public GameObject goPanelSex;
    public GameObject goPanelOther;

    public Button[] buttons;

    public UICCEditorBox boxMale;
    public UICCEditorBox boxFemale;

    /// <summary>
    /// Color swatches are not pooled: they are cloned on every fill and destroyed by EmptyColor.
    /// </summary>
    List<UICCColorBox> instances_color;
    /// <summary>
    /// Pool of thumbnail boxes; an inactive entry is free for reuse.
    /// </summary>
    List<UICCEditorBox> instances;

    /// <summary>
    /// Catalogs keyed by piece type for sex 0 and sex 1, fetched without color; Fill sorts these
    /// lists in place each time a type is shown.
    /// </summary>
    Dictionary<PieceData.Type, DAO.Cloth_items> piecesMale;
    Dictionary<PieceData.Type, DAO.Cloth_items> piecesFemale;

    /// <summary>
    /// Catalog with colors, used by Fill to look up a thumbnail's icon path by matching model, sex,
    /// variation, color and type.
    /// </summary>
    Dictionary<PieceData.Type, DAO.Cloth_items> allPieces;

    /// <summary>
    /// Set in the Apply callback of a piece pick and cleared by Update; typeToTrigger decides which
    /// animator trigger fires.
    /// </summary>
    bool triggerClothanimWhenPossible;
    PieceData.Type typeToTrigger;
	
     /// <summary>
     /// Item that matched the avatar's worn model and variation in the last Fill; swatch clicks
     /// write the chosen color index into it.
     /// </summary>
     DAO.Cloth_item currentClothItem;
     
     /// <summary>
     /// Type shown by the last Fill; the scroll position is reset only when this changes.
     /// </summary>
     PieceData.Type currentwindowType;
	
	 /// <summary>
	 /// Fallback tint for hair and beard icons when the avatar's current color is white; it is
	 /// updated each time a tinted icon path is built.
	 /// </summary>
	 Color lastColorSelected = Color.white;
	
	

	void Awake ()
    {
        // The templates stay hidden so that only their clones show in the content lists.
        originalEditorBox.SetActive(false);
        originalColorBox.SetActive(false);
        instances = new List<UICCEditorBox>();
        instances_color = new List<UICCColorBox>();

        piecesMale = new Dictionary<PieceData.Type, DAO.Cloth_items>();
        piecesFemale = new Dictionary<PieceData.Type, DAO.Cloth_items>();

        allPieces = new Dictionary<PieceData.Type, DAO.Cloth_items>();

        // One entry per value in PieceData.PieceDataValuesHelper; Dictionary.Add throws if a type
        // appears twice.
        foreach (PieceData.Type tmp in PieceData.PieceDataValuesHelper)
        {
			// The second argument is the sex code, 0 for male and 1 for female, as used by Fill.
			DAO.Cloth_items temp = ClothDAO.GetClothNoColor(tmp,0);

            piecesMale.Add(tmp, temp);

            temp = ClothDAO.GetClothNoColor(tmp,1);
            piecesFemale.Add(tmp, temp);

			allPieces.Add(tmp, ClothDAO.GetCloth(tmp));

        }

        // Boxes are pre-created so that typical lists need no instantiation; GetAvailableBox grows
        // the pool past 100 when needed.
        for (int i = 0; i < 100; ++i)
        {
            UICCEditorBox b = GetNewBox();
            b.gameObject.SetActive(false);
            instances.Add(b);
        }
    }
    /// <summary>
    /// Called by UICCMain when the editor step is shown; it always opens on the sex tab.
    /// </summary>
    public void OnEnter()
    {
        OnButtonSex();
    }
    void EmptyColor()
    {
        // Unity's Destroy takes effect at the end of the frame, so the old swatches can still be
        // in the layout while new ones are added in the same frame.
        for (int i = 0; i < instances_color.Count; ++i)
        {
            Destroy(instances_color[i].gameObject);
        }
        instances_color.Clear();
    }
    UICCEditorBox GetAvailableBox()
    {
        // Returns the first hidden box in pool order, so after Empty the boxes are handed out in
        // the same order on each fill.
        UICCEditorBox box = instances.Find(b => b.gameObject.activeSelf == false);
        if (box != null)
        {
            box.gameObject.SetActive(true);
            return box;
        }
        else
        {
            // GetNewBox already activates the box; it is added to instances, so Empty will
            // hide it and later calls reuse it.
            box = GetNewBox();
            instances.Add(box);
            return box;
        }
    }
    /// <summary>
    /// Hides every pooled box and both panels; swatches are cleared separately by EmptyColor, and
    /// the caller turns on the panel it needs.
    /// </summary>
    void Empty()
    {
        for (int i = 0; i < instances.Count; ++i)
        {
            instances[i].gameObject.SetActive(false);
        }

        goPanelSex.SetActive(false);
        goPanelOther.SetActive(false);
    }
    void FillSex()
    {
        // Shows the two fixed sex boxes plus skin swatches for the current sex. Choosing a sex
        // calls Default on the avatar before applying, so earlier picks are replaced by that sex's
        // defaults.
        Empty();
        goPanelSex.SetActive(true);

        // The data passed is null, and the handlers ignore their argument.
        boxMale.Fill(null, (object data) =>
        {
            cc.avatar.sex = AvatarData.ESex.Male;
            cc.avatar.Default();
            cc.Apply(delegate(){
                FillSex();
            });
        });


        boxFemale.Fill(null, (object data) =>
        {
            cc.avatar.sex = AvatarData.ESex.Female;
            cc.avatar.Default();
            cc.Apply(delegate () {
                FillSex();
            });
            FillSex();
        });



        // The avatar's skin piece; its Color field is the index of the swatch shown as selected.
        DAO.Avatar_piece skinColor = cc.avatar.pieces.Find(p => (int)p.Enum_type == (int)PieceData.Type.skin);

        EmptyColor();





        // The skin palette is requested with model 0 and variation 0; a null result hides the
        // swatch row.
        Color[] colors = AvatarCombination.instance.GetColors(PieceData.Type.skin, cc.avatar.sex, 0, 0);
        if (colors != null)
        {
            goColors.SetActive(true);
            for (int i = 0; i < colors.Length; ++i)
            {
                UICCColorBox b = GetBoxColor();
                Color c = colors[i];
              
                bool selected = i == skinColor.Color;
						// Alpha is forced to 1 so the swatch is opaque whatever alpha the palette
						// holds.
						c.a = 1;
                // The shown color is the palette color multiplied component-wise by a fixed tint.
                // The swatch's data is its index i, which the handler casts back to int.
                b.Fill(true, selected, c*(Color32)new Color32(236,194,177,255), i, (object data) =>
                {
                    int index = (int)data;
                  
                    cc.avatar.SetColor(PieceData.Type.skin, index);

                    cc.Apply(delegate () {
                        FillSex();
                    });
                });
                instances_color.Add(b);
            }
        }
        else
        {
            goColors.SetActive(false);
        }
    }

    /// <summary>
    /// Fills the specified type of piece.
    /// </summary>
    /// <param name="type">The type of piece: hair, torso...</param>
    /// <param name="sex">The sex of the youtuber: 0 = male , 1 = female</param>
    void Fill(PieceData.Type type, int  sex)
    {
        // Rebuilds the grid for one piece type: it sorts the catalog, assigns one box per item
        // with its icon, click handler and lock state, and marks the worn item. It then rebuilds
        // the swatches for the worn piece and resets the scroll position when the type changed.
        // Every pick or swatch click applies the change and calls Fill again with the same type
        // and sex.
        Empty();

        goPanelOther.SetActive(true);

        DAO.Avatar_piece piece = cc.avatar.pieces.Find(p => (int)p.Enum_type == (int)type);

        DAO.Cloth_items allPiecesForType = allPieces[type];
        DAO.Cloth_items pieces = sex == 0 ? piecesMale[type] : piecesFemale[type];

        // Order: items with the larger Is_in_character_creation first (1 before 0), then ascending
        // Model, Variation, Color and Title. For example, two unlocked items with models 2 and 1
        // show model 1 first. The cached list itself is reordered.
        pieces.Sort((DAO.Cloth_item x, DAO.Cloth_item y) =>
        {
            int res = (y.Is_in_character_creation.CompareTo(x.Is_in_character_creation));
            if (res == 0)
            {
                res = x.Model.CompareTo(y.Model);
            }
            if (res == 0)
            {
                res = x.Variation.CompareTo(y.Variation);
            }
            if (res == 0)
            {
                res = x.Color.CompareTo(y.Color);
            }
            if (res == 0)
            {
                res = x.Title.CompareTo(y.Title);
            }
            return res;
        });

        for (int i = 0; i < pieces.Count; ++i)
        {
            DAO.Cloth_item item = pieces[i];
            UICCEditorBox box = GetAvailableBox();
			
            // The icon name comes from the colored catalog entry with the same model, sex,
            // variation, color and type.
            string name = allPiecesForType.Find(p => p.Model == item.Model && p.Sex == item.Sex && p.Variation == item.Variation && p.Color == item.Color && p.Type == item.Type).Store_icon_path;
			// The resource key is "Store/Cloth/" plus the icon name, and it is looked up in
			// AssetsLoader.images below.
			string sprite_route_tambien = "Store/Cloth/" + name;
           

            // Replace swaps every occurrence of "face" in the path, so eyes and mouth pick their
            // own icons.
            if (type == PieceData.Type.eyes)
            {
				sprite_route_tambien = sprite_route_tambien.Replace("face", "eyes");
				
               
            }
            else if (type == PieceData.Type.mouth)
            {
				sprite_route_tambien = sprite_route_tambien.Replace("face", "mouth");

            }
			
			
			// Tint for hair and beard icons: the current hair color, or the beard color when
			// showing beards.
			Color ce = cc.avatar.GetCurrentColor(PieceData.Type.hair);
			if (type == PieceData.Type.beard) {
				ce = cc.avatar.GetCurrentColor(PieceData.Type.beard);
			}
		
			// GetPiece(type).Type is the worn model number (it is compared with item.Model below);
			// with model 0 worn, beard, glasses and hair reset their color index to 0.
			if(cc.avatar.GetPiece(type).Type == 0){
		
				if(type == PieceData.Type.beard || type == PieceData.Type.glasses || type == PieceData.Type.hair){
				cc.avatar.SetColor (type, 0); 
				
				}
				
			}
			
		
			
			if(ce == Color.white)
			{
					
					ce = lastColorSelected;
					
			}
			

			// For hair and beard, the part of the icon name after its last "_" is replaced by the
			// tint as six uppercase hex digits. For example, "abc_01" with Color(1,0,0), converted
			// to Color32 (255,0,0), becomes "abc_FF0000".
			if( type == PieceData.Type.hair || type == PieceData.Type.beard)
			{
			
			if(!(string.IsNullOrEmpty(name)) && name != "store_" && ce != Color.white){
			
			string change_color = name.Substring(0, name.LastIndexOf('_'));
			change_color = change_color +"_" + HexString (ce, false);
					
					sprite_route_tambien = "Store/Cloth/" + change_color;
					
					lastColorSelected = ce;
				
			}
		}
			  // An empty name or bare "store_" means the item has no icon, so types that can be
			  // left empty get a placeholder icon; other types keep the path built above.
			  if (name == string.Empty || name == "store_")
                {
                    if (type == PieceData.Type.hair)
                    { 
						sprite_route_tambien = "Store/Cloth/store_hair_b_empty";
                    }
                    else if (type == PieceData.Type.beard)
                    {
					   sprite_route_tambien = "Store/Cloth/store_beard_m_00_empty";
                    }
                    else if (type == PieceData.Type.glasses)
                    {
					   sprite_route_tambien = "Store/Cloth/store_comple_gafas_b_00_empty";
                    }
                    else if (type == PieceData.Type.hat)
                    {
					   sprite_route_tambien = "Store/Cloth/store_hat_b_00_empty";
                    }
                    else if (type == PieceData.Type.neck)
                    {
					   sprite_route_tambien = "Store/Cloth/store_neck_b_00_empty";
                    }
                }

			
				// An unknown key leaves the box with no sprite.
				if(AssetsLoader.images.ContainsKey(sprite_route_tambien))
				{
					box.image.sprite = AssetsLoader.images[sprite_route_tambien].sprite;
				}else{
					box.image.sprite = null;
				}
               
				 
				// The click sets model and variation, and takes the color from the item except for
				// hair and beard, whose color comes from the swatches. No equipped list is passed
				// to the hover panel.
				box.Fill(item, (object data) =>
                {
                    DAO.Cloth_item dataItem = (DAO.Cloth_item)data;
                    cc.avatar.SetPiece(type, (int)dataItem.Model);
                    cc.avatar.SetVariation(type, (int)dataItem.Variation);
                    if (type != PieceData.Type.hair && type != PieceData.Type.beard)
                    {
                        cc.avatar.SetColor(type, (int)dataItem.Color);
                    }

                    cc.Apply(delegate () {
                        triggerClothanimWhenPossible = true;
                        typeToTrigger = type;
                        Fill(type, sex);
                    });
                },
                null);

                // Enabled here, then overridden by the lock and current-item checks below; the
                // last write wins. button is assigned in the box's Start, so it can still be null.
                if (box.button != null)
                    box.button.interactable = true;

            // Only Is_in_character_creation == 1 is unlocked; any other value dims the box and
            // blocks clicks.
            if (item.Is_in_character_creation == 1)
            {
                box.SetLock(false);
                if (box.button != null)
                    box.button.interactable = true;
            }
            else
            {
                box.SetLock(true);
                if (box.button != null)
                    box.button.interactable = false;
            }

            // Color is not compared. The worn item is focused in the EventSystem and made
            // non-clickable, and if several items match, the last one becomes currentClothItem.
            if (item.Model == piece.Type && item.Variation == piece.Variation)
            {
                currentClothItem = item;
                EventSystem.current.SetSelectedGameObject(box.gameObject);
                if (box.button != null)
                    box.button.interactable = false;
            }
        }

        EmptyColor();
        // Eyes get no swatches, and goColors keeps whatever state the previous fill gave it.
        if (type != PieceData.Type.eyes)
        {
            // The palette depends on the worn piece's type, model and variation and on the sex
            // passed in.
            Color[] colors = AvatarCombination.instance.GetColors((PieceData.Type)(int)piece.Enum_type, (AvatarData.ESex)sex, (int)piece.Type, (int)piece.Variation);
            if (colors != null)
            {
                goColors.SetActive(true);
                for (int i = 0; i < colors.Length; ++i)
                {
                    UICCColorBox b = GetBoxColor();
                    Color c = colors[i];
                    bool selected = i == piece.Color;
                    c.a = 1;
                    b.Fill(true, selected, c, i, (object data) =>
                    {
                        int index = (int)data;
                        currentClothItem.Color = index;
                        cc.avatar.SetColor(type, index);
                        cc.Apply(delegate () {
                            Fill(type, sex);
                        });
                    });
                    instances_color.Add(b);
                }
            }
            else
            {
                goColors.SetActive(false);
            }
        }

        // Refills after a pick keep the scroll position; switching type sets the anchored y to 0
        // and keeps the current x and z.
        if(type != currentwindowType)
        {
            trContent.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(trContent.localPosition.x, 0, trContent.localPosition.z);
        }
        currentwindowType = type;
    }

    /// <summary>
    /// Unity's SetParent keeps world position by default, so the local transform is reset to let
    /// the layout place the clone.
    /// </summary>
    UICCColorBox GetBoxColor()
    {
        GameObject go = Instantiate(originalColorBox);
        go.transform.SetParent(trContentColor);
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        go.SetActive(true);
        return go.GetComponent<UICCColorBox>();
    }
    /// <summary>
    /// Same cloning as GetBoxColor for thumbnail boxes under trContent; callers add the result to
    /// instances.
    /// </summary>
    UICCEditorBox GetNewBox()
    {
        GameObject go = Instantiate(originalEditorBox);
        go.transform.SetParent(trContent);
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        go.SetActive(true);
        return go.GetComponent<UICCEditorBox>();
    }
    void Update()
    {
        // The flag is cleared on the first frame with at least one basic animator. If any animator
        // is then in a change state, the trigger for that pick is skipped, not retried.
        if (triggerClothanimWhenPossible == true)
        {
            if (cc.customizer.animatorsBasic.Count > 0)
            {
                triggerClothanimWhenPossible = false;

                bool requisitesMeet = true;
                Animator[] animators = cc.customizer.animatorsBasic.ToArray();
                for (int i = 0; i < animators.Length; ++i)
                {
                    AnimatorStateInfo info = animators[i].GetCurrentAnimatorStateInfo(0);
                    // Only layer 0 is checked; the four change states are matched by short-name
                    // hash.
                    if (info.shortNameHash == Animator.StringToHash("anim_changeLegs") ||
                       info.shortNameHash == Animator.StringToHash("anim_changeShoes") ||
                       info.shortNameHash == Animator.StringToHash("anim_changeTorso") ||
                        info.shortNameHash == Animator.StringToHash("anim_changeHair"))
                    {
                        requisitesMeet = false;
                    }
                }

                if (requisitesMeet)
                {
                    // Only torso, legs, shoes and hair have triggers; other types consume the flag
                    // without effect.
                    if (typeToTrigger == PieceData.Type.torso)
                    {
                        foreach (Animator ani in animators)
                        {
                            ani.SetTrigger("changed_torso");
                        }
                    }
                    else if (typeToTrigger == PieceData.Type.legs)
                    {
                        foreach (Animator ani in animators)
                        {
                            ani.SetTrigger("changed_legs");
                        }

                    }
                    else if (typeToTrigger == PieceData.Type.shoes)
                    {
                        foreach (Animator ani in animators)
                        {
                            ani.SetTrigger("changed_shoes");
                        }
                    }
                    else if (typeToTrigger == PieceData.Type.hair)
                    {
                        foreach (Animator ani in animators)
                        {
                            ani.SetTrigger("changed_hair");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Requires at least 11 buttons: index 0 is sex and 1 to 10 follow the handlers below, with 10
    /// for neck accessories.
    /// </summary>
    public void ActiveButtons()
    {
        for(int i = 0; i < 11; ++i)
        {
            buttons[i].interactable = true;
        }
    }
    /// <summary>
    /// Each tab handler enables every tab, disables its own so the open tab can't be clicked again,
    /// then fills the view; the ESex value is passed as the int sex code.
    /// </summary>
    public void OnButtonSex()
    {
        ActiveButtons();
        buttons[0].interactable = false;
        FillSex();
    }
    public void OnButtonHair()
    {
        ActiveButtons();
        buttons[1].interactable = false;
        Fill(PieceData.Type.hair, (int)cc.avatar.sex);
    }
    public void OnButtonEyes()
    {
        ActiveButtons();
        buttons[2].interactable = false;
        Fill(PieceData.Type.eyes, (int)cc.avatar.sex);
    }
    public void OnButtonMouth()
    {
        ActiveButtons();
        buttons[3].interactable = false;
        Fill(PieceData.Type.mouth, (int)cc.avatar.sex);
    }
    public void OnButtonBeard()
    {
        ActiveButtons();
        buttons[4].interactable = false;
        Fill(PieceData.Type.beard, (int)cc.avatar.sex);
    }
    public void OnButtonHat()
    {
        ActiveButtons();
        buttons[5].interactable = false;
        Fill(PieceData.Type.hat, (int)cc.avatar.sex);
    }
    public void OnButtonTorso()
    {
        ActiveButtons();
        buttons[6].interactable = false;
        Fill(PieceData.Type.torso, (int)cc.avatar.sex);
    }
    public void OnButtonLegs()
    {
        ActiveButtons();
        buttons[7].interactable = false;
        Fill(PieceData.Type.legs, (int)cc.avatar.sex);
    }
    public void OnButtonShoes()
    {
        ActiveButtons();
        buttons[8].interactable = false;
        Fill(PieceData.Type.shoes, (int)cc.avatar.sex);
    }
    public void OnButtonGlasses()
    {
        ActiveButtons();
        buttons[9].interactable = false;
        Fill(PieceData.Type.glasses, (int)cc.avatar.sex);
    }
    public void OnButtonAccessories()
    {
        ActiveButtons();
        buttons[10].interactable = false;
        Fill(PieceData.Type.neck, (int)cc.avatar.sex);
    }
	
	
	
	/// <summary>
	/// Each channel is written in uppercase base 16 and left-padded to two digits. For example,
	/// (10,200,5) gives "0A", "C8" and "05", so the result is "0AC805". With includeAlpha the
	/// result is prefixed with "#" and the alpha pair is appended.
	/// </summary>
	private string HexString(Color32 aColor, bool includeAlpha = false)
	{
		string color_r = Convert.ToString(aColor.r, 16).ToUpper();
		string color_g = Convert.ToString(aColor.g, 16).ToUpper();
		string color_b = Convert.ToString(aColor.b, 16).ToUpper();
		string color_a = Convert.ToString(aColor.a, 16).ToUpper();
	
		while (color_r.Length < 2) {
			color_r = "0" + color_r;
		}
		while (color_g.Length < 2) {
			color_g = "0" + color_g;
		}
		while (color_b.Length < 2) {
			color_b = "0" + color_b;
		}
		while (color_a.Length < 2) {
			color_a = "0" + color_a;
		}
	
		if (includeAlpha)
		{
			return "#" + color_r + color_g + color_b + color_a;
		}
		else
		{
			return color_r + color_g + color_b;
		}
	}
	
}
