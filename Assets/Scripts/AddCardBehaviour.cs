using UnityEngine;

public class AddCardBehaviour : StateMachineBehaviour {

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Debug.Log("ENTER STATE");
    }
	 
	 //OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	 override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
         Debug.Log("EXIT STATE");
         base.OnStateExit(animator, stateInfo, layerIndex);
        
         // The card box is optional; only an animator whose object carries a UICardBox ends its
         // card when this state exits.
         if (animator != null && animator.gameObject != null &&
             animator.gameObject.GetComponent<UICardBox>())
         {
             animator.gameObject.GetComponent<UICardBox>().EndCardDestroy();
         }
     }
}
