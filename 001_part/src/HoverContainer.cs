using UnityEngine;

/// <summary>
/// Contenedor de los hovers cuando no hay UIController en la escena (Hover toma de aquí la cámara
/// de la interfaz y el padre).
/// </summary>
public class HoverContainer : MonoBehaviour
{
	public static HoverContainer Instance = null;

	public Camera theCamera;

	void Awake()
	{
		Instance = this;
	}
}
