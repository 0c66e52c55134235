/*
 * Draws one selectable video type: title, icon, rows of pips for possible and completed videos,
 * and normal, selected or disabled styling, plus a blocker overlay for unavailable types. The two
 * counts must be set before setActive or setSelected, because both switch to the disabled style
 * once completed videos reach the possible count.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICreativityVideoType : MonoBehaviour {
    public Color normal;
    public Color selected;
    public Color grey;
    public float alpha_disabled;
    public Button button;
    public Image imgItem;

    public Image background;
    public Text title;
    public Image icon;
    public GameObject blocker;
    public Image[] videos_possibles;
    public Image[] videos_done;

    /// <summary>
    /// Both counts start at 0, so until they are set, setActive and setSelected give the disabled
    /// style.
    /// </summary>
    private int num_possibles = 0;
    private int num_done = 0;

    /// <summary>
    /// Shows the first num pips and hides the rest; for example, num 2 with four images shows two,
    /// and 0 or less hides all.
    /// </summary>
    public void setNumPosibleVideos(int num) {
        num_possibles = num;
        for(int i=0; i<videos_possibles.Length; i++) {
            if(num > i) {
                videos_possibles[i].gameObject.SetActive(true);
            } else {
                videos_possibles[i].gameObject.SetActive(false);
            }
        }
    }

    public void setNumCompletedVideos(int num) {
        num_done = num;
        for(int i=0; i<videos_done.Length; i++) {
            if(num > i) {
                videos_done[i].gameObject.SetActive(true);
            } else {
                videos_done[i].gameObject.SetActive(false);
            }
        }
    }

    public void setActive() {
        if(num_done >= num_possibles) {
            setDisabled();
            return;
        }

        // Title alpha is set back to 1 because setDisabled only lowers it. The image colors are
        // replaced as a whole, alpha included.
        setTextAlpha(title, 1f);
        background.color = normal;
        icon.color = Color.white;
        for(int i=0; i<videos_possibles.Length; i++) {
            videos_possibles[i].color = Color.white;
        }
        for(int i=0; i<videos_done.Length; i++) {
            videos_done[i].color = normal;
        }
        button.interactable = true;
    }

    /// <summary>
    /// Changes only the alpha and keeps the RGB channels.
    /// </summary>
    private void setImageAlpha(Image img, float a) {
           Color c = img.color;
           c.a = a;
           img.color = c;
    }

    private void setTextAlpha(Text txt, float a) {
           Color c = txt.color;
           c.a = a;
           txt.color = c;
    }

    /// <summary>
    /// Dims by alpha only, so each element keeps the tint from its last normal or selected state.
    /// </summary>
    public void setDisabled() {
        setImageAlpha(background, alpha_disabled);
        setImageAlpha(icon, alpha_disabled);
        setTextAlpha(title, alpha_disabled);
        for(int i=0; i<videos_possibles.Length; i++) {
            setImageAlpha(videos_possibles[i], alpha_disabled);
        }
        for(int i=0; i<videos_done.Length; i++) {
            setImageAlpha(videos_done[i], alpha_disabled);
        }
        button.interactable = false;
    }

    public void setSelected() {
        if(num_done >= num_possibles) {
            setDisabled();
            return;
        }
        setTextAlpha(title, 1);
        background.color = selected;
        icon.color = Color.white;
        for(int i=0; i<videos_possibles.Length; i++) {
            videos_possibles[i].color = Color.white;
        }
        for(int i=0; i<videos_done.Length; i++) {
            videos_done[i].color = selected;
        }
        button.interactable = true;
    }

    /// <summary>
    /// Even when available, setActive can still apply the disabled style if all videos are done;
    /// the blocker is hidden either way.
    /// </summary>
    public void SetAvailable( bool ava ) {
        if( ava ) {
            setActive();
            blocker.SetActive( false );
            imgItem.color = Color.white;
        } else {
            setDisabled();
            blocker.SetActive( true );
            imgItem.color = grey;
        }
    }

}
