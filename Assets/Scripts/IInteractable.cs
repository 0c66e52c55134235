using UnityEngine;

/// <summary>
/// Object MousePick clicks on (ClickedObject with the world point) or stops clicking on.
/// </summary>
public interface IInteractable
{
	void ClickedObject(Vector3 world);
	void NotClickedObject();
}
