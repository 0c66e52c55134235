// Stand-in for the UnityEngine engine's UI (not available here): the controls keep their state
// and fire their events when it changes, as in the engine.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public struct ColorBlock
	{
		public Color normalColor, highlightedColor, pressedColor, disabledColor;
	}

	[RequireComponent(typeof(RectTransform))]
	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
		public Graphic targetGraphic;
		// The image the control shows: its target graphic, or the object's own image.
		public ColorBlock colors = new ColorBlock { normalColor = Color.white, highlightedColor = Color.white, pressedColor = Color.white, disabledColor = Color.white };
		public Image image { get { return targetGraphic as Image ?? GetComponent<Image>(); } set { targetGraphic = value; } }
		public virtual void Select() { EventSystem.current.SetSelectedGameObject(gameObject); }
		// Interactable, and not inside a canvas group that turns interaction off.
		public bool IsInteractable()
		{
			if (!interactable) return false;
			foreach (CanvasGroup g in GetComponentsInParent<CanvasGroup>()) if (!g.interactable) return false;
			return true;
		}
	}

	public class Button : Selectable, IPointerClickHandler
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		// A click on an interactable button runs its listeners.
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (isActiveAndEnabled && IsInteractable()) onClick.Invoke();
		}
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		bool _isOn;
		// Setting the value fires onValueChanged when it changes.
		public bool isOn
		{
			get { return _isOn; }
			set
			{
				if (_isOn == value) return;
				_isOn = value;
				onValueChanged.Invoke(value);
			}
		}
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (isActiveAndEnabled && IsInteractable()) isOn = !isOn;
		}
	}

	public class Dropdown : Selectable, IPointerClickHandler
	{
		[System.Serializable]
		public class OptionData
		{
			public string text;
			public Sprite image;
			public OptionData(string text) { this.text = text; }
		}
		public class DropdownEvent : UnityEvent<int> { }

		public List<OptionData> options = new List<OptionData>();
		public DropdownEvent onValueChanged = new DropdownEvent();
		public Text captionText;
		int _value;
		// Setting the value shows the option's text in the caption and fires onValueChanged.
		public int value
		{
			get { return _value; }
			set
			{
				if (options.Count == 0) return;
				value = Mathf.Clamp(value, 0, options.Count - 1);
				if (_value == value) return;
				_value = value;
				RefreshShownValue();
				onValueChanged.Invoke(value);
			}
		}
		public void RefreshShownValue()
		{
			if (captionText != null) captionText.text = _value >= 0 && _value < options.Count ? options[_value].text : "";
		}
		public void ClearOptions() { options.Clear(); _value = 0; RefreshShownValue(); }
		// The list opened by Show: a copy of the template, with one item (a copy of the template's
		// toggle) per option, showing the option's text; clicking an item picks its option.
		public RectTransform template;
		GameObject list;
		public void Show()
		{
			if (list != null || template == null) return;
			list = CreateDropdownList(template.gameObject);
			list.SetActive(true);
			Toggle item = list.GetComponentInChildren<Toggle>(true);
			if (item == null) return;
			item.gameObject.SetActive(false);
			for (int i = 0; i < options.Count; i++)
			{
				Toggle t = Instantiate(item);
				t.transform.SetParent(item.transform.parent, false);
				t.name = "Item " + i + ": " + options[i].text;
				Text label = t.GetComponentInChildren<Text>(true);
				if (label != null) label.text = options[i].text;
				t.isOn = i == value;
				int index = i;
				t.onValueChanged.AddListener(on => { value = index; Hide(); });
				t.gameObject.SetActive(true);
			}
		}
		public void Hide()
		{
			if (list == null) return;
			DestroyDropdownList(list);
			list = null;
		}
		protected virtual GameObject CreateDropdownList(GameObject template) { return Instantiate(template); }
		protected virtual void DestroyDropdownList(GameObject dropdownList) { Destroy(dropdownList); }
		public virtual void OnPointerClick(PointerEventData eventData) { if (isActiveAndEnabled && IsInteractable()) Show(); }
	}

	public class InputField : Selectable
	{
		public class OnChangeEvent : UnityEvent<string> { }
		public class SubmitEvent : UnityEvent<string> { }
		public OnChangeEvent onValueChanged = new OnChangeEvent();
		public SubmitEvent onEndEdit = new SubmitEvent();
		public Text textComponent;
		public int characterLimit;
		string _text = "";
		// Typing sets text (firing onValueChanged); the start ends the edit with EndEdit.
		public string text
		{
			get { return _text; }
			set
			{
				value = value ?? "";
				if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
				if (_text == value) return;
				_text = value;
				if (textComponent != null) textComponent.text = value;
				onValueChanged.Invoke(value);
			}
		}
		public bool isFocused { get { return EventSystem.current.currentSelectedGameObject == gameObject; } }
		// Stand-in for the player leaving the field: fires onEndEdit with the text.
		public void EndEdit() { onEndEdit.Invoke(_text); }
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue;
		public float maxValue = 1f;
		public bool wholeNumbers;
		float _value;
		public float value
		{
			get { return _value; }
			set
			{
				value = Mathf.Clamp(value, minValue, maxValue);
				if (wholeNumbers) value = Mathf.Round(value);
				if (_value == value) return;
				_value = value;
				onValueChanged.Invoke(value);
			}
		}
	}


	[RequireComponent(typeof(RectTransform))]
	public class ScrollRect : UIBehaviour
	{
		public RectTransform content;
		public bool horizontal = true;
		public bool vertical = true;
		public Vector2 velocity;
		public bool inertia = true;
		public float horizontalNormalizedPosition;
	}
}
