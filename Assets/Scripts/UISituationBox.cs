/*
 * Shows one situation slot in the UI: a random screenshot for the genre, the situation's type icon
 * and an optional skill multiplier badge, with Animator triggers and a text change for recording
 * states.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISituationBox : MonoBehaviour
{
    public Image preview;
    public Image situationType;
    public Animator anim;

    public Image multiplier_bg;
    public Image multiplier_icon;
    public Text multiplier_value;

    public Color[] skill_colors;
    public Sprite[] skill_icons;
    public Sprite[] types;

    public DAO.Situation_card situation;

    public Text recordingText;

    /// <summary>
    /// Indexed directly by the genre passed to Fill, so genre values must run from 0 to 13.
    /// </summary>
    public static string[] genre_screenshot_root = { "accion_", "aventura_", "rpg_", "simulacion_", "sports_", "estrategia_","plataformas_", "sandbox_", "carreras_","aventuragrafica_","casual_","puzzle_","vlogs_","entrevistes_"};
                                                    

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Fill(long genre,DAO.Situation_card sit )
    {
        // Random.Range with ints excludes the upper bound, so genre 2 loads
        // "ClipsScreenshots/rpg_0" to "rpg_3".
        preview.sprite = Resources.Load<Sprite>("ClipsScreenshots/"+genre_screenshot_root[genre]+(Random.Range(0,4)));

        situation = sit;
        if (situation != null)
        {
            situationType.gameObject.SetActive(true);
            // Section is 1-based: Section 1 selects types[0].
            situationType.sprite = types[situation.Section - 1];
            if (situation.Skill_improve > 0)
            {
                Debug.Log(sit.Title+" "+sit.Skill_improve);
                multiplier_bg.gameObject.SetActive(true);
                // Skill_improve picks matching entries from skill_colors and skill_icons, so both
                // arrays must line up; Skill_improve 2 uses index 1 of each.
                multiplier_bg.color = skill_colors[situation.Skill_improve - 1];
                multiplier_icon.sprite = skill_icons[situation.Skill_improve - 1];
                multiplier_value.text = "x" + situation.Skill_value;
            }
            else
            {
                multiplier_bg.gameObject.SetActive(false);
            }
        }
        else
        {
            situationType.gameObject.SetActive(false);
            multiplier_bg.gameObject.SetActive(false);
        }
    }

    public void endRecording()
    {
        // Only the text changes here; no animator trigger is set.
        recordingText.text = LocaleManager.getLiteral("_video_ended");
    }

    public void startRecording()
    {
        anim.SetTrigger("Active");
    }

    public void stopRecording()
    {
        anim.SetTrigger("Disable");
    }

    public Sprite GetSkillIcon()
    {
        // Returns whatever sprite was last assigned, even when the multiplier badge is hidden.
        return multiplier_icon.sprite;
    }
}
