/*
 * Fills a shelf with the player's purchased games and consoles and drives the camera zoom into the
 * collection screens. Awake collects the game-box children of the shelf transforms and records
 * each console reference's original position, keyed by platform id; SetConsoles needs those
 * dictionaries, so it must run after Awake. InitShelves rebuilds both shelves from the current
 * purchase state. Each camera transition copies the main camera's pose onto movingCamera, tweens
 * it for 2 seconds and opens a collection screen after 1.75 seconds. StartCloseCameraTransition
 * restores the main camera and colliders, and CancellAllTransitions stops a pending screen
 * opening.
 */
using System.Collections.Generic;

using DAO;

using UnityEngine;



public class GameShelf : MonoBehaviour
{
	/// <summary>
	/// Picks the world axis the console row runs along (x or z) and whether offsets along it are
	/// added (Up) or subtracted (Down).
	/// </summary>
	public enum shelveOrientation
	{
		xUp = 0,
		zUp = 1,
		xDown = 2,
		zDown = 3
	}

	public shelveOrientation orientation = shelveOrientation.zUp;

	/// <summary>
	/// Width is the usable length of one level, height the vertical drop per level below level 0,
	/// and space both the margin before the first console and the gap after each one.
	/// </summary>
	public float shelveWidth = 1.283f;

	public float shelveHeight = 0.3831f;

	public float shelveSpace = 0.04f;

	public int shelveLevels = 1;

	public Transform endCameraGamesTransform;

	public Transform endCameraConsolesTransform;

	public Camera movingCamera;

	public Transform upperGamesShelf;

	public Transform bottomGamesShelf;

	public Transform consolesShelf;

	public Transform consolesRefs;

	/// <summary>
	/// These five dictionaries are keyed by the int platform of the TGenericConsole on each
	/// consolesRefs child and are filled once in Awake.
	/// </summary>
	private Dictionary<int, Transform> consoles;

	private Dictionary<int, float> consolesStart;

	private Dictionary<int, float> consolesStartOriginalx;

	private Dictionary<int, float> consolesStartOriginaly;

	private Dictionary<int, float> consolesStartOriginalz;

	public List<GameObject> gameBoxes;

	private int gameNumber;

	/// <summary>
	/// Free width left on each level after the last SetConsoles, with the trailing gap already
	/// counted as used.
	/// </summary>
	private float[] shelfResting;

	public Collider colliderConsoleShelves;

	public Collider colliderGamesShelves;

	private void Awake()
	{
		gameBoxes = new List<GameObject>();
		foreach (Transform item in upperGamesShelf)
		{
			gameBoxes.Add(item.gameObject);
		}
		if (bottomGamesShelf != null)
		{
			foreach (Transform item2 in bottomGamesShelf)
			{
				gameBoxes.Add(item2.gameObject);
			}
		}
		consoles = new Dictionary<int, Transform>();
		consolesStart = new Dictionary<int, float>();
		consolesStartOriginalx = new Dictionary<int, float>();
		consolesStartOriginaly = new Dictionary<int, float>();
		consolesStartOriginalz = new Dictionary<int, float>();
		if (consolesRefs != null)
		{
			foreach (Transform consoleRef in consolesRefs)
			{
				TGenericConsole component = consoleRef.GetComponent<TGenericConsole>();
				// Dictionary.Add throws on a duplicate key, so this log is the last output before
				// that exception ends the loop.
				if (consoles.ContainsKey((int)component.platform))
				{
					Debug.Log("Contains KEY ******************** " + component.platform);
				}
				consoles.Add((int)component.platform, consoleRef);
				Vector3 position = consoleRef.position;
				consolesStartOriginalx.Add((int)component.platform, position.x);
				consolesStartOriginaly.Add((int)component.platform, position.y);
				consolesStartOriginalz.Add((int)component.platform, position.z);
				// The start coordinate is z for the zUp/zDown orientations and x for xUp/xDown.
				float value = position.z;
				if (orientation == shelveOrientation.zUp)
				{
					value = position.z;
				}
				if (orientation == shelveOrientation.xUp)
				{
					value = position.x;
				}
				if (orientation == shelveOrientation.zDown)
				{
					value = position.z;
				}
				if (orientation == shelveOrientation.xDown)
				{
					value = position.x;
				}
				consolesStart.Add((int)component.platform, value);
			}
		}
	}

