/*
 * On entry, if the current place is a Photocall, it is told that the player left; exit and update
 * only defer to the base state.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
public class PlayerExitPhotocallState : BasePlayerState
{
    public PlayerExitPhotocallState(PlayerStateManager m) : base(m)
    {
    }

    public override void OnEnterState()
	{
		base.OnEnterState();

		if(Game.instance.place is Photocall)
		{
			(Game.instance.place as Photocall).OnPlayerExitPhotocall();
		}
	}

	public override void OnExitState()
	{
		base.OnExitState();
	}

	public override void OnUpdate()
	{
		base.OnUpdate();
	}
}
