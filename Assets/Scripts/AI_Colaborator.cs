/*
 * Chooses what a collaborator character does next and sends that choice to its PlayerStateManager
 * as an order. The choices are making a video, studying a course, using a console or computer,
 * leaving to eat or sleep, dancing, or walking to a free dance-floor spot. Update calls NewAction
 * about once per second. timeAction is a cooldown, and NewAction stops early while it is positive
 * unless hunger or energy is below 20. When an order is given, forceMove is set, so that once the
 * character is idle again Update calls NewAction(true), which walks it through ForceWalk. Init has
 * to run before anything else, because Update does nothing while manager is null.
 */
using System.Collections.Generic;
using UnityEngine;
using DAO;
using UnityEngine.UI;

public class AI_Colaborator : AI_Base
{

	public enum ECanDO{
		Console,
		Work,
		Eat,
		Sleep,
		PC,
		Dance,
		Read
	};

	/// <summary>
	/// Candidate activities, rebuilt on each NewAction call; one entry is picked at random.
	/// </summary>
	List<ECanDO> canDo;
	
	public YoutuberController colaborator;


	/// <summary>
	/// Free dance-floor transforms, collected again each time Dance is chosen.
	/// </summary>
	private List<Transform> danceSpots;

	TFloor floor;

	/// <summary>
	/// Cooldown in engine time before the next decision; NewAction sets it to a random value
	/// between kMinTimeAction and kMaxTimeAction.
	/// </summary>
	private float timeAction;
	private const float kMinTimeAction = 0.3f;
	private const float kMaxTimeAction = 1.5f;
	bool forceMove;

	/// <summary>
	/// Separate timer on Time.deltaTime that paces NewAction calls, independent of the engine's
	/// delta_time used by timeAction.
	/// </summary>
	float timeCount = 0;

	public override void Init()
	{	
		manager = GetComponent<PlayerStateManager>();
		manager.isFriend = false;
		canDo = new List<ECanDO>();

		// floor is the target object for the walk orders built in ForceWalk.
		floor = (TFloor)FindObjectOfType(typeof(TFloor));
	}

	void Start(){
		canDo = new List<ECanDO>();
		danceSpots = new List<Transform>();
	}

	void OnEnable()
	{
		// Clearing the cooldown on enable lets the first decision after activation happen without
		// delay.
		timeAction = 0f;
	}

	// Update is called once per frame
	void Update () 
	{
		if( Game.instance.loading || Game.instance.GetEngine().game_paused || manager == null )
			return;
		
		// The cooldown only drains while the character is not walking, not studying and not in a
		// create-video order, so travel and study time do not count toward it.
		if(manager.currentStateEnum != EPlayerStates.PS_Walk && manager.currentStateEnum != EPlayerStates.PS_Study && (manager.currentOrderQueue == null || manager.currentOrderQueue.order != EOrderActions.OA_CreateVideo) && manager.currentStateEnum != EPlayerStates.PS_Study)
			timeAction -= Game.instance.GetEngine().delta_time;

		// Once a given order has finished and the manager is idle with no action, the character is
		// sent wandering instead of waiting for the one-second tick.
		if( forceMove && manager.currentAction == 0 && manager.currentStateEnum == EPlayerStates.PS_Idle)
		{
			NewAction(true);
		}

		// timeCount starts at 0, so the first call comes on the second Update; after that it comes
		// roughly every second.
		if(timeCount<0){
			NewAction();
			timeCount = 1f;
		}
		timeCount -= Time.deltaTime;
	}

	bool IsThereAFreeComputer()
	{
		return Game.instance.GetRealFreeComputer(manager)!=null;
	}

	bool IsThereAFreeConsole()
	{
		// A console counts only if its object is active and it is not in use.
		List<TObject> l = Game.instance.tObjects.FindAll(o => o is TConsole && !o.isBeingUsed && o.gameObject.activeSelf);
		return l.Count>0;
	}

