/*
 * Shows one video's details: scores, views, subscribers and money with bars scaled by
 * Utils.GetMaxForNum, a cover fetched asynchronously, a bar chart of progress values and a paged
 * list of comments. FillData rebuilds everything for the video field on each In. Comment items
 * made from prefabComment are destroyed at the next fill. The next and previous buttons move
 * current_comment and play slide animations. While the video is still being made, the progress box
 * replaces the comments box.
 */
using UnityEngine;
using DAO;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class UIVideoDetailsScreen : UIGenericScreen {
	
	public Image imgVideo;
	public Text title;
	public Text creativity;
	public Text recording;
	public Text edition;
	public Text interes;
	public Text views;
	public Text subscribers;
	public Text money;
    public Image slideIncome;
    public Image slideSubs;
	public Image slideViews;
	public Text likes;
	public Text dislikes;
	public GameObject boxComments;
	public GameObject boxProgress;
	public Text numberComment;

	/// <summary>
	/// Index into comments of the entry on show. The nav buttons keep it within 0..Count-1, and
	/// resetData sets it back to 0.
	/// </summary>
	int current_comment = 0;
	public Transform trContent;
	
	/// <summary>
	/// Comment objects created by GetBoxItem; destroyed and cleared in resetData before each
	/// refill.
	/// </summary>
	private List<GameObject> comments = new List<GameObject>();
	
	public Video video = null;

	public GameObject prefabComment;

    public GameObject prefabGraphicBar;

    public Transform graphicContainer;

    public Text extraMoney;

	void Start () {


	}
	
	void Update () {
	
	}

	void resetData() 
	{
		foreach(GameObject obj in comments)
			GameObject.Destroy(obj);
		comments.Clear ();
		current_comment = 0;
	}

    /// <summary>
    /// Children are collected into a list first and then destroyed; inactive children are kept.
    /// </summary>
    void DeleteChildren(Transform t) {
        List<GameObject> items = new List<GameObject>();
        foreach(Transform child in t) {
            items.Add(child.gameObject);
        }
        items.ForEach(delegate(GameObject child) {
            if (child.activeSelf)
                GameObject.Destroy(child);
        });
    }

	protected override void FillData()
	{
		if( Game.instance.loading ) return;
		// With no video set, only CheckEngineStuff_EndVideo runs.
		if(video!=null)
		{
			resetData();
			title.text  = video.Title;
			creativity.text = LocaleManager.formatNumber(video.Total_score_contents,0);
			recording.text = LocaleManager.formatNumber(video.Total_score_quality,0);
			edition.text = LocaleManager.formatNumber(video.Total_score_edition,0);
			interes.text =  LocaleManager.formatNumber(video.Interest,0)+ "%";

            float minMoney; 
            float minSubs;
            float minViews;
            // Each call returns a max and gives a min through out; the pair becomes the range for
            // the linear bar mapping below.
            float maxMoney = Utils.GetMaxForNum(video.Money,out minMoney);
            float maxSubs = Utils.GetMaxForNum(video.Subscribers,out minSubs);
            float maxViews = Utils.GetMaxForNum(video.Views,out minViews);

            
			subscribers.text = LocaleManager.formatNumberShort(video.Subscribers,0)   ;
			money.text = LocaleManager.formatMoney(video.Money);
			views.text = LocaleManager.formatNumberShort(video.Views,0);
			
			likes.text = LocaleManager.formatNumberShort(video.Likes,0);
			dislikes.text = LocaleManager.formatNumberShort(video.Dislikes,0);
			
            if (Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.ActividadParaLaCaridad)) {
                extraMoney.gameObject.SetActive(true);
                extraMoney.text = "+" +LocaleManager.formatNumberShort(video.Money_crowdfunding, 0);
            }
            else
                extraMoney.gameObject.SetActive(false);

            // Maps (value - min) / (max - min) into fillAmount, which Image clamps to 0..1. With
            // min 1000 and max 10000, money of 5500 gives 0.5.
            float slope = 1/(maxMoney - minMoney);
            float yintercept = -slope*minMoney;
            var value = slope*video.Money+yintercept;
            slideIncome.fillAmount = value;
            
            slope = 1 / (maxSubs - minSubs);
            yintercept = -slope * minSubs;
            var valueSubs = slope * video.Subscribers + yintercept;
            slideSubs.fillAmount = valueSubs;
            
            slope = 1 / (maxViews - minViews);
            yintercept = -slope * minViews;
            var ValueViews = slope * video.Views + yintercept;
            slideViews.fillAmount = ValueViews;

            YoutuberController yc = YoutuberDAO.GetYoutuberController((int)video.Id_youtuber);
			// The cover arrives through a callback. The texture is cast to Texture2D and wrapped
			// in a sprite that covers all of it, with a centred pivot.
			VideoCaratulaGenerator.Instance.GetCaratulaForVideo( yc, video, this,(Texture tex, object data) => {
                Sprite spr = Sprite.Create((Texture2D)tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));    
                imgVideo.sprite = spr;
            });

            List<int> graph = new List<int>();
            // Only the part before the first '#' is charted, as comma-separated integers with
            // empty entries skipped. "3,10,,7#..." gives [3,10,7]; a non-numeric entry makes
            // int.Parse throw.
            if (!string.IsNullOrEmpty(video.Progress_values)) {
                var split = video.Progress_values.Split("#".ToCharArray());
                var split2 = split[0].Split(",".ToCharArray());
                foreach (var s in split2)
                    if(!string.IsNullOrEmpty(s))
                        graph.Add(int.Parse(s));
            }

            DeleteChildren(graphicContainer);

            // Bar heights are relative to the largest value, but never less than 50. [3,10,7]
            // gives 0.06, 0.2 and 0.14, while [20,100] gives 0.2 and 1.
            int max = 0;
            foreach (var g in graph) 
                if (g > max)
                    max = g;
            
            if(max < 50)
                max =50;

            for (int i = 0; i < graph.Count; i ++) {
                var v = (float)graph[i] / (float)max;
                GameObject go = GameObject.Instantiate(prefabGraphicBar);
                Image go_img = go.GetComponent<Image>();
                go_img.fillAmount = v;    
                go.transform.SetParent(graphicContainer);
                go.gameObject.SetActive(true);
                // The local transform is reset after reparenting so each bar gets identity
                // rotation and unit scale.
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
            }


			Video_comments vc = VideoMaker.GetVideoComments(video.Id);

			// The video counts as in progress if any VideoMaker with the same id is in a state
			// other than Finish, Ended or Reward.
			bool isMakingVideo = false;
			foreach(VideoMaker myvideo in Game.instance.GetEngine().videoMaker)
			{
				if(myvideo.data.Id == video.Id && myvideo.status!=VideoMaker.EState.Finish  && myvideo.status!=VideoMaker.EState.Ended && myvideo.status!=VideoMaker.EState.Reward)
				{
					isMakingVideo = true;
					break;
				}
			}

			if(isMakingVideo)
			{
				boxComments.SetActive(false);
				boxProgress.SetActive(true);
			}else{
				boxComments.SetActive(true);
				boxProgress.SetActive(false);
			}

			foreach(Video_comment c in vc)
			{
				UIVideoDetailsComment item =  GetBoxItem();
                
				Dictionary<string,string> commentParams=new Dictionary<string, string>();
				commentParams.Add("param1",c.Param1);
				commentParams.Add("param2",c.Param2);
				commentParams.Add("param3",c.Param3);
				item.comment.text = LocaleManager.getLiteral(c.Comment,commentParams);
				Youtuber commenter = YoutuberDAO.GetYoutuber((int)c.Id_user);
				item.user.text = commenter.Name;
                item.parentScreen = this;
				// A fresh controller built from the stored commenter feeds the photo request and
				// the profile link.
				YoutuberController youtuberController = new YoutuberController();
				youtuberController.Init(commenter);
				Game.instance.youtubeGen.GetPhoto(youtuberController, (Sprite s, UnityEngine.Object data) => {
                    // The item may have been destroyed by a later fill before the photo arrives;
                    // Unity's null check is true for destroyed objects.
                    if (item.photo != null)
                        item.photo.sprite = s;
                });
                item.youtuber = youtuberController;
				if(c.Karma>0)
					item.imageComment.sprite = item.imageGood;
				else
					item.imageComment.sprite = item.imageBad;


				comments.Add(item.gameObject);
				// current_comment stays 0 during the loop, so each pass restarts the first item's
				// entry animation and the counter ends as "1/total".
				comments[current_comment].GetComponent<Animator>().Play("InRight",0,0f);
				numberComment.text = (current_comment + 1) + "/" + comments.Count;

			}
		}
		// Runs whether or not a video is set.
		VideoMaker.CheckEngineStuff_EndVideo();

	}

	public void OnButtonClose()
	{
        UIController.instance.HideAndActiveLastScreen();
	}
	
	public void OnButtonNextComment()
	{
		// Stops at the last entry. Otherwise the current one slides out left and the next slides
		// in from the right.
		if(current_comment + 1 >= comments.Count)
			return ;
			
		comments[current_comment].GetComponent<Animator>().Play("OutLeft");
		current_comment++;
		comments[current_comment].GetComponent<Animator>().Play("InRight");
		numberComment.text = (current_comment + 1) + "/" + comments.Count;
	}
	
	public void OnButtonPrevComment()
	{
		// Stops at the first entry; the slide directions mirror OnButtonNextComment.
		if(current_comment <= 0)
			return ;
			
		comments[current_comment].GetComponent<Animator>().Play("OutRight");
		current_comment--;
		comments[current_comment].GetComponent<Animator>().Play("InLeft");
		numberComment.text = (current_comment + 1) + "/" + comments.Count;
	}
	
	public override void In( delegate_InFinished callback=null  )
	{
		base.In();
        FillData();
		if(callback!=null) callback();
	}
	
	public override void Out( delegate_OutFinished callback=null )
	{
		// Plays the exit sound, hides the screen, then reports the FinVideo key point to
		// miniHistorias.
		SoundManager.playSound("people_popup_exit");
		base.Out();
		Game.instance.GetEngine().miniHistorias.CheckKeyPoint(MiniHistorias.KeyPoint.FinVideo);
        if (callback != null) callback();
	}



	/// <summary>
	/// Creates a comment entry under trContent with position and scale reset. prefabComment must
	/// carry a UIVideoDetailsComment.
	/// </summary>
	private UIVideoDetailsComment GetBoxItem()
	{
		var go = Instantiate(prefabComment,Vector3.zero,Quaternion.identity);
		go.transform.SetParent(trContent);
		go.transform.localPosition=Vector3.zero;
		go.transform.localScale = Vector3.one;
		go.SetActive(true);
		return go.GetComponent<UIVideoDetailsComment>();
	}
}
