/*
 * Shows a short story event in two stages on one popup. Show fills the question panel and opens
 * it, the Ok and Cancel buttons report the player's choice through callbackResult, and Response
 * switches to the answer panel listing the resulting stat changes. In starts an automatic close
 * after exitTime seconds, and Out cancels that timer and plays the exit sound and animation.
 * Response uses the Gaming channel fetched in Show for its subscriber-status hover, so it relies
 * on Show having run first.
 */
using UnityEngine;
using UnityEngine.UI;
using DAO;

public class UIGenericPopupMiniHistoria : UIGenericPopup {
    public GameObject panelQuestion;
    public GameObject panelAnswer;
    public Text popupTitle;

    [Header("Pregunta")]
    public Text pregunta;
    public Text textOK;
    public Text textNO;
    public Image sprite;

    [Header("Respuesta")]
	public Image sprite2;
    public Color colorGood;
    public Color colorBad;
    public Text respuesta;
    public GameObject[] cajas;
    public Image[] iconos;
    public GameObject[] flechasGood;
    public GameObject[] flechasBad;
    public Text[] cambios;
    public Text[] hovers;
    public Animator animator;

    [Header("Respuesta Icons")]
    public Sprite iconMoney;
    public Sprite iconFame;
    public Sprite iconEnergy;
    public Sprite iconHunger;
    public Sprite iconNumSubs;
    public Sprite iconStatusSubs;
    public Sprite iconFriend;
    public Sprite iconItem;
    float timeToHide;
    /// <summary>
    /// Seconds before the popup closes itself; zero or less turns the timer off.
    /// </summary>
    public float exitTime = 15;
    Channel canal;

	public void Show(UIGenericPopup.Data _data){

        panelAnswer.SetActive(false);
        panelQuestion.SetActive(true);

        popupTitle.text = _data.title;
        pregunta.text = _data.des;

        textOK.text = _data.textOK;
        textNO.text = _data.textNO;

        sprite.sprite = _data.sprite;
		sprite2.sprite = _data.sprite;

        // Stored so that the Ok and Cancel handlers can report the choice.
        callbackResult = _data.callbackResult;

        canal = ChannelDAO.getChannel(ChannelDAO.ChannelType.Gaming);

        // Opening also starts the auto-close timer in In.
        In(null, callbackResult );
    }

    public override void In(delegate_InFinished callback, delegate_Result _callbackResult){
		base.In( callback, _callbackResult);
        
        if( animator != null){
            animator.Play("in", 0, 0);
        }

        if(exitTime > 0){
            // Any pending close from an earlier opening is cancelled, so reopening restarts the
            // full countdown.
            CancelInvoke("DelayedOut");
            Invoke("DelayedOut", exitTime);
        }
    }

    public override void Out(delegate_OutFinished callback){
        if( exitTime > 0){
            CancelInvoke("DelayedOut");
        }

        SoundManager.playSound("people_popup_exit");
		base.Out (null );
        // Without an animator the object is deactivated at once; otherwise the out animation is
        // played instead.
        if (animator != null) {
            animator.Play("out", 0, 0);
        } else {
            gameObject.SetActive(false);
        }
    }

    void DelayedOut(){
        // The timer can fire after the popup was closed some other way, and the visibility check
        // stops it from closing a second time.
        if (isVisible) {
            OnButtonExit();
        }
    }

    /// <summary>
    /// Reports true without closing the popup, which stays open until the timer or OnButtonExit
    /// closes it.
    /// </summary>
    public void OnButtonOk(){
        if( callbackResult != null ){
            callbackResult( true);
        }

    }

    public void OnButtonCancel(){
        if (callbackResult != null) {
            callbackResult(false);
        }
    }

    public void OnButtonExit(){
        Out(null);	
    }

