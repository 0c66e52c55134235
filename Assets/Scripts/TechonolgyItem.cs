/*
 * Defines the serializable technology model enum, whose values are stored as the model number in
 * technology_item.
 */
using UnityEngine;

//--for making arrays
[System.Serializable]
public class TechonolgyItem{

	public enum TYPE
	{
		/// <summary>
		/// The order sets the stored numbers, from CASE 0 to SOFTWARE_VIDEO_EDITOR 7, so new
		/// entries must go at the end.
		/// </summary>
		CASE, KEYBOARD, MONITOR, MOUSE, WEBCAM, MICRO, HEADPHONES, SOFTWARE_VIDEO_EDITOR
	}
	public TechonolgyItem ()
	{
		
	}
}
