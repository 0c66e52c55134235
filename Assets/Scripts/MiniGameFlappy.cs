/*
 * Runs a side-scroller that spawns clouds and pipes on separate timers at objectsStart, heading
 * toward objectsEnd. Finished objects come back through callbacks into pooled lists. The
 * countdown's end starts the player, and the game's end stops the player and every cloud and pipe
 * found in the scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MiniGameFlappy : MiniGameAbstract
{
	public float xMoveSpeed = 20;

	public float cloudFrequency = 1f;

	public float pipeFrequency = 1f;

	public Text countdown;

	public List<FlappyCloud> clouds;

	public List<FlappyPipe> pipes;

	public GameObject cloudPrefab;

	public GameObject pipePrefab;

	public FlappyPlayer scenePlayer;

	public Transform backMoveParent;

	public Transform gameParent;

	public Transform objectsStart;

	public Transform objectsEnd;

	public GameObject ground;

	public GameObject ceil;

	//-------PRIVATE------
	private float cloudTime;

	private float pipeTime;

	private Vector3 posAux = Vector3.zero;

	public void Start()
	{

	}

	public override void Init(int level, MiniGameAbstract.GameEndedDelegate OnGameEnded)
	{
		base.Init(level, OnGameEnded);

		// Replaces any inspector-assigned lists so the pools start empty each game.
		clouds = new List<FlappyCloud>();
		pipes = new List<FlappyPipe>();
	}

	public override void CountDownUpdate()
	{
		if (countdownTimer >= 1f) countdown.text = ""+(int)Mathf.Floor(countdownTimer);
		else countdown.text = LocaleManager.getLiteral("_go_minigame");
	}

	public override void CountDownEnd()
	{
		countdown.gameObject.SetActive(false);

		scenePlayer.StartGame();

	}

	public override void GameUpdate()
	{
		// Spawns a cloud once cloudFrequency seconds have passed since the last one, measured by
		// Time.timeSinceLevelLoad.
		if(cloudTime + cloudFrequency < Time.timeSinceLevelLoad)
		{
			FlappyCloud cloud;

			if(clouds.Count > 0)
			{
				cloud = clouds[0];
				clouds.RemoveAt(0);
			}else
			{
				GameObject go = GameObject.Instantiate(cloudPrefab, Vector3.zero, Quaternion.identity);
				go.transform.SetParent(backMoveParent, false);
				cloud = go.GetComponent<FlappyCloud>();
			}

			//Init cloud (posIni, posEnd)
			float high = ceil.transform.localPosition.y - ground.transform.localPosition.y;
			// Cloud height is random between 30% and 90% of the ceiling-to-ground span below the
			// ceiling; for example, with ceiling 100 and ground -100, y falls between 40 and -80.
			posAux.y = UnityEngine.Random.Range(ceil.transform.localPosition.y - high*0.3f, ceil.transform.localPosition.y - high*0.9f);
			posAux.x = objectsStart.localPosition.x;
			// The callback lets the cloud return itself to the pool.
			cloud.Init(posAux, objectsEnd.localPosition.x, CloudBackToBucket);

			cloudTime = Time.timeSinceLevelLoad;
		}

		if(pipeTime + pipeFrequency < Time.timeSinceLevelLoad)
		{
			FlappyPipe pipe;
			
			if(pipes.Count > 0)
			{
				pipe = pipes[0];
				pipes.RemoveAt(0);
			}else
			{
				GameObject go = GameObject.Instantiate(pipePrefab, Vector3.zero, Quaternion.identity);
				go.transform.SetParent(gameParent, false);
				pipe = go.GetComponent<FlappyPipe>();
			}

			//Init pipe (posIni, posEnd)
			posAux.y = pipe.transform.localPosition.y;
			posAux.x = objectsStart.localPosition.x;
			pipe.Init(posAux, objectsEnd.localPosition.x, PipeBackToBucket);
			
			pipeTime = Time.timeSinceLevelLoad;
		}
	}

	public void CloudBackToBucket(FlappyCloud cloud)
	{
		clouds.Add(cloud);
	}

	public void PipeBackToBucket(FlappyPipe pipe)
	{
		pipes.Add(pipe);
	}

	public override void OnGameEnd()
	{
		base.OnGameEnd();

		scenePlayer.EndGame();

		//Stop all
		FlappyCloud[] clouds = FindObjectsOfType<FlappyCloud>();
		foreach(FlappyCloud cloud in clouds)
		{
			cloud.Stop();
		}

		//Stop all
		FlappyPipe[] pipes = FindObjectsOfType<FlappyPipe>();
		foreach(FlappyPipe pipe in pipes)
		{
			pipe.Stop();
		}
	}
}
