/*
 * Lists a channel's finished videos as prefab boxes under a container, rebuilding the list at most
 * once per game day unless the force_update flag is set. Each rebuild destroys the active boxes
 * from the previous fill, marks the parent screen as the last popup, then creates one box per
 * video.
 */
using DAO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIChannelScreenSectionVideos : UIChannelScreenSection
{
    public GameObject boxVideoPrefab;
    public Transform videosContainer;

    public UIGenericScreen parent;

    Channel channel;

    /// <summary>
    /// Refresh data every day
    /// </summary>
    public long last_day_update = -1;
    
    void DeleteChildren(Transform t)
    {
        List<GameObject> toDelete = new List<GameObject>();
        foreach (Transform child in t)
        {
            toDelete.Add(child.gameObject);
        }

        // Children are gathered before any Destroy call, and only active ones are destroyed, so
        // inactive children stay in the container.
        toDelete.ForEach(delegate(GameObject child)
        {
            if (child.activeSelf)
            {
                GameObject.Destroy(child);
            }
        });
    }

    public override void FillData(Channel _channel)
    {
        var current = (long)Engine.Get().current_day;
        // last_day_update starts at -1, so the first call rebuilds whenever the current day is
        // non-negative; later calls on the same day do nothing unless force_update is set.
        if (last_day_update != current || force_update)
        {
            this.channel = _channel;
            DeleteChildren(videosContainer);
            UIController.instance.lastPopup = parent;

            Videos videos = VideoMaker.GetVideosDone(channel.Id, -1);

            foreach (var video in videos)
            {
                UIBoxVideo boxVideo = GetVideoBoxItem();
                boxVideo.Init(video, UIController.instance.popup_resolve);
            }

            last_day_update = current;
            force_update = false;
        }
    }

    UIBoxVideo GetVideoBoxItem()
    {
        var go = GameObject.Instantiate(boxVideoPrefab, Vector3.zero, Quaternion.identity);
        go.transform.SetParent(videosContainer, false);
        // Activated so the next DeleteChildren pass sees it as active and destroys it.
        go.SetActive(true);

        return go.GetComponent<UIBoxVideo>();
    }
}
