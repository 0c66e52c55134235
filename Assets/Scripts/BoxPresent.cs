/*
 * Runs one present delivery from box to owned item, reading the item type and ids from
 * Engine.Get().deliverySystem.currentItem at every step. MakeAppear shows and arms the box, and
 * Open plays the opening animation. ShowItem builds a copy of the item, records it as owned and
 * parents it to trDummy, then uses Invoke to schedule Hide and Parent_FinishDelivery. Hide tweens
 * the copy to trDestiny, and when the move tween completes it calls Finish, which disposes of the
 * copy, calls the engine's completion for the item type and sets didEnd. currentItem must stay the
 * same from ShowItem until Finish, because each step reads it again.
 */
using UnityEngine;
using DAO;
using DAOData;
using System.Xml.Serialization;

/// <summary>
/// Animates the delivery box, shows the bought item, marks it owned, then moves it to its
/// destination and ends the delivery.
/// </summary>
public class BoxPresent : MonoBehaviour
{

    /// <summary>
    /// Enabled by MakeAppear and disabled at the start of Finish, through SetClickable.
    /// </summary>
    public Collider mycollider;
    public GameObject goChasFX;
    public Animator animator;
    /// <summary>
    /// Anchor the shown item is parented to while on display, so the local scale, position and
    /// rotation set in ShowItem are relative to it.
    /// </summary>
    public Transform trDummy;
    public GameObject fXAppear;
    public GameObject fxDissapear;
    public GameObject fxOpenBox;

    /// <summary>
    /// Null between deliveries: ShowItem creates it only when it is null, and Finish clears it.
    /// </summary>
    private GameObject goItem;
    private int currentIndexMenu;

    /// <summary>
    /// Target of Hide's move and rotate tweens, chosen in ShowItem.
    /// </summary>
    private Transform trDestiny;

    /// <summary>
    /// Public flag that ShowItem sets once the copy is on display, and MakeAppear and ResetBox
    /// clear; CancelOpen uses it to decide between hiding the box and replaying its appearance.
    /// </summary>
    public bool itemShown = false;
    /// <summary>
    /// Read through DidEnd; it is set only at the very end of Finish.
    /// </summary>
    private bool didEnd = false;

    private bool once;

    private void Start()
    {
        once = true;
        // The animated box starts hidden and stays that way until MakeAppear.
        animator.gameObject.SetActive(false);
    }

    public void SetClickable(bool v)
    {
        mycollider.enabled = v;
    }

    public void MakeAppear()
    {
        // The item effect stays off until ShowItem actually has an item to show.
        goChasFX.SetActive(false);
        this.itemShown = false;
        SetClickable(true);
        animator.gameObject.SetActive(true);
        // Playing from normalized time 0 on layer 0 restarts the appear animation even if it was
        // already running.
        animator.Play("anim_box_in", 0, 0);
        didEnd = false;
        fXAppear.SetActive(true);
        SoundManager.playSound("received_present");
    }

    /// <summary>
    /// Before the item has been shown, canceling replays the box's appear animation.
    /// </summary>
    public void CancelOpen()
    {
        if (itemShown)
        {
            animator.gameObject.SetActive(false);
        }
        else
        {
            MakeAppear();
        }
    }

