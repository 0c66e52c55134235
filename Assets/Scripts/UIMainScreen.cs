/*
 * Base for menu screens that enter and leave through an Animator's "in" and "out" states. In
 * activates the object and plays "in" from its start; Out plays "out". The OnAnimationFinish
 * methods run the callback stored by the latest In or Out; the disable variants then deactivate
 * the object, either at once or after a delay.
 */
using UnityEngine;
using System.Collections;

public class UIMainScreen : MonoBehaviour
{
	public delegate void DelegateOnFinish();
	private DelegateOnFinish callback;

	private Animator animator;

	public virtual void PreInit()
	{

	}

	public virtual void Init ()
	{

	}

	public virtual void In(DelegateOnFinish _callback = null)
	{
		if(animator == null) 
		{
			animator = GetComponent<Animator>();
		}

		gameObject.SetActive(true);
		// Each call replaces the stored callback, so a second In or Out before the finish drops
		// the first callback.
		callback = _callback;
		animator.Play ("in", 0, 0);
	}

	public virtual void Out(DelegateOnFinish _callback = null)
	{
		if(animator == null) 
		{
			animator = GetComponent<Animator>();
		}

		callback = _callback;
		animator.Play ("out", 0, 0);
	}

	public void OnAnimationFinish_In()
	{
		if(callback != null)
		{
			callback();
		}
	}

	public void OnAnimationFinish_DisableImmediately()
	{
		if(callback != null)
		{
			callback();
		}

		gameObject.SetActive(false);
	}

	public void OnAnimationFinish_DisableImmediatelyDelay(float seconds)
	{
		StartCoroutine(cDisableDelayed (seconds));
	}

	IEnumerator cDisableDelayed(float seconds)
	{
		yield return new WaitForSeconds(seconds);

		if(callback != null)
		{
			callback();
		}

		gameObject.SetActive(false);
	}
}
