/*
 * Keeps one persistent root object alive across scenes and, each time a scene loads a copy of it,
 * switches that root's children on or off for the current scene and resets several game
 * singletons. The first copy becomes instance only in the scene named main and is kept with
 * DontDestroyOnLoad; started anywhere else, it loads main instead. Later copies destroy themselves
 * in Awake but still call CheckAvailability, which re-runs Check on the surviving instance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
public class CommonClon : MonoBehaviour
{
    private Transform myTransform;
    private bool ChildrenInicialized;
    private List<Transform> children;
    private bool[] childrenInitState;
    public static CommonClon instance = null;
    private void Awake()
    {
        myTransform = transform;
        if (instance != null && !instance.Equals(this))
        {
            gameObject.SetActive(false);
            // DestroyImmediate removes the duplicate at once, but execution continues, so
            // CheckAvailability below still runs for the surviving instance.
            DestroyImmediate(gameObject);
        }
        else 
        {
            if (SceneManager.GetActiveScene().name != "main")
            {
                Loader.LoadScene("main");
                // Returning here skips both registering this object and CheckAvailability.
                return;
            }

            instance = this;
            DontDestroyOnLoad(this.gameObject);
            
        }
        CheckAvailability();
    }

    public static void CheckAvailability()
    {
        if (instance != null)
        {
            // Sibling index 0 moves the persistent object to the top of the root order.
            instance.transform.SetSiblingIndex(0);
            instance.Check();
        }
    }

    private void Check()
    {
        if (!ChildrenInicialized)
        {
            children = new List<Transform>();
            // The array is sized by all descendants, which are never fewer than the direct
            // children counted below, so index stays in range.
            Transform[] allChildren = gameObject.GetComponentsInChildren<Transform>(true);
            childrenInitState = new bool[allChildren.Length];
            int index = 0;
            // Iterating a Transform yields only its direct children; those carrying a
            // SqliteDatabase are left out and never toggled.
            foreach (var t in gameObject.transform)
            {
                Transform tr = (Transform) t;
                if (tr.parent == myTransform && tr.GetComponent<SqliteDatabase>() == null)
                {
                    children.Add(tr);
                    // Active state is recorded only on the first Check, so later runs restore this
                    // original state rather than the current one.
                    childrenInitState[index] = tr.gameObject.activeSelf;
                    index++;
                }
            }
            ChildrenInicialized = true;
        }



        bool activeStatus = false;
        // Children show only in scenes whose build index is above main's: with main at 1, scene 3
        // restores each child's recorded state, while main itself hides them all.
        if(SceneManager.GetActiveScene().buildIndex > SceneManager.GetSceneByName("main").buildIndex)
        {
            activeStatus = true;
        }

        int index1 = 0;
        foreach (Transform chil in children)
        {
            // EventSystem children are never toggled here.
            if (chil.GetComponent<EventSystem>() == null)
            {
                chil.gameObject.SetActive(activeStatus && childrenInitState[index1]);
            }
            index1++;
        }

        // Each singleton is reset only if it exists; Game is also marked unloaded before
        // Initialize.
        if (RealtimeCharacterGenerator.Instance != null)
            RealtimeCharacterGenerator.Instance.Start();

        if (UIController.instance != null)
            UIController.instance.Reset();

		Narrativa.Reset ();

        if (Game.instance != null)
        {
            Game.instance.loaded = false;
            Game.instance.loading = false;
            Game.instance.Initialize();
        }
    }

    private void OnLevelWasLoaded(int level)
    {
        // Story data is reloaded after every scene load, independent of Check.
        StoryFactory.LoadStories();
    }
}
