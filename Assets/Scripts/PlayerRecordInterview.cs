using UnityEngine;

/// <summary>
/// Records an interview through the shared interaction state, using the same active and passive
/// triggers whether the answer is yes or no. A non-friend who targets a VIP is refused if that
/// VIP's AI_ProYoutuber calls security. Otherwise the base entry runs. The youtuber jumps to
/// Recording once, the first time Recording is its next action.
/// </summary>
public class PlayerRecordInterview : BasePlayerInteractionState
{
	bool shouldInterview;
	public PlayerRecordInterview(PlayerStateManager m) : base(m)
	{
		this.associatedState = EPlayerStates.PS_RecordInterview;
		this.associatedAction = EPlayerActions.PA_RecordInterview_Interaction;
		this.associateFriendAction = FriendData.EFriendActions.Interview;                                                    
		this.trigger_yes_active = "interview_active";
		this.trigger_yes_passive = "interview_passive";
		this.trigger_no_active = "interview_active";
		this.trigger_no_passive = "interview_passive";
		this.animationTag = "record_interview";
	}

	public override void OnEnterState()
	{
        
        Debug.Log(" --------> "+manager.youtuber.name);
        // A refused entry returns before base.OnEnterState, so none of the base entry setup runs.
        if (manager.targetPlayer != null && !manager.isFriend && manager.targetPlayer.isVIP)
        {
            Debug.Log("STEP 2");
            if (manager.targetPlayer.GetComponent<AI_ProYoutuber>().CallSecurity())
            {
                Debug.Log("STEP 3");
                manager.CancelCurrentAction();
                shouldInterview = false;
                return;
            }
        }

        // Arms the single jump to Recording that OnUpdate performs.
        shouldInterview = true;
        base.OnEnterState();
	}
	public override void OnUpdate ()
	{
		base.OnUpdate ();
		if(shouldInterview)
		{
			if (!manager.isFriend)
			{
				if (manager.youtuber.nextAction == YoutuberController.YoutuberAction.Recording)
				{
					// Cleared first so the jump happens once per entry.
					shouldInterview = false;
					manager.youtuber.JumpState(YoutuberController.YoutuberAction.Recording);
				}
			}
		}
	}
}
