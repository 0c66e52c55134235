/*
 * Announces a newly awarded card. Show triggers the card animation, fills the title and card box,
 * and opens the popup with a 5-second close countdown. The countdown runs as a coroutine that
 * stands still while the game is paused. When it ends with the popup still visible, it reports
 * true and closes the popup. Out plays the exit sound and deactivates the object at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DAO;

public class UIGenericPopupNewCard : UIGenericPopup {
    public Text textTitle;
    public UICardBox card;
    float timeToHide;
    public float exitTime = 5;

    public void Show(UIGenericPopup.Data _data) {
        
        var anim = GetComponent<Animator>();

        // The trigger is set only when the animator has been initialised.
        if (anim.isInitialized) {
            anim.SetTrigger("showcard");
        }

        textTitle.text = LocaleManager.getLiteral("_new_card_awarded") + "\n" + CardsDAO.GetCardName(_data.card.Id);
        card.Fill(_data.card, null, false, true);

        timeToHide = 5;

        In(null, _data.callbackResult);
    }

    public override void In(delegate_InFinished callback, delegate_Result _callbackResult) {
        base.In(callback, _callbackResult);
        // An earlier countdown is stopped so that reopening starts a fresh one. Starting the
        // coroutine by name is what lets StopCoroutine find it by name.
        StopCoroutine("cWaitAndClose");
        if (timeToHide > 0) {
            StartCoroutine("cWaitAndClose", timeToHide);
        }
    }

    public override void Out(delegate_OutFinished callback) {
        SoundManager.playSound("people_popup_exit");
        if ( exitTime > 0) {
            CancelInvoke("DelayedOut");
        }

        base.Out(callback);
        transform.gameObject.SetActive(false);
    }


    public void OnButtonOk(){
        if( callbackResult != null ){
			callbackResult( true);
		}

		Out(null);	
	}

	public void OnButtonCancel(){
		if( callbackResult != null ){
			callbackResult( false);
		}

		Out(null);	
	}


    void DelayedOut() {
        if (isVisible) {
            OnButtonCancel();
        }
    }

    IEnumerator cWaitAndClose(float seconds) {
        float t = seconds;
        // Paused frames leave t unchanged, and each unpaused frame subtracts deltaTime. A
        // countdown of 5 therefore ends after about five seconds of unpaused play.
        while (t >= 0) {
            if (Game.instance.GetEngine().game_paused) {
                yield return null;
            } else {
                t -= Time.deltaTime;
            }
            yield return null;
        }
        Debug.Log("v = " + isVisible+" "+t);
        if (isVisible) {
            if (callbackResult != null) callbackResult(true);
            Out(null);
        }
    }
}
