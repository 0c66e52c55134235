/*
 * Drives one talent box of the talent tree UI. UpdateData shows the rank text, localized title and
 * descriptions, and picks the active, enabled or disabled box from the talent's rank and
 * availability. The owner sets the rank-up callback with SetRankUp, and OnButtonRankUp calls it
 * and redraws the box. The hover panel moves up one level in the hierarchy when opened, and Update
 * puts it back and hides it when a click lands outside it.
 */
using UnityEngine;

using UnityEngine.UI;


public class UITalent : MonoBehaviour
{
    public int talentID;
    /// <summary>
    /// El talento que estamos representando
    /// </summary>
    public Talent talent;
	
    public GameObject boxActive;
    public GameObject boxEnabled;
    public GameObject boxDisabled;
    public GameObject boxTextDescription;
    public Text rankText;

    //Hover
    [Header("Hover")]
    public Text textTitleHover;
    public Text textRankHover;
    public Text textRequisito;
    public GameObject nextRankText;
    public Text descriptionRank1;
    public Text descriptionRank2;

    public Button buttonLevelup;
    public delegate void OnRankUp(object data);
    public VerticalLayoutGroup hoverLayout;
    /// <summary>
    /// The hover panel's original parent, recorded on open so Update can put the panel back.
    /// </summary>
    Transform hoverParent;

    /// <summary>
    /// Este delegado será llamado cuando se quiera levelupear
    /// </summary>
    OnRankUp rankUp;



    void Update()
    {
        if (Game.instance.loading)
        {
            return;
        }

        if (!hoverLayout.gameObject.activeSelf)
        {
            return;
        }

        // A left or right click outside the panel's rectangle, tested with the UI camera, closes
        // it; clicks inside leave it open.
        if (Input.GetMouseButtonDown(0) ||
            Input.GetMouseButtonDown(1))
        {

            RectTransform rectTransform = hoverLayout.transform as RectTransform;

            if(!RectTransformUtility.RectangleContainsScreenPoint(
                    rectTransform,
                    Input.mousePosition, 
                    UIController.instance.uiCamera))
            {
                hoverLayout.transform.SetParent(hoverParent);
                hoverLayout.gameObject.SetActive(false);
            }
        }
    }

    public void SetRankUp(OnRankUp _rankUp)
    {
        rankUp = _rankUp;
    }

