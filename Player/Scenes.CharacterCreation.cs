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
		ui.inputName = Child<InputField>(ui.gameObject, "inputName");
		ui.inputChannel = Child<InputField>(ui.gameObject, "inputChannel");

		ui.uiEditor = Child<UICCEditor>(ui.gameObject, "uiEditor");
		Button(ui.uiEditor.gameObject, "buttonNext", ui.OnButtonNext);
		Button(ui.uiEditor.gameObject, "buttonPrevious", ui.OnButtonPrevious);

		ui.uiPersonality = Child<UICCPersonality>(ui.gameObject, "uiPersonality");
		ui.uiPersonality.buttonNext = Button(ui.uiPersonality.gameObject, "buttonNext", ui.OnButtonNext);
		Button(ui.uiPersonality.gameObject, "buttonPrevious", ui.OnButtonPrevious);

		ui.uiChannels = Child<UICCCanales>(ui.gameObject, "uiChannels");
		ui.uiChannels.buttonNext = Button(ui.uiChannels.gameObject, "buttonNext", ui.OnButtonNext);
		Button(ui.uiChannels.gameObject, "buttonPrevious", ui.OnButtonPrevious);

		ui.uiName = Child<UICCName>(ui.gameObject, "uiName");
		ui.uiName.buttonNext = Button(ui.uiName.gameObject, "buttonNext", ui.OnButtonNext);
		Button(ui.uiName.gameObject, "buttonPrevious", ui.OnButtonPrevious);
		Button(ui.uiName.gameObject, "buttonRandomName", ui.generateRandomName);
		Button(ui.uiName.gameObject, "buttonRandomChannel", ui.generateRandomChannel);
	}
}
