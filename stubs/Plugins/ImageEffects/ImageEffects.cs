// Stand-in for UnityStandardAssets.ImageEffects, Unity's Standard Assets camera effects (an
// outside package of renderer effects that cannot be had here). PostprocessingListener.cs switches
// these on and off; each keeps only its enabled flag (from Behaviour) and draws nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class Bloom : MonoBehaviour { }

	public class Antialiasing : MonoBehaviour { }

	public class ColorCorrectionCurves : MonoBehaviour { }

	public class ScreenOverlay : MonoBehaviour { }

	public class VignetteAndChromaticAberration : MonoBehaviour { }

	public class ScreenSpaceAmbientOcclusion : MonoBehaviour { }
}
