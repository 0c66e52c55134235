/*
 * Components of a PC workstation. Each part uses its owning TComputer for its group and health
 * key, and TComputer counts the active parts to decide whether it is complete. The headphones can
 * be moved onto a player's eye bone and later restored. The monitor glows only while its PC has
 * health left, and it hosts the editor and shop screens, which are created on first use and shown
 * through the monitor's own cameras.
 */
using UnityEngine;

public class TComputerPart : TObject
{
	[Header("Computer part")]
	public TComputer computer;
	public TechonolgyItem.TYPE type;

	public override int GetUniqueID()
	{
		// The ID joins the group, the type in two digits and the id in three: group 1, type 3,
		// id 7 gives 103007, so parts of different groups or types never share one.
		return int.Parse(computer.group + ((int)type).ToString("00") + id.ToString("000"));
	}

	public override int GetGroup()
	{
		return computer.group;
	}
}

public class THeadphone : TComputerPart
{
	/// <summary>
	/// Transform state and shader are captured in Start so that Remove can undo PutOnPlayer.
	/// </summary>
	Transform originalParent;
	Vector3 originalPosition, originalScale;
	Quaternion originalRotation;
	new Renderer renderer;
	Shader originalShader;

	public override void Start()
	{
		base.Start();

		renderer = GetComponent<Renderer>();
		originalScale = transform.localScale;
		originalParent = transform.parent;
		originalPosition = transform.position;
		originalRotation = transform.rotation;
		// Only the first material's shader is saved, and Remove puts it back on every material.
		originalShader = renderer.materials[0].shader;
	}

	public void PutOnPlayer(PlayerStateManager player)
	{
        // Attaching to the eye bone with an identity local transform places the headphones at that
        // bone's origin at unit scale.
        transform.SetParent(player.customizer.gameObject.GetComponentInChildren<BipedBones>().eyeBone);
		transform.localPosition = Vector3.zero;
		transform.localScale = Vector3.one;
		transform.localRotation = Quaternion.identity;
		
		// Reading renderer.materials returns this renderer's own material instances, so the shader
		// swap leaves shared materials untouched.
		for (int i = 0; i < renderer.materials.Length; i++) {
			renderer.materials[i].shader = Game.instance.myShader;
		}
	}
	
	public void Remove()
	{
		transform.SetParent(originalParent);
		transform.position = originalPosition;
		transform.rotation = originalRotation;
		transform.localScale = originalScale;

		foreach (Material m in renderer.materials) {
			m.shader = originalShader;
		}
	}
}

public class TKeyboard : TComputerPart
{

}

public class TMicro : TComputerPart
{

}

public class TMonitor : TComputerPart
{
	public enum UIType
	{
		Shop,
		Editor
	}

	[Header("UI Monitor")]
	public Camera worldCam;
	public Camera uiCam;
	public GameObject ui;
	public GameObject uiScaler;

	[HideInInspector]
    public UIWebShopScreen shopScreen;
	[HideInInspector]
	public UIVideoEditor editorScreen;

	new Renderer renderer;
	Color colorOn = new Color(1, 1, 1, 1);

	public override void Start()
	{
		base.Start();
		renderer = GetComponentInChildren<Renderer>();
	}

	public override void Update()
	{
		base.Update();

		if (Game.instance.loading)
			return;

		// The health key is the owning PC's ID, not this part's.
		if (renderer != null && Engine.Get().techHealth != null && Engine.Get().techHealth.objects.ContainsKey(computer.GetUniqueID()))
		{
            // Health below 0.01 turns off the emission of material slot 1; otherwise it glows
            // white at scale 1.5, and this is rewritten every frame.
            if (Game.instance.GetEngine().techHealth.objects[computer.GetUniqueID()] < 0.01f)
            {
                renderer.materials[1].SetFloat("_EmissionScaleUI", 0);
                renderer.materials[1].SetColor("_EmissionColorUI", Color.black);
                renderer.materials[1].SetColor("_EmissionColor", Color.black);
                renderer.materials[1].DisableKeyword("_EMISSION");
            }
            else
            {
                renderer.materials[1].SetFloat("_EmissionScaleUI", 1.5f);
                renderer.materials[1].SetColor("_EmissionColorUI", colorOn);
                renderer.materials[1].SetColor("_EmissionColor", colorOn);
                renderer.materials[1].EnableKeyword("_EMISSION");
            }
        }
	}