	void NewAction(bool forceWalk=false)
	{	
		// Both the manager and the collaborator's YoutuberController are needed, since hunger and
		// energy are read from colaborator.
		if( manager==null || colaborator == null)
			return;

		// The "Interaction" and "Duo" checks match on the enum value's name text, so any action
		// whose name contains those words is left running.
		if( manager.currentAction.ToString().Contains("Interaction") )
			return;

		// An active create-video order is never interrupted.
		if (manager.currentOrderQueue != null && manager.currentOrderQueue.order == EOrderActions.OA_CreateVideo && manager.currentOrderQueue.isActive)
			return;

		if( manager.currentAction.ToString().Contains("Duo") )
			return;

		// If the current video is automatic (Automatic == 1), its status is not Published,
		// Uploading, Rendering or Pending, and hunger and energy are both at least 20, a video is
		// created and the cooldown is skipped.
		VideoMaker v = Engine.Get().GetCurrentWorkingVideo(manager.youtuberID);
		bool haveToWork = false;
		if(v!=null){
			if(v.data.Automatic==1)
				haveToWork = true;
		}
		
		if(haveToWork && v!=null && v.status!=VideoMaker.EState.Published && v.status!=VideoMaker.EState.Uploading && v.status!=VideoMaker.EState.Rendering && v.status!=VideoMaker.EState.Pending && colaborator.hunger >= 20 && colaborator.energy >= 20 ){
			manager.CreateVideo();
			return;
		}else if(Engine.Get().courses.IsCourseActive(manager.youtuberID) && !Engine.Get().courses.GetIsCoursePending(manager.youtuberID) ){
			TObject library = Game.instance.tObjects.Find(o=>!o.isBeingUsed && o is TShelvesBooks);
			if(library!=null && colaborator.hunger >= 20 && colaborator.energy >= 20 ){ 
				manager.youtuber.futureCourse = Engine.Get().courses.GetCourse((Courses.CourseType)Engine.Get().courses.course_statesDAO.FindAll(o=>o.Id_youtuber == manager.youtuberID)[0].Course_type);

				manager.currentOrderQueue = new OrderQueue(EOrderActions.OA_Course, manager, Game.instance.tObjects.Find(o=>!o.isBeingUsed && o is TShelvesBooks));
				manager.currentOrderQueue.wantedState = EPlayerStates.PS_Study;
				manager.currentAction = EPlayerActions.PA_Study;
				manager.youtuber.nextAction = YoutuberController.YoutuberAction.Coursing;
				forceMove = true;
				Engine.Get().courses.youtuberCourse = manager.youtuberID;
				timeAction = 0.01f;
			}
		}

		// Right after entering the house while idle, or right after the freezer with no action,
		// the cooldown is cleared so a decision is made at once.
		if(manager.lastAction == EPlayerActions.PA_EnterHouse && manager.currentStateEnum == EPlayerStates.PS_Idle)
			timeAction = 0f;

		if(manager.previousStateEnum == EPlayerStates.PS_UseFreezer && manager.currentAction==0)
			timeAction = 0f;

 		// The cooldown only blocks while both needs are at least 20. With hunger 15 and timeAction
 		// 1.0, the code goes on and picks Eat.
 		if(timeAction>0 && colaborator.hunger >= 20 && colaborator.energy >= 20)
		{
			return;
		}

		if(forceWalk)
		{
			ForceWalk();
			timeAction = Random.Range(kMinTimeAction,kMaxTimeAction);
			return;
		}
		canDo.Clear();
		// Console and PC are only offered while idle.
		if( manager.currentStateEnum == EPlayerStates.PS_Idle && IsThereAFreeConsole())
			canDo.Add(ECanDO.Console);
		
		if( manager.currentStateEnum == EPlayerStates.PS_Idle && IsThereAFreeComputer())
			canDo.Add(ECanDO.PC);

		// Energy is checked after hunger, so with hunger 10 and energy 5 the list ends as Sleep
		// alone.
		if(colaborator.hunger < 20){
			canDo.Clear();
			canDo.Add(ECanDO.Eat);
		}
		if(colaborator.energy <20){
			canDo.Clear();
			canDo.Add(ECanDO.Sleep);
		}

		// Dance is the default when nothing else was added.
		if(canDo.Count == 0)
			canDo.Add(ECanDO.Dance);


		if(canDo.Count>0)
		{
			// Random.Range with int arguments excludes the upper bound, so each index in the list
			// is equally likely.
			switch(canDo[UnityEngine.Random.Range(0,canDo.Count)])
			{
				case ECanDO.Console:
					// Takes the nearest console that is active, free, and not claimed by another
					// player.
					TConsole console = (TConsole)Game.instance.GetCloser(manager, typeof(TConsole), obj=> obj.gameObject.activeSelf && !obj.isBeingUsed && !Game.instance.CheckIfAnyPlayerIsWillBeUsing(obj,manager) );
					if (console!=null)
					{
						OrderQueue o = new OrderQueue(EOrderActions.OA_None, manager, console);
						o.wantedState = EPlayerStates.PS_ConsoleUse;
						manager.currentOrderQueue = o;
						manager.currentAction = EPlayerActions.PA_UseConsole;
						forceMove = true;
					}
					break;
				case ECanDO.PC:
					TComputer computador = Game.instance.GetRealFreeComputer(manager);
					if (computador!=null)
					{
						OrderQueue o = new OrderQueue(EOrderActions.OA_None, manager, computador);
						o.wantedState = EPlayerStates.PS_ComputerUse;
						manager.currentOrderQueue = o;
						manager.currentAction = EPlayerActions.PA_UseComputer;
						forceMove = true;
					}
					break;
				case ECanDO.Eat:
				case ECanDO.Sleep:
					// Eat and Sleep both send the character out through the door with a future
					// action of Resting, and hunger is set to 100 at this point.
					OrderQueue order = new OrderQueue(EOrderActions.OA_None, manager, Game.instance.tObjects.Find(o=>o is TDoor));
					order.wantedState = EPlayerStates.PS_ExitHouse;

					manager.currentOrderQueue = order;
					manager.currentAction = EPlayerActions.PA_ExitHouse;
					colaborator.SetFutureAction(YoutuberController.YoutuberAction.Resting);
					manager.youtuber.hunger = 100;
					forceMove = true;

					// The key combines youtuber ID and savegame. A stored 1 (the default) means
					// the popup has not been shown yet, so it appears once per collaborator per
					// save.
					string key = "COLLABORATOR_ILL_BE_BACK_"+manager.youtuber.GetID()+"_"+Engine.GetSavegame();
					int showPopup = PlayerPrefs.GetInt(key,1);
					if(showPopup==1 ){
						PlayerPrefs.SetInt(key, 0);
						UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_colaborator_ill_be_back_title"),LocaleManager.getLiteral("_colaborator_ill_be_back_des"),manager.youtuber);
					}
					break;
				case ECanDO.Dance:
					bool check2 = false;

					danceSpots.Clear();
					// A spot counts as free if no friend other than this one is within 0.12 units
					// of it. If no spot is free, no order is given, but the cooldown below is
					// still reset.
					if( Game.instance.actionPositions!=null && Game.instance.actionPositions.trDanceFloor!=null )
					{
						foreach(Transform t in Game.instance.actionPositions.trDanceFloor)
						{
							bool checkDance = false;
							foreach( PlayerStateManager psm in Game.instance.friends )
							{
								if(psm==manager)continue;

								if( Vector3.Distance(psm.transform.position,t.position)<0.12f )
									checkDance = true;

								if(checkDance==true)break;
							}

							if(checkDance==false)
								danceSpots.Add(t);

							check2 = check2 || checkDance==false;
						}    

						if(danceSpots.Count>0)
						{
							int spotIndex = UnityEngine.Random.Range(0,danceSpots.Count);

							OrderQueue o2 = new OrderQueue(EOrderActions.OA_None, manager,danceSpots[spotIndex].gameObject.GetComponent<TActionObject>() as TObject);
							o2.wantedState = EPlayerStates.PS_Dance;
							manager.currentOrderQueue = o2;
							manager.currentAction = EPlayerActions.PA_DanceFloor;
							forceMove = true;
						}
					}
					break;
				case ECanDO.Read:
					break;
			}
			// The new cooldown is set whether or not an order was actually given.
			timeAction = Random.Range(kMinTimeAction,kMaxTimeAction);
		}
		else
		{
			ForceWalk();
		}
	}

