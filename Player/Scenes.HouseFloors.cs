// Scene data of the houses' floors and of the characters' bodies that they walk: the body
// controller that PlayerCustomizer loads for every character, the collider on the skeleton that
// BipedBones makes clickable and that the stairs' triggers feel, and in the houses of two floors
// (taken to be the mansion and the last house, 4 and 5: the code does not say which) the stairs
// with their two triggers and the upper floor, which ObjectFloor shows only while it is the floor
// in view.
using UnityEngine;

public static partial class Scenes
{
	static void HouseFloors(int number)
	{
		BodyController();
		Game game = CommonClon.instance.GetComponentInChildren<Game>(true);
		foreach (GameObject prefab in new[] { game.prefabPlayer, game.prefabMom, game.prefabChacha, game.prefabTechnician })
		{
			SkinnedMeshCombiner smc = prefab.GetComponentInChildren<SkinnedMeshCombiner>(true);
			BodyCollider(smc.root);
			BodyCollider(smc.originalRoot);
		}
		if (number < 4)
			return;

		// The stairs go up along z from the ground floor to the upper floor, three units above.
		TStairs stairs = Furniture<TStairs>("stairs", new Vector3(-4f, 0f, 0f));
		stairs.trUp = Point(stairs.gameObject, "trUp");
		stairs.trUp.position = new Vector3(-4f, 3f, 3.5f);
		stairs.trDown = Point(stairs.gameObject, "trDown");
		stairs.trDown.position = new Vector3(-4f, 0f, -3.5f);
		StairsTrigger(stairs, "triggerUp", true, new Vector3(-4f, 2.5f, 1.5f));
		StairsTrigger(stairs, "triggerDown", false, new Vector3(-4f, 0.75f, -1.5f));

		TFloor upper = Furniture<TFloor>("floorUpper", new Vector3(0f, 3f, 2f));
		upper.gameObject.AddComponent<ObjectFloor>().floor = 1;
		Child<MeshRenderer>(upper.gameObject, "mesh");
	}

	// A trigger across the stairs, near their top or their bottom: a character leaving it is on
	// that floor.
	static void StairsTrigger(TStairs stairs, string name, bool isUp, Vector3 position)
	{
		StairsTrigger trigger = Child<StairsTrigger>(stairs.gameObject, name);
		trigger.transform.position = position;
		trigger.stairs = stairs;
		trigger.isUp = isUp;
		BoxCollider box = trigger.gameObject.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(4f, 1.5f, 2f);
		trigger.gameObject.AddComponent<Rigidbody>().isKinematic = true;
	}

	static void BodyCollider(GameObject bones)
	{
		if (bones.GetComponentInChildren<Collider>(true) != null)
			return;
		BoxCollider box = bones.AddComponent<BoxCollider>();
		box.center = new Vector3(0f, 0.9f, 0f);
		box.size = new Vector3(0.5f, 1.8f, 0.5f);
	}

	// The body controller (the same for women, " fem"): the states the code waits for by name or
	// tag, with the transitions that lead to them; any other trigger reaches the state of its name.
	static void BodyController()
	{
		if (Resources.Load("Animator/Bip Controller") != null)
			return;
		RuntimeAnimatorController controller = new RuntimeAnimatorController
		{
			states = new[]
			{
				State("idle", "idle"),
				// A walk lasts until another trigger ends it.
				State("walk", "walk"),
				// At the fridge: in, eating until told out, out.
				State("anim_nevera_eat_in", "in", Exit("anim_nevera_eat_idle")),
				State("anim_nevera_eat_idle", "freezer_eat", On("freezer_out", "anim_nevera_eat_out")),
				State("anim_nevera_eat_out", "out", Exit("idle")),
				State("anim_dance_light", "dance"),
				State("anim_dance_disco", "dance"),
				// The phone: held up to look at it, or played with; a selfie, taken with the phone
				// already up, ends with the phone in hand.
				State("anim_mobil_in_noArm", "in", Exit("anim_mobil_idle_noArm")),
				State("anim_mobil_idle_noArm", "mobile", On("mobile_out", "anim_mobil_out")),
				State("anim_mobil_play_in", "in", Exit("anim_mobil_play_idle")),
				State("anim_mobil_play_idle", "mobile", On("mobile_out", "anim_mobil_out")),
				State("anim_mobil_out", "out", Exit("idle")),
				State("anim_stand_selfie_idle", "selfie", On("selfie_out", "anim_stand_selfie_out")),
				State("anim_stand_selfie_out", "out", Exit("anim_mobil_idle_noArm")),
				State("anim_technician_repair", "repair", Exit("idle")),
				// Mom's scolding, until she is told idle, and the scolded one's shame.
				State("anim_bronca", "bronca"),
				State("anim_humiliated", null, Exit("idle")),
			},
			anyStateTransitions = new[]
			{
				On("walk", "walk"), On("freezer_in", "anim_nevera_eat_in"), On("dance_light", "anim_dance_light"), On("dance_disco", "anim_dance_disco"),
				On(new[] { "mobile_in", "!play_mobile" }, "anim_mobil_in_noArm"), On(new[] { "mobile_in", "play_mobile" }, "anim_mobil_play_in"),
				On("selfie_in", "anim_stand_selfie_idle"), On("repair", "anim_technician_repair"), On("bronca", "anim_bronca"), On("humiliated", "anim_humiliated"),
			},
		};
		Resources.AddAsset("Animator/Bip Controller", controller);
		Resources.AddAsset("Animator/Bip Controller fem", controller);
	}

	static AnimatorState State(string name, string tag, params AnimatorStateTransition[] transitions)
	{
		return new AnimatorState { name = name, tag = tag, transitions = transitions };
	}

	static AnimatorStateTransition On(string trigger, string destination)
	{
		return On(new[] { trigger }, destination);
	}

	static AnimatorStateTransition On(string[] conditions, string destination)
	{
		return new AnimatorStateTransition { destinationState = destination, conditions = conditions };
	}

	static AnimatorStateTransition Exit(string destination)
	{
		return new AnimatorStateTransition { destinationState = destination };
	}
}
