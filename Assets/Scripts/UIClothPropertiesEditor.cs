/*
 * Editor panel for the cloth_item table. On start it opens the SQLite database under Resources and
 * fills the two dress-code dropdowns from enum values. Selecting a piece calls ClothItemChanged,
 * which saves pending edits, finds or creates the matching row by a composite key, copies its
 * fields into the inputs and makes it current. Each input callback writes its value into the
 * current item and marks it changed, and SaveCurrent persists it. UpdateAvatarDescriptor turns a
 * whole avatar into its sex followed by comma-separated item ids.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using DAO;
using static ClothDAO;
using Mono.Data.Sqlite;

public class UIClothPropertiesEditor : MonoBehaviour {

    public InputField price;
    public InputField level;
    public InputField motivation;
    public InputField social;
    public InputField title;
    public InputField buy_location;
    public Dropdown home;
    public Dropdown dresscode;
    public Dropdown dresscode_color;
    public Toggle available;
    public Text IDText;
    public Text KeyText;
    public InputField dataresult;
    
    /// <summary>
    /// Items cached by composite key, so each key is queried or created at most once per session.
    /// </summary>
    Dictionary<string, Cloth_item> clothData;
    /// <summary>
    /// Set by the input callbacks and cleared by SaveCurrent, so rows that have not changed are not
    /// written again.
    /// </summary>
    bool changed;
    Cloth_item current;

    void Start()
    {
        StartCoroutine(InitEditor());
    }

    public IEnumerator InitEditor()
    {
        Debug.Log("init " + Application.dataPath);
        // The database must be open before any Cloth_items query runs; the completion delegate
        // does nothing.
        yield return SqliteDatabase.instance.cStartDB(Application.dataPath + "/Resources/youtubers.bytes", delegate
        {
        });
        clothData = new Dictionary<string, Cloth_item>();

        dresscode.captionText.text = LocaleManager.getLiteral("dresscode");
        // Enum.GetValues returns values in ascending order, so option i is the i-th value.
        // ClothItemChanged and dresscodeChanged treat the option index and the stored value as the
        // same number.
        dresscode.options = new List<Dropdown.OptionData>();
        foreach (Dresscode dc in Enum.GetValues(typeof(Dresscode)))
        {
            Dropdown.OptionData option = new Dropdown.OptionData(dc.ToString());
            dresscode.options.Add(option);
        }
        
        dresscode_color.captionText.text = LocaleManager.getLiteral("dresscode_color");
        dresscode_color.options = new List<Dropdown.OptionData>();
        foreach (DresscodeColor dc in Enum.GetValues(typeof(DresscodeColor)))
        {
            Dropdown.OptionData option = new Dropdown.OptionData(dc.ToString());
            dresscode_color.options.Add(option);
        }

        yield return null;
    }

    void Update () {	
	}

    public Cloth_item getClothItem(string key)
    {
        Cloth_items obj = new Cloth_items();
        // Returns the first matching row, or null when there is none. Unlike the overload below,
        // it neither caches nor creates rows.
        obj.GetBySqlStatement("select * from cloth_item where key={0}", key);
        if (obj.Count > 0)
            return obj[0];
        else
            return null;
    }

    public Cloth_item getClothItem(string prefab, string texture, int type, int model, int variation, int color, int sex)
    {
        Cloth_item obj = null;

        // Example: sex 1, type 3, prefab "Hat", texture "Red" and color 2 give "1#3#Hat#Red#2".
        // Model and variation are not part of the key.
        string key = sex + "#" + type + "#" + prefab + "#" + texture + "#" + color;

        if (!clothData.ContainsKey(key))
        {
            Cloth_items objs = new Cloth_items();
            objs.GetBySqlStatement("select * from cloth_item where key={0}", key);
            if (objs.Count > 0)
                obj = objs[0] as Cloth_item;
            else
            {
                // No row exists yet, so a default row is saved at once. Every key looked up
                // therefore ends up stored.
                obj = new Cloth_item();
                obj.Type = type;
                obj.Model = model;
                obj.Variation = variation;
                obj.Color = color;
                obj.Sex = sex;
                obj.Price = 0;
                obj.Level = 1;
                obj.Reward_motivation = 0;
                obj.Reward_social = 0;
                obj.Num_house = 0;
                obj.Dresscode = 0;
                obj.Dresscode_color = 0;
                obj.Is_in_character_creation = 1;
                obj.Key = key;
                obj.Save();
            }
            clothData.Add(key, obj);
        }
        else
            obj = clothData[key];

        return obj;
    }

    public void SaveCurrent()
    {
        if (current != null && changed)
        {
            current.Save();
            changed = false;
        }
    }

    public void ClothItemChanged(string prefab, string texture, int type, int model, int variation, int color, int sex)
    {
        // Edits to the previous item are persisted before current is replaced.
        SaveCurrent();

        Cloth_item obj = getClothItem(prefab, texture, type, model, variation, color, sex);

        // Clearing current means any change callbacks fired while the inputs are filled find no
        // item and mark nothing changed.
        current = null;
        price.text = "" + obj.Price;
        level.text = "" + obj.Level;
        motivation.text = "" + obj.Reward_motivation;
        social.text = "" + obj.Reward_social;   
        home.value = (int)obj.Num_house;
        // The stored values are used directly as option indices, so an out-of-range value throws
        // here.
        home.captionText.text = home.options[(int)obj.Num_house].text;
        
        dresscode.value = (int)obj.Dresscode;
        dresscode.captionText.text = dresscode.options[(int)obj.Dresscode].text;
        
        dresscode_color.value = (int)obj.Dresscode_color;
        dresscode_color.captionText.text = dresscode_color.options[(int)obj.Dresscode_color].text;
        
        available.isOn = obj.Is_in_character_creation == 1;
        buy_location.text = "" + obj.Buy_location;
        // A null title is replaced with an empty string before it is shown.
        if (obj.Title == null) obj.Title = "";
        title.text = obj.Title;

        IDText.text = "" + obj.Id;
        KeyText.text = obj.Key;

        current = obj;
    }

    public void UpdateAvatarDescriptor(AvatarData avatar)
    {
        string avatarDescriptor = "";

        // There is one entry per piece type, in the order the helper yields them. Looking up a
        // missing row also creates it.
        foreach (PieceData.Type t in PieceData.PieceDataValuesHelper)
        {
            string modelPath = "";
            string texturePath = "";
            modelPath = avatar.GetGenericPartAndTexture(ref texturePath, t);

            Avatar_piece piece = avatar.GetPiece(t);
            Cloth_item clothItem = getClothItem(modelPath, texturePath, (int)t, (int)piece.Type, (int)piece.Variation, (int)piece.Color, (int)avatar.sex);
            // A comma goes before every id except the first; for example, sex 0 and ids 12, 40, 7
            // give "0#12,40,7".
            if (avatarDescriptor != string.Empty)
                avatarDescriptor += ",";
            avatarDescriptor += "" + clothItem.Id;
        }

        dataresult.text = (int)avatar.sex +  "#" + avatarDescriptor;
    }

    public void priceChanged()
    {
        if (current != null)
        {
            // long.Parse throws on empty or non-numeric text, which leaves both the item and the
            // changed flag as they were.
            current.Price = long.Parse(price.text);
            changed = true;
        }        
    }

    public void titleChanged()
    {
        if (current != null)
        {
            current.Title = title.text;
            changed = true;
        }
    }

    public void buyLocationChanged()
    {
        if (current != null)
        {
            current.Buy_location = long.Parse(buy_location.text);
            changed = true;
        }
    }

    public void motivationChanged()
    {
        if (current != null)
        {
            current.Reward_motivation = long.Parse(motivation.text);
            changed = true;
        }
    }
    public void socialChanged()
    {
        if (current != null)
        {
            current.Reward_social = long.Parse(social.text);
            changed = true;
        }
    }
    public void levelChanged()
    {
        if (current != null)
        {
            current.Level = long.Parse(level.text);
            changed = true;
        }
    }
    
    public void houseChanged()
    {
        if (current != null)
        {
            // The selected dropdown index is stored as the value.
            current.Num_house = home.value;
            changed = true;
        }
    }
    public void dresscodeChanged()
    {
        if (current != null)
        {
            current.Dresscode = dresscode.value;
            changed = true;
        }
    }
    public void dresscodeColorChanged()
    {
        if (current != null)
        {
            current.Dresscode_color = dresscode_color.value;
            changed = true;
        }
    }

    public void availableChanged()
    {
        if (current != null)
        {
            // The toggle is stored as 1 for on and 0 for off, matching the check in
            // ClothItemChanged.
            current.Is_in_character_creation = available.isOn ? 1 : 0;
            changed = true;
        }
    }
}
