/*
 * Tracks one save's exam cycle through static state: the next exam to sit, an exam that was sat
 * but not yet marked, and the last marked exam waiting for the mother's follow-up. Init,
 * SyncNextExam and ScheduleNewExam act only in the first house scene and fill that state from the
 * exam table. Study counters are added to the in-memory next exam and are written only by Save.
 * Update, called with the current day, queues the trip to the exam and marks a pending exam with
 * GetMark. It then shows the mark, schedules the next exam in the following month and triggers the
 * mother's visits.
 */
using UnityEngine;
using System.Collections.Generic;
using DAO;
using System;

public static class ExamDAO
{
    public static void Init()
    {
        if (Loader.ActualScene != Loader.Escenario.Casa1) return;

        SyncNextExam();

        Exams pendingToCorrect = new Exams();
        // A sat exam (done 1) still at mark -1 is restored as pending, so Update marks it after a
        // reload.
        pendingToCorrect.GetBySqlStatement("select * from exam where id_savegame={0} and mark=-1 and done=1;", Engine.GetSavegame());
        if (pendingToCorrect.Count > 0)
            examPendingToCorrect = pendingToCorrect[0];


        SyncLastExamDone();
    }
	
	/// <summary>
	/// The exam being studied for: the last row returned with mark -1 and done 0, or null.
	/// </summary>
	static DAO.Exam nextExam;
	/// <summary>
	/// Set by Init and ExamFinished; Update marks it and then clears it.
	/// </summary>
	static DAO.Exam examPendingToCorrect;
	/// <summary>
	/// When it is not null, Update triggers one after-exam visit from the mother and then clears
	/// it.
	/// </summary>
	static DAO.Exam lastExamDone;
	const int kTimeBetweenExams = 5;

	const float kTimeExamCorrect = 0.05f;

	public static DAO.Exam GetLastExamDone()
    {
        Exams exa = new Exams();
		// Only marked, sat exams whose after-visit field is still 0 qualify; the latest by day is
		// returned, or null.
		exa.GetBySqlStatement("select * from exam where id_savegame={0} and mark!=-1 and mom_appeared_after=0 and done=1 order by day desc limit 1;", Engine.GetSavegame());
		if(exa.Count > 0) 
			return (Exam)exa.ToArray()[0];

        return null;
    }

	public static void SyncLastExamDone()
	{
		lastExamDone = GetLastExamDone ();
	}

	public static void SyncNextExam()
    {
        if (Loader.ActualScene != Loader.Escenario.Casa1) return;

        DAO.Exams exams = new DAO.Exams();
		exams.Clear ();
		exams.GetBySqlStatement("select * from exam where id_savegame={0} and mark=-1 and done=0;", Engine.GetSavegame());
		// With several open rows, the last one returned is taken.
		if (exams.Count > 0)
			nextExam = exams[exams.Count-1];
		else
			nextExam = null;
	}

	
	// FUNCTIONS
	public static void ScheduleNewExam(Engine eng, float currentDay)
	{
        if (Loader.ActualScene != Loader.Escenario.Casa1) return;

        // Calc next exam date
        int nextMonth = 1;
		int nextYear = 0;
		// Null when no exam has been marked yet, which leaves month 1 of year 0.
		DAO.Exams lastMarked = GetLastExams(1);
		if (lastMarked != null) 
		{
			nextMonth = Game.instance.GetEngine().agendaDAO.GetMonthFromDate(lastMarked[0].Day);
			nextYear = Game.instance.GetEngine().agendaDAO.GetYearFromDate(lastMarked[0].Day);
            // The next exam goes in the month after the latest marked one; month 12 rolls over to
            // month 1 of the next year.
            nextMonth++;
		}
		

		
		if (nextMonth > 12) 
		{
			nextMonth = 1; 
			nextYear++; 
		}
		// The date is built from the month after nextMonth and moved back one day, then turned
		// into a game day with 0.5 added to it.
		DateTime datetime = LocaleManager.formatDate (nextMonth+1, nextYear);
		datetime = datetime.Subtract(new TimeSpan(1, 0, 0, 0));

		float nextGameDay = LocaleManager.DeFormatDate(datetime);
		float realGameDay = nextGameDay + 0.5f;
		Debug.Log ("Scheduling exam to " + datetime.ToShortDateString() + " | DAY: " + realGameDay);
		
		// Save in DB to be sync with backup
		DAO.Exam newExam = new DAO.Exam ();
        newExam.Day = realGameDay;
        newExam.Hours_study_week = 0;
        newExam.Times_study_week = 0;
        newExam.Id_savegame =Engine.GetSavegame();
		newExam.Times_study_month = 0;
		// Mark -1 with Done 0 is what SyncNextExam selects, so this row becomes the next exam once
		// it is saved.
		newExam.Mark = -1;
		newExam.Done = 0;
		newExam.Mom_appeared = 0;
		newExam.Mom_appeared_after = 0;
		newExam.Save ();

		// Agenda notification
        eng.agendaDAO.InsertNewRow(realGameDay, Mathf.FloorToInt(currentDay), "_agenda_exam", AgendaDAO.RowType.exam, newExam.Id+"");

		// Assign this created exam to next exam
		SyncNextExam();




    }

	
	public static void ExamFinished(bool didGo)
    {
		// Done is set only when the player went, but the exam becomes pending either way; GetMark
		// then gives -99 for one that was not sat.
		if (didGo) nextExam.Done = 1;
		
		Save ();

		// Save current exam to correct later
		examPendingToCorrect = nextExam;
    }

