/*
 * Plays the intro movie with vsync off at 60 fps. It lets the player skip with Escape, Space or a
 * mouse click, or answer a skip popup. When the movie ends or is skipped, OnAnimationFinished
 * restores vsync, stops the music, removes the canvas and loads character creation.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroCinematicController : MonoBehaviour {

	public Camera cam;
	public Canvas canvas;
	public Sprite spriteSkip;
	
	public RawImage			videoImage;
	public UIGenericPopupBi	popbi;

	private UIGenericPopup.Data data;

	/// <summary>
	/// Saved in Start and written back in OnAnimationFinished.
	/// </summary>
	private int vsyncold;
	
	public void OnAnimationFinished()
	{
		QualitySettings.vSyncCount = vsyncold;
	
		SoundManager.stopMusic();
		this.cam.enabled = false;
		Destroy (canvas.gameObject);
		Loader.LoadScene("characterCreation");
	}

	// Use this for initialization
	void Start ()
	{
		UILoading.instance.SetPercent(1f);

		// With no movie texture, character creation loads at once, and the rest of Start is
		// skipped.
		if (this.videoImage.mainTexture == null){
			this.OnAnimationFinished ();
			return;
		}
		
		vsyncold = QualitySettings.vSyncCount;
		Application.targetFrameRate = 60;
		QualitySettings.vSyncCount = 0;

		// The popup's result is routed to SkippedClicked.
		data = new UIGenericPopup.Data(LocaleManager.getLiteral("_skipintro_title"), LocaleManager.getLiteral("_skipintro_des"), UIGenericPopup.EType.BI, spriteSkip, new UIGenericPopup.delegate_Result(SkippedClicked), -1);
		
		UILoading.instance.HideLoading();

		SoundManager.setCurrentMusic("intro_cinematic");

		(this.videoImage.mainTexture as MovieTexture).Play();
	}

	void SkippedClicked(bool ok){
		if(ok){
			this.OnAnimationFinished();
			return;
		}
		// Declining the skip hides the popup's parent, and the movie keeps playing.
		popbi.transform.parent.gameObject.SetActive(false);
	}

	// Update is called once per frame
	void Update ()
	{
		if (this.canvas == null || !this.canvas.gameObject) {
			return;
		}
	
		if((Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.Space) || Input.GetMouseButtonUp(0))){
			// Input finishes the intro only while the popup is not shown in the hierarchy.
			if(this.popbi != null && this.popbi.gameObject && !this.popbi.gameObject.activeInHierarchy){
				this.OnAnimationFinished();
				return;
			}
		}
	}
}
