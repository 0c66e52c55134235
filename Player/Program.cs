// The start of the program: it does the engine's part and no more. It registers the scenes
// (Scenes.cs), loads the first one as the engine would, and runs frames while it reads the
// player's mouse and keyboard as typed lines from standard input:
//   click <path>         click a UI object (or, with no click handler above it, a world object)
//   type <path> <text>   type text into an input field
//   select <path> <n>    pick option n of a dropdown
//   drag <path> <to> [x] drag an object and drop it on another, x pixels along it (0 when not given)
//   key <KeyCode>        press and release a key
//   press <label>        press the IMGUI button of that label (the developer panels')
//   wait [frames]        let frames pass (1 when not given)
//   show [path]          list the active objects (under path) with their texts and values
//   quit                 end (so does the end of the input)
// Each command is echoed, and each scene the game goes to told. A path is an object's name or
// "/Root/Child/...", and "name#n" the n-th shown object of that name. "--quiet" (or PLAYER_QUIET=1) keeps the game's own log off the console;
// PLAYER_DATA may name the folder of the temporary database and the PlayerPrefs file;
// "--scene NAME" starts another scene than scene 0.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Contains("--quiet") || Environment.GetEnvironmentVariable("PLAYER_QUIET") == "1")
			Debug.enabled = false;
		// The engine's per-user data folder, unless PLAYER_DATA names another.
		string data = Environment.GetEnvironmentVariable("PLAYER_DATA");
		if (!string.IsNullOrEmpty(data)) Application.persistentDataPath = data;
		System.IO.Directory.CreateDirectory(Application.persistentDataPath);
		// The user's application-data folder, under which the game keeps its saves, exists on a desktop.
		System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify));
		Scenes.RegisterAll();
		// "--scene NAME" starts that scene instead of scene 0, as the engine's editor plays the scene
		// it has open (the developers' scene, "developer").
		int named = Array.IndexOf(args, "--scene");
		if (named >= 0 && named + 1 < args.Length) SceneManager.LoadScene(args[named + 1]);
		else SceneManager.LoadScene(0);
		string scene = SceneManager.GetActiveScene().name;
		Console.WriteLine("scene: " + scene);
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			if (line == "quit") break;
			Console.WriteLine("> " + line);
			Run(line);
			// Each scene the game goes to is told.
			if (SceneManager.GetActiveScene().name != scene)
			{
				scene = SceneManager.GetActiveScene().name;
				Console.WriteLine("scene: " + scene);
			}
		}
		return 0;
	}

	static float nudge = 2f;

	// Runs one typed line; what the player does takes effect within the frame that follows.
	public static void Run(string line)
	{
		// The player's hand moves the mouse a little with each line: the game pauses itself after
		// a minute without any movement (UIRec).
		Input.mousePosition += new Vector3(nudge = -nudge, 0f, 0f);
		string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		string command = parts[0];
		if (command == "wait")
		{
			EngineHost.RunFrames(parts.Length > 1 ? int.Parse(parts[1]) : 1);
			return;
		}
		if (command == "show")
		{
			Show(parts.Length > 1 ? parts[1] : null);
			return;
		}
		if (command == "press")
		{
			GUI.Press(line.Substring(command.Length).Trim());
			EngineHost.RunFrame();
			return;
		}
		if (command == "key")
		{
			Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), parts[1], true));
			EngineHost.RunFrame();
			return;
		}
		if (command == "drag")
		{
			string[] d = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			GameObject from = EngineHost.Find(d[1]), to = d.Length > 2 ? EngineHost.Find(d[2]) : null;
			if (from == null || to == null)
			{
				Console.WriteLine("not shown: " + (from == null ? d[1] : d.Length > 2 ? d[2] : ""));
				return;
			}
			// The mouse goes down on the one, moves and comes up over the other.
			Input.mousePosition = to.transform.position + new Vector3(d.Length > 3 ? float.Parse(d[3], System.Globalization.CultureInfo.InvariantCulture) : 0f, 0f, 0f);
			try { EventSystem.Drag(from, to); }
			catch (Exception e) { Debug.LogException(e); }
			EngineHost.RunFrame();
			return;
		}
		if (command != "click" && command != "type" && command != "select")
		{
			Console.WriteLine("unknown command: " + command);
			return;
		}
		GameObject target = parts.Length > 1 ? EngineHost.Find(parts[1]) : null;
		if (target == null)
		{
			Console.WriteLine("not shown: " + (parts.Length > 1 ? parts[1] : ""));
			return;
		}
		// As in the engine, an exception in what the input calls is logged and the game goes on.
		try { Act(command, target, parts); }
		catch (Exception e) { Debug.LogException(e); }
		EngineHost.RunFrame();
	}

	static void Act(string command, GameObject target, string[] parts)
	{
		if (command == "click")
		{
			if (target.GetComponentInParent<IPointerClickHandler>() != null)
				EventSystem.Click(target);
			else
			{
				Input.PointAt(target);
				Input.Click(0);
			}
		}
		else if (command == "type")
		{
			InputField field = target.GetComponent<InputField>();
			EventSystem.current.SetSelectedGameObject(target);
			field.text = parts.Length > 2 ? parts[2] : "";
			field.EndEdit();
		}
		else
		{
			target.GetComponent<Dropdown>().value = int.Parse(parts[2]);
		}
	}

	static void Show(string path)
	{
		if (path != null)
		{
			GameObject go = EngineHost.Find(path);
			if (go == null) Console.WriteLine("not shown: " + path);
			else Show(go.transform, 0);
			return;
		}
		foreach (GameObject root in EngineHost.RootObjects().Where(r => r.activeInHierarchy))
			Show(root.transform, 0);
	}

	static void Show(Transform t, int depth)
	{
		if (!t.gameObject.activeInHierarchy) return;
		Console.WriteLine(new string(' ', depth * 2) + t.name + Describe(t.gameObject));
		foreach (Transform child in t) Show(child, depth + 1);
	}

	// What the player sees of an object: its text, field, toggle, slider or dropdown value, and
	// whether a button can be pressed.
	static string Describe(GameObject go)
	{
		string s = "";
		Text text = go.GetComponent<Text>();
		if (text != null && text.text != "") s += " \"" + text.text.Replace("\n", "\\n") + "\"";
		InputField field = go.GetComponent<InputField>();
		if (field != null) s += " [" + field.text + "]";
		Toggle toggle = go.GetComponent<Toggle>();
		if (toggle != null) s += toggle.isOn ? " (on)" : " (off)";
		Slider slider = go.GetComponent<Slider>();
		if (slider != null) s += " <" + slider.value + ">";
		Dropdown dropdown = go.GetComponent<Dropdown>();
		if (dropdown != null) s += " {" + (dropdown.value < dropdown.options.Count ? dropdown.value + ": " + dropdown.options[dropdown.value].text : "") + "}";
		// A camera's picture: the image effects it draws with.
		MonoBehaviour[] effects = go.GetComponents<MonoBehaviour>().Where(b => b.GetType().Namespace == "UnityStandardAssets.ImageEffects").ToArray();
		if (effects.Length > 0) s += " effects: [" + string.Join(", ", effects.Where(b => b.enabled).Select(b => b.GetType().Name)) + "]";
		Selectable selectable = go.GetComponent<Selectable>();
		if (selectable != null && !selectable.IsInteractable()) s += " (disabled)";
		return s;
	}
}
