// Stand-in for HighlightingSystem.Highlighter, the outline component of the Highlighting System
// plug-in for Unity (outside code, a renderer effect). OutlineObject.cs and Game.cs add, switch
// and remove it; the stand-in keeps the highlighting state those calls set and draws nothing.
using UnityEngine;

namespace HighlightingSystem
{
	public class Highlighter : MonoBehaviour
	{
		public bool highlighted;
		public Color highlightColor;
		public bool occluder;
		public bool flashing;
		public Color flashingColorMin, flashingColorMax;
		public float flashingFreq;

		public void On(Color color)
		{
			highlighted = true;
			highlightColor = color;
		}

		// Turns every kind of highlighting off; the occluder mode stays as it was.
		public void Off()
		{
			highlighted = false;
			flashing = false;
		}

		public void OccluderOn()
		{
			occluder = true;
		}

		public void FlashingParams(Color color1, Color color2, float freq)
		{
			flashingColorMin = color1;
			flashingColorMax = color2;
			flashingFreq = freq;
		}

		public void FlashingOn()
		{
			flashing = true;
		}
	}
}