    /// <summary>
    /// goItem is only created once per delivery and is cleared in Finish.
    /// </summary>
    public void ShowItem()
    {
        // get instance item assigner and instantite object dependin of tiem type
        if (!goItem)
        {
            // DEFINE here where the furni is going to be placed depending of type + GROUP
            TCollectionGames cg = Game.instance.tObjects.Find(o => o is TCollectionGames) as TCollectionGames;
            // Find returns null when no TCollectionGames is in tObjects, and the first player's
            // transform is then used as the destination.
            if (cg != null)
            {
                trDestiny = cg.trDestiny;
            }
            else
            {
                trDestiny = Game.instance.player[0].transform;
            }

            // DECORATION ITEM
            if (Engine.Get().deliverySystem.currentItem.type == DeliverySystem.Item.TYPE.DECORATION)
            {
                // Ownership is recorded the moment the item is created, before the animation
                // plays.
                int wantedDecoID = (int)Engine.Get().deliverySystem.currentItem.referenceDataDeco;
                // trDestiny is passed by ref, so the assigner may replace the destination chosen
                // above.
                goItem = Game.instance.itemsAssigner.GetCopyOfDecoration(wantedDecoID, ref trDestiny);
                DecorationDAO.SetDecoState(wantedDecoID, StoreDAO.PuchaseState.Purchased);
            }

            // TECH ITEMS
            else if (Engine.Get().deliverySystem.currentItem.type == DeliverySystem.Item.TYPE.TECH)
            {
                int wantedTechID = (int)Engine.Get().deliverySystem.currentItem.referenceDataTech;
                int wantedTechGroupId = Engine.Get().deliverySystem.currentItem.referenceDataTechGroup;
                goItem = Game.instance.itemsAssigner.GetCopyOfTech(wantedTechID, wantedTechGroupId, ref trDestiny);

                    // Ownership for tech is recorded per group, using the same group id that built
                    // the copy.
                    TechnologyDAO.SetTechOwnedState(wantedTechID, StoreDAO.PuchaseState.Purchased, wantedTechGroupId);
                
            }

            // CONSOLE
            else if (Engine.Get().deliverySystem.currentItem.type == DeliverySystem.Item.TYPE.CONSOLE)
            {
                GamingPlatformDAO.GamingPlatform wantedConsoleId = Engine.Get().deliverySystem.currentItem.referenceDataConsole;
                int wantedConsoleGroupId = Engine.Get().deliverySystem.currentItem.referenceConsoleGroup;
                goItem = Game.instance.itemsAssigner.GetcopyOfConsole(wantedConsoleId, wantedConsoleGroupId, ref trDestiny);

                // Consoles are marked completed by id and group rather than given a purchase
                // state.
                GamingPlatformDAO.SetConsoleCompleted((int)wantedConsoleId, wantedConsoleGroupId);
            }

            // CONSOLE GAME
            else if (Engine.Get().deliverySystem.currentItem.type == DeliverySystem.Item.TYPE.GAME)
            {
                int wantedGameId = Engine.Get().deliverySystem.currentItem.referenceDataGame;
                // For games, ownership is set before the copy is created, the reverse of the other
                // types.
                GamingGamesOwnedDAO.setGameOwnedState(wantedGameId, StoreDAO.PuchaseState.Purchased);
                goItem = Game.instance.itemsAssigner.GetCopyOfGame(wantedGameId);
            }
        }

        // goItem is still null here if no type matched or the assigner returned nothing, which
        // sends control to the else branch.
        if (goItem)
        {
            Debug.Log(goItem);
            goChasFX.SetActive(true);
            goItem.SetActive(true);
            goItem.transform.SetParent(trDummy);

            if (Engine.Get().deliverySystem.currentItem.type == DeliverySystem.Item.TYPE.GAME)
            {
                // Game copies are shrunk to a fifth and pushed 0.15 back along local z; all other
                // items are half size and turned 90 degrees about x.
                goItem.transform.localScale = Vector3.one * 0.2f;
                goItem.transform.localPosition = new Vector3(0, 0, -0.15f);
                goItem.transform.localRotation = Quaternion.Euler(0, 0, 0);
            }
            else
            {
                goItem.transform.localScale = Vector3.one / 2f;
                goItem.transform.localPosition = Vector3.zero;
                goItem.transform.localRotation = Quaternion.Euler(90, 0, 0);
            }

            if (Engine.Get().deliverySystem.currentItem.type == DeliverySystem.Item.TYPE.TECH)
            {
                DAO.Technology_item tech = TechnologyDAO.GetAll().Find(t => t.Id == Engine.Get().deliverySystem.currentItem.referenceDataTech);
                // Model 7 tech items use the small scale and offset in all three places: here, in
                // Hide and in Finish.
                if ((int)tech.Model == 7)
                {
                    goItem.transform.localScale = Vector3.one * 0.2f;
                    goItem.transform.localPosition = new Vector3(0, 0, -0.34f);
                    goItem.transform.localRotation = Quaternion.Euler(0, 0, 0);
                }
            }

            // Each FadeObject is switched to its opaque material and then removed, so the copy
            // keeps that material.
            FadeObject[] fos = goItem.GetComponentsInChildren<FadeObject>(true);

            if (fos != null)
            {
                foreach (FadeObject fo in fos)
                {
                    fo.SetOpaqueMaterial(true);
                    Destroy(fo);
                }

            }

            // Setting the state to 1 tells the delivery system that the item is now on display.
            Engine.Get().deliverySystem.state = 1;
            itemShown = true;

            foreach (Renderer r in goItem.GetComponentsInChildren<Renderer>(true))
            {
                r.enabled = true;
            }

            // The first TObject, OutlineObject and Collider found on the copy are destroyed here,
            // and the loop below handles every collider.
            if (goItem.GetComponentInChildren<TObject>())
            {
                Destroy(goItem.GetComponentInChildren<TObject>());
            }

            if (goItem.GetComponentInChildren<OutlineObject>())
            {
                Destroy(goItem.GetComponentInChildren<OutlineObject>());
            }
            if (goItem.GetComponentInChildren<Collider>())
            {
                Destroy(goItem.GetComponentInChildren<Collider>());
            }

            // Every child collider is removed so the shown copy cannot be clicked.
            Collider[] objColliders = goItem.GetComponentsInChildren<Collider>();
            for (int i = 0; i < objColliders.Length; i++)
            {
                Destroy(objColliders[i]);
            }

            // After 1.5 seconds the item flies to its destination, and after 3 seconds the
            // delivery is ended.
            Invoke("Hide", 1.5f);
            Invoke("Parent_FinishDelivery", 3f);

        }
        else
        {
            UnityEngine.Debug.LogError("ERROR 404");
            animator.SetTrigger("out");
            fxDissapear.SetActive(true);
            // With no item, the box closes and completion runs straight away.
            Finish();
        }
    }

