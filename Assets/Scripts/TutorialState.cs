/*
 * Base for a tutorial made of ordered steps. A subclass's Init calls base.Init, adds steps whose
 * callback is NextStep, and calls NextStep once to begin. Each NextStep moves on by one step, and
 * running past the last step calls OnCompleted, which returns control to TutorialManager.NextStep.
 * Update must run every frame to drive the hint countdown and delayed activation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialState {
	
	/// <summary>
	/// TutorialButton treats End specially: listing it keeps a button enabled during any tutorial.
	/// </summary>
	public enum EObjective{
		None,
		//Initial 1
		RotaCamara,
		HazZoom,
		DesplazaCamara,

		MuevePersonaje,
		//Initial 1 end
		Dormir,
		//Initial 2
		AbreTienda,
		
		AbreAmazingon,
		JuegoEnCarrito,
		ConfirmaCompra,
		Estanteria,
        EscogeJuego,
		//Initial 2 end
		Creatividad,
		Bombillas,
		
		MiniJuego,
		ArrastraClip1,
		Arrastraclip2,
		CombinaClips,
		GastaBombillas,
		
		Publicar,

        AbreNevera,
        ComeSandwich,

		RedSocial,

		CierraRedSocial,

		Estudiar,

		End,

		CierraTienda,
		
		Dormir2,

		Estudiar2,

		ComePuerta1,

		ComePuerta2,

		Reparar,
		
		Reparar2,

		DecoracionSelecionar,

		AbrirMobil,

		PerfilAmigo,
		
		ChatMobil,
		
		FinChat,

		MejorarPC,

		Trabajar,

		AbreFiestas,

		ComprarEvento,

		AbreHouse,

		AbreTiendaComida,

		AbreMuro,

		AbreSelfie,

		SenyalarArmario,

		CambiarRopa,

		RopaSelecionar,

		Reparar3,

		Editar,

        SeleccionarColaborador,

        CierraSelfie
    }
	
	private TutorialManager tutorialManager;
	
	public List<TutorialStep> steps;
	public TutorialStep actualStep;

	private float timeCount = 0f;

	public int actualStepNum = -1;
	/// <summary>
	/// Update calls left before a step with objectives is activated.
	/// </summary>
	private int newStatePending = 0;

	/// <summary>
	/// Whole seconds until the current step's hint appears; -1 means no countdown.
	/// </summary>
	private float hintTimeLeft = -1f;

    public TutorialState() {

    }
	
	public virtual void Init() {
		tutorialManager = Game.instance.GetEngine().tutorial;
		steps = new List<TutorialStep>();
	}

    public virtual void Update() {
        // Ticks at most once per real second, so a hintTime of 10 shows the hint about ten seconds
        // after the countdown starts.
        if (timeCount + 1f < Time.realtimeSinceStartup) {
			if(hintTimeLeft > 0f){
				hintTimeLeft--;
				if(hintTimeLeft <= 0f){
					actualStep.ShowHint();
				}
            }
            timeCount = Time.realtimeSinceStartup;
        }
		if(newStatePending > 0){
			newStatePending--;
			if(newStatePending <= 0){
				ShowNextData();
            }
        }
    }

	public void NextStep(){
		actualStepNum++;
        Game.instance.GetEngine().tutorial.FireOnTutorialChange(EObjective.None);
		if(actualStepNum >= steps.Count){
			OnCompleted();
			
        }else{
			actualStep = steps[actualStepNum];
			// Steps with objectives are activated after 10 Update calls, and steps without
			// objectives at once.
			if(actualStep.miniObjectives.Count > 0){
				newStatePending = 10;
            }else{
				ShowNextData();
            }
			if(actualStep.miniObjectives.Count > 0){
				// The hint countdown starts from the first objective the dictionary enumerates.
				IEnumerator iter = actualStep.miniObjectives.Values.GetEnumerator();
				iter.MoveNext();
				hintTimeLeft = ((TutorialObjective)iter.Current).hintTime;
            }
        }
    }
	
	private void ShowNextData(){
		actualStep.Activate();
    }
	
	public void CompleteObjective(EObjective id){
		// Complete returns false while objectives remain, and the countdown then restarts with the
		// first unfinished objective's hint time.
		if(actualStep != null && !actualStep.Complete(id)){
			foreach(TutorialObjective to in actualStep.miniObjectives.Values){
				if(!to.completed){
					hintTimeLeft = to.hintTime;
					break;
                }
            }
        }
    }

	/// <summary>
	/// Needs Init to have run, because Init sets tutorialManager.
	/// </summary>
	public virtual void OnCompleted(){
		tutorialManager.NextStep();//completed step
    }

}
