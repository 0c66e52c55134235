/*
 * Configures a video before recording: PC group, webcam resolution, mic filter and mic recording
 * direction, followed by a name. setPCGroup rebuilds all four dropdowns from the technology owned
 * in that group and restores the choices saved on the webcam and mic records. The Changed handlers
 * refresh the side labels and the render points, and checkSelects decides whether Next is enabled.
 * Next opens the name popup, and StartVideoButton saves the choices, creates the video and
 * advances it. In moves a camera toward the matching computer, and Out switches back to the main
 * camera.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIVideoCreativity : UIGenericScreen {

    public Button buttonStart;

    public GameObject goPopupName;

    public InputField inputNameVideo;

    public CustomToggle toggle;

    public Text pc_name;
    public Text cam_name;
    public Text mic_name;

    public Text textDropResEnergy;
    public Text textDropPCEnergy;
    public Text textDRopResFX;
    public Text textDropFilterAudio;
    public Text textDropOrientAudio;
    public Text renderPoints;

    public DropDownImproved dropPCGroups;

    public DropDownImproved dropResolution;
    public DropDownImproved dropMicFilter;
    public DropDownImproved dropMicRecording;

    public Button buttonNext;

    public Color unselectedColor;

    /// <summary>
    /// Read from the engine in FillData; FillData stops early when it is null.
    /// </summary>
    private VideoMaker videMaker;

	private Camera movingCamera;

	public Text continuarButton;

	private TComputer compAssociated;

	private DAO.Technology_owned cam_owned;
	private DAO.Technology_owned mic_owned;

	/// <summary>
	/// Render reward of the selected PC group, before the resolution cost is subtracted.
	/// </summary>
	private long base_render_points;

	/// <summary>
	/// Set from outside before In. setPCGroup changes it only when the group has both a webcam and
	/// a mic.
	/// </summary>
	public int id_pc_group;

	/// <summary>
	/// The start button is enabled only while the name field is non-empty. Return or keypad Enter
	/// submits the video only while the name popup is open.
	/// </summary>
	private void Update()
	{
		if (string.IsNullOrEmpty(inputNameVideo.text))
		{
			buttonStart.interactable = false;
		}
		else
		{
			buttonStart.interactable = true;
		}

		if (goPopupName.activeSelf)
		{
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				StartVideoButton();
			}
		}
	}

	protected override void FillData()
	{
		videMaker = Engine.Get().currentWorkingVideoMaker;

		if (videMaker == null)
		{
			return;
		}

		// For the main youtuber's own video the automatic toggle is hidden. For another youtuber
		// it is shown with Direction 1, which StartVideoButton stores as Automatic = 1. During the
		// Creatividad tutorial objective the toggle is locked on 1.
		if (videMaker.data.Id_youtuber == Engine.Get().youtuber.GetID())
		{
			toggle.gameObject.SetActive(false);
			toggle.DirectionInteractable = -1;
			toggle.Interactable = true;
		} else
		{
			toggle.gameObject.SetActive(true);
			toggle.DirectionInteractable = 0;
			toggle.Interactable = true;
			toggle.Direction = 1;
			if (Engine.Get().tutorial.IsActiveObjective(TutorialState.EObjective.Creatividad))
			{
				toggle.DirectionInteractable = 1;
				toggle.Direction = 1;
				toggle.Interactable = false;
			}
		} 
		

		// The name popup is closed on every fill, so the screen always starts at the configuration
		// step.
		goPopupName.SetActive(false);
		setPCGroup (id_pc_group);

		this.dropPCGroups.value = id_pc_group;

		checkSelects ();

	}

	/// <summary>
	/// Pauses the current action, closes this screen and passes the current group to the InfoPC
	/// popup before showing it.
	/// </summary>
	public void UpdatePCButton()
	{
		Game.instance.player[0].PauseCurrentAction ();
		this.Out (null);
		(UIController.instance.popups [(int)UIController.EPopup.InfoPC] as UIInfoPC).groupPC = id_pc_group;
		UIController.instance.ShowScreen(UIController.EPopup.InfoPC);
	}

	/// <summary>
	/// Index 0 is the "--" placeholder, so both labels read 0. Otherwise the energy and FX labels
	/// are copied from the selected dropdown item.
	/// </summary>
	public void ChangedResolution()
	{
		if (dropResolution.value == 0)
		{
			textDropResEnergy.text = "0";
			textDRopResFX.text = "0";
		}
		else
		{
			DropDownItemImproved item = this.dropResolution.GetItemAt(this.dropResolution.value);

			if (item != null)
			{
				this.textDRopResFX.text = item.labelFXNum.text;
			}

			if (item != null)
			{
				textDropResEnergy.text = item.labelEnergyNum.text;
			}
		}

		this.checkSelects ();
		UpdateRenderPoints ();
	}

	public void ChangedFilter()
	{
		if (this.dropMicFilter.value == 0)
		{
			this.textDropFilterAudio.text = "0";
		}
		else
		{
			DropDownItemImproved item = this.dropMicFilter.GetItemAt(this.dropMicFilter.value);
			if (item != null)
			{
				this.textDropFilterAudio.text = item.labelAudioNum.text;

			}
		}

		this.checkSelects ();
		UpdateRenderPoints ();
	}

	public void ChangedOrient()
	{
		if (this.dropMicRecording.value == 0)
		{
			this.textDropOrientAudio.text = "0";
		}
		else
		{
			DropDownItemImproved item = this.dropMicRecording.GetItemAt(this.dropMicRecording.value);
			if(item != null)
			{
                this.textDropOrientAudio.text = item.labelAudioNum.text;

			}
		}

		this.checkSelects ();
		UpdateRenderPoints ();
	}


	public void changedPCGroup()
	{
		this.setPCGroup (this.dropPCGroups.value);
	}

	/// <summary>
	/// Returns before touching any state if the group lacks a webcam or a mic. In that case
	/// id_pc_group and the dropdowns keep their previous contents.
	/// </summary>
	public void setPCGroup(int pc_group)
	{
		DAO.Technology_item item_webcam = TechnologyDAO.GetItemTypeOwned ((int)pc_group, TechonolgyItem.TYPE.WEBCAM);
		DAO.Technology_item item_mic = TechnologyDAO.GetItemTypeOwned ((int)pc_group, TechonolgyItem.TYPE.MICRO);
		DAO.Technology_item pc_case = TechnologyDAO.GetItemTypeOwned ((int)pc_group, TechonolgyItem.TYPE.CASE);


		if (item_webcam == null || item_mic == null)
		{
			return;
		}
		
		this.cam_owned = TechnologyDAO.GetTechOwned (item_webcam.Id);
		this.mic_owned = TechnologyDAO.GetTechOwned (item_mic.Id); 

		id_pc_group = pc_group;

		DAO.Technology_item pc_groupOwned = TechnologyDAO.GetPCGroupOwned (this.id_pc_group);


		base_render_points = pc_groupOwned.Reward_rendering;
		renderPoints.text = "" + pc_groupOwned.Reward_rendering;


		// The number of resolution options comes from the webcam's Special_feature_1.
		long resolution_capacities = 1;

		if(item_webcam != null)
			resolution_capacities = item_webcam.Special_feature_1;


		long len_pcs = TechnologyDAO.GetNumIdGroups ();
		List<Dictionary<string, object>> extraSelectsData;
		List<Dropdown.OptionData> optionsPC;

		extraSelectsData = new List<Dictionary<string, object>>();
		optionsPC = new List<Dropdown.OptionData>();

		// Options are labelled from 1 but read group i - 1, so option index equals group id. For
		// example, 3 groups give labels 1, 2, 3 for groups 0, 1, 2. The "bg" value alternates 1,
		// 0, 1 for striped rows.
		for (long i = 1; i <= len_pcs; i++)
		{
			DAO.Technology_item item = TechnologyDAO.GetPCGroupOwned(i - 1);

			optionsPC.Add(new Dropdown.OptionData( LocaleManager.getLiteral("_puesto_trabajo_num", "n", "" + i)));
			extraSelectsData.Add(new Dictionary<string, object>()
			{
				{ "energy_visible" , true},
				{"numenergy" , item.Reward_rendering},
				{ "bg" , i %2 == 0 ? 0 : 1}
			});
		}
		this.dropPCGroups.ClearAndAddOptions (optionsPC.ToArray (), extraSelectsData);


        // Uses id_pc_group as an option index, relying on the index-equals-group-id mapping built
        // above.
        this.dropPCGroups.captionText.text = this.dropPCGroups.options[this.id_pc_group].text; 

		this.textDropPCEnergy.text = this.base_render_points.ToString();


		//Rellenamos el dropDown de la resolución de la webcam.

		this.dropResolution.captionText.text = "--";

		extraSelectsData = new List<Dictionary<string, object>>();
		optionsPC = new List<Dropdown.OptionData>();

		// Option 0 is a "--" placeholder with empty extra data. Every real option therefore sits
		// at the index equal to its level.
		optionsPC.Add(new Dropdown.OptionData("--" ));
		extraSelectsData.Add(new Dictionary<string, object>()
		{
		});
		// The energy cost of resolution i is -maxClips * i, with maxClips clamped to 0..7. For
		// example, maxClips 5 at resolution 3 gives -15.
		int maxClips = this.videMaker.GetMaxClips();
		maxClips = Mathf.Clamp(maxClips, 0, 7);

		for (long i = 1; i <= resolution_capacities; i++)
		{
			optionsPC.Add(new Dropdown.OptionData( LocaleManager.getLiteral ("_video_resolution_" + i)));
			extraSelectsData.Add(new Dictionary<string, object>()
			{
				{ "energy_visible" , true},
				{"numenergy" ,  -maxClips * i},
				{ "fx_visible" , true},
				{"numfx" , this.videMaker.GetResolutionBonus((int)i)},
				{ "bg" , i %2 == 0 ? 0 : 1},
			});
		}
		this.dropResolution.ClearAndAddOptions (optionsPC.ToArray (), extraSelectsData);

		// Restores the resolution saved on the webcam record. The labels are then read from
		// extraSelectsData, which shares the dropdown's indexes.
		this.dropResolution.value = (int)this.cam_owned.Last_config_selected;
		this.dropResolution.captionText.text = this.dropResolution.options [(int)this.cam_owned.Last_config_selected].text;

		if (this.dropResolution.value == 0)
		{
			textDropResEnergy.text = "0";
			textDRopResFX.text = "0";
		}
		else
		{
			// ponemos los valores correspondientes.
			this.textDropResEnergy.text = System.Convert.ToInt32(extraSelectsData[this.dropResolution.value]["numenergy"]).ToString();
			this.textDRopResFX.text = System.Convert.ToInt32(extraSelectsData[this.dropResolution.value]["numfx"]).ToString();
		}


		// Rellenamos el dropDown de los micros.

		long audio_filters = 1;
		long audio_directions = 1;
	
		if (item_mic != null)
		{
			audio_filters = item_mic.Special_feature_1;
			audio_directions = item_mic.Special_feature_2;
		}

		// Recuperamos los valores del vídeo.
		int numFilter = 0;
		int numDirection = 0;

		// nada mas empezar la creacción de vídeo, no tenemos audio seleccionado.
		VideoMaker.VideoType actualType = this.videMaker.videoType;
		string nameShow = LocaleManager.getLiteral(VideoMaker.GetVideoTypeName(actualType));

		// The first time each video type is configured, tracked by a PlayerPrefs key built from
		// its localized name, the saved mic choice is reset to 0. The key is then set, so later
		// visits keep the previous choice.
		bool setDefaultValue = true;
		if (PlayerPrefs.GetInt("type_done_" + nameShow) == 1)
		{
			setDefaultValue = false;
		}
		else
		{
			PlayerPrefs.SetInt("type_done_" + nameShow, 1);
		}

		if (setDefaultValue)
		{
			this.mic_owned.Last_config_selected = 0;
		}

		// The mic record packs both choices as filter + direction * 100, matching
		// StartVideoButton. For example, 203 unpacks to filter 3 and direction 2.
		if (this.mic_owned.Last_config_selected > 0)
		{
			numFilter = (int)this.mic_owned.Last_config_selected % 100;
			numDirection = (int)this.mic_owned.Last_config_selected / 100;
		}




		// Filtros.

		extraSelectsData = new List<Dictionary<string, object>>();
		optionsPC = new List<Dropdown.OptionData>();

		optionsPC.Add(new Dropdown.OptionData("--" ));
		extraSelectsData.Add(new Dictionary<string, object>()
		{
		});

		// The number of filter options comes from the mic's Special_feature_1, and the number of
		// direction options from Special_feature_2.
		for (long i = 1; i <= audio_filters; i++)
		{
			optionsPC.Add(new Dropdown.OptionData( LocaleManager.getLiteral ("_mic_filter_" + i)));
			extraSelectsData.Add(new Dictionary<string, object>()
			{
				{"audio_visible" , true},
				{"numaudio" , this.videMaker.GetMicFilterBonus((int)i)},
				{ "bg" , i %2 == 0 ? 0 : 1},
			});
		}

		this.dropMicFilter.ClearAndAddOptions(optionsPC.ToArray(), extraSelectsData);
		this.dropMicFilter.value = numFilter;
		this.dropMicFilter.captionText.text = this.dropMicFilter.options[numFilter].text;

		if (this.dropMicFilter.value == 0)
		{
			this.textDropFilterAudio.text = "0";
		}
		else
		{
			this.textDropFilterAudio.text = System.Convert.ToInt32(extraSelectsData[this.dropMicFilter.value]["numaudio"]).ToString();
		}


		
		// Orientación de grabación.
		extraSelectsData = new List<Dictionary<string, object>>();
		optionsPC = new List<Dropdown.OptionData>();
		
		optionsPC.Add(new Dropdown.OptionData("--"));
		extraSelectsData.Add(new Dictionary<string, object>()
		{
		});
		
		for (long i = 1; i <= audio_directions; i++)
		{
			optionsPC.Add(new Dropdown.OptionData( LocaleManager.getLiteral ("_mic_recording_" + i)));
			extraSelectsData.Add(new Dictionary<string, object>()
			{
				{"audio_visible" , true},
				{"numaudio" , this.videMaker.GetMicDirectionBonus((int)i)},
				{ "bg" , i %2 == 0 ? 0 : 1},
			});
		}
		
		this.dropMicRecording.ClearAndAddOptions(optionsPC.ToArray(), extraSelectsData);		
		this.dropMicRecording.captionText.text = this.dropMicRecording.options[numDirection].text; 
		this.dropMicRecording.value = numDirection;

		if (this.dropMicRecording.value == 0)
		{
			this.textDropOrientAudio.text = "0";
		}
		else
		{
			this.textDropOrientAudio.text = System.Convert.ToInt32(extraSelectsData[this.dropMicRecording.value]["numaudio"]).ToString();
		}


		UpdateRenderPoints ();
		this.checkSelects ();

	}

	/// <summary>
	/// Render points equal the group's base minus maxClips times the resolution index. For example,
	/// base 100 with maxClips 9 clamped to 7 at resolution 2 gives 86.
	/// </summary>
	private void UpdateRenderPoints()
	{
		long newRenderPoints = this.base_render_points;

		// nos restamos en función de la resolución actual

		int actualResolution = this.dropResolution.value;
		int maxClips = this.videMaker.GetMaxClips();
		maxClips = Mathf.Clamp(maxClips, 0, 7);
		newRenderPoints -= maxClips * actualResolution;

		renderPoints.text = "" + newRenderPoints;
	}


	/// <summary>
	/// Skipped entirely while loading. When a computer in the current group is found, its
	/// creativity camera starts at the main camera's pose and tweens to the end transform over 2
	/// seconds. The base In runs 0.75 s later via DelayedIn. The callback fires immediately, before
	/// that delayed open.
	/// </summary>
	public override void In(delegate_InFinished callback)
	{
		if (Game.instance.loading)
		{
			return;
		}
		FillData();

		TComputer tc = Game.instance.tObjects.Find((TObject pc) =>
		{
			return pc is TComputer && this.id_pc_group == pc.GetGroup();
		}) as TComputer;
		if(tc != null)
		{
			movingCamera = tc.creativityCamera;

			Transform initialCamera = Game.instance.cameras.mainCamera.transform;
			movingCamera.transform.position = initialCamera.position;
			movingCamera.transform.rotation = initialCamera.rotation;
			
			Game.instance.cameras.SetCamera(movingCamera);
			SoundManager.playSound("tutorial_zoom");
			iTween.MoveTo(movingCamera.gameObject, tc.endCameraCreativityTransform.position, 2.0f);
			iTween.RotateTo(movingCamera.gameObject, tc.endCameraCreativityTransform.rotation.eulerAngles, 2.0f);
			Invoke("DelayedIn", 0.75f);
		}

		if (callback != null)
		{
			callback();
		}
	}

	public void DelayedIn()
	{
		base.In(null);
	}


	/// <summary>
	/// Disables the creativity camera, if one was used, and switches back to the main camera.
	/// </summary>
	public override void Out(delegate_OutFinished callback)
	{
		base.Out(null);

		if (movingCamera != null)
		{
			movingCamera.gameObject.SetActive(false);
			Game.instance.cameras.SetMainCamera();
		}

		if (callback != null)
		{
			callback();
		}
	}

	/// <summary>
	/// Cancels the working video of the video's youtuber and that player's current action, then
	/// closes.
	/// </summary>
	public void ButtonClose()
	{
		Engine.Get().CancelCurrentWorkingVideo(videMaker.data.Id_youtuber);
		Game.instance.GetPlayerFromId((int)this.videMaker.data.Id_youtuber, true).CancelCurrentAction();
		Out(null);
	}

	/// <summary>
	/// Choices are saved first so the next setPCGroup restores them. Render points are computed the
	/// same way as in UpdateRenderPoints. The order of steps is: close the screen, complete the
	/// tutorial objective, advance the video, then notify the engine of the state change.
	/// </summary>
	public void StartVideoButton()
	{
		this.cam_owned.Last_config_selected = (long)this.dropResolution.value;
		this.cam_owned.Save();

		this.mic_owned.Last_config_selected = (long)(this.dropMicFilter.value + this.dropMicRecording.value * 100);
		this.mic_owned.Save();

		VideoMaker vMaker = this.videMaker;
		vMaker.data.Title = this.inputNameVideo.text;
		vMaker.data.Automatic = (this.toggle.Direction == 1 ? 1 : 0);
		vMaker.CreateVideo (1, this.id_pc_group, this.dropResolution.value, this.dropMicFilter.value, this.dropMicRecording.value);


		long newRenderPoints = this.base_render_points;
		int actualResolution = this.dropResolution.value;
		int maxClips = this.videMaker.GetMaxClips();
		maxClips = Mathf.Clamp(maxClips, 0, 7);
		newRenderPoints -= maxClips * actualResolution;
		
		vMaker.data.Render_points = newRenderPoints;

		this.Out(null);
		Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.Creatividad);

		vMaker.NextStep();

		Game.instance.GetEngine().OnVideoStateChanged((int)vMaker.data.Id_youtuber);

		// When the video belongs to another youtuber and is not automatic, the main player's
		// orders are cleared and replaced by an order to wait for that video.
		if (Engine.Get().youtuber.GetID() != vMaker.data.Id_youtuber)
		{
			if (vMaker.data.Automatic == 0)
			{
				Game.instance.player[0].CancelAllOrders();
				Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_WaitVideo, Game.instance.player[0], (int)vMaker.data.Id_youtuber));
				
			}
		}	
	}

	/// <summary>
	/// Opens the name popup with a proposed title. Gaming videos whose type has a channel type
	/// other than -1 get a localized template. That template is filled with the game name, the type
	/// name, the count of such videos done plus 1, and an optional featuring text. All other videos
	/// get the plain type name.
	/// </summary>
	public void ButtonNext()
	{
		this.goPopupName.SetActive (true);

		VideoMaker.VideoType vType = this.videMaker.videoType;
		string nameShow = LocaleManager.getLiteral(VideoMaker.GetVideoTypeName(vType));

		string resultName = "";

		if (this.videMaker.channelType == ChannelDAO.ChannelType.Gaming && this.videMaker.vTypeDAO.Channel_type != -1)
		{
			DAO.Gaming_game game = this.videMaker.game;
			Dictionary<string, string> dicGenName = new Dictionary<string, string>();
			dicGenName.Add("juego", game.Name);
			dicGenName.Add("tipo", nameShow);
			dicGenName.Add("n", "" + (ChannelDAO.GetNumberGamingVideosDone (this.videMaker.data.Id_channel, (int)game.Id, vType) + 1));

			if (this.videMaker.IsWithFriend())
			{
				dicGenName.Add("featuring", LocaleManager.getLiteral("_video_name_featuring", "friend", this.videMaker.collaborator.name));
			}
			else
			{
				dicGenName.Add("featuring", "");
			}
			resultName = LocaleManager.getLiteral("_my_video_name", dicGenName);
			
		}
		else
		{
			resultName = LocaleManager.getLiteral(VideoMaker.GetVideoTypeName(vType));
		}
		
		
		
		this.inputNameVideo.text = resultName;
	}

	public void ButtonChange()
	{
		this.Out(null);
	}

	public void ButtonOpenHelp()
	{
		UIController.instance.ShowGenericPopupInfo(UIGenericPopupInfo.InfoKeyPoint.Creativity);
	}

	/// <summary>
	/// Next is enabled only when all three dropdowns have a non-zero choice, a computer exists for
	/// the group, and no main player is or will be using it. A busy computer shows the
	/// "_pc_ocupado" text. Any other gap shows the "_error_config" text.
	/// </summary>
	public void checkSelects()
	{
		this.UpdateRenderPoints ();
		continuarButton.text = LocaleManager.getLiteral ("_continue");

		compAssociated =   Game.instance.tObjects.Find((TObject o) =>
		{
			return o is TComputer && o.GetGroup() == this.id_pc_group;
		}) as TComputer;

		if (this.dropResolution.value > 0 && 
		    this.dropMicFilter.value > 0 && 
		    this.dropMicRecording.value > 0 && 
		    compAssociated != null &&
		    !Game.instance.MainPlayersAnyIsWillBeUsing(compAssociated, Game.instance.GetPlayerFromId((int)videMaker.data.Id_youtuber,true)) ) {
			continuarButton.text = LocaleManager.getLiteral ("_continue");
			this.buttonNext.interactable = true;
		} else if(Game.instance.MainPlayersAnyIsWillBeUsing(compAssociated, Game.instance.GetPlayerFromId((int)videMaker.data.Id_youtuber,true))){
			continuarButton.text = LocaleManager.getLiteral ("_pc_ocupado");
			this.buttonNext.interactable = false;
		}else{
			continuarButton.text = LocaleManager.getLiteral ("_error_config");
			this.buttonNext.interactable = false;
		}


		// Each dropdown still on its placeholder is tinted with unselectedColor; otherwise it
		// shows white.
		ColorBlock cb = this.dropResolution.colors;

		if (this.dropResolution.value == 0)
		{
			cb.normalColor = this.unselectedColor;
		}
		else
		{
			cb.normalColor = Color.white;
		}

		this.dropResolution.colors = cb;

		cb = this.dropMicFilter.colors;
		
		if (this.dropMicFilter.value == 0)
		{
			cb.normalColor = this.unselectedColor;
		}
		else
		{
			cb.normalColor = Color.white;
		}
		
		this.dropMicFilter.colors = cb;

		cb = this.dropMicRecording.colors;
		
		if (this.dropMicRecording.value == 0)
		{
			cb.normalColor = this.unselectedColor;
		}
		else
		{
			cb.normalColor = Color.white;
		}
		
		this.dropMicRecording.colors = cb;

	}

}