	public void InitShelves()
	{
		SetGameBoxes();
		SetConsoles();
	}

	public void SetGameBoxes()
	{
		// Boxes are handed out in list order, upper shelf first; gameNumber counts the filled
		// boxes and marks where hiding begins.
		gameNumber = 0;
		List<Gaming_game_owned> gameOwnedList = GamingGamesOwnedDAO.GetGamesOwned(StoreDAO.PuchaseState.Purchased);
		if (gameOwnedList == null)
		{
			// With no list, the boxes keep whatever active state they already had.
			return;
		}
		foreach (Gaming_game_owned item in gameOwnedList)
		{
			if (item == null)
			{
				continue;
			}
			try
			{
				Gaming_game currentG = new Gaming_game(((DAOData.Gaming_game_owned)item).Id_game);
				if (currentG != null && gameBoxes.Count > gameNumber)
				{
					// The box is passed as the callback data, so the cover texture lands on that
					// box's own material.
					CaratulaGenerator.Instance.GetCaratulaForGame(currentG, gameBoxes[gameNumber], new CaratulaGenerator.OnGetCaratulaCompleted((Texture tex, object data) =>
					{
						if (data != null && data is GameObject && (data as GameObject).GetComponent<Renderer>() != null && (data as GameObject).GetComponent<Renderer>().material != null)
						{
							(data as GameObject).GetComponent<Renderer>().material.mainTexture = tex;
						}
					}));
					gameBoxes[gameNumber].SetActive(true);
					gameNumber++;
				}
			}
			catch (UnityException ex)
			{
				Debug.Log("EXCEPTION: " + ex.Message);
			}
		}
		for (int i = gameNumber; i < gameBoxes.Count; i++)
		{
			gameBoxes[i].SetActive(false);
		}
	}

	public int FreeGameSpaces()
	{
		return GamingGamesOwnedDAO.FreeGamesSpace();
	}

	public bool CanPurchaseGame()
	{
		return FreeGameSpaces() > 0;
	}

