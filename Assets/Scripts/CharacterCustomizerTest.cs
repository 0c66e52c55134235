/*
 * Test harness for the avatar customizer: Start builds one label row per piece type, and cLoad
 * preloads piece data and dresses a fresh AvatarData. Only after that does init let Update and
 * OnGUI run. Update rewrites each row's label from the avatar's current piece. OnGUI draws
 * per-type buttons that change the model, variation or color, re-customize the avatar and tell the
 * property editor about the new piece, with every change going through AvatarData first and
 * PlayerCustomizer second.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class CharacterCustomizerTest : MonoBehaviour {
    public GameObject           goLoading;

    public AvatarData           avatar;
    public PlayerCustomizer     customizer;

    public bool                 showCustomizer;

    public GameObject           info;
    public RectTransform        content;
    Dictionary<PieceData.Type, UICustomizerPieceInfo> pieceInfos;

    public UIClothPropertiesEditor          editor;

    bool                        init;

    void Start()
    {
        init = false;
        goLoading.SetActive(true);

        pieceInfos = new Dictionary<PieceData.Type, UICustomizerPieceInfo>();
        // Rows are created before loading so they exist when init turns true; a type appearing
        // twice in the helper would make Add throw.
        foreach (PieceData.Type type in PieceData.PieceDataValuesHelper)
        {
            GameObject go = Instantiate(info);
            go.transform.SetParent(content);
            // Scale is reset after SetParent, which by default keeps the world transform and can
            // leave the row scaled under its new parent.
            go.transform.localScale = Vector3.one;
            pieceInfos.Add(type, go.GetComponent<UICustomizerPieceInfo>());
        }

        StartCoroutine(cLoad());
    }

    IEnumerator   cLoad()
    {
        yield return StartCoroutine(AvatarCombination.instance.cPreLoadData());

        avatar = new AvatarData();

		customizer.Customize (avatar, () => {}, false);

        // Every child renderer is forced on after customizing; OnGUI repeats this on each call.
        foreach (Renderer r in customizer.gameObject.GetComponentsInChildren<Renderer>())
        {
            r.enabled = true;
        }

        init = true;
        // Waits one frame before hiding the loading overlay.
        yield return null;

        goLoading.SetActive(false);
        UILoading.instance.HideLoading();
    }

	public void notifyEditor(int i){
		// Lets callers that only have an int pass the piece type; the value is cast without a
		// range check.
		notifyEditor ((PieceData.Type)i);
	}

	public void notifyEditor(PieceData.Type type){
		string genericPart = string.Empty;
		string textureFilename = string.Empty;

		// textureFilename is filled through ref alongside the returned generic part name.
		genericPart = avatar.GetGenericPartAndTexture (ref textureFilename, type);
		DAO.Avatar_piece piece = avatar.GetPiece (type);

		editor.ClothItemChanged (genericPart, textureFilename, (int)type, (int)piece.Type, (int)piece.Variation, (int)piece.Color, (int)avatar.sex);
		editor.UpdateAvatarDescriptor (avatar);
	}

    void Update()
    {
        if (!init)
            return;
        
        foreach(PieceData.Type type in PieceData.PieceDataValuesHelper)
        {
            UICustomizerPieceInfo pieceInfo = pieceInfos[type];
            // Find returns null if the avatar has no piece of this type, and reading piece.Type
            // would then throw.
            DAO.Avatar_piece piece = avatar.pieces.Find(o => o.Enum_type == (int)type);

            int model = (int)piece.Type;
            int variation = (int)piece.Variation;
            int color = (int)piece.Color;

            // For a piece with model 2, variation 0 and color 1, the label shows the type name,
            // then model = 2, var = 0 and color = 1 on separate lines.
            pieceInfo.label.text = type.ToString() + "\n" + "model = " + model + "\nvar = " + variation + "\ncolor = " + color;
        }
    }

    void OnGUI()
    {
        if (!showCustomizer || !init)
            return;

        if (GUI.Button(new Rect(Screen.width - 100, 0, 100, 30), "Combine"))
        {
            customizer.CombineCurrent(true, 512);
        }

        // The Sex toggle fills row 0; each type's buttons go on row type+1, and each row is 5% of
        // the screen height.
        if (GUI.Button(new Rect(0, 0, Screen.width * 0.2f, Screen.height * 0.05f), "Sex"))
        {
            avatar.ChangeSex();
            customizer.Customize(avatar, null, false);
        }

        foreach (PieceData.Type type in PieceData.PieceDataValuesHelper)
        {
            PieceData[] pieces = AvatarCombination.instance.GetPiecesForAvatar(type, (PieceData.Sex)avatar.sex);
            DAO.Avatar_piece piece = avatar.pieces.Find(o => o.Enum_type == (int)type);

            // The model button appears only when this sex has more than one piece of the type; &&
            // short-circuits, so GUI.Button is not drawn otherwise.
            if (pieces.Length > 1 && GUI.Button(new Rect(0, Screen.height * ((int)type + 1) * 0.05f, Screen.width * 0.1f, Screen.height * 0.05f), type.ToString() + " type"))
            {
                avatar.ChangePiece(type);

				// A new model resets variation and color to 0, since the old indices may not exist
				// for it.
				avatar.SetVariation(type, 0);
				avatar.SetColor(type, 0);

                customizer.Customize(avatar, null, false);
				notifyEditor (type);
            }

            // Bounds are checked before pieces and variacionsData are indexed, and && stops
            // evaluation early, so an out-of-range index never reaches the list access.
            if (piece.Type >= 0 && piece.Type < pieces.Length && pieces[piece.Type].variacionsData.Count > 1
                && GUI.Button(new Rect(Screen.width * 0.1f, Screen.height * ((int)type + 1) * 0.05f, Screen.width * 0.1f, Screen.height * 0.05f), type.ToString() + " variation"))
            {
                avatar.ChangeVariation(type);

                // A new variation resets color to 0 for the same reason.
                avatar.SetColor(type, 0);
                
                customizer.Customize(avatar, null, false);
				notifyEditor (type);
            }

            // The color button needs the current variation to offer more than one color, after the
            // same ordered bounds checks.
            if (piece.Type >= 0 && piece.Type < pieces.Length && piece.Variation >= 0 && piece.Variation < pieces[piece.Type].variacionsData.Count
                && pieces[piece.Type].variacionsData[((int)piece.Variation)].color.Count > 1
                && GUI.Button(new Rect(Screen.width * 0.2f, Screen.height * ((int)type + 1) * 0.05f, Screen.width * 0.1f, Screen.height * 0.05f), type.ToString() + " color"))
            {
                avatar.ChangeColor(type);

                customizer.Customize(avatar, null, false);
				notifyEditor (type);
            }
        }

        // Renderers are re-enabled on every OnGUI call, so any renderer turned off elsewhere comes
        // back on within the frame.
        foreach (Renderer r in customizer.gameObject.GetComponentsInChildren<Renderer>())
        {
            r.enabled = true;
        }
    }
}
