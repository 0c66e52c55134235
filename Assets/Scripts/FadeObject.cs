using UnityEngine;

/// <summary>
/// Makes a piece of furniture see-through while it stands between the main camera and the player,
/// and solid again once it does not. SetOpaqueMaterial switches its materials between the opaque
/// and the fading mode; an item that must never fade is set opaque and the component removed.
/// </summary>
public class FadeObject : MonoBehaviour
{
	public float fadedAlpha = 0.3f;
	public float fadeSpeed = 5f;
	// Farthest distance from the camera-to-player line at which the object still fades.
	public float radius = 0.75f;

	private bool opaque = true;
	private float alpha = 1f;

	void Update()
	{
		if (Game.instance == null || Game.instance.loading) { return; }

		Vector3 from = Game.instance.cameras.mainCamera.transform.position;
		Vector3 to = Game.instance.player[0].transform.position;
		Vector3 line = to - from;
		// Where the object falls along the line: 0 at the camera, 1 at the player.
		float t = Vector3.Dot(transform.position - from, line) / line.sqrMagnitude;
		bool inTheWay = t > 0f && t < 1f && (from + line * t - transform.position).magnitude < radius;

		float wanted = inTheWay ? fadedAlpha : 1f;
		if (Mathf.Abs(alpha - wanted) < 0.01f)
		{
			if (wanted >= 1f && !opaque) { SetOpaqueMaterial(true); }
			return;
		}
		alpha = Mathf.Lerp(alpha, wanted, Time.deltaTime * fadeSpeed);
		SetOpaqueMaterial(false);
	}

	public void SetOpaqueMaterial(bool _opaque)
	{
		opaque = _opaque;
		if (opaque) { alpha = 1f; }

		foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
		{
			foreach (Material m in r.materials)
			{
				// The standard shader's rendering mode: 0 opaque, 2 fade.
				m.SetFloat("_Mode", opaque ? 0f : 2f);
				m.SetInt("_ZWrite", opaque ? 1 : 0);
				if (opaque) { m.DisableKeyword("_ALPHABLEND_ON"); } else { m.EnableKeyword("_ALPHABLEND_ON"); }
				Color c = m.color;
				c.a = alpha;
				m.color = c;
			}
		}
	}
}
