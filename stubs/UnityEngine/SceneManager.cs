// Stand-in for the UnityEngine engine (not available here): scenes. A scene is not a file here:
// the start registers, for each scene name, the code that creates its root objects.
//
// Loading a scene: the objects of the old scene (but those kept by DontDestroyOnLoad) are
// destroyed; the registered code creates the new roots while the engine holds back Awake and
// OnEnable; EngineHost.FillSerializedFields then fills each new root's null serialized fields the
// way a scene file would; only then do the new objects wake (Awake, OnEnable), and
// OnLevelWasLoaded follows. Start runs in the next frame. As in the engine, a load asked for
// while a frame runs happens at the end of that frame; LoadSceneAsync's load happens at the end
// of the frame (of the next one when it is asked for between frames).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		static readonly List<KeyValuePair<string, Action>> registered = new List<KeyValuePair<string, Action>>();
		static Scene active = new Scene { name = "", buildIndex = -1 };

		// The start tells the engine which root objects a scene holds.
		public static void Register(string sceneName, Action createRootObjects)
		{
			registered.RemoveAll(r => r.Key == sceneName);
			registered.Add(new KeyValuePair<string, Action>(sceneName, createRootObjects));
		}

		public static Scene GetActiveScene() { return active; }
		public static Scene GetSceneByName(string name)
		{
			int index = registered.FindIndex(r => r.Key == name);
			return index < 0 ? new Scene { buildIndex = -1 } : new Scene { name = name, buildIndex = index };
		}

		public static void LoadScene(int index) { LoadScene(registered[index].Key); }
		public static void LoadScene(string sceneName)
		{
			if (EngineHost.inFrame) EngineHost.AtEndOfFrame(() => Load(sceneName));
			else Load(sceneName);
		}

		static void Load(string sceneName)
		{
			int index = registered.FindIndex(r => r.Key == sceneName);
			if (index < 0) { Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings"); return; }
			foreach (GameObject root in EngineHost.RootObjects().Where(o => !o.dontDestroyOnLoad).ToArray()) root.DestroyNow();
			active = new Scene { name = sceneName, buildIndex = index };
			Time.levelLoadTime = Time.time;
			HashSet<GameObject> before = new HashSet<GameObject>(EngineHost.RootObjects());
			EngineHost.suspendWake++;
			try
			{
				registered[index].Value();
				EngineHost.Fill(EngineHost.RootObjects().Where(r => !before.Contains(r)).ToArray());
			}
			finally { EngineHost.suspendWake--; }
			foreach (GameObject root in EngineHost.RootObjects().Where(r => !before.Contains(r)).ToArray()) EngineHost.Wake(root);
			foreach (GameObject root in EngineHost.RootObjects().ToArray())
				foreach (MonoBehaviour b in root.GetComponentsInChildren<MonoBehaviour>()) b.CallByName("OnLevelWasLoaded", index);
			// The load's frame ends here: what its scripts destroyed goes before any Start.
			if (!EngineHost.inFrame) EngineHost.FlushDestroys();
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation op = new AsyncOperation(() => Load(sceneName));
			EngineHost.AddOperation(op);
			return op;
		}

		// Destroys the scene's root objects.
		// One scene is loaded at a time here, and the engine does not unload the last loaded scene:
		// its objects stay until the next load replaces them.
		public static bool UnloadScene(string sceneName)
		{
			if (sceneName == active.name) Debug.LogError("Unloading the last loaded scene " + sceneName + " is not supported.");
			return false;
		}
	}
}

namespace UnityEngine
{
	// An operation that the frame loop completes at the end of a frame, once allowSceneActivation
	// lets it.
	public class AsyncOperation : CustomYieldInstruction
	{
		readonly Action work;
		bool _done;
		public bool allowSceneActivation = true;
		internal AsyncOperation(Action work) { this.work = work; }
		internal bool TryComplete()
		{
			if (_done || !allowSceneActivation) return _done;
			_done = true;
			work();
			return true;
		}
		public override bool keepWaiting { get { return !_done; } }
	}
}
