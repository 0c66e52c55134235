// Scene data of the house for its visitors: the window the archer climbs in through (its point
// outside and its point inside the room), and what the archer's and the technician's prefabs
// carry: their animator controllers, whose states the triggers lead to are named after the clips,
// and the archer's arrow, which the shot's animation event hides once it has hit the computer.
// House() calls this after its own furniture.
using System.Collections.Generic;
using UnityEngine;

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
		Animator technician = game.prefabTechnician.transform.GetChild(0).GetComponent<Animator>();
		technician.runtimeAnimatorController = new RuntimeAnimatorController { transitions = new Dictionary<string, string> { { "repair", "anim_technician_repair" } } };
	}
}
