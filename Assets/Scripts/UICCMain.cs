/*
 * Runs the four-step creation flow: editor, personality, channels and name. ChangeState hides all
 * four panels, recolors the step indicators, shows the panel for the new state and calls its
 * OnEnter where it has one. Next and Previous move one step. Reaching the NAME step fills in a
 * random name and channel; Next past NAME builds Game.createdYoutuber from the name, cc.avatar and
 * cc.selectedPerks, stores the channel name and loads the house scene. Update hides the loading
 * overlay once cc has loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICCMain : MonoBehaviour
{
    public CharacterCreation cc;
    public UICCEditor uiEditor;
    public UICCPersonality uiPersonality;
	public UICCCanales uiChannels;
	public UICCName uiName;

    public Color colorWhite;
    public Color colorBlack;
    public Color colorGreen;
    public Color colorOrange;
    public Image imagePasoPersonaje;
    public Image imagePasoPersonalidad;
	public Image imagePasoCanales;
    public Text[] textPasoPersonaje;
    public Text[] textPasoPersonalidad;
	public Text[] textPasoCanales;

    public InputField inputName;
	public InputField inputChannel;

    /// <summary>
    /// Next and Previous do integer arithmetic on these values, so their order is the step order.
    /// </summary>
    public enum STATE
    {
        EDITOR,
        PERSONALITY,
		CHANNELS,
		NAME
    };
    STATE state;
    

    void Start ()
    {
        ChangeState(STATE.EDITOR);
    }

    /// <summary>
    /// Set once creation is committed; it blocks further Next presses and stops Update from hiding
    /// the loading overlay.
    /// </summary>
    bool finish;
	
	
	    void Update()
    {
        if (cc.loaded)
        {
            if (UILoading.instance.IsShowing())
            {
                if (!finish)
                {
                    UILoading.instance.HideLoading();
                }
            }
        }
    }
	
	 public void generateRandomName()
    {
      inputName.text = YoutuberController.GetRandomName( cc.avatar.sex);
    }
	 public void generateRandomChannel()
    {
		  inputChannel.text = ChannelDAO.GetRandomChannelName();
    }
	
    public void OnButtonNext()
    {

        if (finish) return;

        // From CHANNELS (2) the target is 3, the NAME step, which prefills random values over
        // anything typed and resets the loading bar.
        int targetState = (int)state + 1;


        if (targetState == 3)
        {
            inputName.text = YoutuberController.GetRandomName(cc.avatar.sex);
			
			  inputChannel.text = ChannelDAO.GetRandomChannelName();

            UILoading.instance.SetPercent(0);
        }

        // Past NAME the youtuber is committed, and the name is set again after Init.
        if (targetState > 3)
        {
            finish = true;
            Game.createdYoutuber = new YoutuberController();
            Game.createdYoutuber.Init(inputName.text, cc.avatar, cc.selectedPerks);
            Game.createdYoutuber.name = inputName.text;
			
			Game.newChannelName = inputChannel.text;
            Debug.Log("youtuber name: " + Game.createdYoutuber.name);
			
			 Debug.Log("newChannelName: " + Game.newChannelName);

            Loader.LoadScene("habitacio_marc_house0");
        }
        else
        {
            ChangeState((STATE)targetState);
        }
    }

    void ChangeState(STATE newState)
    {
        state = newState;

        uiPersonality.gameObject.SetActive(false);
        uiEditor.gameObject.SetActive(false);
		uiChannels.gameObject.SetActive(false);
		uiName.gameObject.SetActive(false);

        if (state == STATE.EDITOR)
        {
            imagePasoPersonaje.color = colorOrange;
            imagePasoPersonalidad.color = Color.white;
			imagePasoCanales.color = Color.white;
			
            // The loop bound comes from textPasoPersonaje, so the other two text arrays must be at
            // least as long.
            for(int i = 0; i < textPasoPersonaje.Length; ++i)
            {
                textPasoPersonaje[i].color = colorWhite;
                textPasoPersonalidad[i].color = colorBlack;
				textPasoCanales[i].color = colorBlack;
            }
            uiEditor.gameObject.SetActive(true);
            uiEditor.OnEnter();
        }
        else if (state == STATE.PERSONALITY)
        {
            imagePasoPersonaje.color = colorGreen;
            imagePasoPersonalidad.color = colorOrange;
			imagePasoCanales.color = Color.white;
            for (int i = 0; i < textPasoPersonaje.Length; ++i)
            {
                textPasoPersonaje[i].color = colorWhite;
                textPasoPersonalidad[i].color = colorWhite;
				textPasoCanales[i].color = colorBlack;
			

            }

            uiPersonality.gameObject.SetActive(true);
            uiPersonality.OnEnter();

        }else if(state == STATE.CHANNELS)
        {
			 imagePasoPersonaje.color = colorGreen;
            imagePasoPersonalidad.color = colorGreen;
			imagePasoCanales.color = colorOrange;
            for (int i = 0; i < textPasoPersonaje.Length; ++i)
            {
                textPasoPersonaje[i].color = colorWhite;
                textPasoPersonalidad[i].color = colorWhite;
				textPasoCanales[i].color = colorWhite;
			

            }

            uiChannels.gameObject.SetActive(true);
            uiChannels.OnEnter();
			
			// Entering CHANNELS, for example by Previous from NAME, copies back any non-empty text
			// from the name panel.
			if (uiName.inputText.text != string.Empty) {
                inputName.text = uiName.inputText.text;
            }

		if (uiName.inputChannelName.text != string.Empty) {
                uiChannels.inputChannelName.text = uiName.inputChannelName.text;
            }
			
			
			
        }
		else if (state == STATE.NAME)
        {
			
			
				// The NAME step leaves the indicators as CHANNELS set them and copies the current
				// name and channel into its fields.
				uiName.gameObject.SetActive(true);
				
				uiName.inputChannelName.text = uiChannels.inputChannelName.text;
				
				uiName.inputText.text = inputName.text;
				
				Debug.Log("change state name");
        }
    }

    public void OnButtonPrevious()
    {
        // Previous from EDITOR gives -1, which leaves creation for the "main" scene.
        int targetState = (int)state - 1;
        if (targetState < 0)
        {
            // Back to main
            Application.LoadLevelAsync("main");
        }
        else
        {
            ChangeState((STATE)targetState);
        }
    }
}
