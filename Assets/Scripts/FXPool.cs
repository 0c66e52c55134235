using UnityEngine;

/// <summary>
/// Particle effects of the scene (the smoke of broken objects). Each effect asked for is a new
/// copy of its prefab, which whoever asked for it destroys.
/// </summary>
public class FXPool : MonoBehaviour
{
	public enum EEffect
	{
		SMOKE1,
		SMOKE2,
		SMOKE3
	}

	public static FXPool instance = null;

	public GameObject prefabSmoke1;
	public GameObject prefabSmoke2;
	public GameObject prefabSmoke3;

	void Awake()
	{
		instance = this;
	}

	public GameObject ShowEffect(EEffect effect, Vector3 position)
	{
		GameObject prefab = prefabSmoke1;
		if (effect == EEffect.SMOKE2)
			prefab = prefabSmoke2;
		else if (effect == EEffect.SMOKE3)
			prefab = prefabSmoke3;
		GameObject go = Instantiate(prefab, position, Quaternion.identity);
		go.transform.SetParent(transform, true);
		go.SetActive(true);
		return go;
	}
}
