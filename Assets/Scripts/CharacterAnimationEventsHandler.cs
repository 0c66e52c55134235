/*
 * Turns animation events fired by a character's clips into actions on the object the player is
 * using (player.currentObject) or on the player's current state. The actions include handing
 * consoles, books, mobiles and monitors to the player, driving freezer animators, and parenting
 * props to hand bones. Start caches the PlayerStateManager and PlayerCustomizer. Handlers guarded
 * by iAmRoot act only on the GameObject named "root_smr". Props created by an attach or show event
 * are kept in fields so the matching detach or hide event can destroy or dispose that same
 * instance, so each pair must fire in that order.
 */
using UnityEngine;

public class CharacterAnimationEventsHandler : MonoBehaviour {            
    PlayerStateManager player;
    PlayerCustomizer customizer;
    /// <summary>
    /// Set once in Start by an exact, case-sensitive name comparison; it does not change when the
    /// object is renamed later.
    /// </summary>
    bool iAmRoot;
    /// <summary>
    /// Props spawned by attach or show events, held until the matching detach, hide or leave event
    /// removes them.
    /// </summary>
    GameObject copydish, copydrink, flowers, goPurse, goMandoPC;                                 
                                            
    void Start() {
        player = GetComponentInParent<PlayerStateManager>();
        customizer = GetComponentInParent<PlayerCustomizer>();
        // Falls back to a PlayerCustomizer on this GameObject when the parent lookup returns null;
        // PlayFaceAnimation does nothing if both are null.
        if (customizer == null)
            customizer = gameObject.GetComponent<PlayerCustomizer> ();
        iAmRoot = gameObject.name == "root_smr";
    }

    public void OnAnimationEventGrabPad() {
        if (!iAmRoot)
            return;

		// The pad events only forward to ConsolePlay, and do nothing when the current object has
		// none.
		ConsolePlay sb = player.currentObject.gameObject.GetComponent<ConsolePlay>();
		if (sb == null)
			return;
		sb.Grab (player);

	}

	public void OnAnimationEventGrabPadCopy()
	{
        if (!iAmRoot)
            return;

        ConsolePlay sb = player.currentObject.gameObject.GetComponent<ConsolePlay>();
		if (sb == null)
			return;
		sb.GrabCopy (player);
			
	}

	public void OnAnimationEventLeavePadCopy()
	{
        if (!iAmRoot)
            return;

        ConsolePlay sb = player.currentObject.gameObject.GetComponent<ConsolePlay>();
		if (sb == null)
			return;
		sb.LeaveCopy (player);
	}

    public void OnAnimationEventLeavePad()
    {
        if (!iAmRoot)
            return;

        ConsolePlay sb = player.currentObject.gameObject.GetComponent<ConsolePlay>();
        if (sb == null)
            return;
        // Unlike the other pad calls, Leave is not passed the player.
        sb.Leave();
    }

    //books
    public void OnAnimationGrabBook()
    {
        if(!iAmRoot) return;

        if (player.currentObject == null) return;    
        // Hands a book from the shelf object to the player; OnAnimationLeaveBook puts it back
        // through RestoreBook.
        TShelvesBooks tsb = (TShelvesBooks) player.currentObject;
        tsb.SetBookToPlayer(player);
    }

    public void OnAnimationLeaveBook()
    {
        if (!iAmRoot) return;        
        if (player.currentObject == null) return;
        TShelvesBooks tsb = (TShelvesBooks)player.currentObject;
        tsb.RestoreBook();
    }

    public void OnAnimationGrabMobile()
    {
        if (!iAmRoot) return;

        if (player == null || player.currentObject == null) return;
        // The type check makes the event a no-op while the player is using anything other than a
        // TMobile.
        if (!(player.currentObject is TMobile)) return;
        TMobile tm = (TMobile)player.currentObject;
        tm.SetToPlayer(player);
    }

