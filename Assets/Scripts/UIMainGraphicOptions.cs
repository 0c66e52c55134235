/*
 * Runs the graphics options screen. Init fills the controls from GameSettings, localizes dropdown
 * texts, and lists screen resolutions at least 719 pixels high, selecting the stored one or else
 * the last one listed. Any change marks the screen dirty, and Update mirrors that into the Apply
 * button. Shadows are forced to 0 and locked while lighting is 0. Apply copies quality, window
 * mode and resolution into GameSettings, saves them, and offers to quit so they take effect after
 * a restart.
 */
using UnityEngine;

using UnityEngine.UI;
using System.Collections.Generic;

public class UIMainGraphicOptions : UIMainScreen 
{
	public Button buttonApply;
	public Toggle toggleWindowed;
	public Toggle toggleSync;
	public Toggle toggleAniso;
	public Dropdown dropdownShadows;
	public Dropdown dropdownRes;
	public Dropdown dropdownLighting;
	public Dropdown dropdownGraphics;
	public Color colorAttributeDisabled;
	public Text labelAttributeShadows;
	/// <summary>
	/// Indexed by position as read in Init: 0 is FXAA, 1 is Bloom, 2 is SSAO.
	/// </summary>
	public Toggle[] togglePostProcessings;
	public GameObject goRestartRequired;

	public List<Transform> dropTemplates = new List<Transform>();
	/// <summary>
	/// Kept parallel to dropdownRes.options, so a dropdown index maps to the same Resolution.
	/// </summary>
	private List<Resolution> resolutions = new List<Resolution>();

	private bool haveSomethingToApply = false;
	private Color colorAttributeNormal;

	public override void Init ()
	{
		Debug.Log (SystemInfo.graphicsDeviceName.ToString ());
		colorAttributeNormal = labelAttributeShadows.color;
		// Stored settings use 1 for on; any other value leaves the toggle off.
		togglePostProcessings [0].isOn = (GameSettings.i_FXAA == 1 ? true : false );
		togglePostProcessings [1].isOn = (GameSettings.i_Bloom == 1 ? true : false );
		togglePostProcessings [2].isOn = (GameSettings.i_SSAO == 1 ? true : false );
		toggleWindowed.isOn = !GameSettings.b_FullScreen ;
		toggleSync.isOn = GameSettings.vsync == 1 ? true : false ;
		
		foreach (Dropdown.OptionData od in dropdownLighting.options)
		{
			od.text = LocaleManager.getLiteral(od.text);
		}	
		foreach(Dropdown.OptionData od in dropdownShadows.options)
		{
			od.text = LocaleManager.getLiteral(od.text);
		}

		// resolution
		resolutions.Clear();
		dropdownRes.options.Clear();
		int resIndex = 0;
		int resActual = -1 ;
		foreach (var Res in Screen.resolutions)
		{
			// For example, 1280 x 720 and 1024 x 768 are listed but 1280 x 600 is not. Skipped
			// entries do not advance resIndex, so it stays equal to the position in resolutions.
			if(Res.height < 719)
				continue;
			
			if(Res.width == GameSettings.i_ResWidth && Res.height == GameSettings.i_ResHeight)
				resActual = resIndex;
			resolutions.Add(Res);
			dropdownRes.options.Add(new Dropdown.OptionData( Res.width + " x " + Res.height));
			
			resIndex++;
		}
		
		// si no s'ha trobat actual  agafar la que sigui mes alta
		if(resActual == -1)
		{
			// With no resolution listed this stays -1, and the caption below is left as it was.
			resActual = resolutions.Count -1;
		}
		
		dropdownRes.value = resActual;
		
		if(resolutions.Count > 0)
		{
			dropdownRes.captionText.text = resolutions[resActual].width + " x " + resolutions[resActual].height ;
		}
		
		foreach (Dropdown.OptionData Opdata in dropdownGraphics.options )
		{
			Opdata.text = LocaleManager.getLiteral(Opdata.text);
		}
		dropdownGraphics.value = GameSettings.graphics_quality ;
		dropdownGraphics.captionText.text = dropdownGraphics.options[dropdownGraphics.value].text;
		
		haveSomethingToApply = false;
		dropTemplates.Clear();
		
		CalculateRelationShadowLight ();
	}

	private void CalculateRelationShadowLight()
	{
		if(dropdownLighting.value == 0) // desactivar shadows si luces a "off"
		{
			labelAttributeShadows.color = colorAttributeDisabled;
			dropdownShadows.interactable = false;
			// Because shadows are reset to 0 while locked, turning lighting back on shows shadows
			// at 0 rather than at their earlier value.
			dropdownShadows.value = 0;
		}
		else
		{
			labelAttributeShadows.color = colorAttributeNormal;
			dropdownShadows.interactable = true;
		}
	}

	public void OnSomethingchanged()
	{
		haveSomethingToApply = true;
		CalculateRelationShadowLight ();
	}
	
	/// <summary>
	/// A resolution change only enables Apply; it skips the lighting check, which depends on the
	/// lighting dropdown alone.
	/// </summary>
	public void ResolutionChanged(int value)
	{ haveSomethingToApply = true; }
	
	#region Update methods
	
	void Update()
	{
		// Polled every frame, so the button follows haveSomethingToApply without any handler
		// touching the button.
		buttonApply.interactable = haveSomethingToApply;
	}
	
	#endregion
	
	#region Events
	
	public void OnBackButton()
	{
		UIMainController.instance.ChangeScreen (UIMainController.MAIN_SCREEN.OPTIONS_MAIN);
	}
	
	public void OnApplyButton()
	{
		GameSettings.graphics_quality = dropdownGraphics.value;
		GameSettings.b_FullScreen = !toggleWindowed.isOn ;
		
		// When the list is empty, or the index is past its end, the stored resolution is kept.
		if(resolutions.Count > 0 && dropdownRes.value < resolutions.Count)
		{		GameSettings.i_ResWidth = resolutions[dropdownRes.value].width ;	
			GameSettings.i_ResHeight = resolutions[dropdownRes.value].height ;	}
		
		haveSomethingToApply = false;
		// Settings are saved before the prompt, so they are saved whichever button is chosen.
		GameSettings.SaveGraphicsSettings();
		
		UIMainController.instance.showPopupConfirmation("_es_necesario_reiniciar", "_restart_now", "_restart_later", (bool ok) => {
			if(ok)
			{
				Application.Quit();
			}
		});
	}
	
	#endregion
}
