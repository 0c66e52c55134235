/*
 * Bed whose menu offers a single rest action, disabled during either kind of party. Picking it
 * queues the rest order for the first player, completes the sleep tutorial objective and turns off
 * the bed's tutorial outline.
 */
using UnityEngine;
using System.Collections.Generic;

public class TBed : TActionObject
{
	List<EOrderActions> actions;

	public override void Start()
	{
		base.Start();
		literalName = LocaleManager.getLiteral("bed");
	}

	public override void ClickedObject(Vector3 world)
	{
		// Returns before the base call, so the existing menu is not even cleared when the selected
		// youtuber can't interact.
		if (!Engine.Get().IsSelectedYoutuberInteractable()) { return; }

		base.ClickedObject(world);

		if (!canDoClick) {
			return;
		}

		actions = new List<EOrderActions>();
		actions.Clear();
		actions.Add(EOrderActions.OA_Rest);

        // One flag per menu entry; this array lines up with the single rest action built below.
        bool[] interactable = { !Game.instance.isParty && !Game.instance.isPartyOutside };

		string[] myLists = new string[actions.Count];
		for (int i = 0; i < myLists.Length; i++)
		{
			myLists[i] = LocaleManager.getLiteral(actions[i].ToString());
		}

        UISpawner.CreateMenu(world, myLists, OnActionClicked, this, interactable);
	}

	void OnActionClicked(int index)
	{
		NotClickedObject();

        if (index == -1)
            return;

		Game.instance.player[0].EnqueueAction(new OrderQueue(actions[index], Game.instance.player[0], this));

        Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.Dormir);

        TObject addObject = Game.instance.tObjects.Find(item => item is TBed);
        OutlineObject outline = addObject.GetComponent<OutlineObject>();
        outline.DisableTutorialOutline();
    }
}
