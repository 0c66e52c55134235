/*
 * Reads and writes the technology tables through the DAO collection types, and most queries are
 * limited to the current savegame from Engine.GetSavegame(). Catalog queries read technology_item.
 * Ownership queries read technology_owned rows keyed by savegame, group and technology id, usually
 * filtered to active=1 and matched back to technology_item through a subquery. Purchases create
 * owned rows stamped with the current engine day, and SetActive keeps one active item per model in
 * a group. The remaining helpers build localized names and descriptions from an item's model,
 * level and reward fields.
 */
using UnityEngine;
using DAO;
using System;
using System.Collections.Generic;
 

//--Class for storing temporary tech health  at engine 
public class TechHealth
{
    /// <summary>
    /// Both dictionaries are keyed by an int id and start empty in the constructor, so callers can
    /// add entries without a null check.
    /// </summary>
    public Dictionary<int,float> objects ;
    public Dictionary<int , float> lifeTimes;
    //--in days
    public float startingLifetime = 30;

	
	public TechHealth()
	{
        objects = new Dictionary<int, float>();
        lifeTimes = new Dictionary<int, float>();
	}
}
 
//--MAnager for game technology
public static class TechnologyDAO
{
    // this is the global enums for the PCGROUP
    public enum PCParts
    {
        /// <summary>
        /// These values line up one for one with TechonolgyItem.TYPE (CASE 0 through
        /// SOFTWARE_VIDEO_EDITOR 7), so a value of either enum can be cast to the other.
        /// </summary>
        PC = 0,
        Keyboard = 1,
        Monitor = 2,
        Mouse = 3,
        Webcam = 4,
        Micro = 5,
        Headset = 6,
        Software = 7,
    }

    /// <summary>
    /// Lazily filled catalog shared by every caller of GetAll(); once loaded it is never reloaded.
    /// </summary>
    public static Technology_items tech_items;

    public static Technology_items GetAll()
    {
        // The table is queried only on the first call, and later calls return the same object, so
        // changes made to the catalog afterwards are not seen here.
        if (tech_items == null)
        {
            tech_items = new Technology_items();
            tech_items.GetAll();
        }
        return tech_items;
    }

    //-Return the tech that has mom
    public static Technology_owned GetTechHasMom()
    {
        Technology_owneds owneds = new Technology_owneds();
        // Returns the first owned row in this savegame whose has_mom flag is 1, or null when there
        // is none.
        owneds.GetBySqlStatement("select * from technology_owned where id_savegame={0} and has_mom=1", Engine.GetSavegame());

        if (owneds.Count > 0)
            return owneds[0];
        //--there is no mom
        return null;

    }

    //--return the group that the player owns 
    public static Technology_item GetPCGroupOwned(long id_group)
    {

        Technology_items items = new Technology_items();
        // The SQL returns a single aggregate row that adds up each reward column over the group's
        // active items, so only the reward fields of the returned item carry data. For example,
        // active items with reward_script 2 and 3 give reward_script 5.
        items.GetBySqlStatement("select sum(reward_script) as reward_script, sum(reward_interpret) as reward_interpret, sum(reward_audio) as reward_audio, sum(reward_edition) as reward_edition, sum(reward_effects) as reward_effects, sum(reward_rendering) as reward_rendering from technology_item where id in (select id_technology from technology_owned where id_savegame={0} and id_group={1} and active=1);", Engine.GetSavegame(), id_group);

        Technology_item _item = items[0];
        

        return _item;
    }
    //--return all the tech owned in this savegame
    public static Technology_owneds GetAllOwneds()
    {

        Technology_owneds owneds = new Technology_owneds();
        owneds.GetBySqlStatement("select * from technology_owned where id_savegame = {0};", Engine.GetSavegame());

        return owneds;
    }

    //--return the group that the player owns 
    public static Technology_items GetItemsOwneds(long id_group)
    {

        Technology_items items = new Technology_items();
        items.GetBySqlStatement("select * from technology_item WHERE id in (select id_technology from technology_owned where id_savegame={0} and id_group={1} and active=1);", Engine.GetSavegame(), id_group);

        return items;
    }


