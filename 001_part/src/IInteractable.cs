using UnityEngine;

/// <summary>
/// Objeto sobre el que MousePick hace clic (ClickedObject con el punto del mundo) o deja de hacerlo.
/// </summary>
public interface IInteractable
{
	void ClickedObject(Vector3 world);
	void NotClickedObject();
}
