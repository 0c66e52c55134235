/*
 * Fills the weekly expenses screen. It shows the rent of the current house, the salary of each
 * collaborator other than the main youtuber in up to four slots, and the total of rent plus
 * salaries.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIWeeklyExpenses : UIGenericScreen {

	public Text houseName;
	public Image houseImage;
	public Text housePrice;
	public Text salaryTotals;
	public Text[] colabsName;
	public Text[] colabsSalary;
	public Image[] colabsImage;
	public Text totalExpenses;

	protected override void FillData()
	{
		base.FillData();

		if(Game.instance.loading)
		{
			return;
		}

		int house_id = Game.instance.GetEngine().current_house;

		houseName.text = LocaleManager.getLiteral("_title_casa_"+house_id);
		housePrice.text = LocaleManager.formatMoney(HouseData.alquiler[house_id]);

		// The house picture comes from the sprites of popup 21, read as UIInfoHouse. It is left
		// unchanged when the house id has no sprite.
		if(house_id < (UIController.instance.popups[ 21 ] as UIInfoHouse).spriteHomes.Length)
		{
			houseImage.sprite = (UIController.instance.popups[ 21 ] as UIInfoHouse).spriteHomes[(int)house_id];
		}

		float salaryTotal = 0;
		int currentIdx = 0;

		foreach(YoutuberController y in Engine.Get().collaborators.Get())
		{
			if(y.GetID() != Engine.Get().youtuber.GetID())
			{
				colabsName[currentIdx].text = y.name;
				float salary = Engine.Get().collaborators.GetCollaboratorSalary(y.GetID());
				salaryTotal += salary;
				colabsSalary[currentIdx].text = LocaleManager.formatMoney(salary);
				// idx is a copy of the slot index for the photo callback, which may run after
				// currentIdx has moved on.
				int idx = currentIdx;
				Game.instance.youtubeGen.GetPhoto(y, delegate(Sprite s,UnityEngine.Object data) {
					colabsImage[idx].sprite = s;
				}, null);
				currentIdx ++;
			}
		}

		// Unused slots up to four show "-" and a zero salary, and their pictures are left as they
		// were.
		for(; currentIdx < 4; currentIdx++)
		{
			colabsName[currentIdx].text = "-";
			colabsSalary[currentIdx].text = LocaleManager.formatMoney(0);
		}

		salaryTotals.text = LocaleManager.formatMoney(salaryTotal);
		// The total is salaries plus rent. With salaries of 100 and 150 and a rent of 300, the
		// screen shows 250 and 550.
		totalExpenses.text = LocaleManager.formatMoney(salaryTotal + HouseData.alquiler[house_id]);
	}
	public void OnButtonClose()
	{
		Out(null);
	}

	/***** SUPER ****/

	public override void In(delegate_InFinished callback)
	{
		base.In(callback);
		FillData();
		if(callback != null)
		{
			callback();
		}
	}
	public override void Out(delegate_OutFinished callback)
	{
		base.Out(callback);
		if(callback != null)
		{
			callback();
		}
	}
}
