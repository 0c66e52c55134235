/*
 * Holds a filter entry's label and an arbitrary payload object, set together through SetData.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFilterItem : MonoBehaviour {
    public Text textFilter;
    public Button btn;
    public GameObject detail;
    public object data;

    public void SetData(string text, object _data)
    {
        textFilter.text = text;
        data = _data;
    }
}
