/*
 * PC workstation made of child parts. It can be clicked only on the active floor and only while
 * all seven part types are active. Its click menu is built from tech health, tutorial state,
 * courses and progress. Each entry carries an id that OnActionClicked dispatches on: 123 shop, 0
 * repair, 1 replace, 2 new gaming video, 3 info, 4 upgrade shop, 5 continue video.
 * GetDecreaseHealthRate supplies the wear rate and ages lifeTime, and freeRepair decides between a
 * self repair and a paid technician.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using System.Linq;

public class TComputer : TGenericConsole
{
	List<TComputerPart> parts;
	/// <summary>
	/// Toggled in Update, so raycasts can't hit the PC until it is complete and on the current
	/// floor.
	/// </summary>
	new Collider collider;
	public Transform trStartRepair;
	public Transform trStartShot;
	public Transform endCameraCreativityTransform; //Transform to set after creating video. Where the technician must jump!
	public Camera creativityCamera; //Camera allocated in the player. We use it to know the times the player has been in the view during recording
	public Animator animatorTaburete;
	public CameraWebCamRealtimeRT cameraWebcamRT;
	/// <summary>
	/// Null when the PC has no ObjectFloor parent; Update then treats it as present on every floor.
	/// </summary>
	ObjectFloor objFloor;
	
	public override void Start ()
	{
		base.Start ();

		objFloor = GetComponentInParent<ObjectFloor>();
		literalName = "PC " + (group + 1);
		collider = GetComponent<Collider>();
		parts = new List<TComputerPart>(gameObject.GetComponentsInChildren<TComputerPart>());
		if (animatorTaburete != null) animatorTaburete.gameObject.SetActive(false);

        // Any menu still open when loading completes is closed.
        Game.eventLoadingCompleted += Game_eventLoadingCompleted;
	}

    private void Game_eventLoadingCompleted()
    {
        UISpawner.RemoveMenu();
    }

    public override CameraWebCamRealtimeRT GetCameraWebcamController()
    {
        return cameraWebcamRT;
    }

    void OnDisable()
    {
    }

    public bool IsComplete()
	{
        // A part type counts only when at least one child of that type is active itself; the state
        // of its parents is not checked.
        bool mo = parts.Find(o => o is TMonitor && o.gameObject.activeSelf) != null;
        bool rat = parts.Find(o => o is TMouse && o.gameObject.activeSelf) != null;
        bool cam = parts.Find(o => o is TWebcam && o.gameObject.activeSelf) != null;
        bool mic = parts.Find(o => o is TMicro && o.gameObject.activeSelf) != null;
        bool key = parts.Find(o => o is TKeyboard && o.gameObject.activeSelf) != null;
        bool cpu = parts.Find(o => o is TCase && o.gameObject.activeSelf) != null;
        bool cau = parts.Find(o => o is THeadphone && o.gameObject.activeSelf) != null;

		return mo && rat && cam && mic && key && cpu && cau;
	}

    public override int GetUniqueID()
	{
		// Group 2 parses "-2" into -2, which is the key used for this PC in techHealth.objects;
		// group 0 gives 0.
		return int.Parse("-" + group);
	}

	public override void ClickedObject(Vector3 world)
	{
		base.ClickedObject(world);

		if (!canDoClick) {
			return;
		}

        List<bool> interactable = new List<bool>();
        List<UICircularMenu.MenuData> myBools = new List<UICircularMenu.MenuData>();

        bool repair = false;
        bool replace = false;

        // Without a techHealth entry for this PC, neither repair nor replace is offered.
        if (Game.instance.GetEngine().techHealth.objects.ContainsKey(GetUniqueID()))
        {
            if (Game.instance.GetEngine().tutorial.IsActiveObjective(TutorialState.EObjective.Reparar))
            {
                // While the repair tutorial is active, health above 50 is forced down to 30 so
                // that the repair entry below appears.
                if (Game.instance.GetEngine().techHealth.objects[GetUniqueID()] > 50f)
                {
                    Game.instance.GetEngine().techHealth.objects[GetUniqueID()] = 30f;
                }
            }

            // Health below 40 offers repair, health below 2 marks the PC dead, and lifeTime under
            // 10 offers replacement; for example, health 35 with lifeTime 8 sets both repair and
            // replace.
            if (Game.instance.GetEngine().techHealth.objects[GetUniqueID()] < 40f)
			{
                repair = true;
			}
			if (Game.instance.GetEngine().techHealth.objects[GetUniqueID()] < 2f)
            {
				isDead = true;
			}
			if (lifeTime < 10f)
            {
                replace = true;
			}
		}

		if (!Game.instance.GetEngine().tutorial.istutorialActive || Game.instance.GetEngine().tutorial.IsActiveObjective(TutorialState.EObjective.AbreTienda))
		{
            myBools.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral(EOrderActions.OA_Shop.ToString()), 123));
		}

        // The perk value is added to 1, so a perk of 0.2 turns the 20 repair cost into 24.
        float pricemultiplier = 1.0f + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);

        //INFO
        if (!Game.instance.GetEngine().tutorial.istutorialActive || Game.instance.GetEngine().tutorial.IsActiveObjective(TutorialState.EObjective.Reparar) || Game.instance.GetEngine().tutorial.IsActiveObjective(TutorialState.EObjective.Reparar2))
        {
            myBools.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_info"), 3));
        }

		if (!Game.instance.GetEngine().tutorial.istutorialActive || Game.instance.GetEngine().tutorial.IsActiveObjective(TutorialState.EObjective.MejorarPC))
		{
            if (Engine.Get().progress.CheckProgressElement(ProgressController.ProgressElement.TechShop))
            {
                myBools.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("update_pc"), 4));
            }
		}

		if (!Game.instance.GetEngine().tutorial.istutorialActive)
		{
            if (replace)
			{
				loadPrice();
				// loadPrice fills price before the label and the money check use it.
				myBools.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("replace") + " (" + LocaleManager.formatMoney(price * pricemultiplier) + ")", 1, Game.instance.GetEngine().Money >= price * pricemultiplier));
			}

			if (repair)
			{
                // Repair entries appear only when no friend is a technician and the intruders'
                // oneTimeTechnician flag is off.
                if(Game.instance.friends.Find(f => f.isTechnician) == null && !Engine.Get().unexpectedIntruders.oneTimeTechnician)
                {
                    // A free self repair is always listed; the paid entry is hidden while a party,
                    // study or outside-video order is queued.
                    if (freeRepair())
                        myBools.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("repair"), 0));
                    else if (!Game.instance.player[0].IsOrderEnqueued(EOrderActions.OA_GoParty) &&
                        !Game.instance.player[0].IsOrderEnqueued(EOrderActions.OA_Study) &&
                        !Game.instance.player[0].IsOrderEnqueued(EOrderActions.OA_VideoOutside))
                        myBools.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("repair") + " (" + LocaleManager.formatMoney(20f * pricemultiplier) + ")", 0, Game.instance.GetEngine().Money >= 20f * pricemultiplier));
                }
			}

			if (ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming) != null)
			{
				if (!Engine.Get().tutorial.IsActiveObjective(TutorialState.EObjective.SeleccionarColaborador))
				{
					VideoMaker work = Engine.Get().GetMyYoutuberWorkingVideo();
                    // With no manual video in progress a new video is offered; otherwise an
                    // unfinished working video without a queued create-video order can be
                    // continued.
                    if (!Engine.Get().IsManualVideoInProgress())
						myBools.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("create_video_gaming"), 2));
					else if (work != null && !Game.instance.player[0].IsOrderEnqueued(EOrderActions.OA_CreateVideo))
						myBools.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("continue_video"), 5));
				}
			}
		}

        UISpawner.CreateMenu(world, myBools.ToArray(), OnActionClicked, this);
    }

    public override void Update()
    {
        base.Update();

        // Off the active floor the collider is disabled; on it, the collider follows IsComplete,
        // and enabled is written only when it changes.
        if (objFloor == null || Game.instance.currentActiveFloor == objFloor.floor)
        {
            if (IsComplete())
            {
                if (!collider.enabled)
                {
                    collider.enabled = true;
                }
            }
            else if (collider.enabled)
            {
                collider.enabled = false;
            }
        }
        else if (collider.enabled)
        {
            collider.enabled = false;
        }
    }

    private void OnActionClicked(int index)
	{
		NotClickedObject();

        if(index == -1)
            return;

        // 123 is the shop entry's id, kept outside the 0–5 range used by the other entries.
        if (index == 123)
        {
            UIWebShopScreen.directOpenStore = UIWebShopScreen.StoreType.Main; 
            Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Shop, Game.instance.player[0], this));
            // The outline is turned off on the PC of this group, and this step is skipped when
            // none is found.
            TObject addObject = Game.instance.tObjects.Find(item => item is TComputer && (item as TComputer).group == group);
            if (addObject != null)
            {
                OutlineObject outline = addObject.GetComponent<OutlineObject>();
                outline.DisableTutorialOutline();
            }
        }

		if (index == 0)
		{
            bool repair = freeRepair();
            float pricemultiplier = 1.0f + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);

            // SpendMoney runs, and money is taken, only outside the tutorial and only when the
            // repair isn't free; if it fails, the no-money popup is shown and nothing is repaired.
            if (!Engine.Get().tutorial.istutorialActive && !repair && !Game.instance.GetEngine().SpendMoney(20f * pricemultiplier))
			{
				UIController.instance.GetFriendFace(delegate (Sprite sprite, UnityEngine.Object data) { 
					UIController.instance.ShowGenericPopupHomo (LocaleManager.getLiteral ("_no_money_repair_title"), 
				                                         LocaleManager.getLiteral ("_no_money_repair_desc"), sprite); } );
				return;
			}

            // A free repair is done by the player at trStartRepair and counts toward the repair
            // mission; a paid one calls in a technician instead.
            if (repair)
            {
                Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Repair, Game.instance.player[0], this, trStartRepair.position));
                Engine.Get().missions.SetProgressByObjective("mis_repair_pc", 1);
            }
            else
                Game.instance.GetEngine().unexpectedIntruders.MakeTechnicianAppearence(this);
		}

		if (index == 1)
		{
			Replace();
		}

		if (index == 2)
		{
			(UIController.instance.popups[15] as UIVideoCreativity).id_pc_group = GetGroup();
            // The pending multiplayer flag is cleared before the first player is sent to the game
            // collection with this youtuber's ID.
            UIGamesCollection.MultiplayerGamePending = false;
            Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Collection, Game.instance.player[0], Game.instance.tObjects.Find(o => o is TCollectionGames), Engine.Get().youtuber.GetID()));
          
        }

		if (index == 3)
		{
			OpenInfoMenu();
			Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.Reparar);
		}

		if (index == 4)
		{
			UIWebShopScreen.directOpenStore = UIWebShopScreen.StoreType.Newejj;
			Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Shop, Game.instance.player[0], this));
			// Unlike the shop entry, this takes the first PC in the object list, which need not be
			// this one.
			TComputer openedPc = ((TComputer)Game.instance.tObjects.Find(item => item is TComputer));
			OutlineObject outline = openedPc.GetComponent<OutlineObject>();
			outline.DisableTutorialOutline();
			Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.MejorarPC);
		}

		if (index == 5)
		{
            (UIController.instance.popups[15] as UIVideoCreativity).id_pc_group = GetGroup();
			Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_CreateVideo, Game.instance.player[0]));
		}
	}

	void OpenInfoMenu()
	{
		(UIController.instance.popups [20] as UIInfoPC).groupPC = GetGroup();
		UIController.instance.ShowScreen(UIController.EPopup.InfoPC);
	}

	public float GetComputerHealthRate()
	{
		// Calling this also ages lifeTime, since GetDecreaseHealthRate subtracts delta time on
		// every call.
		return GetDecreaseHealthRate();
	}

	protected override float GetDecreaseHealthRate()
	{
		// While loading or in the tutorial, health doesn't drop and lifeTime doesn't age.
		if (Game.instance.loading || Game.instance.GetEngine().tutorial.istutorialActive)
			return 0;

		lifeTime -= Game.instance.GetEngine().delta_time;

		float computer;
        // div_x falls from 1 at full lifetime toward 0 as lifeTime runs out; at half the lifetime
        // it is 1 - 0.5^4 = 0.9375.
        float div_x = 1f - Mathf.Pow(1f - (lifeTime / TObject.startingLifetime), 4f);
		
		// The rate is -10/div_x, giving -12 after scaling at full lifetime and -12.8 at half;
		// below 0.5 it jumps to -2500 × 1.2 = -3000, which also keeps the division away from a
		// div_x near zero.
		if(lifeTime >= 0.5f)
			computer = -10f * (1f/div_x);
		else
			computer = -2500f;
		
		return computer * 1.2f;
	}

	public bool freeRepair()
	{
		bool repair = false;
		int cousesPC = 0;

		// Courses count only as a chain, medium after basic and advanced after medium, so basic
		// plus advanced without medium counts as 1.
		if (Engine.Get().courses.HasCourse(Courses.CourseType.TechPc_bas, Engine.Get().youtuber.GetID()))
			cousesPC++;
		if (cousesPC == 1 && Engine.Get().courses.HasCourse(Courses.CourseType.TechPc_med, Engine.Get().youtuber.GetID()))
			cousesPC++;
		if (cousesPC == 2 && Engine.Get().courses.HasCourse(Courses.CourseType.TechPc_adv, Engine.Get().youtuber.GetID()))
			cousesPC++;

		// One course allows a free repair above 20 health and two allow it above 10; all three
		// always allow it, and with none it is never free.
		switch (cousesPC)
		{
		case 1:
			repair = (20f < Game.instance.GetEngine().techHealth.objects[GetUniqueID()]);
			break;
		case 2:
			repair = (10f < Game.instance.GetEngine().techHealth.objects[GetUniqueID()]);
			break;
		case 3:
			repair = true;
			break;
		default:
			break;
		}
		return repair;
	}
}
