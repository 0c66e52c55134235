/*
 * A colour swatch button: Fill stores a data object and a callback and sets the button's state and
 * colour. A click hands that same data object back to the callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICCColorBox : MonoBehaviour {
    public Button button;
    public GameObject goActive;
    public Image imgColor;

    private object data;
    private OnClick callback;

    public delegate void OnClick(object data);

    public void Fill(bool interactable, bool isActive, Color color, object _data, OnClick _callback)
    {
        data = _data;
        callback = _callback;

        button.interactable = interactable;

        goActive.SetActive(isActive);
        imgColor.color = color;
    }

    public void OnButtonClick()
    {
        // If no callback has been set through Fill, a click does nothing.
        if (callback != null)
        {
            callback(data);
        }
    }
}
