/*
 * One food entry in the fridge list. Its eat button eats the assigned food, hides every screen and
 * completes the ComeSandwich tutorial objective.
 */
using UnityEngine;
using UnityEngine.UI;
using DAO;

public class UIFreezerItemBox : MonoBehaviour {

    public Image itemImg;
    public Text title;
    public Text num;
public Button btn;
    public Image[] arrow;

    public Food_data food;

    
    public void OnEnable()
    {
        
    }

    public void OnEatButton()
    {
        Game.instance.GetEngine().EatFood(this.food);
        UIController.instance.HideAllScreens();
        Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.ComeSandwich);
    }
}
