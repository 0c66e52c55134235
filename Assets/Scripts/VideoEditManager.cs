/*
 * Manages the video timeline and the effect slot. Clip cards are children of this object in
 * timeline order, together with one separator that marks the drop position. Each drop, removal or
 * forced recalculation sums the clip and effect costs, updates the VideoMaker's edition score, and
 * shows the render points still left. It then makes the owning UIVideoEditor refresh affordability
 * and the publish button.
 */
using System;
using System.Collections.Generic;
using DAO;

using UnityEngine;
using UnityEngine.UI;

public class VideoEditManager : MonoBehaviour
{
    /// <summary>
    /// Static and shared; when it is not -1, the next recalculatePoints resets the transitions next
    /// to that timeline position and sets it back to -1.
    /// </summary>
    public static int removed_index = -1;

    public Text render_points;
    public Image render_points_bar;
    public Text render_time;
	public Text upload_time;

	public GameObject separator;

    public Button publish_button;

    public float clipWidth;

	//force recalc: cuando se han eliminado clips
	public static bool force_recalculate = false;

    public GameObject panelTutorial1;
    public GameObject panelTutorial2;
    public GameObject panelTutorial3;
    public GameObject panelTutorial4;

    // UI
    public UIVideoEditor ui_video_editor;

	// EFFECTS
    public Transform effectsSlot;
	/// <summary>
	/// Counts placed effects; UIVideoEditorEffectsItem.isAvailable allows a new effect only while
	/// this is below 5.
	/// </summary>
	public int EffectSlotsCount = 0;

	/// <summary>
	/// Filled by recalculatePoints; until that runs it stays 0, so no effect with a positive cost
	/// counts as affordable.
	/// </summary>
	private long resting_render_points;

    void Start()
    {
        separator.SetActive(false);
    }

    public void setUIEditor(UIVideoEditor uiv)
    {
        ui_video_editor = uiv;
    }

    /// <summary>
    /// Resetting the count and forcing a recalculation makes the next Update refresh the labels and
    /// scores.
    /// </summary>
    void OnEnable()
    {
        EffectSlotsCount = 0;
		force_recalculate = true;
    }

	void Update() {
		if (force_recalculate) {
			force_recalculate = false;
			recalculatePoints ();
		}
	}

    /// <summary>
    /// The drop x position is divided by clipWidth and clamped between 0 and childCount-1. With
    /// clipWidth 100 and x 250 the clip goes to index 2. The separator is then moved back to the
    /// end and hidden.
    /// </summary>
    public void SlotDrop(ClipMaker clip, Vector2 position_drop)
    {
        clip.transform.SetParent(transform, false);
        int index = (int)(position_drop.x / clipWidth);
        if (index > transform.childCount - 1)
        {
            index = transform.childCount - 1;
        }
        if (index < 0)
        {
            index = 0;
        }
        clip.transform.SetSiblingIndex(index);
        separator.transform.SetSiblingIndex(transform.childCount - 1);
        separator.SetActive(false);

        recalculatePoints();

        ui_video_editor.UpdatePublishButton();
    }

    /// <summary>
    /// The effect goes back to the parent its DragHandler recorded. The slot count is lowered only
    /// when that handler exists.
    /// </summary>
    public void RemoveEffect(UIVideoEditorEffectsItem effects)
    {
        DragHandler dh = effects.transform.GetComponent<DragHandler>();
        if (dh != null)
        {
            effects.transform.SetParent(dh.originalParent, false);

			effects.active = false;

            SoundManager.playSound("efecto_clip_video");

			EffectSlotsCount--;

            recalculatePoints();
        }

        ui_video_editor.UpdatePublishButton();
    }

    public void EffectDrop(UIVideoEditorEffectsItem effects)
    {
        effects.transform.SetParent(effectsSlot);

		effects.active = true;

        Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.GastaBombillas);
        SoundManager.playSound("efecto_clip_video");
        EffectSlotsCount++;
        recalculatePoints();

