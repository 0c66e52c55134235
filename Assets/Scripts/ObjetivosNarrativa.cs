/*
 * Tracks narrative objectives. AddObjetivo and DeleteObjetivo keep a per-instance list of enum
 * values with no repeats. IsActive does not read that list: it decides whether an objective is in
 * progress only from which narrative steps Engine.Get().narrativa reports as completed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ObjetivosNarrativa
{
	/// <summary>
	/// Values are numbered from 0 in declaration order, so Casa1ompartirPiso is 1 and Casa5Espacio
	/// is 8.
	/// </summary>
	public enum EObjetivoNarrativa: int {
		Casa1Congreso = 0,
		Casa1ompartirPiso,
		// Casa2 //
		Casa2_100KSubs,
		//Casa3 //
		Casa3ContrataColaborador,
		CasaNuevoCanal,
        Casa3NuevoPC,
        Casa4Requisitos,
        Casa5NumeroUno,
        Casa5Espacio
	}

	public static bool needUpdate = false;

	private List<EObjetivoNarrativa> activos = new List<EObjetivoNarrativa>();

	public ObjetivosNarrativa ()
	{
	}

	/// <summary>
	/// Añade un objetivo concreto y lo activa 
	/// </summary>
	public void AddObjetivo(EObjetivoNarrativa o){
		// The Contains check stops a second add from making a duplicate entry.
		if (!activos.Contains (o)) {
			activos.Add (o);
		}
	}

	public void DeleteObjetivo(EObjetivoNarrativa o){
		if (activos.Contains (o)) {
            activos.Remove(o);
		}
	}

	/// <summary>
	/// Each objective is active while its start step is completed and its end step is not. For
	/// example, Casa2_100KSubs becomes active once Casa2_Inicio is done and stops once
	/// Casa2_MasEspacio is done. Values with no branch here, such as CasaNuevoCanal, always give
	/// false.
	/// </summary>
	public bool IsActive(EObjetivoNarrativa o){

		if (o == EObjetivoNarrativa.Casa1Congreso) {
			if (!Engine.Get ().narrativa.IsPasoCompleted (Narrativa.EPaso.Casa1_CongresoFin) && Engine.Get ().narrativa.IsPasoCompleted (Narrativa.EPaso.Casa1_Congreso)) {
				return true;
			}

		} else if (o == EObjetivoNarrativa.Casa1ompartirPiso) {
			// The start step here, Casa1_CongresoFin, is Casa1Congreso's end step, so this
			// objective turns on as that one turns off.
			if (!Engine.Get ().narrativa.IsPasoCompleted (Narrativa.EPaso.Casa2_Inicio) && Engine.Get ().narrativa.IsPasoCompleted (Narrativa.EPaso.Casa1_CongresoFin)) {
				return true;
			}
		} else if (o == EObjetivoNarrativa.Casa2_100KSubs) {
			if (!Engine.Get ().narrativa.IsPasoCompleted (Narrativa.EPaso.Casa2_MasEspacio) && Engine.Get ().narrativa.IsPasoCompleted (Narrativa.EPaso.Casa2_Inicio)) {
				return true;
			}
		} else if (o == EObjetivoNarrativa.Casa3ContrataColaborador) {
			if (!Engine.Get ().narrativa.IsPasoCompleted (Narrativa.EPaso.Casa3_ColaboradorContratado) && Engine.Get ().narrativa.IsPasoCompleted (Narrativa.EPaso.Casa3_ContrataColaborador)) {
                return true;
			}
		} else if (o == EObjetivoNarrativa.Casa3NuevoPC) {
			if (!Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa3_NuevoPCComprado) && Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa3_NuevoPC)) {
                return true;
			}
        } else if (o == EObjetivoNarrativa.Casa4Requisitos) {
            if (!Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa4_Cambiar) && Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa4_Inicio))
            {
                return true;
            }
        } else if (o == EObjetivoNarrativa.Casa5NumeroUno) {
            if (!Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa5_NumeroUno) && Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa5_Inicio))
            {
                return true;
            }
        } else if (o == EObjetivoNarrativa.Casa5Espacio) {
            // Casa5_NumeroUno ends Casa5NumeroUno and starts this one, which chains the two
            // objectives the same way.
            if (!Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa5_Cambiar) && Engine.Get().narrativa.IsPasoCompleted(Narrativa.EPaso.Casa5_NumeroUno))
            {
                return true;
            }
        }


		return false;
	}
}
