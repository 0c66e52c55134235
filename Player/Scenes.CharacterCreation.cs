// Scene data of "characterCreation": the avatar being made (CharacterCreation with its
// customizer) and the four steps of UICCMain, each with its Next and Previous buttons.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void CharacterCreationScene()
	{
		AvatarCombinationRoot();
		CharacterCreation cc = Root<CharacterCreation>("Player");
		cc.customizer = Customizer(cc.gameObject);

		UICCMain ui = Root<UICCMain>("UICCMain");
		ui.cc = cc;
		ui.textPasoPersonaje = new[] { Child<Text>(ui.gameObject, "textPasoPersonaje") };
		ui.textPasoPersonalidad = new[] { Child<Text>(ui.gameObject, "textPasoPersonalidad") };
		ui.textPasoCanales = new[] { Child<Text>(ui.gameObject, "textPasoCanales") };

		ui.uiEditor = Child<UICCEditor>(ui.gameObject, "uiEditor");
		UICCEditor editor = ui.uiEditor;
		editor.cc = cc;
		// The tabs: sex and skin, then one a kind of piece, in the order the editor numbers them.
		editor.buttons = new[] {
			Button(editor.gameObject, "tabSex", editor.OnButtonSex), Button(editor.gameObject, "tabHair", editor.OnButtonHair),
			Button(editor.gameObject, "tabEyes", editor.OnButtonEyes), Button(editor.gameObject, "tabMouth", editor.OnButtonMouth),
			Button(editor.gameObject, "tabBeard", editor.OnButtonBeard), Button(editor.gameObject, "tabHat", editor.OnButtonHat),
			Button(editor.gameObject, "tabTorso", editor.OnButtonTorso), Button(editor.gameObject, "tabLegs", editor.OnButtonLegs),
			Button(editor.gameObject, "tabShoes", editor.OnButtonShoes), Button(editor.gameObject, "tabGlasses", editor.OnButtonGlasses),
			Button(editor.gameObject, "tabAccessories", editor.OnButtonAccessories) };
		// The scrolled lists the boxes and swatches go in.
		editor.trContent = Child<RectTransform>(editor.gameObject, "trContent");
		editor.trContentColor = Child<RectTransform>(editor.gameObject, "trContentColor");
		// The templates the editor copies: a piece box (a button, with its hover hidden until the
		// pointer is over it) and a colour swatch.
		UICCEditorBox template = Button(editor.gameObject, "originalEditorBox", null).gameObject.AddComponent<UICCEditorBox>();
		template.button = template.GetComponent<Button>();
		template.button.onClick.AddListener(template.OnButtonClicked);
		template.hover = Child<UIClothHover>(template.gameObject, "hover");
		template.hover.gameObject.SetActive(false);
		editor.originalEditorBox = template.gameObject;
		UICCColorBox swatch = Button(editor.gameObject, "originalColorBox", null).gameObject.AddComponent<UICCColorBox>();
		swatch.button = swatch.GetComponent<Button>();
		swatch.button.onClick.AddListener(swatch.OnButtonClick);
		editor.originalColorBox = swatch.gameObject;
		foreach (string sex in new[] { "boxMale", "boxFemale" })
		{
			UICCEditorBox b = Button(editor.gameObject, sex, null).gameObject.AddComponent<UICCEditorBox>();
			b.button = b.GetComponent<Button>();
			b.button.onClick.AddListener(b.OnButtonClicked);
			// The sex boxes have no hover.
			EngineHost.LeaveEmpty(b, "hover");
			if (sex == "boxMale") editor.boxMale = b; else editor.boxFemale = b;
		}
		Button(ui.uiEditor.gameObject, "buttonNext", ui.OnButtonNext, "_button_next");
		Button(ui.uiEditor.gameObject, "buttonPrevious", ui.OnButtonPrevious, "_button_previous");

		ui.uiPersonality = Child<UICCPersonality>(ui.gameObject, "uiPersonality");
		ui.uiPersonality.buttonNext = Button(ui.uiPersonality.gameObject, "buttonNext", ui.OnButtonNext, "_button_next");
		Button(ui.uiPersonality.gameObject, "buttonPrevious", ui.OnButtonPrevious, "_button_previous");
		// One box a trait (the traits but None), each a button over its toggle.
		ui.uiPersonality.boxes = new UICCPersonalityBox[6];
		for (int i = 0; i < ui.uiPersonality.boxes.Length; i++)
		{
			int index = i;
			UICCPersonality personality = ui.uiPersonality;
			UICCPersonalityBox box = Button(personality.gameObject, "trait" + i, null).gameObject.AddComponent<UICCPersonalityBox>();
			box.GetComponent<Button>().onClick.AddListener(box.OnClick);
			box.cc = cc;
			box.toggle = Child<Toggle>(box.gameObject, "toggle");
			box.toggle.onValueChanged.AddListener(on => personality.OnToggleChanged(index));
			personality.boxes[i] = box;
		}

		ui.uiChannels = Child<UICCCanales>(ui.gameObject, "uiChannels");
		ui.uiChannels.buttonNext = Button(ui.uiChannels.gameObject, "buttonNext", ui.OnButtonNext, "_button_next");
		Button(ui.uiChannels.gameObject, "buttonPrevious", ui.OnButtonPrevious, "_button_previous");
		// One box a channel type.
		ui.uiChannels.boxes = new UICCCanalesBox[5];
		for (int i = 0; i < ui.uiChannels.boxes.Length; i++)
		{
			UICCCanalesBox box = Button(ui.uiChannels.gameObject, "channel" + i, null).gameObject.AddComponent<UICCCanalesBox>();
			box.GetComponent<Button>().onClick.AddListener(box.OnClick);
			box.toggle = Child<Toggle>(box.gameObject, "toggle");
			ui.uiChannels.boxes[i] = box;
		}

		ui.uiName = Child<UICCName>(ui.gameObject, "uiName");
		// The name step's two fields are the ones the other steps and UICCMain fill and read.
		ui.uiName.inputText = ui.inputName = Child<InputField>(ui.uiName.gameObject, "inputText");
		ui.uiName.inputChannelName = ui.inputChannel = ui.uiChannels.inputChannelName = Child<InputField>(ui.uiName.gameObject, "inputChannelName");
		ui.uiName.buttonNext = Button(ui.uiName.gameObject, "buttonNext", ui.OnButtonNext, "_button_next");
		Button(ui.uiName.gameObject, "buttonPrevious", ui.OnButtonPrevious, "_button_previous");
		Button(ui.uiName.gameObject, "buttonRandomName", ui.generateRandomName);
		Button(ui.uiName.gameObject, "buttonRandomChannel", ui.generateRandomChannel);
	}

	// The customizer that dresses a character: its combiner "root_smr" (with the body's animator)
	// holds the pieces and a copy of the skeleton prefab, made when the first piece is put on.
	public static PlayerCustomizer Customizer(GameObject character)
	{
		PlayerCustomizer customizer = character.AddComponent<PlayerCustomizer>();
		customizer.smc = Child<SkinnedMeshCombiner>(character, "root_smr");
		customizer.smc.gameObject.AddComponent<Animator>();
		customizer.smc.originalRoot = Skeleton();
		customizer.animatorsBasic = new System.Collections.Generic.List<Animator>();
		EngineHost.LeaveEmpty(customizer.smc, "root");
		return customizer;
	}

	// The skeleton prefab (a blank placeholder): Bip001 with the head's eye bone, whose animator
	// plays the face.
	static GameObject Skeleton()
	{
		GameObject skeleton = Resources.Load("Avatar/Bip001") as GameObject;
		if (skeleton != null) return skeleton;
		skeleton = Resources.AddPrefab("Avatar/Bip001");
		BipedBones bones = skeleton.AddComponent<BipedBones>();
		bones.eyeBone = Child<Animator>(skeleton, "Bip001 Head").transform;
		return skeleton;
	}

	// The avatar piece catalogue, as the scene's AvatarCombination holds it: for each part and sex,
	// the models (counts below), each with its texture variations and each variation's colours.
	// Model 0 of the parts one may go without (hair, beard, hat, glasses, neck, piercing) is
	// none: no prefab. The others are blank placeholder prefabs, a skinned mesh bound to the
	// piece's own Bip001, and one blank texture.
	public static AvatarCombination AvatarCombinationRoot()
	{
		AvatarCombination combination = Root<AvatarCombination>("AvatarCombination");
		Color[] skins = new Color[11], hairs = { Color.black, new Color(0.35f, 0.2f, 0.1f), new Color(0.9f, 0.8f, 0.4f), new Color(0.7f, 0.25f, 0.1f), new Color(0.5f, 0.5f, 0.5f) }, clothes = { Color.white, Color.red, new Color(0f, 0f, 1f) };
		for (int i = 0; i < skins.Length; i++) skins[i] = Color.Lerp(new Color(0.35f, 0.2f, 0.12f), new Color(1f, 0.87f, 0.77f), i / 10f);
		//                 skin body hair brows eyes mouth beard torso legs shoes hat glasses neck piercing
		int[] models =     { 1,  1,   2,   1,    4,   1,    2,    2,    2,   2,    2,  2,      2,   2 };
		int[] variations = { 1,  1,   1,   1,    1,   7,    1,    1,    1,   1,    1,  1,      1,   1 };
		Color[][] colours = { skins, clothes, hairs, hairs, null, null, hairs, clothes, clothes, clothes, clothes, clothes, clothes, clothes };
		System.Collections.Generic.List<AvatarCombination.PieceList> lists = new System.Collections.Generic.List<AvatarCombination.PieceList>();
		foreach (PieceData.Sex sex in new[] { PieceData.Sex.Male, PieceData.Sex.Female })
			foreach (PieceData.Type type in PieceData.PieceDataValuesHelper)
			{
				int t = (int)type;
				bool optional = type == PieceData.Type.hair || type == PieceData.Type.beard || type >= PieceData.Type.hat;
				PieceData[] pieces = new PieceData[models[t]];
				for (int m = 0; m < pieces.Length; m++)
				{
					pieces[m] = new PieceData { type = type, sex = sex, prefabPath = "" };
					if (type != PieceData.Type.skin && !(optional && m == 0)) pieces[m].prefabPath = PiecePrefab("Avatar/" + type + "_" + (int)sex + "_" + m, type);
					for (int v = 0; v < variations[t]; v++)
						pieces[m].variacionsData.Add(new PieceData.Variacion { texture_path = "Avatar/blank", color = new System.Collections.Generic.List<Color>(colours[t] ?? new Color[0]) });
				}
				lists.Add(new AvatarCombination.PieceList { type = type, sex = sex, pieces = pieces });
			}
		combination.combinations = lists.ToArray();
		return combination;
	}

	// A piece's placeholder prefab: its mesh skinned to its own Bip001; the body's material is
	// the skin.
	static string PiecePrefab(string path, PieceData.Type type)
	{
		if (Resources.Load(path) != null) return path;
		GameObject prefab = Resources.AddPrefab(path);
		SkinnedMeshRenderer mesh = Child<SkinnedMeshRenderer>(prefab, "mesh");
		mesh.material = new Material(Shader.Find("Standard")) { name = type == PieceData.Type.body ? "skin" : "cloth" };
		mesh.rootBone = new GameObject("Bip001").transform;
		mesh.rootBone.SetParent(prefab.transform, false);
		mesh.bones = new[] { mesh.rootBone };
		return path;
	}
}
