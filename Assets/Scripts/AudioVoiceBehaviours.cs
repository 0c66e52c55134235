/*
 * Once per root-motion update, works out which animation clip is playing, preferring the incoming
 * clip during a transition, and asks the object's PlayerSoundManager to play that clip's voice
 * when the clip changes. A previous voice is replaced only when AudioLoader has entries for the
 * new clip. On state exit it stops the voice it started.
 */
using UnityEngine;

public class AudioVoiceBehaviours : StateMachineBehaviour
{
    // auidos a usar
    private string playingClip = string.Empty;

    //OnStateMove is called right after Animator.OnAnimatorMove(). Code that processes and affects root motion should be implemented here
    public override void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateMove(animator, stateInfo, layerIndex);

        string c = string.Empty;
        PlayerSoundManager soundManager = animator.gameObject.GetComponent<PlayerSoundManager>();
        if (soundManager == null) return;

        if (animator.gameObject.GetComponent<PlayerSoundManager>() != null && animator.GetCurrentAnimatorClipInfo(layerIndex).Length > 0)
        {
            // Only the first clip of the layer is used, so blended clips beyond it never trigger
            // voices.
            c = animator.GetCurrentAnimatorClipInfo(layerIndex)[0].clip.name;

            if (animator.IsInTransition(layerIndex))
            {
                AnimatorClipInfo[] d = animator.GetNextAnimatorClipInfo(layerIndex);
                if (d.Length > 0)
                {
                    c = d[0].clip.name;
                }
            }

            // The same clip on later frames does nothing, so each voice is started once per clip
            // change.
            if (c == playingClip) return;
            // When a voice is already playing and the new clip has no voice entries, the method
            // returns early, so the old voice keeps playing and playingClip keeps its old name.
            if (!string.IsNullOrEmpty(playingClip))
            {
                AudioLoader loader = AudioLoader.instance;
                bool isPassive = false;
                string found = loader.findByAnimationName(c, ref isPassive);
                if (found == null) return;

                // An empty name is passed here, while OnStateExit passes the tracked clip name.
                soundManager.StopVoice(string.Empty);
                playingClip = string.Empty;
            }
            playingClip = c;
            // When nothing was playing, the new clip is passed on without checking AudioLoader
            // first.
            soundManager.playVoiceByAnimation(playingClip);
            
        }
    }

    //OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateExit(animator, stateInfo, layerIndex);

        PlayerSoundManager soundManager = animator.gameObject.GetComponent<PlayerSoundManager>();
        if (soundManager == null) return;

        // Stops only what this behaviour started, then clears the name so that re-entering the
        // state plays the clip again.
        if (!string.IsNullOrEmpty(playingClip))
        {
            soundManager.StopVoice(playingClip);
            playingClip = string.Empty;
        }
    }
}
