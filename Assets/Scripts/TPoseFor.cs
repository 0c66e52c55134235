/*
 * Runs a photocall spot. Clicking it offers a pose entry that queues a pose order for the first
 * player. Each frame it counts posing characters and drives a camera-flash effect and sound, with
 * a flash speed that follows the total subscriber count when the local player poses. A linked
 * security character can be animated to stop or to let the player through, and letting the player
 * through turns off the spot's collider.
 */
using System.Collections.Generic;
using UnityEngine;

public class TPoseFor : TActionObject
{
	[Header("TPoseForCameras")]
	public GameObject goFXCameraFlash;
	public Animator animatorCameraFlash;
	/// <summary>
	/// Optional; the security trigger methods do nothing without it.
	/// </summary>
	public PlayerStateManager associatedSecurity;
	public Collider theCollider;
	public PlayerSoundManager sound;
	/// <summary>
	/// Set once security lets the player pass.
	/// </summary>
	public bool userPosed = false;
	/// <summary>
	/// Number of friends and players posing at the last Update, read through GetCurrentPosingCount.
	/// </summary>
	private int countPosing = 0;

	private List<UICircularMenu.MenuData> items;

	public override void Start ()
	{
		base.Start ();
        // The list is created in Start, so ClickedObject relies on Start having run.
        items = new List<UICircularMenu.MenuData>();
    }

	public override void ClickedObject (Vector3 world)
	{
        if (!Engine.Get().IsSelectedYoutuberInteractable())
        {
            return;
        }
        base.ClickedObject(world);
		items.Clear();
		items.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_pose_photocall"), 0));
		UISpawner.CreateMenu(world, items.ToArray(), OnActionClicked, this);
    }

	private void OnActionClicked(int index)
	{
		NotClickedObject ();
		if (index == 0)
		{
			Game.instance.player[0].EnqueueAction( new OrderQueue(EOrderActions.OA_Pose, Game.instance.player[0], this ) );
		}
	}

	public override void Update ()
	{
		base.Update ();
		if (Game.instance == null)
			return;
		bool is_posing = false;
		bool local_player_posing = Game.instance.player[0].currentStateEnum == EPlayerStates.PS_Pose;
		int count_posing = 0;
		// Friends and players add to one total; null slots are skipped.
		for(int f = 0; f < Game.instance.friends.Count; ++f){
			if (Game.instance.friends[f] == null)
				continue;
			if (Game.instance.friends[f].currentStateEnum == EPlayerStates.PS_Pose){
				is_posing = true;
				count_posing++;
			}
		}
		for(int p = 0; p < Game.instance.player.Length; ++p){
			if (Game.instance.player[p] == null)
				continue;
			if (Game.instance.player[p].currentStateEnum == EPlayerStates.PS_Pose){
				is_posing = true;
				count_posing++;
			}
		}
		countPosing = count_posing;

		if (is_posing){
			// The flash object is toggled only on a change, and the animation and sound restart
			// only when the animator isn't already in the wanted state, so they don't restart
			// every frame.
			if (goFXCameraFlash.activeSelf == false){
				goFXCameraFlash.SetActive(true);
			}
			AnimatorStateInfo state = animatorCameraFlash.GetCurrentAnimatorStateInfo(0);
			if (local_player_posing){
				string animatorState;
				int subs = (int)ChannelDAO.total_subscribers;
				// Below 10,000 subscribers the flash is slow and below 100,000 it is med; anything
				// higher is high. For example, 50,000 subscribers plays med.
				if (subs < 10000){
					animatorState = "slow";
				} else if (subs < 100000){
					animatorState = "med";
				} else if (subs < 1000000){
					animatorState = "high";
				} else {
					animatorState = "high";
				}
				if (state.IsName(animatorState) == false)
				{
					animatorCameraFlash.Play(animatorState);
					sound.stopSound("photocall");
					sound.playSound("photocall");
				}
			} else {
				// When only other characters pose, the medium flash is used.
				string animatorState = "med";
				if (state.IsName(animatorState) == false)
				{
					animatorCameraFlash.Play(animatorState);
					sound.stopSound("photocall");
					sound.playSound("photocall");
				}
			}

		} else {
			if (goFXCameraFlash.activeSelf){
				goFXCameraFlash.SetActive(false);
				sound.stopSound("photocall");
				sound.stopSound("photocall");
			}

		}
	}

	public int GetCurrentPosingCount(){
		return countPosing;
	}

	public void TriggerSecurityStop()
	{
		if (associatedSecurity == null)
		{
			return;
		}
		associatedSecurity.AnimatorSetTrigger ("security_stop");
	}

	public void TriggerSecurityPass()
	{
		if (associatedSecurity == null)
		{
			return;
		}
		// Marks the pose as done and disables the collider before the pass animation. Without
		// security nothing changes, userPosed included.
		userPosed = true;
		theCollider.enabled = false;
		associatedSecurity.AnimatorSetTrigger ("security_pass");
	}

	public void MakeSecurityTellWait()
	{
		// Plays the stop animation and then shows the _pose_full popup with the security face
		// image.
		TriggerSecurityStop ();
        UIController.instance.ShowGenericPopupHomo (LocaleManager.getLiteral ("_pose_full_title"), LocaleManager.getLiteral ("_pose_full_message"), AssetsLoader.images ["Other/segurata_face"].sprite, null, 8f);
	}
}
