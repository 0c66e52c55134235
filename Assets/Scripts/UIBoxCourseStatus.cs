/*
 * Shows a floating course-progress box above the first player found doing a course. The box hides
 * during loading or pause, when a popup or screen is open, and when that player is on a floor
 * above the active one. Update only re-checks popups, refreshes the bar and repositions the box
 * every half second. Show restarts the arrow animation and sets the name only when the box goes
 * from hidden to visible.
 */
using UnityEngine;
using UnityEngine.UI;
using DAO;

public class UIBoxCourseStatus : MonoBehaviour
{
	public Image bar;
	public Text nameText;
	public Canvas thisCanvas;
	public Animator animatorArrow;

	/// <summary>
	/// Time of the last half-second refresh, starting at 0, so the first refresh comes once
	/// Time.time passes 0.5.
	/// </summary>
	float lastPopupChecked;

	void Start()
	{
		thisCanvas.enabled = false;	
	}

	void Update()
	{
		if (Game.instance.loading || Engine.Get().game_paused)
		{
			Hide();
			return;
		}
		if (Engine.Get().youtuber == null)
		{
			return;
		}
		PlayerStateManager player = null;
		foreach (PlayerStateManager p in Game.instance.player)
		{
			if (p == null)
				continue;
			if (p.youtuber.action == YoutuberController.YoutuberAction.Coursing)
			{
				player = p;
				break;
			}
		}

		// Checked every frame outside the half-second throttle, so the box vanishes at once when
		// the coursing player is above the viewed floor.
		if (thisCanvas.enabled && player != null && player.currentFloor > Game.instance.currentActiveFloor && Game.instance.cameras.mainCamera.isActiveAndEnabled)
		{
			Hide();
			return;
		}

		if (Time.time - lastPopupChecked > 0.5f)
		{
			if (player == null || UIController.instance.IsThereSomePopupOrScreenVisible())
			{
				Hide();
			}
			else
			{
				if (player != null && player.currentFloor <= Game.instance.currentActiveFloor && Game.instance.cameras.mainCamera.isActiveAndEnabled)
				{
					Show(player.youtuberID);
				}
				Vector3 pos = Game.instance.cameras.mainCamera.WorldToScreenPoint(player.GetBipedbones().transform.position + Vector3.up * 1f);
				pos.x += 20;
				Vector3 worldPos;
				RectTransformUtility.ScreenPointToWorldPointInRectangle(transform.parent as RectTransform, new Vector2(pos.x, pos.y), UISpawner.camera, out worldPos);
				(transform as RectTransform).anchoredPosition3D = transform.parent.InverseTransformPoint(worldPos);												
			}
			lastPopupChecked = Time.time;
		}				
	}
	
	void Show(int yid)
	{
		float p = Engine.Get().courses.GetActualProgress(yid);
		bar.fillAmount = p;
		if (!thisCanvas.enabled)
		{
			nameText.text = Engine.Get().courses.GetLocalizedName(yid);						
			thisCanvas.enabled = true;
			animatorArrow.Play("AvatarSlideArrowUp2", 0, 0f);
		}
	}
	
	void Hide()
	{
		if (thisCanvas.enabled)
			thisCanvas.enabled = false;
	}
}
