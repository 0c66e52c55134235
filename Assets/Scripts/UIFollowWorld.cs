using UnityEngine;

/// <summary>
/// Keeps a piece of the interface over a world object: each frame the target's position goes
/// through the main camera to the screen and from there into the parent panel.
/// </summary>
public class UIFollowWorld : MonoBehaviour
{
	public Transform target;

	void LateUpdate()
	{
		if (target == null || Game.instance == null || Game.instance.loading)
			return;

		Vector3 pos = Game.instance.cameras.mainCamera.WorldToScreenPoint(target.position);
		Vector3 worldPos;
		RectTransformUtility.ScreenPointToWorldPointInRectangle(transform.parent as RectTransform, new Vector2(pos.x, pos.y), UISpawner.camera, out worldPos);
		(transform as RectTransform).anchoredPosition3D = transform.parent.InverseTransformPoint(worldPos);
	}
}