	public void SetConsoles()
	{
		Vector3 position = Vector3.zero;
		float[] levelUsed = new float[shelveLevels];
		for (int i = 0; i < shelveLevels; i++)
		{
			levelUsed[i] = shelveSpace;
		}
		// All consoles are hidden first, so only the ones placed below reappear.
		foreach (Transform value in consoles.Values)
		{
			value.gameObject.SetActive(false);
		}
		Gaming_platforms_owneds platformsOwned = GamingPlatformDAO.GetPlatformsOwned(StoreDAO.PuchaseState.Purchased);
		foreach (Gaming_platforms_owned item in (List<Gaming_platforms_owned>)platformsOwned)
		{
			Gaming_platform platform = new Gaming_platform(((DAOData.Gaming_platforms_owned)item).Id_platform);
			// Platforms with no reference object, mobile platforms and entries whose Active is 1
			// are not placed.
			if (!consoles.ContainsKey((int)((DAOData.Gaming_platform)platform).Id) || GamingPlatformDAO.IsMobilePlatform(platform))
			{
				continue;
			}
			if (((DAOData.Gaming_platforms_owned)item).Active == 1)
			{
				continue;
			}
			Transform consoleTransform = consoles[(int)((DAOData.Gaming_platforms_owned)item).Id_platform];
			MeshRenderer meshRenderer = consoleTransform.GetComponent<MeshRenderer>();
			float consoleSize = Mathf.Max(meshRenderer.bounds.size.x, meshRenderer.bounds.size.z);
			int level;
			// First fit: with width 1.283, space 0.04 and 0.5-wide consoles, level 0 holds one at
			// used 0.04 and another at 0.58, and a third (1.12 + 0.5 > 1.283) moves to level 1.
			for (level = 0; level < shelveLevels && levelUsed[level] + consoleSize > shelveWidth; level++)
			{
			}
			// The level bound is tested first so the array is never indexed past its end.
			if (level >= shelveLevels || levelUsed[level] + consoleSize > shelveWidth)
			{
				continue;
			}
			position = consoleTransform.position;
			position.x = consolesStartOriginalx[(int)((DAOData.Gaming_platforms_owned)item).Id_platform];
			position.y = consolesStartOriginaly[(int)((DAOData.Gaming_platforms_owned)item).Id_platform];
			position.z = consolesStartOriginalz[(int)((DAOData.Gaming_platforms_owned)item).Id_platform];
			float start = consolesStart[(int)((DAOData.Gaming_platforms_owned)item).Id_platform];
			float offset = levelUsed[level] + consoleSize / 2f;
			position.y = consolesStartOriginaly[(int)((DAOData.Gaming_platforms_owned)item).Id_platform];
			// For current_house 4 or more, orientation is ignored and the offset goes along a
			// fixed direction 0.5235988 radians from the x axis.
			if ((int)Engine.Get().current_house >= 4)
			{
				position.x += Mathf.Cos(0.5235988f) * offset;
				position.z += Mathf.Sin(0.5235988f) * offset;
			}
			else
			{
				if (orientation == shelveOrientation.zUp)
				{
					offset = levelUsed[level] + consoleSize / 2f;
				}
				if (orientation == shelveOrientation.xUp)
				{
					offset = levelUsed[level] + consoleSize / 2f;
				}
				if (orientation == shelveOrientation.zDown)
				{
					offset = 0f - (levelUsed[level] + consoleSize / 2f);
				}
				if (orientation == shelveOrientation.xDown)
				{
					offset = 0f - (levelUsed[level] + consoleSize / 2f);
				}
				// The offset is added to this console's own recorded start, so each console moves
				// relative to its reference position.
				start += offset;
				if (orientation == shelveOrientation.zUp || orientation == shelveOrientation.zDown)
				{
					position.z = start;
				}
				if (orientation == shelveOrientation.xUp || orientation == shelveOrientation.xDown)
				{
					position.x = start;
				}
			}
			if (level != 0)
			{
				position.y -= shelveHeight * level;
			}
			consoleTransform.position = position;
			consoleTransform.gameObject.SetActive(true);
			// Consumes the console's footprint plus one gap.
			levelUsed[level] += consoleSize + shelveSpace;
		}
		shelfResting = new float[shelveLevels];
		for (int k = 0; k < shelveLevels; k++)
		{
			shelfResting[k] = shelveWidth - levelUsed[k];
		}
	}

	public bool CanPurchaseConsole()
	{
		return GamingPlatformDAO.FreeConsolesSpace() > 0;
	}

	public void StartGamesCameraTransition()
	{
		colliderGamesShelves.enabled = false;
		Transform transform = Game.instance.cameras.mainCamera.transform;
		movingCamera.transform.position = transform.position;
		movingCamera.transform.rotation = transform.rotation;
		Game.instance.cameras.SetCamera(movingCamera);
		SoundManager.playSound("tutorial_zoom");
		iTween.MoveTo(movingCamera.gameObject, endCameraGamesTransform.position, 2f);
		iTween.RotateTo(movingCamera.gameObject, endCameraGamesTransform.rotation.eulerAngles, 2f);
		Invoke("ShowScreenGames", 1.75f);
	}

	private void ShowScreenGames()
	{
		UIController.instance.ShowScreen(UIController.EPopup.CollectionGames);
	}

	public void StartConsolesCameraTransition()
	{
		Transform transform = Game.instance.cameras.mainCamera.transform;
		movingCamera.transform.position = transform.position;
		movingCamera.transform.rotation = transform.rotation;
		colliderConsoleShelves.enabled = false;
		Game.instance.cameras.SetCamera(movingCamera);
		iTween.MoveTo(movingCamera.gameObject, endCameraConsolesTransform.position, 2f);
		iTween.RotateTo(movingCamera.gameObject, endCameraConsolesTransform.rotation.eulerAngles, 2f);
		Invoke("ShowScreenConsoles", 1.75f);
	}

	private void ShowScreenConsoles()
	{
		UIController.instance.ShowScreen(UIController.EPopup.CollectionConsoles);
	}

	public void StartCloseCameraTransition()
	{
		colliderConsoleShelves.enabled = true;
		colliderGamesShelves.enabled = true;
		movingCamera.gameObject.SetActive(false);
		Game.instance.cameras.SetMainCamera();
	}

	public void CancellAllTransitions()
	{
		CancelInvoke();
	}
}