    public void OnAnimationLeaveMobile()
    {
        if (!iAmRoot) return;

        if (player == null || player.currentObject == null) return;
        if (!(player.currentObject is TMobile)) return;
        TMobile tm = (TMobile)player.currentObject;
        tm.LeaveMobile();
    }
	
	public void OnAnimationEventGrabiPad()
	{
        if (!iAmRoot)
            return;
        // The iPad and iPad-copy grab events both call the same GrabIpad.
        player.currentObject.gameObject.GetComponent<ConsolePlay> ().GrabIpad (player);
	}
	
	public void OnAnimationEventGrabiPadCopy()
	{
        if (!iAmRoot)
            return;
        player.currentObject.gameObject.GetComponent<ConsolePlay> ().GrabIpad (player);

	}

	public void OnAnimationEventLeaveiPadCopy()
	{
        if (!iAmRoot)
            return;

		// Unity's bool conversion of a GameObject is false once it has been destroyed, so a
		// destroyed current object skips LeaveNonPad.
		if (player.currentObject.gameObject)			
			player.currentObject.gameObject.GetComponent<ConsolePlay> ().LeaveNonPad ();
		
	}
	
	public void OnAnimationEventLeaveiPad()
	{
        if (!iAmRoot)
            return;

        if (player.currentObject.gameObject)			
			player.currentObject.gameObject.GetComponent<ConsolePlay> ().LeaveNonPad ();
		
	}

	public void OnAnimationEventLeavePortableCopy()
	{	
        if (!iAmRoot)
            return;

        if (player.currentObject.gameObject)			
			player.currentObject.gameObject.GetComponent<ConsolePlay> ().LeavePortableCopy ();
		
	}
	
	public void OnAnimationGrabPortableCopy()
	{        
        if (!iAmRoot)
            return;
        
        if (!player.currentObject.gameObject)			
			return;

		player.currentObject.gameObject.GetComponent<ConsolePlay> ().GrabPortableCopy (player);
		
	}

	public void OnAnimationGrabPortable()
	{
        if (!iAmRoot)
            return;

        if (!player.currentObject.gameObject)			
			return;
		
		player.currentObject.gameObject.GetComponent<ConsolePlay> ().GrabPortable (player);
		
	}

	public void OnAnimationEventOpenBox() 	//Call from techbox open animation
	{
		// Not guarded by iAmRoot, so every object that receives this event calls ShowItem.
		Game.instance.box.ShowItem ();
	}


	public void OnAnimationShowItem()	//Call from techbox animation //called before showitem!!, so can't be used more.
	{
	}

    public void OnAnimationEventShowMenu() 	//Call from techbox animation
    {
    }


    public void OnAnimationOpenFreezer()
	{
        if (!iAmRoot)
            return;

        // The freezer's own Animator receives the "open" trigger here and the "close" trigger in
        // OnAnimationCloseFreezer.
        Animator anim = player.currentObject.GetComponent<Animator>();
        anim.SetTrigger("open");
	}

	public void OnAnimationCloseFreezer()
	{
        if (!iAmRoot)
            return;

        Animator anim = player.currentObject.GetComponent<Animator>();
        anim.SetTrigger("close");
        // For a friend character, closing the freezer ends its action by resetting currentAction
        // to PA_None.
        if (transform.parent.GetComponent<PlayerStateManager>().isFriend)
        {
            transform.parent.GetComponent<PlayerStateManager>().currentAction = EPlayerActions.PA_None;
        }
        else if (transform.parent.GetComponent<AI_Colaborator>() != null)
        {
            PlayerStateManager psm = transform.parent.GetComponent<PlayerStateManager>();
        }
	}

