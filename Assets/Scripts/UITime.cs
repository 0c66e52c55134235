/*
 * Shows a timer screen that plays its "UITime" animation and "time" sound unless the game is
 * loading, stops both when hidden, and runs any finish callback at once.
 */
using UnityEngine;

public class UITime : UIGenericScreen {

    public PlayerSoundManager sound;
    Animator animator;
    // Use this for initialization
    void Awake() {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update() {

    }

    public override void In(delegate_InFinished callback = null)
    {
        // The callback goes unpassed to the base class, so it runs only once, below, right after
        // the effects start.
        base.In();

        if (!Game.instance.loading)
        {
            animator.Play("UITime");
            sound.playSound("time");
        }

        if (callback != null)
        {
            callback();
        }
    }

    public override void Out(delegate_OutFinished callback = null)
    {
        base.Out();

        // This stops the animation and sound even if In skipped them during loading.
        animator.Stop();
        sound.stopSound("time");
      
        if (callback != null)
        {
            callback();
        }
    }

}
