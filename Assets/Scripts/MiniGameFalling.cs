/*
 * Runs a catch game in which items drop from random origins and the player steers a catcher with
 * horizontal mouse movement. Each frame, GameUpdate moves the falling items down, scores a catch
 * when an item's bottom edge lines up with the catcher, and counts a miss when it reaches the
 * bottom. Items are pooled between bucketFalling and bucketOff instead of being destroyed, and
 * MakeFall pulls from that pool on a timer. At each round end, hits and misses become clip
 * rewards, and speed and frequency rise for the next round.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiniGameFalling : MiniGameAbstract
{
	public float fallingFreq = 1f;

	public float gravity = 160f;

	public float xMoveSpeed = 20f;

	public float roundMultiplier = 0.25f;

	private float fallingSecs = 2f;

	private float timeLastFall = 3f;

	private List<Transform> bucketOff;

	private List<Transform> bucketFalling;

	public Transform itemsParent;

	public GameObject[] fallingPrefabs;

	public Transform[] origins;

	public UnityEngine.UI.Text countdown;

	public Transform goalRect;

	public float gravityIncrease;

	public float frequencyIncrease;

	private bool realEnd;

	private Transform myRect;

	private Vector3 fallAux;
	private Vector3 pointerAux;

	/// <summary>
	/// Per-round counters indexed by actualRound - 1, so at most three rounds can be recorded.
	/// </summary>
	private int[] aciertosRound = new int[3];
	private int[] fallosRound = new int[3];
	private int[] totalRound = new int[3];

	/// <summary>
	/// Sentinel value meaning no mouse sample has been taken yet; UpdateMouse checks it against
	/// -999998.
	/// </summary>
	private float previousMousePosition = -999999;

	private float mouseWomanizer = 1f;

	/// <summary>
	/// Fractional clip reward carried between rounds; only whole clips are paid out.
	/// </summary>
	private float clipsWon = 0;

	private UnityEngine.UI.GraphicRaycaster graphicRaycasterGame;

	public void Start()
	{
		bucketOff = new List<Transform>();
		bucketFalling = new List<Transform>();
	}

	public override void Init(int level, MiniGameAbstract.GameEndedDelegate OnGameEnded)
	{
		base.Init(level, OnGameEnded);

		actualRound = 0;
		clipsWon = 0f;

		graphicRaycasterGame = GetComponentInParent<UnityEngine.UI.GraphicRaycaster>();

		myRect = GetComponent<Transform>();

		StartNextRound();
	}

	public override void StartNextRound()
	{
		base.StartNextRound();

		// Each round scales frequency and gravity by roundMultiplier; for example, a frequency of
		// 1 becomes 1.25, giving one spawn every 0.8 seconds.
		fallingFreq += fallingFreq*roundMultiplier;
		gravity += gravity*roundMultiplier;
		timeLastFall = TOTAL_TIME;

		fallingSecs = 1f/fallingFreq;

		countdown.gameObject.SetActive(true);

		if (actualRound != 1)
		{
			StartGame();
		}

		// Expected number of drops this round, used as the denominator for the hit ratio; for
		// example, a frequency of 1.25 over 20 seconds gives 25.
		totalRound [actualRound - 1] =(int)(Mathf.Floor(fallingFreq * TOTAL_TIME));


		// The cursor stays hidden while playing and is shown again in OnGameEnd.
		Cursor.visible = false;
	}

	public override void OnRoundEnd()
	{
		int fallosnum = fallosRound[actualRound -1];
		int acieroresnum = aciertosRound[actualRound -1];
		// The integer division happens before the division by 20f; for example, 13 hits out of 25
		// gives 52, then 2.6, floored to 2, so each 20% step is worth one point up to 4.
		float percentage = (acieroresnum*100/totalRound[actualRound -1])/20f;
		percentage = Mathf.Clamp(Mathf.Floor(percentage),0,4);

		int valor = 0;
		// The level sets the multiplier: up to 25 gives 1, up to 50 gives 2, and anything higher
		// gives 3.
		if(Level<=25)
		{
			valor = 1;
		}else
		if(Level<=50)
		{
			valor = 2;
		}else
		if(Level<=75)
		{
			valor = 3;
		}else
		{
			valor = 3;
		}

		// For example, percentage 2 with multiplier 2 adds 6 clips; every round pays at least 2.
		clipsWon += (2 +1 * percentage * valor); 

		int ratioBad = 5;
		int ratioGood = 1;
		if(fallosnum == 0 ) 
		{
			if(actualRound == 1)
			{
				ratioGood = 2;
				ratioBad = 4;
			}
			if(actualRound == 2)
			{
				ratioGood = 3;
				ratioBad = 5;	
			}
			if(actualRound == 3)
			{
				ratioGood = 5;
				ratioBad = 5;
			}
		}else
		if(fallosnum == 1) 
		{
			if(actualRound == 1)
			{
				ratioGood = 2;
				ratioBad = 3;
			}
			if(actualRound == 2)
			{
				ratioGood = 2;
				ratioBad = 4;
			}
			if(actualRound == 3)
			{
				ratioGood = 4;
				ratioBad = 5;
			}
		}else
		if(fallosnum == 2) 
		{
			if(actualRound == 1)
			{
				ratioGood = 1;
				ratioBad = 3;
			}
			if(actualRound == 2)
			{
				ratioGood = 2;
				ratioBad = 3;
			}
			if(actualRound == 3)
			{
				ratioGood = 3;
				ratioBad = 4;
			}
		}else
		if(fallosnum == 3) 
		{
			if(actualRound == 1)
			{
				ratioGood = 1;
				ratioBad = 2;
			}
			if(actualRound == 2)
			{
				ratioGood = 1;
				ratioBad = 2;
			}
			if(actualRound == 3)
			{
				ratioGood = 2;
				ratioBad = 3;
			}
		}else
		if(fallosnum == 4) 
		{
			if(actualRound == 1)
			{
				ratioGood = 0;
				ratioBad = 1;
			}
			if(actualRound == 2)
			{
				ratioGood = 0;
				ratioBad = 1;
			}
			if(actualRound == 3)
			{
				ratioGood = 0;
				ratioBad = 1;
			}
		}
			

		// Only the integer part is paid; for example, 6.5 pays 6 and leaves 0.5 for the next
		// round.
		int clipsWon2 = (int)Mathf.Floor(clipsWon);
		clipsWon -= clipsWon2;

		AddClips(clipsWon2);
		if (actualRound >= rounds)
		{
			EndGame();
		}
		else
		{
			// Sends every item still in the air back to the pool, hidden and with y reset, before
			// the next round starts.
			foreach(Transform trans in bucketFalling)
			{
				trans.gameObject.SetActive(false);
				
				fallAux.y = 0;
				trans.localPosition = fallAux;
				bucketOff.Add(trans);
			}

			bucketFalling.Clear();
			StartNextRound();
		}

		

	}


	public override void OnGameEnd()
	{
        Cursor.visible = true;
    }

    public override void CountDownUpdate()
	{
		UpdateMouse();

		if (countdownTimer >= 1f) countdown.text = ""+(int)Mathf.Floor(countdownTimer);
		else countdown.text = LocaleManager.getLiteral("_go_minigame");
	}

	public override void CountDownEnd()
	{
		countdown.gameObject.SetActive(false);
	}

	public override void GameUpdate()
	{
		UpdateMouse();

		// Walks backwards so RemoveAt(i) does not skip the next element.
		for(int i = bucketFalling.Count -1; bucketFalling.Count > 0 && i >= 0; i--)
		{
			bool remove = false;

			Transform trans = bucketFalling[i];

			//Fall
			fallAux.y = trans.localPosition.y - gravity*Time.deltaTime;
			fallAux.x = trans.localPosition.x;
			trans.localPosition = fallAux;

			//Check if is out of range
			if(trans.localPosition.y - trans.localScale.y/2f <= -myRect.localScale.y/2f)
			{
				//Out my level return to bucket
				SoundManager.playSound("minigame_fall_clip_fallo");
				fallosRound[actualRound -1]++;
				
				// Four misses end the round early.
				if(fallosRound[actualRound -1] >= 4)
				{
					EndRound();
				}

				remove = true;
			}else
			{
				// Vertical catch window: the item's bottom must be within a sixth of the catcher's
				// height from a line a quarter of its height below its centre; the x test below
				// then requires the item to be inside the catcher's width.
				if(Mathf.Abs((trans.localPosition.y - trans.localScale.y/2f) - (goalRect.localPosition.y - goalRect.localScale.y/4)) < goalRect.localScale.y/6)
				{
					float xMaxPointer = goalRect.localPosition.x + goalRect.localScale.x/2;
					float xMinPointer = goalRect.localPosition.x - goalRect.localScale.x/2;

					if(trans.localPosition.x < xMaxPointer)
					{
						if(trans.localPosition.x > xMinPointer)
						{
                            SoundManager.playSound("minigame_fall_clip_ok");
                            aciertosRound[actualRound -1]++;
                            AddPoints(1);
							remove = true;
						}
					}
				}
			}

			if(remove)
			{
				//Back to bucket
				UpdatePoints();
				trans.gameObject.SetActive(false);

				fallAux.y = 0;
				trans.localPosition = fallAux;

				if(bucketFalling.Count > 0)
				{
					bucketFalling.RemoveAt(i);
					bucketOff.Add(trans);
				}

			}
		}

		//Check if we need to throw a new one
		if(timeLastFall - fallingSecs > GetTimeLeft())
		{
			MakeFall();
			timeLastFall = GetTimeLeft();
		}
	}

	private void MakeFall()
	{
		GameObject go; 

		// Reuses a pooled item when one exists; otherwise it creates a random prefab under
		// itemsParent.
		if(bucketOff.Count > 0)
		{
			go = (bucketOff[0].gameObject);
			bucketOff.RemoveAt(0);
		}else
		{
			go = GameObject.Instantiate(fallingPrefabs[UnityEngine.Random.Range(0, fallingPrefabs.Length)], Vector3.zero, Quaternion.identity);
			go.transform.SetParent(itemsParent, false);
		}

		int originRandom = UnityEngine.Random.Range(0, origins.Length);
		Transform fallTransform = go.GetComponent<Transform>();
		fallTransform.localPosition = origins[originRandom].localPosition;

		// The Contains guard keeps one list entry per item.
		if (!bucketFalling.Contains (fallTransform)) {
			bucketFalling.Add (fallTransform);
		}

		go.SetActive(true);

		// Each drop makes later drops faster and more frequent within the round.
		gravity += gravityIncrease;
		fallingFreq *= frequencyIncrease;
		fallingSecs = 1f/fallingFreq;
	}

	public override string GetPoints() 
	{ 
		return aciertosRound[actualRound -1] + "";
	}

	public override int GetFails()
	{
		return fallosRound[actualRound -1];
	}

	public override float GetPercentagePoints()
	{
		// Carried clip fraction plus this round's hit ratio, wrapped to 0–1.
		return (clipsWon/1 + (float)aciertosRound[actualRound -1]/totalRound[actualRound -1])%1;
	}

	public void UpdatePoints()
	{

	}

	public void UpdateMouse()
	{
		if (!initialized)
			return;
		
		// The first call only sets the sensitivity; after that, the catcher follows the horizontal
		// mouse delta.
		if (previousMousePosition >= -999998) 
		{
			pointerAux = goalRect.localPosition;
			pointerAux.x += (Input.mousePosition.x - previousMousePosition) * mouseWomanizer;
			goalRect.localPosition = pointerAux;

			// Keeps the catcher within ±0.6 local units.
			if (goalRect.localPosition.x > 0.6f) 
			{
				pointerAux.x = 0.6f;
				goalRect.localPosition = pointerAux;
			} else if (goalRect.localPosition.x < -0.6f) {
				pointerAux.x = -0.6f;
				goalRect.localPosition = pointerAux;
			}
		}
		else 
		{
			// A quarter of the screen width moves the catcher 1.2 units; for example, at 800
			// pixels wide, 1.2/200 gives 0.006 per pixel.
			mouseWomanizer = 1.2f/((float)Screen.width/4f);
		}
		previousMousePosition = Input.mousePosition.x;
	}
}