	public void OnAnimationAttachDish()
	{
        if (!iAmRoot)
            return;

        // The dish is a new instance of the freezer's prefabDish; it is kept in copydish so that
        // OnAnimationDetachDish destroys this same copy.
        copydish = Object.Instantiate ((player.currentObject as TFreezer).prefabDish);
		Transform handBone = player.GetComponentInChildren<BipedBones> ().handBoneR;
		// With worldPositionStays false the dish keeps the prefab's local offset, now measured
		// from the right hand bone.
		copydish.transform.SetParent (handBone, false);
		copydish.gameObject.SetActive (true);
       
    }
    
    public void OnAnimationDetachDish()
	{
        if (!iAmRoot)
            return;
        
        if (copydish != null)
		    Object.Destroy (copydish);
    }

	public void OnAnimationAttachDrink()
	{
        if (!iAmRoot)
            return;

        // Unlike the dish handler, each precondition is checked, so a missing player, a
        // non-freezer object or an empty prefabDrink skips the attach.
        if (player == null || player.currentObject == null) return;
        if (! (player.currentObject is TFreezer)) return;
        if ((player.currentObject as TFreezer).prefabDrink == null) return;
        copydrink = Object.Instantiate ((player.currentObject as TFreezer).prefabDrink);
		Transform handBone = player.GetComponentInChildren<BipedBones> ().handBoneR;
		copydrink.transform.SetParent (handBone, false);
		copydrink.gameObject.SetActive (true);
    }
    
    public void OnAnimationDetachDrink()
	{
        if (!iAmRoot)
            return;

        if (copydrink != null)
            Object.Destroy(copydrink);
    }

	public void OnAnimationWalkStep()
	{
        if (!iAmRoot)
            return;
    }

	public void EventMomPay()
	{
	}

    public void PlayFaceAnimation(string name)
    {
        if (customizer == null)
            return;

        Animator aniExp = customizer.GetAnimatorExpression();
        if (aniExp == null)
            return;

        // Plays the named state on layer 0 from normalized time 0, so it restarts even if that
        // expression is already playing.
        aniExp.Play(name, 0, 0f);
    }