    //--return item type that is owned , onlyu one type at the time 
    public static Technology_item GetItemTypeOwned(long id_group, TechonolgyItem.TYPE type)
    {

        Technology_items items = new Technology_items();
        // The cast turns the enum into its model number, and only the first matching active item
        // in the group is returned.
        items.GetBySqlStatement("select * from technology_item WHERE id in (select id_technology from technology_owned where id_savegame={0} and id_group={1} and active=1) and model={2};", Engine.GetSavegame(), id_group,(int)type);

        if (items.Count == 0)
            return null;

        return items[0];
    }
    //--return the owned entry for a tech item
    public static Technology_owned GetTechOwned(long id_item)
    {

        Technology_owneds items = new Technology_owneds();
        // No group filter is applied here, so when the same technology is owned in several groups,
        // the first row returned is used.
        items.GetBySqlStatement("select * from technology_owned where id_savegame={0} and id_technology={1}", Engine.GetSavegame(),id_item);

        if (items.Count > 0)
            return items[0];

        return null;
    }


    //--return item type that is owned , ANY GROUP!!!, onlyu one type at the time 
    public static Technology_item GetItemTypeOwnedAnyGroup(TechonolgyItem.TYPE type)
    {

        Technology_items items = new Technology_items();
        // Same lookup as GetItemTypeOwned but over active items in every group, so it answers
        // whether any group has an item of this model.
        items.GetBySqlStatement("select * from technology_item WHERE id in (select id_technology from technology_owned where id_savegame={0} and active=1) and model={1};", Engine.GetSavegame(),(int)type);

        if (items.Count == 0)
            return null;

        return items[0];
    }

    //--gets the active monitor for this group
    public static Technology_item getMonitorActive(long id_group)
    {
        Technology_items items = new Technology_items();
        // Filters to the MONITOR model among the group's active owned items and returns the first
        // one.
        items.GetBySqlStatement("SELECT * from technology_item WHERE model = {0} AND id in (select id_technology from technology_owned where id_savegame={1} and id_group={2} and active=1);", (int)TechonolgyItem.TYPE.MONITOR, Engine.GetSavegame(), id_group);

        return items[0];
    }


	//--return all tech
	public static DAO.Technology_items GetAll(TechonolgyItem.TYPE type)
	{

        Technology_items items = new Technology_items();
		items.GetBySqlStatement("select * from technology_item where model = {0}", (int)type);


		return items;
	}

    //--adds a purchase
    public static void AddPurchaseTech( Technology_item item, int group,int lifetime = 30,int health = 100)
    {
        
        // Active and Has_mom are not set by this overload, so they keep whatever values the new
        // Technology_owned starts with.
        Technology_owned owned = new Technology_owned();
        owned.Id_group = group;
        owned.Id_savegame = Engine.GetSavegame();
        // The engine's current day is truncated to an int to form the purchase day.
        owned.Day_bought = (int)Game.instance.GetEngine().current_day;

        owned.Id_technology = item.Id;
        owned.Remaining_lifetime = lifetime;
        owned.Health = health;
        
        //--overrode state. we need to be able to add it also an wishlist
        owned.Purchasestate = (long)StoreDAO.PuchaseState.Purchased;
        owned.Last_config_selected = 0;
        owned.Save();
    }
    //--adds a purchase full
    public static void AddPurchaseTech(int id, int group, StoreDAO.PuchaseState _state,int active = 0, int lifetime = 30, int health = 100)
    {

        Technology_owned owned = new Technology_owned();
        owned.Id_group = group;
        owned.Id_savegame = Engine.GetSavegame();
        owned.Day_bought = (int)Game.instance.GetEngine().current_day;

        owned.Id_technology = id;
        owned.Active = active;
        owned.Remaining_lifetime = lifetime;
        owned.Health = health;

        //--overrode state. we need to be able to add it also an wishlist
        owned.Purchasestate = (long)_state;
        owned.Last_config_selected = 0;
        owned.Has_mom = 0;
        owned.Save();
    }

