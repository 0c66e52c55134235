/*
 * Schedules visitors in the room scene and tracks one intruder at a time. Update spawns the mom in
 * house 0 when she is missing, the lover at random day intervals, and the companion in house 1 on
 * Casa2. The Make*Appearence methods set currentIntruder and the state flags, then ask Game to set
 * the intruder up asynchronously. Mom, technician and arrow each have a one-time flag that blocks
 * repeats until its Reset method clears it. IsThereIntruder reports both a pending and an active
 * intruder.
 */
using UnityEngine;
using System.Linq;

public class UnexpectedIntruders
{
    /// <summary>
    /// Ids start at 200. currentIntruder holds one of these, or -1 for none.
    /// </summary>
    public enum INTRUDER_ID
    {
        
        XAXA = 200,
        MOM = 201,
        TECHNICIAN = 202,
        ARROW = 203,
    }

    public int currentIntruder;
    public bool isThereIntruder;
    public bool willShow;
    public bool isGeneratingIntruder;

    float lastIntruderDayTime;
    float nextIntruderDay;


    public bool oneTimeMom = false;
    public bool oneTimeTechnician = false;
    public bool oneTimeArrow = false;

    public AI_Mom.WhatToDo momBehaviour;
    public TObject tObject;


    float lastCompanionEntrance;
    float nextCompanionentrance;
    bool companionInit;

  
    bool loveInit;
    float lastLoverEntrance;
    float nextLoverentrance;
    DAO.Friend_data lover;

    public UnexpectedIntruders()
    {
        oneTimeMom = false;
        oneTimeTechnician = false;
        oneTimeArrow = false;

        isGeneratingIntruder = false;
        currentIntruder = -1;

        lastIntruderDayTime = -1;
        isThereIntruder = false;
        willShow = false;
        companionInit = false;
        loveInit = false;

        // The lover's first visit comes 0.1 to 1.2 days after lastLoverEntrance, which starts at
        // 0.
        nextLoverentrance = Random.Range(0.1f, 1.2f);
        nextIntruderDay = Random.Range(0.5f, 0.5f);
    }

    public void Init()
    {
        loveInit = false;
    }
    public void Update()
    {
        // Update does nothing while loading or in any scene whose name does not contain
        // "habitacio".
        if (Game.instance.loading || !UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Contains("habitacio"))
            return;

        if (Game.instance.momReference == null && Game.instance.num_house == 0)
        {
            Game.instance.AppearMomClean();
        }

        if (!loveInit)
        {
            
            // The lover is the first friend with Relation 8. This lookup runs once, until Init
            // clears loveInit.
            lover = FriendData.GetAll().Find(obj => obj.Relation == 8);

            lastCompanionEntrance = Engine.Get().current_day;


            loveInit = true;
        }

        // Example: with the last visit at day 3.0 and an interval of 2.5, the lover appears once
        // the day passes 5.5. A new interval of 0.5 to 6 is then drawn.
        if (loveInit && lover!=null && Loader.IsInHouse() && Game.instance.loverReference == null && lover.Relation == 8 && Engine.Get().current_day - lastLoverEntrance > nextLoverentrance)
        {
            Game.instance.AppearLover((int)lover.Youtuber);
            lastLoverEntrance = Engine.Get().current_day;
            nextLoverentrance = Random.Range(0.5f, 6.0f);
        }

        if (Game.instance.companionReference == null && Game.instance.num_house == 1 && Loader.ActualScene == Loader.Escenario.Casa2)
        {

            // The first call in the companion house only starts the timer. The companion appears 2
            // to 3 days later, and the timer restarts after each appearance.
            if (!companionInit)
            {
                companionInit = true;
                nextCompanionentrance = Random.Range(2.0f, 3.0f);
                lastCompanionEntrance = Engine.Get().current_day;
            }
            else
            {
                if (Engine.Get().current_day - lastCompanionEntrance > nextCompanionentrance)
                {
                    Game.instance.AppearCompanion();
                    lastCompanionEntrance = Engine.Get().current_day;
                    nextCompanionentrance = Random.Range(2.0f, 3.0f);
                }
            }
        }
    }

    public void MakeXaxaAppearence()
    {

    }

    /// <summary>
    /// This generic path is also skipped during the tutorial, and it sets no one-time flag.
    /// </summary>
    public void MakeAppearence(int index)
    {
        if (Game.instance.loading || Game.instance.GetEngine().tutorial.istutorialActive)
            return;

        isGeneratingIntruder = true;
        willShow = false;
        currentIntruder = index;
        Game.instance.SetUpIntruderAsync();
    }

    public bool MakeMomAppearence(AI_Mom.WhatToDo todo)
    {
        if (Game.instance.loading)
            return false;

        // Returns false without changing any state when loading or when a mom visit has already
        // been claimed.
        if (oneTimeMom == true)
            return false;

        momBehaviour = todo;
        oneTimeMom = true;
        isGeneratingIntruder = true;
        willShow = false;
        currentIntruder = (int)INTRUDER_ID.MOM;
        Game.instance.SetUpIntruderAsync();
        return true;
    }

    public bool MakeTechnicianAppearence(TObject objToRepair)
    {
        if (Game.instance.loading)
            return false;

        if (oneTimeTechnician == true)
            return false;

        oneTimeTechnician = true;
        isGeneratingIntruder = true;
        willShow = false;
        tObject = objToRepair;
        currentIntruder = (int)INTRUDER_ID.TECHNICIAN;
        Game.instance.SetUpIntruderAsync();
        return true;
    }
	
    public bool MakeArrowAppearence(TObject objToShot)
    {
        if (Game.instance.loading)
            return false;

        if (oneTimeArrow == true)
            return false;

        oneTimeArrow = true;
        isGeneratingIntruder = true;
        willShow = false;
        tObject = objToShot;
        currentIntruder = (int)INTRUDER_ID.ARROW;
        Game.instance.SetUpIntruderAsync();
        return true;
    }

    public void ResetMom()
    {
        oneTimeMom = false;
        currentIntruder = -1;
    }

    public void ResetTechnician()
    {
        oneTimeTechnician = false;
        currentIntruder = -1;
    }
	
	/// <summary>
	/// ResetArrow also clears isThereIntruder, which ResetMom and ResetTechnician leave as they
	/// are.
	/// </summary>
	public void ResetArrow()
    {
        isThereIntruder = false;
        oneTimeArrow = false;
        currentIntruder = -1;
    }

    public bool IsThereIntruder()
    {
        // A pending setup counts even before isThereIntruder is set. For example,
        // isGeneratingIntruder true with currentIntruder -1 still returns true.
        return (isThereIntruder && currentIntruder != -1) || isGeneratingIntruder;
    }
}
