/*
 * Walks a character from outside to the house door, opens the door, then walks it inside and hands
 * over to idle. The update runs three phases gated by walk and waitingDoorOpen: approach the outer
 * door point, wait for the door, then walk inside until arrival. Every frame it also turns the
 * body along the agent's velocity, sets the agent speed and feeds the animator's vely and velx
 * values. Exit rebuilds the agent, completes tutorial objectives and reselects the current
 * youtuber.
 */
using UnityEngine;
public class PlayerEnterHouseState : BasePlayerState
{
    public PlayerEnterHouseState(PlayerStateManager m) : base(m)
    {
    }

	/// <summary>
	/// Xaxa uses its own walk trigger. An ordinary youtuber also switches its youtuber action to
	/// Walking.
	/// </summary>
	void MakeWalk()
	{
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
	}

    public override void OnEnterState()
    {
		timeWait=0.0f;
		fixOnce=false;

		lastRotation=manager.transform.eulerAngles.y;
		lastPosition=manager.transform.position;

		// Takes the first TDoor in the object list; the later uses of door assume one exists.
		door= (TDoor)Game.instance.tObjects.Find(item=>item is TDoor);
		OutlineObject outlineObj=door.GetComponent<OutlineObject>();

		walk=false;

		// Clearing pending triggers keeps a stale idle or walk from firing after this state
		// starts.
		manager.AnimatorResetTrigger("idle");
		manager.AnimatorResetTrigger("walk");

		AnimatorStateInfo info=manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

		// The walk trigger is skipped when the character is already in a walk-tagged state, so the
		// walk cycle is not restarted.
		if(!info.IsTag("walk"))
			MakeWalk();

		manager.chrMoveto.GetAgent().SetDestination(door.trStartOuter.position);
		manager.chrMoveto.GetAgent().Resume();
	}

	float timeWait;
	TDoor door;
	bool walk;
	bool waitingDoorOpen;

	public override void OnExitState()
	{
		manager.chrMoveto.MakeAgent();
		manager.AnimatorResetTrigger("walk");

		Engine.Get().tutorial.CompleteObjective(TutorialState.EObjective.Estudiar2);
		Engine.Get().tutorial.CompleteObjective(TutorialState.EObjective.ComePuerta2);
		if(!manager.isFriend)
			StoryFactory.CheckStories(true);

		Engine.Get().SelectYoutuber(Engine.Get().youtuberSelected);
	}

	float lastRotation;
	Vector3 lastPosition;

	bool fixOnce;

	public override void OnUpdate()
	{
		// The first update rebuilds the navigation agent and skips that frame. While the agent
		// stays disabled, the rebuild repeats on the next frame.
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

		AnimatorStateInfo stateInfo=manager.root_animator_player.GetCurrentAnimatorStateInfo(0);
		// A character still in the freezer eating animation is sent out of it first.
		if(stateInfo.IsTag("freezer_eat"))
			if(!manager.root_animator_player.IsInTransition(0))
				manager.AnimatorSetTrigger("freezer_out");


		if(!walk)
		{
			AnimatorStateInfo info=manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

			// Agent speed stays zero, and the update returns before UpdateSpeed, until a walk
			// animation is playing with no transition.
			if(!info.IsTag("walk") || manager.root_animator_player.IsInTransition(0))
			{
				manager.chrMoveto.GetAgent().speed=0.0f;
				MakeWalk();
				return;
			}
			else if(manager.chrMoveto.GetAgent().remainingDistance<=1.0f)
				{

					waitingDoorOpen=true;
					if(Game.instance.door!=null)	Game.instance.door.OpenDoor();
					walk=true;
					// A negative wait makes the next frame's check pass at once, because timeWait
					// only decreases.
					timeWait=-1.0f;
				}

		}
		else if(waitingDoorOpen)
		{
			
			timeWait-=Time.deltaTime;

			if(timeWait<=0.0f)
			{
				waitingDoorOpen=false;	
				Vector3 offset = door.trStart.position;
				// In the Casa1 scene, the main youtuber's destination is pushed 1.2 units along
				// the door start point's forward axis.
				if(Loader.ActualScene == Loader.Escenario.Casa1 && manager.youtuberID == Engine.Get().youtuber.GetID() && door.trStart != null)
				{
					offset += door.trStart.forward * 1.2f;
				}
				manager.chrMoveto.GetAgent().SetDestination(offset);
				manager.chrMoveto.GetAgent().Resume();
				manager.chrMoveto.GetAgent().updateRotation=true;
				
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
			}
		}
		else
		{
			// Arriving within 0.05 units of the inside point ends the walk.
			if(manager.chrMoveto.GetAgent().remainingDistance<=0.05f)
			{
				manager.ChangeState(EPlayerStates.PS_Idle);
			}
		}

		Vector3 forward=manager.chrMoveto.GetAgent().velocity;
		if(forward.magnitude>.01f)
			manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, Quaternion.LookRotation(forward.normalized), Time.deltaTime * 5.0f);
	  		
		UpdateSpeed();

		// Speed is measured from actual displacement: 0.025 units in a 0.016 second frame gives
		// about 1.56, which is eased into vely at four times frame time.
		float forwardSpeed = (manager.transform.position - lastPosition).magnitude / Time.deltaTime;
        manager.root_animator_player.SetFloat("vely", Mathf.Lerp(manager.root_animator_player.GetFloat("vely"), forwardSpeed, Time.deltaTime * 4));

		float rightSpeed = 0.0f;
        manager.root_animator_player.SetFloat("velx", Mathf.Lerp(manager.root_animator_player.GetFloat("velx"), rightSpeed, Time.deltaTime * 4));
		
		lastRotation=manager.transform.eulerAngles.y;
		lastPosition=manager.transform.position;
	}

	/// <summary>
	/// Base speed is 1.54 times the animator speed. Xaxa gets 0.6, isArrow characters 2.0, and a
	/// non-friend youtuber with energy below 20 walks at half speed, 0.77. While the game is paused
	/// the speed is zero.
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
