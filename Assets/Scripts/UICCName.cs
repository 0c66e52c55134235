/*
 * Name and channel input panel. Tab or Enter in the name field moves focus to the channel field.
 * Next is enabled only while both fields are non-empty and not a single space, and Enter in the
 * channel field clicks Next once.
 */
using UnityEngine;
using UnityEngine.UI;


public class UICCName : MonoBehaviour {

    public InputField inputText;
    public InputField inputChannelName;

    public Button buttonNext;

    void Start () {

        inputText.Select();
      

    }
	
	void Update () {

        if (inputText.isFocused)
        {
            // GetKey is true on every frame the key is held, not only when it is pressed.
            if (Input.GetKey(KeyCode.Tab) || Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.KeypadEnter))
            {
                inputChannelName.Select();
            }
        }

        if (System.String.IsNullOrEmpty(inputText.text) == false && inputText.text != " " && System.String.IsNullOrEmpty(inputChannelName.text) == false && inputChannelName.text != " ")
        {
            buttonNext.interactable = true;

            if (!_once)
            {
                if (inputChannelName.isFocused)
                {
                    if (Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.KeypadEnter))
                    {
                        _once = true;

                        buttonNext.onClick.Invoke();
                    }
                }
            }
        }
        else
        {
            buttonNext.interactable = false;
        }
    }
    /// <summary>
    /// Never reset, so submitting with Enter works once for the life of this component.
    /// </summary>
    bool _once;
}
