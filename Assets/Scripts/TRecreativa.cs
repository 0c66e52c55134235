/*
 * Arcade machine that, when clicked, opens a one-item menu whose play choice queues an arcade
 * order for the local player, clearing any tutorial outline on the machine first.
 */
using UnityEngine;
using System.Collections.Generic;

public class TRecreativa : TActionObject
{
	public override void ClickedObject (Vector3 world)
	{
        if (!Engine.Get().IsSelectedYoutuberInteractable())
        {
            return;
        }
        base.ClickedObject(world);

		// Read after base.ClickedObject, which may change it.
		if (!canDoClick) {
			return;
		}

		List<UICircularMenu.MenuData> actions = new List<UICircularMenu.MenuData>();
		actions.Add (new UICircularMenu.MenuData (LocaleManager.getLiteral("OA_Play"), 0));

        // Opening the menu ends the tutorial highlight on this machine.
        OutlineObject oo = GetComponent<OutlineObject>();
        if (oo.isTutorialed)
        {
            oo.DisableTutorialOutline();
        }

        UISpawner.CreateMenu(world, actions.ToArray(), OnActionClicked, this);
    }

    private void OnActionClicked(int index)
    {
        NotClickedObject();
        // -1 means the menu was closed without a choice.
        if (index == -1)
        {
            return;
        }
		if (index == 0)
		{
			// Option 0 is the only id this menu creates.
			Game.instance.player[0].EnqueueAction( new OrderQueue( EOrderActions.OA_Recreativa, Game.instance.player[0], this ) );
		}
    }
}
