/*
 * Two-option switch that shows one of two checkmarks and colours two labels from an integer
 * direction: -1 picks the first pair, 1 picks the second, and any other value shows neither
 * checkmark. Setting Direction or Interactable redraws at once. A button press flips the sign
 * unless the toggle is non-interactable or locked by DirectionInteractable, which forces a
 * direction and greys the opposite label.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomToggle : MonoBehaviour {

    public GameObject[] checkmarks; //check marks
    public Text[] labels;
    public Color colorLabelDefault;
    public Color colorLabelDisabled;
    public Color colorLabelActive;

    public int Direction
    {
        get
        {
            return _direction;
        }
        set
        {
            _direction = value;
            RecalculateVisuals();
        }
    }

    private int _direction = -1;

    public bool Interactable
    {
        get
        {
            return _interactable;
        }
        set
        {
            _interactable = value;
            RecalculateVisuals();
        }
    }

    private bool _interactable = true;

    public int DirectionInteractable
    {
        get
        {
            return _directionInteractable;
        }

        set
        {
            // Stored before Direction is assigned, so the redraw triggered by that setter already
            // sees the lock. Assigning 0 only lifts the lock; Direction and the visuals stay as
            // they were.
            _directionInteractable = value;
            if(_directionInteractable!=0)
            {
                Direction = _directionInteractable;
            }
        }
    }
    private int _directionInteractable = 0;

    void Awake()
    {
        RecalculateVisuals();
    }

    public void OnButtonPress()
    {
        if (!_interactable)
            return;

        if (_directionInteractable != 0)
            return;

        // Multiplying by -1 swaps -1 and 1; a direction of 0 would stay 0.
        Direction *= -1; //invert direction
    }

    void RecalculateVisuals()
    {
        //reset
        checkmarks[0].SetActive(false);
        checkmarks[1].SetActive(false);
        labels[0].color = colorLabelDefault;
        labels[1].color = colorLabelDefault;

        if (_direction==-1)
        {
            checkmarks[0].SetActive(true);
            labels[0].color = colorLabelActive;
        }
        else if (_direction== 1)
        {
            checkmarks[1].SetActive(true);
            labels[1].color = colorLabelActive;
        }

        // Example: a lock of 1 forces Direction to 1, so the second label is shown as active and
        // the first is greyed.
        if (DirectionInteractable== 1)
        {
            labels[0].color = colorLabelDisabled;
        }
        else if (DirectionInteractable== -1)
        {
            labels[1].color = colorLabelDisabled;
        }
    }
}
