/*
 * Pops up a notification box for the notification type chosen in the Inspector. Update polls the
 * engine's notification store about once per second. It polls only when the mobile screen is
 * closed and the animator is idle in its Disabled state. A message whose text differs from the
 * shown one fills the box and fires the "in" trigger. Tutorial events switch polling off until the
 * store tutorial is completed or the AbreTienda objective completes. Clicking opens the matching
 * mobile screen or the weekly expenses popup, then plays "Out".
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameNotification : MonoBehaviour {

	public SystemNotifications.NotificationType ListeningTo;
	public Animator animBox;
	public Text textMessage;
	public Text textDate;
	public Image imageMessage;
	/// <summary>
	/// Level time of the last poll. Because of -1, the first poll can run as soon as level time
	/// passes zero.
	/// </summary>
	float timecount = -1;
    /// <summary>
    /// Starts true, so notifications run if no tutorial load event turns them off.
    /// </summary>
    private bool systemActive = true;
    
    void Start(){
	}

    void OnEnable(){
        TutorialManager.OnTutorialLoaded += OnTutorialReady;
		TutorialManager.OnTutorialChange += OnTutorialChange;
    }

    void OnDisable()
    {
        TutorialManager.OnTutorialLoaded -= OnTutorialReady;
		TutorialManager.OnTutorialChange -= OnTutorialChange;
    }

    void OnTutorialReady()
    {
		if (!Game.instance.GetEngine().tutorial.IsCompleted<TutorialStateTienda>()) {
			systemActive = false;
		}
    }

	void OnTutorialChange(TutorialState.EObjective objCompleted)
	{
		if (Game.instance.GetEngine().tutorial.IsCompleted<TutorialStateTienda>() || objCompleted == TutorialState.EObjective.AbreTienda) {
			systemActive = true;
		}
	}

	public void OnNotificationClicked(){
		if (ListeningTo == SystemNotifications.NotificationType.News) {
			Game.instance.player[0].SetMobileScreen(UIMobileDevice.ScreenType.Notifications);
			// The target mobile screen is set before the first player is given the order to open
			// the mobile.
			Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Mobile,Game.instance.player[0]));
			animBox.Play("Out");
		} else if (ListeningTo == SystemNotifications.NotificationType.Agenda) {
			Game.instance.player[0].SetMobileScreen(UIMobileDevice.ScreenType.Agenda);
			Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Mobile,Game.instance.player[0]));
			animBox.Play ("Out");
		}
        else if (ListeningTo == SystemNotifications.NotificationType.Money)
        {
            UIController.instance.ShowScreen(UIController.EPopup.WeeklyExpenses);
            animBox.Play("Out");
        }
	}
	
	void Update () {
		if (Game.instance.loading) {
			return;
		}

        if (systemActive)
        {
		    if(timecount + 1 < Time.timeSinceLevelLoad){
				if(!UIController.instance.isMobileActive()){
					AnimatorStateInfo objstate = animBox.GetCurrentAnimatorStateInfo(0);
					if (objstate.IsName("Disabled") && !animBox.IsInTransition(0)) {
						SystemNotification message = Game.instance.GetEngine().notifications.getMessage(ListeningTo);
						// Comparing with the displayed text keeps the same message from replaying
						// on every poll.
						if(message != null && message.text != textMessage.text){
							if(imageMessage != null){
								imageMessage.sprite = message.img;
							}
							textMessage.text = message.text;
							if(textDate != null){
								textDate.text = LocaleManager.getLiteral("today");
								// A resting value of 1 or more replaces "today" with an "in N
								// days" label.
								if(message.resting >= 1){
									textDate.text = LocaleManager.getLiteral("in_days_number", "n", LocaleManager.formatNumber(message.resting, 0));
								}
							}
							animBox.SetTrigger ("in");
						}
					}
					// The poll time only advances while the mobile screen is closed, so polling
					// resumes at once after it closes.
					timecount = Time.timeSinceLevelLoad;
				}
			}
        }
	}
}
