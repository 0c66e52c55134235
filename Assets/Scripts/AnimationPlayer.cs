/*
 * Plays the Animator state named by animToPlay once, on start.
 */
using UnityEngine;

public class AnimationPlayer : MonoBehaviour {

    public string animToPlay;

    Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
        Debug.Log(anim);
        anim.Play(animToPlay);
    }

}
