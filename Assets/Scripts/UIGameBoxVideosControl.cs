/*
 * Builds and maintains the HUD list of video cards. On the first Update after loading, it sorts
 * the engine's videos by Id and creates a card for each video in an in-progress phase. After that,
 * each frame it publishes Pending videos that are manual or flagged publish-asap and adds a card
 * for each. Cards are clones of a hidden template placed first under trContent, and all of them
 * share the instances list. Init runs at Start and on the UI-init event; it destroys the existing
 * cards and clears has_loaded so the list is rebuilt.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DAO;

public class UIGameBoxVideosControl : MonoBehaviour
{
	/// <summary>
	/// Only element 0 is read: every new card starts at local y -18.
	/// </summary>
	private float[] desiredYs = new float[] {-18};
	
	private const float distanceBetween = 250f;

	public GameObject originalBoxVideo;
	public Transform trContent;

	private List<UIGameBoxVideo> instances;

    void Awake()
    {
        Game.eventUIShouldInit += Init;
        TutorialManager.OnTutorialLoaded += OnTutorialReady;
        TutorialManager.OnTutorialChange += OnTutorialChange;
    }

    void Start()
    {
		Init();
    }
    
    /// <summary>
    /// The template is deactivated so it stays hidden; clones copy that inactive state, and
    /// AddVideo activates each one.
    /// </summary>
    void Init()
    {
		has_loaded = false;

		if (instances != null)
		{
			foreach (UIGameBoxVideo b in instances)
				Destroy(b.gameObject);
		}
		
        instances = new List<UIGameBoxVideo>();

		originalBoxVideo.SetActive(false);
    }

    void OnDestroy()
    {
		TutorialManager.OnTutorialLoaded -= OnTutorialReady;
		TutorialManager.OnTutorialChange -= OnTutorialChange;
		Game.eventUIShouldInit -= Init;
    }
    
    void OnTutorialReady()
    {
		// Control Tutorial
		if (!Game.instance.GetEngine().tutorial.IsCompleted<TutorialStateVideo>())
		{
		}
    }
    
	void OnTutorialChange(TutorialState.EObjective objCompleted)
    {
		if (!Game.instance.GetEngine().tutorial.IsCompleted<TutorialStateVideo>() && objCompleted == TutorialState.EObjective.Publicar)
		{
		}
    }

	private bool has_loaded = false;

	public void AddVideo(VideoMaker video){
		GameObject newVideo = GameObject.Instantiate(originalBoxVideo);
		newVideo.transform.SetParent(trContent);
		
		newVideo.transform.localPosition = new UnityEngine.Vector3(0f, desiredYs[0], 0f);
		newVideo.transform.localRotation = Quaternion.identity;
		newVideo.transform.localScale = UnityEngine.Vector3.one;

		// Each new card goes first in sibling order, above older ones.
		newVideo.transform.SetAsFirstSibling();
		
		UIGameBoxVideo managerIns = newVideo.GetComponent<UIGameBoxVideo>();
		if (managerIns != null) {
			instances.Add(managerIns);
			// Activation comes before SetData because the card's Awake, which first runs on
			// activation, allocates the lastIndex array that SetData resets.
			managerIns.gameObject.SetActive(true);
			managerIns.SetData(video, instances);
		}
	}
    
	// Video will have a "delay" when published.
    void Update()
    {
		if (Game.instance.loading) return;

		if (!has_loaded) {
			// Sorting by ascending Id, with each card placed first, leaves the card with the
			// highest Id at the top.
			Engine.Get().videoMaker.Sort(delegate(VideoMaker x, VideoMaker y) {
				return x.data.Id.CompareTo(y.data.Id);
			});
			for (int i=0; i<Engine.Get().videoMaker.Count;++i) {
				VideoMaker video = Engine.Get().videoMaker[i];
				
				// Takes statuses after Pending in the enum order, except Finish and Reward.
				if (video.status > VideoMaker.EState.Pending &&
				    video.status != VideoMaker.EState.Pending &&
				    video.status != VideoMaker.EState.Finish &&
				    video.status != VideoMaker.EState.Reward){

					AddVideo(video);
				}

			}
			has_loaded = true;
		}

		// Add new videos
		for (int i=0; i<Engine.Get().videoMaker.Count;++i) {
			VideoMaker video = Engine.Get().videoMaker[i];
			if (video.status == VideoMaker.EState.Pending) {
				// A video stays eligible here for as long as its status reads Pending and it is
				// manual or flagged to publish as soon as possible.
				if (video.data.Automatic == 0 || video.data.Publish_asap == 1) {
					video.finishPublish(Engine.Get().current_day);

					AddVideo(video);
				}
			}
		}
    }
    
    /// <summary>
    /// Index-based loop: after RemoveAt the same index is checked again, so no card is skipped.
    /// Each remaining card's video must be non-null to be looked up.
    /// </summary>
    public void CleanDirtyVideos()
    {
        var i = 0;
        while (i < instances.Count)
        {
            UIGameBoxVideo vbox = instances[i];
            if (Engine.Get().videoMaker.Find(v => v.data.Id == vbox.video.data.Id) == null)
            {
                instances.RemoveAt(i);
                Destroy(vbox.gameObject);
            }
            else
                ++i;
        }
    }
}