    private void Hide()
    {
        // Unparenting lets the copy move in world space, free of the box's exit animation.
        goItem.transform.SetParent(null);
        animator.SetTrigger("out");
        fxDissapear.SetActive(true);

        if (Engine.Get().deliverySystem.currentItem.type == DeliverySystem.Item.TYPE.GAME)
        {
            // Finish is called when the move tween completes.
            iTween.MoveTo(goItem, iTween.Hash("position", trDestiny.position, "time", 0.8f, "oncompletetarget", this.gameObject, "oncomplete", "Finish"));
            iTween.ScaleTo(goItem, iTween.Hash("scale", Vector3.one * 0.2f, "time", 0.5f));
        }
        else
        {
            // The final scale is 1 for most items and 0.2 for model 7 tech, matching the small
            // display scale that ShowItem used.
            float targetScale = 1f;

            if (Engine.Get().deliverySystem.currentItem.type == DeliverySystem.Item.TYPE.TECH)
            {
                DAO.Technology_item tech = TechnologyDAO.GetAll().Find(t => t.Id == Engine.Get().deliverySystem.currentItem.referenceDataTech);
                if ((int)tech.Model == 7)
                {
                    targetScale = 0.2f;
                }
            }

            iTween.ScaleTo(goItem, iTween.Hash("scale", Vector3.one * targetScale, "time", 0.25f));
            iTween.MoveTo(goItem, iTween.Hash("position", trDestiny.position, "time", 0.8f, "oncompletetarget", this.gameObject, "oncomplete", "Finish"));
            // A Transform is given as the rotation, so the copy turns to match trDestiny's
            // rotation in 0.78 seconds, just before the 0.8 second move ends.
            iTween.RotateTo(goItem, iTween.Hash("rotation", trDestiny, "time", 0.78f));
        }



        // Decorations stop here, so the per-house angle and the computer lookup below run only for
        // other types.
        if (Engine.Get().deliverySystem.currentItem.type == DeliverySystem.Item.TYPE.DECORATION)
        {
            return;
        }

        // rotationRoom is computed here but never used afterwards.
        float rotationRoom = 0;

        if (Game.instance.num_house == 0)
        {
            rotationRoom = -120f;
        }
        else if (Game.instance.num_house == 1)
        {
            rotationRoom = 110f;
        }
        else if (Game.instance.num_house == 2)
        {
            rotationRoom = 200f;
        }
        else if (Game.instance.num_house == 3)
        {
            rotationRoom = 120f;
        }
        else if (Game.instance.num_house == 4)
        {
            rotationRoom = 0f;
        }

        if (Engine.Get().deliverySystem.currentItem.type == DeliverySystem.Item.TYPE.TECH)
        {
            // Looks up the computer whose group matches the delivered tech's group.
            TObject obj = Game.instance.tObjects.Find(o => o is TComputer && o.GetGroup() == Engine.Get().deliverySystem.currentItem.referenceDataTechGroup);
            rotationRoom = obj.transform.localEulerAngles.y + 110;
        }
    }

