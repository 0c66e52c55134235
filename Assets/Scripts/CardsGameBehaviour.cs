/*
 * Animator state behaviour that, on entering its state, runs the base handler and then tests
 * whether UIController's active popup is a UIVideoCardsGame.
 */
using UnityEngine;

public class CardsGameBehaviour : StateMachineBehaviour {

    
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        if(UIController.instance.activePopup != null && UIController.instance.activePopup is UIVideoCardsGame)
        {
        }
    }
 
}
