/*
 * Holds the settings of one boost item: its type, price, reward, level, house and motivation flag;
 * Serializable lets Unity store and edit it.
 */
using UnityEngine;

[System.Serializable]
public class BoostData
{
    public BoostData(TYPE _type, float _price, float _reward, int _level, int _house, bool _motivation)
    {
        type = _type;
        price = _price;
        boost_reward = _reward;
        level = _level;
        house = _house;
        motivation = _motivation;
    }

    public TYPE type;
    public float price;
    public float boost_reward;
    public int level;
    public int house;
    public bool motivation;
    public enum TYPE { Coffee = 0, RedBalls = 1, CokeAin = 2}
}
