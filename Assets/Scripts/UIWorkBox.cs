/*
 * One job entry in the work list. Init fills the labels once, and the accept button queues a job
 * order for the first player and closes all screens.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIWorkBox : MonoBehaviour {

	WorkData.Work work;
	bool initialized = false;

	public Text nombre;
	public Text reward;
	public Text time;
	public Text energy;
	public Image img;
	public Button buttonAccept;
	public Sprite[] works;

	public void Init(WorkData.Work w)
	{
		// Only the first Init call has effect, so later calls keep the first job.
		if(initialized)
		{
			return;
		}

		work = w;

		if(nombre != null)
		{
			nombre.text = LocaleManager.getLiteral(work.literal);
		}
		if(reward != null)
		{
			reward.text = LocaleManager.formatMoney(work.awardMoney);
		}
		if(energy != null)
		{
			energy.text = LocaleManager.formatNumber(work.awardEnergy, 0);
		}
		if(time != null)
		{
			time.text = LocaleManager.getLiteral("delivery_date", "hours", LocaleManager.formatNumber(work.time, 0));
		}
		if(img != null)
		{
			// The texture field is a 1-based index stored as text, so "1" picks works[0].
			img.sprite = works[int.Parse(w.texture) - 1];
		}

		// Energy is multiplied by ten before the job's energy change is added. For example, energy
		// 0.5 with awardEnergy -8 gives -3, so the button is disabled.
		if(Engine.Get().youtuber.energy * 10.0f + work.awardEnergy < 0.0f)
		{
			buttonAccept.interactable = false;
		}
		else
		{
			buttonAccept.interactable = true;
		}

		initialized = true;
	}

	public void ButtonAcceptJob()
	{
		OrderQueue order = new OrderQueue(EOrderActions.OA_Job, Game.instance.player[0], UIWork.lastSelectedDoor);
		order.jobData = new OrderQueue.JobData();
		// remaining is measured in days, so a 6-hour job gives 0.25.
		order.jobData.remaining = work.time / 24.0f;
		order.jobData.work = work;
		Game.instance.player[0].EnqueueAction(order);

		UIController.instance.HideAllScreens();
		Game.instance.GetEngine().tutorial.CancelPostTutorial(TutorialManager.PostTutorial.Trabajar);
	}
}
