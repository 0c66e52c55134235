/*
 * Fades a UI hierarchy by capping the alpha of every Image and Text found under this object.
 * InitComponents walks the tree once and records each component's starting alpha in parallel
 * lists. ApplyAlpha then sets each component to the lower of the requested alpha and its recorded
 * one, so no element is made more opaque than it started.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AlphaUIComponent : MonoBehaviour
{
	private GameObject myObj;
	public float actualAlpha = 1;

	private List<Image> imageComps;
	private List<Text> textComps;

	private List<float> imageNums;
	private List<float> textNums;

	private Color auxColor = Color.white;

	private bool initialized = false;

	void Start()
	{
		myObj = this.gameObject;
		InitComponents();
	}

	/// <summary>
	/// Rebuilds all four lists from scratch. initialized stays false during the walk, so ApplyAlpha
	/// ignores calls until the lists are complete.
	/// </summary>
	public void InitComponents()
	{
		initialized = false;
		imageComps = new List<Image>();
		textComps = new List<Text>();

		imageNums = new List<float>();
		textNums = new List<float>();

		RastrearHijos(transform);
		initialized = true;
	}

	/// <summary>
	/// Depth-first recursion. Each component list grows together with its alpha list, so index i in
	/// one always matches index i in the other.
	/// </summary>
	public void RastrearHijos(Transform trans)
	{
		Image im = trans.GetComponent<Image>();

		if( im != null)
		{
			imageComps.Add(im);
			imageNums.Add(im.color.a);
		}

		Text tx = trans.GetComponent<Text>();

		if(tx != null)
		{
			textComps.Add(tx);
			textNums.Add(tx.color.a);
		}

		foreach (Transform child in trans)
		{
			RastrearHijos(child);
		}
	}

	public void ApplyAlpha(float newAlpha)
	{
		if( !initialized) return;
		if( newAlpha == actualAlpha) return;

		actualAlpha = newAlpha;

		int posicion = 0;

		foreach (Image im in imageComps)
		{
			auxColor = im.color;

			// Example: a recorded alpha of 0.6 with newAlpha 0.3 gives 0.3, and with newAlpha 0.9
			// gives 0.6.
			if( actualAlpha < imageNums[posicion])
			{
				auxColor.a = actualAlpha;
			}
			else
			{
				auxColor.a = imageNums[posicion];
			}

			im.color = auxColor;
			posicion ++;
		}

		posicion = 0;

		foreach (Text tx in textComps)
		{
			auxColor = tx.color;

			if(actualAlpha < textNums[posicion])
			{
				auxColor.a = actualAlpha;
			}
			else
			{
				auxColor.a = textNums[posicion];
			}

			tx.color = auxColor;
			posicion ++;
		}
	}

}
