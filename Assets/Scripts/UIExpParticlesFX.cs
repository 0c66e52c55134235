/*
 * Plays a pooled effect that pops up at a world position and then flies along a curve to a
 * destination marker, optionally calling a callback on arrival. Start builds a pool of 20 hidden
 * copies of the prefab. Add takes a free copy and starts the first tween, and OnCompleteFirst
 * chains the curved flight. OnCompleteSecond hides the copy, which returns it to the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIExpParticlesFX : MonoBehaviour
{
	List<Animator> instances;
	public GameObject originalPrefab;
	public Transform desti;
	public GameObject objXpBar;
	
	void Start()
	{
		instances = new List<Animator>();		
		for(int i=0;i<20;i++)
		{
			GameObject go = Instantiate(originalPrefab);
			go.transform.SetParent(transform);
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			go.transform.localRotation = Quaternion.identity;
			go.SetActive(false);
			instances.Add(go.GetComponent<Animator>());
		}
		originalPrefab.SetActive(false);
	}
	
	public void Add(Vector3 worldPos,ParticleFX.OnAnimFinish _callback = null)
	{
		Vector3 screenPos = Game.instance.cameras.mainCamera.WorldToScreenPoint(worldPos);
		Vector3 localUI;
		RectTransformUtility.ScreenPointToWorldPointInRectangle(transform as RectTransform,new Vector2(screenPos.x,screenPos.y),UISpawner.camera,out localUI);	
		
		Animator fx = GetBombilla();
		// With all 20 copies busy the effect is skipped and its callback is never called.
		if (fx == null) 
			return;
		ParticleFX particleFX = fx.gameObject.GetComponent<ParticleFX>();
		// The callback is stored on the copy itself, so the final step can find it from the
		// GameObject alone.
		particleFX.callback =  _callback;
		(fx.transform as RectTransform).anchoredPosition3D = transform.InverseTransformPoint(localUI);	
				
		fx.gameObject.SetActive(true);	
		fx.gameObject.transform.localScale = Vector3.one * 0.4f;
		iTween.ScaleTo(fx.gameObject,iTween.Hash("scale",Vector3.one,"delay",0.1f,"time",0.29f,"easetype",iTween.EaseType.easeOutBounce));
		// Rises 2.5 world units in 0.4 s; iTween then calls OnCompleteFirst by name on this
		// GameObject, passing the copy, so the method names must match these strings.
		iTween.MoveTo(fx.gameObject,
		                iTween.Hash("position",fx.transform.position + Vector3.up * 2.5f,
							"time",0.4f,
							"easetype",iTween.EaseType.easeOutQuad,
		            		"oncomplete","OnCompleteFirst",
		            		"oncompletetarget",this.gameObject,
		            		"oncompleteparams",fx.gameObject));		
	}
	
	void OnCompleteFirst(UnityEngine.Object obj)
	{
		GameObject el = (GameObject) obj;
		
		Vector3 screenPos = UIController.instance.uiCamera.WorldToScreenPoint(desti.position);
		Vector3 localUI;
		RectTransformUtility.ScreenPointToWorldPointInRectangle(transform as RectTransform,new Vector2(screenPos.x,screenPos.y),UISpawner.camera,out localUI);	
				
		// The control point lies 40% of the way along the direction to the target rotated 20
		// degrees about Z, which bends the flight into an arc.
		Vector3 d = localUI - el.transform.position;
		Vector3 perp = Quaternion.Euler(0,0,20) * d;
		Vector3 p1 = el.transform.position + perp * 0.4f;
		Vector3 p2 = localUI;
		
		List<Vector3> path = new List<Vector3>();
		path.Add(p1);
		path.Add(p2);
		
		el.transform.localScale = Vector3.one;
		iTween.ScaleTo(el,iTween.Hash("scale",Vector3.one * 0.7f,"time",0.6f,"easetype",iTween.EaseType.easeOutBounce));
		
		iTween.MoveTo(el,
		                iTween.Hash("path",path.ToArray(),
							"time",0.8f,
							"easetype",iTween.EaseType.easeInSine,
		            		"oncomplete","OnCompleteSecond",
		            		"oncompletetarget",this.gameObject,
		            		"oncompleteparams",el));		
	}
	
	void OnCompleteSecond(UnityEngine.Object obj)
	{
		((GameObject) obj).SetActive(false);
		
		// Hiding first frees the copy for reuse before the callback runs.
		ParticleFX particleFX  = ((GameObject) obj).GetComponent<ParticleFX>();
		if (particleFX.callback != null)
			particleFX.callback();
	}
	
	Animator GetBombilla()
	{
		// A copy is free when it is inactive; returns null when all are in use.
		return instances.Find(b => !b.gameObject.activeSelf);	
	}
	
}