    /// <summary>
    /// Stops any tweens on this object so that callbacks do not fire after it is disabled.
    /// </summary>
    void OnDisable()
    {
        if (this.gameObject)
        {
            iTween.Stop(this.gameObject);
        }
    }

    /// <summary>
    /// Game items and model 7 tech go back through DisposeFactoyItem, while all other items are
    /// destroyed.
    /// </summary>
    private void Finish()
    {
        // Clicks are disabled first, so the box cannot be reopened while the delivery is being
        // completed.
        SetClickable(false);
        if (goItem)
        {
            
            // The copy is handed back to the assigner only for games and model 7 tech, which are
            // the same cases that used the small scale.
            if (Engine.Get().deliverySystem.currentItem.type == DeliverySystem.Item.TYPE.GAME)
            {
                Game.instance.itemsAssigner.DisposeFactoyItem(goItem);
            }
            else if (Engine.Get().deliverySystem.currentItem.type == DeliverySystem.Item.TYPE.TECH)
            {
                DAO.Technology_item tech = TechnologyDAO.GetAll().Find(t => t.Id == Engine.Get().deliverySystem.currentItem.referenceDataTech);
                if ((int)tech.Model == 7)
                {
                    Game.instance.itemsAssigner.DisposeFactoyItem(goItem);
                }
                else
                {
                    goItem.transform.SetParent(null);
                    goItem.SetActive(false);
                    Destroy(goItem);
                }
            }
            else
            {
                goItem.transform.SetParent(null);
                goItem.SetActive(false);
                Destroy(goItem);
            }
            
        }
        // The completion call is chosen by type; tech completes with referencePCGroup, a different
        // field from the referenceDataTechGroup used to build the copy.
        if (Engine.Get().deliverySystem.currentItem.type == DeliverySystem.Item.TYPE.DECORATION)
        {
            Engine.Get().CompleteDeco(Engine.Get().deliverySystem.currentItem.referenceDataDeco);
        }
        else if (Engine.Get().deliverySystem.currentItem.type == DeliverySystem.Item.TYPE.TECH)
        {
            Engine.Get().CompleteTech(Engine.Get().deliverySystem.currentItem.referencePCGroup);
        }
        else if (Engine.Get().deliverySystem.currentItem.type == DeliverySystem.Item.TYPE.CONSOLE)
        {

            Engine.Get().CompleteConsole();

        }
        else if (Engine.Get().deliverySystem.currentItem.type == DeliverySystem.Item.TYPE.GAME)
        {
            Engine.Get().CompleteGame();
        }
        // Clearing goItem makes the next ShowItem build a fresh copy.
        goItem = null;
        didEnd = true;
    }

    public void Parent_FinishDelivery()
    {
        // Runs 3 seconds after ShowItem. Hide starts at 1.5 seconds and its move takes 0.8, so
        // Finish normally runs at about 2.3 seconds, before this call.
        Engine.Get().deliverySystem.FinishDelivery();
    }

    public bool DidEnd()
    {
        return this.didEnd;
    }

    public void Open()
    {
        SoundManager.playSound("unbox_present");
        // Only the animation and sound start here; showing the item is left to ShowItem.
        animator.SetTrigger("open");
    }

    public bool GetIsVisible()
    {
        // Visibility follows the animator's object, which MakeAppear turns on and CancelOpen turns
        // off once the item has been shown.
        return animator.gameObject.activeSelf;
    }

    public void ResetBox()
    {
        // Only the flags are reset; goItem and trDestiny keep whatever values they had.
        itemShown = false;
        once = true;
        didEnd = false;
    }


}
