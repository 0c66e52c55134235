/*
 * Shows one collaborator slot as a button with an avatar and two status badges. Init binds a
 * YoutuberController, or none, which shows the empty avatar, and then shows the slot. Update
 * re-runs UpdateAlerts about once per second while the game is loaded. UpdateAlerts turns on the
 * video-ended badge for a Pending video and the working badge for Recording or Editing. Clicking
 * moves the main camera toward that youtuber's player and switches to the floor that player is on.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIGameCollaboratorButton : MonoBehaviour {
	public Button button;
	public Image avatar;
	public Sprite emptyAvatar;
	public GameObject workingbox;
	public GameObject videoEndedbox;

    YoutuberController youtuber;
    UIUserInfo parent;
    /// <summary>
    /// Seconds until the next alert refresh. It starts at 1, so Update's first refresh comes about
    /// a second after loading.
    /// </summary>
    float timeCount = 1.0f;

    public void Init(YoutuberController _youtuber, UIUserInfo _parent)
    {
        youtuber = _youtuber;
        parent = _parent;

        if(youtuber != null)
        {
            
            // The photo arrives through a callback, so the avatar keeps its previous sprite until
            // the callback runs.
            Game.instance.youtubeGen.GetPhoto(youtuber, delegate(Sprite photo, UnityEngine.Object data)
            {
                avatar.sprite = photo;
            });
        }
        else
        {
            avatar.sprite = emptyAvatar;
        }
        UpdateAlerts();
        gameObject.SetActive(true);

    }

	public void Update(){
		if (Game.instance.loaded) {
			if(timeCount < 0){
				UpdateAlerts();
				timeCount = 1.0f;
			} else {
				timeCount -= Time.deltaTime;
			}
		}
	}
    public bool IsActive()
    {
        return youtuber != null;
    }
    public void OnSelectButton()
    {
        if (youtuber != null)
        {
            PlayerStateManager _player = Game.instance.GetPlayerInSceneWithId(youtuber.GetID());
            if (_player != null && Game.instance.cameras.GetActiveCamera() == Game.instance.cameras.mainCamera)
            {
                // Zeroing y keeps the 0.5 offset horizontal. The new center is half a unit past
                // the player along the camera's view direction.
                var look = Game.instance.cameras.mainCamera.transform.forward;
                look.y = 0;
                Game.instance.cameras.mainCamera.GetComponent<CameraMove>().MoveTowardsNewCenter(_player.transform.position +
                                                                                                  (look.normalized) * 0.5f, 0, true);
                Game.instance.SetCurrentFloor(_player.currentFloor);
            }
        }
    }
	public void Select(){
        button.interactable = true;
	}

    public void UpdateSelectState(int otherId){
        if (otherId != youtuber.GetID())
        {
            button.interactable = true;
        } else {
            button.interactable = true;
        }
        // Whatever the id comparison set, the button ends up disabled when no player exists for
        // this youtuber.
        if(Game.instance.GetPlayerFromId(youtuber.GetID()) == null){
            button.interactable = false;
            
        }
	}
	public void UpdateAlerts(){
		if (!Game.instance.loaded) {
			return;
		}
        if (youtuber == null)
        {
            return;
        }

		VideoMaker _videoMaker = Engine.Get().GetCurrentWorkingVideo(youtuber.GetID());
		// Both badges are cleared first. That way at most one badge shows, and a missing video or
		// any other status leaves both off.
		if (workingbox.activeSelf) {
			workingbox.SetActive(false);
		}
		if (videoEndedbox.activeSelf) {
			videoEndedbox.SetActive(false);
		}
		if (_videoMaker != null) {
            if (_videoMaker.status == VideoMaker.EState.Pending)
            {
                videoEndedbox.SetActive(true);
            } else if(_videoMaker.status == VideoMaker.EState.Recording || _videoMaker.status == VideoMaker.EState.Editing)
            {
                workingbox.SetActive(true);
            }
		}
	}
}
