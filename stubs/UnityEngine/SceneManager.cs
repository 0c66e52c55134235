// Stand-in for the UnityEngine engine (not available here): scenes. A scene is not a file here:
// the start registers, for each scene name, the code that creates its root objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
		public bool IsValid() { return name != null; }
		public GameObject[] GetRootGameObjects() { string n = name; return EngineHost.RootObjects().Where(o => o.scene.name == n).ToArray(); }
	}

	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		static readonly List<KeyValuePair<string, Action>> registered = new List<KeyValuePair<string, Action>>();
		static Scene active = new Scene { name = "", buildIndex = -1 };

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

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
		// Destroys the scene's root objects.
		public static bool UnloadScene(string sceneName)
		{
			foreach (GameObject root in EngineHost.RootObjects().Where(o => o.scene.name == sceneName).ToArray()) root.DestroyNow();
			return true;
		}

		public static void LoadScene(int index) { LoadScene(registered[index].Key); }
		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			int index = registered.FindIndex(r => r.Key == sceneName);
			if (index < 0) { Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings"); return; }
			if (mode == LoadSceneMode.Single)
				foreach (GameObject root in EngineHost.RootObjects().Where(o => !o.dontDestroyOnLoad).ToArray()) root.DestroyNow();
			active = new Scene { name = sceneName, buildIndex = index };
			Time.levelLoadTime = Time.time;
			registered[index].Value();
			foreach (GameObject root in EngineHost.RootObjects().ToArray())
				foreach (MonoBehaviour b in root.GetComponentsInChildren<MonoBehaviour>(true)) b.CallByName("OnLevelWasLoaded", index);
			sceneLoaded?.Invoke(active, mode);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return new AsyncOperation(() => LoadScene(sceneName, mode)); }
		public static AsyncOperation LoadSceneAsync(int index) { return new AsyncOperation(() => LoadScene(index)); }
	}
}

namespace UnityEngine
{
	// A scene load asked for asynchronously happens when the coroutine next waits on it, or at
	// the next frame's check of isDone.
	public class AsyncOperation : CustomYieldInstruction
	{
		readonly Action work;
		bool _done;
		public bool allowSceneActivation = true;
		internal AsyncOperation(Action work) { this.work = work; }
		void Run() { if (!_done && allowSceneActivation) { _done = true; work(); } }
		public bool isDone { get { Run(); return _done; } }
		public float progress { get { return _done ? 1f : 0.9f; } }
		public override bool keepWaiting { get { Run(); return !_done; } }
	}
}
