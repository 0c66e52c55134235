// Scene data of the house for its visitors: the window the archer climbs in through (its point
// outside and its point inside the room); the relation box over the player while it talks with a
// visitor; the interaction states of the body controller (each tagged as the interaction states
// wait for, reached by the triggers of both sides' answers); and what the archer's, the
// technician's and mom's prefabs carry: their controllers, with the states the code waits for by
// name (mom's is the body controller), and the archer's arrow, which the shot's animation event
// hides once it has hit the computer.
// House() calls this after its own furniture.
using System.Collections.Generic;
using System.Linq;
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

		// The box is a UI object placed on screen, with an icon for each relation up to hater (the
		// married show the engaged one's).
		UIBoxRelacioStatus box = Object.FindObjectOfType<UISpawner>().uiBoxRelacioStatus;
		box.gameObject.AddComponent<RectTransform>();
		box.iconsRelacions = new GameObject[8];
		for (int i = 0; i < box.iconsRelacions.Length; i++)
			box.iconsRelacions[i] = Child<Image>(box.gameObject, "iconRelation" + i).gameObject;

		RuntimeAnimatorController body = (RuntimeAnimatorController)Resources.Load("Animator/Bip Controller");
		if (!body.states.Any(s => s.tag == "talk"))
		{
			List<AnimatorState> states = new List<AnimatorState>(body.states);
			List<AnimatorStateTransition> any = new List<AnimatorStateTransition>(body.anyStateTransitions);
			foreach (string tag in new[] { "talk", "flirt", "gift", "hug", "kiss", "ask_date", "ask_engage", "ask_col", "break_relation", "break_collaborator" })
			{
				string state = "anim_" + tag, answers = tag == "break_relation" ? "break" : tag.Replace("_", "");
				states.Add(State(state, answers, Exit("idle")));
				foreach (string answer in new[] { "_yes_active", "_yes_passive", "_no_active", "_no_passive", "_active", "_passive", "_active_no", "_passive_no" })
					any.Add(On(tag + answer, state));
			}
			body.states = states.ToArray();
			body.anyStateTransitions = any.ToArray();
		}

		Game game = CommonClon.instance.GetComponentInChildren<Game>(true);
		Animator archer = game.prefabArrow.transform.GetChild(0).GetComponent<Animator>();
		if (archer.runtimeAnimatorController == null)
		{
			archer.runtimeAnimatorController = new RuntimeAnimatorController
			{
				animationClips = new[] { new AnimationClip { name = "anim_arrow_shot", events = new[] { new AnimationEvent { functionName = "EventHideArrow", time = 0.5f } } } },
				states = new[] { State("idle", "idle"), State("anim_arrow_in", null, Exit("idle")), State("anim_arrow_shot", null, Exit("idle")), State("anim_arrow_out", null, Exit("idle")) },
				anyStateTransitions = new[] { On("in", "anim_arrow_in"), On("shoot", "anim_arrow_shot"), On("out", "anim_arrow_out") }
			};
			archer.gameObject.AddComponent<CharacterAnimationEventsHandler>();
			Point(archer.gameObject, "arrow_flecha");
		}
		// Mom is not dressed by the customizer: her body carries the body controller itself.
		game.prefabMom.transform.GetChild(0).GetComponent<Animator>().runtimeAnimatorController = body;
		game.prefabTechnician.transform.GetChild(0).GetComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController
		{
			states = new[] { State("idle", "idle"), State("anim_technician_repair", null, Exit("idle")) },
			anyStateTransitions = new[] { On("repair", "anim_technician_repair") }
		};
	}
}
