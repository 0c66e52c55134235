// Scene data of "developer", the developers' scene that no game scene loads: a developer starts it
// (Player's --scene, as the engine's editor plays the scene it has open). It holds the panels: the
// avatar tester (a row a part, IMGUI buttons that change the avatar and tell the cloth editor), the
// preview of an avatar code, a random player, the pieces tester, the facial parser and the way
// back to the first house; and, as the game's first scenes would, the database, the loading
// screen and the event system. The panels work on the database beside the program
// (Assets/Resources/youtubers.bytes), as in the editor on the project's.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
	static void Developer()
	{
		Root<SqliteDatabase>("SqliteDatabase");
		Root<UILoading>("UILoading");
		Root<EventSystem>("EventSystem");
		AvatarCombinationRoot();

		// The preview opens the database first (the cloth editor then finds it open).
		CustomPlayerCreator preview = Root<CustomPlayerCreator>("CustomPlayerCreator");
		preview.customizer = Customizer(preview.gameObject);
		preview.anim = preview.customizer.smc.GetComponent<Animator>();
		// An avatar code of the shipped cloth items: a man with the second hair, torso, legs and shoes.
		preview.data = "0#1,2,35,4,5,6,29,30,31";
		// The random player asks the database for its clothes at its start: it waits, hidden, for a
		// button that shows it (once the preview has opened the database).
		GameObject random = Customizer(Root<MakeRandomPlayer>("MakeRandomPlayer").gameObject).gameObject;
		random.SetActive(false);
		Button(Root<Canvas>("Canvas").gameObject, "buttonRandomPlayer", () => random.SetActive(true));

		CharacterCustomizerTest tester = Root<CharacterCustomizerTest>("CharacterCustomizerTest");
		tester.showCustomizer = true;
		tester.customizer = Customizer(Child<Transform>(tester.gameObject, "Player").gameObject);
		tester.content = Child<RectTransform>(tester.gameObject, "content");
		UICustomizerPieceInfo info = Child<UICustomizerPieceInfo>(tester.gameObject, "info");
		info.label = Child<Text>(info.gameObject, "label");
		tester.info = info.gameObject;
		UIClothPropertiesEditor editor = tester.editor = Child<UIClothPropertiesEditor>(tester.gameObject, "editor");
		editor.home = Child<Dropdown>(editor.gameObject, "home");
		for (int i = 0; i < 6; i++) editor.home.options.Add(new Dropdown.OptionData("house" + i));
		editor.price = Child<InputField>(editor.gameObject, "price");
		editor.price.onValueChanged.AddListener(v => editor.priceChanged());

		// The pieces tester: two of each part, named after it.
		ChangingPieces pieces = Root<ChangingPieces>("ChangingPieces");
		string[] names = { "hair", "head", "eyebrows", "eyes", "mouth", "torso", "legs", "shoes", "xtra" };
		System.Collections.Generic.List<GameObject>[] parts = { pieces.hair, pieces.head, pieces.eyebrows, pieces.eyes, pieces.mouth, pieces.torso, pieces.legs, pieces.shoes, pieces.xtra };
		for (int i = 0; i < parts.Length; i++)
			for (int m = 0; m < 2; m++) parts[i].Add(Child<MeshRenderer>(pieces.gameObject, names[i] + m).gameObject);

		// The facial parser's clips: one with a face event, one without.
		Root<FacialParser>("FacialParser").AnimList = new System.Collections.Generic.List<AnimationClip> {
			new AnimationClip { name = "anim_laugh", events = new[] { new AnimationEvent { functionName = "PlayFaceAnimation", stringParameter = "face_laugh" } } },
			new AnimationClip { name = "anim_walk", events = new AnimationEvent[0] } };

		TestSelrelia selrelia = Root<TestSelrelia>("TestSelrelia");
		Button(selrelia.gameObject, "buttonReturnToRoom0", selrelia.ButtonReturnToRoom0);
	}
}
