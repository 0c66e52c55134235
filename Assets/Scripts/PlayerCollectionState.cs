/*
 * Opens the games or consoles shelf view. On entry it chooses the collection from the order's
 * target type and starts the matching camera transition. It stays until the action is no longer
 * Collection. On exit it hides every screen for consoles and always starts the closing camera
 * transition.
 */
using UnityEngine;

public class PlayerCollectionState : BasePlayerState
{
    public CollectioType collection;

    public PlayerCollectionState(PlayerStateManager m) : base(m)
    {

    }

    public override void OnEnterState()
    {
        // With no current order, collection keeps whatever value it had before.
        if (manager.currentOrderQueue != null)
        {
            // Comparing type names matches only the exact runtime type TCollectionGames, and every
            // other target goes to the consoles branch.
            if (typeof(TCollectionGames).ToString() == manager.currentOrderQueue.targetObject.GetType().ToString())
            {
                Game.instance.GetEngine().gamesShelf.StartGamesCameraTransition();
                collection = CollectioType.Games;
            }
            else
            {
                Game.instance.GetEngine().gamesShelf.StartConsolesCameraTransition();
                collection = CollectioType.Consoles;
            }
       
        }
    }

    public override void OnExitState()
    {
        if(collection == CollectioType.Consoles)
        {
             UIController.instance.HideAllScreens();
        }
   
        // The close transition runs for both collection types.
        Game.instance.GetEngine().gamesShelf.StartCloseCameraTransition();

    }

    public override void OnUpdate()
    {
        if (manager.currentAction != EPlayerActions.PA_Collection)
        {
            manager.ChangeState(EPlayerStates.PS_Idle);
        }
    }

    public enum CollectioType
    {
        Games,
        Consoles
    }

}
