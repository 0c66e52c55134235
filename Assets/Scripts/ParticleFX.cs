using UnityEngine;

/// <summary>
/// Experience particle of UIExpParticlesFX: keeps whom to tell when its flight ends.
/// </summary>
public class ParticleFX : MonoBehaviour
{
	public delegate void OnAnimFinish();

	public OnAnimFinish callback;
}
