/*
 * Keeps an in-memory list of castig records for the current savegame, reloaded from the database
 * by SyncCastigs after every change. AddCastig inserts a record or updates its end date by type.
 * Update, given the current day, restarts the waiting-for-PC timelapse while a type 1 record is
 * still running. Once a type 1 record expires, Update either has the mom appear to return the
 * monitor or restores the monitor directly. RemoveCastig only queues ids, and Update deletes them
 * in one batch after its loop, then resyncs. Init must run before Update, since activeCastigs is
 * created only by SyncCastigs.
 */
using System;
using System.Collections.Generic;
using DAO;
using UnityEngine;

public static class CastigDAO
{
	private static Castigs activeCastigs;

	/// <summary>
	/// Set to the record id when the mom is sent to give the monitor back; nothing here resets it.
	/// </summary>
	public static int idCastigMonitorActive;

	/// <summary>
	/// Ids queued by RemoveCastig; they are deleted from the database only at the end of Update.
	/// </summary>
	private static List<int> queueCastigsToRemove;

	static CastigDAO()
	{
		queueCastigsToRemove = new List<int>();
	}

	public static void Init()
	{
		SyncCastigs();
	}

	public static void SyncCastigs()
	{
		activeCastigs = new Castigs();
		activeCastigs.GetBySqlStatement("select * from castig where id_savegame={0};", Engine.GetSavegame());
	}

	public static void AddCastig(int type_castig, float time_release)
	{
		Debug.Log((object)("Adding castig " + type_castig + " end date = " + time_release));
		Castigs castigs = new Castigs();
		castigs.GetBySqlStatement("select * from castig where id_savegame={0} and enum_type={1};", Engine.GetSavegame(), type_castig);
		// A repeated call for the same type updates the first matching row's End_date instead of
		// adding another row.
		if (castigs.Count == 0)
		{
			Debug.Log((object)("Added castig, new! date " + time_release));
			Castig castig = new Castig();
			castig.Id_savegame = Engine.GetSavegame();
			castig.Enum_type = type_castig;
			castig.End_date = time_release;
			castig.Save();
		}
		else
		{
			Debug.Log((object)("Added castig, replaced date " + time_release));
			castigs[0].End_date = time_release;
			castigs[0].Save();
		}
		// Reload so Update sees the new or changed end date.
		SyncCastigs();
	}

	public static void RemoveCastig(int id)
	{
		queueCastigsToRemove.Add(id);
	}

	private static void TimelapseWaitingForPC()
	{
		Game.instance.GetEngine().youtuber.SetFutureAction(YoutuberController.YoutuberAction.WaitingForPC);
		Game.instance.GetEngine().youtuber.JumpState(YoutuberController.YoutuberAction.WaitingForPC);
		SoundManager.playSound("tiempo_rapido");
		UIController.instance.ShowScreen(UIController.EPopup.TimeWait);
		Game.instance.player[0].PauseAllOrders_CancelOthers();
	}

	public static void Update(float currentDay)
	{
		for (int i = 0; i < activeCastigs.Count; i++)
		{
			// For example, End_date 5 and currentDay 3.2 restart the timelapse whenever the
			// youtuber has left WaitingForPC.
			if (currentDay < activeCastigs[i].End_date && activeCastigs[i].Enum_type == 1 && Game.instance.GetEngine().youtuber.action != YoutuberController.YoutuberAction.WaitingForPC)
			{
				TimelapseWaitingForPC();
			}
			if (!(currentDay >= activeCastigs[i].End_date))
			{
				continue;
			}
			// Only records whose end day has been reached get here.
			if (activeCastigs[i].Enum_type == 1)
			{
				if (Loader.ActualScene == Loader.Escenario.Casa1 && Game.instance.GetEngine().unexpectedIntruders.MakeMomAppearence(AI_Mom.WhatToDo.GIVE_MONITOR))
				{
					idCastigMonitorActive = (int)activeCastigs[i].Id;
					Game.instance.GetEngine().youtuber.setAction(YoutuberController.YoutuberAction.Idle);
					UIController.instance.HideScreen(UIController.EPopup.TimeWait);
					Debug.Log((object)("id castig = " + idCastigMonitorActive));
				}
				else if (Loader.ActualScene != Loader.Escenario.Casa1 && Loader.IsInHouse())
				{
					RemoveCastig((int)activeCastigs[i].Id);
					GiveMonitorUrgent();
				}
			}
			else
			{
				// Any other expired type is queued and the loop stops, so at most one such record
				// is handled per call.
				RemoveCastig((int)activeCastigs[i].Id);
				break;
			}
		}
		if (queueCastigsToRemove.Count <= 0)
		{
			return;
		}
		for (int j = 0; j < queueCastigsToRemove.Count; j++)
		{
			int num = queueCastigsToRemove[j];
			Debug.Log((object)("Removing castig " + num));
			DAO.SQL.ExecuteNonQuery("delete from castig where id_savegame={0} and id={1};", Engine.GetSavegame(), num);
		}
		queueCastigsToRemove.Clear();
		// Resync so the cache drops the deleted rows.
		SyncCastigs();
	}

	public static bool GetIsCastigActive(int id)
	{
		Castigs castigs = new Castigs();
		// The argument is matched against enum_type, and the database is queried directly rather
		// than the cached list.
		castigs.GetBySqlStatement("select * from castig where id_savegame={0} and enum_type={1};", Engine.GetSavegame(), id);
		if (castigs.Count > 0)
		{
			return true;
		}
		return false;
	}

	private static void GiveMonitorUrgent()
	{
		Technology_owned techHasMom = TechnologyDAO.GetTechHasMom();
		if ((object)techHasMom == null)
		{
			return;
		}
		// Looks up the scene object whose id and group match the stored technology record; it
		// returns quietly if there is none or it has no TMonitor.
		TComputerPart tComputerPart = Game.instance.tObjects.Find((TObject o) => o.id == (int)techHasMom.Id_technology && o.GetGroup() == (int)techHasMom.Id_group) as TComputerPart;
		if (!(tComputerPart == null))
		{
			TMonitor component = tComputerPart.GetComponent<TMonitor>();
			if (!(component == null))
			{
				component.gameObject.SetActive(true);
				foreach (TObject tObject in Game.instance.tObjects)
				{
					tObject.recoverSmokeState();
				}
				// Stores 0 as the has-mom value for this monitor's id and group.
				TechnologyDAO.SetHasMom(0, component.id, component.GetGroup());
			}
		}
	}
}
