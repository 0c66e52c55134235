/*
 * Puts a controller or this whole object into a character's hand and returns it later. Grab and
 * Leave move the real controller (mando), and GrabPortable or GrabIpad with LeaveNonPad move this
 * object; each pair sets or clears beingUsed. The Copy methods instead instantiate duplicates into
 * the hand and destroy them on leave, so the original stays put. Start must run before Leave,
 * since it records the controller's resting pose.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConsolePlay : MonoBehaviour
{


public Transform mando;
/// <summary>
/// World pose of mando captured in Start and restored by Leave.
/// </summary>
Quaternion originalrotation;

Vector3 originalPosition;
/// <summary>
/// Pose of this object saved by GrabPortable and GrabIpad and restored by LeaveNonPad.
/// </summary>
Vector3 consoleOriginalPos;
Quaternion consoleOriginalRot;
public bool beingUsed; // Si su transform es el del mando, que no deje hacer otro drop
    // One controller copy per holder, so each character's LeaveCopy removes the copy in its own hand.
    private readonly Dictionary<PlayerStateManager, GameObject> copiesMando = new Dictionary<PlayerStateManager, GameObject>();
    private GameObject portableCopy;
    private GameObject copyTablet;

    public void Start()
	{
        if (mando)
        {
            originalPosition = mando.position;
            originalrotation = mando.rotation;
        }

    }

    /// <summary>
    /// Calls LeaveCopy first, so a repeat grab by the same holder replaces its earlier copy instead
    /// of leaving it in the scene. The copy gets the same pad-bone offset and rotation as Grab.
    /// </summary>
    public void GrabCopy(PlayerStateManager holder)
    {
        LeaveCopy(holder);
        GameObject copyMando = Instantiate(mando.gameObject);
        copiesMando[holder] = copyMando;
        copyMando.transform.SetParent(holder.gameObject.GetComponent<PlayerCustomizer>().smc.root.GetComponent<BipedBones>().padBone);
        copyMando.transform.localPosition = new Vector3(0.0081f, 0.0064f, -0.001f);
        copyMando.transform.localRotation = Quaternion.Euler(4.372453f, 86.38051f, 132.1555f);
    }

    public void LeaveCopy(PlayerStateManager holder)
    {
        GameObject copyMando;
        // No copy for this holder means nothing to destroy.
        if (!copiesMando.TryGetValue(holder, out copyMando))
        {
            return;
        }
        copiesMando.Remove(holder);
        Destroy(copyMando);
    }

    public void Grab(PlayerStateManager holder) {
		Debug.Log ("GRAAAAAAAAAB");
        beingUsed = true;
		mando.transform.SetParent(holder.gameObject.GetComponent<PlayerCustomizer>().smc.root.GetComponent<BipedBones>().padBone);
		mando.localPosition = new Vector3(0.0081f, 0.0064f, -0.001f);
		mando.localRotation = Quaternion.Euler(4.372453f, 86.38051f, 132.1555f);

	}



    public void Leave() {
        // Reparented under this object, then given the world pose recorded in Start.
        mando.SetParent(this.gameObject.transform);
		mando.position = originalPosition;
		mando.rotation = originalrotation;
		beingUsed = false;
	}

	public void GrabPortable(PlayerStateManager holder)
	{
		Debug.Log ("PORTABLEEEEE");
		consoleOriginalPos = this.transform.position;
		consoleOriginalRot = this.transform.rotation;
        // Right hand, at the bone's origin with no added rotation.
        this.transform.SetParent(holder.gameObject.GetComponent<PlayerCustomizer>().smc.root.GetComponent<BipedBones>().handBoneR);
        this.transform.localPosition = Vector3.zero;
		this.transform.localRotation = Quaternion.identity;
		beingUsed = true;
	}

    

    public void GrabPortableCopy(PlayerStateManager holder)
    {
        Debug.Log("PORTABLEEEEE COPYY");
        // Clones this whole object; portableCopy keeps the most recent clone, which
        // LeavePortableCopy destroys.
        portableCopy = Instantiate(this.gameObject);
        portableCopy.transform.SetParent(holder.gameObject.GetComponent<PlayerCustomizer>().smc.root.GetComponent<BipedBones>().handBoneR);
        portableCopy.transform.localPosition = Vector3.zero;
        portableCopy.transform.localRotation = Quaternion.identity;
    }

    public void LeavePortableCopy()
    {
        if (!portableCopy)
        {
            return;
        }
        Destroy(portableCopy);
    }

    public void GrabIpadCopy(PlayerStateManager holder)
    {
        Debug.Log("IPAAAAAAAAD COPY");
        copyTablet = Instantiate(this.gameObject);
        // Tablet copies go in the left hand, portable ones in the right.
        copyTablet.transform.SetParent(holder.gameObject.GetComponent<PlayerCustomizer>().smc.root.GetComponent<BipedBones>().handBoneL);
        copyTablet.transform.localPosition = Vector3.zero;
        copyTablet.transform.localRotation = Quaternion.identity;
    }

    public void LeaveTabletCopy()
    {
        if (!copyTablet)
        {
            return;
        }
        Destroy(copyTablet);
    }

    public void GrabIpad(PlayerStateManager holder)
	{
		Debug.Log ("IPAAAAAAAAAAAD");
		consoleOriginalPos = this.transform.position;
		consoleOriginalRot = this.transform.rotation;
		this.transform.SetParent(holder.gameObject.GetComponent<PlayerCustomizer>().smc.root.GetComponent<BipedBones>().handBoneL);
		this.transform.localPosition = Vector3.zero;
        Transform facing =holder.gameObject.GetComponent<PlayerCustomizer>().smc.root.GetComponent<BipedBones>().eyeBone;
		// Turned 180 degrees about the hand bone's local Y axis.
		Quaternion newRot = Quaternion.Euler(new Vector3(0,180,0));
		this.transform.localRotation = newRot;
		beingUsed = true;
	}

	public void LeaveNonPad()
	{
		// Detached to the scene root, then returned to the world pose saved when it was grabbed.
		this.transform.SetParent (null);
		this.transform.position = consoleOriginalPos;
		this.transform.rotation = consoleOriginalRot;
		beingUsed = false;
	}
}
