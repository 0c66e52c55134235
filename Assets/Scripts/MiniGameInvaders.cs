using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Invaders mini-game: rows of enemies (each row a squad) sweep from side to side and step down
/// at limitLeft / limitRight, a boss crosses now and then, and the player's ship moves with A / D
/// and shoots with Space. Enemies, their shots and the player's shots are children of this
/// transform, so all positions are local to it. Each round starts a new, faster wave; a round ends
/// when its time runs out, after MAX_HITS hits on the ship, or when an enemy reaches the ship's
/// line. A cleared wave brings the next one within the same round.
/// </summary>
public class MiniGameInvaders : MiniGameAbstract
{
	public const int MAX_HITS = 4;

	public Text countdown;

	/// <summary>
	/// The player's ship.
	/// </summary>
	public Transform player;

	public GameObject prefabFire;

	/// <summary>
	/// One prefab per MiniGameInvadersEnemy.EType, in the enum's order.
	/// </summary>
	public MiniGameInvadersEnemy[] enemyPrefabs;

	/// <summary>
	/// Top left enemy of a new wave.
	/// </summary>
	public Transform enemiesStart;

	public Transform limitLeft;

	public Transform limitRight;

	public PlayerSoundManager sound;

	public int columns = 6;

	public float columnSpacing = 0.4f;

	public float rowSpacing = 0.3f;

	public float playerSpeed = 2f;

	public float fireSpeed = 4f;

	public float fireDelay = 0.4f;

	public float hitRadius = 0.1f;

	public float bossFrequency = 15f;

	//-------PRIVATE------
	private List<MiniGameInvadersEnemy> enemies = new List<MiniGameInvadersEnemy>();

	// Direction of each squad, true to the right.
	private Dictionary<int, bool> squadDir = new Dictionary<int, bool>();

	private int[] hitsRound;

	private int wave;

	private int nextSquad;

	private float nextShot;

	private float timeLastBoss;

	public override void Init(int level, MiniGameAbstract.GameEndedDelegate OnGameEnded)
	{
		base.Init(level, OnGameEnded);

		actualRound = 0;
		hitsRound = new int[rounds];

		StartNextRound();
	}

	public override void StartNextRound()
	{
		base.StartNextRound();

		// Whatever the last round left on the field goes; the wave comes when the countdown ends.
		ClearField();
		wave = actualRound - 1;
		timeLastBoss = TOTAL_TIME;

		countdown.gameObject.SetActive(true);
	}

	public override void CountDownUpdate()
	{
		if (countdownTimer >= 1f) countdown.text = ""+(int)Mathf.Floor(countdownTimer);
		else countdown.text = LocaleManager.getLiteral("_go_minigame");
	}

	public override void CountDownEnd()
	{
		countdown.gameObject.SetActive(false);

		SpawnWave();
	}

	public override void GameUpdate()
	{
		UpdatePlayer();

		// Enemies that the walls destroyed are gone from the list.
		enemies.RemoveAll(e => e == null);

		TurnSquads();

		// Enemy shots are this transform's bodies that are neither enemies nor the player's shots.
		foreach (Transform child in GetChildren())
		{
			if (child == player || child.GetComponent<Rigidbody2D>() == null || child.GetComponent<MiniGameInvadersEnemy>() != null || child.CompareTag("playerFire"))
				continue;

			if (((Vector2)child.localPosition - (Vector2)player.localPosition).magnitude < hitRadius)
			{
				Destroy(child.gameObject);
				hitsRound[actualRound - 1]++;

				if (hitsRound[actualRound - 1] >= MAX_HITS)
				{
					EndRound();
					return;
				}
			}
		}

		// An enemy on the ship's line has invaded: the round is over.
		foreach (MiniGameInvadersEnemy enemy in enemies)
		{
			if (enemy.squad >= 0 && enemy.transform.localPosition.y <= player.localPosition.y)
			{
				EndRound();
				return;
			}
		}

		if (enemies.Find(e => e.squad >= 0) == null)
		{
			wave++;
			SpawnWave();
		}

		// The boss crosses once every bossFrequency seconds of the round.
		if (timeLastBoss - bossFrequency > GetTimeLeft())
		{
			SpawnBoss();
			timeLastBoss = GetTimeLeft();
		}
	}

	/// <summary>
	/// Called by an enemy that a player's shot hit; each enemy counts once.
	/// </summary>
	public void KillEnemy(MiniGameInvadersEnemy enemy)
	{
		if (!enemies.Remove(enemy))
			return;

		AddPoints(GetEnemyPoints(enemy.type));

		enemy.Stop();
		Destroy(enemy.gameObject);
	}

	public override int GetFails()
	{
		return hitsRound[actualRound - 1];
	}

	public override void OnRoundEnd()
	{
		StopEnemies();

		if (actualRound >= rounds)
		{
			EndGame();
		}
		else
		{
			StartNextRound();
		}
	}

