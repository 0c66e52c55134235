/*
 * Drives a bar of up to three layered fill images and a numeric label, for a single value or a
 * value plus a bonus.
 */
using UnityEngine;
using UnityEngine.UI;
public class UICustomBar : MonoBehaviour
{
	public Image imgGreen;
	public Image imgBlue;
	public Image imgDanger;

	public Text label;

	public void SetPercent(float zero_to_one)
	{
		if (label != null)
			label.text = string.Empty + Mathf.FloorToInt(zero_to_one * 100);

		// Blue gets only the fractional part of value times 100: 0.347 gives the label "34" and a
		// fill of 0.7.
		zero_to_one *= 100;
		zero_to_one -= Mathf.Floor(zero_to_one);

		if (imgBlue != null)
		{
			imgBlue.fillAmount = zero_to_one;
		}

		if (imgGreen != null)
		{
			imgGreen.fillAmount = 0f;
		}

		if (imgDanger != null)
		{
			imgDanger.fillAmount = 0f;
		}
	}

	/// <summary>
	/// Needs label, imgBlue and imgGreen assigned; 0.5 and 0.2 give "50 +20" with blue 0.5 and
	/// green 0.7.
	/// </summary>
	public void SetDoublePercent(float zero_to_one, float plus)
	{
		label.text = string.Empty + Mathf.FloorToInt(zero_to_one * 100);

		if (plus > 0f)
		{
			label.text = label.text + " <color=#009900>+" + Mathf.FloorToInt(plus * 100) + "</color>";
		}

		imgBlue.fillAmount = zero_to_one;
		imgGreen.fillAmount = zero_to_one + plus;
		if (imgDanger != null)
		{
			imgDanger.fillAmount = 0f;
		}
	}
}
