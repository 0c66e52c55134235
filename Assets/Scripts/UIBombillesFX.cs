/*
 * Animates tokens flying from a world point to a counter in the top panel. Start builds a pool of
 * 20 hidden copies of a prefab. Add places a free copy at the projected point, pops it upward, and
 * through iTween callbacks OnCompleteFirst sends it along a bent path to the panel's bulb image.
 * OnCompleteSecond then plays the arrival animations and calls AddBulb.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBombillesFX : MonoBehaviour {


	List<Animator> instances;

	public GameObject originalPrefab;
	public Animator animBombillaTop;
	
	// Use this for initialization
	void Start () {
		instances = new List<Animator>();
		
		// Fixed pool of 20; Add draws from it and creates nothing more.
		for(int i = 0; i < 20; i++){
			GameObject o = Instantiate(originalPrefab);
			
			o.transform.SetParent(this.transform);
			o.transform.localPosition = Vector3.zero;
			o.transform.localScale = Vector3.one;
			o.transform.localRotation = Quaternion.identity;
			
			o.SetActive(false);
			
			instances.Add(o.GetComponent<Animator>());
		}
		
		// The template is hidden after cloning so only pooled copies are visible.
		originalPrefab.SetActive(false);
	}
	
	public void Add(Vector3 worldPos)
	{
		SoundManager.playSound("bombilla_cabeza");
		
		
		Vector3 pos2D = Game.instance.cameras.mainCamera.WorldToScreenPoint(worldPos);
		
		Vector3 vector3;
		RectTransformUtility.ScreenPointToWorldPointInRectangle((base.transform as RectTransform), new Vector2(pos2D.x,pos2D.y), UISpawner.camera, out vector3);
		
		Animator o = GetBombilla();
		
		// All 20 copies are active: the sound has already played but nothing flies.
		if (o == null){
			return;
		}
		(o.transform as RectTransform).anchoredPosition3D = base.transform.InverseTransformPoint(vector3);
		
		o.gameObject.SetActive(true);
		
		o.Play("bombilla_pop", 0, 0);
		
		// Starts at 0.4 scale and bounces to full size after a 0.1 s delay while rising 0.7 units.
		o.gameObject.transform.localScale = (Vector3.one * 0.4f);
		iTween.ScaleTo(o.gameObject, iTween.Hash(new object[] { "scale", Vector3.one, "delay", 0.1f, "time", 0.29f, 
			"easetype", iTween.EaseType.easeOutBounce }));
		
		// oncompletetarget makes iTween call OnCompleteFirst on this object, passing the flying
		// copy as its parameter.
		iTween.MoveTo(o.gameObject, iTween.Hash(new object[] { "position", o.transform.position + Vector3.up * 0.7f, "time", 0.4f, 
			"easetype", iTween.EaseType.easeOutQuad, "oncomplete", "OnCompleteFirst", "oncompletetarget", base.gameObject, "oncompleteparams", o.gameObject }));
		
	}
	
	void OnCompleteFirst(Object obj)
	{
		GameObject bombilla = (GameObject) obj;
		Vector3 pos2D = UIController.instance.uiCamera.WorldToScreenPoint(UIPanelTopPasosVideo.instance.bulbImagetr.position);
		Vector3 tPos;
		RectTransformUtility.ScreenPointToWorldPointInRectangle((base.transform as RectTransform), new Vector2(pos2D.x,pos2D.y), UISpawner.camera, out tPos);
		
		Vector3 pos = tPos - bombilla.transform.position;
		// Random.Range(0,2) yields 0 or 1, choosing a side; the offset is rotated 10 to 35 degrees
		// that way, so the first waypoint bends the path.
		pos = Quaternion.Euler(0, 0, Random.Range(0,2)==0 ? Random.Range(-35.0f, -10.0f) : Random.Range(10.0f, 35.0f)) * pos;
		List<Vector3> vec3s = new List<Vector3>();
		vec3s.Add(bombilla.transform.position + pos*0.2f);
		vec3s.Add(tPos);
		
		bombilla.transform.localScale = Vector3.one;
		
		iTween.ScaleTo(bombilla, iTween.Hash(new object[] { "scale", Vector3.one * 0.7f, "time", 0.6f, "easetype", iTween.EaseType.easeOutBounce }));
		iTween.MoveTo(bombilla, iTween.Hash(new object[] { "path", vec3s.ToArray(), "time", 0.8f, 
						"easetype", iTween.EaseType.easeInSine, "oncomplete", "OnCompleteSecond", "oncompletetarget", base.gameObject, "oncompleteparams", bombilla }));
		
	}
	
	void OnCompleteSecond(Object obj)
	{
		animBombillaTop.Play("animBombillaTop");
		
		GameObject bombilla = (GameObject) obj;
		Animator anim = bombilla.GetComponent<Animator>();
		anim.Play("fade");
		UIPanelTopPasosVideo.instance.AddBulb();
		SoundManager.playSound("bombilla_marcador");
		
	}
	
	Animator GetBombilla()
	{
		// Returns the first inactive copy, or null when every copy is in use.
		return instances.Find( b => !b.gameObject.activeSelf);
	}
}
