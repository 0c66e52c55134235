using UnityEngine;

/// <summary>
/// Partícula de experiencia de UIExpParticlesFX: guarda a quién avisar cuando termina su vuelo.
/// </summary>
public class ParticleFX : MonoBehaviour
{
	public delegate void OnAnimFinish();

	public OnAnimFinish callback;
}
