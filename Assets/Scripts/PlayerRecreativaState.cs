using UnityEngine;

/// <summary>
/// Plays an arcade minigame at a convention machine. Once the player faces the machine, it becomes
/// static and holds a hidden copy of a console controller. A random minigame is shown: 30 seconds
/// for puzzles, 60 for others. Exit releases the controller, restores the movement agent and closes
/// any open minigame.
/// </summary>
public class PlayerRecreativaState : BasePlayerState
{
	
	public PlayerRecreativaState(PlayerStateManager m) : base(m){}
	
	TObject obj;
	bool wantedRotationReached;
	GameObject consolaMando;
	public override void OnEnterState()
	{
		obj = manager.currentOrderQueue.targetObject;
		wantedRotationReached = false;
	}
	
	public override void OnExitState()
	{
		// Leaves the substate and gives the player its agent back. The controller is released only
		// if one was ever grabbed.
		manager.AnimatorSetTrigger("exitSubstate");
		manager.chrMoveto.MakeAgent();
		if (consolaMando != null)
			consolaMando.GetComponent<ConsolePlay>().Leave();

		if (MiniGameController.currentMiniGame == null)
			return;
		MiniGameController.CloseCurrentMinigame();
	}

	public override void OnUpdate()
	{

		if(manager.currentAction!=EPlayerActions.PA_Recreativa)
		{
			manager.ChangeState(EPlayerStates.PS_Idle);
		}
		// Runs once per entry, after rotation toward trStart completes.
		if(!wantedRotationReached && RotateUpdate(Quaternion.LookRotation(((obj as TActionObject).trStart.forward))))
		{
			wantedRotationReached = true;
			manager.chrMoveto.MakeStatic();
			// The controller copy is kept across entries and reused instead of fetched again.
			if(consolaMando==null)
			{
				consolaMando = Game.instance.itemsAssigner.GetcopyOfConsole(GamingPlatformDAO.GamingPlatform.ConsoleB3G5);
			}
			// Hidden but still grabbed.
			consolaMando.SetActive(false);
			consolaMando.GetComponent<ConsolePlay>().Grab(manager);
			
			manager.AnimatorSetTrigger("toPlayConvention");


            var selected = MiniGameController.GetRandomMiniGame();

            if (selected is MiniGamePuzzle) {
                selected.TOTAL_TIME = 30;
            }
            else {
                selected.TOTAL_TIME = 60;

            }

            MiniGameController.ShowMiniGame(selected);
        }
	}
}
