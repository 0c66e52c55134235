using UnityEngine;
using System.Collections.Generic;
using DAO;

public static class FoodDAO 
{
	/// <summary>
	/// Not used in this class.
	/// </summary>
	public const int MAX_OWNED_PRODUCTS = 10;
	
	public static Food_datas GetAll()
	{
		Food_datas dataList = new Food_datas ();
		dataList.GetAll ();
		
		return dataList;
	}
	
	public static Food_datas GetStoreFoods()
	{
        Food_datas dataList = new Food_datas ();
		// Store lists non-endless food unlocked by house and level.
		dataList.GetBySqlStatement("select * from food_data where house<={0} and level<={1} and endless=0",
		                           Game.instance.GetEngine().current_house ,
		                           Game.instance.GetEngine().youtuber.GetLevel());


		return dataList;
	}

    public static Food_datas GetEndlessFoods()
    {
        Food_datas dataList = new Food_datas();
        dataList.GetBySqlStatement("select * from food_data where house<={0} and level<={1} and endless=1",
                                   Game.instance.GetEngine().current_house,
                                   Game.instance.GetEngine().youtuber.GetLevel());
        // Endless foods have their own query so they can be added regardless of ownership.
        return dataList;
    }

    public static Food_owneds GetOwneds()
    {
        Food_owneds dataList = new Food_owneds();
        dataList.GetBySqlStatement("select * from food_owned where id_savegame = {0};",
                                   Engine.GetSavegame());

        return dataList;
    }

    /*
     * No se deberia llamar mas dado que ahora hay unas foods que si son endless
     * estamos metiendo eses aqui
     */
    public static Food_datas GetOwnedFoods()
    {
        Food_datas dataList = new Food_datas();
        Food_owneds owneds = GetOwneds();
        string allowedFoods = string.Empty;
        List<object> ids = new List<object>();

        foreach (Food_owned fo in owneds)
        {
            // Builds a comma list of placeholders for the IN clause, one an owned id, each id
            // passed as a string so that it goes in as a parameter.
            if (allowedFoods == string.Empty)
                allowedFoods += "{" + ids.Count + "}";
            else
                allowedFoods += ",{" + ids.Count + "}";
            ids.Add(fo.Id_food.ToString());
        }

        // With nothing owned the list is empty, giving "in ()".
        dataList.GetBySqlStatement(string.Format("select * from food_data where id in ({0})", allowedFoods), ids.ToArray());
        dataList.AddRange(GetEndlessFoods());

        return dataList;
    }

    //Devuelve la Food_data de una determinada Food_data.TYPE
    public static Food_data GetFood(FoodData.TYPE _type)
    {
        Food_data food = null;

        Food_datas orders = new Food_datas();
        // If several rows share a type, only the first is used.
        orders.GetBySqlStatement("select * from food_data where type= {0}", (int)_type);

        if (orders.Count > 0)
        {
            food = orders[0];
        }

        return food;
    }

    //me devuelve un Food_owned de un determinado food_type
    public static Food_owned GetOwned(FoodData.TYPE _type)
    {
        Food_data food = GetFood(_type);
        if (food == null) return null;

        Food_owneds orders = new Food_owneds();
        orders.GetBySqlStatement("select * from food_owned where id_savegame = {0} and id_food = {1}", Engine.GetSavegame(), food.Id);

        Food_owned foodOwned;
        if (orders.Count > 0)
        {
            foodOwned = orders[0];
        }
        else
        {
            // With no row yet, a zero-quantity record is built and not saved; the caller has to
            // call Save.
            foodOwned = new Food_owned();
            foodOwned.Id_food = food.Id;
            foodOwned.Id_savegame = Engine.GetSavegame();
            foodOwned.Quantity = 0;
        }

        return foodOwned;
    }

    //inserta un nuevo food_purchase e incrementa la cantidad en food_owned
    public static void AddPurchaseFood(Food_data food)
    {
        AddPurchaseFood(food, 1);
    }

    public static void AddPurchaseFood(Food_data food, int q)
    {
        Food_owned foodO = FoodDAO.GetOwned((FoodData.TYPE)food.Type);
        foodO.Quantity += q;
        // Creates the row on first purchase. Quantity is not capped here.
        foodO.Save();
    }
}
