/*
 * Loads the data a dressing-room avatar needs in a coroutine, reporting progress to the loading
 * screen, and then lets the player spin the character by dragging. Awake creates an empty
 * AvatarData. cLoad preloads combination data and UI images and customizes that avatar before
 * setting loaded. Apply and Update do nothing until loaded is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class CharacterCreation : MonoBehaviour {
	public bool loaded = false;

	public AssetsLoader assets;
	public AvatarData avatar;
	public PlayerCustomizer customizer;

	public YoutuberDAO.Perks selectedPerks;

	private Camera mainCamera;

    private bool isHoldingIn;

	void Awake(){
		UILoading.instance.SetPercent(0.3f);
		mainCamera = Camera.main;

		selectedPerks = YoutuberDAO.Perks.Undefined;
		avatar = new AvatarData ();
	}

	private IEnumerator cLoad(){
		UILoading.instance.SetPercent (0.2f);
		// Each step is awaited in sequence, so customization starts only once both preloads have
		// finished.
		yield return StartCoroutine (AvatarCombination.instance.cPreLoadData ());

		UILoading.instance.SetPercent (0.5f);
		yield return StartCoroutine (AssetsLoader.Instance.cLoadUIImages ());

		UILoading.instance.SetPercent (0.8f);
		yield return StartCoroutine (customizer.cCustomize (avatar));

		UILoading.instance.SetPercent (0.9f);

		Animator anim = null;
		int numA = customizer.animatorsBasic.Count;
		for (int i = 0; i < numA; i++) {
			anim = customizer.animatorsBasic [i];
			
			if (anim == null)
				continue;

			// Plays from layer 0 at normalized time 0, restarting the idle pose on each basic
			// animator; null entries are skipped.
			anim.Play ("anim_dressing_idle", 0, 0);

			// 0.1f * i is a float, so nothing is truncated; with four animators the bar shows 0.9,
			// 0.925, 0.95, 0.975, then 1 below.
			float percent = 0.9f+0.1f * i / numA;
			UILoading.instance.SetPercent (percent);
		}

		yield return null;

		UILoading.instance.SetPercent (1f);
		loaded = true;
	}
		
	public void Apply(PlayerCustomizer.Callback_OnFinishedCustomize _Callback){
		// Calls made before loading finishes are dropped silently, and the callback never runs.
		if(!loaded)
			return;
		
		customizer.Customize (avatar, _Callback);
	}

	void Start(){
		StartCoroutine (cLoad ());
	}

	void Update(){
		if (mainCamera == null || !loaded)
			return;

		Ray mouseRay = mainCamera.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit = new RaycastHit();

		// A hold begins only when a mouse button is down while the cursor is over the collider
		// named Player; once begun, it continues while either button stays pressed, even off the
		// character.
		if(Physics.Raycast (mouseRay, out hit)) {
			if (hit.collider.name == "Player") {
				if (Input.GetMouseButton (0) || Input.GetMouseButton (1)) {
					isHoldingIn = true;
				}
			}
		}

		if (!Input.GetMouseButton (0) && !Input.GetMouseButton (1)) {
			isHoldingIn = false;
		}

		if (isHoldingIn) {
			// Rotates 90 degrees about Y per unit of horizontal mouse axis this frame.
			transform.Rotate (0, 90 * Input.GetAxis ("Mouse X"), 0);
		}
	}
	}
