/*
 * Shows a youtuber's profile, either the player's own or another one. It has a left menu of
 * collaborators, friends and a single-entry following list, plus skill bars, channel levels, rank,
 * a follow toggle, and either the player's monthly income or contract controls. SetYoutuber only
 * records which youtuber and optional section to show. In and menu clicks then call FillData,
 * which clears and rebuilds every part of the screen from engine data. The contract, follow and
 * section buttons all act on the stored youtuber. default_section is read once by the next
 * FillData and then reset.
 */
using UnityEngine;
using System.Collections;
using System;
using DAO;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIMyInfoScreen : UIGenericScreen, IScrollable
{
    [Header("Left menu")]
    public RectTransform rtrContentScroll;
    //Youtubers
    public UIMyInfoMenuYoutuber menuMyTeam;
    public UIMyInfoMenuYoutuber menuFriends;
    public UIMyInfoMenuYoutuber menuFollowing;
    //Perks
    [Header("Box Top left")]
    public UIMyInfoPerk perkInfo;
    //Relation
    [Header("Box Top Right")]
    [Space(1)]
    public UIMyInfoRelation relationInfo;
    public UIMyInfoInventary inventaryInfo;
    //general info
    [Header("Box Center")]
    public GameObject goActiveSkillbutton;
    public GameObject goActiveTalentsbutton;
    public GameObject goActiveChannelbutton;
    public GameObject goActiveAlbumbutton;
    public GameObject goRed;
    public GameObject goTalents;
    public GameObject goAlbum;
    public GameObject goContrato;
    public GameObject goNoContrato;
    public GameObject goBalance;
    public UICustomBar[] skills;
    public Image[] channelLvl;
    public GameObject[] channels;
    public Text[] tChannelLvl;
    public Text[] tChannelName;
    public Image[] channelImage;
    public Sprite[] channelIcons;
    public GameObject[] channelLocks;
    public GameObject boxRank;
    public Text labelRank;
    public Text labelBalance;
    public Image imagebalance;
    public Sprite imageBalanceOk;
    public Sprite imageBalanceBad;
    public GameObject goButtonChannel;
    public GameObject followingSi;
    public GameObject followingNo;
    public Button profileButton;
    public Button talentsButton;
    public Button cardsButton;
    public Text textSalaryContract;
    public Text textButtonContract;
    public Button btnContract;
    public Text textContractAlert;

    /// <summary>
    /// A null value makes the next FillData show the player's own youtuber.
    /// </summary>
    YoutuberController youtuber;
    YoutuberController last_youtuber;
    /// <summary>
    /// A value of -1 means no section. Otherwise 1 opens the channel section, 2 talents and 3 album
    /// on the next FillData.
    /// </summary>
    int default_section = -1;

    /// <summary>
    /// Passed to every menu entry, so clicking any listed youtuber rebuilds the whole screen around
    /// them.
    /// </summary>
    void YoutuberClicked(YoutuberController _youtuber)
    {
        SetYoutuber(_youtuber);
        FillData();
    }

    /// <summary>
    /// Only the vertical scroll offset is reset to 0 (x and z are kept), so the screen reopens at
    /// the top of the list.
    /// </summary>
    public override void OnDisable()
    {
        base.OnDisable();
        rtrContentScroll.anchoredPosition3D = new Vector3(rtrContentScroll.anchoredPosition3D.x, 0, rtrContentScroll.anchoredPosition3D.z);
    }

    /// <summary>
    /// The following menu stays hidden unless FillData finds the youtuber in neither of the other
    /// lists.
    /// </summary>
    void ResetData()
    {
        menuMyTeam.Empty();
        menuFriends.Empty();
        menuFollowing.Empty();

        menuFollowing.gameObject.SetActive(false);
    }

    protected override void FillData()
    {
        if (Game.instance.loading)
            return;

        ResetData();

        // Defaulting to the player here means every later youtuber access in FillData has a value.
        if (youtuber == null)
            SetYoutuber(Engine.Get().youtuber);

        // For another youtuber, the channel view is forced and the profile, talents and cards
        // buttons are hidden. For the player, the channel marker is active and those buttons are
        // shown.
        if (youtuber.GetID() != Engine.Get().youtuber.GetID())
        {
            talentsButton.interactable = false;

            goRed.SetActive(true);
            goTalents.SetActive(false);
            goAlbum.SetActive(false);
            goActiveChannelbutton.SetActive(false);
            goActiveAlbumbutton.SetActive(false);
            goActiveTalentsbutton.SetActive(false);

            profileButton.gameObject.SetActive(false);
            talentsButton.gameObject.SetActive(false);
            cardsButton.gameObject.SetActive(false);
        }
        else
        {
            talentsButton.interactable = true;
            profileButton.gameObject.SetActive(true);
            talentsButton.gameObject.SetActive(true);
            cardsButton.gameObject.SetActive(true);
            goActiveChannelbutton.SetActive(true);
            goActiveAlbumbutton.SetActive(false);
            goActiveTalentsbutton.SetActive(false);
        }

        // Applied after the own/other setup so a requested section overrides the channel default.
        // It is then reset to -1 so it applies only once, and 0 or negative values do nothing.
        if (default_section > 0)
        {
            if (default_section == 1)
                ButtonChannel();
            else if (default_section == 2)
                ButtonTalents();
            else if (default_section == 3)
                ButtonAlbum();
            default_section = -1;
        }
        //colaboradores
        bool odd = true;
        UIMyInfoMenuYoutuber menuSelected = null;
        // Null collaborators are skipped. If the shown youtuber is among them, My Team becomes the
        // menu to expand.
        List<YoutuberController> collabs = Engine.Get().collaborators.Get();
        for (int i = 0; i < collabs.Count; i++)
        {
            YoutuberController _youtuber = collabs[i];
            if (_youtuber == null)
                continue;
            menuMyTeam.Add(_youtuber, YoutuberClicked, odd);
            odd = !odd;
            if (_youtuber.GetID() == youtuber.GetID())
                menuSelected = menuMyTeam;
        }

        odd = true;
        //Amigos
        List<SocialNetworkFriend> friends = Game.instance.GetEngine().socialNetworkDAO.friendList;
        for (int i = 0; i < friends.Count; i++)
        {
            SocialNetworkFriend sf = friends[i];
            if (sf == null)
                continue;

            // Friends who are also collaborators are skipped, so nobody is listed twice.
            if (Engine.Get().collaborators.IsCollaborator(sf.youtuber.GetID()))
                continue;

            menuFriends.Add(sf.youtuber, YoutuberClicked, odd);
            odd = !odd;

            if (sf.youtuber.GetID() == youtuber.GetID())
                menuSelected = menuFriends;
        }

        odd = true;

        //Following

        if (menuSelected != null)
            menuSelected.Open();
        else
        {
            // The youtuber is in neither list, so the following menu is shown with just that
            // youtuber.
            menuFollowing.gameObject.SetActive(true);
            menuFollowing.Add(youtuber, YoutuberClicked, odd);
            menuSelected = menuFollowing;
        }

        // All three menus are closed and only the one holding the shown youtuber is reopened, so
        // exactly one list ends up expanded.
        menuMyTeam.Close();
        menuFriends.Close();
        menuFollowing.Close();

        menuSelected.Open();

        List<DAO.Channel> channellist;

        // For another youtuber, the relation box is shown and channels are fetched by that
        // youtuber's ID. For the player, the ID-less overload is used and the relation box is
        // hidden.
        if (youtuber.GetID() != Engine.Get().youtuber.GetID())
        {
            relationInfo.gameObject.SetActive(true);
            relationInfo.SetRelation(youtuber);
            channellist = ChannelDAO.getChannelsList(youtuber.GetID());
        }
        else
        {
            relationInfo.gameObject.SetActive(false);
            channellist = ChannelDAO.getChannelsList();
        }

        // Only the first channel of each type is kept, and later duplicates are ignored.
        Dictionary<ChannelDAO.ChannelType, Channel> channelDic = new Dictionary<ChannelDAO.ChannelType, DAO.Channel>();
        foreach (Channel c in channellist)
        {
            ChannelDAO.ChannelType type = (ChannelDAO.ChannelType)c.Type;

            if (!channelDic.ContainsKey(type))
                channelDic.Add(type, c);
        }

        // Skills are divided by 100 to get a bar fraction, so 75 fills three quarters of the bar.
        skills[0].SetPercent(youtuber.scripting / 100.0f);
        skills[1].SetPercent(youtuber.acting / 100.0f);
        skills[2].SetPercent(youtuber.sound / 100.0f);
        skills[3].SetPercent(youtuber.editing / 100.0f);
        skills[4].SetPercent(youtuber.effects / 100.0f);

        // Each slot i starts as the locked, level-0, half-transparent version of the ChannelType
        // cast from i. The loop below then unlocks the types this youtuber owns.
        for (int i = 0; i < channels.Length; ++i)
        {
            ChannelDAO.ChannelType type = (ChannelDAO.ChannelType)i;
            channels[i].SetActive(true);
            channelLvl[i].fillAmount = 0;
            tChannelLvl[i].text = LocaleManager.formatNumberShort(0, 0);
            tChannelName[i].text = LocaleManager.getLiteral("channel_" + type.ToString().ToLower());
            channelImage[i].sprite = channelIcons[i];
            channelImage[i].color = new Color(1, 1, 1, 0.5f);
            channelLocks[i].SetActive(true);
        }

        // The follow toggle appears only once MobileMuro progress is reached and only for other
        // youtubers. Otherwise both states are hidden.
        if (Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.MobileMuro))
        {
            if (youtuber.GetID() != Engine.Get().youtuber.GetID())
            {
                if (Engine.Get().socialNetworkDAO.IsFollower(youtuber.GetID()))
                {
                    followingSi.SetActive(true);
                    followingNo.SetActive(false);
                }
                else
                {
                    followingSi.SetActive(false);
                    followingNo.SetActive(true);
                }
            }
            else
            {
                followingSi.SetActive(false);
                followingNo.SetActive(false);
            }
        }
        else
        {
            followingSi.SetActive(false);
            followingNo.SetActive(false);
        }

        // Slot i is paired with the enum value at position i. The length checks skip types beyond
        // the end of a shorter UI array.
        Array allTypes = Enum.GetValues(typeof(ChannelDAO.ChannelType));
        for (int i = 0; i < allTypes.Length; ++i)
        {
            ChannelDAO.ChannelType channelType = (ChannelDAO.ChannelType)allTypes.GetValue(i);
            if (channelDic.ContainsKey(channelType))
            {
                Channel c = channelDic[channelType];

                if (channelLvl.Length > i)
                {
                    // At level 0 the bar is empty. Otherwise it shows the progress from the
                    // current level's threshold toward the next. For example, experience 200
                    // between thresholds 100 and 300 gives 100 over 200.
                    if (youtuber.getChannelLevel(channelType) == 0)
                    {
                        channelLvl[i].fillAmount = 0;
                    }
                    else
                    {
                        channelLvl[i].fillAmount =
                          (youtuber.getChannelExperience(channelType) - YoutuberController.getExperienciePerLevel(youtuber.getChannelLevel(channelType))) /
                          (YoutuberController.getExperienciePerLevel(youtuber.getChannelLevel(channelType) + 1) - YoutuberController.getExperienciePerLevel(youtuber.getChannelLevel(channelType)));
                    }
                }

                if (tChannelLvl.Length > i)
                {
                    tChannelLvl[i].text = LocaleManager.formatNumberShort(youtuber.getChannelLevel(channelType), 0);
                }

                if (channelImage.Length > i)
                {
                    channelImage[i].color = new Color(1, 1, 1, 1);
                }

                if (channelLocks.Length > i)
                {
                    channelLocks[i].SetActive(false);
                }
            }
        }

        // Rank and the view-channel button are shown for professionals and for the player, and
        // hidden for everyone else.
        if (youtuber.data.Is_professional == 1 || youtuber.GetID() == Engine.Get().youtuber.GetID())
        {
            goButtonChannel.SetActive(true);
            boxRank.SetActive(true);

            labelRank.text = LocaleManager.getLiteral("_youtuber_rank") + " " + LocaleManager.formatNumber(YoutuberDAO.GetRanking(youtuber.data));
        }
        else
        {
            boxRank.SetActive(false);
            goButtonChannel.SetActive(false);
        }

        // For the player, only the income box is shown. The ok sprite needs last month's income to
        // be strictly positive, so zero shows the bad sprite.
        if (youtuber.GetID() == Engine.Get().youtuber.GetID())
        {
            goBalance.SetActive(true);
            goContrato.SetActive(false);
            goNoContrato.SetActive(false);

            float lastMonth = ChannelDAO.GetIncomeLastMonth();
            labelBalance.text = LocaleManager.getLiteral("_income_per_month_n", "money", LocaleManager.formatMoney(lastMonth));

            if (lastMonth > 0)
                imagebalance.sprite = imageBalanceOk;
            else
                imagebalance.sprite = imageBalanceBad;
        }
        else
        {
            goBalance.SetActive(false);

            // A value of -1 stands for no friend record, which falls into the cannot-hire branch
            // below.
            long relation = -1;

            Friend_data fdata = FriendData.GetByYoutuber(youtuber.GetID());
            if (fdata != null)
                relation = fdata.Relation;

            //Si estamos en la casa 1 no podemos meter colaboradores
            if (Engine.Get().current_house < 2)
            {

                btnContract.gameObject.SetActive(false);
                goContrato.SetActive(false);
                goNoContrato.SetActive(true);
                textContractAlert.text = LocaleManager.getLiteral("_no_contratar_colaboradores");
            }
            else if (relation != 2 && relation != 4)
            {
                btnContract.gameObject.SetActive(false);
                goContrato.SetActive(true);
                goNoContrato.SetActive(true);
                textContractAlert.text = LocaleManager.getLiteral("_no_puedes_contratar");
                float salary = Engine.Get().collaborators.GetCollaboratorSalary(youtuber.GetID());
                textSalaryContract.text = LocaleManager.getLiteral("_salary_per_week_", "money", LocaleManager.formatMoney(salary));
            }
            else
            {
                btnContract.gameObject.SetActive(true);
                goContrato.SetActive(true);
                goNoContrato.SetActive(false);
                float salary = Engine.Get().collaborators.GetCollaboratorSalary(youtuber.GetID());
                textSalaryContract.text = LocaleManager.getLiteral("_salary_per_week_", "money", LocaleManager.formatMoney(salary));
                // An existing collaborator gets a fire button. Otherwise hiring stays enabled
                // while the count is at most Max(), so with Max() of 3 it is enabled at counts 0
                // through 3.
                if (Engine.Get().collaborators.Get(youtuber.GetID()) != null)
                {
                    textButtonContract.text = LocaleManager.getLiteral("_despedir");
                    btnContract.interactable = true;
                }
                else
                {
                    textButtonContract.text = LocaleManager.getLiteral("_contratar");
                    if (Engine.Get().collaborators.Get().Count <= Engine.Get().collaborators.Max())
                    {
                        btnContract.interactable = true;
                    }
                    else
                    {
                        btnContract.interactable = false;
                    }
                }
            }
        }

        // The highlight is applied through a coroutine rather than immediately.
        StartCoroutine(showSelectedWait(menuSelected));
    }
    /// <summary>
    /// Waits one frame, so SetActiveLastAdded runs a frame after this FillData added the entries.
    /// </summary>
    public IEnumerator showSelectedWait(UIMyInfoMenuYoutuber menuSelected)
    {
        yield return null;
        menuSelected.SetActiveLastAdded(youtuber.GetID());
        yield return null;
    }

    /// <summary>
    /// Stores the section for the next FillData.
    /// </summary>
    public void SetYoutuber(YoutuberController y, int _section)
    {
        default_section = _section;
        SetYoutuber(y);
    }

    /// <summary>
    /// Ignored while loading. This only records the youtuber and doesn't redraw, so a caller must
    /// follow with FillData or In.
    /// </summary>
    public void SetYoutuber(YoutuberController y)
    {
        if (Game.instance.loading)
            return;

        youtuber = y;
        last_youtuber = null;
    }

    public void OnButtonClose()
    {
        UIController.instance.HideAndActiveLastScreen();
    }

    /// <summary>
    /// The channel screen always opens at section 0.
    /// </summary>
    public void OnButtonViewChannel()
    {
        UIChannelScreen.current_section = 0;
        UIController.instance.ShowScreen(UIController.EPopup.Channel);
    }

    public void OnButtonPlay()
    {
    }

    public void ScrollDown()
    {

    }

    public void ScrollUp()
    {

    }

    /// <summary>
    /// The screen is rebuilt on every open, and the callback runs synchronously after the fill.
    /// </summary>
    public override void In(delegate_InFinished callback = null)
    {
        base.In();
        FillData();
        if (callback != null)
            callback();
    }

    public override void Out(delegate_OutFinished callback = null)
    {
        base.Out();
        if (callback != null)
            callback();
    }

    public void ButtonOpenHelp()
    {
        UIController.instance.ShowGenericPopupInfo(UIGenericPopupInfo.InfoKeyPoint.State);
    }

    /// <summary>
    /// Each section button shows exactly one of the three panels and its matching active marker.
    /// </summary>
    public void ButtonChannel()
    {
        goRed.SetActive(true);
        goTalents.SetActive(false);
        goAlbum.SetActive(false);

        goActiveChannelbutton.SetActive(true);
        goActiveAlbumbutton.SetActive(false);
        goActiveTalentsbutton.SetActive(false);
    }

    public void ButtonTalents()
    {
        goRed.SetActive(false);
        goTalents.SetActive(true);
        goAlbum.SetActive(false);

        goActiveAlbumbutton.SetActive(false);
        goActiveChannelbutton.SetActive(false);
        goActiveTalentsbutton.SetActive(true);
    }

    public void ButtonAlbum()
    {
        goRed.SetActive(false);
        goTalents.SetActive(false);
        goAlbum.SetActive(true);

        goActiveAlbumbutton.SetActive(true);
        goActiveChannelbutton.SetActive(false);
        goActiveTalentsbutton.SetActive(false);
    }

    /// <summary>
    /// The toggle is switched at once, without rereading follower state from the social network
    /// data.
    /// </summary>
    public void AddFollower()
    {
        Engine.Get().socialNetworkDAO.CreateNewFollower(youtuber.GetID());
        followingSi.SetActive(true);
        followingNo.SetActive(false);

    }
    public void RemoveFollower()
    {
        Engine.Get().socialNetworkDAO.UnFollowFB(youtuber.GetID());
        followingSi.SetActive(false);
        followingNo.SetActive(true);
    }

    /// <summary>
    /// Repeats the checks FillData used to hide or show the button, and returns without action when
    /// they fail. Because &amp;&amp; binds tighter than ||, it returns if the house is below 2 or
    /// if the relation is neither 2 nor 4.
    /// </summary>
    public void OnButtonContratar()
    {
        if (youtuber.GetID() == Engine.Get().youtuber.GetID())
            return;

        long relation = -1;
        Friend_data fdata = FriendData.GetByYoutuber(youtuber.GetID());
        if (fdata != null)
            relation = fdata.Relation;

        if (Engine.Get().current_house < 2 || relation != 2 && relation != 4)
            return;

        // Whether the youtuber's character is in the scene decides between a scene action and a
        // direct change to the friend data.
        PlayerStateManager psm = Game.instance.GetPlayerInSceneWithId(youtuber.GetID());

        if (Engine.Get().collaborators.Get(youtuber.GetID()) == null)
        {
            // Contratar
            if (psm != null)
            {
                // In the scene, hiring is queued as an OA_AskCollaboration action of player[0]
                // toward that character. Off scene, the relation is raised directly.
                Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_AskCollaboration, psm, psm.GetComponentInChildren<TPlayer>(), true, PlayerTalkState.ETalkSubject.None));

                OnButtonClose();
            }
            else
            {
                FriendData.IncreaseRelation(FriendData.GetByYoutuber(youtuber.GetID()), false);

                OnButtonClose();
            }
        }
        else
        {
            //Despedir;
            if (psm != null)
            {
                // The yes/no popup waits for the photo. StopColaboration runs only on ok, but the
                // screen closes right away without waiting for the answer.
                Game.instance.youtubeGen.GetPhoto(youtuber, delegate (Sprite s, UnityEngine.Object data) {
                    UIController.instance.ShowGenericPopupBi(LocaleManager.getLiteral(youtuber.name), LocaleManager.getLiteral("_are_you_firing_me"), s, delegate (bool ok)
                    {
                        if (ok)
                        {
                            Engine.Get().npc.PerformAction(Game.instance.player[0], psm, FriendData.EFriendActions.StopColaboration, psm.GetComponentInChildren<TPlayer>(), FriendData.GetByYoutuber(youtuber.GetID()));
                        }
                    });
                });
                OnButtonClose();
            }
            else
            {
                // Off scene, firing breaks the relation straight away and marks the youtuber as a
                // Hater.
                FriendData.BreakRelation(FriendData.GetByYoutuber(youtuber.GetID()), FriendData.EFriendRelation.Hater);
                OnButtonClose();
            }
        }
    }
}
