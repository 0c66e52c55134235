/*
 * Fills a hover panel for one life objective: its localized title and description, the reward type
 * tied to the player's perk, the perk reward as a percentage, and the milestone for the current
 * tier.
 */
using UnityEngine;
using UnityEngine.UI;

using DAO;

public class UILifeObjHover : MonoBehaviour {
	public Text title;
	public Text statType;
	public Text statReward;
	public Text description;
	public Text objective;
	public Text progress;
	public void FillData(Life_objective lobj)
	{		
		title.text = LocaleManager.getLiteral (lobj.Objetivo +"_title");
		description.text = LocaleManager.getLiteral (lobj.Objetivo +"_desc");
		statType.text = getRewardText().ToString();
		// A reward of 0.15 is shown as "15%".
		statReward.text = (Game.instance.GetEngine().lifeObjectives.GetPerkreward(true)*100) + "%";

		objective.text = LocaleManager.getLiteral(lobj.Objetivo+"_title");
		// Milestones are separated by ';' and indexed by tier, so "5;10;20" at tier 1 shows "10".
		progress.text = lobj.Milestone.Split (';')[Game.instance.GetEngine().lifeObjectives.GetObjectiveTier (lobj.Objetivo)];
	}


	private LifeObjectivesDAO.Recompensas getRewardText()
	{
		YoutuberDAO.Perks perk = Game.instance.GetEngine().youtuber.perks;
		if (perk == YoutuberDAO.Perks.Superstar) return LifeObjectivesDAO.Recompensas.PercentageVideoViews;
		if (perk == YoutuberDAO.Perks.Ricachon) return LifeObjectivesDAO.Recompensas.VideoRewrds;
		if (perk == YoutuberDAO.Perks.Enrollado) return LifeObjectivesDAO.Recompensas.FriendsProgress;
		if (perk == YoutuberDAO.Perks.Lumbreras)  return LifeObjectivesDAO.Recompensas.StudyTime;
		if (perk == YoutuberDAO.Perks.Juerguista) return LifeObjectivesDAO.Recompensas.PartyReward;
		if (perk == YoutuberDAO.Perks.Romantico)  return LifeObjectivesDAO.Recompensas.MoreThanFriendsProgress;
		// Perks not matched above fall back to the video-views reward.
		return LifeObjectivesDAO.Recompensas.PercentageVideoViews;
	}
}
