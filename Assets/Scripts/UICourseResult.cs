/*
 * Shows the results screen for a finished course and animates the skill gains. FillData picks the
 * savegame's unfinished course_state with the highest progress and finds the matching player
 * youtuber. It snapshots the five skills and shows their levels and fractional bars. It then calls
 * AwardCourseSkills and stores each skill's gain. StartAnimation shows the gains one after another
 * through UpgradeBarAsync and only then enables the continue button. OnButtonClose completes the
 * course and rewards the player before closing. Out stops every coroutine on this component, so
 * animations still running end when the screen hides.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using DAO;

public class UICourseResult : UIGenericScreen
{
    /// <summary>
    /// Hidden at the start of FillData and shown when StartAnimation finishes, so closing (which
    /// completes the course) is only offered after the gains have played.
    /// </summary>
    public GameObject goButton;

    #region VIDEO TOP
    [Header("VIDEO TOP")]
    public Text titulo;
    public Image imageIcon;
    public GameObject[] stars;
    public Text labelStars;
    #endregion

    #region SKILS
    [Header("SKILS")]
    public Text guion;
    public Text interpretacion;
    public Text edicionVideo;
    public Text sonido;
    public Text postpo;

    public Animator guionAnimator;
    public Animator interpretacionAnimator;
    public Animator edicionVideoAnimator;
    public Animator sonidoAnimator;
    public Animator postpoAnimator;

    public Image guionBar1;
    public Image interpretacionBar1;
    public Image edicionVideoBar1;
    public Image sonidoBar1;
    public Image postpoBar1;

    public Image guionBar2;
    public Image interpretacionBar2;
    public Image edicionVideoBar2;
    public Image sonidoBar2;
    public Image postpoBar2;

    /// <summary>
    /// Passed to UpgradeBarAsync as spintime, which multiplies Time.deltaTime. It is a fill rate
    /// per second, so a larger value fills faster.
    /// </summary>
    public float effectDuration;
    /// <summary>
    /// Pause after each skill's bar starts before the next skill begins; a click cuts it short.
    /// </summary>
    public float effectPeriod;

    #endregion

    int creatividadValue = 0;
    int grabacionValue = 0;
    int edicionValue = 0;
    int motivacionValue = 0;

    /// <summary>
    /// Gain per skill: the value after AwardCourseSkills minus the snapshot. Set in FillData and
    /// read by StartAnimation, which animates only gains above 0.01.
    /// </summary>
    public float guionValue = 0;
    public float interpretacionValue = 0;
    public float edicionVideoValue = 0;
    public float sonidoValue = 0;
    public float postpoValue = 0;

    YoutuberController youtuber;

    /// <summary>
    /// Skill values taken before the award. They are the starting levels for the bar animation.
    /// </summary>
    float guionNum;
    float interpretNum;
    float edicionNum;
    float sonidoNum;
    float postpNum;
    /// <summary>
    /// Course row chosen in FillData. Its Id_youtuber drives the player lookup and the completion
    /// calls in OnButtonClose.
    /// </summary>
    DAO.Course_state couseState;

    protected override void FillData()
    {
        // While the game is loading the screen is left unfilled and no animation starts.
        if (Game.instance.loading) return;
        goButton.SetActive(false);
        var condition = new Course_states();
        // Rows are ordered by progress, highest first, so index 0 is the most advanced unfinished
        // course. At least one such row must exist.
        condition.GetBySqlStatement("select * from course_state where id_savegame={0} and done=0 ORDER BY progress DESC;", Engine.GetSavegame());
        this.couseState = condition[0];
        foreach ( var p in Game.instance.player ) {
            if ( p.youtuberID == this.couseState.Id_youtuber ) {
                this.youtuber = p.youtuber;
                break;
            }
        }

        // Snapshot taken before AwardCourseSkills so the gains can be computed afterwards.
        this.guionNum = youtuber.scripting;
        this.interpretNum = youtuber.acting;
        this.edicionNum = youtuber.editing;
        this.sonidoNum = youtuber.sound;
        this.postpNum = youtuber.effects;

        guion.text = LocaleManager.formatNumber(youtuber.scripting, 0);
        interpretacion.text = LocaleManager.formatNumber(youtuber.acting, 0);
        edicionVideo.text = LocaleManager.formatNumber(youtuber.editing, 0);
        sonido.text = LocaleManager.formatNumber(youtuber.sound, 0);
        postpo.text = LocaleManager.formatNumber(youtuber.effects, 0);

        // The blue bar shows only the fractional part of a skill: 12.4 fills it to 0.4 next to the
        // level text.
        this.guionBar1.fillAmount = youtuber.scripting - Mathf.Floor(youtuber.scripting);
        this.interpretacionBar1.fillAmount = youtuber.acting - Mathf.Floor(youtuber.acting);
        this.edicionVideoBar1.fillAmount = youtuber.editing - Mathf.Floor(youtuber.editing);
        this.sonidoBar1.fillAmount = youtuber.sound - Mathf.Floor(youtuber.sound);
        this.postpoBar1.fillAmount = youtuber.effects - Mathf.Floor(youtuber.effects);

        // Level_stars chooses the label and how many stars show. A value of 0 is treated as 1, and
        // values above 3 leave the label unchanged. With level 2 and three star objects, the first
        // two are shown.
        int level = 1;
        Course course = Engine.Get().courses.GetCourse((Courses.CourseType)(int)Engine.Get().courses.course_statesDAO[0].Course_type);
        level = (int)course.Level_stars;
        Courses.CourseType type = (Courses.CourseType)(int)course.Type;
        if (level == 0)
            level = 1;
        
        if (level == 1)
            labelStars.text = LocaleManager.getLiteral("_course_basic");
        if (level == 2)
            labelStars.text = LocaleManager.getLiteral("_course_med");
        if (level == 3)
            labelStars.text = LocaleManager.getLiteral("_course_adv");
        for ( int i = 0; i < stars.Length; i ++ ) {
            if ( i < level )
                stars[i].SetActive(true);
            else
                stars[i].SetActive(false);
        }
            
         // Each course family maps to a fixed index in the courses popup's spriteCourseIcons. A
         // type not listed keeps the previous sprite.
         UICorusesScreen sc = UIController.instance.popups[(int)UIController.EPopup.Corses] as UICorusesScreen;
         if ( type == Courses.CourseType.Interpret_adv || type == Courses.CourseType.Interpret_bas || type == Courses.CourseType.Interpret_med )//interpretar
             imageIcon.sprite = sc.spriteCourseIcons[3];
         else if ( type == Courses.CourseType.Mkt_adv || type == Courses.CourseType.Mkt_bas || type == Courses.CourseType.Mkt_med )//habilidades sociales
             imageIcon.sprite = sc.spriteCourseIcons[0];
         else if ( type == Courses.CourseType.NarrationScript_adv || type == Courses.CourseType.NarrationScript_bas || type == Courses.CourseType.NarrationScript_med )//escribir
             imageIcon.sprite = sc.spriteCourseIcons[5];
         else if ( type == Courses.CourseType.Photografy_adv || type == Courses.CourseType.Photografy_bas || type == Courses.CourseType.Photografy_med )//fotografia
             imageIcon.sprite = sc.spriteCourseIcons[6];
         else if ( type == Courses.CourseType.SoundEdition_adv || type == Courses.CourseType.SoundEdition_bas || type == Courses.CourseType.SoundEdition_med )//edicion de sonido
             imageIcon.sprite = sc.spriteCourseIcons[1];
         else if ( type == Courses.CourseType.TechPc_adv || type == Courses.CourseType.TechPc_bas || type == Courses.CourseType.TechPc_med )//informatica
             imageIcon.sprite = sc.spriteCourseIcons[4];
         else if ( type == Courses.CourseType.VideoCamera_adv || type == Courses.CourseType.VideoCamera_bas || type == Courses.CourseType.VideoCamera_med )//video
             imageIcon.sprite = sc.spriteCourseIcons[7];
         else if ( type == Courses.CourseType.VideoEdition_adv || type == Courses.CourseType.VideoEdition_bas || type == Courses.CourseType.VideoEdition_med )//edicion de video
             imageIcon.sprite = sc.spriteCourseIcons[2];
        

        // Awards the skills from the first course_state belonging to this youtuber; the
        // differences computed next are the gains to animate.
        youtuber.AwardCourseSkills(Engine.Get().courses.course_statesDAO.FindAll(o => (int)o.Id_youtuber == (int)this.couseState.Id_youtuber)[0]);

        this.guionValue = youtuber.scripting - this.guionNum;
        this.interpretacionValue = youtuber.acting - this.interpretNum;
        this.edicionVideoValue = youtuber.editing - this.edicionNum;
        this.sonidoValue = youtuber.sound - this.sonidoNum;
        this.postpoValue = youtuber.effects - this.postpNum;

        // The green bar starts where the blue one is and grows past it, keeping the old progress
        // visible underneath until a level-up resets both.
        guionBar2.fillAmount = guionBar1.fillAmount;
        interpretacionBar2.fillAmount = interpretacionBar1.fillAmount;
        edicionVideoBar2.fillAmount = edicionVideoBar1.fillAmount;
        sonidoBar2.fillAmount = sonidoBar1.fillAmount;
        postpoBar2.fillAmount = postpoBar1.fillAmount;

        titulo.text =  Engine.Get().courses.GetLocalizedName((int)couseState.Id_youtuber);
                
        StartCoroutine(StartAnimation());
    }

    /// <summary>
    /// Ends after secondsToWait seconds, summed from Time.deltaTime, or on the frame the left mouse
    /// button goes down. The click is checked before the first yield, so a press on the starting
    /// frame ends it at once.
    /// </summary>
    IEnumerator WaitForSecondsOrClick(float secondsToWait) {
        var current = 0.0f;
        while ( true ) {
            current += Time.deltaTime;
            if ( current >= secondsToWait )
                break;
            if ( Input.GetMouseButtonDown(0) )
                break;
            yield return null;
        }
    }

    /// <summary>
    /// Skills run in a fixed order. For each gain above 0.01 it plays the highlight, waits 0.5 s or
    /// a click, and starts the bar coroutine without waiting for it, so bars can overlap. The last
    /// skill has no trailing pause, so the button appears as soon as its bar starts.
    /// </summary>
    public IEnumerator StartAnimation()
    {
        if ( this.guionValue > 0.01f ) {
            this.guionAnimator.Play("AnimTextResultados");
            yield return WaitForSecondsOrClick(0.5f);
            StartCoroutine(UpgradeBarAsync(this.guion, this.guionNum, this.guionBar1, this.guionBar2, this.guionValue, this.effectDuration));
            yield return WaitForSecondsOrClick(this.effectPeriod);
        }

        if ( this.interpretacionValue > 0.01f ) {
            interpretacionAnimator.Play("AnimTextResultados");
            yield return WaitForSecondsOrClick(0.5f);
            StartCoroutine(UpgradeBarAsync(this.interpretacion, this.interpretNum, this.interpretacionBar1, this.interpretacionBar2, this.interpretacionValue, this.effectDuration));
            yield return WaitForSecondsOrClick(this.effectPeriod);
        }

        if ( this.edicionVideoValue > 0.01f ) {
            edicionVideoAnimator.Play("AnimTextResultados");
            yield return WaitForSecondsOrClick(0.5f);
            StartCoroutine(UpgradeBarAsync(this.edicionVideo, this.edicionNum, this.edicionVideoBar1, this.edicionVideoBar2, this.edicionVideoValue, this.effectDuration));
            yield return WaitForSecondsOrClick(this.effectPeriod);
        }

        if ( this.sonidoValue > 0.01f ) {
            sonidoAnimator.Play("AnimTextResultados");
            yield return WaitForSecondsOrClick(0.5f);
            StartCoroutine(UpgradeBarAsync(this.sonido, this.sonidoNum, this.sonidoBar1, this.sonidoBar2, this.sonidoValue, this.effectDuration));
            yield return WaitForSecondsOrClick(this.effectPeriod);
        }

        if ( this.postpoValue > 0.01f ) {
            postpoAnimator.Play("AnimTextResultados");
            yield return WaitForSecondsOrClick(0.5f);
            StartCoroutine(UpgradeBarAsync(this.postpo, this.postpNum, this.postpoBar1, this.postpoBar2, this.postpoValue, this.effectDuration));
        }
        this.goButton.SetActive(true);
    }

    /// <summary>
    /// Counts a text up toward end, one UpgradeNumber step per frame. If end is not above start it
    /// returns at once.
    /// </summary>
    public IEnumerator UpgradeNumberAsync(Text container, float start, int end, float spintime)
    {
        while ( end > start ) {
            start = this.UpgradeNumber(container, start, end, spintime);
            yield return null;
        }
    }

    public float UpgradeNumber(Text container, float start, int end, float spintime)
    {
        // The rate is end/spintime per second, so counting from 0 to 100 with spintime 2 takes
        // about 2 s at 50 per second. The next line clamps the overshoot.
        start += end / spintime * Time.deltaTime;
        if ( start > end ) start = end;
        container.text = LocaleManager.formatNumber(start, 0);
        return start;
    }

    /// <summary>
    /// Grows the green bar by inc, which may cross several levels. Example: fill 0.4 and inc 1.3
    /// give a target of 1.7, so it is a level-up. At 1.0 the level rises and both bars reset to 0.
    /// The target drops to 0.7 and the bar grows until it reaches 0.7.
    /// </summary>
    public IEnumerator UpgradeBarAsync(Text level, float num, Image bar_blue, Image bar_green, float inc, float spintime)
    {
        float wantedAmountGreen = bar_green.fillAmount + inc;
        bool levelUp = ( wantedAmountGreen >= 1.0f );
        while ( true ) {
            bar_green.fillAmount += Time.deltaTime * spintime;
            // Without a level-up the bar is clamped to the target and the animation stops.
            if ( bar_green.fillAmount > wantedAmountGreen && !levelUp ) {
                bar_green.fillAmount = wantedAmountGreen;
                break;
            }
            if ( levelUp && bar_green.fillAmount >= 1 ) {
                num++;
                // The floor makes the displayed level whole after the first increment: 12.4
                // becomes 13.
                num = Mathf.Floor(num);
                level.text = LocaleManager.formatNumber(num);
                // Level 100 is the cap: the bar stays full and any gain left over is not animated.
                if ( Mathf.FloorToInt(num)>=100 ) {
                    bar_green.fillAmount = 1;
                    break;
                }
                else {
                    wantedAmountGreen -= 1;
                    levelUp = ( wantedAmountGreen >= 1.0f );
                    bar_blue.fillAmount = 0;
                    bar_green.fillAmount = 0;
                }
            }
            yield return null;
        }

    }

    /// <summary>
    /// Runs in this order: the objective check and a possible card reward based on the main
    /// youtuber's mainLevel, the youtuber set to Idle, the engine notified, the course marked
    /// complete, and the pending course cleared. After that, a celebration plays for another player
    /// or a mission-complete popup shows for the main youtuber.
    /// </summary>
    public void OnButtonClose()
    {
        Game.instance.GetEngine().lifeObjectives.CheckObjective( "obj_cursos" );
		CardsDAO.rewardNewCardIfAvailable (Engine.GetSavegame (), Engine.Get ().youtuber.mainLevel, CardsDAO.PERC_COURSE, "CardCourse");

        youtuber.setAction(YoutuberController.YoutuberAction.Idle);
        Game.instance.GetEngine().OnCourseComplete((int)couseState.Id_youtuber);
        Engine.Get().courses.CompleteCourse((int)couseState.Id_youtuber);
        youtuber.futureCourse = null;
        if ( couseState.Id_youtuber != Engine.Get().youtuber.GetID() ) {

            UISpawner.ForceCelebrationAnimation(Game.instance.GetPlayerFromId((int)couseState.Id_youtuber), "_curso_finalizado_exclam");
        }
        else {
            UISpawner.ShowMissionComplete("_curso_finalizado_exclam");
        }

        Out();
    }

    public override void In(delegate_InFinished callback = null)
    {
        base.In();
        // The screen is refilled on every show, so the award and its animation happen each time In
        // runs.
        FillData();
        if ( callback != null ) callback();
    }

    public override void Out(delegate_OutFinished callback = null)
    {
        base.Out();
        // Stops StartAnimation and any bar coroutines started from this component.
        StopAllCoroutines();
        if ( callback != null ) callback();
    }
}
