/*
 * Controls the flapping player. Space pushes the body up, and physics carries it while x stays
 * pinned to the start column and the body tilts with vertical speed. Any collision ends the
 * minigame. StartGame and EndGame switch the rigidbody between simulated and kinematic.
 */
using UnityEngine;

public class FlappyPlayer : MonoBehaviour 
{
	private Rigidbody2D rigid;
	private Transform myTransform;

	public float JumpForce = 100;

	public Vector3 startPosition;

	private Vector3 posAux;

	// Use this for initialization
	void Start ()
	{
		rigid = GetComponent<Rigidbody2D>();
		myTransform = transform;
		// Whatever the public field held is replaced by the position at start.
		startPosition = myTransform.localPosition;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Space)){
			AddForceUp();
		}
	}

	void FixedUpdate()
	{
		// Collisions can push the body sideways, so x is snapped back each physics step and only y
		// is kept.
		if(myTransform.localPosition.x != startPosition.x){
			posAux.x = startPosition.x;
			posAux.y = myTransform.localPosition.y;
			myTransform.localPosition = posAux;
		}
		
		// Map the vertical speed from -3..3 to -45..45 degrees
		float height = Mathf.Clamp (rigid.velocity.y, -3, 3);
		// For example, a vertical speed of 1.5 gives 22.5 degrees. Speeds beyond ±3 stay at ±45.
		float rot = (height / 3) * 45;
		
		// Set the rotation
		myTransform.rotation = Quaternion.Euler(0, 0, rot);
	}

	public void StartGame()
	{		
		rigid.isKinematic = false;
	}

	public void EndGame()
	{
		rigid.isKinematic = true;
	}

	public void AddForceUp()
	{
		rigid.AddForce(Vector3.up*JumpForce);
	}

	void OnCollisionEnter2D(Collision2D coll) {
		UIVideoMiniGame.GetActualGame().EndGame();
	}
}
