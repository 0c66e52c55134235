/*
 * Sends a character out through the house door, or to the freezer when the current order is
 * OA_Eat. Entry opens the door and resets progress. The update first rebuilds the navigation
 * agent, then sets the walk trigger and destination once. On arrival it either removes the
 * character from the scene or runs the freezer eating loop until hunger is full. Exit completes
 * tutorial and story checks and grants a card chance based on the job that ran.
 */
using UnityEngine;
using System.Collections.Generic;
public class PlayerExitHouseState : BasePlayerState
{
	float timeWait;
	TDoor door;
	bool walk;
	float current;
	public bool eating;
	bool arrivedToEat;
	public float hungerPerSecond;

    public PlayerExitHouseState(PlayerStateManager m) : base(m)
    {
    }

	private bool fixOnce;
	float lastRotation;
	Vector3 lastPosition;

    public override void OnEnterState()
    {
		if(Game.instance.door!=null)	Game.instance.door.OpenDoor();
		lastRotation=manager.transform.eulerAngles.y;
		lastPosition=manager.transform.position;

		timeWait=0.0f;
		fixOnce=false;
		// This is reset on each entry. At 25 per second, progress reaches 100 after 4 seconds.
		hungerPerSecond=25.0f;
		door= (TDoor)Game.instance.tObjects.Find(item=>item is TDoor);

		// If the scene has no door, the character goes straight back to idle.
		if(door==null)
		{
			manager.currentAction=EPlayerActions.PA_None;
			manager.ChangeState(EPlayerStates.PS_Idle);
			return;
		}

		OutlineObject outlineObj=door.GetComponent<OutlineObject>();
		outlineObj.DisableTutorialOutline();

		walk=false;
		eating=false;
		arrivedToEat=false;
		current=0.0f;
	}

	public override void OnExitState()
	{

		Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.Estudiar);

		if(manager.currentOrder==EOrderActions.OA_GoExam)
			Game.instance.GetEngine().miniHistorias.CheckKeyPoint(MiniHistorias.KeyPoint.AfterExamen);

		if(manager!=null)
		if(manager.currentOrderQueue!=null && manager.currentOrderQueue.jobData!=null)
		{
			// A job with zero awardMoney counts as study and rolls the study card chance; any
			// other job rolls the work card chance.
			if(manager.currentOrderQueue.jobData.work.awardMoney==0.0f)
			{
				Game.instance.GetEngine().miniHistorias.CheckKeyPoint(MiniHistorias.KeyPoint.AfterEstudiar);
				CardsDAO.rewardNewCardIfAvailable(Engine.GetSavegame(), manager.youtuber.mainLevel, CardsDAO.PERC_STUDY, "AfterStudy");
			}
			else
			{
				CardsDAO.rewardNewCardIfAvailable(Engine.GetSavegame(), manager.youtuber.mainLevel, CardsDAO.PERC_WORK, "AfterWork");
			}
		}

