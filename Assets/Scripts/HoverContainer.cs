using UnityEngine;

/// <summary>
/// Container of the hovers when the scene has no UIController (Hover takes the interface camera
/// and the parent from here).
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
