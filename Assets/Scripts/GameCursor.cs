using UnityEngine;

/// <summary>
/// Mouse cursor according to what the player is doing (normal, click, drag, bin, move, rotate or
/// zoom the camera). It lives across scenes from the start scene on.
/// </summary>
public class GameCursor : MonoBehaviour {

	public enum CursorType {
		NORMAL,
		CLICK,
		GRAB,
		BIN,
		PAN,
		ROTATE,
		ZOOM
	}

	public static GameCursor instance = null;

	public Texture2D textureNormal;
	public Texture2D textureClick;
	public Texture2D textureGrab;
	public Texture2D textureBin;
	public Texture2D texturePan;
	public Texture2D textureRotate;
	public Texture2D textureZoom;

	public Vector2 hotSpot = Vector2.zero;

	public CursorType current = CursorType.NORMAL;

	void Awake() {
		if (instance != null && !instance.Equals(this)) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void SetCursor(CursorType type) {
		current = type;
		Cursor.SetCursor(GetTexture(type), hotSpot, CursorMode.Auto);
	}

	private Texture2D GetTexture(CursorType type) {
		switch (type) {
		case CursorType.CLICK: return textureClick;
		case CursorType.GRAB: return textureGrab;
		case CursorType.BIN: return textureBin;
		case CursorType.PAN: return texturePan;
		case CursorType.ROTATE: return textureRotate;
		case CursorType.ZOOM: return textureZoom;
		default: return textureNormal;
		}
	}
}
