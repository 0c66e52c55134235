using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// User box of the in-game interface: one collaborator button per seat the house has for
/// collaborators. Seats without a collaborator show an empty slot.
/// </summary>
public class UIUserInfo : MonoBehaviour
{
	// The first slot; further slots are cloned from it beside it.
	public UIGameCollaboratorButton collaboratorButton;

	private List<UIGameCollaboratorButton> buttons;

	/// <summary>
	/// Called once the collaborators of the house have spawned.
	/// </summary>
	public void InitCollaborators()
	{
		if (buttons == null)
		{
			buttons = new List<UIGameCollaboratorButton>();
			buttons.Add(collaboratorButton);
		}

		List<YoutuberController> collabs = Engine.Get().collaborators.Get();
		int seats = Engine.Get().collaborators.Max();

		while (buttons.Count < seats)
		{
			GameObject go = Instantiate(collaboratorButton.gameObject);
			go.transform.SetParent(collaboratorButton.transform.parent, false);
			go.transform.localScale = collaboratorButton.transform.localScale;
			buttons.Add(go.GetComponent<UIGameCollaboratorButton>());
		}

		// Slots beyond the seats of this house are hidden; Init shows the others.
		for (int i = 0; i < buttons.Count; i++)
		{
			if (i < seats)
				buttons[i].Init(i + 1 < collabs.Count ? collabs[i + 1] : null, this);
			else
				buttons[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The box's own button: the player's profile.
	/// </summary>
	public void OnButtonProfile()
	{
		((UIMyInfoScreen)UIController.instance.popups[(int)UIController.EPopup.Stats]).SetYoutuber(Engine.Get().youtuber);
		UIController.instance.ShowScreen(UIController.EPopup.Stats);
	}
}