    /// <summary>
    /// Mandamos la actualización con el talento nuevo.
    /// </summary>
    /// <param name="_talent"></param>
    public void UpdateData(Talent _talent)
    {
        talent = _talent;

        // descriptionRank2 starts hidden on every refresh and is shown again only for talents with
        // more than one rank.
        if(descriptionRank2 != null)
        {
            descriptionRank2.gameObject.SetActive(false);
        }

        if(rankText != null)
        {
            // Shows, for example, "2 / 3".
            rankText.text = string.Empty + talent.rank +" / "+ talent.rankMax;
        }

        if(textRankHover != null)
        {
            textRankHover.text = string.Empty + talent.rank + " / " + talent.rankMax;
        }


        if (textTitleHover != null)
        {
            // Localization keys come from the literal: the literal alone for the title, literal +
            // "_desc" for the first rank and literal + "_desc2" for the next.
            textTitleHover.text = LocaleManager.getLiteral(string.Empty + talent.literal);
        }


        if (descriptionRank1 != null)
        {
            descriptionRank1.text = LocaleManager.getLiteral(string.Empty + talent.literal + "_desc");
        }

        if (descriptionRank2 != null && talent.rankMax > 1)
        {
            // Partly ranked talents show both descriptions with the next-rank label, fully ranked
            // ones show only the second description, and unranked ones show only the first.
            if (talent.rank > 0 && talent.rank < talent.rankMax)
            {
                nextRankText.SetActive(true);
                descriptionRank2.gameObject.SetActive(true);
                descriptionRank2.text = LocaleManager.getLiteral(string.Empty + talent.literal + "_desc2");
            }
            else if (talent.rankMax > 1 && talent.rank == talent.rankMax)
            {
                descriptionRank1.gameObject.SetActive(false);
                descriptionRank2.gameObject.SetActive(true);
                nextRankText.SetActive(false);
                descriptionRank2.text = LocaleManager.getLiteral(string.Empty + talent.literal + "_desc2");
            }
            else if(talent.rank == 0)
            {
                descriptionRank2.gameObject.SetActive(false);
            }
        }

        // Gameplay hides the enabled and disabled boxes once ranked and shows the enabled box
        // while unranked.
        if (talent.id == (int)TalentTreeGaming.TalentType.Gameplay)
        {
            if (talent.rank > 0)
            {
                boxDisabled.SetActive(false);
                boxEnabled.SetActive(false);
            }
            else
            {
                boxEnabled.SetActive(true);
            }
        }

        // Maxed talents get the active box and the short hover padding, and the second description
        // block shows only if rankMax is above 1. checkAvailability reports maxed talents as
        // unavailable, so this branch is tested first.
        if (talent.rank == talent.rankMax && talent.rank > 0)
        {
            //En este caso tiene el maximo y no quedan niveles para subir.

            textRequisito.gameObject.SetActive(false);
            if(talent.rankMax > 1)
            { 
                descriptionRank2.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                descriptionRank2.transform.parent.gameObject.SetActive(false);
            }

            hoverLayout.padding.bottom = 20;

            boxActive.SetActive(true);
            boxEnabled.SetActive(false);
            boxDisabled.SetActive(false);
        }
        else if (talent.rank == 0)
        {
            //En este caso el talento está a cero y es un talento nuevo que todavía no tiene activo.

            if (talent.isAvailable) // Comprobamos disponibilidad en función de otros talentos desbloqueados
            {
                //es un botón clickable
                textRequisito.gameObject.SetActive(false);
                boxActive.SetActive(false);
                boxEnabled.SetActive(true);
                boxDisabled.SetActive(false);
            }
            else
            {
                //mensaje de cuando te puedes comprar o no
                textRequisito.gameObject.SetActive(true);
                textRequisito.text = LocaleManager.getLiteral("_requires_talent") + " " +
                    Game.instance.GetEngine().talentController.getConditionsAsString((int)UITalentTree.treeType.Gaming, talent);
                boxActive.SetActive(false);
                boxEnabled.SetActive(false);
                boxDisabled.SetActive(true);
            }

            descriptionRank2.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            //En este caso el talento está habilitado parcialmente y está rankeado y con opciones de mejora y disponible para comprar uno nuevo
            if (talent.isAvailable) // Comprobamos disponibilidad en función de otros talentos desbloqueados
            {
                textRequisito.gameObject.SetActive(false);
            }
            else
            {
                textRequisito.gameObject.SetActive(true);
                textRequisito.text = LocaleManager.getLiteral("_requires_talent") + " " +
                    Game.instance.GetEngine().talentController.getConditionsAsString((int)UITalentTree.treeType.Gaming, talent);
            }
            
            boxActive.SetActive(true);
            boxEnabled.SetActive(false);
            boxDisabled.SetActive(false);

            descriptionRank2.transform.parent.gameObject.SetActive(true);
            hoverLayout.padding.bottom = 60;
        }

        //en caso de no tener y si llenara, no crear un nuevo talento
        buttonLevelup.gameObject.SetActive((talent.isAvailable && Engine.Get().youtuber.talentPoints > 0 && talent.rank < talent.rankMax));
    }

    public void OnButtonOpenInfo()
    {
        // Moves the panel to its grandparent and remembers the old parent; Update relies on
        // hoverParent being set here.
        hoverParent = hoverLayout.transform.parent;
        hoverLayout.transform.SetParent( hoverParent.parent);
        hoverLayout.gameObject.SetActive(true);
    }

    public void OnButtonRankUp()
    {
        // SetRankUp must have been called first. The callback from UITalentTree ranks up through
        // the controller, and the box is then redrawn from the same Talent object.
        rankUp(talent);

        //Actualizar datos
        UpdateData(talent);
    }
}
