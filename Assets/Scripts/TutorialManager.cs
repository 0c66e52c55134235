/*
 * Drives the tutorials. A fixed sequence of four start states runs once in order, and progress is
 * saved as the index of the last finished state. Keyed post-tutorial states are started on demand
 * and recorded per savegame in the post_tutorial_state table. Init restores progress and must run
 * first. Update must then be called every frame to tick the active state, initialise a newly
 * selected state one Update later and retry a deferred post-tutorial. NextStep is called when a
 * state finishes, and either ends the post-tutorial or advances the sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class TutorialManager {
    /// <summary>
    /// Raised at the end of Init, and only when the start sequence is running after it.
    /// </summary>
    public static event Action OnTutorialLoaded;
    /// <summary>
    /// Raised with None whenever the state or step changes, and with the objective id on each
    /// CompleteObjective.
    /// </summary>
    public static event Action<TutorialState.EObjective> OnTutorialChange;

    /// <summary>
    /// SaveEndPostTutorial stores the int value as Step and LoadPostTutorialesState casts it back,
    /// so reordering members changes how saved rows are read.
    /// </summary>
    public enum PostTutorial {
        None,
        Dormir,
        ComerInicio,
        ComerNevera,
        Reparar,
        Decoracion,
        Social,
        Motivacion,
        Trabajar,
        Cine,
        House,
        Casa2Inicio,
        Muro,
        Selfie,
        Fiesta,
        Dresscolor,
        ColaboradorVideo,
        ColaboradorVideoEnd
    }

    /// <summary>
    /// Index into tutorialsStart of the running start state: -1 before the first one, and
    /// tutorialsStart.Count once the sequence is over.
    /// </summary>
    public int actualTutorialNum = -1;
    /// <summary>
    /// The constructor sets this to false, and Init or StartPostTutorial turns it on; it is true
    /// for start and post tutorials alike.
    /// </summary>
    public bool istutorialActive = true;
    public List<TutorialState> tutorialsStart;
    public Dictionary<PostTutorial, TutorialState> postTutoriales;
    public Dictionary<PostTutorial, bool> postTutorialesDone;
    public PostTutorial actualPostTutorialKey = PostTutorial.None;
	
	public TutorialState actualTutorial;
    /// <summary>
    /// Tells NextStep to end a post-tutorial instead of advancing the start sequence.
    /// </summary>
    public bool isPostTutorial = false;

	private List<TutorialButton> buttonReferences;

	/// <summary>
	/// Counted down once per Update; the Update that brings it from 1 to 0 runs
	/// actualTutorial.Init.
	/// </summary>
	private int nextTicksStartState = 0;
    /// <summary>
    /// Id from GetPersonRender, kept so the render can be released when the tutorial ends.
    /// </summary>
    public int renderTextureId = 0;
	private bool TrollTutorialEnabled;

    /// <summary>
    /// Holds a single deferred key: a later deferral overwrites it, and only a successful
    /// StartPostTutorial clears it.
    /// </summary>
    private PostTutorial pendingPostTutorial = TutorialManager.PostTutorial.None;
    /// <summary>
    /// Real time of the last retry, which spaces retries at least one second apart.
    /// </summary>
    private float timeCount = 0f;

    /// <summary>
    /// The order of tutorialsStart is the order the sequence runs, and saved progress indexes into
    /// it. Social and Motivacion have no entry in postTutoriales, so StartPostTutorial never starts
    /// them.
    /// </summary>
    public TutorialManager(){
		tutorialsStart = new List<TutorialState>();
		tutorialsStart.Add(new TutorialStateMove());
		tutorialsStart.Add(new TutorialStateVideo());
		tutorialsStart.Add(new TutorialStateEstudiar());
		tutorialsStart.Add(new TutorialStateTienda());
		postTutoriales = new Dictionary<PostTutorial, TutorialState>();
		postTutoriales.Add(PostTutorial.None, null);
		postTutoriales.Add(PostTutorial.Dormir, new TutorialStateDormir());
		postTutoriales.Add(PostTutorial.ComerInicio, new TutorialStateComerInicio());
		postTutoriales.Add(PostTutorial.ComerNevera, new TutorialStateComer());
		postTutoriales.Add(PostTutorial.Reparar, new TutorialStateReparar());
		postTutoriales.Add(PostTutorial.Decoracion, new TutorialStateDecoracion());
		postTutoriales.Add(PostTutorial.Trabajar, new TutorialStateTrabajar());
		postTutoriales.Add(PostTutorial.Cine, new TutorialStateCine());

		postTutoriales.Add(PostTutorial.House, new TutorialStateNewHouse());
		postTutoriales.Add(PostTutorial.Casa2Inicio, new TutorialStateCasa2Inicio());
		postTutoriales.Add(PostTutorial.Muro, new TutorialStateMuro());
		postTutoriales.Add(PostTutorial.Selfie, new TutorialStateSelfie());
		postTutoriales.Add(PostTutorial.Fiesta, new TutorialStateFiesta());
		postTutoriales.Add(PostTutorial.Dresscolor, new TutorialStateDresscolor());
        postTutoriales.Add(PostTutorial.ColaboradorVideo, new TutorialStateColaborador());
        postTutoriales.Add(PostTutorial.ColaboradorVideoEnd, new TutorialStateColaboradorVideoEnd());

        TrollTutorialEnabled = true;
		istutorialActive = false;
    }
	
	public void Init(){
		if(!TrollTutorialEnabled) {
			istutorialActive = false;
        }
		else if(!istutorialActive && Game.instance != null && Game.instance.GetEngine() != null && Game.instance.GetEngine().savegameData != null){
			string tutorialText = Game.instance.GetEngine().savegameData.Tutorial;
			// No saved value means nothing has finished yet, so the index stays at -1 and NextStep
			// moves it to 0.
			if (String.IsNullOrEmpty(tutorialText)){
				istutorialActive = true;
				actualTutorialNum = -1;
            }else{
				try {
					actualTutorialNum = int.Parse(tutorialText);
					// With four states, a saved "3" gives 3 >= 3, so the sequence is over and the
					// index becomes 4. A saved "1" keeps the tutorial active, and NextStep resumes
					// at state 2.
					if(actualTutorialNum >= tutorialsStart.Count - 1){
						istutorialActive = false;//ya ha hecho el primer tutorial, posts no activados
						actualTutorialNum = tutorialsStart.Count;
                    }else{
						istutorialActive = true;//no ha hecho el primer tutorial
                    }
                }
                catch (Exception) {
					Debug.Log("PARSE TUTORIAL EXCEPTION");
					istutorialActive = true;
					actualTutorialNum = -1;
                }
            }
        }

        // Completion flags are loaded even when no start tutorial runs, because StartPostTutorial
        // reads them.
        LoadPostTutorialesState();

        if (!istutorialActive && UIController.instance != null && UIController.instance.tutorial != null) {
            UIController.instance.tutorial.gameObject.SetActive(false);
        }

		// FindObjectsOfType returns only active objects. The true argument also collects buttons
		// under their inactive children.
		buttonReferences = new List<TutorialButton>();
		GameObject[] allObjects = GameObject.FindObjectsOfType<GameObject>();
		foreach (GameObject go in allObjects){
			if(go.activeInHierarchy){
				buttonReferences.AddRange(go.transform.GetComponentsInChildren<TutorialButton>(true));
            }
        }
		foreach(TutorialButton tb in buttonReferences){
			if(tb != null){
		    	tb.Checkavailability();
			}
        }

		// Buttons are checked before this return, so with no tutorial running every button ends up
		// enabled.
		if(!istutorialActive){
			return;
        }
		
		// NextStep selects the first or resumed state, and that state's Init waits for the next
		// Update.
		StartMachine();
		NextStep();

		if(OnTutorialLoaded != null) {
			OnTutorialLoaded();
        }
	}
	
	/// <summary>
	/// The callback puts the rendered texture into both the popup and the tooltip images, and keeps
	/// the id so NextStep can release it.
	/// </summary>
	public void StartMachine(){
        UIController.instance.GetPersonRender(Narrativa.GetOldMeController(), delegate (RenderTexture rt, int id) {
            UIController.instance.tutorial.popupPerson.texture = rt; 
			UIController.instance.tutorial.tooltipPerson.texture = rt;
            renderTextureId = id;
        });
    }
	
	public void Update(){
		if(istutorialActive){
			actualTutorial.Update();
        }
		// In the Update where this reaches 0, the state's Update has already run once before its
		// Init.
		if(nextTicksStartState > 0){
			nextTicksStartState--;
			if(nextTicksStartState == 0){
				actualTutorial.Init();
            }
        }
        
        // A deferred post-tutorial is retried at most once per real second until a retry succeeds.
        if(pendingPostTutorial != PostTutorial.None &&
            timeCount + 1f < Time.realtimeSinceStartup)
        { 
            StartPostTutorial(pendingPostTutorial);
            timeCount = Time.realtimeSinceStartup;
        }

    }
	
	public void NextStep(){

        // Ending a post-tutorial marks it done, hides the tutorial UI, releases the render and
        // rechecks every button; the start sequence does not advance.
        if (isPostTutorial) {
            SaveEndPostTutorial(actualPostTutorialKey);
            if (OnTutorialChange != null) {
                OnTutorialChange(TutorialState.EObjective.None);
            }
            UIController.instance.tutorial.gameObject.SetActive(false);
            actualPostTutorialKey = PostTutorial.None;
            actualTutorial = null;

            istutorialActive = false;
            isPostTutorial = false;
            UIController.instance.ReleasePersonRender(renderTextureId);

            foreach (TutorialButton tb in buttonReferences) {
                if (tb != null) {
                    tb.Checkavailability();
                }
            }

            Debug.Log("END POST TUTODIAAAAAAAL!");
        } else {
            // Saves the index of the state that just finished before moving on. At -1 nothing has
            // finished, so nothing is saved.
            if (actualTutorialNum >= 0) {
                Game.instance.GetEngine().savegameData.Tutorial = actualTutorialNum.ToString();
                Game.instance.GetEngine().save();
            }
            actualTutorialNum++;

            if (OnTutorialChange != null) {
                OnTutorialChange(TutorialState.EObjective.None);
            }
            // Past the last state the sequence ends for good.
            if (actualTutorialNum >= tutorialsStart.Count) {
                //end tutorial
                UIController.instance.tutorial.gameObject.SetActive(false);
                istutorialActive = false;
                actualTutorial = null;
                RealtimeCharacterGenerator.Instance.Release(renderTextureId);
                Debug.Log("END TUTODIAAAAAAAL!");

                foreach (TutorialButton tb in buttonReferences) {
                    if (tb != null) {
                        tb.Checkavailability();
                    }
                }

            } else {
                //next step
                UIController.instance.tutorial.gameObject.SetActive(true);
                // InitNextState defers this state's Init to the next Update.
                actualTutorial = tutorialsStart[actualTutorialNum];
                InitNextState();
            }
        }
        // The video frame shown for Publicar is hidden on every state change.
        if (UIController.instance.tutorial.marcoVideo.activeSelf){
            UIController.instance.tutorial.marcoVideo.SetActive(false);
        }

    }
	
	public void InitNextState(){
		nextTicksStartState = 1;//inicia en el siguiente update
    }
	
	/// <summary>
	/// Ignored when no tutorial runs. Otherwise the state marks the objective, listeners receive
	/// the id, and some objectives show or hide a frame on the tutorial UI.
	/// </summary>
	public void CompleteObjective(TutorialState.EObjective id){
		if(!istutorialActive){
			return;
        }
        actualTutorial.CompleteObjective(id);
        FireOnTutorialChange(id);
        if (id == TutorialState.EObjective.Publicar) {
            UIController.instance.tutorial.marcoVideo.SetActive(true);
        }

		if(id == TutorialState.EObjective.Dormir){
			UIController.instance.tutorial.marcoStats.SetActive(false);
		}else if(id == TutorialState.EObjective.AbreTienda){
			UIController.instance.tutorial.marcoTienda.SetActive(false);
		}else if(id == TutorialState.EObjective.AbrirMobil){
			UIController.instance.tutorial.marcoMobil.SetActive(false);
		}else if(id == TutorialState.EObjective.AbreFiestas){
			UIController.instance.tutorial.marcoEventos.SetActive(false);
		}
	}
	
	/// <summary>
	/// An objective counts as active while it is a key of the current step's objectives, even after
	/// it has been completed.
	/// </summary>
	public bool IsActiveObjective(TutorialState.EObjective obj){
		if(actualTutorial == null){
			return false;
        }
		if(actualTutorial.actualStep == null){
			return false;
        }
		return actualTutorial.actualStep.miniObjectives.ContainsKey(obj);
    }
	
	//state
	public bool IsCompleted<T>(){
		if(!istutorialActive){
			return true;
        }
		int i = 0;
        foreach (TutorialState state in tutorialsStart) {
			if(state is T){
				break;
            }
			i++;
        }
        if (i < actualTutorialNum)
        {
            return true;
        }
        return false;
	}
	//state
	public bool IsActive<T>(){
		if(!istutorialActive){
			return false;
        }
		return actualTutorial is T;
    }

    /// <summary>
    /// Checks one button per frame on a coroutine hosted by Game.instance, so a full refresh ends
    /// several frames later; buttonReferences must already be filled by Init.
    /// </summary>
    public void UpdateReferencesState() {
        Game.instance.StartCoroutine(UpdateReferencesState_Async());
    }

    IEnumerator UpdateReferencesState_Async() {
        foreach (TutorialButton tb in buttonReferences) {
            if (tb != null) {
                tb.Checkavailability();
            }
            yield return null;  //Trying to prevent freezes
        }
        yield return null;
    }

    public void FireOnTutorialChange(TutorialState.EObjective id) {
        if(OnTutorialChange != null) {
            OnTutorialChange(id);
        }
    }

    /// <summary>
    /// A row is written only the first time a key is finished.
    /// </summary>
    private void SaveEndPostTutorial(PostTutorial key) {
        if (!postTutorialesDone.ContainsKey(key) || !postTutorialesDone[key]) {
            DAO.Post_tutorial_state pts = new DAO.Post_tutorial_state();
            pts.Step = (int)key;
            pts.Id_savegame = Engine.GetSavegame();
            pts.Save();

            if (postTutorialesDone.ContainsKey(key)) {
                postTutorialesDone[key] = true;
            } else {
                postTutorialesDone.Add(key, true);
            }
        }
    }

    /// <summary>
    /// Every key starts out false, and each stored row for the current savegame sets its key to
    /// true. A stored Step outside PostTutorial is added as a key of its own.
    /// </summary>
    public void LoadPostTutorialesState() {
        postTutorialesDone = new Dictionary<PostTutorial, bool>();
        foreach (PostTutorial evt in Enum.GetValues(typeof(PostTutorial))) {
            postTutorialesDone.Add(evt, false);
        }
        DAO.Post_tutorial_states data = new DAO.Post_tutorial_states();
        data.GetBySqlStatement("select * from post_tutorial_state where id_savegame={0}", Engine.GetSavegame());
        foreach (DAO.Post_tutorial_state pts in data) {
            if (postTutorialesDone.ContainsKey((PostTutorial)pts.Step)) {
                postTutorialesDone[(PostTutorial)pts.Step] = true;
            } else {
                postTutorialesDone.Add((PostTutorial)pts.Step, true);
            }
        }
    }
    

    public bool IsPostTutorialfinished(PostTutorial key) {
        bool result = false;

        if (postTutorialesDone.ContainsKey(key) && postTutorialesDone[key]) {
                result = true;
        }
        return result;
    }

    /// <summary>
    /// Returns true only when the post-tutorial starts now. Finished keys, a running tutorial, a
    /// disabled manager, keys without a state and a non-null Game.instance.place are refused
    /// outright. A UITime or other popup, a manual video, being outside the house, an unfinished
    /// Casa1_Encargo or a queued party order instead store the key in pendingPostTutorial for
    /// Update to retry.
    /// </summary>
    public bool StartPostTutorial(PostTutorial key) {
        bool result = !IsPostTutorialfinished(key);

        if (this.istutorialActive || actualTutorial != null) {
            result = false;
        }
        if(result && !TrollTutorialEnabled) {
            result = false;
        }
        if (result && !this.postTutoriales.ContainsKey(key)) {
            result = false;
        }
        if(Game.instance.place != null) {
            result = false;
        }
        if (result && UIController.instance.activePopup is UITime) {
            pendingPostTutorial = key;
            result = false;
        }
        if(result && UIController.instance.IsTherePopupVisible()) {
            pendingPostTutorial = key;
            result = false;
        }
        if (result && Game.instance.GetEngine().IsManualVideoInProgress()) {
            pendingPostTutorial = key;
            result = false;
        }
        // House outside Casa1 is cancelled rather than deferred. No tutorial is running at this
        // point, so CancelPostTutorial records it as done.
        if(result && key == TutorialManager.PostTutorial.House) {
            if(Loader.ActualScene != Loader.Escenario.Casa1) {
                result = false;
                CancelPostTutorial(key);
            }
        }
        if (result && !Loader.IsInHouse()) {
            pendingPostTutorial = key;
            result = false;
        }
        if(result && Engine.Get().narrativa.IsPasoStarted(Narrativa.EPaso.Casa1_Encargo) && 
            !Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa1_Encargo)) {
            pendingPostTutorial = key;
            result = false;
        }
        if (result && Game.instance.GetSelectedPlayerStateManager().IsOrderEnqueued(EOrderActions.OA_GoParty)) {
            pendingPostTutorial = key;
            result = false;
        }

        // Unlike start states, a post-tutorial's Init runs right away, after the UI is reset,
        // player 0's orders are cancelled and the main camera is restored.
        if(result) {
            UnityEngine.Cursor.visible = true;
            this.istutorialActive = result;
            this.isPostTutorial = true;
            actualPostTutorialKey = key;
			actualTutorial = postTutoriales[key];
			StartMachine();
			//restart ui
			UIController.instance.HideAllScreens();
            UIController.instance.HideAllPopups();
            //clean player orders
            if (Game.instance != null && Game.instance.player != null && Game.instance.player.Length > 0 && Game.instance.player[0] != null) {
                Game.instance.player[0].CancelAllOrders();
            }
            //tutorialManager
            if (UIController.instance != null && UIController.instance.tutorial != null) {
                UIController.instance.tutorial.gameObject.SetActive(true);
            }
            //camara a default para borrar outline radial
            Game.instance.cameras.SetMainCamera();
			actualTutorial.Init();
            pendingPostTutorial = PostTutorial.None;
        }
        return result;
    }

    /// <summary>
    /// Marks a post-tutorial as done without showing it, but only while no tutorial is running.
    /// </summary>
    public void CancelPostTutorial(PostTutorial key) {
        if(!istutorialActive) {
            SaveEndPostTutorial(key);
        }
    }
}