	public override void OnGameEnd()
	{
		StopEnemies();
		base.OnGameEnd();
	}

	private void UpdatePlayer()
	{
		float move = 0f;
		if (Input.GetKey(KeyCode.A)) move -= 1f;
		if (Input.GetKey(KeyCode.D)) move += 1f;

		Vector3 pos = player.localPosition;
		pos.x = Mathf.Clamp(pos.x + move * playerSpeed * Time.deltaTime, limitLeft.localPosition.x, limitRight.localPosition.x);
		player.localPosition = pos;

		if (Input.GetKeyDown(KeyCode.Space) && Time.time >= nextShot)
		{
			GameObject fire = Instantiate(prefabFire, player.position, Quaternion.identity);
			fire.transform.SetParent(transform);
			fire.transform.localScale = Vector3.one;
			fire.GetComponent<Rigidbody2D>().velocity = new Vector2(0, fireSpeed);

			nextShot = Time.time + fireDelay;
		}
	}

	/// <summary>
	/// A squad that passes a limit turns as a whole, and its enemies step down.
	/// </summary>
	private void TurnSquads()
	{
		foreach (int squad in new List<int>(squadDir.Keys))
		{
			bool right = squadDir[squad];
			bool turn = false;
			foreach (MiniGameInvadersEnemy enemy in enemies)
			{
				if (enemy.squad != squad)
					continue;
				float x = enemy.transform.localPosition.x;
				if ((right && x >= limitRight.localPosition.x) || (!right && x <= limitLeft.localPosition.x))
				{
					turn = true;
					break;
				}
			}

			if (!turn)
				continue;

			squadDir[squad] = !right;
			foreach (MiniGameInvadersEnemy enemy in enemies)
			{
				if (enemy.squad == squad)
					enemy.SetDir(!right);
			}
		}
	}

	/// <summary>
	/// Three rows, the shooting ones on top (Enemy3, Enemy2, Enemy1); rows start in turn to the
	/// right and to the left.
	/// </summary>
	private void SpawnWave()
	{
		squadDir.Clear();

		for (int row = 0; row < 3; row++)
		{
			MiniGameInvadersEnemy.EType type = (MiniGameInvadersEnemy.EType)(2 - row);
			bool right = row % 2 == 0;
			int squad = nextSquad++;
			squadDir[squad] = right;

			for (int col = 0; col < columns; col++)
			{
				Vector2 pos = new Vector2(enemiesStart.localPosition.x + col * columnSpacing, enemiesStart.localPosition.y - row * rowSpacing);
				SpawnEnemy(type, right, pos, squad);
			}
		}
	}

	/// <summary>
	/// The boss enters above the wave from either side and crosses, in no squad, until a wall
	/// removes it.
	/// </summary>
	private void SpawnBoss()
	{
		bool right = Random.Range(0, 2) == 0;
		float x = right ? limitLeft.localPosition.x : limitRight.localPosition.x;
		SpawnEnemy(MiniGameInvadersEnemy.EType.Enemy4, right, new Vector2(x, enemiesStart.localPosition.y + rowSpacing), -1);
	}

	private void SpawnEnemy(MiniGameInvadersEnemy.EType type, bool right, Vector2 pos, int squad)
	{
		GameObject go = Instantiate(enemyPrefabs[(int)type].gameObject, Vector3.zero, Quaternion.identity);
		go.transform.SetParent(transform, false);
		go.SetActive(true);

		MiniGameInvadersEnemy enemy = go.GetComponent<MiniGameInvadersEnemy>();
		enemy.Init(right, pos, wave, sound, squad);
		enemies.Add(enemy);
	}

	private int GetEnemyPoints(MiniGameInvadersEnemy.EType type)
	{
		switch (type)
		{
			case MiniGameInvadersEnemy.EType.Enemy1: return 10;
			case MiniGameInvadersEnemy.EType.Enemy2: return 20;
			case MiniGameInvadersEnemy.EType.Enemy3: return 30;
			default: return 100;
		}
	}

	private void StopEnemies()
	{
		foreach (MiniGameInvadersEnemy enemy in enemies)
		{
			if (enemy != null)
				enemy.Stop();
		}
	}

	/// <summary>
	/// Removes the enemies and every shot still flying.
	/// </summary>
	private void ClearField()
	{
		foreach (Transform child in GetChildren())
		{
			if (child != player && child.GetComponent<Rigidbody2D>() != null)
				Destroy(child.gameObject);
		}
		enemies.Clear();
		squadDir.Clear();
	}

	/// <summary>
	/// A copy, so children can be destroyed while it is walked.
	/// </summary>
	private List<Transform> GetChildren()
	{
		List<Transform> children = new List<Transform>();
		foreach (Transform child in transform)
			children.Add(child);
		return children;
	}
}
