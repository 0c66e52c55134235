/*
 * A clickable thumbnail in the editor grid. Fill resets the optional animator to its "Normal"
 * unlocked state, stores a data object and callback, and passes the data to an optional hover
 * panel. OnButtonClicked disables the button and hands the data back to the callback. SetLock
 * shows the lock marker and fades the images.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UICCEditorBox : MonoBehaviour
{
    public Image image;
    public Animator animator;
    public UIClothHover hover;

    public GameObject goLock;
    public Image imageButton;
    public delegate void OnClick(object data);
    OnClick callback;
    object callback_data;

	 public delegate void OnPointerEnter(object data);
    public delegate void OnPointerExit(object data);

    OnPointerEnter pointerEnter;
    OnPointerExit pointerExit;
    public Button button;

    void Start()
    {
        // The button is looked up in Start, so it is null until Start has run; callers check for
        // that.
        button = GetComponent<Button>();
    }

    public void Fill(object data, OnClick _callback, List<DAO.Cloth_item> equipped = null)
    {
        if (animator != null)
        {
            animator.Play("Normal",0,0);
        }
        if (animator != null)
        {
            animator.SetBool("IsLock", false);
        }
        callback = _callback;
        callback_data = data;

        if (hover != null)
        {
            
            hover.Fill(data as DAO.Cloth_item, equipped);
        }
    }
    public void SetPointerEnter(OnPointerEnter _pointerEnter)
    {
        pointerEnter = _pointerEnter;
    }
    public void SetPointerExit(OnPointerExit _pointerExit)
    {
        pointerExit = _pointerExit;
    }

	 /// <summary>
	 /// Requires SetPointerEnter to have been called first, since the delegate is invoked without a
	 /// check; the same holds for onMouseExit.
	 /// </summary>
	 public void onMouseEnter()
    {
        pointerEnter(callback_data);
    }

	 public void onMouseExit()
    {
        pointerExit(callback_data);
    }

    public void OnButtonClicked()
    {
        // The button is disabled before the callback runs, so repeated clicks do nothing until a
        // refill enables it again.
        button.interactable = false;

        if (callback != null)
        {
            callback(callback_data);
        }
    }

    public void SetLock(bool value)
    {
        if (animator != null)
        {
            animator.SetBool("IsLock", value);
        }
        goLock.SetActive(value);

        Color c = image.color;
        // When locked, the content image is half transparent and the button background is fully
        // transparent.
        c.a = value ? 0.5f : 1f;
        image.color = c;

        Color c2 = imageButton.color;
        c2.a = value ? 0 : 1;
        imageButton.color = c2;
    }
}
