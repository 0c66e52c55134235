/*
 * Shows one viewer comment in a row and types its text out over time. Init stores the text with
 * the commenter's name appended, then sets the thumb sprite and background colour and asks for the
 * avatar asynchronously. StartTextAnimation reveals the text at about 30 characters per second.
 * EndTextAnimation shortens the remaining time so the reveal finishes almost at once. Init must
 * run before StartTextAnimation: a null commentText sets the grow time to zero and starts no
 * coroutine.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections;
using System.Linq;

public class UICommentBox : MonoBehaviour {
    public Image thumb;
    public Sprite good;
    public Sprite bad;
    public Image avatar;
    public Text comment;
    public Image background;
    public Color backgroundInterestColor;
    public Color backgroundBaseColor;
    public Animator animator;

    YoutuberController youtuber;
    string commentText;
    bool isGood;
    bool isInterest;
    float startTime;
    public float CommentGrowTime = 1.0f;

    public void Init( YoutuberController y, string _comment,bool _isGood, bool _isInterest ) {
        youtuber = y;
        // The name goes on a second line, so it counts toward the length and is typed out with the
        // comment.
        commentText = _comment + "\n" +youtuber.name;
        isGood = _isGood;
        isInterest = _isInterest;
        // The text starts empty so nothing shows until the reveal begins.
        comment.text = string.Empty;
        
        thumb.sprite = isGood ? good : bad;

        Game.instance.youtubeGen.GetPhoto(youtuber, (Sprite s, UnityEngine.Object d) => { avatar.sprite = s; });

        animator = GetComponent<Animator>();

        if (isInterest)
            background.color = backgroundInterestColor;
        else
            background.color = backgroundBaseColor;
    }


    public void StartTextAnimation() {
        startTime = Time.timeSinceLevelLoad;
        if (commentText != null) {
            // Gives 30 characters per second; a 60-character text takes 2 seconds.
            CommentGrowTime = commentText.Length / 30.0f;
            // Unity will not start a coroutine on an inactive object, so hidden rows skip the
            // reveal.
            if (gameObject.activeSelf)
                StartCoroutine(cTextAnimation());
        } else
            CommentGrowTime = 0;
    }

    public void EndTextAnimation() {

        // The running coroutine rereads this every frame, so once 0.1 s has passed since the
        // start, the computed length covers the whole text and the loop ends.
        CommentGrowTime = 0.1f;

    }

    IEnumerator cTextAnimation() {
        float passedtime = 0.0f;
        int length = 0;
        while (length < commentText.Length) {
            // The length is ceil(total * elapsed / growTime): 60 chars, 2 s, 0.5 s elapsed gives
            // 15. The first pass uses elapsed 0 and shows nothing. Min clamps any overshoot.
            length = Mathf.CeilToInt(commentText.Length * passedtime / CommentGrowTime);
            comment.text = commentText.Substring(0, Mathf.Min(commentText.Length, length));
            passedtime = Time.timeSinceLevelLoad - startTime;
            yield return null;
        }

    }

}
