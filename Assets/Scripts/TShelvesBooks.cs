/*
 * Makes the bookshelf a clickable object that offers course, study and exam actions through a
 * circular menu, and moves a book prop between the shelf and a player's hand bone. Start records
 * the world pose of the book and of its first child, so that RestoreBook can put both back after
 * SetBookToPlayer has reparented them. ClickedObject builds menu items with ids 0 to 3 from the
 * course, house and exam state. OnActionClicked maps the chosen id to a popup, a screen or a
 * queued order for player 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class TShelvesBooks : TActionObject 
{
    public Transform book;
    private GameObject book_l;

    private Vector3 originalBookPos2;
    private Quaternion originalBookRot2;

    private Vector3 originalBookPos;
    private Quaternion originalBookRot; 
    
    private List<string> actions;
    
    public override void Start()
    {
        base.Start();
        originalBookPos = book.position;
        originalBookRot = book.rotation;
        // The first child is kept separately as book_l. Its world pose is stored as well because
        // SetBookToPlayer moves it under a different bone than its parent.
        originalBookPos2 = book.GetChild(0).position;
        originalBookRot2 = book.GetChild(0).rotation;
        book_l = book.GetChild(0).gameObject;

        literalName = LocaleManager.getLiteral("bookshelf");
    }

    public void SetBookToPlayer(PlayerStateManager m)
    {
        // The book goes to the book bone and book_l to that bone's first child. Both then get zero
        // local offsets, so they sit exactly on the bone origins. The player needs a
        // PlayerCustomizer whose root carries BipedBones.
        book.SetParent(m.gameObject.GetComponent<PlayerCustomizer>().smc.root.GetComponent<BipedBones>().bookBone);
        book_l.transform.SetParent(m.gameObject.GetComponent<PlayerCustomizer>().smc.root.GetComponent<BipedBones>().bookBone.GetChild(0));

        book.localPosition = Vector3.zero;
        book.localRotation = Quaternion.identity;
        book_l.transform.localPosition = Vector3.zero;
        book_l.transform.localRotation = Quaternion.identity;
    }

    public void RestoreBook()
    {
        // The book is detached to the scene root first so that the stored world pose applies
        // directly. book_l is put back under the book before its own world pose is restored.
        book.SetParent(null);
        book.position = originalBookPos;
        book.rotation = originalBookRot;
        book_l.transform.SetParent(book);
        book_l.transform.position = originalBookPos2;
        book_l.transform.rotation = originalBookRot2;
    }

    public override void ClickedObject(Vector3 world)
    {
        if (!Engine.Get().IsSelectedYoutuberInteractable())
            return;

        base.ClickedObject(world);
        // canDoClick is read after base.ClickedObject, which can change it.
        if (!canDoClick) return;

        float speedBonusPowerup = 1.0f + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.StudyTime);
        System.Collections.Generic.List<UICircularMenu.MenuData> menues = new System.Collections.Generic.List<UICircularMenu.MenuData>();

        List<YoutuberController> otherYoutubers = Engine.Get().collaborators.Get();
        // Both course entries are hidden while any collaborator is coursing.
        bool coursing = otherYoutubers.Find(yc => yc.action == YoutuberController.YoutuberAction.Coursing) != null;
        if (!coursing)
        {
            if (!Engine.Get().courses.IsCourseActive(Engine.Get().youtuber.GetID()))
            {
                // The third argument is false while Game.instance.isParty or isPartyOutside is
                // set. The ids 0 to 3 given here are the values OnActionClicked switches on.
                menues.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("start_course"), 0, !Game.instance.isParty && !Game.instance.isPartyOutside));
            }

            else
            {
                menues.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("continue_course"), 1));
            }
        }
        // The study and exam entries appear only in house 0. Study also needs ExamDAO.CanStudy for
        // the current day.
        if (Game.instance.GetEngine().current_house == 0 && ExamDAO.CanStudy(Game.instance.GetEngine().current_day))
        {
            menues.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("OA_Study"), 2, true));
        }

        if (Engine.Get().current_house==0 && ExamDAO.GetNext() != null)
        {
            menues.Add(new UICircularMenu.MenuData(LocaleManager.getLiteral("_info_examen_title"), 3, true));
        }

        UISpawner.CreateMenu(world, menues.ToArray(), new UICircularMenu.OnItemClicked(OnActionClicked), this);
    }

    private void OnActionClicked(int index)
    {
        // NotClickedObject runs before the -1 check, so a dismissed menu still clears the click
        // state.
        NotClickedObject();
        if (index == -1) return;
        if ((index == 0) || (index == 1))
        {
            if (index == 0)
            {
                // The active course is checked again when the item is picked. If a course is
                // active, a popup with an empty callback is shown. Otherwise youtuberCourse is
                // reset to 0 and the Courses screen opens.
                if (Engine.Get().courses.GetIsCourseActive(Engine.Get().youtuber.GetID()))
                {

                    UIController.instance.ShowGenericPopupHomoYoutuber(LocaleManager.getLiteral("_already_coursing"), LocaleManager.getLiteral("_already_coursing_desc"), Narrativa.GetOldMeController(), (ok) =>
                        {

                        });
                }
                else
                {
                    Engine.Get().courses.youtuberCourse = 0;
                    UIController.instance.ShowScreen(UIController.EPopup.Courses);
                }    
            }
            else if (index == 1)
            {
                Engine.Get().courses.youtuberCourse = 0;
                // Continuing uses the first entry of course_statesDAO. Its Course_type is cast to
                // CourseType to fetch the course data, which becomes the youtuber's future course.
                DAO.Course_state course = Engine.Get().courses.course_statesDAO[0];
                DAO.Course course_data = Engine.Get().courses.GetCourse((Courses.CourseType)(int)course.Course_type);
                Game.instance.GetEngine().youtuber.SetFutureCourse(course_data);

                // An existing OA_Course order on player 0 is resumed by its id rather than queued
                // twice. Otherwise a new order targets the first bookshelf that is not in use.
                OrderQueue existing_queue = Game.instance.player[0].actionQueue.Find(o => o.order == EOrderActions.OA_Course);
                if (existing_queue != null)
                {
                    Game.instance.player[0].ResumAction(existing_queue.id);
                }
                else
                {
                    Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_Course, Game.instance.player[0],
                    Game.instance.tObjects.Find(o => o.isBeingUsed == false && o is TShelvesBooks)));
                }
            }
        }
        else if (index == 2)
        {
            // The study order targets this shelf. The tutorial outline is turned off on the first
            // TShelvesBooks in tObjects.
            OrderQueue queue = new OrderQueue(EOrderActions.OA_Study, Game.instance.player[0], this);
            Game.instance.player[0].EnqueueAction(queue);

            TShelvesBooks bookshelf = (TShelvesBooks)Game.instance.tObjects.Find(item => item is TShelvesBooks);

            // TUTORIAL
            OutlineObject outline = bookshelf.GetComponent<OutlineObject>();
            outline.DisableTutorialOutline();
        }
        else if (index == 3)
        {
            UIController.instance.ShowScreen(UIController.EPopup.ExamPreview);
        }
    }
}
