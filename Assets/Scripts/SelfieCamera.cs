/*
 * Drives a selfie view of the player. ActivateSelfie switches to this camera, hides the UI camera,
 * stops the player's animator and places the camera in front of the player's head. While the left
 * mouse button is held, Update orbits the camera around that pivot and turns the head bone to face
 * it. TakePhoto renders one 320x200 frame into a sprite, closes the selfie and passes the sprite
 * to the phone popup.
 */
using UnityEngine;
using System.Collections;

public class SelfieCamera : MonoBehaviour {

	/// <summary>
	/// Degrees per second for each unit of mouse axis, scaled by Time.deltaTime.
	/// </summary>
	const float rotateSensitivity = 1000f;

	const float max_angle_X = 0.0f;
	/// <summary>
	/// Largest elevation, in degrees, the camera may reach above or below the horizontal plane
	/// through the pivot.
	/// </summary>
	const float max_angle_Y = 10f;

	Camera cam;
	Transform head;

	public Sprite photo;
	Vector3 pivotPoint;

	Texture2D myTexture2D;

	// Use this for initialization
	void Start () {
		cam=this.GetComponent<Camera>();
		head = null;
	}

	// Update is called once per frame
	void Update () {
		if(Game.instance.loading)
		{
			return;
		}

		// The head bone is looked up lazily, once the first player exists.
		if (head == null && Game.instance != null && Game.instance.player.Length>0) {
			head = Game.instance.player[0].customizer.smc.root.GetComponent<BipedBones>().headBone;
		}


		if (Input.GetMouseButton (0)) {
			float x = -Input.GetAxis ("Mouse X");
			float y = Input.GetAxis ("Mouse Y");

			transform.RotateAround (pivotPoint, Vector3.up, x * rotateSensitivity * Time.deltaTime);
			// The horizontal turn is about world up, and the vertical turn is about the camera's
			// own right axis.
			transform.RotateAround (pivotPoint, transform.right, y * rotateSensitivity * Time.deltaTime);

			Vector3 appliedResultAngle = Vector3.ProjectOnPlane(transform.position - pivotPoint, Vector3.up);
			if (Vector3.Angle (appliedResultAngle, Game.instance.player[0].transform.forward) > max_angle_X) {
				transform.RotateAround (pivotPoint, Vector3.up, -x * rotateSensitivity * Time.deltaTime);
			}

			// Compares the offset from the pivot with its flat projection; above 10 degrees of
			// elevation, this frame's vertical step is undone.
			if (Vector3.Angle (appliedResultAngle, transform.position-pivotPoint) > max_angle_Y) {
				transform.RotateAround (pivotPoint, transform.right, -y * rotateSensitivity * Time.deltaTime);
			}

			if (head != null) {
				// Turns the head toward the camera, then applies a fixed local rotation on top of
				// LookAt.
				head.LookAt (transform, transform.up);
				Vector3 rotHead = head.localRotation.eulerAngles;
				head.Rotate (new Vector3 (0, -90, 270), Space.Self);
			}
		}
	}



	public void ActivateSelfie()
	{
		photo = null;
		Game.instance.cameras.SetCamera(this.gameObject.GetComponent<Camera>());
		UIController.instance.uiCamera.enabled = false;

		Vector3 position = Game.instance.player[0].gameObject.transform.position;



		pivotPoint = position;
		pivotPoint.y += 1.25f;
		// The camera starts 0.325 units in front of a point 1.25 units above the player's position
		// and looks back at that point.
		transform.position = pivotPoint+ Game.instance.player [0].gameObject.transform.forward * 0.325f;;
		transform.LookAt (pivotPoint);

		// The animator is off so that it does not override the head rotation set here and in
		// Update.
		Game.instance.player[0].root_animator_player.enabled = false;

		if (head != null) {
			// Once the head bone is known, the orbit pivot becomes the head itself.
			pivotPoint = head.position;
			head.LookAt (transform, transform.up);
			Vector3 rotHead = head.localRotation.eulerAngles;
			head.Rotate (new Vector3 (0, -90, 270), Space.Self);
		}
	}

	public void DeactivateSelfie()
	{
		UIController.instance.uiCamera.enabled = true;
		Game.instance.cameras.SetMainCamera();
		Game.instance.player[0].root_animator_player.enabled = true;
		// Closing the selfie completes the matching tutorial objective.
		Engine.Get().tutorial.CompleteObjective(TutorialState.EObjective.CierraSelfie);
	}

	IEnumerator cTakeSelfie () {
		myTexture2D = new Texture2D (320, 200, TextureFormat.ARGB32, true);
		myTexture2D.filterMode = FilterMode.Trilinear;
		RenderTexture rt = new RenderTexture (320, 200, 24);

		// Rendering and reading happen only after the current frame has finished.
		yield return new WaitForEndOfFrame ();

		cam.targetTexture = rt;
		cam.Render ();
		yield return null;
		// ReadPixels reads from the active render texture, so rt must be made active first.
		RenderTexture.active = rt;

		myTexture2D.ReadPixels (new Rect (0, 0, 320, 200), 0, 0);

		myTexture2D.Apply ();

		cam.targetTexture = null;
		RenderTexture.active = null;
		// The camera target and the active texture are cleared before rt is destroyed.
		DestroyImmediate (rt);

		if (myTexture2D != null) {
				
			photo = Sprite.Create (myTexture2D, new Rect (0, 0, myTexture2D.width, myTexture2D.height), new Vector2 (0.5f, 0.5f));

		}

		DeactivateSelfie ();

		UIMobileDevice mobilescreen = (UIMobileDevice)UIController.instance.popups [(int)UIController.Popups.IPhoneWallpapper];
		mobilescreen.PrepareNewMessage (LocaleManager.getLiteral ("_comment_selfie"), photo);
		yield return null;
	}

	public void TakePhoto()
	{
		StartCoroutine (cTakeSelfie ());
	}

	public bool IsActive()
	{
		return gameObject.activeSelf;
	}

}
