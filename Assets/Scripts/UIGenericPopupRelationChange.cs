/*
 * Shows a change in relation level with an NPC. The from and to markers are picked by index from
 * goFrom and goTo, an increase or decrease marker is shown, and the popup closes itself 5 seconds
 * after opening unless it is closed earlier.
 */
using UnityEngine;
using UnityEngine.UI;
using DAO;

public class UIGenericPopupRelationChange : UIGenericPopup {
    public Text labelNameNPC;
    public Image image;
    public Text textDes;
    public Animator animator;
    public GameObject[] goFrom;
    public GameObject[] goTo;
    public GameObject goIncrease;
    public GameObject goDecrease;

    float timeToHide;

	public void Show(UIGenericPopup.Data _data){

        textDes.text = _data.des;
        image.sprite = _data.sprite;

        // All markers are reset first, so markers from a previous Show do not stay active.
        foreach (GameObject go in goFrom) {
            go.SetActive(false);
        }

        foreach (GameObject go in goTo) {
            go.SetActive(false);
        }

        goIncrease.SetActive(false);
        goDecrease.SetActive(false);

        if (_data.isIncrease) {
            goIncrease.SetActive(true);
            if (_data.fromRelation < goFrom.Length) goFrom[_data.fromRelation].SetActive(true);
            if (_data.toRelation < goTo.Length) goTo[_data.toRelation].SetActive(true);
        } else {
            goDecrease.SetActive(true);
            if (_data.toRelation < goFrom.Length) goFrom[_data.toRelation].SetActive(true);
            if (_data.fromRelation < goTo.Length) goTo[_data.fromRelation].SetActive(true);
        }

        labelNameNPC.text = _data.namenpc;
		In(null, _data.callbackResult );
    }

    public override void In(delegate_InFinished callback, delegate_Result _callbackResult){
		base.In( callback, _callbackResult);

        animator.Play("in", 0, 0);

        // Restarts the 5-second close timer, which Out cancels.
        CancelInvoke("DelayedOut");
        Invoke("DelayedOut", 5);
    }

    public override void Out(delegate_OutFinished callback){
        CancelInvoke("DelayedOut");
        base.Out (callback);
        animator.Play("out", 0, 0);
    }

	public void OnButtonOk(){
        if( callbackResult != null ){
			callbackResult( true);
		}

		Out(null);	
	}

    void DelayedOut() {
        // The check stops a late timer from closing a popup that is already hidden.
        if( isVisible) {
			Out( null);
		}
    }

}
