/*
 * Television object tied to a console. Start finds the TConsole whose associatedTelevision is this
 * set, then copies that console's group and a numbered name. Update lights or darkens the screen
 * material while the set is in use. Clicking offers to create a gaming video or to continue the
 * current one, and the menu callback queues the matching order for player 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class TTelevision : TActionObject 
{
    Renderer renderer;
    Color colorOn = new Color(1f, 1f, 1f, 1f);
    private int group;
    private bool init;
    private List<string> actions;

    public override void Start()
    {
        base.Start();

        init = false;
        // Without a Game instance, Start stops with init false, so Update never runs its body.
        if (Game.instance == null)
            return;

        TObject console = Game.instance.tObjects.Find(o => o is TConsole && (o as TConsole).associatedTelevision == this);
        if (console == null)
        {
        }
        else
        {
            // Groups are zero-based, so group 0 is shown as "TV 1". If no console links here,
            // group stays 0 and literalName keeps whatever the base set.
            literalName = "TV " + (console.GetGroup()+1);
            group = console.GetGroup();
        }

        renderer = GetComponent<Renderer>();

        init = true;
    }


    public override int GetGroup()
    {
        return group;
    }

    public override void ClickedObject(Vector3 world)
    {
        base.ClickedObject(world);
        if (!canDoClick) return;

        List<UICircularMenu.MenuData> menues = new List<UICircularMenu.MenuData>();

        // The menu gets items only when a Gaming channel exists and the SeleccionarColaborador
        // tutorial objective is not active. Otherwise the menu is created empty.
        if (ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming) != null && !Engine.Get().tutorial.IsActiveObjective(TutorialState.EObjective.SeleccionarColaborador))
        {
            VideoMaker workingVideo = Engine.Get().GetMyYoutuberWorkingVideo();
            // A new video is offered when none is in progress or its status allows a new one.
            // Otherwise continue is offered, but only if no OA_CreateVideo order is already
            // queued.
            if (workingVideo == null || VideoMaker.CanCreateNewVideo(workingVideo.status))
            {
                menues.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("create_video_gaming"), 0));
            }
            else if (!Game.instance.player[0].IsOrderEnqueued(EOrderActions.OA_CreateVideo))
            {
                menues.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("continue_video"), 1));
            }
        }
       
        UISpawner.CreateMenu(world, menues.ToArray(), (index) =>
        {
            // The callback clears MultiplayerGamePending on every pick, including a dismissal, and
            // calls NotClickedObject at the end.
            UIGamesCollection.MultiplayerGamePending = false;
            if (index == 0)
            {
                Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Collection, Game.instance.player[0],
                    Game.instance.tObjects.Find(o => o is TCollectionGames), Engine.Get().youtuber.GetID()));
            }
            else if (index == 1)
            {
                ((UIVideoCreativity)UIController.instance.popups[15]).id_pc_group = 0;
                Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_CreateVideo, Game.instance.player[0], Engine.Get().youtuber.GetID()));
            }
           
            NotClickedObject();
            return;
        }, this);
    }

    private void OnActionClicked(int index)
    {
        NotClickedObject();
        if (index == -1) return;
    }

    protected override float GetDecreaseHealthRate()
    {
        return -20f;
    }

    public override void Update()
    {
            if (!init)
                return;

            base.Update();

            // Only material index 1 is changed, so a renderer with a single material is skipped.
            // In Unity, reading renderer.materials gives per-renderer instances.
            if (Game.instance.loading || renderer.materials.Length == 1)
                return;

            // While in use, emission is turned on in white. Otherwise it is set to black and the
            // _EMISSION keyword is disabled.
            if (isBeingUsed)
            {
                renderer.materials[1].SetFloat("_EmissionScaleUI", 1.0f);
                renderer.materials[1].SetColor("_EmissionColorUI", colorOn); 
                renderer.materials[1].SetColor("_EmissionColor", colorOn);
                renderer.materials[1].EnableKeyword("_EMISSION");
            }
            else
            {
                renderer.materials[1].SetFloat("_EmissionScaleUI", 0.0f);
                renderer.materials[1].SetColor("_EmissionColorUI", Color.black);
                renderer.materials[1].SetColor("_EmissionColor", Color.black);
                renderer.materials[1].DisableKeyword("_EMISSION");
            }

       
    }
}
