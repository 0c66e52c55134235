/*
 * Shows at most one mini-game at a time, for the game's static callers. Start copies the
 * inspector's prefabs and container into static fields, so the static pickers return null before
 * it runs. Callers clone a prefab with GetRandomMiniGame or GetMiniGameByGenre and pass it to
 * ShowMiniGame. That method parents it under the container, turns off the main camera's click,
 * move and hover components, and starts it with a completion callback. CloseCurrentMinigame
 * reverses those steps and destroys the clone, and the callback calls it too.
 */
using UnityEngine;
using DAOData;

public class MiniGameController : MonoBehaviour
{
    public Transform container;

    public MiniGameAbstract[] miniGames;
    public MiniGameAbstract actionGame, puzzleGame, simulationGame;

    static MiniGameAbstract.GameEndedDelegate gameEnded;

    static Transform static_container = null;
    static MiniGameAbstract[] static_miniGames;
    static MiniGameAbstract static_actionGame, static_puzzleGame, static_simulationGame;

    /// <summary>
    /// The shown mini-game, or null. ShowMiniGame sets it, and CloseCurrentMinigame clears it after
    /// destroying its object.
    /// </summary>
    public static MiniGameAbstract currentMiniGame;

    void Start()
    {
        static_miniGames = miniGames;
        static_container = container;
        static_actionGame = actionGame;
        static_puzzleGame = puzzleGame;
        static_simulationGame = simulationGame;
    }

    public static MiniGameAbstract GetRandomMiniGame()
    {
        if (static_miniGames == null || static_miniGames.Length == 0) return null;

        // Random.Range with integer bounds excludes the upper one, so any index from 0 to Length−1
        // can come up. The result is a new instance, not the prefab.
        return GameObject.Instantiate(static_miniGames[Random.Range(0, static_miniGames.Length)].gameObject).GetComponent<MiniGameAbstract>();
    }

    public static MiniGameAbstract GetMiniGameByGenre(GamingGameLibraryDAO.GamingGameGenre genre)
    {
        MiniGameAbstract currentPrefab;

        // Action, Adventure, GamingPlatform, Racing, Sandbox and any unlisted genre use the action
        // prefab. Casual, GraphicalAdventure, Puzzle and Strategy use the puzzle prefab.
        // Platforms, RPG, Simulation and Sports use the simulation prefab.
        switch (genre)
        {
            case GamingGameLibraryDAO.GamingGameGenre.Action: currentPrefab = static_actionGame; break;
            case GamingGameLibraryDAO.GamingGameGenre.Adventure: currentPrefab = static_actionGame; break;
            case GamingGameLibraryDAO.GamingGameGenre.Casual: currentPrefab = static_puzzleGame; break;
            case GamingGameLibraryDAO.GamingGameGenre.GamingPlatform: currentPrefab = static_actionGame; break;
            case GamingGameLibraryDAO.GamingGameGenre.GraphicalAdventure: currentPrefab = static_puzzleGame; break;
            case GamingGameLibraryDAO.GamingGameGenre.Platforms: currentPrefab = static_simulationGame; break;
            case GamingGameLibraryDAO.GamingGameGenre.Puzzle: currentPrefab = static_puzzleGame; break;
            case GamingGameLibraryDAO.GamingGameGenre.Racing: currentPrefab = static_actionGame; break;
            case GamingGameLibraryDAO.GamingGameGenre.RPG: currentPrefab = static_simulationGame; break;
            case GamingGameLibraryDAO.GamingGameGenre.Sandbox: currentPrefab = static_actionGame; break;
            case GamingGameLibraryDAO.GamingGameGenre.Simulation: currentPrefab = static_simulationGame; break;
            case GamingGameLibraryDAO.GamingGameGenre.Sports: currentPrefab = static_simulationGame; break;
            case GamingGameLibraryDAO.GamingGameGenre.Strategy: currentPrefab = static_puzzleGame; break;
            default: currentPrefab = static_actionGame; break;
        }

        if (currentPrefab == null)return null;

        return GameObject.Instantiate(currentPrefab.gameObject).GetComponent<MiniGameAbstract>();
    }

    public static void ShowMiniGame(MiniGameAbstract _minigame)
    {
        if (Game.instance.loading) return;

        Debug.Log("show minigame " + _minigame.name);
        
        // A different mini-game is closed first. Showing the current one again skips the close and
        // only re-parents and re-initialises it.
        if (currentMiniGame != null && currentMiniGame != _minigame)
        {
            CloseCurrentMinigame();
        }

        currentMiniGame = _minigame;

        // Zeroing the local transform places the clone exactly at the container, whatever
        // transform the prefab had.
        _minigame.transform.SetParent(static_container);
        _minigame.transform.localPosition = Vector3.zero;
        _minigame.transform.localRotation = Quaternion.identity;
	    _minigame.transform.localScale = Vector3.one;

        PlayerStateManager.OnEvent_StartedMinigame();

        Camera maincam = Game.instance.cameras.mainCamera;
        // Turning these off stops world clicks, camera moves and hover outlines behind the
        // mini-game. MousePick and MousePickerOutline also drop their selection and outline in
        // OnDisable.
        if ((bool)maincam.GetComponent<MousePick>()) maincam.GetComponent<MousePick>().enabled = false;
        if ((bool)maincam.GetComponent<CameraMove>()) maincam.GetComponent<CameraMove>().enabled = false;
        if ((bool)maincam.GetComponent<MousePickerOutline>()) maincam.GetComponent<MousePickerOutline>().enabled = false;

        // On completion the mini-game is closed (which ends the player's order), then the working
        // video advances a step, as the recording states do on exit, and the score is reported.
        _minigame.Init(1, (float points) =>
        {
            CloseCurrentMinigame();
            VideoMaker vt = Engine.Get().GetCurrentWorkingVideo(Engine.Get().youtuber.GetID());
            if (vt != null)
            {
                vt.NextStep();
                Engine.Get().OnVideoStateChanged((int)vt.data.Id_youtuber);
            }
            PlayerStateManager.OnEvent_eventMinigameCompleteWithScore((int)points);
            Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.MiniJuego);
        });
    }

    public static void CloseCurrentMinigame()
    {
        // The null check makes a second close do nothing, for example when the completion callback
        // runs after the mini-game was already closed.
        if (Game.instance.loading || currentMiniGame == null) return;

        Debug.Log("destroying minigame");
        Game.instance.player[0].CancelCurrentAction(-1);

        Camera maincam = Game.instance.cameras.mainCamera;
        if ((bool)maincam.GetComponent<MousePick>()) maincam.GetComponent<MousePick>().enabled = true;
        if ((bool)maincam.GetComponent<CameraMove>()) maincam.GetComponent<CameraMove>().enabled = true;
        if ((bool)maincam.GetComponent<MousePickerOutline>()) maincam.GetComponent<MousePickerOutline>().enabled = true;
        // This second cancel runs only if the player is still in the PA_Recreativa action after
        // the first one.
        if (Game.instance.player[0].currentAction == EPlayerActions.PA_Recreativa) Game.instance.player[0].CancelCurrentAction(-1);

        Destroy(currentMiniGame.gameObject);
        currentMiniGame = null;
    }
}
