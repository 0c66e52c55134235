/*
 * Holds one food item's type, price, hunger reward, unlock level and house, motivation flag and
 * endless flag, set through a single constructor whose endless argument defaults to false.
 */
using UnityEngine;

[System.Serializable] 
public class FoodData
{
    /// <summary>
    /// Values start at 1, so a stored type of 0 casts to no named member.
    /// </summary>
    public enum TYPE
    {
        CAFE = 1,
        SANDWICH = 2,
        ENERGETICA = 3,
        REFRESCO = 4,
        HOTDOG = 5,
        ENSALADA = 6,
        BURGUER = 7,
        ESPAGUETIS = 8,
        PIZZA = 9,
        BREAD = 10,
        WATER = 11,
        PARACHUTE = 12,
        RED_BULL = 13
    }
    
    public TYPE type;
    public float price;
    public float hunger_reward;
	public int level;
	public int house;
	public bool motivation;
    public string name;

    public bool endless;

    public FoodData (TYPE _type, string _name, float _price, float _reward, bool _motivation, int _level, int _house, bool _endless = false)
    {
        type = _type;
        name = _name;
        price = _price;
        hunger_reward = _reward;
        level = _level;
        house = _house;
        motivation = _motivation;
        endless = _endless;
    }
}
