/*
 * Builds a dropdown list of toggle items from UIPopupItemData entries and opens or closes its
 * panel by tweening the panel height with iTween. SetData stores the entries and calls Fill, which
 * destroys any earlier items, clones one item per entry from the template and leaves the panel
 * closed. OpenPopup calls ShowItems or HideItems, and the isAnimating flag keeps them from
 * overlapping until a completion callback clears it. Each frame, Update closes the open panel once
 * the EventSystem selection is neither this object nor any item. ItemClicked refreshes the check
 * mark and label and passes the clicked item's index to eventClickedItem listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIPopupList : MonoBehaviour
{
    public Text mainLabel;
    public Image panelList;
    public RectTransform trpanelContent;
    public GameObject itemInstace;
    /// <summary>
    /// Each entry becomes one item; its indexer, not its array position, is what listeners receive.
    /// </summary>
    public UIPopupItemData[] data;

    public GameObject goCheckMark;
    public RectTransform rectPanel;


    public float itemHeight = 40;
    /// <summary>
    /// Set while a show or hide tween runs; cleared by OnCompleteShow, OnCompleteHide or OnEnable.
    /// </summary>
    private bool isAnimating;

    public int currentSelected = -1;

    private UIPopupItem[] items;

    public event System.Action<int> eventClickedItem;

    private float wantedSizeDeltaY;

    string default_text = string.Empty;

    private void Awake()
    {
        // The starting label text is kept as the key that Fill and ItemClicked localize when no
        // item is on.
        default_text = mainLabel.text;
    }

    void OnEnable()
    {
        // Clears the guard on re-enable, so a tween whose completion callback never ran does not
        // keep later show or hide calls blocked.
        isAnimating = false;
    }


    /// <summary>
    /// iTween onupdate target: receives the tweened height on each step and applies it to the
    /// panel.
    /// </summary>
    void OnUpdateSizeDeltaY( float value )
    {
        rectPanel.sizeDelta = new Vector2( rectPanel.sizeDelta.x, value );
    }

    void OnCompleteHide()
    {
        isAnimating = false;

        panelList.gameObject.SetActive( false );
    }

    void OnCompleteShow()
    {
        isAnimating = false;
    }

    void ShowItems()
    {
        if( isAnimating )
            return;

        // One row of 45 per entry plus one extra, capped at 450: 3 entries give 180, while 12 give
        // 585, which is clamped to 450.
        wantedSizeDeltaY = (data.Length + 1) * 45f;
        wantedSizeDeltaY = Mathf.Clamp( wantedSizeDeltaY, 0, 450f );

        isAnimating = true;
        panelList.gameObject.SetActive( true );

        // Collapses the panel first so the 0.2 second tween grows it from zero height.
        rectPanel.sizeDelta = new Vector2( rectPanel.sizeDelta.x, 0 );
        iTween.ValueTo( this.gameObject, iTween.Hash( "name", "itween", "from", 0f, "to", wantedSizeDeltaY, "time", 0.2f, "onupdatetarget", this.gameObject, "onupdate", "OnUpdateSizeDeltaY", "oncompletetarget", this.gameObject, "oncomplete", "OnCompleteShow" ) );
    }

    public void HideItems()
    {
        if( isAnimating )
            return;

        isAnimating = true;

        wantedSizeDeltaY = 0;
        // Shrinks from whatever height the panel has now; OnCompleteHide deactivates it once the
        // height reaches 0.
        iTween.ValueTo( this.gameObject, iTween.Hash( "name", "itween", "from", rectPanel.sizeDelta.y, "to", wantedSizeDeltaY, "time", 0.1f, "onupdatetarget", this.gameObject, "onupdate", "OnUpdateSizeDeltaY", "oncompletetarget", this.gameObject, "oncomplete", "OnCompleteHide" ) );
    }

    bool ClickedAnyItem()
    {
        bool itemLoosingSelection = false;

        if( items != null )
        {
            for( int i = 0; i < items.Length; i++ )
            {
                // True when the EventSystem's selected object is one of the items, meaning the
                // click landed inside the list.
                if( EventSystem.current != null && EventSystem.current.currentSelectedGameObject == items[ i ].gameObject )
                {
                    itemLoosingSelection = true;
                    break;
                }
            }
        }
        return itemLoosingSelection;
    }

    void Update()
    {
        // Any selection outside this object and its items closes the open panel.
        if( EventSystem.current != null && EventSystem.current.currentSelectedGameObject != gameObject && ClickedAnyItem() == false && panelList.gameObject.activeSelf )
        {
            HideItems();
        }
    }

    private void Fill()
    {
        goCheckMark.SetActive( false );

        // Covers a call to Fill that comes before Awake has stored the label text.
        if( default_text == string.Empty )
            default_text = mainLabel.text;

        mainLabel.text = LocaleManager.getLiteral( default_text );

        if( items != null )
        {
            // Old item objects are destroyed before the array is replaced, so repeated SetData
            // calls do not pile up items.
            for( int i = 0; i < items.Length; i++ )
                Destroy( items[ i ].gameObject );
        }

        items = new UIPopupItem[ data.Length ];

        for( int i = 0; i < data.Length; i++ )
        {
            items[ i ] = ( Instantiate( itemInstace, Vector3.zero, Quaternion.identity ) ).GetComponent<UIPopupItem>();
            items[ i ].transform.SetParent( trpanelContent );
            items[ i ].transform.localPosition = Vector3.zero;
            items[ i ].transform.localScale = Vector3.one;
            items[ i ].transform.localRotation = Quaternion.identity;
            items[ i ].gameObject.GetComponent<Toggle>().isOn = false;
            // Every clone starts with its toggle off and takes its index and text from the
            // matching entry.
            items[ i ].index = data[ i ].indexer;
            items[ i ].label.text = data[ i ].displayText;
        }

        // The template is turned off only after all clones are made, so the clones do not inherit
        // an inactive state.
        itemInstace.SetActive( false );
        panelList.gameObject.SetActive( false );
    }

    public void SetData( UIPopupItemData[] newData )
    {
        data = newData;
        Fill();
    }

    public UIPopupItem[] GetItems()
    {
        return items;
    }

    public void OpenPopup()
    {
        //open / close panel.
        if( panelList.gameObject.activeSelf )
        {
            HideItems();
        }
        else
        {
            ShowItems();
        }

        //activate all items
        for( int i = 0; i < items.Length; i++ )
        {
            items[ i ].gameObject.SetActive( true );
        }

    }

    public void ItemClicked( UIPopupItem item )
    {
        bool itemSelected = false;
        // Stops at the first toggle that is on; null entries are skipped.
        foreach (UIPopupItem sometoggle in items)
        {
            if(sometoggle==null)
            {
                continue;
            }
            
            GameObject toggleObject = sometoggle.gameObject;

            if (toggleObject == null)
            {
                continue;
            }
            Toggle comp = toggleObject.GetComponent<Toggle> ();

            if (comp.isOn == true)
            {
                itemSelected = true;
                break;
            }
        }

        if( itemSelected)
        {
            goCheckMark.SetActive(true);
        }
        else
        {
            goCheckMark.SetActive(false);
            // When no toggle is on, the label returns to the localized default text.
            mainLabel.text = LocaleManager.getLiteral(default_text);
        }

        if(eventClickedItem!=null)
        {
            eventClickedItem( item.index );
        }
    }
}

[System.Serializable]
public class UIPopupItemData
{
    public string displayText;
    public int indexer;

    public UIPopupItemData( string _displayText, int _index )
    {
        displayText = _displayText;
        indexer = _index;
    }

    public UIPopupItemData()
    {
    }
}
