/*
 * Scrolls a cloud to the left at a random size and speed. Once it is past a given x, it hides
 * itself and hands itself back through the callback. Nothing moves until Init has run, because
 * Init sets myTransform and turns on moving.
 */
using UnityEngine;

public class FlappyCloud : MonoBehaviour 
{
	public delegate void OnCloudDeadCallback(FlappyCloud cloud);
	
	private Transform myTransform;
	private SpriteRenderer renderer;
	
	private OnCloudDeadCallback callback;
	
	private float timeCount = 0;

	private bool moving = false;

	private float endXposition;
	private float baseSpeed = 0;

	public void Init(Vector3 positionStart, float xEnd, OnCloudDeadCallback _cb)
	{		
		myTransform = transform;
		this.callback = _cb;
		renderer = gameObject.GetComponent<SpriteRenderer>();		
		endXposition = xEnd;

		myTransform.localPosition = positionStart;
		// The same random value scales all three axes, so a cloud is 0.2 to 0.8 of full size and
		// never stretched.
		float rnd = Random.Range(0.2f, 0.8f);
		myTransform.localScale = new Vector3(rnd, rnd, rnd);
		baseSpeed = Random.Range(0.2f, 0.6f);
	
		gameObject.SetActive (true);
		moving = true;
	}
	
	void Update () 
	{
		if(!moving)
			return;
		
		myTransform.Translate(- (baseSpeed) * Time.deltaTime, 0, 0, Space.Self);

		// The x test runs at most every half second, so a cloud can drift up to half a second's
		// travel past endXposition before it is hidden.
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
}
