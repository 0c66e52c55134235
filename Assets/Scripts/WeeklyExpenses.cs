/// <summary>
/// Tracks the in-game calendar across repeated Update calls and reacts when the week or the
/// calendar month changes. Update turns the fractional day into a week number and, through
/// LocaleManager, a calendar month. On a new week in the Casa1 scene with a pending exam, it hands
/// that exam's weekly study hours to the mom AI, triggers her monitoring visit, then zeroes the
/// study and work counters and saves. On a new month it totals rent and collaborator salaries,
/// posts a notification, and counts consecutive unaffordable months in the savegame: the first
/// shows a warning popup, the second or later shows game over. Update returns the amount charged (0
/// on other calls) and does not subtract money itself.
/// </summary>
public class WeeklyExpenses
{
    private static UIGenericPopup.delegate_Result popupResult;

    public static float payToShowPopup = 0;

    public int last_week = -1;
    public int last_month = -1;

    public WeeklyExpenses()
    {
        last_week = 0;
        // A last_month of -1 marks it as unset, so the first Update adopts the current month and
        // charges nothing on that call.
        last_month = -1;
    }

    public float Update(float current_day, int current_house)
    {
        System.DateTime currentDate = LocaleManager.getDateTime(current_day);

        if (last_month == -1)
        {
            last_month = currentDate.Month;
        }


        float result = 0;
        // The cast applies to (current_day + 1) before the integer division: day 5.5 gives 6/7 =
        // 0, day 6 gives 7/7 = 1, day 13 gives 14/7 = 2.
        int week = (int)(current_day + 1) / 7;
        int month = currentDate.Month;


        if (week != last_week)
        {
            last_week = week;
            if (Loader.ActualScene == Loader.Escenario.Casa1)
            {
                if (ExamDAO.GetNext() != null && Engine.Get().youtuber.action != YoutuberController.YoutuberAction.WaitingForPC)
                {
                    // The hours must be copied to AI_Mom before the reset below, or the monitoring
                    // visit would see zero.
                    AI_Mom.numHoursStudy = ExamDAO.GetNext().Hours_study_week;

                    Game.instance.GetEngine().unexpectedIntruders.MakeMomAppearence(AI_Mom.WhatToDo.MONITORING);

                    ExamDAO.GetNext().Hours_study_week = 0;
                    ExamDAO.GetNext().Times_study_week = 0;

                    //reseteo las horas de trabajo
                    Game.instance.GetEngine().numHoursWork = 0;
                    ExamDAO.GetNext().Save();
                }
            }
        }

        // last_month is updated only at the end of this block, so each month change charges once.
        if (month != last_month)
        {
            
            UnityEngine.Debug.Log("Pagargastos mensuales!!!!");
            result = GetMonthlyExpenses();
            //add a notification
            if (current_house > 0)
            {
                Game.instance.GetEngine().notifications.addMessage(SystemNotifications.NotificationType.Money, LocaleManager.getLiteral("_expenses", "money", LocaleManager.formatMoney(result)), null, 0f);
            }

            //Dar la oportunidad de pagar

            DAO.Savegame s1 = Engine.Get().savegameData;
            // This only compares against the player's money; an affordable month clears the unpaid
            // counter instead.
            if (result > Engine.Get().Money)
            {

                s1.Unpayed++;
                Engine.Get().savegameData.Save();

                if (Engine.Get().savegameData.Unpayed == 1)
                {
                    UIController.instance.ShowGenericPopupRival(LocaleManager.getLiteral("title_game_over_aviso"),
                        LocaleManager.getLiteral("game_over_aviso"), Narrativa.GetOldMeController(),
                        delegate(bool ok)
                        {
                            return;
                        });
                }
                else if (Engine.Get().savegameData.Unpayed >= 2)
                {
                    UIController.instance.ShowGameOver();
                }
            }
            else
            {
                // The check skips a redundant save when the counter is already zero.
                if (Engine.Get().savegameData.Unpayed != 0)
                {
                    Engine.Get().savegameData.Unpayed = 0;
                    Engine.Get().savegameData.Save();
                }
            }
            last_month = month;
        }

        return result;
    }

    private void AddMomPay()
    {
    }

    /// <summary>
    /// House 0 pays no rent; for any other house, rent is read from HouseData.alquiler by house ID.
    /// Each current collaborator's salary is then added.
    /// </summary>
    public float GetMonthlyExpenses()
    {
        float result = 0;
        int houseID = Game.instance.GetEngine().current_house;
        if (houseID > 0)
        {
            result += HouseData.alquiler[houseID];
        }

        //COGER SUELDOS DE COLABORADORES
        foreach (YoutuberController youtuber in Engine.Get().collaborators.Get())
        {
            result += Engine.Get().collaborators.GetCollaboratorSalary(youtuber.GetID());
        }

        return result;
    }
}
