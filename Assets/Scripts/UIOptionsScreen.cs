/*
 * Options screen that pauses the engine when opened, resumes it when closed, and initializes
 * gameOptions each time it opens.
 */
using UnityEngine;

public class UIOptionsScreen : UIGenericScreen
{
	public UIMainGameOptions gameOptions;

	protected override void FillData()
	{
        if (Game.instance.loading)
            return;

        gameOptions.Init ();
	}
	
	public void OnButtonClose ()
	{
		Out();
	}

	public override void In (delegate_InFinished callback = null)
	{
        Game.instance.GetEngine().pause();
        base.In();
		FillData();
		if (callback != null)
			callback();
	}

	public override void Out (delegate_OutFinished callback = null)
	{
        Game.instance.GetEngine().resume();
        base.Out();
		if (callback != null)
			callback();
	}

	public void OnButtonSave (int n)
	{
		// Always saves to Game.slotToSave, whatever value n has.
		Game.instance.Save(Game.slotToSave);
	}

	public void OnButtonExit ()
	{
		// Out resumes the engine before the exit popup appears.
		Out();
		UIController.instance.ShowExitPopup();
	}
	
	public void ButtonOpenHelp()
	{
		UIController.instance.ShowGenericPopupInfo(UIGenericPopupInfo.InfoKeyPoint.Options);
	}
}
