/*
 * Shows the parts owned in one computer group, chosen by groupPC: the main unit with its health
 * and speed, other parts in slots, and extra text for the microphone, webcam and editing software.
 * It also sets up repair and upgrade buttons. Repairs cost 20 scaled by the shop-price perk. A
 * free repair queues the player to fix the PC, and a paid one calls a technician. groupPC must be
 * set before In is called, or nothing is filled.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

using DAO;

public class UIInfoPC : UIGenericScreen {
	public Text mainCreativity, mainEdition, mainRecording, mainTitle, mainRendering;
	public Image mainImg;
	public Text[] rendering, title;
	public Image[] img;

	/// <summary>
	/// Owned item group to display. -1 means none and stops FillData.
	/// </summary>
	public int groupPC = -1;

	public Text pcspeed;
	public UICustomBar damage;

	public Text textDayBought;

	public Button shopButton;

	public Button repairButton;

	public Text infoTextWebcam;

	public Text infoTextMicro1;
	public Text infoTextMicro2;

	public Text infoTextSoftware;

	public Text repairText;

	protected override void FillData ()
	{
        if (Game.instance.loading) return;
		if (groupPC == -1) return;

		YoutuberController contr = YoutuberDAO.GetYoutuberController((int)YoutuberDAO.GetYoutuberPlayer().Id);

		Technology_items totalTech = new Technology_items ();
		totalTech.GetBySqlStatement ("select * from technology_item where technology_item.model = {0};", new object[] { 0 });

		float remainingLife = 0.0f;
		float health = 0.0f;

		Technology_items allItemsI = TechnologyDAO.GetItemsOwneds (groupPC);
		int iC = 0;

		foreach (Technology_item tech_ite in (List<Technology_item>)allItemsI) {
			// Model 0 is the main computer. The other models fill the slot arrays in the order
			// they come.
			if (tech_ite.Model == 0) {
				if(AssetsLoader.images.ContainsKey(tech_ite.Image_path))
					mainImg.sprite = AssetsLoader.images[tech_ite.Image_path].sprite;
				string image_path_i = ((TechonolgyItem.TYPE)tech_ite.Model).ToString ().ToLower ();
				mainTitle.text = LocaleManager.getLiteral ("pc_" + image_path_i + "_name_" + (tech_ite.Model_level + 1));
				mainRendering.text = tech_ite.Reward_rendering + "";

				Technology_owneds TOs = new Technology_owneds ();
				TOs.GetBySqlStatement ("select * from technology_owned where id_savegame = {0} and active = 1 and id_group = {1} and id_technology = {2}", new object[] { Engine.GetSavegame(), groupPC, tech_ite.Id });
				// Health and lifetime come from the first active owned row for this savegame,
				// group and item.
				remainingLife = TOs [0].Remaining_lifetime;
				health = TOs [0].Health;
				// Health is on a 0–100 scale, so 40 gives a bar at 0.4.
				damage.SetDoublePercent(health/100, 0.0f);

				// Speed is rendering times 30, at least 1, then times 5. Rendering 4 gives 120,
				// then 600, and rendering 0 gives 5.
				pcspeed.text = LocaleManager.formatNumberShortMHz(Mathf.Max(1,(int)tech_ite.Reward_rendering*30)*5);
			} else {
				string image_path = ((TechonolgyItem.TYPE)tech_ite.Model).ToString ().ToLower ();
				// Parts past the number of slots are left out.
				if (iC < img.Length){
					if(AssetsLoader.images.ContainsKey(tech_ite.Image_path))
						img[iC].sprite = AssetsLoader.images[tech_ite.Image_path].sprite;
					title [iC].text = LocaleManager.getLiteral ("pc_" + image_path + "_name_" + (tech_ite.Model_level + 1));
					rendering [iC].text = tech_ite.Reward_rendering + "";
					if(tech_ite.Model == 5)
					{
						//MICRO
						infoTextMicro1.text = LocaleManager.getLiteral("_mic_filter");
						// Filter lines run from Special_feature_1 down to 0 inclusive, so a value
						// of 2 lists filters 2, 1 and 0.
						for(int i = (int)tech_ite.Special_feature_1; i >= 0; i--)
						{
							infoTextMicro1.text += "\n- "+LocaleManager.getLiteral("_mic_filter_"+i);
						}
						infoTextMicro2.text = LocaleManager.getLiteral("_mic_recording");
						// Recording lines stop before 0, so a value of 2 lists only 2 and 1.
						for(int i = (int)tech_ite.Special_feature_2; i > 0; i--)
						{
							infoTextMicro2.text += "\n- "+LocaleManager.getLiteral("_mic_recording_"+i);
						}
					}
					else if(tech_ite.Model == 4)
					{
						infoTextWebcam.text = LocaleManager.getLiteral("_video_resolution");
						for(int i = (int)tech_ite.Special_feature_1; i >= 0; i--)
						{
							infoTextWebcam.text += "\n- "+LocaleManager.getLiteral("_video_resolution_"+i);
						}
					}
					else if(tech_ite.Model == 7)
					{
						infoTextSoftware.text = LocaleManager.getLiteral("_effects");

						Video_editor_effectss allVDE = new Video_editor_effectss ();
						allVDE.GetAll ();

						foreach (Video_editor_effects vde in (List<Video_editor_effects>)allVDE) {
							// Every effect whose version is at or below the software's level + 1
							// is listed.
							if (vde.Software_version <= tech_ite.Model_level + 1)
							{
								var item = vde.Name;
								infoTextSoftware.text += "\n- "+LocaleManager.getLiteral(item);
							}
						}
					}
					iC++;
				}
			}
		}

		// The perk power-up scales shop prices. A power-up of 0.1 makes the repair cost 20 × 1.1 =
		// 22.
		float priceDiscount = 1+Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);

		TComputer itemFree = (TComputer)Game.instance.tObjects.Find (item => item is TComputer && (item as TComputer).group == groupPC);

		repairText.text = LocaleManager.getLiteral("repair");
		// The price is added only when the repair isn't free.
		if(!itemFree.freeRepair())
		{
			repairText.text += " ("+LocaleManager.formatMoney(20*priceDiscount)+")";
		}


		//UPGRADE BUTTON
		if(Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.TechShop))
		{
			shopButton.interactable = true;
		}
		else
		{
			shopButton.interactable = false;
		}


		//REPAIR BUTTON
		bool flag = false;
		// Repair is offered only below 50 health. If no model-0 item is owned, health stays 0 and
		// repair is enabled.
		if (health < 50)  flag = true;
		if (flag)
		{
			repairButton.interactable = true;
		}
		else
		{
			repairButton.interactable = false;
		}
	}

	#region Buttons
	public void OnButtonClose(){
		Out();
	}

	public void onButtonUpgrade()
	{
		//Tienda -> COMPUTADOR
		if(Game.instance.GetEngine().progress.CheckProgressElement(ProgressController.ProgressElement.TechShop))
		{
			Out();
			// The store type is set before the shop order is queued, so the shop opens directly on
			// that store.
			UIWebShopScreen.directOpenStore = UIWebShopScreen.StoreType.Newejj;
			Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Shop,Game.instance.player[0]));
		}
	}

	public void OnButtonRepair(){
		float priceDiscount = 1+Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);

		TComputer pc = (TComputer)Game.instance.tObjects.Find (item => item is TComputer && (item as TComputer).group == groupPC);
		bool free = pc.freeRepair ();

		// No money is taken while the tutorial is active or when the repair is free. A failed
		// charge shows a popup, and the screen stays open.
		if (!Game.instance.GetEngine().tutorial.istutorialActive && !free && !Game.instance.GetEngine().SpendMoney(20*priceDiscount))
		{
			UIController.instance.GetFriendFace ((Sprite sprite,UnityEngine.Object data) => {
				UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_no_money_repair_title"),LocaleManager.getLiteral("_no_money_repair_desc"),sprite,null,8f);
			});
			return;
		}

		if (free)
		{
			// A free repair sends the player to the PC's repair point and counts toward the repair
			// mission.
			Game.instance.player[0].EnqueueAction (
				new OrderQueue (EOrderActions.OA_Repair, Game.instance.player[0], pc, pc.trStartRepair.position)
				);
			Engine.Get().missions.SetProgressByObjective ("mis_repair_pc",1);
		}
		else
		{
			Game.instance.GetEngine ().unexpectedIntruders.MakeTechnicianAppearence (pc);
		}
		this.OnButtonClose();

		//Tutorial
		Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.Reparar2);
		Game.instance.GetEngine().tutorial.CancelPostTutorial(TutorialManager.PostTutorial.Reparar);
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

	public void ButtonOpenHelp()
	{
		UIController.instance.ShowGenericPopupInfo(UIGenericPopupInfo.InfoKeyPoint.InfoPC);
	}
}
