/*
 * One portrait rig: a camera that renders a customised character into its own render texture.
 * cSetup places and dresses the character, starts its idle pose and flags the texture for
 * creation. Update then builds the texture, binds it to the camera and reports it through the
 * callback, and does this again after the application resumes from pause.
 */
using UnityEngine;
using System.Collections;
using DAO;

public class RealtimeCharacterInstance : MonoBehaviour
{
	public Camera camera;
	public GameObject player;

	public int id;
	Animator animator;
	RenderTexture renderTexture;
	RealtimeCharacterGenerator.OnComplete callback;
	YoutuberController youtuber;
	bool hasToRecreate;

	public IEnumerator cSetup(YoutuberController _y, int _id, RealtimeCharacterGenerator.OnComplete _callback)
	{
		id = _id;
		youtuber = _y;
		callback = _callback;
		GameObject curr = player;
		curr.transform.SetParent(transform);
		// Puts the character 2 units ahead of the rig origin and slightly below it, turned 180
		// degrees about y.
		curr.transform.localPosition = new Vector3(0.0f, -0.503f, 2.0f);
		curr.transform.localRotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
		PlayerCustomizer c = curr.GetComponent<PlayerCustomizer>();

		yield return null;

		AvatarData avatar = (_y).avatar;
		yield return StartCoroutine(c.cCustomize(avatar, null, true));

		Animator a = curr.transform.FindChild("root_smr").GetComponent<Animator>();
		a.Play("Base Layer.Pose tuto.anim_tutor_idle");
		animator = a;

		yield return null;
		// Texture creation is deferred to the next Update.
		hasToRecreate = true;
	}

	public void OnApplicationPause(bool pause)
	{
		if(!pause)
		{
			hasToRecreate = true;
		}
	}

	public void Update()
	{
		// The old texture is released before a new 1024x1024 one with a 32-bit depth buffer is
		// made; the callback receives each new texture.
		if(hasToRecreate)
		{
			hasToRecreate = false;
			if(renderTexture != null)
				renderTexture.Release();

			renderTexture = new RenderTexture(1024, 1024, 32, RenderTextureFormat.ARGB32);
			renderTexture.antiAliasing = 2;
			renderTexture.filterMode = FilterMode.Trilinear;
			renderTexture.name = "RT_Youtuber_" + youtuber.name + "_" + youtuber.GetID();
			if(camera != null && camera.gameObject)
			{
				camera.targetTexture = renderTexture;

			}
			if(callback != null)
				callback(renderTexture, id);
		}
	}

	void OnDestroy()
	{
		StopAllCoroutines();
		StopCoroutine("cSetup");
	}
	public void SetTrigger(RealtimeCharacterGenerator.eAnimTrigger _trigger)
	{
		if(animator == null)
		{
			return;
		}
		if(_trigger == RealtimeCharacterGenerator.eAnimTrigger.Hint)
		{
			// Random.Range(0, 2) on integers yields 0 or 1, so one of two hint triggers is picked.
			animator.SetTrigger("archienemigo_trigger_hint_" + Random.Range(0, 2));
		}
		if(_trigger == RealtimeCharacterGenerator.eAnimTrigger.Gameover)
		{
			animator.SetTrigger("tutor_game_over");
		}
	}

	public RenderTexture GetRT()
	{
		return renderTexture;
	}

	public void Release()
	{
		// The camera's target texture is destroyed together with the rig.
		Destroy(camera.targetTexture);
		camera.targetTexture = null;
		Destroy(gameObject);
	}
}