    //--set only the state
    public static void SetTechOwnedState(int id_tech, StoreDAO.PuchaseState state,int group)
    {
        Debug.Log("setting state tech =  " + id_tech + " " + state);
        // Only the purchasestate column of the row matching this savegame, technology and group
        // changes.
        SQL.ExecuteNonQuery("update technology_owned set purchasestate={0} where id_savegame={1} and id_technology={2} and id_group={3}", (int)state, Engine.GetSavegame(), id_tech,group);
    }
    //--adds the basic group for PC and such
    public static void AddPurchaseBasicPC(int group)
    {
        Technology_items baseSet = new Technology_items();
        baseSet.GetBySqlStatement("select * from technology_item where model_level=0");

        // Every catalog item at model_level 0 is added to the group as active and Purchased, with
        // the default 30 lifetime and 100 health.
        foreach (Technology_item item in baseSet)
        {
            //--purchases an active item at level 0 for 30 days
            AddPurchaseTech((int)item.Id, group, StoreDAO.PuchaseState.Purchased, 1, 30, 100);
        }
    }
    //--sets the has_mom flag
    public static void SetHasMom(int value,int id_technology,int group)
    {
        // The value goes into placeholder {3}, after the savegame, technology and group arguments
        // that fill {0} to {2}.
        SQL.ExecuteNonQuery("update technology_owned set has_mom={3} where id_savegame={0} and id_technology={1} and id_group={2};", Engine.GetSavegame(),id_technology,group,value);
    }
    //--set active only one instance
    public static void SetActive(Technology_item item,int group)
    {
        //--remove all others
        SQL.ExecuteNonQuery("update technology_owned set active=0 where id_group={0} and id_savegame={1} and id_technology in (select id from technology_item where model={2});", group, Engine.GetSavegame(),item.Model);
        //--SET THE NEW
        SQL.ExecuteNonQuery("update technology_owned set active=1 where id_group={0} and id_savegame={1} and id_technology={2};", group, Engine.GetSavegame(), item.Id);
       
    }

    //--return all tech
    public static Technology_items GetAll(TechonolgyItem.TYPE[] type)
    {

        Technology_items items = new Technology_items();

        //--create list of numbers to create 
        string sType = string.Empty;
        // This builds a comma-separated list of model numbers for the IN clause. For example,
        // {MONITOR, MOUSE} becomes "2,3".
        foreach (TechonolgyItem.TYPE t in type)
        {
            if (sType == string.Empty)
                sType += (int)t;
            else
                sType += "," + (int)t;

        }
        //--if no data provides, return all
        if (type.Length == 0)
        {
            // An empty array returns the shared cached catalog from GetAll() instead of the new
            // collection.
            items = GetAll();
        }
        else
        {
            items.GetBySqlStatement("select * from technology_item where model in ({0})", sType);
        }

        return items;
    }


    //--get Name for item
    public static string GetItemName(Technology_item iTech)
    {
        // The localization key is built from the model name in lower case and the level plus one.
        // For example, Model 2 with Model_level 0 gives "pc_monitor_name_1".
        return LocaleManager.getLiteral("pc_" + ((TechonolgyItem.TYPE)iTech.Model).ToString().ToLower() + "_name_" + (iTech.Model_level+1));
    }
    //--get description for item
    public static string GetItemDescription(Technology_item iTech)
    {
        string desc = string.Empty;
        
        // One line is added per positive reward, so rewards of zero or below leave no trace.
        if (iTech.Reward_script > 0)
            desc += LocaleManager.getLiteral("video_property_scripting") + " +" + iTech.Reward_script + "\n";
        if (iTech.Reward_audio > 0)
            desc += LocaleManager.getLiteral("video_property_sound") + " +" + iTech.Reward_audio + "\n";
        if (iTech.Reward_interpret > 0)
            desc += LocaleManager.getLiteral("video_property_acting") + " +" + iTech.Reward_interpret + "\n";
        if (iTech.Reward_edition > 0)
            desc += LocaleManager.getLiteral("video_property_editing") + " +" + iTech.Reward_edition + "\n";
        if (iTech.Reward_effects > 0)
            desc += LocaleManager.getLiteral("video_property_after_effects") + " +" + iTech.Reward_effects + "\n";
        if (iTech.Reward_rendering > 0)
            desc += LocaleManager.getLiteral("video_property_after_effects") + " +" + iTech.Reward_rendering + "\n";


        // Trim removes the newline after the last line. For example, script 2 and audio 1 give two
        // lines with no trailing break.
        return desc.Trim();


    }

    //--get the number of groups
    public static long GetNumIdGroups()
    {
        Technology_owneds outTech = new Technology_owneds();
        // Reads the highest group id stored for this savegame.
        outTech.GetBySqlStatement("select max(id_group) as id_group from technology_owned where id_savegame = {0}", Engine.GetSavegame());

        if (outTech.Count == 0)
            return 0;

        // Adding one turns the highest id into a count, assuming groups are numbered from 0. For
        // example, groups 0, 1 and 2 give 3.
        return outTech[0].Id_group + 1;
    }

    public static int GetAllNewEffects(int software)
    {
        Video_editor_effectss oVEE = new Video_editor_effectss();
        // Counts the video_editor_effects rows for exactly this software version.
        oVEE.GetBySqlStatement("SELECT * FROM video_editor_effects WHERE software_version = "+ software);

        return oVEE.Count;
    }
}
