/*
 * Shared setup and ending for event scenes. cSetup builds the candidate pools, records attendance,
 * reads the event data and splits the open positions into professional and non-professional quotas
 * that subclasses consume through GetRandomYoutuber. That method does not add to people itself, so
 * callers must add each chosen youtuber to avoid repeats. Update awards the dresscode score once,
 * about a second after loading ends. cEnd shows the finished popup, waits for the summary to
 * close, then runs Place.cEnd.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DAO;

public class PlaceEvent : Place
{
    /// <summary>
    /// Everyone placed in the scene, which the random draws check to avoid duplicates.
    /// </summary>
    protected List<Youtuber> people;
    protected List<Youtuber> peopleProfessional;
    protected List<Youtuber> peopleNoProfessional;

    // Attributes from the event
    protected Event_data eventData;
    protected int dresscode;
    protected int dresscode_color;
    protected int totalOpenPositions;
    protected int totalProfessionals, totalNoProfessionals;
    protected int currentnumProfessionals, currentnumNoProfessionals;

    bool givenDresscodeExp;
    float initialDelay;

    // Override if this place has another object to count the number of positions apart from the spawns.
    protected int numPositions = 0;

    #region METHODS

    public override IEnumerator cEnd()
    {
        UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_event_finished_homo_title"), LocaleManager.getLiteral("_event_finished_homo_message"),
            Game.instance.GetEngine().youtuber, null);

        if (this is Presentacio)
        {
            MiniGameController.CloseCurrentMinigame();
        }

        yield return new WaitForSeconds(5.0f); // Let players read the popup

        // The summary of the event (its comments and the new friends); home once it is closed.
        UIController.instance.ShowScreen(UIController.EPopup.EventComplete);
        // Nothing continues until the summary popup's object becomes inactive, so the scene waits
        // on the player.
        yield return new WaitUntil(() => !UIController.instance.popups[(int)UIController.EPopup.EventComplete].gameObject.activeSelf);

        yield return StartCoroutine(base.cEnd());
    }

    public override IEnumerator cSetup()
    {
        Debug.Log("PlaceEvent setup");

        peopleProfessional = new List<Youtuber>();
        peopleProfessional.AddRange(YoutuberDAO.GetOtherYoutubers().FindAll(y => y.Is_professional == 1));
        // Remove those in top 20 or beyond top 50 ranking
        List<Youtuber> toRemove = new List<Youtuber>();
        // The ranking filter applies only to Photocall, where it keeps professionals ranked 20 to
        // 50 inclusive.
        if (this is Photocall)
        {
            for (int i = 0; i < peopleProfessional.Count; i++)
            {
                int rank = YoutuberDAO.GetRanking(peopleProfessional[i]);
                if (rank < 20 || rank > 50)
                {
                    toRemove.Add(peopleProfessional[i]);
                }
            }
        }
        if (toRemove.Count > 0)
        {
            peopleProfessional.RemoveAll(p => toRemove.Contains(p));
        }

        peopleNoProfessional = new List<Youtuber>();
        peopleNoProfessional.AddRange(YoutuberDAO.GetOtherYoutubers().FindAll(y => y.Is_professional == 0));
        people = new List<Youtuber>();
        // Clearing friends here is what lets Photocall treat the last entry as the character it
        // just spawned.
        Game.instance.friends.Clear();

        DAO.Event evt = Game.instance.GetEngine().youtuber.GetFutureParty();
        evt.Assisted = 1;
        evt.Save();
        Game.instance.GetEngine().events.PlayerAssistedToEvent((int)evt.Id);

        eventData = EventDAO.GetEventData((int)Game.instance.GetEngine().youtuber.GetFutureParty().Id_event);
        dresscode = (int)eventData.Dresscode;
        dresscode_color = (int)eventData.Dresscode_color;

        // The position count comes from the first source available: the override, then the action
        // positions, then the non-main spawns, and finally 1.
        if (numPositions > 0)
        {
            totalOpenPositions = numPositions;
        }
        else if (Game.instance.actionPositions != null)
        {
            totalOpenPositions = Game.instance.actionPositions.trDiscoIdle.Length + Game.instance.actionPositions.trDanceFloor.Length;
        }
        else if (Game.instance.spawns != null)
        {
            // This if is a bit superfluous, but how the heck we can get into a different
            // place and still have the same actionPositions?
            totalOpenPositions = Game.instance.spawns.FindAll(s => !s.isMainPlayer).Count;
        }
        else
        {
            totalOpenPositions = 1;
        }

        // The cast to int truncates, so 30 percent of 7 positions gives 2.1, which becomes 2
        // professionals and 5 non-professionals. 0 percent makes every position non-professional.
        totalProfessionals = (int)(((float)eventData.Percent_professional * totalOpenPositions) / 100.0f);
        totalNoProfessionals = totalOpenPositions - totalProfessionals;

        Debug.Log("total = " + totalOpenPositions + " pros = " + totalProfessionals + " nopros = " + totalNoProfessionals);
        currentnumProfessionals = 0;
        currentnumNoProfessionals = 0;

        givenDresscodeExp = false;
        // The dresscode score is delayed by one second of unpaused, non-loading frames in Update.
        initialDelay = 1.0f;

        Game.instance.GetEngine().eventController.SetEvent(Game.instance.GetEngine().youtuber.GetFutureParty(), Game.instance.GetEngine().youtuber.data);

        // Each per-hour rate from the event data is multiplied by 24 before being set as a base
        // speed.
        Game.instance.GetEngine().youtuber.base_energy_speed = eventData.Energy_per_hour * 24;
        Game.instance.GetEngine().youtuber.base_social_speed = eventData.Social_per_hour * 24;
        Game.instance.GetEngine().youtuber.base_motivation_speed = eventData.Motivation_per_hour * 24;
        Game.instance.GetEngine().youtuber.base_hunger_speed = eventData.Hunger_per_hour * 24;

        Game.instance.GetEngine().miniHistorias.CheckKeyPoint(MiniHistorias.KeyPoint.InicioEvento);
        yield break;
    }


    // Will use the probabilities to choose a youtuber pro or not, and will check that
    // the number of open positions are not exceeded
    protected Youtuber GetRandomYoutuber(ref int currentnumpro, ref int currentnumnopro, int totalpro, int totalnopro)
    {
        Youtuber chosen = null;

        List<Youtuber> pool;

        // With both quotas open, a coin flip decides. With totals of 2 and 5, once 2 professionals
        // are drawn, only non-professionals follow. When both quotas are full, the else branch
        // still draws a non-professional and pushes its counter past its total.
        if (currentnumpro < totalpro && currentnumnopro < totalnopro)
        {
            // Choose professional or not randomly
            int rand = UnityEngine.Random.Range(0, 2);
            if (rand == 0)
            {
                pool = peopleProfessional;
                currentnumpro++;
            }
            else
            {
                pool = peopleNoProfessional;
                currentnumnopro++;
            }
        }
        else if (currentnumpro < totalpro)
        {
            pool = peopleProfessional;
            currentnumpro++;
        }
        else
        {
            pool = peopleNoProfessional;
            currentnumnopro++;
        }

        // Candidates are matched against people by Id. The counter has already been incremented,
        // so an empty pool still uses up a slot and returns null.
        Youtuber[] candidates = pool.FindAll(y => people.Find(p => p.Id == y.Id) == null).ToArray();
        if (candidates.Length > 0)
        {
            chosen = candidates[UnityEngine.Random.Range(0, candidates.Length)];
        }

        return chosen;
    }

    public virtual void Update()
    {
        // Skipped entirely while a scene is loading, so the delay does not run down during loads.
        if (Game.instance == null || Game.instance.loading) { return; }

        initialDelay -= Time.deltaTime;
        if (!givenDresscodeExp && initialDelay < 0.0f)
        {
            givenDresscodeExp = true;
            Game.instance.GetEngine().eventController.AddDresscodeScore();
        }
    }

    protected Youtuber GetRandomYoutuber()
    {
        Youtuber randomYoutuber = null;

        List<Youtuber> pool = new List<Youtuber>(YoutuberDAO.GetOtherYoutubers().ToArray());

        // Unlike the quota-based overload, this draws from all other youtubers regardless of the
        // professional flag, and it excludes them through people.Contains rather than by matching
        // Id.
        Youtuber[] result = pool.FindAll(y => !people.Contains(y)).ToArray();
        if (result.Length > 0)
        {
            randomYoutuber = result[UnityEngine.Random.Range(0, result.Length)];
        }

        return randomYoutuber;
    }

    #endregion
}
