using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sliding-tile mini-game: eight numbered tiles and a gap on a 3x3 board. Clicking a tile beside
/// the gap slides it in; every board put back in order scores a point and is shuffled again until
/// the round's time runs out.
/// </summary>
public class MiniGamePuzzle : MiniGameAbstract
{
	public Text countdown;

	// One copy per number 1..8 is made under board, named after its number.
	public Button tilePrefab;

	public Transform board;

	// Distance between tile centres in the board's local units.
	public float tileSize = 0.4f;

	// Random slides away from the solved board at each shuffle.
	public int shuffleMoves = 20;

	private const int SIDE = 3;

	// cells[i] is the number of the tile in cell i, row by row from the top left; 0 is the gap.
	private int[] cells = new int[SIDE * SIDE];

	private Button[] tiles;

	public override void Init(int level, MiniGameAbstract.GameEndedDelegate OnGameEnded)
	{
		base.Init(level, OnGameEnded);

		actualRound = 0;

		if (tiles == null)
		{
			tiles = new Button[SIDE * SIDE];
			for (int n = 1; n < tiles.Length; n++)
			{
				Button tile = GameObject.Instantiate(tilePrefab.gameObject).GetComponent<Button>();
				tile.transform.SetParent(board, false);
				tile.gameObject.name = n.ToString();
				tile.gameObject.SetActive(true);
				foreach (Text label in tile.GetComponentsInChildren<Text>(true))
				{
					label.text = n.ToString();
				}
				int number = n;
				tile.onClick.AddListener(() => Slide(number));
				tiles[n] = tile;
			}
		}

		StartNextRound();
	}

	public override void StartNextRound()
	{
		base.StartNextRound();

		countdown.gameObject.SetActive(true);

		Shuffle();
	}

	public override void CountDownUpdate()
	{
		if (countdownTimer >= 1f) countdown.text = ""+(int)Mathf.Floor(countdownTimer);
		else countdown.text = LocaleManager.getLiteral("_go_minigame");
	}

	public override void CountDownEnd()
	{
		countdown.gameObject.SetActive(false);
	}

	public override void OnRoundEnd()
	{
		if (actualRound >= rounds)
		{
			EndGame();
		}
		else
		{
			StartNextRound();
		}
	}

	/// <summary>
	/// Slides the tile into the gap when it is beside it; only while a round is being played.
	/// </summary>
	public void Slide(int number)
	{
		if (!gameStarted || countDownState)
			return;

		int from = System.Array.IndexOf(cells, number);
		int gap = System.Array.IndexOf(cells, 0);
		if (System.Array.IndexOf(Neighbours(gap), from) < 0)
			return;

		cells[gap] = number;
		cells[from] = 0;
		PlaceTiles();

		if (GetPercentagePoints() >= 1f)
		{
			AddPoints(1);
			Shuffle();
		}
	}

	/// <summary>
	/// Share of tiles in their own cell, 1 when the board is solved.
	/// </summary>
	public override float GetPercentagePoints()
	{
		int placed = 0;
		for (int i = 0; i < cells.Length - 1; i++)
		{
			if (cells[i] == i + 1) placed++;
		}
		return placed / (float)(cells.Length - 1);
	}

	// Starts from the solved board and makes random slides, never undoing the last one, so the
	// board can always be solved.
	private void Shuffle()
	{
		for (int i = 0; i < cells.Length; i++)
		{
			cells[i] = (i + 1) % cells.Length;
		}
		int gap = cells.Length - 1;
		int previous = -1;
		for (int m = 0; m < shuffleMoves || GetPercentagePoints() >= 1f; m++)
		{
			int[] options = System.Array.FindAll(Neighbours(gap), c => c != previous);
			int chosen = options[Random.Range(0, options.Length)];
			cells[gap] = cells[chosen];
			cells[chosen] = 0;
			previous = gap;
			gap = chosen;
		}
		PlaceTiles();
	}

	private int[] Neighbours(int cell)
	{
		int row = cell / SIDE, col = cell % SIDE;
		System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
		if (row > 0) list.Add(cell - SIDE);
		if (row < SIDE - 1) list.Add(cell + SIDE);
		if (col > 0) list.Add(cell - 1);
		if (col < SIDE - 1) list.Add(cell + 1);
		return list.ToArray();
	}

	private void PlaceTiles()
	{
		for (int i = 0; i < cells.Length; i++)
		{
			if (cells[i] == 0) continue;
			tiles[cells[i]].transform.localPosition = new Vector3((i % SIDE - 1) * tileSize, (1 - i / SIDE) * tileSize, 0f);
		}
	}
}
