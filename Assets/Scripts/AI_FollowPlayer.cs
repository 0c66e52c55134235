/*
 * Makes a character follow player[0]. Init starts a coroutine that runs cStep on every frame when
 * the game is not paused. When the leader is at least 2 units away and the follower is idle or
 * already walking, cStep chooses a random point within 2 units of the leader, at the leader's
 * height. It snaps that point to the nav mesh within 4 units and gives a Goto order to it.
 */
using UnityEngine;
using System.Collections;
using DAO;
using System.Collections.Generic;

/// @ingroup IA
public class AI_FollowPlayer : AI_Base
{
	TFloor floor;

	public override void Init()
	{
		base.Init();
		StartCoroutine( cUpdate() );
		floor = Game.instance.tObjects.Find(o=>o is TFloor) as TFloor;
	}

	IEnumerator cUpdate()
	{
		while(true)
		{
			if(!Game.instance.GetEngine().game_paused)
			yield return StartCoroutine(cStep());
			yield return null;
		}
	}

	IEnumerator cStep()
	{
        PlayerStateManager toFollow = Game.instance.player[0];
		if(toFollow == null)
			yield break;
		Vector3 currentDir = toFollow.transform.position - manager.transform.position;
        if (currentDir.magnitude >= 2f)
			if(manager.currentAction == 0 || manager.currentAction == EPlayerActions.PA_Goto)
            {
                // A follower already walking waits one second, then checks the action again before
                // giving a new target.
                if(manager.currentAction == EPlayerActions.PA_Goto)
				{
					yield return new WaitForSeconds(1f);
					
				}
				
				if(manager.currentAction == 0 || manager.currentAction == EPlayerActions.PA_Goto)
				{
					// onUnitSphere*2 with y replaced by the leader's height keeps the point near
					// the leader's level.
					Vector3 toGo = toFollow.transform.position + Random.onUnitSphere*2;
					toGo.y = toFollow.transform.position.y;
					
					NavMeshHit hit;
					if ( NavMesh.SamplePosition(toGo, out hit, 4f, NavMesh.AllAreas) ){
						OrderQueue newOrder = new OrderQueue(EOrderActions.OA_None,manager,floor, hit.position);
						manager.currentOrderQueue = newOrder;
						manager.currentOrderQueue.targetPosition = hit.position;
						manager.currentOrderQueue.wantedState = EPlayerStates.PS_Idle;
						manager.currentAction = EPlayerActions.PA_Goto;
					}
				}
			}
		
		yield break;
	}
}
