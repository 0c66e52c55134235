/*
 * Base hover that turns its object on half a second after ActiveHover. It turns the object off at
 * once on any left or right click or when the component is disabled, and DisableHover also cancels
 * a pending show.
 */
using UnityEngine;

public class NewHover : MonoBehaviour 
{
	private const float delayTime = 0.5f;
	private float tIn;
	private bool activate;
	private GameObject myObject;

	public virtual void ActiveHover()
	{
		activate = true;
		Invoke("UpdateHover", delayTime);
	}

	void Update()
	{
		if(Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
		{
			DisableHover();
		}
	}

	void OnDisable()
	{
		DisableHover();
	}

	public void DisableHover()
	{
		CancelInvoke("UpdateHover");
		activate = false;
		if(myObject == null) myObject = this.gameObject;
		if(myObject.activeSelf) myObject.SetActive(false);
	}

	void UpdateHover()
	{
		if(myObject == null) myObject = this.gameObject;
		if(myObject.activeSelf != activate) myObject.SetActive(activate);
	}
}