    /// <summary>
    /// Fills the answer panel from the story's positive or negative outcome fields, chosen by
    /// positive. Each non-zero change takes the next free slot of the parallel arrays cajas,
    /// iconos, flechasGood, flechasBad, cambios and hovers. The fixed order is money, fame, energy,
    /// hunger, subscribers, subscriber status, friend, item.
    /// </summary>
    public void Response( DAO.Mini_historia historia, string text, bool positive){

        panelAnswer.SetActive(true);
        panelQuestion.SetActive(false);
        respuesta.text = text;

        int index = 0;

        // ocultar cajas
        foreach( GameObject o in cajas){
            o.SetActive(false);
        }

        // parsear variables
        long money = positive ? historia.Money_positivo : historia.Money_negativo;
        long fama = positive ? historia.Fama_positivo : historia.Fama_negativo;
        long cansancio = positive ? historia.Cansancio_positivo : historia.Cansancio_negativo;
        long hambre = positive ? historia.Hambre_positivo : historia.Hambre_negativo;
        long num_subs = positive ? historia.Subscriptores_positivo : historia.Subscriptores_negativo;
        long status_subs = positive ? historia.Status_subscriptores_positivo : historia.Status_subscriptores_negativo;
        long amigo = positive ? historia.Nivel_amigo_positivo : historia.Nivel_amigo_negativo;
        long item = positive ? historia.Item_positivo : historia.Item_negativo;

        // Money always takes slot 0, so the arrays need at least one element. Later entries stop
        // once index reaches cambios.Length. For example, with four slots and money, fame, hunger,
        // status and item all non-zero, item is left out.
        if (money != 0) {
            cajas[index].SetActive(true);
            iconos[index].sprite = iconMoney;
            flechasGood[index].SetActive(money > 0);
            flechasBad[index].SetActive(money < 0);
            // Text colour and arrow follow the sign. The box shows the short money format and the
            // hover shows the full format.
            cambios[index].color = (money > 0 ? colorGood : colorBad);
            cambios[index].text = LocaleManager.formatMoneyShort(money);
            hovers[index].text = LocaleManager.formatMoney(money);
            index++;
        }
        if (fama != 0 && index < cambios.Length) {
            cajas[index].SetActive(true);
            iconos[index].sprite = iconFame;
            flechasGood[index].SetActive(fama > 0);
            flechasBad[index].SetActive(fama < 0);
            cambios[index].color = (fama > 0 ? colorGood : colorBad);
            // Fame, energy, hunger and subscriber changes are shown as whole percentages.
            cambios[index].text = Mathf.RoundToInt(fama) + "%";
            hovers[index].text = Mathf.RoundToInt(fama) + "% " + LocaleManager.getLiteral("_fama");
            index++;
        }
        if (cansancio != 0 && index < cambios.Length) {
            cajas[index].SetActive(true);
            iconos[index].sprite = iconEnergy;
            flechasGood[index].SetActive(cansancio > 0);
            flechasBad[index].SetActive(cansancio < 0);
            cambios[index].color = (cansancio > 0 ? colorGood : colorBad);
            cambios[index].text = Mathf.RoundToInt(cansancio) + "%";
            hovers[index].text = Mathf.RoundToInt(cansancio) + "% " + LocaleManager.getLiteral("_stats_dormir");
            index++;
        }
        if (hambre != 0 && index < cambios.Length) {
            cajas[index].SetActive(true);
            iconos[index].sprite = iconHunger;
            flechasGood[index].SetActive(hambre > 0);
            flechasBad[index].SetActive(hambre < 0);
            cambios[index].color = (hambre > 0 ? colorGood : colorBad);
            cambios[index].text = Mathf.RoundToInt(hambre) + "%";
            hovers[index].text = Mathf.RoundToInt(hambre) + "% " + LocaleManager.getLiteral("_stats_hambre");
            index++;
        }
        if (num_subs != 0 && index < cambios.Length) {
            cajas[index].SetActive(true);
            iconos[index].sprite = iconNumSubs;
            flechasGood[index].SetActive(num_subs > 0);
            flechasBad[index].SetActive(num_subs < 0);
            cambios[index].color = (num_subs > 0 ? colorGood : colorBad);
            cambios[index].text = Mathf.RoundToInt(num_subs) + "%";
            hovers[index].text = Mathf.RoundToInt(num_subs) + "% " + LocaleManager.getLiteral("subscribers");
            index++;
        }
        if (status_subs != 0 && index < cambios.Length) {
            cajas[index].SetActive(true);
            iconos[index].sprite = iconStatusSubs;
            flechasGood[index].SetActive(status_subs > 0);
            flechasBad[index].SetActive(status_subs < 0);
            cambios[index].color = (status_subs > 0 ? colorGood : colorBad);
            cambios[index].text = status_subs.ToString();
            // The hover shows the status text of the Gaming channel fetched in Show, not the
            // numeric change.
            hovers[index].text = ChannelDAO.GetStatusString(canal);
            index++;
        }
        // The friend change appears only when the story's Item field names the Amigo item. Its
        // hover, like the item's, is the item name resolved from the [item_name] template.
        if (historia.Item == MiniHistorias.Item.Amigo.ToString() && amigo != 0 && index < cambios.Length) {
            cajas[index].SetActive(true);
            iconos[index].sprite = iconFriend;
            flechasGood[index].SetActive(amigo > 0);
            flechasBad[index].SetActive(amigo < 0);
            cambios[index].color = (amigo > 0 ? colorGood : colorBad);
            cambios[index].text = amigo.ToString();
            hovers[index].text = Game.instance.GetEngine().miniHistorias.ParsearTexto("[item_name]", historia);
            index++;
        }
        if (item != 0 && index < cambios.Length) {
            cajas[index].SetActive(true);
            iconos[index].sprite = iconItem;
            flechasGood[index].SetActive(item > 0);
            flechasBad[index].SetActive(item < 0);
            cambios[index].color = (item > 0 ? colorGood : colorBad);
            cambios[index].text = item.ToString();
            hovers[index].text = Game.instance.GetEngine().miniHistorias.ParsearTexto("[item_name]", historia);
            index++;
        }
    }
}
