/*
 * Base for clickable scene objects: a click or a dismissal first clears any open menu, and Start
 * adds an outline component unless the object is a player, a PC buyer or already has one.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TActionObject : TObject, IInteractable
{
	[Header("Action Object")]
	public Transform trStart;
	public GameObject goCameraWhenUsed;
	public string literalName;

    private OutlineObject outline = null;

    public bool canDoClick = true;

    public virtual void ClickedObject(Vector3 world)
	{
		UISpawner.RemoveMenu();
	}
	
	public virtual void NotClickedObject()
	{
		UISpawner.RemoveMenu();
	}

    public virtual void Start()
    {
        if (!(this is TPlayer) && !(this is TBasicPCBuyer) && GetComponent<OutlineObject>() == null)
            outline = gameObject.AddComponent<OutlineObject>();
    }
}