	public static bool IsExamNextWeek(float currentDay)
    {
        int examDay = Mathf.FloorToInt(nextExam.Day);
            // Compares whole days, so it is true from 7 days before the exam onward, including
            // days after it, where the difference goes negative: exam day 40.5 and day 33.2 give
            // 40 - 33 = 7.
            return examDay - Mathf.FloorToInt(currentDay) <= 7;
    }

	public static bool IsExamIn7Days(float currentDay)
    {
        int examDay = Mathf.FloorToInt(nextExam.Day);
        // True only on the day exactly 7 whole days before, past its midpoint: with exam day 40.5,
        // day 33.6 qualifies and 33.4 does not.
        return examDay - 7 == Mathf.FloorToInt(currentDay) && currentDay - Mathf.FloorToInt(currentDay) > 0.50f;
    }

    public static bool CanStudy(float currentDay)
    {
        if (nextExam == null) return false;

        // Studying stops once the exam is sat or its day is reached.
        if (nextExam.Done == 1 || currentDay >= nextExam.Day) return false;

        return true;
    }

	public static void Update(float currentDay)
    {
		if (Loader.ActualScene != Loader.Escenario.Casa1 || Game.instance.GetEngine().youtuber.action == YoutuberController.YoutuberAction.NotSpecified || Game.instance.GetEngine().youtuber.action == YoutuberController.YoutuberAction.Recording) return;
        // anyway
        bool enableAction = false;
        // exam
        if (nextExam != null)
		{
            // Touch mom supose that she is coming from home
            if (Loader.ActualScene == Loader.Escenario.Casa1 && nextExam.Mom_appeared == 0)
            {
                if (IsExamIn7Days(currentDay) || IsExamNextWeek(currentDay))
                {
                    Game.instance.GetEngine().unexpectedIntruders.MakeMomAppearence(AI_Mom.WhatToDo.BEFORE_EXAM);
                }
            }

			// The go-to-exam order is offered from 0.1 day before the exam until it is done, while
			// no tutorial, outside party or time popup is active.
			if    (currentDay >= nextExam.Day - 0.1f 
			    && nextExam.Done == 0)
			{


                enableAction = !Game.instance.GetEngine().tutorial.istutorialActive;
                enableAction &= !Game.instance.isPartyOutside;
                enableAction &= UIController.instance.activePopup == null || !(UIController.instance.activePopup is UITime);            
                
                // The order is enqueued once; with three or more queued actions, all except video
                // creation and party trips are cancelled first.
                if (enableAction && !Game.instance.player[0].IsOrderEnqueued(EOrderActions.OA_GoExam))
				{
					if (Game.instance.player[0].actionQueue != null && Game.instance.player[0].actionQueue.Count >= 3)
					{
						for (int i = 0; i < Game.instance.player[0].actionQueue.Count; i++)
						{
							if (Game.instance.player[0].actionQueue[i].order != EOrderActions.OA_CreateVideo && Game.instance.player[0].actionQueue[i].order != EOrderActions.OA_GoParty) 
							{
								Game.instance.player[0].CancelCurrentAction(Game.instance.player[0].actionQueue[i].id);
							}
						}
					}

                    // The order's target is the first door among the scene objects.
                    OrderQueue quGoToExam = new OrderQueue(
                                                           EOrderActions.OA_GoExam,
						                                   Game.instance.player[0],
						                                   Game.instance.tObjects.Find(o => o is TDoor));
					
					Game.instance.player[0].EnqueueAction(quGoToExam);
				}
			}			
		}	

		// Written on every call past the opening check, so it falls back to false as soon as the
		// conditions fail.
		Game.instance.player[0].canGoToExam = enableAction; 

		// pending to correct
		bool exameMarked = false;
		List<Exam> marked = new List<Exam>();
		// Marking needs the stored mark to still be -1, checked as a range to avoid exact float
		// equality, and the youtuber in none of the listed actions.
		if (examPendingToCorrect != null && Engine.Get().youtuber.action != YoutuberController.YoutuberAction.Exam
		    && examPendingToCorrect.Mark > -1.1f && examPendingToCorrect.Mark < -0.9f
		    && Game.instance.GetEngine().youtuber.action != YoutuberController.YoutuberAction.Thinking
			&& Game.instance.GetEngine().youtuber.action != YoutuberController.YoutuberAction.NotSpecified 
		    && Game.instance.GetEngine().youtuber.action != YoutuberController.YoutuberAction.Recording
						 )
		{
			Debug.Log("Mark!!");
			// With 6 study sessions this month, the base mark is 5; a random offset such as 0.7
			// gives 5.7, which rounds to 6 and is clamped to 0–10.
			examPendingToCorrect.Mark = GetMark(examPendingToCorrect);

			exameMarked = true;
			examPendingToCorrect.Save();
			
			ExamDAO.SyncLastExamDone();

			UIController.instance.ShowPopupMark((int)examPendingToCorrect.Mark, null);

		}
		if (exameMarked)
        {

            // Each new mark schedules the next exam, and clearing the pending exam makes sure it
            // is marked only once.
            ExamDAO.ScheduleNewExam(Game.instance.GetEngine(), Game.instance.GetEngine().current_day);
			examPendingToCorrect = null;
        }


		if (lastExamDone != null)
        {
            if (Loader.ActualScene == Loader.Escenario.Casa1)
            {
                Game.instance.GetEngine().unexpectedIntruders.MakeMomAppearence(AI_Mom.WhatToDo.AFTER_EXAM);
            }

            lastExamDone = null;
		}
	}