        ui_video_editor.UpdatePublishButton();
    }

    /// <summary>
    /// The separator is kept so that GetClipCount and the drop indices stay correct; inactive
    /// children are not destroyed.
    /// </summary>
    public void EmptyEditor()
    {
        var children = new List<GameObject>();

        foreach (Transform child in transform)
            children.Add(child.gameObject);

        children.ForEach(child => { if (child.name != "Separator" && child != separator.transform) { if (child.gameObject.activeSelf) Destroy(child); } });

        EmptyTransform(effectsSlot.transform);
    }

    private void EmptyTransform(Transform t)
    {
        var children = new List<GameObject>();

        foreach (Transform child in t)
            children.Add(child.gameObject);

        children.ForEach(child => Destroy(child));

        ui_video_editor.UpdatePublishButton();
    }

    /// <summary>
    /// No drop preview is shown once 7 clips are in the timeline. Otherwise the separator is placed
    /// at the index the drop would use, with the same clamping as SlotDrop.
    /// </summary>
    public void onEnter(Transform slot, ClipMaker clip, int offset, Vector2 position_drop)
    {
        if (GetClipCount() >= 7) return;
        int index = (int)(position_drop.x / clipWidth);
        if (index > transform.childCount - 1)
        {
            index = transform.childCount - 1;
        }
        if (index < 0)
        {
            index = 0;
        }
        separator.transform.SetSiblingIndex(index);
        separator.SetActive(true);
    }

    public void onExit()
    {
        separator.transform.SetSiblingIndex(transform.childCount - 1);
        separator.SetActive(false);
    }

    /// <summary>
    /// Subtracts one for the separator, which is assumed to be the only non-clip child.
    /// </summary>
    public int GetClipCount()
    {
        return transform.childCount - 1;
    }


    public void recalculatePoints()
    {
        List<ClipMaker> clipsTmp = new List<ClipMaker>();

        int acum = 0;

        foreach (Transform child in transform)
        {
            ClipMaker clip = child.GetComponent<ClipMaker>();
            if (clip != null)
            {
                acum += clip.renderPointsCost;
                clipsTmp.Add(clip);
            }
        }

        List<Video_editor_effects> effectsTmp = new List<Video_editor_effects>();

        foreach (Transform child in effectsSlot)
        {
            UIVideoEditorEffectsItem effectsItem = child.GetComponent<UIVideoEditorEffectsItem>();
            if (effectsItem != null)
            {
                effectsTmp.Add(effectsItem.effectData);
            }
        }

        // The reset uses the list of clips gathered above, so removed_index refers to a position
        // after the removal: the clip now before it loses its right transitions and the clip now
        // at it loses its left ones.
        if (removed_index != -1)
        {
            //reset left clip transitions
            if (removed_index > 0 && (removed_index - 1) >= 0 && (removed_index - 1) < clipsTmp.Count) clipsTmp[removed_index - 1].resetRightTransitions();
            //rest right clip transitions
            if (removed_index < clipsTmp.Count && removed_index >= 0) clipsTmp[removed_index].resetLeftTransitions();

            removed_index = -1;
        }

        VideoMaker vs = ui_video_editor.videoMaker;

        if (vs != null)
        {

            vs.setEditionScore(clipsTmp, effectsTmp);

			// actualizar los tiempos: para que los ingresos hechos con los alquileres sean correctos.

			render_time.text = LocaleManager.formatTime (vs.data.Render_time);
			upload_time.text = LocaleManager.formatTime (vs.data.Upload_time);

            // Remaining points are the video's total, minus those already used, minus the placed
            // clips' costs. With 100 total, 20 used and 30 for clips, 50 remain and the bar shows
            // 0.5.
            resting_render_points = vs.data.Render_points - vs.render_points_used - acum;

			render_points.text = "" + resting_render_points ;

			render_points_bar.fillAmount = (float)resting_render_points / (float)vs.data.Render_points;
        }

        // actualizar estado effects.
        ui_video_editor.RefreshCanBuyEffects();
        ui_video_editor.RefreshCanBuyClips();

		// The score animations replay on every recalculation, including each drop and removal.
		ui_video_editor.playAnimScores ();
    }

	public long GetRestingRenderPoints(){
		return resting_render_points;
	}
}