		Engine.Get().SelectYoutuber(Engine.Get().youtuberSelected);
	}

	public override void OnUpdate()
	{
		// This is the same agent rebuild as in the enter state: one skipped frame, repeated while
		// the agent is disabled.
		if(!fixOnce)
		{
			manager.chrMoveto.MakeAgent();
			fixOnce=true;
			return;
		}

		if(!manager.chrMoveto.GetAgent().enabled)
		{
			fixOnce=false;
			return;
		}

		timeWait+=Time.deltaTime;

		manager.chrMoveto.GetAgent().updateRotation=true;

		// If the action changes away from PA_ExitHouse, the character turns back toward the house
		// through the enter-house state.
		if(manager.currentAction!=EPlayerActions.PA_ExitHouse)
		{
			manager.ChangeState(EPlayerStates.PS_EnterHouse);
			return;
		}
		else
		if(manager.currentOrder == EOrderActions.OA_Eat && eating)
		{

			// Each frame adds hungerPerSecond times frame time to both progress and the youtuber's
			// hunger, so 25 at 0.02 seconds adds 0.5. Eating ends when progress hits 100 or hunger
			// reaches 99.99.
			float deltaHungerPerSecond=hungerPerSecond*Time.deltaTime;
			current+=deltaHungerPerSecond;
			if(current>100.0f)
				current=100.0f;

			manager.youtuber.Eat(deltaHungerPerSecond);

			if(current>=100.0f || manager.youtuber.hunger>=99.99f)
			{			
				AnimatorStateInfo stateInfo=manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

				// Finishing takes two steps. From the eat idle it saves and triggers freezer_out;
				// once back in an idle-tagged state, it clears the action and reports the job
				// finished. The early return below keeps the walking and speed code from running
				// while eating.
				if(stateInfo.IsName("anim_nevera_eat_idle") && eating && !manager.root_animator_player.IsInTransition(0))
				{
					Game.instance.GetEngine().save();
					manager.AnimatorResetTrigger("freezer_in");
					manager.AnimatorSetTrigger("freezer_out");
				}
				else if(stateInfo.IsTag("idle"))
				{
					manager.currentAction=EPlayerActions.PA_None;
					Game.instance.GetEngine().OnJobFinished(0);
				}
			}

			return;
		}

		if(!walk)
		{
			timeWait=-100000000.0f;

			if(manager.isMom)
				manager.AnimatorSetTrigger("walk");
			else if(manager.isTechnician)
				manager.AnimatorSetTrigger("walk");
			else if(manager.isXaxa)
				manager.AnimatorSetTrigger("XaxaWalk");
			else
			{
				manager.AnimatorSetTrigger("walk");
				manager.youtuber.setAction(YoutuberController.YoutuberAction.Walking);
			}

			if(manager.currentOrder!=EOrderActions.OA_Eat)
			{
				manager.chrMoveto.GetAgent().SetDestination(door.trEndPosition.position);
				manager.chrMoveto.GetAgent().Resume();
			}
			else
			{
				// The eat target is the start point of the first TFreezer in the object list.
				TObject tObject=(TObject)Game.instance.tObjects.Find(item=>item is TFreezer);
				manager.chrMoveto.GetAgent().SetDestination((tObject as TActionObject).trStart.position);
				manager.chrMoveto.GetAgent().Resume();
			}

			walk=true;
			return;
		}
		else
		{
			if(manager.chrMoveto.GetAgent().isOnNavMesh)
			if(walk)
			if(manager.chrMoveto.GetAgent().remainingDistance<=0.05f)
			{	

				// When a friend leaves while it, or one of the fixed IDs 200 and 201, is the
				// current intruder, the intruder record is cleared.
				if(Game.instance.GetEngine().unexpectedIntruders.currentIntruder==manager.youtuberID || Game.instance.GetEngine().unexpectedIntruders.currentIntruder==201 || Game.instance.GetEngine().unexpectedIntruders.currentIntruder==200)
				{
					if(manager.isFriend)
					{
						Game.instance.GetEngine().unexpectedIntruders.isThereIntruder=false;
					 	Game.instance.GetEngine().unexpectedIntruders.currentIntruder=-1;
					}
				}

				if(manager.isMom)
					Game.instance.GetEngine().unexpectedIntruders.ResetMom();
				
				if(manager.isTechnician)
					Game.instance.GetEngine().unexpectedIntruders.ResetTechnician();
				
				if(!manager.isFriend)
				{
					// At the freezer the character eases onto the start point, faces its forward
					// axis and sets it as currentObject. freezer_in fires only outside in, out and
					// eat-idle states and transitions, and eating starts once the eat idle has
					// settled.
					if(manager.currentOrder == EOrderActions.OA_Eat)
					{
						arrivedToEat=true;

						TObject tObject=(TObject)Game.instance.tObjects.Find(item=>item is TFreezer);

						Vector3 pos=(tObject as TActionObject).trStart.position;
						manager.transform.position=Vector3.Lerp(manager.transform.position,pos,Time.deltaTime*5.0f);

						Quaternion rot=Quaternion.LookRotation((tObject as TActionObject).trStart.forward);
						manager.transform.rotation=Quaternion.Lerp(manager.transform.rotation,rot,Time.deltaTime*10);

						manager.currentObject=tObject;

						AnimatorStateInfo stateInfo=manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
						if(!stateInfo.IsTag("in") && !stateInfo.IsTag("out")  && !manager.root_animator_player.IsInTransition(0))
							if(!stateInfo.IsName("anim_nevera_eat_idle"))
							{
								manager.AnimatorSetTrigger("idle");
								manager.AnimatorSetBool("freezerBig",true);
								manager.AnimatorSetTrigger("freezer_in");
							}
						if(stateInfo.IsName("anim_nevera_eat_idle"))
							if(!eating)
								if(!manager.root_animator_player.IsInTransition(0))
									eating=true;

					}
					else
					if(arrivedToEat)
					{
						if(manager.currentAction!=EPlayerActions.PA_ExitHouse)
						{
							manager.AnimatorSetTrigger("freezer_out");
							AnimatorStateInfo stateInfo=manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
							if(stateInfo.IsTag("idle"))
							{
								manager.AnimatorResetTrigger("freezer_in");
								manager.AnimatorResetTrigger("freezer_out");

								manager.ChangeState(EPlayerStates.PS_EnterHouse);
							}

							return;
						}
					}
					else
					{
						// A non-friend that reaches the door is passed to OnPlayerExitDoor and
						// deactivated, not destroyed.
						Game.instance.OnPlayerExitDoor(manager.youtuber);
						manager.gameObject.SetActive(false);
					}
				}
				else
				{
					// A friend that is also counted among the players is deactivated the same way.
					// Any other friend is removed from the friends list, clears momReference if it
					// is Mom, and is destroyed.
					if(Game.instance.IsInPlayers(manager.youtuberID))
					{
						Game.instance.OnPlayerExitDoor(manager.youtuber);
						manager.gameObject.SetActive(false);
					}
					else
					{
						if(Game.instance.friends.Contains(manager))
							Game.instance.friends.Remove(manager);

						if(manager.isMom)
							Game.instance.momReference = null;

						Object.Destroy(manager.gameObject);
					}
				}
			}
		}

		UpdateSpeed();

		AnimatorStateInfo info=manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

		// Agent speed drops to zero whenever the animator is not in a walk-tagged state, so the
		// body does not slide during other animations.
		if(!info.IsTag("walk"))
			manager.chrMoveto.GetAgent().speed=0.0f;

		Vector3 forward=manager.chrMoveto.GetAgent().velocity;
		if(forward.magnitude>.01f)
			manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, Quaternion.LookRotation(forward.normalized), Time.deltaTime * 5.0f);
        
		// As in the enter state, vely follows real displacement per frame and velx eases back to
		// zero.
		float forwardSpeed = (manager.transform.position - lastPosition).magnitude / Time.deltaTime;
        manager.root_animator_player.SetFloat("vely", Mathf.Lerp(manager.root_animator_player.GetFloat("vely"), forwardSpeed, Time.deltaTime * 4));

		float rightSpeed = 0.0f;
        manager.root_animator_player.SetFloat("velx", Mathf.Lerp(manager.root_animator_player.GetFloat("velx"), rightSpeed, Time.deltaTime * 4));
		
		lastRotation=manager.transform.eulerAngles.y;
		lastPosition=manager.transform.position;
	}

	/// <summary>
	/// Uses the same speed table as the enter state: 1.54 base, 0.6 for Xaxa, 2.0 for isArrow, 0.77
	/// for a non-friend below 20 energy, and zero while paused.
	/// </summary>
	void UpdateSpeed()
	{
		if(Game.instance.GetEngine().game_paused)
		{
			manager.chrMoveto.GetAgent().speed=0.0f;
		}
		else
		{
			manager.chrMoveto.GetAgent().speed=1.54f* manager.root_animator_player.speed;

			if(manager.isXaxa)
				manager.chrMoveto.GetAgent().speed=0.6f* manager.root_animator_player.speed;
			else if(manager.isMom)
				manager.chrMoveto.GetAgent().speed=1.54f* manager.root_animator_player.speed;
			else if(manager.isArrow)
				manager.chrMoveto.GetAgent().speed=2.0f* manager.root_animator_player.speed;
			else if(manager.isTechnician)
				manager.chrMoveto.GetAgent().speed=1.54f* manager.root_animator_player.speed;
			else if(!manager.isFriend)
			if(manager.youtuber.energy<20.0f)
				manager.chrMoveto.GetAgent().speed=0.77f   * manager.root_animator_player.speed;
		}
	}

}
