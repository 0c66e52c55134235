/*
 * Shows a relationship box beside the first player while they interact with a friend, either face
 * to face or in a computer chat. It shows the friend's name, the progress to the next level, an up
 * or down arrow for the latest change and a relation icon. CheckData runs every frame: it
 * repositions the box, refreshes it while an interaction lasts, and uses a two-second Dismiss
 * timer to keep the box up briefly afterwards. A sales target disables the whole object instead.
 */
using UnityEngine;
using UnityEngine.UI;
using DAOData;

public class UIBoxRelacioStatus : MonoBehaviour {

	private YoutuberController youtuber;
	private DAO.Friend_data friendInteracting = null;
	public Image bar = null;
	public Text nameText = null;
	public Text hoverText = null;
	public GameObject [] iconsRelacions;

	public HoverRelations hoverRelations;
	public GameObject content;
	public GameObject detail;

	public Animator animatorArrow;
	/// <summary>
	/// True while the Dismiss timer is pending; while set, CheckData leaves content and detail as
	/// they are instead of hiding them first.
	/// </summary>
	private bool isDissmissing;
	private bool isArrowStarted;
	private bool isArrowPositive;

	/// <summary>
	/// Friend level from the previous refresh; 0 means there is no earlier reading, so no arrow
	/// plays on the first one.
	/// </summary>
	private float lastRelationValue;


	void Update () {
		CheckData ();
	}

	void startAnimArrows(bool arrowPositive)
	{
		// Replays the arrow clip only on the first call or when the direction flips, so the
		// animation isn't restarted every frame.
		if (!isArrowStarted || isArrowPositive != arrowPositive)
		{
			string nameAnimation = "AvatarSlideArrowUp2";
			if (!arrowPositive)
				nameAnimation = "AvatarSlideArrowDown2";
			animatorArrow.Play(nameAnimation, 0, 0f);
			isArrowStarted = true;
			isArrowPositive = arrowPositive;
		}
	}

