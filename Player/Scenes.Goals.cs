// Scene data of the interface's goal parts, which the interface builder calls with UIController,
// its canvas and the holder of its prefabs: the opening tutorial's overlay (UITutorial) with the
// slots its lessons use (a tooltip, an objective box with its objective template and a hint box
// for each lesson slot, id 1 and 2, and the third tooltip ShowTooltip clamps to) and its popup
// with the OK button. The fill gives every other field its object.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void Goals(UIController ui, GameObject canvas, GameObject prefabs)
	{
		UITutorial tutorial = ui.tutorial = Child<UITutorial>(canvas, "tutorial");
		const int slots = 3;
		tutorial.tooltips = new GameObject[slots];
		tutorial.tooltipstitleBox = new GameObject[slots];
		tutorial.tooltipstitle = new Text[slots];
		tutorial.tooltipstext = new Text[slots];
		tutorial.boxObjects = new GameObject[slots];
		tutorial.boxObjectsContainer = new Transform[slots];
		tutorial.objectPrefab = new GameObject[slots];
		tutorial.hintBoxes = new GameObject[slots];
		tutorial.hintTexts = new Text[slots];
		for (int i = 0; i < slots; i++)
		{
			GameObject tooltip = tutorial.tooltips[i] = Child<Image>(tutorial.gameObject, "tooltip" + i).gameObject;
			tutorial.tooltipstitleBox[i] = Child<Image>(tooltip, "titleBox").gameObject;
			tutorial.tooltipstitle[i] = Child<Text>(tutorial.tooltipstitleBox[i], "title");
			tutorial.tooltipstext[i] = Child<Text>(tooltip, "text");
			GameObject box = tutorial.boxObjects[i] = Child<Image>(tutorial.gameObject, "objectives" + i).gameObject;
			tutorial.boxObjectsContainer[i] = Child<VerticalLayoutGroup>(box, "content").transform;
			// The objective template: its text, the same text shown when done, and the animator
			// that plays its completion.
			Text objective = Child<Text>(prefabs, "objective" + i);
			objective.gameObject.AddComponent<Animator>();
			Child<Text>(objective.gameObject, "TextComplete");
			tutorial.objectPrefab[i] = objective.gameObject;
			tutorial.hintBoxes[i] = Child<Image>(tutorial.gameObject, "hint" + i).gameObject;
			tutorial.hintTexts[i] = Child<Text>(tutorial.hintBoxes[i], "text");
		}
		tutorial.popup = Child<Image>(tutorial.gameObject, "popup").gameObject;
		tutorial.popuptitleBox = Child<Image>(tutorial.popup, "titleBox").gameObject;
		tutorial.popuptitle = Child<Text>(tutorial.popuptitleBox, "title");
		tutorial.popupText = Child<Text>(tutorial.popup, "text");
		Button(tutorial.popup, "buttonOk", tutorial.ButtonPopupOK, "_button_accept");
	}
}
