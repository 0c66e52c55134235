/*
 * Loads scenes behind the loading screen and records which known scene is current. cLoadScene
 * resets the loading bar and asks UILoading to show itself. Inside that request it starts the
 * async load, updates ActualScene and raises eventLoadScene. One frame later it clears the
 * engine's intruder state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public static class Loader 
{
	public static event System.Action eventLoadScene;

	public enum Escenario
	{
		Unknown = 0,
		Casa1,
		Casa2,
		Casa3,
		Casa4,
		Casa5,
		Casa6,
		cine,
		Feria1,
		Feria2,
		Feria3,
		Presentacion,
		Disco,
		Boda,
		Barco,
		Photocall_Cine,
		Photocall_Present
	}

	/// <summary>
	/// Set only by UpdateActualScene, which runs as each load begins, not when it finishes.
	/// </summary>
	public static Escenario ActualScene = Escenario.Unknown;

	public static void LoadScene(string level)
	{
		// A static class has no coroutine runner, so the loading screen's MonoBehaviour hosts this
		// coroutine.
		UILoading.instance.StartCoroutine(cLoadScene(level));
	}

	public static IEnumerator cLoadScene(string level)
	{
		UILoading.instance.SetPercent (0f);

		yield return null;

		// The delegate's work happens whenever ShowLoading calls it. The scene load, the
		// ActualScene update and the event all wait on that call.
		UILoading.instance.ShowLoading(delegate() {
			Application.backgroundLoadingPriority = ThreadPriority.Low;
			SceneManager.LoadSceneAsync(level);
			UpdateActualScene(level);
			// Listeners are notified after the async load has only been started, not after it has
			// finished.
			if(eventLoadScene != null){
				eventLoadScene();
			}
		});

		yield return null;
		
		// The checks skip the reset when no game or engine exists yet, for example before a save
		// is loaded.
		if(Game.instance != null && Game.instance.GetEngine() != null){
			Game.instance.GetEngine().unexpectedIntruders.isThereIntruder = false;
			Game.instance.GetEngine().unexpectedIntruders.ResetMom();
			Game.instance.GetEngine().unexpectedIntruders.ResetTechnician();
		}

		yield break;
	}

	public static void LoadRoom()
	{
		UIController.instance.HideAllPopups();
		// The house index is appended to the scene name: current_house 0 gives
		// "habitacio_marc_house0", which UpdateActualScene maps to Casa1.
		Loader.LoadScene("habitacio_marc_house" + Game.currentEngine.current_house);
	}

	public static bool IsInHouse(){
		// True only for the six house rooms. Events, cinema and the other scenes give false.
		return (ActualScene == Escenario.Casa1 || ActualScene == Escenario.Casa2 || ActualScene == Escenario.Casa3 || ActualScene == Escenario.Casa4 || ActualScene == Escenario.Casa5 || ActualScene == Escenario.Casa6);
	}

	/// <summary>
	/// Names must match exactly, including case and spaces. "main" and any unlisted name both give
	/// Unknown. Each house's Casa number is one more than its scene suffix.
	/// </summary>
	public static void UpdateActualScene(string name){	
		if(name == "main"){
			ActualScene = Escenario.Unknown;
		}
		else if(name == "habitacio_marc_house0"){
			ActualScene = Escenario.Casa1;
		}
		else if(name == "habitacio_marc_house1"){
			ActualScene = Escenario.Casa2;
		}
		else if(name == "habitacio_marc_house2"){
			ActualScene = Escenario.Casa3;
		}
		else if(name == "habitacio_marc_house3"){
			ActualScene = Escenario.Casa4;
		}
		else if(name == "habitacio_marc_house4"){
			ActualScene = Escenario.Casa5;
		}
		else if(name == "habitacio_marc_house5"){
			ActualScene = Escenario.Casa6;
		}
		else if(name == "discoteca"){
			ActualScene = Escenario.Disco;
		}
		else if(name == "cinema"){
			ActualScene = Escenario.cine;
		}
		else if(name == "sala_actes"){
			ActualScene = Escenario.Presentacion;
		}
		else if(name == "convenciones1"){
			ActualScene = Escenario.Feria1;
		}
		else if(name == "convenciones2"){
			ActualScene = Escenario.Feria2;
		}
		else if(name == "convenciones3"){
			ActualScene = Escenario.Feria3;
		}
		else if(name == "Cinematica Boda"){
			ActualScene = Escenario.Boda;
		}
		else if(name == "barco"){
			ActualScene = Escenario.Barco;
		}
		else if(name == "Photocall"){
			ActualScene = Escenario.Photocall_Cine;
		}
		else if(name == "Photocall Eventos"){
			ActualScene = Escenario.Photocall_Present;
		}
		else{
			ActualScene = Escenario.Unknown;
		}
	}
}