	public void CheckData(){
		if (Game.instance.loading) return;
			youtuber = Game.instance.player [0].youtuber;
		// While an interaction lasts, each frame cancels and re-arms Dismiss; once it stops, the
		// box stays visible until Dismiss fires 2 seconds later, and the next frame hides it.
		if (!isDissmissing) {
			content.SetActive (false);
			detail.SetActive (false);
		}
		// Anchors the box to a point 1 unit above the player's bones, projected to the screen and
		// mapped into the parent rect, then shifted 70 units right.
		Vector3 pos = Game.instance.cameras.mainCamera.WorldToScreenPoint(Game.instance.player[0].GetBipedbones().transform.position + Vector3.up * 1f);
		Vector3 worldPos;

		RectTransformUtility.ScreenPointToWorldPointInRectangle (transform.parent as RectTransform, new Vector2 (pos.x, pos.y), UISpawner.camera, out worldPos);
		(transform as RectTransform).anchoredPosition3D = transform.parent.InverseTransformPoint (worldPos) + Vector3.right * 70;

		if (Game.instance.player [0].currentState != null) {
			if( Game.instance.player [0].currentState is BasePlayerInteractionState || (Game.instance.player [0].currentState is PlayerComputerUseState && youtuber.action == (YoutuberController.YoutuberAction.ChatingFriend))){
				if (Game.instance.player [0].currentState is BasePlayerInteractionState) {
					if (youtuber.currentFriendInteraction != null) {
						if (friendInteracting == null || friendInteracting != youtuber.currentFriendInteraction) {
							friendInteracting = youtuber.currentFriendInteraction;
							nameText.text = FriendData.GetName (friendInteracting);
						}
						if (Game.instance.player [0].currentOrderQueue != null && Game.instance.player [0].currentOrderQueue.targetPlayer.sellsStuff) {
							// Deactivating stops Update, and OnDisable then cancels any pending
							// Dismiss.
							this.gameObject.SetActive (false);
							return;
						} else {
							this.CancelInvoke ("Dismiss");
							isDissmissing = false;
							if (lastRelationValue != 0)
							{
								if (youtuber.currentFriendInteraction.Level >= lastRelationValue)
									startAnimArrows(true);
								else
									startAnimArrows(false);
							}
							// Fill and label are level over the next-level threshold: level 45.6
							// with threshold 60 gives fill 0.76 and the text "45 / 60 76%".
							this.bar.fillAmount = youtuber.currentFriendInteraction.Level / FriendData.GetNextLevel (youtuber.currentFriendInteraction);
							this.hoverText.text = ((int)youtuber.currentFriendInteraction.Level) + " / " + ((int)FriendData.GetNextLevel (youtuber.currentFriendInteraction)).ToString ();
							this.hoverText.text = this.hoverText.text + " " + (int)((youtuber.currentFriendInteraction.Level / FriendData.GetNextLevel (youtuber.currentFriendInteraction)) * 100) + "%";
							lastRelationValue = youtuber.currentFriendInteraction.Level;
							content.SetActive (true);
							detail.SetActive (true);
						}
					}
				} else if ((Game.instance.player[0].currentState is PlayerComputerUseState && youtuber.action == (YoutuberController.YoutuberAction.ChatingFriend))) {
					// The chat branch also needs the queued order to be a friend chat.
					if (youtuber.GetFriendChat () != null && Game.instance.player[0].currentOrderQueue != null && Game.instance.player[0].currentOrderQueue.order == EOrderActions.OA_ChatWithFriend) {
						if (friendInteracting == null || friendInteracting != youtuber.GetFriendChat ()) {
							Debug.Log ("BoxRelacio. 4");
							friendInteracting = youtuber.GetFriendChat ();
							nameText.text = FriendData.GetName (friendInteracting);
						}
						this.CancelInvoke ("Dismiss");
						isDissmissing = false;
						this.bar.fillAmount = youtuber.GetFriendChat ().Level / FriendData.GetNextLevel (youtuber.GetFriendChat ());
						this.hoverText.text = ((int)youtuber.GetFriendChat ().Level) + " / " + ((int)FriendData.GetNextLevel (youtuber.GetFriendChat ())).ToString ();
						this.hoverText.text = this.hoverText.text + " " + (int)((youtuber.GetFriendChat ().Level / FriendData.GetNextLevel (youtuber.GetFriendChat ())) * 100) + "%";
						
						content.SetActive (true);
						detail.SetActive (true);
						if (lastRelationValue != 0)
						{
							if (youtuber.GetFriendChat().Level >= lastRelationValue)
								startAnimArrows(true);
							else
								startAnimArrows(false);
						}
						lastRelationValue = youtuber.GetFriendChat().Level;

					}
				}

				// Icons are indexed by the relation value; they are cleared and the matching one
				// shown only when it isn't already active, which avoids redoing this every frame.
				if (friendInteracting != null && ((int)friendInteracting.Relation < iconsRelacions.Length) && (!iconsRelacions [((int)friendInteracting.Relation)].activeSelf)) {

					foreach (GameObject go in iconsRelacions)
						go.SetActive (false);

					this.iconsRelacions [((int)friendInteracting.Relation)].SetActive (true);
					this.hoverRelations.relationYoutuber = ((int)friendInteracting.Relation);

				} else if (friendInteracting != null && (int)friendInteracting.Relation == (int)FriendData.EFriendRelation.Married) {
					foreach (GameObject go in iconsRelacions)
						go.SetActive (false);

					this.iconsRelacions [((int)FriendData.EFriendRelation.Engaged)].SetActive (true);
					this.hoverRelations.relationYoutuber = ((int)friendInteracting.Relation);

				}
			}
		}

		// Runs whether or not an interaction was found, so the two-second countdown starts
		// whenever nothing cancels it.
		if (!isDissmissing) {
			isDissmissing = true;
			Invoke ("Dismiss", 2f);
		}
	}

	void OnDisable(){
		this.CancelInvoke ("Dismiss");
	}

	public void Dismiss(){
		isDissmissing = false;
	}

}
