/*
 * Compares the player's current house, on the left, with the next one, on the right. All of these
 * values are read from parallel HouseData arrays indexed by house number. The right panel and the
 * move requirements show only when a next house exists. The move button becomes usable only after
 * the story step tied to the current house is complete and the player can pay the next house's
 * money requirement. OnMoveButton charges that amount, then either starts a story step or moves
 * the player, raises the house index and reloads the room.
 */
using DAO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIInfoHouse : UIGenericScreen
{
	/// <summary>
	/// Picture for each house, indexed by house number. Any house beyond its length keeps its old
	/// picture.
	/// </summary>
	public Sprite[] spriteHomes;

	[Header("LEFT")]
	public Text titleCasa_izq;
	public Text precioAlq_izq;
	public Text numColab_izq;
	public Text numInv_izq;
	public Text cocina_izq;
	public Text estudiar_izq;
	public Text cursos_izq;
	public Text asistenta_izq;
	public Text companeros_izq;
	public Text velInter_izq;
	public Image imageIzq;

	[Header("RIGHT")]
	public GameObject right_house;
	public Text titleCasa_der;
	public Text precioAlq_der;
	public Text numColab_der;
	public Text numInv_der;
	public Text cocina_der;
	public Text estudiar_der;
	public Text cursos_der;
	public Text asistenta_der;
	public Text companeros_der;
	public Text velInter_der;
	public Image imageDer;

	[Header("CENTER")]
	public GameObject house_req;
	public Text literalLevel;
	public Text literalMoney;
	public Image checkLevel;
	public Image checkMoney;

	public Button move_button;

	public Image faceIcon;

	private List<GameObject> prosConts;

	protected override void FillData ()
	{
        if (Game.instance.loading) return;

        // Every left-panel value uses this index and every right-panel value uses index + 1.
        int currentHouse = Game.instance.GetEngine().current_house;

		if (prosConts == null)
			prosConts = new List<GameObject>();
		if (prosConts.Count > 0) {
			foreach (var item in prosConts) {
				DestroyImmediate (item);
			}
		}
		titleCasa_izq.text 	= LocaleManager.getLiteral ("_title_casa_" + currentHouse);
		precioAlq_izq.text 	= LocaleManager.formatMoney (HouseData.alquiler[currentHouse]);
		numColab_izq.text 	= HouseData.puestos[currentHouse].ToString ();
		velInter_izq.text 	= HouseData.internet[currentHouse].ToString () + " Mbps";
		numInv_izq.text 	= LocaleManager.formatNumber (HouseData.guests[currentHouse]);
		cocina_izq.text 	= LocaleManager.getLiteral (HouseData.food[currentHouse]);
		estudiar_izq.text 	= HouseData.study[currentHouse] ? LocaleManager.getLiteral ("_yes") : LocaleManager.getLiteral ("_no");
		cursos_izq.text 	= HouseData.courses[currentHouse] ? LocaleManager.getLiteral ("_yes") : LocaleManager.getLiteral ("_no");
		asistenta_izq.text 	= HouseData.xaxa[currentHouse] ? LocaleManager.getLiteral ("_yes") : LocaleManager.getLiteral ("_no");
		companeros_izq.text = HouseData.homemate[currentHouse] ? LocaleManager.getLiteral ("_yes") : LocaleManager.getLiteral ("_no");
		house_req.SetActive(true);
		right_house.SetActive(true);
		// The button starts disabled and only the requirement branch below can enable it.
		move_button.interactable = false;
		literalLevel.text = string.Empty;

		faceIcon.sprite = Game.instance.GetEngine().youtuber.spritePhoto;

		if (currentHouse < spriteHomes.Length)
			imageIzq.sprite 	= spriteHomes [currentHouse];
		// The last house has no next one. For example, with six rent entries, house 5 hides the
		// right panel and requirements and stops here.
		if (currentHouse >= (HouseData.alquiler.Length - 1))
		{
			house_req.SetActive(false);
			right_house.SetActive(false);
			return;
		}

		//NARRATIVAAAAAA
		if ((currentHouse == 0 && !Engine.Get ().narrativa.IsPasoCompleted (Narrativa.EPaso.Casa1_Cambiar))
			|| (currentHouse == 1 && !Engine.Get ().narrativa.IsPasoCompleted (Narrativa.EPaso.Casa2_MasEspacio))
			|| (currentHouse == 2 && !Engine.Get ().narrativa.IsPasoCompleted (Narrativa.EPaso.Casa3_Cambiar))
			|| (currentHouse == 3 && !Engine.Get ().narrativa.IsPasoCompleted (Narrativa.EPaso.Casa4_Cambiar))
			|| (currentHouse == 4 && !Engine.Get ().narrativa.IsPasoCompleted (Narrativa.EPaso.Casa5_NumeroUno))
		) 
		{
			// Until the story step for this house is complete, the requirements are hidden and
			// moving is blocked.
			house_req.SetActive(false);
			checkLevel.gameObject.SetActive (false);
			checkMoney.gameObject.SetActive (false);
			literalLevel.gameObject.SetActive (false);
			literalMoney.gameObject.SetActive (false);
			move_button.interactable = false;
		}
		else
		{
			literalLevel.gameObject.SetActive (false);
			literalMoney.gameObject.SetActive (true);

			// The level requirement always counts as met. Only money decides whether the move
			// button is enabled.
			bool levelRequired = true;
			// Money is compared with the next house's requirement. For example, 500 against a
			// requirement of 400 enables the button.
			bool moneyRequired = Game.instance.GetEngine().Money >= HouseData.moneyReq [currentHouse+1];

			if(levelRequired && moneyRequired)
				move_button.interactable = true;

			checkLevel.gameObject.SetActive (levelRequired);
			// The level text is filled even though its object was hidden just above.
			literalLevel.text = LocaleManager.getLiteral ("_requisito_nivel", "n", HouseData.levelReq [currentHouse+1].ToString ());
			checkMoney.gameObject.SetActive (moneyRequired);
			literalMoney.text = LocaleManager.formatMoney(HouseData.moneyReq [currentHouse+1]);
		}
		if(currentHouse + 1 < spriteHomes.Length)
			imageDer.sprite 	= spriteHomes [currentHouse+1];
		titleCasa_der.text 	= LocaleManager.getLiteral ("_title_casa_"+(currentHouse+1));
		precioAlq_der.text 	= LocaleManager.formatMoney (HouseData.alquiler[currentHouse+1]);
		numColab_der.text 	= HouseData.puestos[currentHouse+1].ToString ();
		velInter_der.text 	= HouseData.internet[currentHouse+1].ToString () + " Mbps";
		numInv_der.text 	= LocaleManager.formatNumber (HouseData.guests[currentHouse+1]);
		cocina_der.text 	= LocaleManager.getLiteral (HouseData.food[currentHouse+1]);
		estudiar_der.text 	= HouseData.study[currentHouse+1] ? LocaleManager.getLiteral ("_yes") : LocaleManager.getLiteral ("_no");
		cursos_der.text 	= HouseData.courses[currentHouse+1] ? LocaleManager.getLiteral ("_yes") : LocaleManager.getLiteral ("_no");
		asistenta_der.text 	= HouseData.xaxa[currentHouse+1] ? LocaleManager.getLiteral ("_yes") : LocaleManager.getLiteral ("_no");
		companeros_der.text = HouseData.homemate[currentHouse+1] ? LocaleManager.getLiteral ("_yes") : LocaleManager.getLiteral ("_no");
	}

	public void OnMoveButton()
	{
		// The same next-house amount shown in the panel is charged. Nothing happens if SpendMoney
		// reports that the charge failed.
		if(Engine.Get().SpendMoney(HouseData.moneyReq [Engine.Get().current_house+1]))
		{
			//Check narrativa
			if(Engine.Get().current_house == 1)
			{
				//El paso acaba empezando la mudanza
				Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa2_Cambiar,true);
			}
			else
			{
				Engine.Get().current_house++;
				// The loading flag makes every FillData return early until the new room has
				// loaded.
				Game.instance.loading = true;
				Game.currentEngine = Engine.Get();
				Loader.LoadRoom();
			}
			OnButtonClose();
		}
	}

	#region Buttons
	public void OnButtonClose(){
		Out();
	}
	#endregion

	#region UIGenericScreen
	public override void In(UIGenericScreen.delegate_InFinished callback = null)
	{
		base.In (null);
		FillData ();
		if (callback != null)
			callback ();
	}

	public override void Out (UIGenericScreen.delegate_OutFinished callback = null)
	{
		base.Out (null);
		if (callback != null)
			callback ();
	}
	#endregion
}
