/*
 * Pushes a color and two intensities into a renderer's shared material emission and into the
 * realtime GI emissive value on every Update, including in edit mode, and clears both when the
 * component is disabled.
 */
using UnityEngine;

// Attach this script to any object and tweak its emission properties in realtime
[ExecuteInEditMode]

public class EmissionCustomizer : MonoBehaviour {
	
	/// <summary>
	/// Cached in Start; Apply assumes Start has run and that the object has a Renderer.
	/// </summary>
	private Renderer myrenderer;

	public Color color = Color.white;
	public float realIntensity = 1;
	public float visualIntensity = 10;
	
	void Start ()
	{
		myrenderer = GetComponent<Renderer>();
	}
	
	void Update ()
	{
		Apply();
	}
	
	void Apply()
	{
		// sharedMaterial is the asset shared by every renderer using it, so the glow shows on all
		// of them, and edits made in edit mode stay in the material.
		myrenderer.sharedMaterial.SetColor("_EmissionColor", color *visualIntensity);
		myrenderer.sharedMaterial.EnableKeyword("_EMISSION");		
		// GI gets its own intensity, converted from linear to gamma space, separate from the
		// visual brightness above.
		DynamicGI.SetEmissive(GetComponent<Renderer>(), color*Mathf.LinearToGammaSpace(realIntensity));
	}

	void OnDisable()
	{
		// Skips the reset when Start has not cached a renderer or there is no material.
		if (myrenderer == null || myrenderer.sharedMaterial == null)
			return;
		
		myrenderer.sharedMaterial.SetColor("_EmissionColor", color *0.0f);
		myrenderer.sharedMaterial.DisableKeyword("_EMISSION");
		DynamicGI.SetEmissive(GetComponent<Renderer>(), color * Mathf.LinearToGammaSpace(0.0f));
	}
}
