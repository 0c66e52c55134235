/*
 * Tracks per-savegame progress on life objectives tied to the youtuber's perk. Init groups every
 * objective by perk and keeps those of the current perk in myObjectives, the only keys that
 * updates and percentages act on. Each objective has one count row per tier; the tier is the
 * number of completed rows, and Milestone holds a ';'-separated target per tier. Updates clamp
 * progress to the target, ClaimReward completes the row and grants XP, and RechargeMyData then
 * opens the next tier's row.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;

public class LifeObjectivesDAO
{
	public enum Recompensas
	{
		PercentageVideoViews,
		VideoEnergy,
		VideoRewrds,
		ShopPrices,
		FriendsProgress,
		StudyTime,
		PartyReward,
		NoPartyMood,
		MoreThanFriendsProgress
	}

	public const string OBJ_VISUALIZACINES = "obj_visualizaciones";
	public const string OBJ_SUSCRIPTORES = "obj_subscriptores";
	public const string OBJ_CAJA = "obj_caja";
	public const string OBJ_ACCION_MARCA = "obj_accion_marca";
	public const string OBJ_AMIGOS = "obj_amigos";
	public const string OBJ_CHATS = "obj_chats";
	public const string OBJ_VIDEOS = "obj_videos";
	public const string OBJ_EXAMEN = "obj_examen";
	public const string OBJ_CURSOS = "obj_cursos";
	public const string OBJ_PARTIES = "obj_fiestas";
	public const string OBJ_PHOTOCALL = "obj_photocall";
	public const string OBJ_DATES = "obj_citas";
	public const string OBJ_KISSES = "obj_besos";
	/// <summary>
	/// Objectives grouped by perk id; Perks.None is left out.
	/// </summary>
	public Dictionary<int, LifeFeature> features;
	public DAO.Life_objectives objectives;
	public DAO.Life_objective_counts objectiveCounts;
	public Dictionary<string, DAO.Life_objective> myObjectives;
	/// <summary>
	/// Guards the one-time grouping; repeating it would make Dictionary.Add throw on keys already
	/// present.
	/// </summary>
	bool initialized;
	/// <summary>
	/// Zero means not yet computed; see CalculatePerkReward.
	/// </summary>
	float perkRewardGood;

	public LifeObjectivesDAO ()
	{
		myObjectives = new Dictionary<string, DAO.Life_objective> ();
		objectives = new DAO.Life_objectives ();
		objectiveCounts = new DAO.Life_objective_counts ();
		//Iniciamos el diccionario de carácteristicas con sus objetivos y cuentas
		features = new Dictionary<int, LifeFeature> ();
	}

	public event Action<DAO.Life_objective> OnObjectiveCompleted;
	public event Action OnAllObjectivesCompleted;
	public event Action OnUpdateObjective;

	public void Init ()
	{
		if (!initialized) {
			objectives.GetAll ();
			foreach (DAO.Life_objective objective in objectives) {
				
				YoutuberDAO.Perks actualPerk = (YoutuberDAO.Perks)objective.Rasgo;
				int perkid = (int)actualPerk;
				if (actualPerk == YoutuberDAO.Perks.None)
					continue;
				if (!features.ContainsKey (perkid)) {
					LifeFeature newFeat = new LifeFeature (perkid);
					features.Add (newFeat.id, newFeat);
				}
				features [perkid].objectives.Add (objective);
				// Only the perk held at the first Init call fills myObjectives; later calls skip
				// this loop.
				if (Game.instance.GetEngine ().youtuber.perks == actualPerk)
					myObjectives.Add (objective.Objetivo, objective);
			}
			initialized = true;
		}
		// Runs on every call, refreshing rows and the perk reward.
		RechargeMyData ();
		CalculatePerkReward ();
	}

	/// <summary>
	/// Reloads this savegame's rows, then calls CheckObjective with zero for each objective without
	/// an open row, which creates the next tier's row while tiers remain.
	/// </summary>
	public void RechargeMyData ()
	{
		objectiveCounts.GetBySqlStatement ("select * from life_objective_count where id_savegame={0}", Engine.GetSavegame ());
		foreach (DAO.Life_objective objective in objectives) {
			DAO.Life_objective dobj = objective;
			DAO.Life_objective_count count = objectiveCounts.Find (o => o.Id_objetivo == dobj.Id && o.Complete == 0);
			if (count == null) {
				CheckObjective (dobj.Objetivo, 0.00f);
			}
		}
	}

	public DAO.Life_objective GetObjective (string rel)
	{
		foreach (DAO.Life_objective objective in objectives) {
			if (rel == objective.Objetivo)
				return objective;
		}
		return null;
	}

	/// <summary>
	/// Returns the current tier's row, or null once every tier is completed.
	/// </summary>
	public DAO.Life_objective_count GetObjectiveCount (string rel)
	{
		DAO.Life_objective objective = GetObjective (rel);
		int tier = GetObjectiveTier (rel);
		foreach (DAO.Life_objective_count count in objectiveCounts) {
			if (objective.Id == count.Id_objetivo && count.Tier == tier) {
				return count;
			}
		}
		return null;
	}

	public int GetObjectiveTier (string rel)
	{
		int count = 0;
		DAO.Life_objective objective = GetObjective (rel);
		// Counts completed rows, so it reaches the Milestone entry count once all are claimed.
		count = objectiveCounts.FindAll (o => o.Id_objetivo == objective.Id && o.Complete == 1).Count;
		return count;
	}

	public float GetObjectivePercentage (string rel)
	{
		DAO.Life_objective objective = GetObjective (rel);
		if (myObjectives.ContainsKey (rel)) {
			DAO.Life_objective_count count = GetObjectiveCount (rel);
			if (count == null)
				return 0.0f;
			// Milestone "10;50;100", tier 1, Progress 25 gives 25/50 = 0.5; progress is clamped on
			// update, so this tops out at 1.
			return count.Progress / float.Parse (myObjectives [rel].Milestone.Split (';') [count.Tier]);
		}

		return 0.0f;
	}



	public void CheckObjective (string rel)
	{
		DAO.Life_objective objective = GetObjective (rel);
		if (myObjectives.ContainsKey (rel)) {
			CheckObjective (rel, 1);
		}
	}

	public void CheckObjective (string rel, float quant)
	{
		InternalUpdateValueObjective (rel, quant, false);
	}

	/// <summary>
	/// Incremental objectives keep the larger of stored progress and quant instead of adding.
	/// </summary>
	public void SetValueObjective (string rel, float quant)
	{
		InternalUpdateValueObjective (rel, quant, true);
	}

	void InternalUpdateValueObjective (string rel, float quant, bool overrideResult)
	{
		if (myObjectives.ContainsKey (rel)) {
			DAO.Life_objective objective = GetObjective (rel);
			DAO.Life_objective_count objective_count = GetObjectiveCount (rel);
			bool createNewObjective = false;
			// No open row: a new one is made only while Milestone has an entry for the next tier.
			if (objective_count == null) {
				if (objective.Milestone.Split (';').Length > GetObjectiveTier (rel)) {
					objective_count = new DAO.Life_objective_count ();
					objective_count.Id_savegame = Engine.GetSavegame ();
					objective_count.Id_objetivo = objective.Id;
					objective_count.Tier = GetObjectiveTier (rel);
					createNewObjective = true;
					Missions.needs_update = true;
				}
			}
			if (objective_count != null && objective_count.Complete == 0) {
				float new_value = 0.0f;
				// Target 10, Progress 8: CheckObjective adds 1 to give 9, SetValueObjective with
				// 12 gives 12; non-incremental objectives take quant directly.
				if (objective.Incremental > 0) {
					new_value = objective_count.Progress;
					if (overrideResult)
						//Para los objetivos incrementales quiero, siempre, el máximo valor. Por tanto en ese caso hago un MAX de ahora y new value.
						new_value = Mathf.Max (new_value, quant);
					else
						new_value += quant;
				} else {
					new_value = quant;
				}
				//Guardo el valor máximo entre el nuevo y el antiguo
				objective_count.Progress = Mathf.Max (objective_count.Progress, new_value);
				// Clamping to the target makes a percentage of exactly 1 the claimable state.
				if (objective_count.Progress > float.Parse (objective.Milestone.Split (';') [objective_count.Tier])) {
					objective_count.Progress = float.Parse (objective.Milestone.Split (';') [objective_count.Tier]);
					Missions.needs_update = true;
				}

				objective_count.Save ();

				// Reloads the cached rows so GetObjectiveCount can find the new one.
				if (createNewObjective)
					RechargeMyData ();
			}
			// Raised for any key in myObjectives, even when nothing changed.
			if (OnUpdateObjective != null) {
				UnityEngine.Debug.Log ("Callback UpdateObjective");
				OnUpdateObjective ();
			}
		} 
	}

	public void ClaimReward (string rel)
	{
		// Percentage is 0 outside myObjectives, so only the current perk's finished tiers can be
		// claimed.
		if (GetObjectivePercentage (rel) >= 1) {
			DAO.Life_objective objective = GetObjective (rel); 
			DAO.Life_objective_count count = GetObjectiveCount (rel);

			UISpawner.StartExpFX (Game.instance.player [0].transform.position, () => {
				// XP is a share of the gap to the next level: levels needing 1000 and 1500 with
				// Rewardxp_perc 20 give 500*20/100 = 100.
				int quantity = YoutuberController.getExperienciePerLevel (Engine.Get ().youtuber.GetLevel () + 1) - YoutuberController.getExperienciePerLevel (Engine.Get ().youtuber.GetLevel ());
				quantity = quantity * (int)objective.Rewardxp_perc / 100;
				Game.instance.GetEngine ().youtuber.AddMainExp (quantity);
			});

			// Completing the row raises the tier; RechargeMyData then opens the next one if any.
			count.Complete = 1;
			count.Save ();

			RechargeMyData ();

			if (OnObjectiveCompleted != null) {
				OnObjectiveCompleted (objective);
			}

			if (CheckAllObjectivesCompleted ()) {
				if (OnAllObjectivesCompleted != null) {
					OnAllObjectivesCompleted ();
				}
			}
		}
	}

	public bool CheckAllObjectivesCompleted ()
	{
		int n = 0;
		foreach (string key in myObjectives.Keys) {
			if (GetObjectiveTier (key) >= myObjectives [key].Milestone.Split (';').Length) {
				n += 1;
			}
		}

		// No objectives for the perk never counts as all completed.
		return n > 0 && n >= myObjectives.Count;
	}

	public float GetPerkPowerup (Recompensas situation)
	{
		return 0;
	}

	/// <summary>
	/// Bad outcomes always give -0.1.
	/// </summary>
	public float GetPerkreward (bool isGood)
	{
		if (isGood) {
			if (perkRewardGood == 0) {
				CalculatePerkReward ();
			}
			return perkRewardGood;
		}
		return -0.1f;
	}

	/// <summary>
	/// Base 0.05 plus 0.05 per objective with a completed tier, so two give 0.15. The
	/// result is at least 0.05, so GetPerkreward only computes it when Init has not.
	/// </summary>
	float CalculatePerkReward ()
	{
		float reward = 0.05f;
		foreach (string key in myObjectives.Keys) {
			if (GetObjectiveTier (key) > 0) {
				reward += 0.05f;
			}
		}
		perkRewardGood = reward;
		return perkRewardGood;

	}
}

public class LifeFeature
{
	public int id;
	public List<DAO.Life_objective> objectives;

	public LifeFeature (int _id)
	{
		id = _id;
		objectives = new List<DAO.Life_objective> ();
	}
}
