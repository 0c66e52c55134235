// Stand-in for the UnityEngine engine (not available here): the Animator. It keeps its parameters
// and a current state per layer: Play sets the state. A controller (the asset the start makes)
// may hold states, each with its tag, and transitions: a state's own and the ones from any state,
// taken after Update when all their conditions (triggers, which they use up, or bools) are set, or
// at the end of the state's clip when they have none; the first state is the entry state, and a
// state with no such transition loops. A trigger that no transition of the controller names moves
// to the state of the trigger's name (the controllers name their states after the triggers that
// lead to them), whose tag is its name; that state plays once and then goes back to the entry
// state ("idle" with no controller states). No transition takes time. A state plays the
// controller's clip of its name when there is one: it lasts the clip's length (else one second)
// and the clip's animation events call their functions on the object's scripts when the state's
// time passes them, as in the engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }

	public class ScriptableObject : Object { }

	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips = new AnimationClip[0];
		public AnimatorState[] states = new AnimatorState[0];
		public AnimatorStateTransition[] anyStateTransitions = new AnimatorStateTransition[0];
	}

	// A controller's state and the transitions that leave it.
	public class AnimatorState
	{
		public string name, tag;
		public AnimatorStateTransition[] transitions = new AnimatorStateTransition[0];
	}

	// Taken when every parameter named in conditions is set; with none, at the end of the state.
	public class AnimatorStateTransition
	{
		public string destinationState;
		public string[] conditions = new string[0];
	}
	public class Avatar : Object { }

	public class AnimationClip : Object
	{
		public float length = 1f;
		public AnimationEvent[] events = new AnimationEvent[0];
	}

	public class AnimationEvent
	{
		public string functionName;
		public string stringParameter;
		public float time;
	}

	public struct AnimatorClipInfo
	{
		public AnimationClip clip { get; internal set; }
	}

	public struct AnimatorStateInfo
	{
		internal string name, tag;
		internal float startTime, speed, offset, length;
		internal AnimationClip clip;
		// A state played by its path ("Base Layer.Cloth.idle") is also known by its last name.
		string shortName { get { return name.Substring(name.LastIndexOf('.') + 1); } }
		public int fullPathHash { get { return Animator.StringToHash(name); } }
		public int shortNameHash { get { return Animator.StringToHash(shortName); } }
		public bool IsName(string n) { return n == name || n == shortName || name.EndsWith("." + n) || n.EndsWith("." + shortName); }
		public bool IsTag(string tag) { return tag == (this.tag ?? shortName); }
		public float normalizedTime { get { return offset + (Time.time - startTime) * speed / length; } }
	}

	// The base of the scripts that a controller's states run; with no controller they are not called.
	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		readonly Dictionary<int, AnimatorStateInfo> states = new Dictionary<int, AnimatorStateInfo>();
		readonly Dictionary<int, string> names = new Dictionary<int, string>();
		readonly HashSet<int> playOnce = new HashSet<int>();
		readonly HashSet<string> triggers = new HashSet<string>();
		// How many of the current clip's events each layer has fired.
		readonly Dictionary<int, int> fired = new Dictionary<int, int>();

		public float speed = 1f;
		public AnimatorCullingMode cullingMode;
		public RuntimeAnimatorController runtimeAnimatorController;
		public Avatar avatar;
		public bool isInitialized { get { return isActiveAndEnabled; } }
		public bool logWarnings = true;

		// The same number for the same name in every run (FNV-1a).
		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name ?? "") { h ^= c; h *= 16777619; }
			return (int)h;
		}

		string NameOf(int hash) { return names.TryGetValue(hash, out string n) ? n : hash.ToString(); }

		public void Play(string stateName) { Play(stateName, 0, 0f); }
		public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
		public void Play(string stateName, int layer, float normalizedTime)
		{
			names[StringToHash(stateName)] = stateName;
			if (layer < 0) layer = 0;
			string shortName = stateName.Substring(stateName.LastIndexOf('.') + 1);
			AnimationClip clip = runtimeAnimatorController?.animationClips.FirstOrDefault(c => c != null && (c.name == stateName || c.name == shortName));
			float length = clip != null && clip.length > 0f ? clip.length : 1f;
			AnimatorState state = StateOf(stateName);
			states[layer] = new AnimatorStateInfo { name = stateName, tag = state?.tag, speed = speed, startTime = Time.time, offset = normalizedTime, length = length, clip = clip };
			fired[layer] = clip == null ? 0 : clip.events.Count(e => e.time < normalizedTime * length);
			playOnce.Remove(layer);
		}

		AnimatorState[] controllerStates { get { return runtimeAnimatorController?.states ?? new AnimatorState[0]; } }
		string entryState { get { return controllerStates.Length > 0 ? controllerStates[0].name : "idle"; } }
		AnimatorState StateOf(string stateName)
		{
			string shortName = stateName.Substring(stateName.LastIndexOf('.') + 1);
			return controllerStates.FirstOrDefault(s => s.name == stateName || s.name == shortName);
		}
		bool Named(string trigger)
		{
			return runtimeAnimatorController != null && runtimeAnimatorController.anyStateTransitions.Concat(controllerStates.SelectMany(s => s.transitions)).Any(t => t.conditions.Contains(trigger));
		}

		// The first transition of the base layer's state (those from any state first) that can be
		// taken now.
		void Transit()
		{
			if (controllerStates.Length == 0) return;
			AnimatorStateInfo current = GetCurrentAnimatorStateInfo(0);
			AnimatorState state = StateOf(current.name);
			foreach (AnimatorStateTransition t in runtimeAnimatorController.anyStateTransitions.Concat(state?.transitions ?? new AnimatorStateTransition[0]))
			{
				if (t.conditions.Length == 0 ? current.normalizedTime < 1f : !t.conditions.All(GetBool)) continue;
				foreach (string c in t.conditions) if (triggers.Contains(c)) parameters[c] = false;
				Play(t.destinationState, 0, 0f);
				return;
			}
		}

		// Called by the frame loop after Update: takes the controller's transitions, then fires
		// the events the states' time has passed.
		internal void FireEvents()
		{
			Transit();
			foreach (int layer in states.Keys.ToArray())
			{
				AnimatorStateInfo s = states[layer];
				if (s.clip == null) continue;
				AnimationEvent[] events = s.clip.events.OrderBy(e => e.time).ToArray();
				float elapsed = s.normalizedTime * s.length;
				while (fired[layer] < events.Length && events[fired[layer]].time <= elapsed)
				{
					AnimationEvent e = events[fired[layer]++];
					foreach (MonoBehaviour mb in gameObject.GetComponents<MonoBehaviour>()) mb.CallEvent(e.functionName, e.stringParameter);
					// An event that plays another state ends this one's events.
					if (destroyed || !states.TryGetValue(layer, out AnimatorStateInfo now) || now.startTime != s.startTime || now.name != s.name) break;
				}
			}
		}
		public void Play(int stateNameHash, int layer, float normalizedTime) { Play(NameOf(stateNameHash), layer, normalizedTime); }
		// With no controller asset every state the code names can be played.
		public bool HasState(int layerIndex, int stateID) { return true; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			if (!states.TryGetValue(layerIndex, out AnimatorStateInfo s) || (playOnce.Contains(layerIndex) && s.normalizedTime >= 1f)) { Play(entryState, layerIndex, 0f); s = states[layerIndex]; }
			return s;
		}
		public bool IsInTransition(int layerIndex) { return false; }
		public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
		{
			AnimatorStateInfo s = GetCurrentAnimatorStateInfo(layerIndex);
			return new[] { new AnimatorClipInfo { clip = s.clip ?? new AnimationClip { name = s.name } } };
		}
		public AnimatorClipInfo[] GetNextAnimatorClipInfo(int layerIndex) { return new AnimatorClipInfo[0]; }

		// A trigger of the controller's transitions waits for them; any other moves at once to the
		// state of its name, which uses it up.
		public void SetTrigger(string name)
		{
			triggers.Add(name);
			if (Named(name)) { parameters[name] = true; return; }
			Play(name, 0, 0f); playOnce.Add(0); parameters[name] = false;
		}
		public void ResetTrigger(string name) { parameters[name] = false; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }
		// Stops playback: the states' time stands still until a state is played again.
		public void Stop()
		{
			foreach (int layer in new List<int>(states.Keys))
			{
				AnimatorStateInfo s = states[layer];
				s.offset = s.normalizedTime;
				s.startTime = Time.time;
				s.speed = 0f;
				states[layer] = s;
			}
		}
	}
}
