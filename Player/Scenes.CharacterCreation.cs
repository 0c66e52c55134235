// Scene data of "characterCreation": the avatar being made (CharacterCreation with its
// customizer) and the four steps of UICCMain, each with its Next and Previous buttons.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void CharacterCreationScene()
	{
		Root<AvatarCombination>("AvatarCombination");
		CharacterCreation cc = Root<CharacterCreation>("Player");
		cc.customizer = cc.gameObject.AddComponent<PlayerCustomizer>();
		new GameObject("Body").transform.SetParent(cc.transform, false);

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
}
