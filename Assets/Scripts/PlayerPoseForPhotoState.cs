/*
 * Makes a player pose at a photo spot. A non-friend's pose is stopped after 4 seconds with a
 * security-guard popup whose text depends on the subscriber count. The local youtuber also gains
 * experience when the pose starts. Non-friends are turned away on entry if the spot's userPosed is
 * set. During the pose, if more than one player is posing, security is told to make them wait.
 */
using UnityEngine;

public class PlayerPoseForPhotoState : BasePlayerState
{
	
	public PlayerPoseForPhotoState(PlayerStateManager m) : base(m){}
	
	TPoseFor tObject;
	bool enter = false;
	float timePosing = 0f;
	public override void OnEnterState()
	{
		tObject = manager.currentOrderQueue.targetObject as TPoseFor;

		enter = false;
        // Only ordinary players are refused when the spot already has userPosed set; friends and
        // collaborators always proceed.
        if (!manager.isFriend && !manager.isCollaborator)
        {
            if (tObject.userPosed)
            {
                manager.CancelCurrentAction();
                manager.ChangeState(EPlayerStates.PS_Idle);
                return;
            }
        }

		manager.chrMoveto.MakeStatic();

		timePosing = 0f;
 
	}

	public override void OnExitState ()
	{
		Engine.Get().lifeObjectives.CheckObjective("obj_photocall");
	}

	public override void OnUpdate ()
	{
		base.OnUpdate ();
        if (!manager.isFriend)
        {
            // More than one poser at once makes security ask this non-friend to wait and cancels
            // its action.
            if (tObject.GetCurrentPosingCount() > 1)
            {
                tObject.MakeSecurityTellWait();
                manager.CancelCurrentAction();
                return;
            }
        }
        AnimatorStateInfo animatorStateInfo = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

		// The pose starts once, from the idle animation, after the player has turned to face
		// trStart.
		if(!enter && animatorStateInfo.IsTag("idle") && RotateUpdate(Quaternion.LookRotation(((tObject).trStart.forward))))
		{
			enter = true;
			manager.AnimatorSetTrigger("pose_for");

            // Experience is granted only when this player is the engine's own youtuber.
            if (manager.youtuber.GetID() == Engine.Get().youtuber.GetID())
            {
                UISpawner.StartExpFX(Game.instance.player[0].gameObject.GetComponentInChildren<BipedBones>().transform.position + Vector3.up * 0.6f, () =>
                {
                    
                    // Experience is a share of the gap to the next level. The share is 5% below
                    // 10,000 subscribers, 10% below 100,000, 15% below 1,000,000 and 20% above
                    // that. For example, a 2,000-point gap with 50,000 subscribers gives 200.
                    float amountExp = YoutuberController.getExperienciePerLevel(Engine.Get().youtuber.GetLevel() + 1) - YoutuberController.getExperienciePerLevel(Engine.Get().youtuber.GetLevel());
                    int value = (int)ChannelDAO.total_subscribers;
                    if (value < 10000)
                    {
                        amountExp *= 0.05f;
                    }
                    else
                    {
                        if (value < 100000)
                        {
                            amountExp *= 0.1f;
                        }
                        else
                        {
                            if (value < 1000000)
                            {
                                amountExp *= 0.15f;
                            }
                            else
                            {
                                amountExp *= 0.2f;
                            }
                        }
                    }

                    Engine.Get().youtuber.AddMainExp(amountExp);
                });
                
            }

		} 

		if(enter && !manager.isFriend)
		{
			timePosing+=Time.deltaTime;
			// After 4 seconds of posing a non-friend is cancelled. The guard message uses the same
			// subscriber bands as the experience share, and the spot's security pass is then
			// triggered.
			if(timePosing>=4f)
			{
				manager.CancelCurrentAction();
                int value = (int)ChannelDAO.total_subscribers;
                string literal;

                if (value < 10000)
                {
                    literal = "_pose_message_guard_subs_0";
                }
                else
                {
                    if (value < 100000)
                    {
                        literal = "_pose_message_guard_subs_1";
                    }
                    else
                    {
                        if (value < 1000000)
                        {
                            literal = "_pose_message_guard_subs_2";
                        }
                        else
                        {
                            literal = "_pose_message_guard_subs_3";
                        }
                    }
                }
                UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_pose_tittle_guard"), LocaleManager.getLiteral(literal, "name", Game.instance.GetEngine().youtuber.name), AssetsLoader.images["Other/segurata_face"].sprite, null, 8f);
                tObject.TriggerSecurityPass();
			}
		}

		if(manager.currentAction!=EPlayerActions.PA_Pose)
		{
			manager.ChangeState(EPlayerStates.PS_Idle);
		}
	}
}