	/// <summary>
	/// Uses the same free-spot test as Dance, but also counts players other than this manager and
	/// player[0]. It then orders a walk to the chosen spot's position, with the floor as target and
	/// Idle as the wanted state. forceMove is cleared only when a spot is found, so with every spot
	/// taken Update retries the next time the character is idle.
	/// </summary>
	void ForceWalk()
	{
		List<Transform> walterSpots = new List<Transform>();
		bool check2 = false;
		if( Game.instance.actionPositions!=null && Game.instance.actionPositions.trDanceFloor!=null )
		{
			foreach(Transform t in Game.instance.actionPositions.trDanceFloor)
			{
				bool checkDance = false;
				foreach( PlayerStateManager psm in Game.instance.friends )
				{
					if(psm==manager)continue;

					if( Vector3.Distance(psm.transform.position,t.position)<0.12f )
						checkDance = true;

					if(checkDance==true)break;
				}

				foreach( PlayerStateManager psm in Game.instance.player )
				{
					if(psm==manager || psm == Game.instance.player[0])continue;

					if( Vector3.Distance(psm.transform.position,t.position)<0.12f )
						checkDance = true;

					if(checkDance==true)break;
				}
				if(checkDance==false)
					walterSpots.Add(t);

				check2 = check2 || checkDance==false;
			}    

			if(walterSpots.Count==0)
				return;

			int v = UnityEngine.Random.Range(0,walterSpots.Count);

			OrderQueue order = new OrderQueue(EOrderActions.OA_None,manager, floor,walterSpots[v].position);
			manager.currentOrderQueue = order;
			manager.currentOrderQueue.targetPosition = walterSpots[v].position;
			manager.currentOrderQueue.wantedState = EPlayerStates.PS_Idle;
			manager.currentAction = EPlayerActions.PA_Goto;
			forceMove = false;
		}
	}
}
