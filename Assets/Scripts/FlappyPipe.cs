/*
 * Moves a pipe to the left at baseSpeed. After passing endXposition it hides itself and calls back
 * with itself, checking at most every half second like the clouds. Each trigger contact scores one
 * point in the running minigame.
 */
using UnityEngine;

public class FlappyPipe : MonoBehaviour 
{
	public delegate void OnPipeDeadCallback(FlappyPipe pipe);

	private Transform myTransform;
	private SpriteRenderer renderer;

	private OnPipeDeadCallback callback;

	private float timeCount = 0;

	private bool moving = false;

	private float endXposition;
	public float baseSpeed = 1.0f;

	public void Init(Vector3 positionStart, float xEnd, OnPipeDeadCallback _cb)
	{		
		myTransform = transform;
		this.callback = _cb;
		renderer = gameObject.GetComponent<SpriteRenderer>();		
		endXposition = xEnd;

		// The caller's y is always replaced by a random height from -0.3 to 0.3. Only x and z of
		// positionStart are kept.
		positionStart.y = Random.Range(-0.3f, 0.3f);

		myTransform.localPosition = positionStart;

		gameObject.SetActive (true);
		moving = true;
	}

	void Update () 
	{
		if(!moving)
			return;

		myTransform.Translate(-baseSpeed * Time.deltaTime, 0, 0, Space.Self);

		if (timeCount+0.5f < Time.timeSinceLevelLoad) {
			if(myTransform.localPosition.x < this.endXposition){
				moving = false;
				gameObject.SetActive(false);
				if(callback != null){
					callback(this);
				}
			}
			timeCount = Time.timeSinceLevelLoad;
		}
	}

	public void Stop()
	{
		moving = false;
	}

	/// <summary>
	/// Every trigger entry, from any collider, adds one point to the game returned by
	/// UIVideoMiniGame.GetActualGame().
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		UIVideoMiniGame.GetActualGame().AddPoints(1);
	}
}
