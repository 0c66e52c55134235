/*
 * Builds and runs a wedding scene. cSetup records the player's attendance at the pending party
 * event and builds the player's avatar and the spouse's avatar with their animators paused. It
 * then seats dressed guests and starts the camera, the couple and the march together. Last, it
 * launches cWaitForFinish, which calls cEnd after a delay. The couple's animators are fields
 * because setup creates them early and resumes them only after every guest is placed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DAO;
using DAOData;

/// <summary>
/// Wedding scene: dresses the couple and seats guests, plays the march, then ends after a fixed
/// delay.
/// </summary>
public class Wedding : Place
{
    /// <summary>
    /// Static so the spouse's id outlives this scene.
    /// </summary>
    public static int justMarriedYoutuberID = -1;
    /// <summary>
    /// Reached from cWaitForFinish after the march. It stops this component's coroutines, returns
    /// the player's youtuber to Idle and then waits on Place's own end routine.
    /// </summary>
    public override IEnumerator cEnd()
    {
        StopAllCoroutines();
        Game.instance.GetEngine().youtuber.setAction(YoutuberController.YoutuberAction.Idle);
        Debug.Log("Go Back");
        yield return StartCoroutine(base.cEnd());
    }

    /// <summary>
    /// Guests are placed one per entry, in array order, and the array's length caps how many
    /// friends get a seat.
    /// </summary>
    public Transform[] trSitPositions;

    public Animator animatorCamera;
    /// <summary>
    /// This prefab is cloned for the couple and for every guest; its PlayerCustomizer applies an
    /// avatar and its Animator is looked up among the children.
    /// </summary>
    public GameObject originalPlayer;

    public RuntimeAnimatorController activeRuntimeController;
    public RuntimeAnimatorController passiveRuntimeController;

    Animator animatorActive;
    Animator animatorPassive;

    public override IEnumerator cSetup()
    {
        // The camera animation stays off while avatars are built, so that it starts in the same
        // step as the couple.
        animatorCamera.enabled = false;

        DAO.Event evt = Game.instance.GetEngine().youtuber.GetFutureParty();
        // Attendance is saved before any yields so it is recorded even if setup stops midway.
        evt.Assisted = 1;
        evt.Save();
        Game.instance.GetEngine().events.PlayerAssistedToEvent((int)evt.Id);
        DAO.Event_data eventData = EventDAO.GetEventData((int)Game.instance.GetEngine().youtuber.GetFutureParty().Id_event);
        // These values are overwritten further down before the spouse and guests are dressed.
        int dresscode = (int)eventData.Dresscode;
        int dresscode_color = (int)eventData.Dresscode_color;

        yield return null;

        // choose dresscode
        AvatarData activeAvatar = null;
        AvatarData passiveAvatar = null;

        if(Game.instance.GetEngine() != null)
        {
            // A null from GetEngine leaves the previous Game.currentEngine in place; a null
            // currentEngine selects random test avatars below.
            Game.currentEngine = Game.instance.GetEngine();
        }

        if (Game.currentEngine == null) // Testing
        {
            activeAvatar = AvatarData.CreateRandom();
            passiveAvatar = AvatarData.CreateRandom(); 
        }
        else
        {
            activeAvatar = Game.currentEngine.youtuber.avatar;
            // Spouse is the first friend in the current party list.
            DAO.Youtuber otherYoutuber = YoutuberDAO.GetYoutuber((int)Game.currentEngine.youtuber.currentFriendsParty[0].Youtuber);
            
            yield return null;

            // A controller is built and initialised from the spouse's DAO row only to obtain that
            // youtuber's avatar.
            YoutuberController yco = new YoutuberController();
            
            yield return null;

            yco.Init(otherYoutuber);
            passiveAvatar = yco.avatar;

            justMarriedYoutuberID = (int)otherYoutuber.Id;
        }

        GameObject g = Instantiate(this.originalPlayer, Vector3.zero, Quaternion.identity);
        PlayerCustomizer pc = g.GetComponent<PlayerCustomizer>();
        if (pc != null)
        {
            // Waiting on cCustomize ensures the avatar is fully built before its Animator is
            // fetched.
            yield return StartCoroutine(pc.cCustomize(activeAvatar, null, true, false));
        }
        animatorActive = g.GetComponentInChildren<Animator>();
        // Speed 0 freezes the couple until every guest is seated; both resume together below.
        animatorActive.speed = 0;
        animatorActive.runtimeAnimatorController = activeRuntimeController;

        // CHAPUZZZ!!
        dresscode = 1;
        // The dress code is forced to 1 for the spouse and the guests. The colour becomes 1 for a
        // female spouse and 2 for any other.
        if (passiveAvatar.sex == AvatarData.ESex.Female) 
        {
            dresscode_color = 1;
        }
        else {
            dresscode_color = 2;
        }

        g = Instantiate(originalPlayer, Vector3.zero, Quaternion.identity);
        pc = g.GetComponent<PlayerCustomizer>();
        if (pc != null)
        {
            // Only the spouse is passed through GetNewAvatarFromDresscodes; the player keeps the
            // avatar as stored.
            yield return StartCoroutine(pc.cCustomize(Game.instance.GetNewAvatarFromDresscodes(passiveAvatar, dresscode, dresscode_color), null, true, false));
        }
        animatorPassive = g.GetComponentInChildren<Animator>();
        animatorPassive.speed = 0;
        animatorPassive.runtimeAnimatorController = passiveRuntimeController;
        

        yield return null;

        List<DAO.Friend_data> friends = FriendData.GetAll();

        int sitPos = 0;
        if (friends != null)
        {
            foreach (DAO.Friend_data friend in friends)
            {
                // Random.Range on ints excludes the upper bound, so guest colour is 1 or 2.
                dresscode_color = UnityEngine.Random.Range(1, 3);
                g = Instantiate(originalPlayer, Vector3.zero, Quaternion.identity);
                PlayerCustomizer friendpc = g.GetComponent<PlayerCustomizer>();
                AvatarData otherAvatar = YoutuberDAO.GetYoutuberController((int)friend.Youtuber).avatar;
                if (friendpc != null)
                {
                    yield return StartCoroutine(friendpc.cCustomize(Game.instance.GetNewAvatarFromDresscodes(otherAvatar, dresscode, dresscode_color), null, true, false));
                }
                // For example, with 3 seats and 5 friends, friends 0 to 2 take seats 0 to 2, and
                // the loop then breaks.
                g.transform.position = trSitPositions[sitPos].position;
                g.transform.rotation = trSitPositions[sitPos].rotation;
                // The sitting pose is started by state name on the Animator of the "root_smr"
                // child.
                Animator animator = g.transform.FindChild("root_smr").GetComponent<Animator>();
                animator.Play("Wedding.anim_chair_sit_idle");

                sitPos++;
                // Friends beyond the number of seats are not placed.
                if (sitPos >= trSitPositions.Length) break;

                yield return null;
            }
        }

        // Leftover seats get random avatars so every seat is filled.
        if (sitPos < trSitPositions.Length)
        {
            // For example, with 2 seated friends and 5 seats, seats 2 to 4 get random avatars.
            // These use dresscode 1 and the last colour assigned: the last friend's random roll,
            // or the spouse's colour if no friend was seated.
            for (int i = sitPos; i < trSitPositions.Length; i++)
            {
                g = Instantiate(originalPlayer, Vector3.zero, Quaternion.identity);
                PlayerCustomizer friendpc = g.GetComponent<PlayerCustomizer>();
                if (friendpc != null)
                {
                    yield return StartCoroutine(friendpc.cCustomize(Game.instance.GetNewAvatarFromDresscodes(AvatarData.CreateRandom(), dresscode, dresscode_color), null, true, false));
                }
                g.transform.position = trSitPositions[i].position;
                g.transform.rotation = trSitPositions[i].rotation;
                Animator animator = g.transform.FindChild("root_smr").GetComponent<Animator>();
                animator.Play("Wedding.anim_chair_sit_idle");

                yield return null;
            }
        }

        animatorCamera.enabled = true;

        // The couple and the camera resume in the same frame, so their animations stay in step.
        animatorPassive.speed = 1.0f;
        animatorActive.speed = 1.0f;

        SoundManager.playSound("marcha_nupcial");

        // This is started rather than awaited, so cSetup returns at once while the timer runs.
        StartCoroutine(cWaitForFinish());
    }

    private IEnumerator cWaitForFinish()
    {
        // Fixed 27-second wait; cEnd runs only with an engine present, so a test run stays in the
        // scene.
        yield return new WaitForSeconds(27.0f);

        if (Game.currentEngine != null)
        {
            StartCoroutine(cEnd());
        }

    }
}