	// To show final exams slideshow
	public static DAO.Exams GetLastExams(int limit)
	{
		DAO.Exams exams = new DAO.Exams();
		exams.GetBySqlStatement("select * from exam where mark!=-1 and id_savegame={0} order by day desc limit {1};", Engine.GetSavegame(), limit);

		// Returns null rather than an empty list when nothing is marked; ScheduleNewExam checks
		// for that.
		if (exams.Count == 0) return null;

        return exams;
	}

	// Calculate mark for selected exam
	public static float GetMark(DAO.Exam exam, bool isPreview = false)
    {
		if(!isPreview) Debug.Log ("Calculating exam mark, time study month = " + exam.Times_study_month);
		float mark;

		// An exam not sat gets -99 unless this is a preview.
		if (exam.Done == 0 && !isPreview) 
		{
			mark = -99;
		}
		else
        {
			// The base mark steps with monthly study sessions, from 0 for none to 10 for 14 or
			// more: 3 or 4 sessions give 3, and 11 or 12 give 8.
			if (exam.Times_study_month == 0)
				mark = 0;
			else if (exam.Times_study_month == 1)
				mark = 1;
			else if (exam.Times_study_month <= 2)
				mark = 2;
			else if (exam.Times_study_month <= 4)
				mark = 3;
			else if (exam.Times_study_month <= 5)
				mark = 4;
			else if (exam.Times_study_month <= 7)
				mark = 5;
			else if (exam.Times_study_month <= 8)
				mark = 6;
			else if (exam.Times_study_month <= 10)
				mark = 7;
			else if (exam.Times_study_month <= 12)
				mark = 8;
			else if (exam.Times_study_month == 13)
				mark = 9;
			else // 14 or more
				mark = 10;
			
			if(isPreview)
				mark = Mathf.Clamp(Mathf.Round(mark*10.0f/10.0f), 0, 10);
			else
				mark = Mathf.Clamp(Mathf.Round((mark + UnityEngine.Random.Range(-1f, 1f))*10.0f/10.0f), 0, 10);
		}

        return mark;
	}

	public static void AddWeekHours(float add)
	{
		// These counters change only the in-memory next exam; Save writes them to the database.
		if (nextExam!=null) nextExam.Hours_study_week += add;
	}
	
	public static void AddTimesMonth(int add)
	{
		if (nextExam!=null) nextExam.Times_study_month += add;
	}

	public static void ResetWeekHours()
	{
		if (nextExam!=null)
        {
            nextExam.Hours_study_week = 0;
            nextExam.Times_study_week = 0;
		}
	}

	public static void ResetTimesMonth()
	{
		if (nextExam!=null) nextExam.Times_study_month = 0;
	}

    public static DAO.Exam GetNext()
    {
        return nextExam;
    }

	public static void Save()
	{
		if (nextExam!=null) nextExam.Save();
	}
}
