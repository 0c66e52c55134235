/*
 * Represents one video-editor effect as a clickable item. It shows the effect's localized name,
 * cost, benefit and skill icon, greys itself out when it cannot be afforded, and asks
 * VideoEditManager to add or remove the effect when clicked. Update switches the cursor between
 * grab and normal while the pointer enters or leaves the item.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIVideoEditorEffectsItem : MonoBehaviour
{

    public Text effect_name;
    public Text render_points;

    public Image effect_icon;

    public Text benefit;

    public Sprite[] skillIcons;

	public GameObject disabledImage;

    [HideInInspector]
    public DAO.Video_editor_effects effectData;

    public VideoEditManager editor;

    private bool hasChanged;
    private Camera cameraUI;

    public Image skillImageColor;
    public Color[] skillColor;

	public bool active = false;

    public void FillData(DAO.Video_editor_effects data, VideoEditManager _editor)
    {
        effectData = data;
        editor = _editor;

		// Names without a space have "... " inserted after a fixed number of characters, and no
		// characters are removed. An 8-character name "Abcdefgh" becomes "Abcdef... gh" (split at
		// 6). A 12-character name is split at 8.
		string effect_string = LocaleManager.getLiteral(data.Name);
		if (!effect_string.Contains(" ")) {
			if (effect_string.Length >= 7 && effect_string.Length <= 10) {
				effect_string = effect_string.Substring (0, 6) + "... "+effect_string.Substring (6);
			} else if (effect_string.Length >= 11) {
				effect_string = effect_string.Substring (0, 8) + "... "+effect_string.Substring (8);
			}
		}

        effect_name.text = effect_string;
        render_points.text = "" + effectData.Render_points;
        // Skill is 1-based, so skill 1 uses skillIcons[0] and skillColor[0]; both arrays need at
        // least as many entries as the highest skill value.
        effect_icon.sprite = skillIcons[effectData.Skill-1];
        benefit.text = "" + effectData.Improvement;

        skillImageColor.color = skillColor[effectData.Skill - 1];

		active = false;
    }

    private void OnEnable()
    {
        // Takes the UI camera from the first active TMonitor; the rectangle tests in Update use
        // this camera.
        TMonitor tObjMonitor = Game.instance.tObjects.Find(o => o is TMonitor && o.isActiveAndEnabled) as TMonitor;
        cameraUI = tObjMonitor.uiCam;
    }

    void Update()
    {

        // hasChanged makes each cursor change happen once per enter or exit instead of every
        // frame. It starts false, so the first frame with the pointer outside sets the normal
        // cursor.
        if (RectTransformUtility.RectangleContainsScreenPoint(transform as RectTransform, Input.mousePosition, cameraUI) && hasChanged)
        {
            GameCursor.instance.SetCursor(GameCursor.CursorType.GRAB);
            hasChanged = false;
        }
        else if (!RectTransformUtility.RectangleContainsScreenPoint(transform as RectTransform, Input.mousePosition, cameraUI) && !hasChanged)
        {
            GameCursor.instance.SetCursor(GameCursor.CursorType.NORMAL);
            hasChanged = true;
        }
    }

    public void CheckCanBuy()
    {
        if (isAvailable())
        {
			disabledImage.SetActive(false);
            GetComponent<Button>().interactable = true;
        }
        else
        {
			disabledImage.SetActive(true);
			GetComponent<Button>().interactable = false;
        }
    }

    public bool isAvailable()
    {
        // An effect is available when its render-point cost fits in the points VideoEditManager
        // has left and fewer than 5 effects are placed. For example, a cost of 10 with 12 points
        // left and 4 slots used is available.
        return (effectData.Render_points <= editor.GetRestingRenderPoints() && editor.EffectSlotsCount < 5);
    }

    public void ButtonClick()
    {
		// An active (placed) effect is always removable; adding one also needs isAvailable, which
		// CheckCanBuy already shows as a disabled button.
		if (active) {
			editor.RemoveEffect (this);
		} else if (isAvailable()) {
			editor.EffectDrop (this);
		}
    }
}
