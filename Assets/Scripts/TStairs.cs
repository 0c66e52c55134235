/*
 * Lets the player use the stairs to walk to the other floor, and tracks which floor each character
 * is on through trigger callbacks. ClickedObject picks a direction from the selected character's
 * floor and keeps it in dir for OnActionClicked. It offers a single menu item only when the target
 * landing snaps to the NavMesh within 1 unit. OnActionClicked samples the landing again and queues
 * a walk order for player 0. The exit-trigger methods update a character's floor and, for the
 * current youtuber, the game's floor.
 */
using UnityEngine;
using System.Collections.Generic;

public class TStairs : TActionObject 
{
    public Transform trUp;
    public Transform trDown;

    public int upperFloor = 1;
    public int lowerFloor = 0;

    private List<string> actions;

    private Vector3 world;
    private int dir;

    public override void Start()
    {
        base.Start();

        literalName = LocaleManager.getLiteral("stairs");
    }

    public override void ClickedObject(Vector3 world)
    {
        if (!Engine.Get().IsSelectedYoutuberInteractable())
            return;

        base.ClickedObject(world);

        dir = 0;

        // Any floor other than lowerFloor is treated as upstairs, which gives dir -1.
        if (Game.instance.GetSelectedPlayerStateManager().currentFloor == lowerFloor)
            dir = 1;
        else dir = -1;

        // Solo hasta donde se puede caminar
        if(dir == 1)
        {
            NavMeshHit hit;
            // SamplePosition searches a radius of 1 over all areas (-1). If no NavMesh point lies
            // that close to trUp, no menu is shown. The menu spawns at the clicked point (the
            // parameter world), while the field this.world keeps the snapped landing.
            if (NavMesh.SamplePosition(trUp.position, out hit, 1.0f, -1))
            {
                List<UICircularMenu.MenuData> menues = new List<UICircularMenu.MenuData>();
                menues.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("stairs_up"), 0));
                this.world = hit.position;
                UISpawner.CreateMenu(world, menues.ToArray(), new UICircularMenu.OnItemClicked(OnActionClicked), this);
            }
        }
        else if(dir == -1)
        {
            NavMeshHit hit;
            if (NavMesh.SamplePosition(trDown.position, out hit, 1.0f, -1))
            {
                List<UICircularMenu.MenuData> menues = new List<UICircularMenu.MenuData>();
                menues.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("stairs_down"), 1));
                this.world = hit.position;
                UISpawner.CreateMenu(world, menues.ToArray(), new UICircularMenu.OnItemClicked(OnActionClicked), this);
            }
        }
    }

    private void OnActionClicked(int index)
    {

        NotClickedObject();

        // -1 means the menu was dismissed, so no order is queued.
        if (index == -1) return;
        
        if (dir == 1)
        {
            NavMeshHit hit;
            // If sampling fails here, the world field keeps the landing stored during
            // ClickedObject.
            if (NavMesh.SamplePosition(trUp.position, out hit, 1.0f, -1))
            {
                world = hit.position;
            }
            
            Game.instance.SetCurrentFloor(lowerFloor);
        }
        else
        {
            NavMeshHit hit;
            if (NavMesh.SamplePosition(trDown.position, out hit, 1.0f, -1))
            {
                world = hit.position;
                Game.instance.SetCurrentFloor(upperFloor);
            }
        }
        // The world field is passed as the walk target.
        Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_WalkTo, Game.instance.player[0], this, world));    
    }

    public void OnPlayerExitedTriggerUp(PlayerStateManager p)
    {
        // The guard stops repeated trigger exits from setting the floor again. Only the current
        // youtuber's character changes the game-wide floor.
        if (p.currentFloor != upperFloor)
        {
            p.currentFloor = upperFloor;

            if (p.youtuberID == Engine.Get().youtuber.GetID())
            {
                Game.instance.SetCurrentFloor(upperFloor);
            }
        }
    }

    public void OnPlayerExitedTriggerDown(PlayerStateManager p)
    {
        if (p.currentFloor != lowerFloor)
        {
            p.currentFloor = lowerFloor;

            if (p.youtuberID == Engine.Get().youtuber.GetID())
            {
                Game.instance.SetCurrentFloor(lowerFloor);
            }
        }
    }
}
