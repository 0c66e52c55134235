/*
 * Holds the highlight state of one object and applies it each LateUpdate to a list of Highlighter
 * components. MousePickerOutline sets and clears isOutlined through SetOutline and DisableOutline.
 * SetTutorialOutline adds flashing with an optional timeout. Non-player objects create their
 * highlighters in Start. Player objects get them from GrabPlayerRenderers or SetHighlighters and
 * light up whenever any of the player's outlines is outlined.
 */
using UnityEngine;
using System.Collections.Generic;

public class OutlineObject : MonoBehaviour
{
    public Renderer[] renderers;

    //config
    public bool isPlayer;
    public bool isOutlined, isTutorialed;
    public PlayerStateManager player;

    Shader shaderPlayerOccluded, shaderPlayerOccludedDoubleSided;
    /// <summary>
    /// Both colours use alpha 220: yellow for tutorial flashing and white for the hover outline.
    /// </summary>
    Color colorTutorial = new Color32(230, 230, 000, 220), colorOutline = new Color32(255, 255, 255, 220);
    private List<HighlightingSystem.Highlighter> highlighters = new List<HighlightingSystem.Highlighter>();

    void Awake()
    {
        if (Game.instance == null) return;
        shaderPlayerOccluded = Game.instance.myShader;
        shaderPlayerOccludedDoubleSided = Game.instance.myShaderDoubleSided;
        
    }

    void Start()
    {
        isOutlined = false;

        // Player objects skip this step; GrabPlayerRenderers or SetHighlighters fills their list.
        if (!isPlayer)
        {
            // With no renderers assigned, every renderer in this object and its children gets a
            // highlighter.
            if (renderers == null || renderers.Length == 0)
            {
                renderers = GetComponentsInChildren<Renderer>();
                foreach (Renderer r in renderers) highlighters.Add(r.gameObject.AddComponent<HighlightingSystem.Highlighter>());

            }
            else
            {
                foreach (Renderer r in renderers) highlighters.Add(r.gameObject.AddComponent<HighlightingSystem.Highlighter>());
            }
        }
    }

    public void SetHighlighters(HighlightingSystem.Highlighter[] hs)
    {
        highlighters.Clear();
        highlighters.AddRange(hs);
        foreach (HighlightingSystem.Highlighter h in hs) h.enabled = true;
    }

    public void GrabPlayerRenderers()
    {
        renderers = player.gameObject.GetComponentsInChildren<Renderer>();
        highlighters.Clear();
        for (int i = 0; i < renderers.Length; i++)
        {
            HighlightingSystem.Highlighter h = renderers[i].gameObject.GetComponent<HighlightingSystem.Highlighter>();
            if (h == null) h = renderers[i].gameObject.AddComponent<HighlightingSystem.Highlighter>();
            h.OccluderOn();
            highlighters.Add(h);
        }
    }
    
    
    public void SetOutline()
    {
        // Hovers do nothing while the selected youtuber is not interactable, except on monitors,
        // televisions and PC buyers.
        if (!Engine.Get().IsSelectedYoutuberInteractable() &&  GetComponent<TMonitor>() == null && GetComponent<TTelevision>() == null && GetComponent<TBasicPCBuyer>() == null) return;

        // Floors take the outline flag but keep the current cursor.
        if (GetComponent<TFloor>() == null && GameCursor.instance != null)
        {
            GameCursor.instance.SetCursor(GameCursor.CursorType.CLICK);
        }
        isOutlined = true;
    }

    /// <summary>
    /// Flashes between white and yellow at frequency 1. A new call cancels any pending timeout, and
    /// a timeout of zero or less keeps the flag until DisableTutorialOutline.
    /// </summary>
    public void SetTutorialOutline(float timeout=-1f)
    {
        isTutorialed = true;  
        foreach (HighlightingSystem.Highlighter h in highlighters)
        {
            h.FlashingParams(colorOutline, colorTutorial, 1f);
            h.FlashingOn();
        }

        CancelInvoke("DisableTutorialOutline");
        if (timeout > 0f) Invoke("DisableTutorialOutline", timeout);
    }

    /// <summary>
    /// Only clears the flag. LateUpdate then turns the highlighters off unless the object is still
    /// outlined.
    /// </summary>
    public void DisableTutorialOutline()
    {
        isTutorialed = false;
    }

    void LateUpdate()
    {
        if (!isPlayer)
        {
            if (isOutlined)
            {
                foreach (HighlightingSystem.Highlighter h in highlighters)
                {
                    h.OccluderOn();
                    h.On(colorOutline);
                }
            }
            else if(!isTutorialed)
            {
                foreach (HighlightingSystem.Highlighter h in highlighters)
                {
                    h.Off();
                }
            }
        }
        else if(!isTutorialed)
        {
            bool alguno = false;
            // Any one outlined part of the player lights this object's highlighters, so hovering
            // one part outlines every player object running this check.
            for (int i = 0; i < player.outlines.Length; i++)
            {
                if (player.outlines[i].isOutlined)
                {
                    alguno = true;
                    break;
                }
            }
            if (alguno)
            {
                foreach (HighlightingSystem.Highlighter h in highlighters)
                {
                    h.OccluderOn();
                    h.On(colorOutline);
                }
            }
            else
            {
                foreach (HighlightingSystem.Highlighter h in highlighters)
                {
                    h.Off();
                }
            }
        }

    }

    public void DisableOutline()
    {
        // An early return here leaves isOutlined set, so the highlight stays on until a later call
        // gets through.
        if (Game.instance == null || Game.instance.cameras.mainCamera == null || GameCursor.instance == null) return;
        GameCursor.instance.SetCursor(GameCursor.CursorType.NORMAL);
        isOutlined = false;
    }
}