	public void ActivateUI(UIType _type, VideoMaker videoMaker)
	{
        // The call is refused when the requested screen is already active, or when the video
        // belongs to another youtuber or is automatic.
        if (_type == UIType.Editor && editorScreen != null && editorScreen.gameObject.activeSelf)
        {
            Debug.LogError("ERROR!!!! TRYING TO OPEN EDITOR WHEN ALREADY OPENED!!!!");
            return;
        }

        if (_type == UIType.Shop && shopScreen != null && shopScreen.gameObject.activeSelf)
        {
            Debug.LogError("ERROR!!!! TRYING TO OPEN SHOP WHEN ALREADY OPENED!!!!");
            return;
        }
        if (videoMaker != null)
        {
            if (videoMaker.data.Id_youtuber != Engine.Get().youtuber.GetID() ||
                videoMaker.data.Automatic == 1)
            {
                Debug.LogError("ERROR!!!! TU NO HAS D'OBRIR PANTALLA PAQUET!!!!");
                return;
            }
        }

        // Both screens are hidden first so that only the requested one ends up active.
        if (editorScreen != null)
        {
            editorScreen.gameObject.SetActive(false);
        }

        if (shopScreen != null)
        {
            shopScreen.gameObject.SetActive(false);
        }

	    if (_type == UIType.Editor)
	    {
			// The engine's current working video is set here even when videoMaker is null.
			Engine.Get ().currentWorkingVideoMaker = videoMaker;
		    
			if (editorScreen == null)
            {
                // The editor is created once from the prefab under uiScaler and placed in popup
                // slot 1; later calls reuse it.
                GameObject menuToSpawn = GameObject.Instantiate(UIController.instance.prefabUiEditor);
                UIVideoEditor screenController = menuToSpawn.GetComponent<UIVideoEditor>();
                editorScreen = screenController;
                editorScreen.transform.SetParent(uiScaler.transform, false);
				UIController.instance.popups [1] = editorScreen;
            }
			
            editorScreen.gameObject.SetActive(true);
			editorScreen.CustomFillData ();
			UIController.instance.ShowScreen (UIController.EPopup.CreateVideo);
        }
        else if (_type == UIType.Shop)
        {
            if (shopScreen == null)
            {
                // The shop is created the same way on first use and placed in popup slot 4.
                GameObject menuToSpawn = GameObject.Instantiate(UIController.instance.prefabUiWebShop);
                UIWebShopScreen screenController = menuToSpawn.GetComponent<UIWebShopScreen>();
                shopScreen = screenController;

                menuToSpawn.transform.SetParent(uiScaler.transform, false);
				UIController.instance.popups [4] = shopScreen;
            }

            shopScreen.gameObject.SetActive(true);
            shopScreen.CustomFillData();
			UIController.instance.ShowScreen(UIController.EPopup.Shop);
        }

		// Whichever screen opened, the view switches to this monitor's world camera and its UI
		// camera is turned on.
		Game.instance.cameras.SetCamera(worldCam);
		ui.SetActive(true);
		uiCam.gameObject.SetActive(true);
	}

	public void DisableUI()
	{
		// DisableUI reverses ActivateUI: the screens are hidden, all UI screens are closed, the UI
		// camera and UI root are turned off, and the main camera is restored.
		if (editorScreen != null)
        {
            editorScreen.gameObject.SetActive(false);
			editorScreen.ReleaseAllDraggingStuff();
        }

        if (shopScreen != null)
        {
            shopScreen.gameObject.SetActive(false);
        }


		UIController.instance.HideAllScreens ();
		uiCam.gameObject.SetActive(false);
		ui.SetActive(false);
		Game.instance.cameras.SetMainCamera();
	}
}

public class TMouse : TComputerPart
{

}

public class TWebcam : TComputerPart
{
	
}
