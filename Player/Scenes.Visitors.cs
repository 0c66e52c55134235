// Scene data of the house for its visitors: the window the archer climbs in through (its point
// outside and its point inside the room), and what the archer's and the technician's prefabs
// carry: their animator controllers, whose states the triggers lead to are named after the clips,
// and the archer's arrow, which the shot's animation event hides once it has hit the computer.
// House() calls this after its own furniture.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void Visitors()
	{
		TWindow window = Root<TWindow>("window");
		window.transform.position = new Vector3(4f, 1f, 0f);
		window.trStartOuter = Point(window.gameObject, "trStartOuter");
		window.trStartOuter.localPosition = new Vector3(1f, -1f, 0f);
		window.trEndInner = Point(window.gameObject, "trEndInner");
		window.trEndInner.localPosition = new Vector3(-1f, -1f, 0f);

		// The box of the relation over the player while it talks is a UI object placed on screen,
		// with an icon for each relation up to hater (the married show the engaged one's).
		UIBoxRelacioStatus box = Object.FindObjectOfType<UISpawner>().uiBoxRelacioStatus;
		box.gameObject.AddComponent<RectTransform>();
		box.iconsRelacions = new GameObject[8];
		for (int i = 0; i < box.iconsRelacions.Length; i++)
			box.iconsRelacions[i] = Child<Image>(box.gameObject, "iconRelation" + i).gameObject;

		Game game = CommonClon.instance.GetComponentInChildren<Game>(true);
		Animator archer = game.prefabArrow.transform.GetChild(0).GetComponent<Animator>();
		if (archer.runtimeAnimatorController == null)
		{
			archer.runtimeAnimatorController = new RuntimeAnimatorController
			{
				animationClips = new[] { new AnimationClip { name = "anim_arrow_shot", events = new[] { new AnimationEvent { functionName = "EventHideArrow", time = 0.5f } } } },
				transitions = new Dictionary<string, string> { { "in", "anim_arrow_in" }, { "shoot", "anim_arrow_shot" }, { "out", "anim_arrow_out" } }
			};
			archer.gameObject.AddComponent<CharacterAnimationEventsHandler>();
			Point(archer.gameObject, "arrow_flecha");
		}
		// The characters' bodies: the collider the mouse picks them by (the skeleton gives it its
		// TPlayer), and the controller the customizer loads, whose interaction states carry the
		// tags the interaction states wait for.
		PlayerCustomizer body = game.prefabPlayer.GetComponent<PlayerCustomizer>();
		if (body.smc.root.GetComponentInChildren<Collider>() == null)
			Child<BoxCollider>(body.smc.root.gameObject, "body");
		RuntimeAnimatorController controller = Resources.Load(body.animator_controller_to_use) as RuntimeAnimatorController ?? new RuntimeAnimatorController();
		foreach (string tag in new[] { "talk", "flirt", "gift", "hug", "kiss", "ask_date", "ask_engage" })
			foreach (string answer in new[] { "_yes_active", "_yes_passive", "_no_active", "_no_passive" })
				controller.transitions[tag + answer] = tag.Replace("_", "");
		foreach (string side in new[] { "active", "passive" })
		{
			controller.transitions["break_relation_" + side] = "break";
			controller.transitions["break_collaborator_" + side] = "breakcollaborator";
			controller.transitions["ask_col_yes_" + side] = controller.transitions["ask_col_" + side + "_no"] = "askcol";
		}
		Resources.AddAsset(body.animator_controller_to_use, controller);
		Resources.AddAsset(body.animator_controller_to_use + " fem", controller);
		Animator technician = game.prefabTechnician.transform.GetChild(0).GetComponent<Animator>();
		technician.runtimeAnimatorController = new RuntimeAnimatorController { transitions = new Dictionary<string, string> { { "repair", "anim_technician_repair" } } };
	}
}
