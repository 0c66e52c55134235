/*
 * Runs the video editor screen. CustomFillData builds it from the engine's current working
 * VideoMaker: it creates a draggable card for each recorded clip and an effect item for each
 * effect allowed by the owned editing software version, then asks VideoEditManager to recalculate
 * points. Clip and effect items are reparented under this screen while dragged and snapped back to
 * their containers on release. Publishing hands the VideoMaker to the result screen. Closing
 * notifies the engine and pauses or cancels the related actions.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class UIVideoEditor : UIGenericScreen
{
    public bool generate = true;

    public Text windowTitle;

    public GameObject effectsContainer;
    public GameObject effectsItemsPrefab;

    public GameObject defaultClip;
    public Transform clipsContainer;

    public VideoEditManager editor;
	public Button publishButton;

	// DASHBOARD TUTORIAL
	public Animator anim_creativity;
	public Animator anim_recording;
	public Animator anim_editor;

	// PREVIEW
	public Image video_preview;

    private List<UIVideoEditorEffectsItem> editorEffectItems;

    private List<GameObject> clipsObjList;

    public VideoMaker videoMaker;

    /// <summary>
    /// Closing is blocked while the tutorial is active.
    /// </summary>
    public void closeButton()
    {
        if ((Engine.Get().tutorial.istutorialActive)) return;

        Close();

        if (videoMaker != null)
        {
            PlayerStateManager ps = Game.instance.GetPlayerFromId((int)videoMaker.data.Id_youtuber);
            // Only a youtuber other than the engine's own one has its current action cancelled.
            // Player 0's video order is paused below instead of cancelled.
            if ((ps != null) && ps.youtuber.GetID() != Engine.Get().youtuber.GetID()) ps.CancelCurrentAction();
        }

        // Finds the first create-video or wait-video order in player 0's queue; without one
        // nothing is paused.
        OrderQueue order = Game.instance.player[0].actionQueue.Find(o => o.order == EOrderActions.OA_CreateVideo || o.order == EOrderActions.OA_WaitVideo);
        if (order != null)
        {
            Game.instance.player[0].PauseCurrentAction(order.id);
        }
    }

    private void Close()
    {
        if (videoMaker != null)
            Game.instance.GetEngine().OnVideoStateChanged((int)videoMaker.data.Id_youtuber);

        Out();
    }

    /// <summary>
    /// Publishing needs at least one clip in the timeline, which is counted by
    /// VideoEditManager.GetClipCount.
    /// </summary>
    public void UpdatePublishButton()
    {
        if (editor.GetClipCount() <= 0)
        {
			publishButton.interactable = false;
			return;
        }
        else
        {
			publishButton.interactable = true;
		}
    }

    public void OnPublishButton()
    {
        // Repeats the clip check, so a click that reaches this method with an empty timeline does
        // nothing.
        if (editor.GetClipCount() <= 0)
        {
            Debug.Log("No hacer Nada! No hay clips");
            return;
        }

        videoMaker.readyToPublish();
        PlayerStateManager pState = Game.instance.GetPlayerFromId((int)videoMaker.data.Id_youtuber);
        // The player's action is cleared only when its next action is Idle; for a collaborator the
        // current order reference is cleared as well.
        if (pState.youtuber.nextAction == YoutuberController.YoutuberAction.Idle) {
            pState.currentAction = EPlayerActions.PA_None;
        }

        if (pState.isCollaborator)
        {
            pState.currentOrderQueue = null;
        }

        // Setting generate back to true marks that the next CustomFillData must rebuild the
        // screen; CustomFillData sets it to false at the end.
        generate = true;
        UIController.instance.ShowVideoResult(videoMaker);

        Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.Editar);
        Engine.Get().pendingWorkingVideoMaker = null;
    }

    /// <summary>
    /// Must run after Engine.currentWorkingVideoMaker has been set, because every later step reads
    /// videoMaker.
    /// </summary>
    public void CustomFillData()
    {
        videoMaker = Engine.Get().currentWorkingVideoMaker;

        editor.setUIEditor(this);
        clipsObjList = new List<GameObject>();

        // Clears the old cards, the timeline and the effect slot before new items are created, so
        // reopening the editor does not duplicate them.
        DeleteChildren(clipsContainer);
        editor.EmptyEditor();

        DeleteChildren(effectsContainer.transform);

        foreach (VideoMaker.ClipData clip in videoMaker.clips)
        {
            GameObject clipObj = GameObject.Instantiate(defaultClip, Vector3.zero, Quaternion.identity);
            ClipMaker clipMaker = clipObj.GetComponent<ClipMaker>();
            clipMaker.Init(clip);
            clipMaker.ApplySkillBonus();
            clipMaker.ShowLabels();
            clipMaker.setVideoManager(editor);

            // Resetting the rotation, scale and position after SetParent, then calling
            // resetOriginalParent, records clipsContainer as the place each card returns to when a
            // drag ends.
            clipObj.GetComponent<DragHandler>().floatingParent = this.transform;
            clipObj.transform.SetParent(clipsContainer);
            clipObj.gameObject.SetActive(true);
            clipObj.transform.localRotation = Quaternion.identity;
            clipObj.transform.localScale = Vector3.one;
            clipObj.transform.localPosition = Vector3.zero;
            clipObj.GetComponent<DragHandler>().resetOriginalParent();

            clipObj.GetComponent<DragHandler>().video_preview = video_preview;

            clipsObjList.Add(clipObj);
        }

        RefreshCanBuyEffects();
        RefreshCanBuyClips();

        UpdatePublishButton();

        // With no video-editor software owned, version 1 is used, so only effects whose
        // software_version is at most 1 are listed.
        int soft_version = 1;

        DAO.Technology_item item = TechnologyDAO.GetItemTypeOwned(videoMaker.data.Id_group_pc, TechonolgyItem.TYPE.SOFTWARE_VIDEO_EDITOR);

        if (item != null) {
            string ti_type = ((TechonolgyItem.TYPE)item.Model).ToString().ToLower();
            // The title key is built from the item type and level; for example a model level of 0
            // gives "pc_software_video_editor_name_1" once the type name is lowercased.
            windowTitle.text = LocaleManager.getLiteral("pc_"+ti_type+"_name_"+(item.Model_level+1));
        } else {
            windowTitle.text = LocaleManager.getLiteral("pc_software_name_1");
        }

        if(item != null) {
            soft_version = (int)item.Model_level + 1;
        }

        DAO.Video_editor_effectss editor_effects = new DAO.Video_editor_effectss ();
        // The {0} placeholder takes soft_version, so a version-3 editor lists every effect whose
        // software_version is 3 or lower.
        editor_effects.GetBySqlStatement ("select * from video_editor_effects where software_version<={0}", new object[] { soft_version });

        editorEffectItems = new List<UIVideoEditorEffectsItem> ();

        foreach (DAO.Video_editor_effects edef in editor_effects) {

			GameObject effectItem = GameObject.Instantiate(effectsItemsPrefab);
            UIVideoEditorEffectsItem uivee = effectItem.GetComponent<UIVideoEditorEffectsItem>();
            uivee.FillData(edef, editor);

            effectItem.GetComponent<DragHandler>().floatingParent = this.transform;
            effectItem.transform.SetParent(effectsContainer.transform);
            effectItem.gameObject.SetActive(true);
            effectItem.transform.localRotation = Quaternion.identity;
            effectItem.transform.localScale = Vector3.one;
            effectItem.transform.localPosition = Vector3.zero;

			editorEffectItems.Add(uivee);
        }

        // Recalculating at the end fills the score, time and render-point labels and refreshes
        // which clips and effects can be afforded.
        editor.recalculatePoints();
        generate = false;
    }

    /// <summary>
    /// Forces any card still being dragged to end the drag and returns it to clipsContainer.
    /// ReleaseAllDraggingStuff uses it so no card is left floating under the screen.
    /// </summary>
    public void CheckCardsPositions()
    {
        foreach (GameObject clipObj in clipsObjList)
        {
            DragHandler dh = clipObj.GetComponent<DragHandler>();
            if (dh != null && dh.dragging)
            {
                dh.OnEndDrag(null);
                dh.floatingParent = this.transform;
                clipObj.transform.SetParent(clipsContainer);
                clipObj.transform.localRotation = Quaternion.identity;
                clipObj.transform.localScale = Vector3.one;
                clipObj.transform.localPosition = Vector3.zero;
                dh.resetOriginalParent();
            }
        }
    }

    public void CheckEffectsPositions()
    {
        foreach (UIVideoEditorEffectsItem effectsItem in editorEffectItems)
        {
            DragHandler dh = effectsItem.GetComponent<DragHandler>();
            if (dh != null && dh.dragging)
            {
                dh.OnEndDrag(null);
                dh.floatingParent = this.transform;
                // Effects that were being dragged are parented back under the effects container.
                effectsItem.transform.SetParent(effectsContainer.transform);
                effectsItem.transform.localRotation = Quaternion.identity;
                effectsItem.transform.localScale = Vector3.one;
                effectsItem.transform.localPosition = Vector3.zero;
                effectsItem.GetComponent<DragHandler>().resetOriginalParent();
            }
        }
    }

    public void RefreshCanBuyEffects()
    {

        // editorEffectItems stays null until CustomFillData has run. This guard lets
        // VideoEditManager call the method earlier. The loop reads the container's children, so an
        // effect that was moved into the effect slot is not refreshed here.
        if (editorEffectItems == null) return;

        foreach (Transform effectItem in effectsContainer.transform)
        {
            UIVideoEditorEffectsItem uivee = effectItem.GetComponent<UIVideoEditorEffectsItem>();
            if (uivee != null)
                uivee.CheckCanBuy();
        }
    }

    public void RefreshCanBuyClips()
    {
        // Only cards still in clipsContainer are refreshed; clips already placed in the timeline
        // are not.
        if (videoMaker.clips == null) return;
        
        foreach (Transform clipObj in clipsContainer.transform)
        {
            ClipMaker clip = clipObj.GetComponent<ClipMaker>();

            if(clip != null)
                clip.CheckCanBuy();
        }
    }

	void playAnimCreativity() {
		if (anim_creativity.isInitialized) {
			anim_creativity.Play("TextInfoEditor");
		}
	}

	void playAnimRecording() {
		if (anim_recording.isInitialized) {
			anim_recording.Play("TextInfoEditor");
		}
	}

	void playAnimEditor() {
		if (anim_editor.isInitialized) {
			anim_editor.Play("TextInfoEditor");
		}
	}

	/// <summary>
	/// Starts the three score animations 0, 0.3 and 0.6 seconds apart. Invoke needs the method
	/// names as strings, so renaming those methods means updating them here too.
	/// </summary>
	public void playAnimScores() {
		Invoke("playAnimCreativity", 0);
		Invoke("playAnimRecording", 0.3f);
		Invoke("playAnimEditor", 0.6f);
	}

	void Start() {
		Game.instance.GetEngine().tutorial.UpdateReferencesState();
	}

    /// <summary>
    /// Children are copied to a list first so that destroying them does not disturb the loop over
    /// the Transform. Inactive children are kept.
    /// </summary>
    private void DeleteChildren(Transform t)
    {
        var children = new List<GameObject>();

        foreach (Transform child in t)
            children.Add(child.gameObject);

		children.ForEach(child => { if(child.activeSelf) Destroy(child); });
    }

    public override void In(UIGenericScreen.delegate_InFinished callback = null)
    {
        base.In();

        if (callback != null)
            callback();
    }

    public override void Out(UIGenericScreen.delegate_OutFinished callback = null)
    {
        base.Out(null);
        // Clearing the current working VideoMaker on every close means CustomFillData needs the
        // engine to set it again before the next open.
        Engine.Get().currentWorkingVideoMaker = null;

        if(callback != null)
            callback();
    }

	public void ButtonOpenHelp(){
		UIController.instance.ShowGenericPopupInfo(UIGenericPopupInfo.InfoKeyPoint.EditorVideo);
	}

    public void ReleaseAllDraggingStuff()
    {
        CheckCardsPositions();
        CheckEffectsPositions();
        editor.recalculatePoints();
    }
}
