/*
 * Builds the course shop list: each FillData destroys earlier rows and adds one row per course the
 * target youtuber lacks, has the level for and whose prerequisite is met. The target is
 * courses.youtuberCourse, or the player's youtuber when that is 0. Each row gets a price scaled by
 * a life-objective perk, attribute badges, an icon by course family, and a click handler. The
 * handler closes the screen, purchases the course unless it is in progress, and sends the matching
 * player to a free book shelf.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DAO;

public class UICorusesScreen : UIGenericScreen, IScrollable
{
    public UICourseItem origianlBoxItem;
    public Transform trContent;
    public Sprite[] spriteAttributes;
    public Sprite[] spriteCourseIcons;

    List<UICourseItem> shownItems = new List<UICourseItem>();

    protected override void FillData()
    {
        if (Game.instance.loading)
            return;
        

        // The template row is kept hidden; only clones are shown, and shownItems tracks them for
        // destruction on the next fill.
        origianlBoxItem.gameObject.SetActive(false);
        foreach (var box in shownItems)
            Destroy(box.gameObject);
        shownItems.Clear();

        Courses courses = Game.instance.GetEngine().courses;
        Debug.Log("YoutuberCourse: " + courses.youtuberCourse);
        // lpBonus is 1 plus the ShopPrices perk value; e.g. a perk of 0.25 turns a price of 100
        // into 125 for both display and the money check.
        float lpBonus = 1 + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);

        // A youtuberCourse of 0 means the player's own youtuber, so that youtuber's ID is used for
        // ownership and state lookups.
        var youtuberCourse = (Engine.Get().courses.youtuberCourse == 0 ? Engine.Get().youtuber.GetID() : Engine.Get().courses.youtuberCourse);
        foreach (DAO.Course courseTier1 in courses.coursesDAO)
        {
            // When the course targets another youtuber, types 12, 13 and 14 are left out of the
            // list.
            if (Engine.Get().courses.youtuberCourse != 0)
            {
                if ((courseTier1.Type == 12 || courseTier1.Type == 13 || courseTier1.Type == 14))
                {
                    Debug.Log(("Continue for: " + Engine.Get().courses.youtuberCourse) + " and type: " + courseTier1.Type);
                    continue;
                }
            }

            // A course is listed only if the target does not own it and its RequiredLevel is at
            // most the main youtuber's level.
            if ( courses.HasCourse( (Courses.CourseType)courseTier1.Type, youtuberCourse) == false && courseTier1.RequiredLevel <= Game.instance.GetEngine().youtuber.GetLevel() )
            {
                // Prerequisite -1 means none; otherwise the target must already own the
                // prerequisite type.
                if (courseTier1.Prerequisite == -1 || courses.HasCourse((Courses.CourseType)courseTier1.Prerequisite, youtuberCourse))
                {
                    DAO.Course_state cState = Game.instance.GetEngine().courses.GetCourseState((Courses.CourseType)courseTier1.Type, youtuberCourse);
                    // In progress means started (Progress above 0) but not Done; such a course
                    // shows as purchased and is clickable even without money.
                    bool inProgress = cState != null && cState.Progress > 0f && cState.Done == 0f;

                    Courses.CourseType cType = (Courses.CourseType)courseTier1.Type;

                    // Attributes
                    List<AttributeCourse> attCol = new List<AttributeCourse>();
                    // Only non-zero attribute bonuses get a badge; the last argument repeats the
                    // spriteAttributes index as the background color index.
                    if (courseTier1.Script != 0)
                        attCol.Add(new AttributeCourse((int)courseTier1.Script, spriteAttributes[3], LocaleManager.getLiteral("video_property_scripting"), 3));
                    if (courseTier1.Interpret != 0)
                        attCol.Add(new AttributeCourse((int)courseTier1.Interpret, spriteAttributes[4], LocaleManager.getLiteral("video_property_acting"), 4));
                    if (courseTier1.Audio != 0)
                        attCol.Add(new AttributeCourse((int)courseTier1.Audio, spriteAttributes[0], LocaleManager.getLiteral("video_property_sound"), 0));
                    if (courseTier1.Edition != 0)
                        attCol.Add(new AttributeCourse((int)courseTier1.Edition, spriteAttributes[1], LocaleManager.getLiteral("video_property_editing"), 1));
                    if (courseTier1.Effects != 0)
                        attCol.Add(new AttributeCourse((int)courseTier1.Effects, spriteAttributes[2], LocaleManager.getLiteral("video_property_after_effects"), 2));


                    // Fill the element
                    var item = GetBoxItem();

                    // The title key is the type plus one, e.g. type 0 looks up curso_titulo_1. The
                    // button is enabled if the course is in progress or money covers the scaled
                    // price.
                    item.SetData( LocaleManager.getLiteral("curso_titulo_" + ((int)courseTier1.Type + 1)),
                                  (int)courseTier1.Level_stars,
                                  (int)courseTier1.Days,
                                  inProgress ? LocaleManager.getLiteral("purchased") : LocaleManager.formatMoney(courseTier1.Price * lpBonus),
                                  attCol.ToArray(),
                                  LocaleManager.getLiteral("_empezar_curso"),
                                  (inProgress || Game.instance.GetEngine().Money >= courseTier1.Price * lpBonus),
                                  (int)courseTier1.Id,
                        (int id) =>
                        {
                            // The handler finds the course again by id, and inProgress2
                            // re-evaluates the cState captured for this row at click time.
                            DAO.Course course = courses.coursesDAO.Find((DAO.Course c) => { return c.Id == id; });
                            // The screen closes before the purchase and study orders are issued.
                            Out();
                            bool inProgress2 = cState != null && cState.Progress > 0f && cState.Done == 0f;
                            if (!inProgress2)
                            {
                                Game.instance.GetEngine().PurchaseCourse(course);
                            }
                            
                            // No study is assigned unless some book shelf is not in use; the
                            // purchase above happens either way.
                            if (Game.instance.tObjects.Find((TObject o) => { return !o.isBeingUsed && o is TShelvesBooks; }) != null)
                            {
                                if (Engine.Get().courses.youtuberCourse == 0)
                                {
                                    // For the player's own youtuber the course is stored as future
                                    // and a course order on a free shelf is queued for player 0.
                                    Game.instance.GetEngine().youtuber.SetFutureCourse(course);
                                    Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Course, Game.instance.player[0], Game.instance.tObjects.Find((TObject o) => { return !o.isBeingUsed && o is TShelvesBooks; })));
                                }
                                else
                                {
                                    // For another youtuber, the first player whose youtuberID
                                    // matches has the course started now and its current order
                                    // replaced by a study order, bypassing the queue.
                                    foreach (var p in Game.instance.player)
                                    {
                                        if (p.youtuberID == Engine.Get().courses.youtuberCourse)
                                        {
                                            p.youtuber.SetFutureCourse(course);
                                            Engine.Get().courses.StartCourse(course);
                                            p.currentOrderQueue = new OrderQueue(EOrderActions.OA_Course, p, Game.instance.tObjects.Find((TObject o) => { return !o.isBeingUsed && o is TShelvesBooks; }));
                                            p.currentOrderQueue.wantedState = EPlayerStates.PS_Study;
                                            p.currentAction = EPlayerActions.PA_Study;
                                            break;
                                        }
                                    }
                                }
                            }
                        });

                    // Icon index by course family; the basic, medium and advanced tiers of a
                    // family share one icon, and other types keep the template's sprite.
                    if (cType == Courses.CourseType.Interpret_adv || cType == Courses.CourseType.Interpret_bas || cType == Courses.CourseType.Interpret_med)
                        item.imageIcon.sprite = spriteCourseIcons[3];
                    else if (cType == Courses.CourseType.Mkt_adv || cType == Courses.CourseType.Mkt_bas || cType == Courses.CourseType.Mkt_med)
                        item.imageIcon.sprite = spriteCourseIcons[0];
                    else if (cType == Courses.CourseType.NarrationScript_adv || cType == Courses.CourseType.NarrationScript_bas || cType == Courses.CourseType.NarrationScript_med)
                        item.imageIcon.sprite = spriteCourseIcons[5];
                    else if (cType == Courses.CourseType.Photografy_adv || cType == Courses.CourseType.Photografy_bas || cType == Courses.CourseType.Photografy_med)
                        item.imageIcon.sprite = spriteCourseIcons[6];
                    else if (cType == Courses.CourseType.SoundEdition_adv || cType == Courses.CourseType.SoundEdition_bas || cType == Courses.CourseType.SoundEdition_med)
                        item.imageIcon.sprite = spriteCourseIcons[1];
                    else if (cType == Courses.CourseType.TechPc_adv || cType == Courses.CourseType.TechPc_bas || cType == Courses.CourseType.TechPc_med)
                        item.imageIcon.sprite = spriteCourseIcons[4];
                    else if (cType == Courses.CourseType.VideoCamera_adv || cType == Courses.CourseType.VideoCamera_bas || cType == Courses.CourseType.VideoCamera_med)
                        item.imageIcon.sprite = spriteCourseIcons[7];
                    else if (cType == Courses.CourseType.VideoEdition_adv || cType == Courses.CourseType.VideoEdition_bas || cType == Courses.CourseType.VideoEdition_med)
                        item.imageIcon.sprite = spriteCourseIcons[2];

                    shownItems.Add(item);
                }
            }
        }

    }



    /// Click events    
    public void OnButtonClose()
    {
        Out();
    }

    /// <summary>
    /// The IScrollable methods are empty here.
    /// </summary>
    public void ScrollDown()
    {
    }

    public void ScrollUp()
    {
    }


    public override void In(delegate_InFinished callback = null)
    {
        base.In();
        FillData();

        if (callback != null) callback();
    }

    public override void Out(delegate_OutFinished callback = null)
    {
        base.Out();
        if (callback != null)
            callback();
    }



    UICourseItem GetBoxItem()
    {
        GameObject newItem;
        newItem = GameObject.Instantiate(origianlBoxItem.gameObject, Vector3.zero, Quaternion.identity);

        newItem.transform.SetParent(trContent);
        newItem.transform.localPosition = Vector3.zero;
        newItem.transform.localScale = Vector3.one;
        newItem.SetActive(true);

        return newItem.GetComponent<UICourseItem>();
    }

    public void ButtonOpenHelp()
    {
        UIController.instance.ShowGenericPopupInfo(UIGenericPopupInfo.InfoKeyPoint.Course);
    }


    /// <summary>
    /// One attribute badge: bonus amount, sprite, localized hover text and background color index.
    /// </summary>
    public class AttributeCourse
    {
        public Sprite sprite;
        public int num;
        public string hoverString;
        public int bgColor;

        public AttributeCourse(int n, Sprite _sprite, string _hover, int _bgColor)
        {
            sprite = _sprite;
            num = n;
            hoverString = _hover;
            bgColor = _bgColor;
        }
    }
}
