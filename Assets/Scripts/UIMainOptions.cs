/*
 * Options hub screen: each button asks UIMainController to switch to the main menu or to the
 * graphics, game or controls options screen.
 */
using UnityEngine;

public class UIMainOptions : UIMainScreen
{
	public void OnButtonBack()
	{
		UIMainController.instance.ChangeScreen (UIMainController.MAIN_SCREEN.MAIN);
	}

	public void ButtonGraphics()
	{ 
		UIMainController.instance.ChangeScreen (UIMainController.MAIN_SCREEN.OPTIONS_GRAPHICS);
	}
	
	public void ButtonGame()
	{ 
		UIMainController.instance.ChangeScreen (UIMainController.MAIN_SCREEN.OPTIONS_GAME);
	}
	
	public void ButtonControls()
	{ 
		UIMainController.instance.ChangeScreen (UIMainController.MAIN_SCREEN.OPTIONS_CONTROL);
	}
}
