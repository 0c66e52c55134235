/*
 * Buttons for the selfie camera owned by the mobile popup. Cancel turns the camera off. Taking a
 * photo plays the selfie sound, and during a party it first records a PostPhoto relation action
 * with the event controller.
 */
using UnityEngine;

public class UISelfieScreen : UIGenericScreen {

	public UISelfieScreen()
	{
		
	}
	
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	public override void In(delegate_InFinished callback = null)
	{
		base.In();

		if (callback != null)
			callback();
	}
	
	public override void Out(delegate_OutFinished callback = null)
	{
		base.Out();
		
		if (callback != null)
			callback();
	}

	public void OnCancel()
	{
		UIMobileDevice mobile = (UIMobileDevice)UIController.instance.popups[(int)UIController.POPUPS.Mobile];
		mobile.selfieCam.DeactivateSelfie();
	}

	public void OnTakePhoto()
	{
		// The relation action only counts at a party, inside or outside, and only when an event
		// controller exists.
		if( Game.instance.isPartyOutside || Game.instance.isParty )
		{
			if( Game.instance.GetEngine().eventController != null )
			{
				Game.instance.GetEngine().eventController.AddRelationAction(FriendData.EFriendActions.PostPhoto);
			}
		}
		UIMobileDevice mobile = (UIMobileDevice)UIController.instance.popups[(int)UIController.POPUPS.Mobile];
		mobile.selfieCam.TakePhoto();
		SoundManager.playSound("selfie");

	}
}
