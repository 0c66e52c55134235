/*
 * Lists one video's comments in a fixed set of rows and then plays them one by one. FillData fills
 * as many rows as there are comments, up to commentRows.Length, and hides the rest. It counts
 * positive and negative karma and nudges the main youtuber's motivation from that ratio.
 * StartAnimations reveals each row, waiting for its text time plus half a second or a click, and
 * shows the close button at the end. The video field must be set before In.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class UIVideoComments : UIGenericScreen {
	public DAO.Video video;

	public Text title;

	public UICommentBox[] commentRows;
	public GameObject buttonobject;

	protected override void FillData() {
		if ( Game.instance.loading ) return;

		title.text = video.Title;


		DAO.Video_comments videocomments = VideoMaker.GetVideoComments(video.Id);
		
		float positivos = 0;
		float negativos = 0;
        for ( var c = 0; c < commentRows.Length; c++ ) {
            if ( videocomments.Count > c ) {
                var comment=videocomments[c] ;
                // Karma of zero or below counts as negative.
                bool isGood = comment.Karma > 0;
                if ( isGood )
                    positivos++;
                else
                    negativos++;

                YoutuberController youtuber = YoutuberDAO.GetYoutuberController((int)comment.Id_user);
                
                // Keys that fill the placeholders of the localized comment literal.
                var replace = new Dictionary<string,string>();
                replace.Add("param1",comment.Param1);
                replace.Add("param2",comment.Param2);
                replace.Add("param3",comment.Param3);
                commentRows[c].Init(youtuber, LocaleManager.getLiteral(comment.Comment,replace), isGood, comment.Is_interest == 1);
                commentRows[c].gameObject.SetActive(true);
            }
            else
                commentRows[c].gameObject.SetActive(false);
            
                // The close button stays hidden while the rows animate; StartAnimations shows it
                // again.
                buttonobject.SetActive(false);

        }

        // Share of positive comments, 0.5 when there are none, which changes nothing. For example,
        // 4 good and 1 bad give 0.8 (Good), 1 of 5 gives 0.2 (Bad), and anything from 0.3 to 0.7
        // has no effect.
        float reacc = .5f;
        if ( positivos + negativos > 0 )
            reacc = positivos / (positivos + negativos);
        if ( reacc > 0.7f )//algo le gustó
            Game.instance.GetEngine().youtuber.motivationAction(YoutuberController.YoutuberMotivationLevels.Good);
        else if ( reacc < 0.3f )//algo le molestó
            Game.instance.GetEngine().youtuber.motivationAction(YoutuberController.YoutuberMotivationLevels.Bad);

        StartCoroutine(StartAnimations());
	}

    public IEnumerator StartAnimations() {
        // Hidden rows are visited too. Their text coroutine does not start because they are
        // inactive, but the wait still uses their CommentGrowTime.
        for ( var c = 0; c < commentRows.Length; c++ ) {
            FireCommentAnimation(commentRows[c]);
            // Read after StartTextAnimation has set the grow time from the text length: 45 chars
            // gives 1.5 + 0.5 = 2 s.
            var wait = commentRows[c].CommentGrowTime + 0.5f;
            yield return WaitForSecondsOrClick(wait);
            // Shrinks the grow time, so a reveal skipped by a click completes within about 0.1 s.
            EndCommentAnimation(commentRows[c]);
        }
         buttonobject.SetActive(true);

    }

    public void FireCommentAnimation(UICommentBox comment) {
        if ( comment.animator != null )
            comment.animator.Play("ComentarioIn");
        comment.StartTextAnimation();
    }

    public void EndCommentAnimation(UICommentBox comment) {
        if ( comment.animator != null )
            comment.animator.Play("ComentarioFin");
        comment.EndTextAnimation();

    }

    IEnumerator WaitForSecondsOrClick(float secondsToWait) {
        var current = 0.0f;
        // Skips the starting frame: GetMouseButtonDown stays true for the whole frame, so the
        // click that ended the previous wait would otherwise end this one immediately.
        yield return null;
        while ( true ) {
            current += Time.deltaTime;
            if ( current >= secondsToWait )
                break;
            if ( Input.GetMouseButtonDown(0) )
                break;
            yield return null;
        }
    }

    public void OnButtonClose() {
        Out();
    }

	public override void In( delegate_InFinished callback = null ) {
		base.In(null);
        FillData();
		if( callback!=null ) callback();
	}

	public override void Out( delegate_OutFinished callback = null ) {
		base.Out(null);
		if( callback!=null ) callback();
	}
}