    /////////////////start stelar PC/////////////////
    public void OnAnimationEventGrapMonitor()
    {
        // Acts only while the player is in PlayerStealPC; there is no iAmRoot guard.
        if (player == null || !(player.currentState is PlayerStealPC)) return;

        PlayerStealPC psg = (PlayerStealPC)player.currentState;
        TMonitor mon = psg.GetOriginalMonitor();

        if (mon == null) return;

        //original monitor desactivado
        mon.gameObject.SetActive(false);
                                
        // Requires an AI_Mom component on the player's GameObject.
        player.gameObject.GetComponent<AI_Mom>().monitorToSteal = mon;

        //ese monitor es el que mueve el player en la mano
        GameObject go = psg.GetMonitorCopy();
        Transform handBone = player.GetComponentInChildren<BipedBones>().handBoneL;
        // The local transform is reset after parenting, so the copy sits exactly on the left hand
        // bone's pivot.
        go.transform.SetParent(handBone.transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        go.gameObject.SetActive(true);
    }

    public void OnAnimationEventDropMonitor()
    {
        if (player == null || !(player.currentState is PlayerGiveMonitorState)) return;

        PlayerGiveMonitorState psg = (PlayerGiveMonitorState)player.currentState;
        TMonitor mon = psg.GetOriginalMonitor();

        if (mon == null) return;

        mon.gameObject.SetActive(true);
        // Takes the first child of the left hand bone, which is where OnAnimationEventGrapMonitor
        // parented the monitor copy, and destroys it after reactivating the original.
        Transform hand = player.GetComponentInChildren<BipedBones>().handBoneL.GetChild(0);
        if (!hand) return;
        Object.Destroy(hand.gameObject);
    }
    /////////////////end stelar PC/////////////////

    public void OnShowGift()
    {
        if (player == null) return;

        // Flowers come from the items factory and are kept so that OnHideGift can return the same
        // instance with DisposeFactoyItem.
        flowers = Game.instance.itemsAssigner.GetFactoryItem("flowers");
		flowers.transform.SetParent(player.GetComponentInChildren<BipedBones>().handBoneR);
		// Fixed local offset and rotation that place the flowers relative to the right hand bone.
		flowers.transform.localPosition = new Vector3(-0.08f, 0.019f, -0.012f);
		flowers.transform.localRotation = Quaternion.Euler(68.4064f,252.0466f,258.5111f);
		flowers.transform.localScale = Vector3.one;
    }

	public void EventAnimationShowPurse()
	{
		if (player == null)
			return;
		
		// The purse goes to the left hand and stays there until EventAnimationHidePurse disposes
		// it.
		goPurse = Game.instance.itemsAssigner.GetFactoryItem("purse");
		
		goPurse.transform.SetParent(player.GetComponentInChildren<BipedBones>().handBoneL);
		
		goPurse.transform.localPosition = Vector3.zero;
		goPurse.transform.localRotation = Quaternion.Euler(69.92911f,0,0);
		goPurse.transform.localScale = Vector3.one;
	}

	public void EventAnimationHidePurse()
	{
		if (goPurse)
			Game.instance.itemsAssigner.DisposeFactoyItem(goPurse);
	}

    public void OnHideGift()
    {
		if (!flowers)
			return;

		Game.instance.itemsAssigner.DisposeFactoyItem(flowers);
    }
	
	public void EventGrabMandoPC()
	{
		if (player == null)
			return;
		
		goMandoPC = Game.instance.itemsAssigner.GetFactoryItem("mando");

		goMandoPC.SetActive(true);
		
		// The controller is attached to padBone, reached through the customizer's smc.root
		// BipedBones rather than through GetComponentInChildren.
		goMandoPC.transform.SetParent(player.GetComponent<PlayerCustomizer>().smc.root.GetComponent<BipedBones>().padBone);
		goMandoPC.transform.localPosition = new Vector3(0.01798999f,0.005001247f,-0.0009973277f);
		goMandoPC.transform.localRotation = Quaternion.Euler(27.37397f,95.35004f,136.6579f);

	}

	public void EventLeaveMandoPC()
	{
        Game.instance.itemsAssigner.DisposeFactoyItem(goMandoPC);
    }

    public void EventHideArrow()
    {
        // Casts the current object to TComputer and calls initHealthStatus before
        // techHealth.objects is indexed by the object's unique ID.
        TComputer psc = (TComputer) player.currentObject;
        psc.initHealthStatus();

        // The arrow counter lowers health step by step. With health 40 and Arrow_times 0 it is set
        // to 30, and with Arrow_times 1 it is set to 15. With Arrow_times 2 and health above 30 it
        // is left as it is. Health at or below 30, or more than two earlier arrows, sets it to 0.
        if (Game.instance.GetEngine().techHealth.objects[player.currentObject.GetUniqueID()] > 30f && Engine.Get().savegameData.Arrow_times <= 2)
        {
			if (Engine.Get().savegameData.Arrow_times == 0)
			{
				Game.instance.GetEngine().techHealth.objects[player.currentObject.GetUniqueID()] = 30f;
			}
			else if (Engine.Get().savegameData.Arrow_times == 1)
			{
				Game.instance.GetEngine().techHealth.objects[player.currentObject.GetUniqueID()] = 15f;
			}
			
		}
        else
        {
            Game.instance.GetEngine().techHealth.objects[player.currentObject.GetUniqueID()] = 0f;
        }
		// The counter is incremented after the branch, so the next arrow is judged against the
		// next step.
		Engine.Get().savegameData.Arrow_times++;

		// Saves the new health value only after techHealth has been updated.
		psc.saveNewHealthStatus(true);

        // Transform.Find looks only at the direct children of this object for "arrow_flecha".
        gameObject.transform.Find("arrow_flecha").gameObject.SetActive(false);

    }
}
